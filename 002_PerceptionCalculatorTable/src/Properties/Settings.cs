/*
 * Gives typed access to stored colour and font preferences through one shared instance. Each
 * property reads and writes the base class's indexer under a key equal to its own name. Until a
 * value is stored, the base class converts the default string in the attribute into a Color or a
 * Font. Being user-scoped, the values can be changed at run time and kept per user.
 */
namespace Perception.CalculatorTable.Properties {
    
    
    /// <summary>
    ///   The user-scoped settings of the calculator table: the cell, level and header colours and
    ///   the header fonts.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapped with Synchronized so that the single instance can be used from several threads;
        /// it is created once, when the type is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller gets this same instance, so a change made through it is seen by all of
        /// them.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The string key in the getter and the setter must stay equal to the property name; an
        /// unknown key makes the lookup throw at run time.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color ColorFontNormal {
            // The indexer returns object, so the value is cast back to Color.
            get {
                return ((global::System.Drawing.Color)(this["ColorFontNormal"]));
            }
            // Assigning changes only the value in memory; the base class writes it out when Save
            // is called.
            set {
                this["ColorFontNormal"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to White, while its odd counterpart below defaults to WhiteSmoke, so the two
        /// defaults differ only slightly.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color Cell_ColorBackgroundValidEven {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorBackgroundValidEven"]));
            }
            set {
                this["Cell_ColorBackgroundValidEven"] = value;
            }
        }
        
        /// <summary>
        /// Paired with the even setting above; the two are read and written independently, and no
        /// rule links them.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color Cell_ColorBackgroundValidOdd {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorBackgroundValidOdd"]));
            }
            set {
                this["Cell_ColorBackgroundValidOdd"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color Cell_ColorBackgroundDisabled {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorBackgroundDisabled"]));
            }
            set {
                this["Cell_ColorBackgroundDisabled"] = value;
            }
        }
        
        /// <summary>
        /// Its default equals that of Cell_ColorBackgroundValidEven, but it is a separate key, so
        /// changing one does not change the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color Cell_ColorBackgroundInvalid {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorBackgroundInvalid"]));
            }
            set {
                this["Cell_ColorBackgroundInvalid"] = value;
            }
        }
        
        /// <summary>
        /// LightYellow here and LightCyan below differ from each other and from the White and
        /// WhiteSmoke defaults of the valid backgrounds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightYellow")]
        public global::System.Drawing.Color Cell_ColorBackgroundInvalidated {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorBackgroundInvalidated"]));
            }
            set {
                this["Cell_ColorBackgroundInvalidated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightCyan")]
        public global::System.Drawing.Color Cell_ColorBackgroundCalculating {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorBackgroundCalculating"]));
            }
            set {
                this["Cell_ColorBackgroundCalculating"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color Cell_ColorFontInvalid {
            get {
                return ((global::System.Drawing.Color)(this["Cell_ColorFontInvalid"]));
            }
            set {
                this["Cell_ColorFontInvalid"] = value;
            }
        }
        
        /// <summary>
        /// The key keeps the lower-case n of the property name; renaming the property to match its
        /// neighbours would change the key and drop any value already stored under the old one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color Level_ColorFontnormal {
            get {
                return ((global::System.Drawing.Color)(this["Level_ColorFontnormal"]));
            }
            set {
                this["Level_ColorFontnormal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color Level_ColorFontHigh {
            get {
                return ((global::System.Drawing.Color)(this["Level_ColorFontHigh"]));
            }
            set {
                this["Level_ColorFontHigh"] = value;
            }
        }
        
        /// <summary>
        /// High and low differ in both their font defaults (Red, Blue) and their background
        /// defaults (MistyRose, LightBlue), so either cue alone tells them apart.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color Level_ColorFontLow {
            get {
                return ((global::System.Drawing.Color)(this["Level_ColorFontLow"]));
            }
            set {
                this["Level_ColorFontLow"] = value;
            }
        }
        
        /// <summary>
        /// Shares its White default with Cell_ColorBackgroundValidEven, yet it is stored under its
        /// own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color Level_ColorBackgroundNormal {
            get {
                return ((global::System.Drawing.Color)(this["Level_ColorBackgroundNormal"]));
            }
            set {
                this["Level_ColorBackgroundNormal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MistyRose")]
        public global::System.Drawing.Color Level_ColorBackgroundHigh {
            get {
                return ((global::System.Drawing.Color)(this["Level_ColorBackgroundHigh"]));
            }
            set {
                this["Level_ColorBackgroundHigh"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightBlue")]
        public global::System.Drawing.Color Level_ColorBackgroundLow {
            get {
                return ((global::System.Drawing.Color)(this["Level_ColorBackgroundLow"]));
            }
            set {
                this["Level_ColorBackgroundLow"] = value;
            }
        }
        
        /// <summary>
        /// The default string is read as family, size in points and style. This one ends in
        /// style=Bold, whereas Row_HeaderFont omits the style and so loads as regular at the same
        /// family and size.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt, style=Bold")]
        public global::System.Drawing.Font Column_HeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["Column_HeaderFont"]));
            }
            set {
                this["Column_HeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font Row_HeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["Row_HeaderFont"]));
            }
            set {
                this["Row_HeaderFont"] = value;
            }
        }
    }
}

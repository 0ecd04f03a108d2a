/*
 * Holds the trigger table's display settings in one shared object reached through Instance:
 * timemarker precision and time and date formats, trigger and event-mark visibility, the linked
 * display name, and the delta-T formatting parameters. SaveToXml writes each field as a child
 * element under a parent node that the caller supplies. LoadFromXml reads the same element names
 * back and passes each field's current value to GetElement as the fallback. Enum fields are stored
 * as their integer values and cast back on load.
 */
using System.Xml;

using P = Perception.TriggerTable.Properties.Resources;
using Perception.Common;

namespace Perception.TriggerTable
{
    internal class Preferences
    {
        #region Member Variables
        /// <summary>
        /// These initial values stay in force until LoadFromXml or a setter replaces them. They are
        /// also the fallbacks handed to GetElement on the first load.
        /// </summary>
        int m_TimemarkerDecimals = 3;
        TrigTimeFormat m_TimemarkerTimeFormat = TrigTimeFormat.Local;
        DateFormat m_TimemarkerDateFormat = DateFormat.WindowsFmt;

        bool m_ShowTriggers = true;
        bool m_ShowEventMarks = true;

        /// <summary>
        /// Starts as the resource string STR_NO_LINK rather than an empty string, so the no-link
        /// state has a value of its own.
        /// </summary>
        string m_LinkedDisplay = P.STR_NO_LINK;

        // DeltaT Parameters.
        int m_DT_Decimals = 0;
        int m_DT_NumberOfDigits = 5;
        DeltaTFormat m_DT_Format = DeltaTFormat.InSeconds;
        TrigSecondsFormat m_DT_TrigSecondsFormat = TrigSecondsFormat.Engineering;
        int m_DT_BeforeSeparator = 2;
        int m_DT_AfterSeparator = 3;
        int m_DT_AutoThreshold = 60;
        #endregion /* Member Variables */

        #region XML Serialization
        /// <summary>
        /// Writes thirteen elements, one per field, with names that must match those read in
        /// LoadFromXml. Any exception makes it return false. Elements written before the exception
        /// stay in xmlDoc, so a false result can leave a partial set under xmlParent.
        /// </summary>
        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "TimemarkerDecimals", m_TimemarkerDecimals);
                // Enums are written as integers, so renumbering a member of TrigTimeFormat,
                // DateFormat, DeltaTFormat or TrigSecondsFormat changes what existing saved files
                // mean on load.
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "TimemarkerTimeFormat", (int)m_TimemarkerTimeFormat);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "TimemarkerDateFormat", (int)m_TimemarkerDateFormat);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "ShowEventMarks", m_ShowEventMarks);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "ShowTriggers", m_ShowTriggers);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "LinkedDisplay", m_LinkedDisplay);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_Decimals", m_DT_Decimals);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_NumberOfDigits", m_DT_NumberOfDigits);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_Format", (int)m_DT_Format);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_TrigSecondsFormat", (int)m_DT_TrigSecondsFormat);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_BeforeSeparator", m_DT_BeforeSeparator);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_AfterSeparator", m_DT_AfterSeparator);
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "DT_AutoThreshold", m_DT_AutoThreshold);
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Fields are assigned one after another with no rollback. If an exception occurs partway,
        /// it returns false, the fields read before the failure hold their loaded values, and the
        /// rest keep their previous ones.
        /// </summary>
        public bool LoadFromXml(XmlNode xmlNode)
        {
            try
            {
                m_TimemarkerDecimals = XmlHelper.GetElement(xmlNode, "TimemarkerDecimals", m_TimemarkerDecimals);
                // Enums are read through an int temporary so that the integer overload of
                // GetElement can take the current value as its fallback. The cast back to the enum
                // does not check range, so a stored integer outside the enum's defined members is
                // kept as is.
                int time = (int)m_TimemarkerTimeFormat;
                time = XmlHelper.GetElement(xmlNode, "TimemarkerTimeFormat", time);
                m_TimemarkerTimeFormat = (TrigTimeFormat)time;
                int date = (int)m_TimemarkerDateFormat;
                date = XmlHelper.GetElement(xmlNode, "TimemarkerDateFormat", date);
                m_TimemarkerDateFormat = (DateFormat)date;
                m_ShowEventMarks = XmlHelper.GetElement(xmlNode, "ShowEventMarks", m_ShowEventMarks);
                m_ShowTriggers = XmlHelper.GetElement(xmlNode, "ShowTriggers", m_ShowTriggers);
                // The fallback here is the current link name, which is STR_NO_LINK before anything
                // has been loaded or set.
                m_LinkedDisplay = XmlHelper.GetElement(xmlNode, "LinkedDisplay", m_LinkedDisplay);
                m_DT_Decimals = XmlHelper.GetElement(xmlNode, "DT_Decimals", m_DT_Decimals);
                m_DT_NumberOfDigits = XmlHelper.GetElement(xmlNode, "DT_NumberOfDigits", m_DT_NumberOfDigits);
                int ff = (int)m_DT_Format;
                ff = XmlHelper.GetElement(xmlNode, "DT_Format", ff);
                m_DT_Format = (DeltaTFormat)ff;
                int ss = (int)m_DT_TrigSecondsFormat;
                ss = XmlHelper.GetElement(xmlNode, "DT_TrigSecondsFormat", ss);
                m_DT_TrigSecondsFormat = (TrigSecondsFormat)ss;
                m_DT_BeforeSeparator = XmlHelper.GetElement(xmlNode, "DT_BeforeSeparator", m_DT_BeforeSeparator);
                m_DT_AfterSeparator = XmlHelper.GetElement(xmlNode, "DT_AfterSeparator", m_DT_AfterSeparator);
                m_DT_AutoThreshold = XmlHelper.GetElement(xmlNode, "DT_AutoThreshold", m_DT_AutoThreshold);
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion /* XML Serialization */

        #region Properties
        /// <summary>
        /// Every setter in this region stores the value without any range check, so a negative
        /// count of decimals or digits is accepted.
        /// </summary>
        public TrigSecondsFormat DT_TrigSecondsFormat
        {
            get { return m_DT_TrigSecondsFormat; }
            set { m_DT_TrigSecondsFormat = value; }
        }
        public int DT_BeforeSeparator
        {
            get { return m_DT_BeforeSeparator; }
            set { m_DT_BeforeSeparator = value; }
        }
        public int DT_AfterSeparator
        {
            get { return m_DT_AfterSeparator; }
            set { m_DT_AfterSeparator = value; }
        }
        /// <summary>
        /// Stored and saved like the other delta-T integers; nothing here decides how it is used.
        /// </summary>
        public int DT_AutoThreshold
        {
            get { return m_DT_AutoThreshold; }
            set {m_DT_AutoThreshold = value; }
        }

        public int DT_NumberOfDigits
        {
            get { return m_DT_NumberOfDigits; }
            set { m_DT_NumberOfDigits = value; }
        }
        public DeltaTFormat DT_Format
        {
            get { return m_DT_Format; }
            set { m_DT_Format = value; }
        }
        public int DT_Decimals
        {
            get { return m_DT_Decimals; }
            set { m_DT_Decimals = value; }
        }


        public string LinkedDisplay
        {
            get { return m_LinkedDisplay; }
            set { m_LinkedDisplay = value; }
        }
        public bool ShowTriggers
        {
            get { return m_ShowTriggers; }
            set { m_ShowTriggers = value; }
        }
        public bool ShowEventMarks
        {
            get { return m_ShowEventMarks; }
            set { m_ShowEventMarks = value; }
        }

        public int TimemarkerDecimals
        {
            get { return m_TimemarkerDecimals; }
            set { m_TimemarkerDecimals = value; }
        }
        
        internal TrigTimeFormat TimemarkerTimeFormat
        {
            get { return m_TimemarkerTimeFormat; }
            set { m_TimemarkerTimeFormat = value; }
        }

        internal DateFormat TimemarkerDateFormat
        {
            get { return m_TimemarkerDateFormat; }
            set { m_TimemarkerDateFormat = value; }
        }
        #region Singleton Pattern

        /// <summary>
        /// Every caller receives the same object, which is created when the Nested type is
        /// initialized. The runtime performs that initialization once.
        /// </summary>
        public static Preferences Instance { get { return Nested.instance; } }

        /// <summary>
        /// The private constructor prevents other code from creating a second Preferences, so all
        /// settings flow through Instance.
        /// </summary>
        Preferences() { }

        class Nested
        {
            /// <summary>
            /// The field lives in a nested class, so the instance is built during Nested's type
            /// initialization and not during that of Preferences.
            /// </summary>
            static internal readonly Preferences instance = new Preferences();
        }

        #endregion /* Singleton Pattern */
        #endregion /* Properties */
    }
}

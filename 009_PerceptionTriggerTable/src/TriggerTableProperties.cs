/*
 * Works as a settings dialog for the trigger table around the shared Preferences object. The
 * caller runs InitParams before showing the dialog; the form closes with the DialogResult of OK or
 * Cancel; the caller then checks IsDirty and calls UpdatePreferences only when it wants the values
 * kept. IsDirty and UpdatePreferences read the date format through ShownDateFormat, the same
 * mapping InitParams uses to check a radio button. So a stored date format that shows as Full is
 * neither reported as changed nor overwritten unless the user picks another format.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Perception.Common;
using Perception.Components;

namespace Perception.TriggerTable
{
    /// <summary>
    /// Dialog that copies the shared Preferences into its controls (InitParams), reports differences
    /// (IsDirty), and writes them back (UpdatePreferences). OK and Cancel only set DialogResult, so
    /// the caller decides when to apply.
    /// </summary>
    public class TriggerTableProperties : Form
    {
        #region Components

        /// <summary>
        /// Taken from the singleton when the form is built; InitParams, HasParameterBeenChanged and
        /// UpdatePreferences all read or write this one object.
        /// </summary>
        private Preferences m_Preferences = Preferences.Instance;
        private CheckBox chkShowTriggers;
        private CheckBox chkShowEventMarks;
        private ComboBox cbxDisplays;
        private NumericUpDown nupDecimals;
        private RadioButton radioRelative;
        private RadioButton radioLocal;
        private RadioButton radioUTC;
        private RadioButton radioDateNoDetails;
        private RadioButton radioDateMinuteDetails;
        private RadioButton radioDateFull;
        private DeltaTFormatting deltaTFormatting1;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        public TriggerTableProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns whether the user has changed any setting.
        /// </summary>
        public bool IsDirty
        {
            // Before InitParams runs, no radio button is checked, so the selected time format
            // reads as Relative and the date format as Full. The result then depends on the
            // defaults rather than on the user's edits.
            get { return HasParameterBeenChanged(); }
        }

        #region Populate from preferences and update preferences

        /// <summary>
        /// Fills the controls from the shared preferences. An unknown time format shows as
        /// Relative; a date format other than the two detail formats shows as Full.
        /// </summary>
        public void InitParams()
        {
            chkShowTriggers.Checked = m_Preferences.ShowTriggers;
            chkShowEventMarks.Checked = m_Preferences.ShowEventMarks;

            // The NumericUpDown is limited to 0 through 9 in InitializeComponent, and the WinForms
            // setter throws ArgumentOutOfRangeException for a value outside that range.
            nupDecimals.Value = m_Preferences.TimemarkerDecimals;

            // Local and UTC get their own buttons; every other value of the enum checks Relative.
            switch (m_Preferences.TimemarkerTimeFormat)
            {
                case TrigTimeFormat.Local:
                    radioLocal.Checked = true;
                    break;
                case TrigTimeFormat.UTC:
                    radioUTC.Checked = true;
                    break;
                default:
                    radioRelative.Checked = true;
                    break;
            }

            // For example, a stored Full, or any value other than the two detail formats, checks
            // the Full button.
            switch (ShownDateFormat(m_Preferences.TimemarkerDateFormat))
            {
                case DateFormat.ShowDateAsNoDetails:
                    radioDateNoDetails.Checked = true;
                    break;
                case DateFormat.ShowDateAsMinuteDetails:
                    radioDateMinuteDetails.Checked = true;
                    break;
                default:
                    radioDateFull.Checked = true;
                    break;
            }

            // A linked display that is no longer open is shown as the no-link entry.
            ConfigureDisplayComboBox(m_Preferences.LinkedDisplay);

            // The notation comes first, because it sets the range of the number of digits.
            deltaTFormatting1.SecondsFormat = m_Preferences.DT_TrigSecondsFormat;
            deltaTFormatting1.FormatDeltaT = m_Preferences.DT_Format;
            deltaTFormatting1.AutoThresholdDeltaT = m_Preferences.DT_AutoThreshold;
            deltaTFormatting1.NumberOfDecimals = m_Preferences.DT_Decimals;
            deltaTFormatting1.NumberOfDigits = m_Preferences.DT_NumberOfDigits;
            deltaTFormatting1.AfterSeparator = m_Preferences.DT_AfterSeparator;
            deltaTFormatting1.BeforeSeparator = m_Preferences.DT_BeforeSeparator;
        }

        /// <summary>
        /// Lists the open displays and the no-link entry last. An empty or unknown name selects
        /// the no-link entry.
        /// </summary>
        private void ConfigureDisplayComboBox(string cSelectedDisplay)
        {
            cbxDisplays.Items.Clear();

            // A null result is tolerated and leaves only the no-link entry in the list.
            var displays = ProgramProvider.Program.ComponentManager.GetAllOfType<IDisplay>();
            if (displays != null)
            {
                foreach (var display in displays)
                    cbxDisplays.Items.Add(display.UserName);
            }
            // Added last, so its index is always Count - 1, which the fallback below relies on.
            cbxDisplays.Items.Add(Properties.Resources.STR_NO_LINK);

            // For example, with displays D1 and D2 open, the items are D1, D2 and no-link. A
            // stored name D3 gives index -1, so index 2, the no-link entry, is selected. A null
            // name is searched as an empty string.
            int nIndex = cbxDisplays.Items.IndexOf(cSelectedDisplay ?? "");
            cbxDisplays.SelectedIndex = nIndex < 0 ? cbxDisplays.Items.Count - 1 : nIndex;
        }

        /// <summary>
        /// The date format as GetTimeString uses it: anything but the two detail formats is Full.
        /// </summary>
        private static DateFormat ShownDateFormat(DateFormat aDateFormat)
        {
            if (aDateFormat == DateFormat.ShowDateAsNoDetails || aDateFormat == DateFormat.ShowDateAsMinuteDetails)
                return aDateFormat;
            return DateFormat.Full;
        }

        private TrigTimeFormat SelectedTimeFormat
        {
            get
            {
                // Checked in this order, so Relative is also the answer when no button in the
                // group is checked.
                if (radioLocal.Checked) return TrigTimeFormat.Local;
                if (radioUTC.Checked) return TrigTimeFormat.UTC;
                return TrigTimeFormat.Relative;
            }
        }

        private DateFormat SelectedDateFormat
        {
            get
            {
                if (radioDateNoDetails.Checked) return DateFormat.ShowDateAsNoDetails;
                if (radioDateMinuteDetails.Checked) return DateFormat.ShowDateAsMinuteDetails;
                return DateFormat.Full;
            }
        }

        /// <summary>
        /// Checks whether the controls differ from the shared preferences.
        /// </summary>
        private bool HasParameterBeenChanged()
        {
            // Stops at the first field that differs; the order of the checks does not change the
            // result.
            if (chkShowTriggers.Checked != m_Preferences.ShowTriggers)
                return true;
            if (chkShowEventMarks.Checked != m_Preferences.ShowEventMarks)
                return true;
            // The int preference is widened to decimal for the comparison.
            if (nupDecimals.Value != m_Preferences.TimemarkerDecimals)
                return true;
            if (SelectedTimeFormat != m_Preferences.TimemarkerTimeFormat)
                return true;
            // Both sides go through the Full mapping. For example, a stored format other than the
            // two detail formats shows as Full; if Full is still selected, this check finds no
            // change.
            if (SelectedDateFormat != ShownDateFormat(m_Preferences.TimemarkerDateFormat))
                return true;
            // SelectedItem is the item's text, compared by value. When the no-link entry is
            // selected, the resource text STR_NO_LINK is what is compared.
            if ((string)cbxDisplays.SelectedItem != m_Preferences.LinkedDisplay)
                return true;

            if (deltaTFormatting1.AutoThresholdDeltaT != m_Preferences.DT_AutoThreshold)
                return true;
            if (deltaTFormatting1.FormatDeltaT != m_Preferences.DT_Format)
                return true;
            if (deltaTFormatting1.NumberOfDecimals != m_Preferences.DT_Decimals)
                return true;
            if (deltaTFormatting1.NumberOfDigits != m_Preferences.DT_NumberOfDigits)
                return true;
            if (deltaTFormatting1.SecondsFormat != m_Preferences.DT_TrigSecondsFormat)
                return true;
            if (deltaTFormatting1.AfterSeparator != m_Preferences.DT_AfterSeparator)
                return true;
            if (deltaTFormatting1.BeforeSeparator != m_Preferences.DT_BeforeSeparator)
                return true;

            return false;
        }

        /// <summary>
        /// Writes the controls back to the shared preferences. A date format that shows as the
        /// chosen one is kept as it is.
        /// </summary>
        public void UpdatePreferences()
        {
            m_Preferences.ShowTriggers = chkShowTriggers.Checked;
            m_Preferences.ShowEventMarks = chkShowEventMarks.Checked;
            // The control has no decimal places and stays within 0 to 9, so the cast keeps the
            // shown number.
            m_Preferences.TimemarkerDecimals = (int)nupDecimals.Value;
            m_Preferences.TimemarkerTimeFormat = SelectedTimeFormat;
            // Written only when the shown choice differs, so a stored value that displays as Full
            // survives an OK with Full still selected.
            if (SelectedDateFormat != ShownDateFormat(m_Preferences.TimemarkerDateFormat))
                m_Preferences.TimemarkerDateFormat = SelectedDateFormat;
            // Choosing the no-link entry stores its resource text as the linked display name.
            m_Preferences.LinkedDisplay = (string)cbxDisplays.SelectedItem;

            m_Preferences.DT_Format = deltaTFormatting1.FormatDeltaT;
            m_Preferences.DT_AutoThreshold = deltaTFormatting1.AutoThresholdDeltaT;
            m_Preferences.DT_Decimals = deltaTFormatting1.NumberOfDecimals;
            m_Preferences.DT_NumberOfDigits = deltaTFormatting1.NumberOfDigits;
            m_Preferences.DT_TrigSecondsFormat = deltaTFormatting1.SecondsFormat;
            m_Preferences.DT_AfterSeparator = deltaTFormatting1.AfterSeparator;
            m_Preferences.DT_BeforeSeparator = deltaTFormatting1.BeforeSeparator;
        }

        #endregion

        #region Layout

        /// <summary>
        /// Builds the layout in code. Each group box keeps its radio buttons mutually exclusive,
        /// and none starts checked. Through the AcceptButton and CancelButton properties, Enter and
        /// Esc map to OK and Cancel, which close the modal dialog with their DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            chkShowTriggers = new CheckBox { Name = "chkShowTriggers", Text = "Show &triggers", Location = new Point(12, 12), AutoSize = true };
            chkShowEventMarks = new CheckBox { Name = "chkShowEventMarks", Text = "Show &event marks", Location = new Point(12, 36), AutoSize = true };
            Label lblDisplay = new Label { Text = "&Linked display:", Location = new Point(12, 66), AutoSize = true };
            cbxDisplays = new ComboBox { Name = "cbxDisplays", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 84), Size = new Size(260, 21) };
            Label lblDecimals = new Label { Text = "Time &decimals:", Location = new Point(12, 118), AutoSize = true };
            nupDecimals = new NumericUpDown { Name = "nupDecimals", Minimum = 0, Maximum = 9, Location = new Point(120, 116), Size = new Size(45, 20) };

            GroupBox grpTime = new GroupBox { Text = "Time", Location = new Point(12, 146), Size = new Size(260, 92) };
            radioRelative = new RadioButton { Name = "radioRelative", Text = "&Relative", Location = new Point(12, 20), AutoSize = true };
            radioLocal = new RadioButton { Name = "radioLocal", Text = "L&ocal", Location = new Point(12, 42), AutoSize = true };
            radioUTC = new RadioButton { Name = "radioUTC", Text = "&UTC", Location = new Point(12, 64), AutoSize = true };
            grpTime.Controls.AddRange(new Control[] { radioRelative, radioLocal, radioUTC });

            GroupBox grpDate = new GroupBox { Text = "Date", Location = new Point(12, 246), Size = new Size(260, 92) };
            radioDateNoDetails = new RadioButton { Name = "radioDateNoDetails", Text = "&No details", Location = new Point(12, 20), AutoSize = true };
            radioDateMinuteDetails = new RadioButton { Name = "radioDateMinuteDetails", Text = "&Minute details", Location = new Point(12, 42), AutoSize = true };
            radioDateFull = new RadioButton { Name = "radioDateFull", Text = "&Full", Location = new Point(12, 64), AutoSize = true };
            grpDate.Controls.AddRange(new Control[] { radioDateNoDetails, radioDateMinuteDetails, radioDateFull });

            GroupBox grpDeltaT = new GroupBox { Text = "ΔT", Location = new Point(284, 12), Size = new Size(350, 400) };
            deltaTFormatting1 = new DeltaTFormatting { Name = "deltaTFormatting1", Location = new Point(6, 18) };
            grpDeltaT.Controls.Add(deltaTFormatting1);

            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(478, 422), Size = new Size(75, 23) };
            btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(559, 422), Size = new Size(75, 23) };

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(646, 457);
            Controls.AddRange(new Control[] { chkShowTriggers, chkShowEventMarks, lblDisplay, cbxDisplays, lblDecimals, nupDecimals, grpTime, grpDate, grpDeltaT, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Trigger Table Properties";
        }

        #endregion
    }
}

/*
 * Edit panel for how a ΔT value is shown: in seconds, as hh:mm:ss, or Auto. Auto switches between
 * the two using a threshold in seconds. Each property reads or writes a child control directly.
 * UpdateUI enables only the inputs that apply to the chosen format and notation, and it resets the
 * digit limits. The m_bBusy flag stops the change handlers from rerunning UpdateUI while the
 * control is being set up or updated.
 */
using Perception.TriggerTable.Properties;
using System;
using System.Windows.Forms;

namespace Perception.TriggerTable
{
    public partial class DeltaTFormatting : UserControl
    {
        /// <summary>
        /// Guards against re-entry. While it is true, UpdateUI and both change handlers return
        /// without doing anything.
        /// </summary>
        private bool m_bBusy = false;
        public DeltaTFormatting()
        {
            // The designer's notation items are replaced by resource strings in a fixed order
            // (floating point, fixed point, scientific, engineering); SecondsFormat depends on
            // that order.
            InitializeComponent();
            m_bBusy = true;
            cmbNotation.Items.Clear();
            cmbNotation.Items.Add(Resources.IDS_FORMAT_FLOATINGPOINT);
            cmbNotation.Items.Add(Resources.IDS_FORMAT_FIXEDPOINT);
            cmbNotation.Items.Add(Resources.IDS_FORMAT_SCIENTIFIC);
            cmbNotation.Items.Add(Resources.IDS_FORMAT_ENGINEERING);
            cmbNotation.SelectedIndex = 0;
            m_bBusy = false;
            UpdateUI();
        }
        public int AutoThresholdDeltaT
        {
            // The designer limits this value to 0 through 10,000,000; setting a value outside that
            // range throws from NumericUpDown.
            get { return (int)nupDT_ThresholdLevel.Value; }
            set
            {
                nupDT_ThresholdLevel.Value = value;
                UpdateUI();
            }
        }
        public DeltaTFormat FormatDeltaT
        {
            get
            {
                // Auto is checked first, and seconds is the result when neither Auto nor hh:mm:ss
                // is checked.
                if (radioAutoFormat.Checked) return DeltaTFormat.Auto;
                else if (radioHHMMSS.Checked) return DeltaTFormat.InHoursMinutesSeconds;
                else return DeltaTFormat.InSeconds;
            }
            set
            {
                switch (value)
                {
                    case DeltaTFormat.InSeconds:
                        radioSeconds.Checked = true;
                        break;
                    case DeltaTFormat.InHoursMinutesSeconds:
                        radioHHMMSS.Checked = true;
                        break;
                    case DeltaTFormat.Auto:
                        radioAutoFormat.Checked = true;
                        break;
                    default:
                        radioSeconds.Checked = true;
                        break;
                }
                UpdateUI();
            }
        }
        public bool FormatInSeconds
        {
            get { return radioSeconds.Checked; }
            set
            {
                radioSeconds.Checked = value;
                // Clearing seconds while Auto is not checked selects hh:mm:ss, so one of the three
                // options always stays checked.
                if (!value && !radioAutoFormat.Checked) radioHHMMSS.Checked = true;
                UpdateUI();
            }
        }
        public int NumberOfDecimals
        {
            get { return (int)nupDTDecimals.Value; }
            set { nupDTDecimals.Value = value; }
        }

        public int NumberOfDigits
        {
            get { return (int)nupDTDigits.Value; }
            set { nupDTDigits.Value = value; }
        }

        public TrigSecondsFormat SecondsFormat
        {
            get
            {
                int i = cmbNotation.SelectedIndex;
                // With no selection (-1), this returns Engineering. Otherwise the list index is
                // cast straight to the enum, so the item order must match TrigSecondsFormat's
                // numbering.
                if (i < 0) return TrigSecondsFormat.Engineering;
                return (TrigSecondsFormat)i;
            }
            set
            {
                cmbNotation.SelectedIndex = (int)value;
                UpdateUI();
            }
        }
        public int BeforeSeparator
        {
            get { return (int)updBeforeSeparator.Value; }
            set
            {
                updBeforeSeparator.Value = value;
            }
        }
        public int AfterSeparator
        {
            get { return (int)updAfterSeparator.Value; }
            set
            {
                updAfterSeparator.Value = value;
            }
        }
        private void UpdateUI()
        {
            if (m_bBusy) return;
            try
            {
                m_bBusy = true;
                // Seconds settings apply to seconds and Auto. The decimals input applies to
                // hh:mm:ss and Auto. For example, choosing hh:mm:ss disables pnlSeconds and
                // enables the decimals input.
                pnlSeconds.Enabled = FormatInSeconds || FormatDeltaT == DeltaTFormat.Auto;
                lblNumberOfDecimals.Enabled = !FormatInSeconds || FormatDeltaT == DeltaTFormat.Auto;
                nupDTDecimals.Enabled = lblNumberOfDecimals.Enabled;

                pnlAuto.Enabled = FormatDeltaT == DeltaTFormat.Auto;

                string s = cmbNotation.SelectedItem.ToString();

                // Fixed point uses the before/after separator counts instead of a digit count; the
                // other three notations use the digit count.
                nupDTDigits.Enabled = lblNumberOfDigits.Enabled = s != Resources.IDS_FORMAT_FIXEDPOINT;
                updBeforeSeparator.Enabled = lblBeforeSeparator.Enabled = s == Resources.IDS_FORMAT_FIXEDPOINT;
                updAfterSeparator.Enabled = lblAfterSeparator.Enabled = lblBeforeSeparator.Enabled;
                // Changing Maximum or Minimum clamps the current value in NumericUpDown, so 20
                // digits becomes 16 after switching to floating point.
                if (s == Resources.IDS_FORMAT_FLOATINGPOINT) nupDTDigits.Maximum = 16;
                else nupDTDigits.Maximum = 100;
                if (s == Resources.IDS_FORMAT_SCIENTIFIC || s == Resources.IDS_FORMAT_ENGINEERING) nupDTDigits.Minimum = 2;
                else nupDTDigits.Minimum = 1;
            }
            finally { m_bBusy = false; }
        }

        /// <summary>
        /// All three format radio buttons share this handler.
        /// </summary>
        private void radioSeconds_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bBusy) return;
            UpdateUI();
        }

        private void cmbNotation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bBusy) return;
            UpdateUI();
        }
    }
}

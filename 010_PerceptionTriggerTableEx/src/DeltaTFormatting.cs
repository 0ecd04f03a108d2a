/*
 * Lets the user choose how time differences are shown: in seconds, as hours, minutes and seconds,
 * or in an automatic mode with its own threshold value. For seconds, it also sets the notation,
 * digit count, decimals and separator widths. Each property reads or writes the designer's
 * controls directly, and UpdateUI then enables only the controls that apply to the current choice
 * and adjusts the digit limits. The m_bBusy flag keeps control change events from re-entering
 * UpdateUI while the constructor or UpdateUI itself is changing controls.
 */
using System;
using System.Windows.Forms;

namespace Perception.TriggerTableEx
{
    public partial class DeltaTFormatting : UserControl
    {
        /// <summary>
        /// True while controls are being set in code. The change handlers and UpdateUI return at
        /// once while it is set.
        /// </summary>
        bool m_bBusy;

        public DeltaTFormatting()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Busy during the refill, so the events raised by clearing and selecting do not run
            // UpdateUI partway through.
            m_bBusy = true;


            // The designer's items are replaced with resource strings in this order. SecondsFormat
            // casts the selected index straight to TrigSecondsFormat, and UpdateUI compares the
            // selected text with the same strings, so the order and the text must stay in step.
            cmbNotation.Items.Clear();

            cmbNotation.Items.Add(Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_FLOATINGPOINT);
            cmbNotation.Items.Add(Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_FIXEDPOINT);
            cmbNotation.Items.Add(Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_SCIENTIFIC);
            cmbNotation.Items.Add(Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_ENGINEERING);

            cmbNotation.SelectedIndex = 0;
            m_bBusy = false;
            UpdateUI();
        }

        public int AutoThresholdDeltaT
        {
            // As with NumericUpDown.Value, setting a value outside the control's range throws. The
            // getter truncates to int.
            set { nupDT_ThresholdLevel.Value = value; UpdateUI(); }
            get { return (int)nupDT_ThresholdLevel.Value; }
        }

        public DeltaTFormat FormatDeltaT
        {
            // Radio buttons in the same container clear each other, so checking one is enough. An
            // unlisted format falls back to seconds.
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
                        radioAutoFormat.Checked= true;
                        break;
                    default:
                        radioSeconds.Checked = true;
                        break;
                }
                UpdateUI();
            }
            get
            {
                if (radioAutoFormat.Checked)
                { 
                    return DeltaTFormat.Auto;
                }
                return (radioHHMMSS.Checked) ? DeltaTFormat.InHoursMinutesSeconds : DeltaTFormat.InSeconds;
            }
        }
        
        public bool FormatInSeconds
        {
            // false selects hours-minutes-seconds unless auto is already checked, in which case
            // auto stays selected.
            set
            {
                radioSeconds.Checked = value;
                if (!value && !radioAutoFormat.Checked) radioHHMMSS.Checked = true;
                UpdateUI();
            }
            get { return radioSeconds.Checked; }
        }

        public int NumberOfDecimals
        {
            set { nupDTDecimals.Value = value; }
            get { return (int)nupDTDecimals.Value; }
        }

        public int NumberOfDigits
        {
            set { nupDTDigits.Value = value; }
            get { return (int)nupDTDigits.Value; }
        }

        public TrigSecondsFormat SecondsFormat
        {
            set { cmbNotation.SelectedIndex = (int)value; UpdateUI(); }
            // With no selection (index -1), Engineering is reported.
            get
            {
                
                int n = cmbNotation.SelectedIndex;
                if (n < 0)
                {
                    return TrigSecondsFormat.Engineering;
                }
                return (TrigSecondsFormat)(cmbNotation.SelectedIndex);
            }
        }

        public int BeforeSeparator
        {
            set{updBeforeSeparator.Value =value;}
            get{ return (int)updBeforeSeparator.Value;}

        }

        public int AfterSeparator
        {
            set { updAfterSeparator.Value = value; }
            get { return (int)updAfterSeparator.Value; }
        }
        /// <summary>
        /// Seconds settings apply in seconds and auto modes, decimals apply in
        /// hours-minutes-seconds and auto modes, and the auto panel applies only in auto mode.
        /// Fixed point uses the separator widths instead of the digit count.
        /// </summary>
        void UpdateUI()
        {
            if (m_bBusy == true)
                return;

            try
            {
                m_bBusy = true;

                // overide UI
                pnlSeconds.Enabled = (this.FormatInSeconds || this.FormatDeltaT == DeltaTFormat.Auto);
                lblNumberOfDecimals.Enabled = !this.FormatInSeconds || this.FormatDeltaT == DeltaTFormat.Auto;
                nupDTDecimals.Enabled =  lblNumberOfDecimals.Enabled;
                pnlAuto.Enabled = (this.FormatDeltaT == DeltaTFormat.Auto);
                // enable disable
                string strFormat = cmbNotation.SelectedItem.ToString();
                nupDTDigits.Enabled = lblNumberOfDigits.Enabled = ((strFormat != Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_FIXEDPOINT));
                updBeforeSeparator.Enabled = lblBeforeSeparator.Enabled = (strFormat == Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_FIXEDPOINT);
                updAfterSeparator.Enabled = lblAfterSeparator.Enabled = lblBeforeSeparator.Enabled;

                // max digits
                if (strFormat == Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_FLOATINGPOINT)
                {
                    //  we don't want too much precision
                    nupDTDigits.Maximum = 16; 
                }
                else
                {
                    // Changing Maximum or Minimum past the current Value makes NumericUpDown move
                    // the value into range. For example, switching to floating point caps a digit
                    // count of 20 at 16.
                    nupDTDigits.Maximum = 100;
                }


                // Scientific and engineering notation require at least 2 digits, while the other
                // notations allow 1.
                if ((strFormat == Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_SCIENTIFIC) || (strFormat == Perception.TriggerTableEx.Properties.Resources.IDS_FORMAT_ENGINEERING))
                {
                    nupDTDigits.Minimum = 2;
                }
                else
                {
                    nupDTDigits.Minimum = 1;
                }
            }
            finally
            {
                // Cleared in finally, so an exception does not leave the control ignoring every
                // later change.
                m_bBusy = false;
            }

        }

        /// <summary>
        /// Shared by all three radio buttons. A switch raises this for both the cleared button and
        /// the checked one, and each call runs UpdateUI.
        /// </summary>
        void radioSeconds_CheckedChanged(object sender, EventArgs e)
        {

            if (m_bBusy == true)
                return;
            UpdateUI();

        }

        void cmbNotation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ( m_bBusy == true )
                return;	
            UpdateUI();
        }

       
   }// end class

}// end namespace

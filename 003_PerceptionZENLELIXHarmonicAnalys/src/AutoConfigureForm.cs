/*
 * Two dialogs for the harmonic analysis set-up. AutoConfigureForm lists the pool's real signals as
 * checkable names and exposes the checked set through TraceNames; the cycle signal, the two counts
 * and the header choice are public controls that the caller reads directly.
 * AutoConfigureConfirmationDialog answers Yes or No and exposes its check box the same way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataSrcManager;
using Perception.NavigatorTrees;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// The Configure Wizard dialog: the signals to analyse (checked pool names), the cycle signal,
    /// the number of harmonics and cycles and whether the spectrum shows its header.
    /// </summary>
    public class AutoConfigureForm : Form
    {
        private CheckedListBox lstTraces;
        public DataSourceSelector dsCycleSignal;
        public NumericUpDown nupHarmonics;
        public NumericUpDown nupUsedCycles;
        public CheckBox chkShowHeader;
        private Button btnOK;
        private Button btnCancel;

        public AutoConfigureForm()
        {
            InitializeComponent();

            // The recorded signals of the pool are offered.
            new DataManager().PoolEntries.GetNames("*", PoolEntryType.ptentryRealSignals, out Array names);
            // Names are listed in the order GetNames returns them, none of them checked.
            foreach (string name in names)
                lstTraces.Items.Add(name);
        }

        /// <summary>The checked signals; setting checks these names (adding any not listed).</summary>
        public string[] TraceNames
        {
            // Names come back in list order, not in the order in which they were checked.
            get
            {
                var names = new List<string>();
                foreach (object item in lstTraces.CheckedItems)
                    names.Add((string)item);
                return names.ToArray();
            }
            set
            {
                // Clearing every check first means that a listed name absent from value ends up
                // unchecked.
                for (int i = 0; i < lstTraces.Items.Count; i++)
                    lstTraces.SetItemChecked(i, false);
                foreach (string name in value ?? new string[0])
                {
                    // A name not yet listed is appended, with Add returning its index; a name
                    // given twice is found the second time and simply stays checked.
                    int i = lstTraces.Items.IndexOf(name);
                    if (i < 0)
                        i = lstTraces.Items.Add(name);
                    lstTraces.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Both counters accept 1 to 100; harmonics start at 10 and cycles at 1. The cycle
        /// selector's Filter is the same entry type used to fill the list.
        /// </summary>
        private void InitializeComponent()
        {
            lstTraces = new CheckedListBox { Location = new Point(12, 28), Size = new Size(368, 150), CheckOnClick = true, IntegralHeight = false };
            dsCycleSignal = new DataSourceSelector { Location = new Point(150, 190), Size = new Size(230, 24), Filter = PoolEntryType.ptentryRealSignals };
            nupHarmonics = new NumericUpDown { Location = new Point(150, 222), Width = 70, Minimum = 1, Maximum = 100, Value = 10 };
            nupUsedCycles = new NumericUpDown { Location = new Point(150, 250), Width = 70, Minimum = 1, Maximum = 100, Value = 1 };
            chkShowHeader = new CheckBox { Text = "Show the spectrum &header", Location = new Point(12, 280), AutoSize = true };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(224, 312) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(305, 312) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Signals to analyse:", Location = new Point(12, 9), AutoSize = true }, lstTraces,
                new Label { Text = "Cycle signal:", Location = new Point(12, 194), AutoSize = true }, dsCycleSignal,
                new Label { Text = "Number of harmonics:", Location = new Point(12, 224), AutoSize = true }, nupHarmonics,
                new Label { Text = "Number of cycles:", Location = new Point(12, 252), AutoSize = true }, nupUsedCycles,
                chkShowHeader, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(392, 348);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configure Wizard";
        }
    }

    /// <summary>
    /// Asks whether a table the table wizard configured may be overwritten by the automatic layout.
    /// </summary>
    public class AutoConfigureConfirmationDialog : Form
    {
        public CheckBox chkDoNotShowAgain;

        public AutoConfigureConfirmationDialog()
        {
            chkDoNotShowAgain = new CheckBox { Text = "&Do not show this again", Location = new Point(12, 52), AutoSize = true };
            var btnYes = new Button { Text = "&Yes", DialogResult = DialogResult.Yes, Location = new Point(176, 80) };
            var btnNo = new Button { Text = "&No", DialogResult = DialogResult.No, Location = new Point(257, 80) };
            Controls.AddRange(new Control[] {
                new Label { Text = "The coefficients table was configured by the table wizard.\r\nDo you want to overwrite the wizard table?", Location = new Point(12, 12), AutoSize = true },
                chkDoNotShowAgain, btnYes, btnNo });
            // Enter answers Yes and Escape answers No; the check box keeps its value after the
            // dialog closes, so the caller can still read it.
            AcceptButton = btnYes;
            CancelButton = btnNo;
            ClientSize = new Size(344, 114);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Harmonic Analysis";
        }
    }
}

/*
 * Fixed-size modal dialog whose input controls are public fields, so the caller sets and reads
 * them directly around ShowDialog; OK and Cancel close it with the matching DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using Perception.NavigatorTrees;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// The properties of the Harmonic Analysis sheet: cycle signal, number of harmonics and cycles,
    /// spectrum axes, percentage column and the extra values to publish.
    /// </summary>
    public class PropertiesForm : Form
    {
        public DataSourceSelector dsCycleSignal;
        public NumericUpDown nupHarmonics;
        public NumericUpDown nupNumberOfCycles;
        public RadioButton radioFrequency;
        public RadioButton radioOrder;
        public RadioButton radioAmplitude;
        public RadioButton radioRMS;
        public CheckBox chkPercentageColumn;
        public CheckBox chkPublishA;
        public CheckBox chkPublishB;
        public CheckBox chkPublishFiDegrees;
        public CheckBox chkPublishFiRadians;
        private Button btnOK;
        private Button btnCancel;

        public PropertiesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each radio pair sits in its own group box, so the axis and value choices are exclusive
        /// only within their pair.
        /// </summary>
        private void InitializeComponent()
        {
            dsCycleSignal = new DataSourceSelector { Location = new Point(150, 12), Size = new Size(230, 24), Filter = DataSrcManager.PoolEntryType.ptentryRealSignals };
            nupHarmonics = new NumericUpDown { Location = new Point(150, 44), Width = 70, Minimum = 1, Maximum = 100, Value = 10 };
            nupNumberOfCycles = new NumericUpDown { Location = new Point(150, 72), Width = 70, Minimum = 1, Maximum = 100, Value = 1 };
            radioFrequency = new RadioButton { Text = "&Frequency", Location = new Point(10, 20), AutoSize = true };
            radioOrder = new RadioButton { Text = "&Order", Location = new Point(10, 44), AutoSize = true };
            radioAmplitude = new RadioButton { Text = "&Amplitude (peak)", Location = new Point(10, 20), AutoSize = true };
            radioRMS = new RadioButton { Text = "&RMS", Location = new Point(10, 44), AutoSize = true };
            chkPercentageColumn = new CheckBox { Text = "&Percentage column in the table", Location = new Point(12, 184), AutoSize = true };
            chkPublishA = new CheckBox { Text = "A (cosine)", Location = new Point(10, 20), AutoSize = true };
            chkPublishB = new CheckBox { Text = "B (sine)", Location = new Point(10, 44), AutoSize = true };
            chkPublishFiDegrees = new CheckBox { Text = "φ [°]", Location = new Point(190, 20), AutoSize = true };
            chkPublishFiRadians = new CheckBox { Text = "φ [Rad]", Location = new Point(190, 44), AutoSize = true };
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(224, 306) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(305, 306) };

            var grpXAxis = new GroupBox { Text = "Spectrum X axis", Location = new Point(12, 104), Size = new Size(180, 72) };
            grpXAxis.Controls.AddRange(new Control[] { radioFrequency, radioOrder });
            var grpValues = new GroupBox { Text = "Spectrum values", Location = new Point(200, 104), Size = new Size(180, 72) };
            grpValues.Controls.AddRange(new Control[] { radioAmplitude, radioRMS });
            var grpPublish = new GroupBox { Text = "Publish per harmonic", Location = new Point(12, 212), Size = new Size(368, 76) };
            grpPublish.Controls.AddRange(new Control[] { chkPublishA, chkPublishB, chkPublishFiDegrees, chkPublishFiRadians });

            Controls.AddRange(new Control[] {
                new Label { Text = "Cycle signal:", Location = new Point(12, 16), AutoSize = true }, dsCycleSignal,
                new Label { Text = "Number of harmonics:", Location = new Point(12, 46), AutoSize = true }, nupHarmonics,
                new Label { Text = "Number of cycles:", Location = new Point(12, 74), AutoSize = true }, nupNumberOfCycles,
                grpXAxis, grpValues, chkPercentageColumn, grpPublish, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(392, 342);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Harmonic Analysis Properties";
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using Perception.ILO.Engine;
using Perception.Common;

namespace Perception.Sheets.STLVerification
{
    /// <summary>
    /// Recording Opener Form
    /// </summary>
    public partial class RecordingOpenerForm : Form
    {
        /// <summary>
        /// the Data source names
        /// </summary>
        private string[] m_aDataSourceNames;

        /// <summary>
        /// DataSourceNames
        /// </summary>
        public string[] DataSourceNames
        {
            // Stays null until Open succeeds with a non-null names array.
            get { return m_aDataSourceNames; }
        }

        /// <summary>
        /// RecordingOpenerForm
        /// </summary>
        public RecordingOpenerForm()
        {
            InitializeComponent();
        }
      

        /// <summary>
        /// On File die lagoue click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnFileDialog_Click(object sender, EventArgs e)
        {
            var frmDialog = new OpenFileDialog();

            // The file browser starts in the folder of the current entry.
            if (!string.IsNullOrEmpty(cbxBoxFileName.Text))
            {
                frmDialog.InitialDirectory = Path.GetDirectoryName(cbxBoxFileName.Text);
            }

            if (frmDialog.ShowDialog(this) == DialogResult.OK)
            {
                cbxBoxFileName.Text = frmDialog.FileName;
            }
        }
        
        /// <summary>
        /// On OPEN  the Engine recording
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            string cFullName = cbxBoxFileName.Text;
            string cGroupName = "Active";

            // A missing file keeps the dialog open so another file can be chosen.
            if (!File.Exists(cFullName))
            {
                // Give a Warning
                string cError = string.Format("Can not find the recording file '{0}'.{1}{1}Please select another file!", cFullName, Environment.NewLine);
                
                PerceptionMessageBox.Show(this, cError, "Open recording", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            //Create datasource and open file
            IRecordingManager recordingMan = RecordingManagerFactory.Create();
            RmOpenRecording newFile;
            recordingMan.OpenRecordings.OpenRecording(cFullName, cGroupName, out newFile);
            // If no recording is returned, the dialog stays open without a message.
            if (newFile != null)
            {
                Array arr = newFile.DataSourceNames;
                if (arr != null)
                {
                    m_aDataSourceNames = new string[arr.Length];
                    // the data source names array is one based
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // The source array is one-based, so slot i takes element i + 1. A length
                        // of 3 reads elements 1 to 3.
                        m_aDataSourceNames[i] = arr.GetValue(i + 1).ToString();
                    }
                }

                // This is the only path that returns OK. The Close button and Enter (AcceptButton
                // is btnClose) return Cancel.
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}

/*
 * Hosts the preparation step for a signal: the user opens a recording, picks one of its data
 * sources as the trace to show, or takes the name of the display's active trace, and then asks for
 * formulas to be generated. The opener button runs two dialogs in turn, rewrites a settings entry
 * that holds recently used paths, and replaces whatever is in the display with the chosen trace.
 * The host must assign LastUsedSetting and Display before the opener button is used, and
 * SignalName to fill the {0} placeholders in the captions. Formula generation itself is left to
 * whoever handles OnGenerateFormulas.
 */
using System;
using System.Windows.Forms;
using Perception.UserKeys;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.Controls;

namespace Perception.Sheets.STLVerification
{
    public partial class PreparationsControl : UserControl
    {
        /// <summary>
        /// Occurs when the On Generate Formulas
        /// </summary>
        public event EventHandler OnGenerateFormulas;

        /// <summary>
        /// Last used setting
        /// </summary>
        private string m_strLastUsedSetting = "";

        /// <summary>
        /// displaye
        /// </summary>
        private PerceptionDisplay m_PerDisplay;

        /// <summary>
        /// m_strSignalName
        /// </summary>
        private string m_strSignalName = "STC";
 
        /// <summary>
        /// Last Used Setting
        /// </summary>
        public string LastUsedSetting
        {
            // Names the entry in Properties.Settings.Default that holds recent recording paths
            // separated by ';', most recent first.
            get { return m_strLastUsedSetting; }
            set { m_strLastUsedSetting = value; }
        }

        /// <summary>
        /// m_PerDisplay
        /// </summary>
        public PerceptionDisplay Display
        {
            get
            {
                return m_PerDisplay;
            }
            set
            {
                m_PerDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets SignalName
        /// </summary>
        public string SignalName
        {
            get { return m_strSignalName; }
            set
            {
                m_strSignalName = value;
                // Setting the name is the only thing that refreshes the captions, so until a host
                // assigns it they show the literal {0} from the designer.
                UpdatTxt();
            }
        }

        /// <summary>
        /// Gets or sets the name of the active trace
        /// </summary>
        public string ActiveTraceName
        {
            // Reads the text box directly, so a name typed by hand is returned just like one
            // filled in by the Get or Open recording buttons.
            get { return txtSTCSignal.Text; }
            set { txtSTCSignal.Text = value; }
        }

        /// <summary>
        /// m_OrglblMakeActiveText
        /// </summary>
        private string m_OrglblMakeActiveText = "";
       
        /// <summary>
        /// m_OrglblPreparationLabelText
        /// </summary>
        private string m_OrglblPreparationLabelText = "";
       
        /// <summary>
        ///  m_OrgbtnInitFormulasText
        /// </summary>
        private string m_OrgbtnInitFormulasText = "";

        /// <summary>
        /// Update take by changing the signal name
        /// </summary>
        private void UpdatTxt()
        {
             // Formats the templates captured in the constructor rather than the current captions,
             // so the name can be changed repeatedly; for example, SignalName "STL" turns
             // "Generate {0} calculating Formulas" into "Generate STL calculating Formulas".
             lblMakeActive.Text = string.Format(m_OrglblMakeActiveText, m_strSignalName);
             lblPreparationLabel.Text = string.Format(m_OrglblPreparationLabelText,m_strSignalName);
             btnInitFormulas.Text = string.Format(m_OrgbtnInitFormulasText, m_strSignalName);
        }


        public PreparationsControl()
        {
            InitializeComponent();

            // keep the original text
            m_OrglblMakeActiveText = lblMakeActive.Text;
            // Captions are copied right after InitializeComponent, while they still contain {0};
            // once formatted, the placeholder would be gone and later renames would have no
            // effect.
            m_OrglblPreparationLabelText = lblPreparationLabel.Text;
            m_OrgbtnInitFormulasText = btnInitFormulas.Text;
        }

        /// <summary>
        /// On Generate formulas
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnInitFormulas_Click(object sender, EventArgs e)
        {
            if (OnGenerateFormulas != null)
            {
                // The control itself is passed as sender; when nothing is subscribed, clicking the
                // button does nothing.
                OnGenerateFormulas(this, e);
            }
        }

       /// <summary>
       /// On Recording opener Click
       /// </summary>
       /// <param name="sender">object</param>
       /// <param name="e"> EventArgs</param>
        private void btnRecordingOpener_Click(object sender, EventArgs e)
        {
            RecordingOpenerForm frmRecordingOpener = new RecordingOpenerForm();

            //Clear comboBox
            frmRecordingOpener.cbxBoxFileName.Items.Clear();

            // Load last used wav file settings
            string[] stringFileNames = Properties.Settings.Default[m_strLastUsedSetting].ToString().Split(';');

            if (stringFileNames.Length > 0)
            {
                for (int i = 0; i < stringFileNames.Length; i++)
                {
                    frmRecordingOpener.cbxBoxFileName.Items.Add(stringFileNames[i]);
                }

                // The first entry is the most recently used path, because SaveProperieSettings
                // always writes the newly chosen name first.
                frmRecordingOpener.cbxBoxFileName.Text = stringFileNames[0];
            }

            // RecordingOpenerForm returns OK only after its Open button found the file and the
            // recording manager returned an opened recording.
            if (frmRecordingOpener.ShowDialog(this) == DialogResult.OK)
            {
                // Save remembered property settings
                string cNewFileName = frmRecordingOpener.cbxBoxFileName.Text;
                SaveProperieSettings(cNewFileName, stringFileNames);

                string[] dataSourceNames = frmRecordingOpener.DataSourceNames;

                if (dataSourceNames != null && dataSourceNames.Length  > 0)
                {
                    AddTraceToDisplay frmAddTraceToDisplay = new AddTraceToDisplay();

                    frmAddTraceToDisplay.cbxAvailableTraces.Items.Clear();

                    for (int i = 0; i < dataSourceNames.Length; i++)
                    {
                        frmAddTraceToDisplay.cbxAvailableTraces.Items.Add(dataSourceNames[i]);
                    }

                    // Selecting index 0 is valid because the check above guarantees at least one
                    // data source name.
                    frmAddTraceToDisplay.cbxAvailableTraces.SelectedIndex = 0;
                    if (frmAddTraceToDisplay.ShowDialog(this) == DialogResult.OK)
                    {
                        txtSTCSignal.Text = frmAddTraceToDisplay.cbxAvailableTraces.Text;

                        // make sure that we only have one trace
                        DisplayHelper.ClearDisplay(Display.pDisplay);
                        
                        // create the trace
                        TimeView.DTrace trace = DisplayHelper.AddTrace(Display.pDisplay, 1, 1, frmAddTraceToDisplay.cbxAvailableTraces.Text);
                        // Autoscale runs before the time range is set, so the time window below
                        // overrides the autoscaled one when a sweep is available.
                        DisplayHelper.DoAction(Display.pDisplay, TimeView.ActionType.Autoscale);
    
                        // fit screen
                        if (trace != null)
                        {
                            try
                            {
                                if (trace.TraceProp != null && trace.TraceProp.DataSrc != null && 
                                    trace.TraceProp.DataSrc.Sweeps.Count > 0)
                                {
                                    // Any exception thrown while reading sweep times is swallowed
                                    // by the empty catch, leaving the autoscaled view in place.
                                    double start = trace.TraceProp.DataSrc.Sweeps[1].StartTime;
                                    double end = trace.TraceProp.DataSrc.Sweeps[1].EndTime;
                                    DisplayHelper.SetDisplayTime(Display.pDisplay, start, end);
                                }
                            }
                            catch { }

                            trace.TraceProp.ShowZeroLine = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save the properrty setting
        /// </summary>
        /// <param name="cNewFileName">cNewFileName for last used setting</param>
        /// <param name="aFileNames">array of filenames used</param>
        private void SaveProperieSettings(string cNewFileName, string[] aFileNames)
        {
            // Rebuilds the list with the new name in front and drops earlier entries that equal it
            // ignoring case; with old "a;b;c" and new "B" the result is "B;a;c".
            int num = 1;
            string newSetting = cNewFileName;

            // Fill in the new setting
            for (int i = 0; i < aFileNames.Length; i++)
            {
                if (!aFileNames[i].Equals(cNewFileName, StringComparison.InvariantCultureIgnoreCase))
                {
                    newSetting = newSetting + ";" + aFileNames[i];
                    // The post-increment check lets 16 old names through before breaking, so at
                    // most 17 entries are stored including the new one.
                    if (num++ > 15)
                    {
                        break;
                    }
                }
            }

            // Save the new setting
            Properties.Settings.Default[m_strLastUsedSetting] = newSetting;
            // Save persists the settings so the list is available the next time the opener is
            // shown.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// On Get Active STC trace
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnGetActiveSTCSignal_Click(object sender, EventArgs e)
        {
            // Without an assigned display the button does nothing.
            if(m_PerDisplay != null)
            {
                DisplayHelper.GetActiveDataSource(m_PerDisplay.pDisplay);
               // When the display has no active trace the text box is cleared instead of keeping a
               // stale name.
               txtSTCSignal.Text = m_PerDisplay.pDisplay.TimeDisplay.ActiveTrace != null
                   ? m_PerDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.DataSourceName
                   : "";
            }
        }
    }
}

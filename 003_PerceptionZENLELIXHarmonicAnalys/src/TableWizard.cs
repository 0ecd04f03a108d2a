/*
 * A modal wizard that collects trace, header-line, column and layout choices on its pages and
 * turns them into a harmonic analysis table through TableCreator. On load it restores earlier
 * choices from an XML string kept in the application settings. Afterwards it applies defaults of 7
 * header lines and 4 columns wherever the count is still zero. CreateTable is called both from the
 * finish page's request event and from the table selection page, which receives a back reference
 * to this form in the constructor. When the wizard reports its steps done, the current choices are
 * saved back to the settings and the form closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Perception.Common;
using Perception.Components;
using Perception.WavCalc;
using Perception.XmlTools;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Harmonic Table creation Wizard
    /// </summary>
    public class TableWizard : Form
    {
        #region Form generated components
        private System.ComponentModel.IContainer components;

        private Wizard wizard1;

        private WizardPage wzpIntro;
        private InfoPage infoPage1;
        private WizardPage wizardPage1;
        private TraceSelection traceSelection1;
        private WizardPage wizardPage2;
        /// <summary>
        /// Placed last in the wizard's page order, and it is the page marked as the finish page. It
        /// calls back into this form through ParentWizardForm.
        /// </summary>
        private TableSelection tableSelection1;
        private WizardPage wizardPage3;
        private HeaderLinesSelection headerLinesSelection1;
        private WizardPage wizardPage4;
        private ColumnsPerTraceSelection columnsPerTraceSelection1;
        private WizardPage wizardPage5;
        private TableLayoutSelection tableLayoutSelection1;
        private WizardPage wizardPage6;
        private FinishWizardPage finishWizardPage1;
        #endregion

        /// <summary>
        /// Gets or sets the parent sheet.
        /// </summary>
        /// <value>
        /// The parent sheet.
        /// </value>
        public SheetControl ParentSheet { get; set; }

        #region Window creation stuff

        /// <summary>
        /// Constructor
        /// </summary>
        public TableWizard()
        {
            this.InitializeComponent();
            // The selection page reads ParentSheet and calls CreateTable through this reference,
            // so it must be assigned before that page's button is used.
            this.tableSelection1.ParentWizardForm = this;
        }
        /// <summary>
        /// Initialize the displayed values
        /// if no History info is available.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizard1_Load(object sender, EventArgs e)
        {
            XmlDocument xmldoc = new XmlDocument();
            // Read from History Settings
            if (!string.IsNullOrEmpty(Settings.Default.XMLWizardSetup))
            {
                try
                {
                    // Read from Option setup
                    xmldoc.InnerXml = Settings.Default.XMLWizardSetup;
                    // Assigning InnerXml parses the stored string. A malformed value throws, the
                    // exception is swallowed below, and the pages keep their designer values.
                    this.LoadFromXml(xmldoc);
                }
                catch
                { }
            }
            // Now take all other default values not taken from the History
            this.traceSelection1.InitTraceSelection();
            // Zero is the designer value, so zero here means the history gave no header count; 7
            // is used in that case.
            if (this.headerLinesSelection1.NumberofHeaderLines == 0)
            {
                this.headerLinesSelection1.InitHeaderLinesSelection(7);
            }
            // Same rule for the columns: zero after loading means no stored count, so 4 is used.
            if (this.columnsPerTraceSelection1.NumberofColumns == 0)
            {
                this.columnsPerTraceSelection1.InitColumnsPerTraceSelection(4);
            }
        }
        /// <summary>
        /// All steps have been done. Create the table.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizard1_StepsDone(object sender, PageEventArgs e)
        {
            XmlDocument myDoc = new XmlDocument();
            // Passing the document as its own parent makes HarmonicAnalyser the root element,
            // which matches how wizard1_Load reads it back. If the save fails, the earlier
            // settings are left unchanged.
            if (this.SaveToXml(myDoc, myDoc))
            {
                Settings.Default.XMLWizardSetup = myDoc.InnerXml;
                Settings.Default.Save();
            }
            // ShowDialog's caller sees OK only through this path. Closing the form in any other
            // way gives a different result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Pass the number of selected traces to the layout selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nSelectredTraces"></param>
        private void traceSelection1_OnNumberOfSelectedTracesChanged(object sender, int nSelectredTraces)
        {
            // Each change in the number of chosen traces on the trace page is passed on to the
            // layout page.
            this.tableLayoutSelection1.NumberOfTraces = nSelectredTraces;
        }
        /// <summary>
        /// Create the table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void finishWizardPage1_OnCreateTableRequest(object sender, EventArgs e)
        {
            // Generates into the finish page's UserTable, using the same CreateTable as the table
            // selection page.
            CreateTable(this.finishWizardPage1.UserTable);
        }

        #endregion

        /// <summary>
        /// Create the requested table.
        /// </summary>
        public void CreateTable(Table aUserTable)
        {
            // The previous cursor is restored in finally, so the wait cursor is reset even if
            // generation throws.
            Cursor myCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                TableCreator tableCreator = new TableCreator(ParentSheet);
                // The harmonic count comes from the shared analyser singleton, not from any wizard
                // page.
                int nNumberOfHarmonics = HarmonicAnalyserManager.Instance.NumberOfHarmonics;
                // The data is built from the current values of all four setting pages first, and
                // only then written into the given table.
                tableCreator.GenerateTableData(this.traceSelection1.TraceNames,
                                this.headerLinesSelection1.SelectedHeaders,
                                this.columnsPerTraceSelection1.DataColumnsFields,
                                nNumberOfHarmonics,
                                this.tableLayoutSelection1.HorizontalNumber,
                                this.tableLayoutSelection1.VerticalNumber);
                tableCreator.FillTable(aUserTable);
            }
            finally
            {
                Cursor.Current = myCursor;
            }
        }

        #region Xmlhelper methods

        /// <summary>
        /// Save the configuration to XML
        /// </summary>
        /// <param name="myDoc"></param>
        /// <param name="myParent"></param>
        /// <returns></returns>
        public bool SaveToXml(XmlDocument myDoc, XmlNode myParent)
        {
            try
            {
                // Each page writes its own children below this node, in the same order that
                // LoadFromXml reads them back.
                XmlNode xmlNode = XmlHelper.CreateNode(myDoc, myParent, "HarmonicAnalyser");
                if (xmlNode == null)
                {
                    return false;
                }
                this.traceSelection1.SaveToXml(myDoc, xmlNode);
                this.headerLinesSelection1.SaveToXml(myDoc, xmlNode);
                this.columnsPerTraceSelection1.SaveToXml(myDoc, xmlNode);
                this.tableLayoutSelection1.SaveToXml(myDoc, xmlNode);
            }
            catch
            {
                // Any exception from a page becomes false, which makes wizard1_StepsDone skip
                // saving the settings.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load the configuration from XML node.
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        public bool LoadFromXml(XmlNode xmlNode)
        {
            try
            {
                // Gives true only when the node exists and all four pages loaded without error. A
                // missing node or an exception gives false, possibly after some pages were already
                // loaded.
                XmlNode subnode = XmlHelper.GetNode(xmlNode, "HarmonicAnalyser");
                if (subnode != null)
                {
                    this.traceSelection1.LoadFromXml(subnode);
                    this.headerLinesSelection1.LoadFromXml(subnode);
                    this.columnsPerTraceSelection1.LoadFromXml(subnode);
                    this.tableLayoutSelection1.LoadFromXml(subnode);
                    return true;
                }
            }
            catch
            { }
            return false;
        }
        #endregion

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // As in the selection page, the component container is released only when disposing
            // managed resources.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableWizard));
            this.wizard1 = new Wizard();
            this.wizardPage6 = new WizardPage();
            this.finishWizardPage1 = new FinishWizardPage();
            this.wizardPage2 = new Perception.ZENLELIX.HarmonicAnalysis.WizardPage();
            this.tableSelection1 = new Perception.ZENLELIX.HarmonicAnalysis.TableSelection();
            this.wizardPage5 = new Perception.ZENLELIX.HarmonicAnalysis.WizardPage();
            this.tableLayoutSelection1 = new Perception.ZENLELIX.HarmonicAnalysis.TableLayoutSelection();
            this.wizardPage4 = new Perception.ZENLELIX.HarmonicAnalysis.WizardPage();
            this.columnsPerTraceSelection1 = new Perception.ZENLELIX.HarmonicAnalysis.ColumnsPerTraceSelection();
            this.wizardPage3 = new Perception.ZENLELIX.HarmonicAnalysis.WizardPage();
            this.headerLinesSelection1 = new Perception.ZENLELIX.HarmonicAnalysis.HeaderLinesSelection();
            this.wizardPage1 = new Perception.ZENLELIX.HarmonicAnalysis.WizardPage();
            this.traceSelection1 = new Perception.ZENLELIX.HarmonicAnalysis.TraceSelection();
            this.wzpIntro = new Perception.ZENLELIX.HarmonicAnalysis.WizardPage();
            this.infoPage1 = new InfoPage();
            this.wizard1.SuspendLayout();
            this.wizardPage6.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.wzpIntro.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPage6);
            this.wizard1.Controls.Add(this.wizardPage5);
            this.wizard1.Controls.Add(this.wizardPage4);
            this.wizard1.Controls.Add(this.wizardPage3);
            this.wizard1.Controls.Add(this.wizardPage1);
            this.wizard1.Controls.Add(this.wzpIntro);
            this.wizard1.Controls.Add(this.wizardPage2);
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.Image = Resources.button_icon_TableWizzard;
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Pages.AddRange(new WizardPage[] {
            this.wzpIntro,
            this.wizardPage1,
            this.wizardPage3,
            this.wizardPage4,
            this.wizardPage5,
            this.wizardPage6,
            this.wizardPage2});
            this.wizard1.Size = new System.Drawing.Size(873, 466);
            this.wizard1.TabIndex = 0;
            this.wizard1.StepsDone += new PageEventHandler(this.wizard1_StepsDone);
            this.wizard1.Load += new System.EventHandler(this.wizard1_Load);
            // 
            // wizardPage6
            // 
            this.wizardPage6.Controls.Add(this.finishWizardPage1);
            this.wizardPage6.Description = "Shows a preview of the new layout in the example table below, this step can also " +
    "be skipped.\r\nThis step is only for giving you feedback on how the table will look like.";
            this.wizardPage6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage6.FinishPage = this.wizardPage2;
            this.wizardPage6.ID = -1;
            this.wizardPage6.Location = new System.Drawing.Point(0, 64);
            this.wizardPage6.Name = "wizardPage6";
            this.wizardPage6.Size = new System.Drawing.Size(873, 354);
            this.wizardPage6.TabIndex = 8;
            this.wizardPage6.Title = "Create a preview of a new table layout";
            // 
            // finishWizardPage1
            // 
            this.finishWizardPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishWizardPage1.Location = new System.Drawing.Point(0, 0);
            this.finishWizardPage1.Name = "finishWizardPage1";
            this.finishWizardPage1.Size = new System.Drawing.Size(873, 354);
            this.finishWizardPage1.TabIndex = 0;
            this.finishWizardPage1.OnCreateTableRequest += new System.EventHandler(this.finishWizardPage1_OnCreateTableRequest);
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.tableSelection1);
            this.wizardPage2.Description = "Select an existing table or let the wizard create a new user table at a new shee" +
    "t. \r\nSelect \'-Create new table-\' in the selection table list if you want to cr" +
    "eate a new result table.\r\n";
            this.wizardPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage2.FinishPage = this.wizardPage6;
            this.wizardPage2.ID = -1;
            this.wizardPage2.IsFinishPage = true;
            this.wizardPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(873, 466);
            this.wizardPage2.TabIndex = 4;
            this.wizardPage2.Title = "Create new Table or modify existing Table";
            // 
            // tableSelection1
            // 
            this.tableSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableSelection1.Location = new System.Drawing.Point(0, 0);
            this.tableSelection1.Name = "tableSelection1";
            this.tableSelection1.Size = new System.Drawing.Size(873, 466);
            this.tableSelection1.TabIndex = 0;
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.tableLayoutSelection1);
            this.wizardPage5.Description = "Table layout selection";
            this.wizardPage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage5.FinishPage = this.wizardPage2;
            this.wizardPage5.ID = -1;
            this.wizardPage5.Location = new System.Drawing.Point(0, 64);
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(873, 354);
            this.wizardPage5.TabIndex = 7;
            this.wizardPage5.Title = "Table Layout";
            // 
            // tableLayoutSelection1
            // 
            this.tableLayoutSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutSelection1.HorizontalNumber = 1;
            this.tableLayoutSelection1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutSelection1.Name = "tableLayoutSelection1";
            this.tableLayoutSelection1.Size = new System.Drawing.Size(873, 354);
            this.tableLayoutSelection1.TabIndex = 0;
            this.tableLayoutSelection1.VerticalNumber = 1;
            // 
            // wizardPage4
            // 
            this.wizardPage4.Controls.Add(this.columnsPerTraceSelection1);
            this.wizardPage4.Description = "Columns selection";
            this.wizardPage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage4.FinishPage = this.wizardPage2;
            this.wizardPage4.ID = -1;
            this.wizardPage4.Location = new System.Drawing.Point(0, 64);
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(873, 354);
            this.wizardPage4.TabIndex = 6;
            this.wizardPage4.Title = "Select the columns per trace";
            // 
            // columnsPerTraceSelection1
            // 
            this.columnsPerTraceSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsPerTraceSelection1.Location = new System.Drawing.Point(0, 0);
            this.columnsPerTraceSelection1.Name = "columnsPerTraceSelection1";
            this.columnsPerTraceSelection1.NumberofColumns = 0;
            this.columnsPerTraceSelection1.Size = new System.Drawing.Size(873, 354);
            this.columnsPerTraceSelection1.TabIndex = 0;
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.headerLinesSelection1);
            this.wizardPage3.Description = "Select the header lines per trace";
            this.wizardPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage3.FinishPage = this.wizardPage2;
            this.wizardPage3.ID = -1;
            this.wizardPage3.Location = new System.Drawing.Point(0, 64);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(873, 354);
            this.wizardPage3.TabIndex = 5;
            this.wizardPage3.Title = "Header Lines";
            // 
            // headerLinesSelection1
            // 
            this.headerLinesSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLinesSelection1.Location = new System.Drawing.Point(0, 0);
            this.headerLinesSelection1.Name = "headerLinesSelection1";
            this.headerLinesSelection1.NumberofHeaderLines = 0;
            this.headerLinesSelection1.Size = new System.Drawing.Size(873, 354);
            this.headerLinesSelection1.TabIndex = 0;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.traceSelection1);
            this.wizardPage1.Description = "Select the traces to be used by the new table";
            this.wizardPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage1.FinishPage = this.wizardPage2;
            this.wizardPage1.ID = -1;
            this.wizardPage1.Location = new System.Drawing.Point(0, 64);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(873, 354);
            this.wizardPage1.TabIndex = 3;
            this.wizardPage1.Title = "Trace Selection";
            // 
            // traceSelection1
            // 
            this.traceSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.traceSelection1.Location = new System.Drawing.Point(0, 0);
            this.traceSelection1.Name = "traceSelection1";
            this.traceSelection1.Size = new System.Drawing.Size(873, 354);
            this.traceSelection1.TabIndex = 0;
            this.traceSelection1.OnNumberOfSelectedTracesChanged += new NumberOfTracesSelectedEventHandler(this.traceSelection1_OnNumberOfSelectedTracesChanged);
            // 
            // wzpIntro
            // 
            this.wzpIntro.Controls.Add(this.infoPage1);
            this.wzpIntro.Description = "Description";
            this.wzpIntro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wzpIntro.FinishPage = this.wizardPage2;
            this.wzpIntro.ID = -1;
            this.wzpIntro.Location = new System.Drawing.Point(0, 64);
            this.wzpIntro.Name = "wzpIntro";
            this.wzpIntro.ShowPageHeader = false;
            this.wzpIntro.Size = new System.Drawing.Size(873, 354);
            this.wzpIntro.TabIndex = 2;
            this.wzpIntro.Title = "Title";
            // 
            // infoPage1
            // 
            this.infoPage1.BackColor = System.Drawing.Color.White;
            this.infoPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPage1.Image = Resources.WizardIntro;
            this.infoPage1.ImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.infoPage1.Location = new System.Drawing.Point(0, 0);
            this.infoPage1.Name = "infoPage1";
            this.infoPage1.PageText = resources.GetString("infoPage1.PageText");
            this.infoPage1.PageTitle = "Welcome to the Harmonic Analysis Table Wizard";
            this.infoPage1.Size = new System.Drawing.Size(873, 354);
            this.infoPage1.TabIndex = 0;
            // 
            // TableWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 466);
            this.Controls.Add(this.wizard1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TableWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Harmonic Analysis Table Wizard";
            this.wizard1.ResumeLayout(false);
            this.wizardPage6.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wzpIntro.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

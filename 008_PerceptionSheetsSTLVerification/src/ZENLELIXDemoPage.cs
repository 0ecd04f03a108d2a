/*
 * Hosts a crest-detection demo for one STL sheet: a Perception display on top, with tabs below for
 * explanation text, preparations and testing. The preparations control raises OnGenerateFormulas,
 * which writes named formulas into fixed slots of the shared FormulaDB and then rebuilds the
 * display around Formula.Signal. Slot 6 always holds Signal, taken from the active trace with or
 * without offset removal. The Detect all crests button builds a Tests object from the active
 * trace's data source, runs it and lists one row per crest. That object is kept in m_Test and read
 * by the list selection, both exports and the trace markers, so detection has to run before any of
 * them does something. Initialize registers the display with the component manager, and
 * OnCleaningUp disposes m_Test and removes the display again.
 */
using System;
using System.Windows.Forms;

using Perception.Common;
using Perception.Controls;
using Perception.FormulaDatabase;

using RecordingInterface;
using UserVariables;
using TimeView;
using Perception.Sheets.STLVerification.Properties;

namespace Perception.Sheets.STLVerification
{
	/// <summary>
	/// Derives from BaseEntry; its SetSelected and OnCleaningUp hooks are overridden below to
	/// activate this page's display and to release the crest results.
	/// </summary>
	public class ZENLELIXDemoPage : BaseEntry
	{
		#region variables

		/// <summary>
		/// Result of the latest crest detection. It is null until Detect all crests runs and again
		/// after OnCleaningUp. The list rows, exports and markers all index into its CrestData.
		/// </summary>
		Tests	                m_Test;
        /// <summary>
        /// Re-entry guard for listBox1_SelectedIndexChanged, set only while the display cursor is
        /// being moved.
        /// </summary>
        bool m_bBusy;

		#endregion

		#region Designer

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		/// <summary>
		/// Its UserName, ZENLELIX_Demo_Display, is the name the XStartVal formula uses to read
		/// Cursor1, so renaming it breaks that formula.
		/// </summary>
		private PerceptionDisplay DisplayZENLELIXDemo;
		private System.Windows.Forms.TabControl tabControlTDG;
		private System.Windows.Forms.TabPage tabPageTDGInit;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.TabPage tabPage1;
		/// <summary>
		/// Supplies ActiveTraceName, which LoadData writes in as the signal formula, and raises
		/// OnGenerateFormulas to start the formula setup.
		/// </summary>
		private PreparationsControl preparationsControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnDetectAllCrests;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Row i shows CrestData[i] of m_Test; GetSelectedCrestPosition depends on that one-to-one
		/// order.
		/// </summary>
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.CheckBox chkSetCursorToSelectedCrest;
		private System.Windows.Forms.Button btnExportToTextFile;
        private System.Windows.Forms.Label label2;
		/// <summary>
		/// Frequency in Hz handed to Tests before detection; it is filled from the saved settings
		/// in the constructor.
		/// </summary>
		private System.Windows.Forms.TextBox txtFrequency;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button btnSetTraceMarker;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnClearAllMarkers;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnInfo;

		#endregion

		/*********************************************************************
		 * constructor																						ZENLELIXDemoPage
		 * 
		 * parameters
		 *		aParentSheet					Parent STL sheet
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		#region Constructor
		public ZENLELIXDemoPage(STLSheet aParentSheet)
		{
			// Kept for Initialize, SetSelected and OnCleaningUp, which register, activate and
			// remove this page's display through the parent sheet.
			m_ParentSTLSheet = aParentSheet;
			InitializeComponent();

			lblTitle.Text = "STL ZENLELIX Demo page";
			// Runs after InitializeComponent, so the saved setting replaces the designer default
			// of 50.
			txtFrequency.Text = Settings.Default.Frequency.ToString();

            // The Rtf setter throws on text that is not valid RTF. The empty catch then leaves the
            // Explanation tab blank instead of failing construction.
            try
            {
                richTextBox1.Rtf = Perception.Sheets.STLVerification.Properties.Resources.TextSheet; 
            }
            catch { }
        }
		#endregion

		#region Initialize

		/*********************************************************************
		 * Initialize																						Initialize
		 * 
		 * parameters
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		public override void Initialize()
		{
            // Paired with the Remove at the end of OnCleaningUp.
            m_ParentSTLSheet.ProgramInt.ComponentManager.Add(DisplayZENLELIXDemo.pDisplay);
        }

		#endregion

		#region Dispose

		/*********************************************************************
		 * Dispose																							Dispose
		 * 
		 * parameters
		 *		disposing				true if managed & unmanages resources should be disposed
		 *								false if only unmanaged resources should be disposed
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; m_Test is released in OnCleaningUp,
			// not in Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer-built layout. splitContainer1 stacks the display area above the tab control,
		/// and splitContainer2 has Panel1 collapsed, so the title and the display fill its whole
		/// width. Besides the buttons, it wires preparationsControl1.OnGenerateFormulas to
		/// btnInitFormulas_Click, and both the title panel and its label to pnlTitle_DoubleClick.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZENLELIXDemoPage));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnInfo = new System.Windows.Forms.Button();
            this.btnClearAllMarkers = new System.Windows.Forms.Button();
            this.btnSetTraceMarker = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DisplayZENLELIXDemo = new Perception.Controls.PerceptionDisplay();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabControlTDG = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tabPageTDGInit = new System.Windows.Forms.TabPage();
            this.preparationsControl1 = new PreparationsControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDetectAllCrests = new System.Windows.Forms.Button();
            this.txtFrequency = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnExportToTextFile = new System.Windows.Forms.Button();
            this.chkSetCursorToSelectedCrest = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.tabControlTDG.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPageTDGInit.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Text files|*.txt|All files|*.*";
            this.saveFileDialog1.Title = "Save Crests to text file"; 
            //
            // btnInfo
            // 
            this.btnInfo.Location = new System.Drawing.Point(901, 147);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(138, 23);
            this.btnInfo.TabIndex = 7;
            this.btnInfo.Text = "&Info";
            this.toolTip1.SetToolTip(this.btnInfo, "Set trace marker at selected crest");
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnClearAllMarkers
            // 
            this.btnClearAllMarkers.Location = new System.Drawing.Point(901, 100);
            this.btnClearAllMarkers.Name = "btnClearAllMarkers";
            this.btnClearAllMarkers.Size = new System.Drawing.Size(138, 23);
            this.btnClearAllMarkers.TabIndex = 6;
            this.btnClearAllMarkers.Text = "Clear all markers";
            this.toolTip1.SetToolTip(this.btnClearAllMarkers, "Set trace marker at selected crest");
            this.btnClearAllMarkers.UseVisualStyleBackColor = true;
            this.btnClearAllMarkers.Click += new System.EventHandler(this.btnClearAllMarkers_Click);
            // 
            // btnSetTraceMarker
            // 
            this.btnSetTraceMarker.Location = new System.Drawing.Point(901, 71);
            this.btnSetTraceMarker.Name = "btnSetTraceMarker";
            this.btnSetTraceMarker.Size = new System.Drawing.Size(138, 23);
            this.btnSetTraceMarker.TabIndex = 5;
            this.btnSetTraceMarker.Text = "Set trace marker";
            this.toolTip1.SetToolTip(this.btnSetTraceMarker, "Set trace marker at selected crest");
            this.btnSetTraceMarker.UseVisualStyleBackColor = true;
            this.btnSetTraceMarker.Click += new System.EventHandler(this.btnSetTraceMarker_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.tabControlTDG);
            this.splitContainer1.Size = new System.Drawing.Size(1340, 979);
            this.splitContainer1.SplitterDistance = 680;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1Collapsed = true;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.panel2);
            this.splitContainer2.Panel2.Controls.Add(this.pnlTitle);
            this.splitContainer2.Size = new System.Drawing.Size(1340, 680);
            this.splitContainer2.SplitterDistance = 173;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.DisplayZENLELIXDemo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1340, 627);
            this.panel2.TabIndex = 3;
            // 
            // DisplayZENLELIXDemo
            // 
            this.DisplayZENLELIXDemo.AcquisitionView = TimeView.AcquisitionView.enmAcquisitionNone;
            this.DisplayZENLELIXDemo.CursorWindowShowing = false;
            this.DisplayZENLELIXDemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisplayZENLELIXDemo.Location = new System.Drawing.Point(0, 0);
            this.DisplayZENLELIXDemo.Name = "DisplayZENLELIXDemo";
            this.DisplayZENLELIXDemo.Restrictions = Perception.RestrictionsType.None;
            this.DisplayZENLELIXDemo.ReviewType = TimeView.ReviewModeType.enmReviewNone;
            this.DisplayZENLELIXDemo.SingleView = false;
            this.DisplayZENLELIXDemo.Size = new System.Drawing.Size(1340, 627);
            this.DisplayZENLELIXDemo.TabIndex = 0;
            this.DisplayZENLELIXDemo.UserName = "ZENLELIX_Demo_Display";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1340, 53);
            this.pnlTitle.TabIndex = 2;
            this.pnlTitle.DoubleClick += new System.EventHandler(this.pnlTitle_DoubleClick);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(5, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTitle.Size = new System.Drawing.Size(1329, 36);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "?";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.DoubleClick += new System.EventHandler(this.pnlTitle_DoubleClick);
            // 
            // tabControlTDG
            // 
            this.tabControlTDG.Controls.Add(this.tabPage1);
            this.tabControlTDG.Controls.Add(this.tabPageTDGInit);
            this.tabControlTDG.Controls.Add(this.tabPage2);
            this.tabControlTDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTDG.Location = new System.Drawing.Point(0, 0);
            this.tabControlTDG.Name = "tabControlTDG";
            this.tabControlTDG.SelectedIndex = 0;
            this.tabControlTDG.Size = new System.Drawing.Size(1340, 295);
            this.tabControlTDG.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.richTextBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1332, 269);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Explanation";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 3);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(1326, 263);
            this.richTextBox1.TabIndex = 24;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // tabPageTDGInit
            // 
            this.tabPageTDGInit.AutoScroll = true;
            this.tabPageTDGInit.Controls.Add(this.preparationsControl1);
            this.tabPageTDGInit.Location = new System.Drawing.Point(4, 22);
            this.tabPageTDGInit.Name = "tabPageTDGInit";
            this.tabPageTDGInit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTDGInit.Size = new System.Drawing.Size(1332, 269);
            this.tabPageTDGInit.TabIndex = 0;
            this.tabPageTDGInit.Text = "Preparations";
            this.tabPageTDGInit.UseVisualStyleBackColor = true;
            // 
            // preparationsControl1
            // 
            this.preparationsControl1.ActiveTraceName = "";
            this.preparationsControl1.Display = this.DisplayZENLELIXDemo;
            this.preparationsControl1.LastUsedSetting = "LastUsedTDGFile";
            this.preparationsControl1.Location = new System.Drawing.Point(6, 7);
            this.preparationsControl1.Name = "preparationsControl1";
            this.preparationsControl1.SignalName = "";
            this.preparationsControl1.Size = new System.Drawing.Size(601, 227);
            this.preparationsControl1.TabIndex = 3;
            this.preparationsControl1.OnGenerateFormulas += new System.EventHandler(this.btnInitFormulas_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1332, 269);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Testing";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.btnInfo);
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Controls.Add(this.btnExportToTextFile);
            this.groupBox1.Controls.Add(this.btnClearAllMarkers);
            this.groupBox1.Controls.Add(this.chkSetCursorToSelectedCrest);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.btnSetTraceMarker);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1230, 260);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Crests";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnDetectAllCrests);
            this.groupBox2.Controls.Add(this.txtFrequency);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(507, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(388, 252);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Crest detection";
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(3, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(382, 192);
            this.label3.TabIndex = 0;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // btnDetectAllCrests
            // 
            this.btnDetectAllCrests.Location = new System.Drawing.Point(222, 215);
            this.btnDetectAllCrests.Name = "btnDetectAllCrests";
            this.btnDetectAllCrests.Size = new System.Drawing.Size(138, 23);
            this.btnDetectAllCrests.TabIndex = 0;
            this.btnDetectAllCrests.Text = "Detect all crests";
            this.btnDetectAllCrests.UseVisualStyleBackColor = true;
            this.btnDetectAllCrests.Click += new System.EventHandler(this.DetectAllCrests_Click);
            // 
            // txtFrequency
            // 
            this.txtFrequency.Location = new System.Drawing.Point(83, 217);
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.Size = new System.Drawing.Size(46, 20);
            this.txtFrequency.TabIndex = 2;
            this.txtFrequency.Text = "50";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Hz";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Frequency:";
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.ItemHeight = 14;
            this.listBox1.Location = new System.Drawing.Point(6, 45);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(495, 214);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // btnExportToTextFile
            // 
            this.btnExportToTextFile.Location = new System.Drawing.Point(901, 13);
            this.btnExportToTextFile.Name = "btnExportToTextFile";
            this.btnExportToTextFile.Size = new System.Drawing.Size(138, 23);
            this.btnExportToTextFile.TabIndex = 3;
            this.btnExportToTextFile.Text = "Export crests to a text file";
            this.btnExportToTextFile.UseVisualStyleBackColor = true;
            this.btnExportToTextFile.Click += new System.EventHandler(this.btnExportToTextFile_Click);
            // 
            // chkSetCursorToSelectedCrest
            // 
            this.chkSetCursorToSelectedCrest.AutoSize = true;
            this.chkSetCursorToSelectedCrest.Location = new System.Drawing.Point(6, 19);
            this.chkSetCursorToSelectedCrest.Name = "chkSetCursorToSelectedCrest";
            this.chkSetCursorToSelectedCrest.Size = new System.Drawing.Size(157, 17);
            this.chkSetCursorToSelectedCrest.TabIndex = 2;
            this.chkSetCursorToSelectedCrest.Text = "Set Cursor to selected Crest";
            this.chkSetCursorToSelectedCrest.UseVisualStyleBackColor = true;
            this.chkSetCursorToSelectedCrest.CheckedChanged += new System.EventHandler(this.chkSetCursorToSelectedCrest_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(901, 42);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(138, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Export crests to Excel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ZENLELIXDemoPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ZENLELIXDemoPage";
            this.Size = new System.Drawing.Size(1340, 979);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.tabControlTDG.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPageTDGInit.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Button Callbacks

		#region InitFormulas

		/*********************************************************************
		 * InitFormulas_Click																InitFormulas_Click
		 * 
		 * parameters
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		private void btnInitFormulas_Click(object sender, System.EventArgs e)
		{
			// get data source for currently selected acquired signal
			IDataSrc dataSrcActiveTrace			= GetDataSrcActiveTrace(this.DisplayZENLELIXDemo);
			// Without an active trace there is nothing to build formulas from, so it leaves
			// without a prompt and without touching the database.
			if (dataSrcActiveTrace				== null)
				return;

			// Declining leaves the existing formulas and the display as they are.
			if (MessageBox.Show(this,"Existing formulas will be removed and replaced by new ones\n\r\n\rAre you sure?",Application.ProductName,
				MessageBoxButtons.YesNo,MessageBoxIcon.Warning)!= DialogResult.Yes)
			{
				return;
			}

			// Runs before LoadFormulas, whose LoadData step branches on m_bOffsetCorrection.
			OffsetRemovalNeeded(dataSrcActiveTrace);

			// load all necessary formulas
			LoadFormulas();

			// initialize the display
			InitDisplay(this.DisplayZENLELIXDemo, this.preparationsControl1.ActiveTraceName);
		}

		#endregion
		
		#region LoadFormulas

		/*********************************************************************
		 * LoadFormulas																				LoadFormulas
		 * 
		 * parameters
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		private void LoadFormulas()
		{
			// get instance to formula database
		  FormulaDB oFormulaDatabase				= FormulaDB.Instance;

			// Every slot below is written by fixed index, and formulas refer to each other by name
			// as Formula.<Name>. The indices and names here must therefore stay consistent with
			// those LoadData writes.
			oFormulaDatabase.Formulas.Clear();

			// check there are at least 30 formulas for easy indexing
			if (oFormulaDatabase.Formulas.Count < 30)
				oFormulaDatabase.Formulas.Insert(oFormulaDatabase.Formulas.Count, 30);
            // LoadData fills slots 1 to 6 and always puts the name Signal in slot 6. Every @STL
            // formula below takes that as its input.
            LoadData();

            // Slots 7, 11 and 14 get only a descriptive text and no name, unlike the slots that
            // follow them.
            oFormulaDatabase.Formulas[7].Expression = "Get Signal Start and End time";

            oFormulaDatabase.Formulas[8].Name = "SignalStart";

            oFormulaDatabase.Formulas[8].Expression = "@STLSignalStart(Formula.Signal; Formula.Frequency)";

            oFormulaDatabase.Formulas[9].Name = "SignalEnd";

            oFormulaDatabase.Formulas[9].Expression = "@STLSignalEnd(Formula.Signal; Formula.Frequency; 10000; -10000)";

            //---------------------------------------------------------------------
            // Crest detection functions
            //---------------------------------------------------------------------
            //Tijdelijke frequentie (50 Hz) om de detectie mogelijk te maken.
            oFormulaDatabase.Formulas[11].Expression = "Set signal frequency to 50 Hz";

            oFormulaDatabase.Formulas[12].Name = "Frequency";

            // Hard-coded at 50, independent of txtFrequency. The Detect all crests path instead
            // sets its own frequency on Tests from the text box.
            oFormulaDatabase.Formulas[12].Expression = "50";

            oFormulaDatabase.Formulas[14].Expression = "The XStartVal will be the position of the first display cursor.";

            oFormulaDatabase.Formulas[15].Name = "XStartVal";

            // Reads cursor 1 of the display by its UserName, so moving that cursor changes the
            // start position every crest formula below uses.
            oFormulaDatabase.Formulas[15].Expression = "Display.ZENLELIX_Demo_Display.Cursor1.XPosition";

            oFormulaDatabase.Formulas[17].Name = "NextCrestVal";

            // Slots 17 to 24 come in named pairs around XStartVal: value and time of the next
            // crest, value and time of the previous crest, then the RMS and DC values.
            oFormulaDatabase.Formulas[17].Expression = "@STLNextCrestVal(Formula.Signal; Formula.XStartVal)";

            oFormulaDatabase.Formulas[18].Name = "NextCrestPos";

            oFormulaDatabase.Formulas[18].Expression = "@STLNextCrestTime(Formula.Signal; Formula.XStartVal)";

            oFormulaDatabase.Formulas[20].Name = "PrevCrestVal";

            oFormulaDatabase.Formulas[20].Expression = "@STLPrevCrestVal(Formula.Signal; Formula.XStartVal)";

            oFormulaDatabase.Formulas[21].Name = "PrevCrestPos";

            oFormulaDatabase.Formulas[21].Expression = "@STLPrevCrestTime(Formula.Signal; Formula.XStartVal)";

            oFormulaDatabase.Formulas[23].Name = "Next3CrestRMSVal";

            oFormulaDatabase.Formulas[23].Expression = "@STLNext3CrestRMS(Formula.Signal; Formula.XStartVal)";

            oFormulaDatabase.Formulas[24].Name = "Next3CrestDCVal";

            oFormulaDatabase.Formulas[24].Expression = "@STL3CrestDC(Formula.Signal; Formula.XStartVal)";
        }
		#endregion

		#region InitDisplay

		/*********************************************************************
		 * InitDisplay																					InitDisplay
		 * 
		 * parameters
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		private void InitDisplay()
		{
			// The loop count is taken once at the start, and the active page is deleted that many
			// times, so the display is emptied before InitPages rebuilds its pages.
			for (int iPage = this.DisplayZENLELIXDemo.pDisplay.TimeDisplay.CtlLayout.Pages.Count; iPage > 0; iPage--)
				this.DisplayZENLELIXDemo.pDisplay.TimeDisplay.CtlLayout.Pages.ActivePage.Delete();

			this.DisplayZENLELIXDemo.pDisplay.TimeDisplay.CtlLayout.Pages.InitPages();

			// load one list with the data sources to be displayed.
			System.Collections.Generic.List<string> listDataSources;

			// Only Formula.Signal, the trace as prepared by LoadData, is put on the display.
			listDataSources = new System.Collections.Generic.List<string>();

			// loading data sources
			listDataSources.Add("Formula.Signal");

			// add the data sources
			this.DisplayZENLELIXDemo.pDisplay.AddDataSources(listDataSources);

			// Trace properties are adjusted after the data source has been added, so there is a
			// trace to modify.
			ModifyTraceProperties(this.DisplayZENLELIXDemo);
		}
		#endregion

		#region Load Data

		/*********************************************************************
		 * LoadData																						LoadData
		 * 
		 * parameters
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		private void LoadData()
		{
			// get instance to formula database
			FormulaDB oFormulaDatabase				= FormulaDB.Instance;

			// check if offset need to be removed
			if (m_bOffsetCorrection)
			{
                // Offset branch: slot 2 takes the raw trace as InpSignal, and slot 5 averages it
                // over a window from its first x value to 0.0001 later. Slot 6 then subtracts that
                // mean, so Signal is the input with the mean removed.
                oFormulaDatabase.Formulas[1].Expression = "Get data from active trace at display";

                oFormulaDatabase.Formulas[2].Name = "InpSignal";

                oFormulaDatabase.Formulas[2].Expression = this.preparationsControl1.ActiveTraceName;

                oFormulaDatabase.Formulas[3].Expression = "Get mean value of first 10ms and used this to remove signal offset";

                oFormulaDatabase.Formulas[4].Name = "XFirst";

                oFormulaDatabase.Formulas[4].Expression = "@XFirst(Formula.InpSignal)";

                oFormulaDatabase.Formulas[5].Name = "SignalOffset";

                oFormulaDatabase.Formulas[5].Expression = "@Mean(Formula.InpSignal; Formula.XFirst; Formula.XFirst+ 0.0001)";

                oFormulaDatabase.Formulas[6].Name = "Signal";

                oFormulaDatabase.Formulas[6].Expression = "Formula.InpSignal - Formula.SignalOffset";
			}
			else
			{
                // Without correction, slots 1 to 4 are not written, and slot 6 refers straight to
                // the trace, keeping the name Signal for the formulas that use it.
                oFormulaDatabase.Formulas[5].Expression = "Get data from active trace at display";

                oFormulaDatabase.Formulas[6].Name = "Signal";

                oFormulaDatabase.Formulas[6].Expression = this.preparationsControl1.ActiveTraceName;
			}
		}

		#endregion

		#region Calculation Error Warning

		/*********************************************************************
		 * btnTest_Click																					btnTest_Click
		 * 
		 * parameters
		 * 
		 * returns
		 *		none
		 *
		 *********************************************************************/
		private void btnTest_Click(object sender, System.EventArgs e)
		{
			Cursor		=	Cursors.WaitCursor;
			try
			{
                IDataSrc SelectedSignal = GetDataSrcActiveTrace(this.DisplayZENLELIXDemo);

                m_Test = new Tests(SelectedSignal);
                m_Test.Execute();

			}
			finally
			{
				Cursor		= Cursors.Default;
			}
		}

        #endregion

        #region DetectAllCrests

        private void DetectAllCrests_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored in finally, which also covers the early return when
            // Execute fails.
            Cursor = Cursors.WaitCursor;

            try
            {
                IDataSrc SelectedSignal = GetDataSrcActiveTrace(this.DisplayZENLELIXDemo);

                // Each run replaces m_Test, so the list, the exports and the markers all use the
                // latest detection. The previous run's pool entries are withdrawn first.
                m_Test?.Dispose();
                m_Test = new Tests(SelectedSignal);

                // A NaN result is treated as unusable input. Then 50 Hz is used and written back,
                // so the box shows the value that was actually applied.
                double f = GetTextBoxDouble(txtFrequency);
                if (Double.IsNaN(f))
                {
                    f = 50;
                    txtFrequency.Text = "50";
                }
                m_Test.Frequency = f;

                // Cleared before Execute, so a failed run leaves an empty list while m_Test
                // already refers to the new Tests object.
                listBox1.Items.Clear();

                if (!m_Test.Execute())
                    return;

                double AsymmetryCalc = 0;
                string SelectedSignalUnit = SelectedSignal.YUnit; //(For discriminating between g and m/s^2)

                for (int i = 0; i < m_Test.CrestData.Count; i++)
                {
                    // Each row is tab-separated: 1-based number, time, crest value, asymmetry, RMS
                    // and DC, with numbers right-aligned in fixed widths. For example, asymmetry
                    // 3.456 rounds to 3.5 and becomes "  3.5%", while NaN gives an empty string
                    // with no percent sign.
                    AsymmetryCalc = m_Test.CrestData[i].Asymmetry;

                    string AsymmetryStr;
                    if (Double.IsNaN(AsymmetryCalc))
                    {
                        AsymmetryStr = "";
                    }
                    else
                    {
                        AsymmetryCalc = System.Math.Round(AsymmetryCalc, 1);
                        AsymmetryStr = AsymmetryCalc.ToString("0.0");
                        AsymmetryStr = AsymmetryStr.PadLeft(5) + "%"; // '%' hoort eigenlijk niet in de veriable
                    }

                    // CrestTime is scaled by 1000 and labelled ms. For example, 0.0125 gives
                    // 12.500, padded to width 10 as "    12.500ms".
                    string Position = (1000 * m_Test.CrestData[i].CrestTime).ToString("0.000");
                    Position = Position.PadLeft(10) + "ms";

                    double dCrestValue = m_Test.CrestData[i].CrestValue;
                    string SignalValue = dCrestValue.ToString("0.000");
                    SignalValue = SignalValue.PadLeft(10) + SelectedSignalUnit;

                    string RMSValueStr; double RMSValue = m_Test.CrestData[i].Next3CrestRMS;
                    // A NaN RMS or DC value is still padded and followed by the unit, so the
                    // column keeps its width but shows only the unit.
                    if (Double.IsNaN(RMSValue))
                    {
                        RMSValueStr = "";
                    }
                    else
                    {
                        RMSValueStr = RMSValue.ToString("0.000");
                    }
                    RMSValueStr = RMSValueStr.PadLeft(10) + SelectedSignalUnit;

                    string DCValueStr; double DCValue = m_Test.CrestData[i].ThreeCrestDC;
                    if (Double.IsNaN(DCValue))
                    {
                        DCValueStr = "";
                    }
                    else
                    {
                        DCValueStr = DCValue.ToString("0.000");
                    }
                    DCValueStr = DCValueStr.PadLeft(10) + SelectedSignalUnit;

                    // The tab in {1} is reused between fields. The i + 1 numbers rows from 1 while
                    // the list index stays 0-based, which SetTraceMarker mirrors with
                    // SelectedIndex+1.
                    listBox1.Items.Add(string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}",
                                                        i + 1,
                                                        '\t',
                                                        Position,
                                                        SignalValue,
                                                        AsymmetryStr,
                                                        RMSValueStr,
                                                        DCValueStr));
                }//for
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region button2_Click
        private void button2_Click(object sender, EventArgs e)
        {
            // Both checks show the same message, so an empty CrestData is handled like no
            // detection at all.
            if (m_Test == null)
            {
                string Message = string.Format("There are no crests available.{0}" +
                                               "{0}Please try to click the button 'Detect all crest' " +
                                               "for detecting the availble crests!", Environment.NewLine);

                PerceptionMessageBox.Show(this, Message, "Export to Excel", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                return;

            }
            if (m_Test.CrestData.Count < 1)
            {
                string Message = string.Format("There are no crests available.{0}" +
                                               "{0}Please try to click the button 'Detect all crest' " +
                                               "for detecting the availble crests!",Environment.NewLine);

                PerceptionMessageBox.Show(this, Message, "Export to Excel", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                return;
               
            }

            
            Cursor = Cursors.WaitCursor;

            // The base name has no dot, so RemoveFileExtension returns it unchanged.
            string DestinationFile = "Perception - Crests";
            DestinationFile = RemoveFileExtension(DestinationFile);

            // A false result means the spreadsheet program could not be started. The cursor is
            // reset on both the failure path and the success path.
            if (!m_Test.ExportToExcell(DestinationFile))
            {
                Cursor = Cursors.Default;
                PerceptionMessageBox.Show(this, "The spreadsheet program could not be started, so the crests were not exported.", "Export to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Cursor = Cursors.Default;
        }
        #endregion

        #region RemoveFileExtension
        private string RemoveFileExtension(string cFileName)
        {
          // remove file extension
          int nLast = cFileName.LastIndexOf('.');
          // Using nLast > 0 rather than >= 0 keeps a name that only starts with a dot: ".txt"
          // stays whole, while "a.b.c" becomes "a.b".
          if (nLast> 0)
            return cFileName.Substring(0, nLast);
            
          // not found
          return cFileName;
        }
        #endregion

        #region overrides
        protected override void SetSelected(bool bSelected)
        {
          // The base handles the selection state first; the display is activated only when the
          // page becomes selected, not when it is deselected.
          base.SetSelected(bSelected);

          // if this page has become active, it must be shown in the display
          if (bSelected)
          {
             // activate corresponding display
             m_ParentSTLSheet.SetActiveDisplay(DisplayZENLELIXDemo.pDisplay);
          }
        }

		protected override void OnCleaningUp()
		{
			// m_Test is disposed and cleared before the base clean-up. The display is removed from
			// the component manager last, which undoes Initialize.
			if (m_Test != null)
			{
				m_Test.Dispose();
				m_Test = null;
			}

			// call base class
			base.OnCleaningUp();

            m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(DisplayZENLELIXDemo.pDisplay);
        }

      #endregion

      #region Crest list
      private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
      {
          // With the box unticked, selecting a crest changes nothing on the display.
          if (!chkSetCursorToSelectedCrest.Checked)
              return;

          // m_bBusy drops any nested call made while the cursor time is being assigned. The
          // finally block clears it even if the assignment throws.
          if (m_bBusy)
              return;

          try
          {
              m_bBusy = true;
              double dCrestTime = GetSelectedCrestPosition();

              if (!Double.IsNaN(dCrestTime))
              {

                  // The cursor is moved to the crest time read from m_Test, not to anything parsed
                  // from the list text.
                  DCursor cursor1 = this.DisplayZENLELIXDemo.pDisplay.TimeDisplay.Cursors[1];
                  cursor1.time = dCrestTime;
              }
          }
          finally
          {
              m_bBusy = false;
          }
      }

      private double GetSelectedCrestPosition()
      {
          // NaN covers three cases: no selection (-1), no detection yet, and a selection past the
          // end of CrestData. Callers therefore only test for NaN.
          if (listBox1.SelectedIndex >= 0 && m_Test != null && listBox1.SelectedIndex < m_Test.CrestData.Count)
          {
             return m_Test.CrestData[listBox1.SelectedIndex].CrestTime;
          }
          return Double.NaN;
      }
      #endregion

      #region btnExportToTextFile
      private void chkSetCursorToSelectedCrest_CheckedChanged(object sender, EventArgs e)
      {
          // update display
          listBox1_SelectedIndexChanged(sender, e);
      }

      private void btnExportToTextFile_Click(object sender, EventArgs e)
      {
          if (m_Test == null)
          {
              string Message = string.Format("There are no crests available.{0}" +
                                             "{0}Please try to click the button 'Detect all crest' " +
                                             "for detecting the availble crests!", Environment.NewLine);

              PerceptionMessageBox.Show(this, Message, "Export to text file", MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
              return;

          }
          if (m_Test.CrestData.Count < 1)
          {
              string Message = string.Format("There are no crests available.{0}" +
                                             "{0}Please try to click the button 'Detect all crest' " +
                                             "for detecting the availble crests!", Environment.NewLine);

              PerceptionMessageBox.Show(this, Message, "Export to text file", MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
              return;

          }

          // Nothing is written if the dialog is cancelled; ExportTo gets the chosen path as it is.
          if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
          {
              string cFile = saveFileDialog1.FileName;
              m_Test.ExportTo(cFile);
          }
      }

      #endregion

      #region btnSetTraceMarker_Click
      private void btnSetTraceMarker_Click(object sender, EventArgs e)
      {

          DTrace activeTrace = this.DisplayZENLELIXDemo.pDisplay.TimeDisplay.ActiveTrace;

          // Without an active trace that has a data source there is nothing to mark. The message
          // is the same one the export buttons use.
          if (activeTrace == null || activeTrace.TraceProp.DataSrc == null)
          {
              string Message = string.Format("There are no crests available.{0}" +
                                             "{0}Please try to click the button 'Detect all crest' " +
                                             "for detecting the availble crests!", Environment.NewLine);

              PerceptionMessageBox.Show(this, Message, "Set Trace Markers", MessageBoxButtons.OK, 
                                  MessageBoxIcon.Error);
              return;
          }

          // The marker is first added in auto mode; a false result here only means that no crest
          // is selected.
          if (!SetTraceMarker(activeTrace, DisplayModeType.enmModeAuto))
          {
              string Message = string.Format("There is no crest selected.{0}" +
                                             "{0}Please select a crest in the list at the left" , Environment.NewLine);

              PerceptionMessageBox.Show(this, Message, "Set Trace Markers", MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
          }

          IDView activeView;
          // If the display also has a manual view, the same marker is added there. With no crest
          // selected, this second call just returns false and shows no further message.
          this.DisplayZENLELIXDemo.pDisplay.TimeDisplay.GetView(DisplayModeType.enmModeManual, out activeView);
          if (activeView != null)
              SetTraceMarker(activeTrace, DisplayModeType.enmModeManual);
      }

      private bool SetTraceMarker(DTrace aTrace, DisplayModeType aDispModeType)
      {
          double t = GetSelectedCrestPosition();
          if (Double.IsNaN(t))
              return false;

          DisplayMarker displayMarker = aTrace.DisplayMarkers.AddMarker(aDispModeType);
          displayMarker.DrawingType = MarkerDrawingType.LineLabelMarkerType;

          displayMarker.MarkerStartSourceX    = t;
          // The marker's x is the crest time and its y is the trace value there, which falls back
          // to 0 when GetValueAtTime returns null. A non-null result must be a boxed double, or
          // the cast throws.
          object oValue = aTrace.TraceProp.DataSrc.GetValueAtTime(t);
          double value = 0;
          if (oValue != null)
              value = (double)oValue;
          displayMarker.MarkerStartSourceY = value;
          // For example, crest 3 at t=0.0125 with value 1.5 and unit g gives "Crest 3: t=12.500ms,
          // y=1.5g". The ### pattern drops leading zeros, so 0.5 appears as .5.
          displayMarker.UnformattedText = string.Format("Crest {0}: t={1:0.000}ms, y={2:###.###}{3}", 
                                                        listBox1.SelectedIndex+1, t*1000, value,
                                                        aTrace.TraceProp.DataSrc.YUnit);

          LabelAlignment alignment;
          double xpos, ypos;
          displayMarker.GetLabelPosition(aDispModeType, out alignment, out xpos, out ypos);
          // The label is moved by 0.05 from where the marker placed it: one way for positive
          // values, the other way for zero and negative values.
          if (value > 0)
             displayMarker.SetLabelPosition(aDispModeType, alignment, xpos, ypos - 0.05);
          else
              displayMarker.SetLabelPosition(aDispModeType, alignment, xpos, ypos + 0.05);
          

          return true;
      }

      #endregion

      #region btnClearAllMarkers_Click

      private void btnClearAllMarkers_Click(object sender, EventArgs e)
      {
          ClearAllMarkers(DisplayZENLELIXDemo);
      }

      /// <summary>
      /// Static and given the display as a parameter, so it uses no state of this page.
      /// </summary>
      internal static void ClearAllMarkers(Perception.Controls.PerceptionDisplay aDisplay)
      {
          // Pages, panes and traces are indexed from 1 here. Each marker list is emptied by
          // deleting its first entry until Count is 0, which ends only because Delete removes the
          // marker from that list.
          int cntPages = aDisplay.pDisplay.TimeDisplay.CtlLayout.Pages.Count;
          for (int iPage = 1; iPage <= cntPages; iPage++)
          {
              DPage page = aDisplay.pDisplay.TimeDisplay.CtlLayout.Pages[iPage];
              DisplayMarkers markers = page.DisplayMarkers;
              while (markers.Count > 0)
              {
                  markers[1].Delete();
              }

              // Trace-level markers, such as those SetTraceMarker adds, live on each trace and are
              // cleared separately from the page markers.
              for (int iPane = 1; iPane <= page.Panes.Count; iPane++)
              {
                  DPane pane = page.Panes[iPane];
                  for (int iTrace = 1; iTrace <= pane.Traces.Count; iTrace++)
                  {
                      DisplayMarkers tracemarkers = pane.Traces[iTrace].DisplayMarkers;
                      while (tracemarkers.Count > 0)
                      {
                          tracemarkers[1].Delete();
                      }
                  }
              }
          }
      }

      #endregion

      #region btnInfo_Click
      private void btnInfo_Click(object sender, EventArgs e)
      {

          InfoRTFForm info = new InfoRTFForm();
          // Any failure while loading the RTF or showing the dialog is swallowed, and the button
          // then does nothing visible.
          try
          {
              info.RTF            = Perception.Sheets.STLVerification.Properties.Resources.WavSTLCrests;
              info.Text = "Info Calculators WavSTLCrests and WavSTLSignalStartEnd";
              info.ShowDialog(this);
          }
          catch { }
      }

      #endregion

      #region pnlTitle_DoubleClick
      private void pnlTitle_DoubleClick(object sender, EventArgs e)
      {
        // The label's double-click is wired here too. Nothing on this page makes the title visible
        // again, and since panel2 is docked Fill it takes over the freed space.
        pnlTitle.Visible = false;
      }
      #endregion
      #endregion
   }
}

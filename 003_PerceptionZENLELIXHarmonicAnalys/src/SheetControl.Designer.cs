using System;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
	partial class SheetControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			CleanUp();

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// always call base.Dispose
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetControl));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.display1 = new Perception.Controls.PerceptionDisplay();
			this.xyDisplayContainer1 = new Perception.ZENLELIX.XYDisplay.XYDisplayContainer();
			this.table1 = new Perception.Components.Table();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.menuPanel1 = new Perception.ZENLELIX.HarmonicAnalysis.MenuPanel();
			this.pnlDemoApplication = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.pnlDemoApplication.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLoad,
            this.toolStripButtonSave,
            this.toolStripSeparator1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1080, 25);
			this.toolStrip1.TabIndex = 4;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// toolStripButtonLoad
			// 
			this.toolStripButtonLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLoad.Image = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Open24x24;
			this.toolStripButtonLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLoad.Name = "toolStripButtonLoad";
			this.toolStripButtonLoad.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLoad.Text = "Load sheet settings";
			this.toolStripButtonLoad.Click += new System.EventHandler(this.toolStripButtonLoad_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Save24x24;
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSave.Text = "Save sheet settings";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSettingsToolStripMenuItem,
            this.saveSettingsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.aboutToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(148, 76);
			// 
			// loadSettingsToolStripMenuItem
			// 
			this.loadSettingsToolStripMenuItem.Image = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Open24x24;
			this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
			this.loadSettingsToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.loadSettingsToolStripMenuItem.Text = "&Load settings ";
			this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
			// 
			// saveSettingsToolStripMenuItem
			// 
			this.saveSettingsToolStripMenuItem.Image = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Save24x24;
			this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
			this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.saveSettingsToolStripMenuItem.Text = "&Save settings";
			this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(144, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(205, 15);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.table1);
			this.splitContainer1.Size = new System.Drawing.Size(871, 556);
			this.splitContainer1.SplitterDistance = 643;
			this.splitContainer1.TabIndex = 14;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.display1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.xyDisplayContainer1);
			this.splitContainer2.Size = new System.Drawing.Size(643, 556);
			this.splitContainer2.SplitterDistance = 342;
			this.splitContainer2.TabIndex = 0;
			// 
			// display1
			// 
			this.display1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.display1.Location = new System.Drawing.Point(0, 0);
			this.display1.Name = "display1";
			this.display1.Size = new System.Drawing.Size(643, 342);
			this.display1.TabIndex = 6;
			this.display1.UserName = "Harmonic Analysis Display";
			this.display1.Enter += new System.EventHandler(this.ComponentEnter);
			// 
			// xyDisplayContainer1
			// 
			this.xyDisplayContainer1.AutoScaling = false;
			this.xyDisplayContainer1.BackgroundColor = System.Drawing.SystemColors.Control;
			this.xyDisplayContainer1.BackgroundReportingColor = System.Drawing.Color.White;
			this.xyDisplayContainer1.BackHeaderColor = System.Drawing.SystemColors.AppWorkspace;
			this.xyDisplayContainer1.ConnectPointsFlag = true;
			this.xyDisplayContainer1.CursorValueLabelColor = System.Drawing.Color.Yellow;
			this.xyDisplayContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xyDisplayContainer1.DotShape = Perception.ZENLELIX.XYDisplay.XYGraphControl.dotShape.None;
			this.xyDisplayContainer1.DotShapeExtraTraces = ((int)(20u));
			this.xyDisplayContainer1.EndTime = 10000;
			this.xyDisplayContainer1.EnvelopeColor = System.Drawing.Color.Yellow;
			this.xyDisplayContainer1.EnvelopeLineWidth = ((int)(1u));
			this.xyDisplayContainer1.FixedReportSize = false;
			this.xyDisplayContainer1.ForeHeaderColor = System.Drawing.SystemColors.HighlightText;
			this.xyDisplayContainer1.GraphBackgroundColor = System.Drawing.Color.Black;
			this.xyDisplayContainer1.Grid = true;
			this.xyDisplayContainer1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(43)))));
			this.xyDisplayContainer1.HeaderFont = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
			this.xyDisplayContainer1.HeaderText = "";
			this.xyDisplayContainer1.LabelColor = System.Drawing.Color.Black;
			this.xyDisplayContainer1.LabelTextColor = System.Drawing.Color.Black;
			this.xyDisplayContainer1.LabelX = "";
			this.xyDisplayContainer1.LabelY = "";
			this.xyDisplayContainer1.LineColor = System.Drawing.Color.Black;
			this.xyDisplayContainer1.Location = new System.Drawing.Point(0, 0);
			this.xyDisplayContainer1.Name = "xyDisplayContainer1";
			this.xyDisplayContainer1.ReplaceTraceColor = false;
			this.xyDisplayContainer1.ReportColorSetting = Perception.ZENLELIX.XYDisplay.ReportColorSetting.AsIs;
			this.xyDisplayContainer1.ReportGrid = false;
			this.xyDisplayContainer1.ReportHeight = 400;
			this.xyDisplayContainer1.ReportSubGrid = false;
			this.xyDisplayContainer1.ReportWidth = 600;
			this.xyDisplayContainer1.ShowControlBar = false;
			this.xyDisplayContainer1.ShowCursorValue = false;
			this.xyDisplayContainer1.ShowDataSourcesTab = false;
			this.xyDisplayContainer1.ShowEnvelopesTab = false;
			this.xyDisplayContainer1.ShowHeader = true;
			this.xyDisplayContainer1.ShowName = false;
			this.xyDisplayContainer1.ShowTraceDrawingsProperties = false;
			this.xyDisplayContainer1.ShowYEnvelopeLine1 = false;
			this.xyDisplayContainer1.ShowYEnvelopeLine2 = false;
			this.xyDisplayContainer1.ShowZeroXLine = false;
			this.xyDisplayContainer1.ShowZeroYLine = false;
			this.xyDisplayContainer1.SideBarNameCollapse = true;
			this.xyDisplayContainer1.Size = new System.Drawing.Size(643, 210);
			this.xyDisplayContainer1.SpectrumView = true;
			this.xyDisplayContainer1.StartTime = -100000;
			this.xyDisplayContainer1.SubGrid = false;
			this.xyDisplayContainer1.SubGridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
			this.xyDisplayContainer1.TabIndex = 10;
			this.xyDisplayContainer1.TraceColor = System.Drawing.Color.Black;
			this.xyDisplayContainer1.TraceWidth = 1;
			this.xyDisplayContainer1.UserName = "Harmonics Display";
			this.xyDisplayContainer1.XAxisFormat = "0.#######";
			this.xyDisplayContainer1.XAxisFrom = 0F;
			this.xyDisplayContainer1.XAxisLogScale = false;
			this.xyDisplayContainer1.XAxisShowSubDivisions = true;
			this.xyDisplayContainer1.XAxisTimeLabel = "Frequency";
			this.xyDisplayContainer1.XAxisTo = 500F;
			this.xyDisplayContainer1.XDataSourceName = "";
			this.xyDisplayContainer1.XLinMainDivisions = 10;
			this.xyDisplayContainer1.XLinSubDivisions = 4;
			this.xyDisplayContainer1.YAxisFormat = "";
			this.xyDisplayContainer1.YAxisFrom = 10F;
			this.xyDisplayContainer1.YAxisLogScale = true;
			this.xyDisplayContainer1.YAxisShowSubDivisions = true;
			this.xyDisplayContainer1.YAxisTo = 0.001F;
			this.xyDisplayContainer1.YDataSourceName = "";
			this.xyDisplayContainer1.YEnvelopeLevel1 = 1D;
			this.xyDisplayContainer1.YEnvelopeLevel2 = -1D;
			this.xyDisplayContainer1.YLinMainDivisions = 4;
			this.xyDisplayContainer1.YLinSubDivisions = 4;
			this.xyDisplayContainer1.Enter += new System.EventHandler(this.ComponentEnter);
			// 
			// table1
			// 
			this.table1.BackColor = System.Drawing.SystemColors.Control;
			this.table1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table1.Location = new System.Drawing.Point(0, 0);
			this.table1.Name = "table1";
			this.table1.Restrictions = Perception.RestrictionsType.None;
			this.table1.RestrictionsID_Callback = null;
			this.table1.Size = new System.Drawing.Size(224, 556);
			this.table1.TabIndex = 1;
			this.table1.UserName = "Coefficients Table";
			this.table1.Enter += new System.EventHandler(this.ComponentEnter);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// menuPanel1
			// 
			this.menuPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.menuPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuPanel1.BackgroundImage")));
			this.menuPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.menuPanel1.Location = new System.Drawing.Point(2, 15);
			this.menuPanel1.Name = "menuPanel1";
			this.menuPanel1.ParentSheet = null;
			this.menuPanel1.ReadOnly = false;
			this.menuPanel1.Size = new System.Drawing.Size(197, 557);
			this.menuPanel1.TabIndex = 15;
			// 
			// pnlDemoApplication
			// 
			this.pnlDemoApplication.Controls.Add(this.label1);
			this.pnlDemoApplication.Location = new System.Drawing.Point(89, 440);
			this.pnlDemoApplication.Name = "pnlDemoApplication";
			this.pnlDemoApplication.Size = new System.Drawing.Size(331, 84);
			this.pnlDemoApplication.TabIndex = 16;
			this.pnlDemoApplication.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(32, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "The demo of the \'Harmonic Analysis Sheet\' has been expired!";
			// 
			// timer2
			// 
			this.timer2.Interval = 500;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// SheetControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(170)))), ((int)(((byte)(183)))));
			this.Controls.Add(this.pnlDemoApplication);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuPanel1);
			this.Name = "SheetControl";
			this.Size = new System.Drawing.Size(1080, 575);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.pnlDemoApplication.ResumeLayout(false);
			this.pnlDemoApplication.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonLoad;
		private System.Windows.Forms.ToolStripButton toolStripButtonSave;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem loadSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private Controls.PerceptionDisplay display1;
		private XYDisplay.XYDisplayContainer xyDisplayContainer1;
		private Components.Table table1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Timer timer1;
		private ToolTip toolTip1;
		private MenuPanel menuPanel1;
		private System.Windows.Forms.Panel pnlDemoApplication;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer2;

		private IProgram m_iProgram;
		private HarmonicAnalyserManager m_HarmonicAnalyserManager;
		private TimeView.CDCursor m_Cursor;
		private Perception.Sheets.InitializeState m_InitializeState;
		private Perception.Sheets.UIState m_UIState = Sheets.UIState.Hidden;

		private Perception.ISheetComponent m_ActiveComponent; 

		private bool m_bWorkbenchLoaded = false;
		private bool _Timer2Busy = false;
		private bool _timeChanged = false;

		HarmonicRPCHandler m_HarmonicRPCHandler;

		string m_strUserName = Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.IDS_USERNAME;

		private bool m_bDisposed;
		private bool m_bCalculateBusy = false;
		private bool m_bAlwaysOverride = false;

		private string m_strSerializationLocation = string.Empty;
		private bool m_bActiveTraceChangedBusy = false;

		double m_SplitterDistance1 = -1;
		double m_SplitterDistance2 = -1;

		string m_strLastActiveTrace = "-"; // is fixed last drope-down box name

		private const string CF_COMPONENT_DISPLAY = "Perception.Components.Display.Stream";
		private const string CF_COMPONENT_TABLE = "Perception.Components.Table.Stream";

		private const string DUMMY_DISPLAY_NAME = "DISPLAY1";
		private const string DUMMY_TABLE_NAME = "TABLE1";
		private const string NODE_NAME_TABLE_TAG = "TableTag";
		private const string NODE_NAME_SPLITTERDISTANCE_1 = "SplitterDistance1";
		private const string NODE_NAME_SPLITTERDISTANCE_2 = "SplitterDistance2";

		bool m_bShowAutoConfigConfirmDialogAgain = true;


		private RestrictionsType m_Restrictions;
	}
}

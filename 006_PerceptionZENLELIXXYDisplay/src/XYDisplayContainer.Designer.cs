namespace Perception.ZENLELIX.XYDisplay
{
    #region /***Class XYDisplayContainer**********************************************************/
    partial class XYDisplayContainer
    {
        #region /***Visual Components*********************************************************/
        System.ComponentModel.IContainer components;
        XYDisplay xyDisplay;
        System.Windows.Forms.Panel pnlStatus;
        Perception.Controls.Extended_Controls.TitleBarPanel pnlSidebar;
        System.Windows.Forms.ContextMenuStrip ShortcutMenuMain;
        System.Windows.Forms.ToolStripMenuItem miMainProperties;
        System.Windows.Forms.ToolStripMenuItem miMainAutoScaleYAxis;
        System.Windows.Forms.ToolStripMenuItem miMainAutoScaleXAxis;
        System.Windows.Forms.ToolStripMenuItem miMainPrint;
        System.Windows.Forms.ToolStripMenuItem miMainCopyToClipBoard;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        Perception.ZENLELIX.XYDisplay.ScalingTool scalingToolX;
        Perception.ZENLELIX.XYDisplay.ScalingTool scalingToolY;
        System.Windows.Forms.ToolStripMenuItem postToWordToolStripMenuItem;
        System.Windows.Forms.Label lblCursorValue;
        System.Windows.Forms.ToolStrip toolStrip1;
        System.Windows.Forms.ToolStripButton toolCopyAsPicture;
        System.Windows.Forms.ToolStripButton toolStripPostToWord;
        System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        System.Windows.Forms.ToolStripButton toolStripButtonProperties;
        System.Windows.Forms.ToolStripButton toolStripButtonAutoScaleXaxis;
        System.Windows.Forms.ToolStripButton toolStripButtonAutoScaleY;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        #endregion

        #region Designer generated
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Optimized for isntance data during runtime"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Needed for Designer support")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.ShortcutMenuMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miMainAutoScaleYAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.miMainAutoScaleXAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miMainCopyToClipBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.postToWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miMainPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miMainProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCursorValue = new System.Windows.Forms.Label();
            this.scalingToolY = new Perception.ZENLELIX.XYDisplay.ScalingTool();
            this.scalingToolX = new Perception.ZENLELIX.XYDisplay.ScalingTool();
            this.pnlSidebar = new Perception.Controls.Extended_Controls.TitleBarPanel();
            this.xyDisplay = new Perception.ZENLELIX.XYDisplay.XYDisplay();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolCopyAsPicture = new System.Windows.Forms.ToolStripButton();
            this.toolStripPostToWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAutoScaleXaxis = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAutoScaleY = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlStatus.SuspendLayout();
            this.ShortcutMenuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStatus
            // 
            this.pnlStatus.BackColor = System.Drawing.SystemColors.Control;
            this.pnlStatus.ContextMenuStrip = this.ShortcutMenuMain;
            this.pnlStatus.Controls.Add(this.lblCursorValue);
            this.pnlStatus.Controls.Add(this.scalingToolY);
            this.pnlStatus.Controls.Add(this.scalingToolX);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(22, 385);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(680, 34);
            this.pnlStatus.TabIndex = 9;
            // 
            // ShortcutMenuMain
            // 
            this.ShortcutMenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miMainAutoScaleYAxis,
            this.miMainAutoScaleXAxis,
            this.toolStripSeparator1,
            this.miMainCopyToClipBoard,
            this.postToWordToolStripMenuItem,
            this.miMainPrint,
            this.toolStripSeparator2,
            this.miMainProperties});
            this.ShortcutMenuMain.Name = "ShortcutMenuMain";
            this.ShortcutMenuMain.Size = new System.Drawing.Size(164, 170);
            // 
            // miMainAutoScaleYAxis
            // 
            this.miMainAutoScaleYAxis.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.AutoScaleY16x16;
            this.miMainAutoScaleYAxis.Name = "miMainAutoScaleYAxis";
            this.miMainAutoScaleYAxis.Size = new System.Drawing.Size(163, 22);
            this.miMainAutoScaleYAxis.Text = "Auto scale &Y-axis";
            this.miMainAutoScaleYAxis.Click += new System.EventHandler(this.miMainAutoScaleYAxis_Click);
            // 
            // miMainAutoScaleXAxis
            // 
            this.miMainAutoScaleXAxis.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.AutoScaleX16x16;
            this.miMainAutoScaleXAxis.Name = "miMainAutoScaleXAxis";
            this.miMainAutoScaleXAxis.Size = new System.Drawing.Size(163, 22);
            this.miMainAutoScaleXAxis.Text = "Auto scale &X-axis";
            this.miMainAutoScaleXAxis.Click += new System.EventHandler(this.miMainAutoScaleXAxis_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(160, 6);
            // 
            // miMainCopyToClipBoard
            // 
            this.miMainCopyToClipBoard.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.CopyToClipboard16x16;
            this.miMainCopyToClipBoard.Name = "miMainCopyToClipBoard";
            this.miMainCopyToClipBoard.Size = new System.Drawing.Size(163, 22);
            this.miMainCopyToClipBoard.Text = "&Copy as picture";
            this.miMainCopyToClipBoard.Click += new System.EventHandler(this.miMainCopyToClipBoard_Click);
            // 
            // postToWordToolStripMenuItem
            // 
            this.postToWordToolStripMenuItem.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.PosttoWord16x16;
            this.postToWordToolStripMenuItem.Name = "postToWordToolStripMenuItem";
            this.postToWordToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.postToWordToolStripMenuItem.Text = "Post to &Word";
            this.postToWordToolStripMenuItem.Click += new System.EventHandler(this.postToWordToolStripMenuItem_Click);
            // 
            // miMainPrint
            // 
            this.miMainPrint.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.xyPrinterIcon_16x16;
            this.miMainPrint.Name = "miMainPrint";
            this.miMainPrint.Size = new System.Drawing.Size(163, 22);
            this.miMainPrint.Text = "&Print...";
            this.miMainPrint.Click += new System.EventHandler(this.miMainPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // miMainProperties
            // 
            this.miMainProperties.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.xyDisplayPropertiesIcon16x16;
            this.miMainProperties.Name = "miMainProperties";
            this.miMainProperties.Size = new System.Drawing.Size(163, 22);
            this.miMainProperties.Text = "P&roperties...";
            this.miMainProperties.Click += new System.EventHandler(this.miMainProperties_Click);
            // 
            // lblCursorValue
            // 
            this.lblCursorValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCursorValue.Location = new System.Drawing.Point(480, 0);
            this.lblCursorValue.Name = "lblCursorValue";
            this.lblCursorValue.Size = new System.Drawing.Size(200, 34);
            this.lblCursorValue.TabIndex = 2;
            this.lblCursorValue.Text = "x = 0.000 y = 0.000";
            this.lblCursorValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCursorValue.Visible = false;
            // 
            // scalingToolY
            // 
            this.scalingToolY.Location = new System.Drawing.Point(2, 4);
            this.scalingToolY.Name = "scalingToolY";
            this.scalingToolY.ScalingAxis = Perception.ZENLELIX.XYDisplay.ScalingTool.ScalingAxisType.Y_Axis;
            this.scalingToolY.Size = new System.Drawing.Size(133, 27);
            this.scalingToolY.TabIndex = 0;
            // 
            // scalingToolX
            // 
            this.scalingToolX.Location = new System.Drawing.Point(141, 4);
            this.scalingToolX.Name = "scalingToolX";
            this.scalingToolX.ScalingAxis = Perception.ZENLELIX.XYDisplay.ScalingTool.ScalingAxisType.X_Axis;
            this.scalingToolX.Size = new System.Drawing.Size(135, 28);
            this.scalingToolX.TabIndex = 1;
            // 
            // pnlSidebar
            // 
            this.pnlSidebar.AllowDrop = true;
            this.pnlSidebar.ContextMenuStrip = this.ShortcutMenuMain;
            this.pnlSidebar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSidebar.Location = new System.Drawing.Point(0, 0);
            this.pnlSidebar.Name = "pnlSidebar";
            this.pnlSidebar.Size = new System.Drawing.Size(22, 419);
            this.pnlSidebar.TabIndex = 0;
            this.pnlSidebar.TabStop = true;
            // 
            // xyDisplay
            // 
            this.xyDisplay.AbsolutePoint = new System.Drawing.Point(0, 0);
            this.xyDisplay.AllowDrop = true;
            this.xyDisplay.AutoScaling = true;
            this.xyDisplay.BackgroundReportingColor = System.Drawing.Color.White;
            this.xyDisplay.BackHeaderColor = System.Drawing.SystemColors.AppWorkspace;
            this.xyDisplay.ConnectPointsFlag = true;
            this.xyDisplay.ContextMenuStrip = this.ShortcutMenuMain;
            this.xyDisplay.CurrentIndex = 0;
            this.xyDisplay.CursorValueLabelColor = System.Drawing.Color.Yellow;
            this.xyDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xyDisplay.DotShape = XYGraphControl.dotShape.Dot;
            this.xyDisplay.DotShapeExtraTraces = 20;
            this.xyDisplay.EndTime = 10000;
            this.xyDisplay.EnvelopeColor = System.Drawing.Color.Yellow;
            this.xyDisplay.EnvelopeLineWidth = 1;
            this.xyDisplay.FixedReportSize = false;
            this.xyDisplay.ForeHeaderColor = System.Drawing.SystemColors.HighlightText;
            this.xyDisplay.GraphBackgroundColor = System.Drawing.Color.Black;
            this.xyDisplay.Grid = true;
            this.xyDisplay.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.xyDisplay.HeaderFont = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.xyDisplay.HeaderText = "";
            this.xyDisplay.LabelColor = System.Drawing.Color.Black;
            this.xyDisplay.LabelTextColor = System.Drawing.Color.Black;
            this.xyDisplay.LabelX = "";
            this.xyDisplay.LabelY = "";
            this.xyDisplay.LineColor = System.Drawing.Color.Black;
            this.xyDisplay.Location = new System.Drawing.Point(22, 0);
            this.xyDisplay.Name = "xyDisplay";
            this.xyDisplay.NumberOfPoints = 0;
            this.xyDisplay.ReplaceTraceColor = false;
            this.xyDisplay.ReportColorSetting = Perception.ZENLELIX.XYDisplay.ReportColorSetting.ColorOnSelectedBackgroundColor;
            this.xyDisplay.ReportGrid = false;
            this.xyDisplay.ReportHeight = 400;
            this.xyDisplay.ReportSubGrid = false;
            this.xyDisplay.ReportWidth = 600;
            this.xyDisplay.ShowCursorValue = false;
            this.xyDisplay.ShowHeader = true;
            this.xyDisplay.ShowYEnvelopeLine1 = false;
            this.xyDisplay.ShowYEnvelopeLine2 = false;
            this.xyDisplay.ShowZeroXLine = true;
            this.xyDisplay.ShowZeroYLine = true;
            this.xyDisplay.Size = new System.Drawing.Size(680, 385);
            this.xyDisplay.SpectrumView = false;
            this.xyDisplay.StartTime = -1000;
            this.xyDisplay.SubGrid = false;
            this.xyDisplay.SubGridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.xyDisplay.TabIndex = 1;
            this.xyDisplay.TraceColor = System.Drawing.Color.Yellow;
            this.xyDisplay.TraceWidth = 1;
            this.xyDisplay.UserName = "XYDisplay";
            this.xyDisplay.XAxisFormat = "";
            this.xyDisplay.XAxisFrom = 0F;
            this.xyDisplay.XAxisLogScale = false;
            this.xyDisplay.XAxisShowSubDivisions = true;
            this.xyDisplay.XAxisTimeLabel = "Time";
            this.xyDisplay.XAxisTo = 10F;
            this.xyDisplay.XDataSourceName = "";
            this.xyDisplay.XLinMainDivisions = 10;
            this.xyDisplay.XLinSubDivisions = 4;
            this.xyDisplay.XValue = 0F;
            this.xyDisplay.YAxisFormat = "";
            this.xyDisplay.YAxisFrom = 10F;
            this.xyDisplay.YAxisLogScale = false;
            this.xyDisplay.YAxisShowSubDivisions = true;
            this.xyDisplay.YAxisTo = -10F;
            this.xyDisplay.YDataSourceName = "";
            this.xyDisplay.YEnvelopeLevel1 = 1;
            this.xyDisplay.YEnvelopeLevel2 = -1;
            this.xyDisplay.YLinMainDivisions = 5;
            this.xyDisplay.YLinSubDivisions = 4;
            this.xyDisplay.YValue = 0F;
            this.xyDisplay.OnCursorValueChanged += new CursorValueChangedEventHandler(this.xyDisplay_OnCursorValueChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAutoScaleY,
            this.toolStripButtonAutoScaleXaxis,
            this.toolStripSeparator4,
            this.toolCopyAsPicture,
            this.toolStripPostToWord,
            this.toolStripButtonPrint,
            this.toolStripSeparator3,
            this.toolStripButtonProperties});
            this.toolStrip1.Location = new System.Drawing.Point(22, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(680, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolCopyAsPicture
            // 
            this.toolCopyAsPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCopyAsPicture.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.CopyToClipboard16x16;
            this.toolCopyAsPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCopyAsPicture.Name = "toolCopyAsPicture";
            this.toolCopyAsPicture.Size = new System.Drawing.Size(23, 22);
            this.toolCopyAsPicture.Text = "Copy as picture";
            this.toolCopyAsPicture.Click += new System.EventHandler(this.miMainCopyToClipBoard_Click);
            // 
            // toolStripPostToWord
            // 
            this.toolStripPostToWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPostToWord.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.PosttoWord16x16;
            this.toolStripPostToWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPostToWord.Name = "toolStripPostToWord";
            this.toolStripPostToWord.Size = new System.Drawing.Size(23, 22);
            this.toolStripPostToWord.Text = "Post to Word";
            this.toolStripPostToWord.Click += new System.EventHandler(this.postToWordToolStripMenuItem_Click);
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.xyPrinterIcon_16x16;
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.miMainPrint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonProperties
            // 
            this.toolStripButtonProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonProperties.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.xyDisplayPropertiesIcon16x16;
            this.toolStripButtonProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonProperties.Name = "toolStripButtonProperties";
            this.toolStripButtonProperties.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonProperties.Text = "Properties";
            this.toolStripButtonProperties.Click += new System.EventHandler(this.miMainProperties_Click);
            // 
            // toolStripButtonAutoScaleXaxis
            // 
            this.toolStripButtonAutoScaleXaxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAutoScaleXaxis.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.AutoScaleX16x16;
            this.toolStripButtonAutoScaleXaxis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAutoScaleXaxis.Name = "toolStripButtonAutoScaleXaxis";
            this.toolStripButtonAutoScaleXaxis.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAutoScaleXaxis.Text = "Auto scale X-axis";
            this.toolStripButtonAutoScaleXaxis.Click += new System.EventHandler(this.miMainAutoScaleXAxis_Click);
            // 
            // toolStripButtonAutoScaleY
            // 
            this.toolStripButtonAutoScaleY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAutoScaleY.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.AutoScaleY16x16;
            this.toolStripButtonAutoScaleY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAutoScaleY.Name = "toolStripButtonAutoScaleY";
            this.toolStripButtonAutoScaleY.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAutoScaleY.Text = "Auto scale Y-axis";
            this.toolStripButtonAutoScaleY.Click += new System.EventHandler(this.miMainAutoScaleYAxis_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // XYDisplayContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.xyDisplay);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.pnlSidebar);
            this.Name = "XYDisplayContainer";
            this.Size = new System.Drawing.Size(702, 419);
            this.Resize += new System.EventHandler(this.XYDisplayContainer_Resize);
            this.pnlStatus.ResumeLayout(false);
            this.ShortcutMenuMain.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}

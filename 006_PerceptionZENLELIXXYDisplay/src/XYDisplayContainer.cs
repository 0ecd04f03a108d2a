using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Perception.Interfaces;
using Perception.Interops;
using Perception.Components;
using Perception.Common.Office_Controllers;
using Perception.Controls.Extended_Controls;
using Perception.Common;
using Perception.Core;
using Perception.ZENLELIX.XYDisplay.Properties;

namespace Perception.ZENLELIX.XYDisplay
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public partial class XYDisplayContainer : UserControl, IImage, ISheetComponent, ISerializable, IOfficeImage, IOfficeMetaFile, IOfficeObject, IXYDisplay, ICommon
    {
        private bool m_bDisposed = false;
        private string m_strUserName = "XY Display";
        private string m_cHeaderOriginalText = string.Empty;
        private bool m_bShowDataSourcesTab = true;
        private bool m_bShowEnvelopesTab = true;
        private bool m_bShowTraceDrawingsProperties = true;
        private bool m_bShowControlBar = true;
        private Parser m_HeaderParser = null;
        private bool m_bShowCursorValue = false;
        private bool m_bShowName = true;

        public ToolStripItem[] GetDynamicMenu()
        {
            return xyDisplay.GetDynamicMenu();
        }

        public ToolStripItem[] GetDynamicToolBar()
        {
            ToolStripItem[] items = null;

            items = new ToolStripItem[toolStrip1.Items.Count];
            toolStrip1.Items.CopyTo(items, 0);      // return display tool items 

            return items;
        }

        public XYDisplayContainer()
        {
            this.InitializeComponent();
            this.m_cHeaderOriginalText = this.xyDisplay.HeaderText;
            this.scalingToolY.xyDisplay = this.xyDisplay;
            this.scalingToolX.xyDisplay = this.xyDisplay;
            this.pnlSidebar.Name = this.m_strUserName;
            this.UpdateControlBarVisibility();
            this.ResizeCursorReading();
        }

        private void UpdateControlBarVisibility()
        {
            this.pnlStatus.Visible = this.m_bShowControlBar || this.m_bShowCursorValue;
            this.scalingToolY.Visible = this.m_bShowControlBar;
            this.scalingToolX.Visible = this.m_bShowControlBar;
            this.lblCursorValue.Visible = this.m_bShowCursorValue;
        }




        #region /***Resources**********************************************************************/
        #region [Header] Text
        
        #region Public Members
        [Description("Header Text"), Category("XY-Layout")]
        public string HeaderText
        {
            get
            {
                return this.m_cHeaderOriginalText;
            }
            set
            {
                if (this.m_cHeaderOriginalText != value)
                {
                    this.m_cHeaderOriginalText = value;
                    this.UnHookParser();
                    this.m_HeaderParser = new Parser(this.m_cHeaderOriginalText);
                    this.HookParser();
                    this.Parser_ParsedTextChanged(this.m_HeaderParser);
                }

                if (string.IsNullOrEmpty(this.m_cHeaderOriginalText) == true)
                {
                    this.xyDisplay.HeaderText = "";
                }
            }
        }
        #endregion

        #region Supporting Members
        private void HookParser()
        {
            if (this.m_HeaderParser == null)
            {
                return;
            }
            this.m_HeaderParser.ParsedTextChanged += new ParserEvent(this.Parser_ParsedTextChanged);
        }

        private void UnHookParser()
        {
            if (this.m_HeaderParser == null)
            {
                return;
            }
            try
            {
                this.m_HeaderParser.ParsedTextChanged -= new ParserEvent(this.Parser_ParsedTextChanged);
                this.m_HeaderParser.Dispose();
                this.m_HeaderParser = null;
            }
            catch { }
        }

        private void Parser_ParsedTextChanged(Parser sender)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new ParserEvent(this.Parser_ParsedTextChanged), new object[] { sender });
                return;
            }
            this.xyDisplay.HeaderText = this.m_HeaderParser.ParsedText;
        }
        #endregion
        #endregion

        #region Datasources tab
        [Description("Show Datasources TAB in properties dialog"), Category("XY-Layout")]
        public bool ShowDataSourcesTab
        {
            get
            {
                return this.m_bShowDataSourcesTab;
            }
            set
            {
                this.m_bShowDataSourcesTab = value;
            }
        }
        #endregion
        #region Envelopes tab
        [Description("Show Envelope TAB in properties dialog"), Category("XY-Layout")]
        public bool ShowEnvelopesTab
        {
            get
            {
                return this.m_bShowEnvelopesTab;
            }
            set
            {
                this.m_bShowEnvelopesTab = value;
            }
        }
        #endregion
        #region Show Trace drawing properties
        [Description("Show Trace Drawings in properties dialog"), Category("XY-Layout")]
        public bool ShowTraceDrawingsProperties
        {
            get
            {
                return this.m_bShowTraceDrawingsProperties;
            }
            set
            {
                this.m_bShowTraceDrawingsProperties = value;
            }
        }
        #endregion
        #region Show Header Text
        [Description("Show Header Text"), Category("XY-Layout")]
        public bool ShowHeader
        {
            get
            {
                return this.xyDisplay.ShowHeader;
            }
            set
            {
                this.xyDisplay.ShowHeader = value;
            }
        }
        #endregion
        #region Show spectrum view
        [Description("Show spectrum style"), Category("XY-Layout")]
        public bool SpectrumView
        {
            get
            {
                return this.xyDisplay.SpectrumView;
            }
            set
            {
                this.xyDisplay.SpectrumView = value;
            }
        }
        #endregion
        #region User name
        [Description("User name"), Category("XY-Layout")]
        public string UserName
        {
            get
            {
                return this.m_strUserName;
            }
            set
            {
                this.m_strUserName = value;
                this.pnlSidebar.Name = this.m_strUserName;
                this.pnlSidebar.Invalidate(true);
            }
        }
        #endregion
        // UserControl xyDisplay
        #region Start and End time
        [Description("Start time"), Category("XY-Display")]
        public double StartTime { get { return this.xyDisplay.StartTime; } set { this.xyDisplay.StartTime = value; } }
        [Description("End time"), Category("XY-Display")]
        public double EndTime { get { return this.xyDisplay.EndTime; } set { this.xyDisplay.EndTime = value; } }
        #endregion
        #region Data source names
        [Description("Data-source name X-axis"), Category("XY-Display")]
        public string XDataSourceName { get { return this.xyDisplay.XDataSourceName; } set { this.xyDisplay.XDataSourceName = value; } }
        [Description("X Axis time label"), Category("XY-Display")]
        public string XAxisTimeLabel
        {
            get
            {
                return this.xyDisplay.XAxisTimeLabel;
            }
            set
            {
                this.xyDisplay.XAxisTimeLabel = value;
            }
        }
        [Description("Data-source name Y-axis"), Category("XY-Display")]
        public string YDataSourceName { get { return this.xyDisplay.YDataSourceName; } set { this.xyDisplay.YDataSourceName = value; } }
        #endregion
        #region Trace color
        [Description("Replace the trace color"), Category("XY-Layout")]
        public bool ReplaceTraceColor { get { return this.xyDisplay.ReplaceTraceColor; } set { this.xyDisplay.ReplaceTraceColor = value; } }
        [Description("Trace color"), Category("XY-Layout")]
        public Color TraceColor { get { return this.xyDisplay.TraceColor; } set { this.xyDisplay.TraceColor = value; } }
        #endregion
        #region Autoscaling
        [Description("Does auto-scaling when new data-source is entered"), Category("XY-Display")]
        public bool AutoScaling { get { return this.xyDisplay.AutoScaling; } set { this.xyDisplay.AutoScaling = value; } }
        #region Shape of a dot
        [Description("Shape of a dot"), Category("XY-Layout")]
        public XYGraphControl.dotShape DotShape { get { return this.xyDisplay.DotShape; } set { this.xyDisplay.DotShape = value; } }
        #endregion
        #endregion
        #region Show Cursor Value
        [Description("Show Cursor Value"), Category("XY-Layout")]
        public bool ShowCursorValue
        {
            get { return m_bShowCursorValue; }
            set
            {
                m_bShowCursorValue = value;
                UpdateControlBarVisibility();
                if (value == true)
                {
                    ResizeCursorReading();
                }
            }
        }

        private void ResizeCursorReading()
        {
            if (lblCursorValue.Visible == false)
            {
                return;
            }
            if (lblCursorValue.Width < 200)
            {
                lblCursorValue.Width = 200;
            }
            int min = scalingToolX.Left + scalingToolX.Width + 1;
            if (lblCursorValue.Left < min)
            {
                lblCursorValue.Width = pnlStatus.Width - min;
            }
        }
        #endregion
        #region Show Control Bar
        [Description("Show control bar"), Category("XY-Layout")]
        public bool ShowControlBar 
        { 
            get 
            { 
                return m_bShowControlBar; 
            } 
            set 
            { 
                m_bShowControlBar = value;
                UpdateControlBarVisibility();
                xyDisplay.RefreshDrawing();
            } 
        }
        #endregion
        #region Cursor Value Label Color
        [Description("Cursor label color"), Category("XY-Layout")]
        public Color CursorValueLabelColor { get { return this.xyDisplay.CursorValueLabelColor; } set { this.xyDisplay.CursorValueLabelColor = value; } }
        #endregion
        #region Y-Linear divisions
        [Description("Y-Axis Main divisions linear"), Category("XY-Y-Axis")]
        public int YLinMainDivisions { get { return this.xyDisplay.YLinMainDivisions; } set { this.xyDisplay.YLinMainDivisions = value; } }
        [Description("Y-Axis Sub divisions linear"), Category("XY-Y-Axis")]
        public int YLinSubDivisions { get { return this.xyDisplay.YLinSubDivisions; } set { this.xyDisplay.YLinSubDivisions = value; } }
        #endregion

        #region X-Linear divisions
        [Description("X-Axis Main divisions linear"), Category("XY-X-Axis")]
        public int XLinMainDivisions { get { return this.xyDisplay.XLinMainDivisions; } set { this.xyDisplay.XLinMainDivisions = value; } }
        [Description("X-Axis Sub divisions linear"), Category("XY-X-Axis")]
        public int XLinSubDivisions { get { return this.xyDisplay.XLinSubDivisions; } set { this.xyDisplay.XLinSubDivisions = value; } }
        #endregion

        #region X-Axis From - To
        [Description("X-Axis From"), Category("XY-X-Axis")]
        public float XAxisFrom { get { return this.xyDisplay.XAxisFrom; } set { this.xyDisplay.XAxisFrom = value; } }

        [Description("X-Axis To"), Category("XY-X-Axis")]
        public float XAxisTo { get { return this.xyDisplay.XAxisTo; } set { this.xyDisplay.XAxisTo = value; } }
        #endregion

        #region Y-Axis From - To
        [Description("Y-Axis From"), Category("XY-Y-Axis")]
        public float YAxisFrom { get { return this.xyDisplay.YAxisFrom; } set { this.xyDisplay.YAxisFrom = value; } }

        [Description("Y-Axis To"), Category("XY-Y-Axis")]
        public float YAxisTo { get { return this.xyDisplay.YAxisTo; } set { this.xyDisplay.YAxisTo = value; } }
        #endregion

        #region Labels
        [Description("X-Axis Label"), Category("XY-X-Axis")]
        public string LabelX { get { return this.xyDisplay.LabelX; } set { this.xyDisplay.LabelX = value; } }

        [Description("Y-Axis Label"), Category("XY-Y-Axis")]
        public string LabelY { get { return this.xyDisplay.LabelY; } set { this.xyDisplay.LabelY = value; } }

        [Description("X-Axis label formatting string"), Category("XY-X-Axis")]
        public string XAxisFormat { get { return this.xyDisplay.XAxisFormat; } set { this.xyDisplay.XAxisFormat = value; } }

        [Description("Y-Axis label formatting string"), Category("XY-Y-Axis")]
        public string YAxisFormat { get { return this.xyDisplay.YAxisFormat; } set { this.xyDisplay.YAxisFormat = value; } }
        #endregion

        #region Background Color Reporting
        [Description("Background color used for reporting"), Category("XY-Layout")]
        public Color BackgroundReportingColor { get { return this.xyDisplay.BackgroundReportingColor; } set { this.xyDisplay.BackgroundReportingColor = value; } }
        #endregion
        #region Ggraph Background
        [Description("Background color"), Category("XY-Layout")]
        public Color BackgroundColor { get { return this.xyDisplay.BackColor; } set { this.xyDisplay.BackColor = value; } }
        #endregion
        #region Dot shape for extra traces
        [Description("Use dot dot shape on extra traces\n0 All extra traces are drawn without marking the data points")
#if !_SILVERLIGHT
, Category("XY-Layout")
#endif
]
        public int DotShapeExtraTraces { get { return this.xyDisplay.DotShapeExtraTraces; } set { this.xyDisplay.DotShapeExtraTraces = value; } }
        #endregion
        #region YAxisLog
        [Description("Y-Axis scale log (=True) or linear (=False)"), Category("XY-Y-Axis")]
        public bool YAxisLogScale { get { return this.xyDisplay.YAxisLogScale; } set { this.xyDisplay.YAxisLogScale = value; } }
        #endregion
        #region Xxis log scale
        [Description("X-Axis scale log (=True) or linear (=False)"), Category("XY-X-Axis")]
        public bool XAxisLogScale { get { return this.xyDisplay.XAxisLogScale; } set { this.xyDisplay.XAxisLogScale = value; } }
        #endregion
        #region Grid Color
        [Description("Color line "), Category("XY-Layout")]
        public Color GridColor { get { return this.xyDisplay.GridColor; } set { this.xyDisplay.GridColor = value; } }
        #endregion
        #region Xvalues axis sub divisions
        [Description("X-Axis Show sub divisions"), Category("XY-X-Axis")]
        public bool XAxisShowSubDivisions { get { return this.xyDisplay.XAxisShowSubDivisions; } set { this.xyDisplay.XAxisShowSubDivisions = value; } }
        #endregion

        #region YValues axis sub divisions
        [Description("Y-Axis Show sub divisions"), Category("XY-Y-Axis")]
        public bool YAxisShowSubDivisions { get { return this.xyDisplay.YAxisShowSubDivisions; } set { this.xyDisplay.YAxisShowSubDivisions = value; } }
        #endregion
        #region Ybar
        [Description("Show zero Y line"), Category("XY-Layout")]
        public bool ShowZeroYLine { get { return this.xyDisplay.ShowZeroYLine; } set { this.xyDisplay.ShowZeroYLine = value; } }
        #endregion
        #region Xbar
        [Description("Show zero X line"), Category("XY-Layout")]
        public bool ShowZeroXLine { get { return this.xyDisplay.ShowZeroXLine; } set { this.xyDisplay.ShowZeroXLine = value; } }
        #endregion

        #region Envelope Ystreren
#region Envelope 1
        [Description("Show first horizontal envelope line"), Category("XY-Envelopes")]
        public bool ShowYEnvelopeLine1 { get { return this.xyDisplay.ShowYEnvelopeLine1; } set { this.xyDisplay.ShowYEnvelopeLine1 = value; } }
        [Description("Level first horizontal envelope line"), Category("XY-Envelopes")]
        public double YEnvelopeLevel1 { get { return this.xyDisplay.YEnvelopeLevel1; } set { this.xyDisplay.YEnvelopeLevel1 = value; } }
#endregion
#region Envelope 2
        [Description("Show second horizontal envelope line"), Category("XY-Envelopes")]
        public bool ShowYEnvelopeLine2 { get { return this.xyDisplay.ShowYEnvelopeLine2; } set { this.xyDisplay.ShowYEnvelopeLine2 = value; } }
        [Description("Level second horizontal envelope line"), Category("XY-Envelopes")]
        public double YEnvelopeLevel2 { get { return this.xyDisplay.YEnvelopeLevel2; } set { this.xyDisplay.YEnvelopeLevel2 = value; } }
#endregion
        [Description("Horizontal envelope line Color"), Category("XY-Envelopes")]
        public Color EnvelopeColor { get { return this.xyDisplay.EnvelopeColor; } set { this.xyDisplay.EnvelopeColor = value; } }
        [Description("Envelope line Width in pixels"), Category("XY-Envelopes")]
        public int EnvelopeLineWidth { get { return this.xyDisplay.EnvelopeLineWidth; } set { this.xyDisplay.EnvelopeLineWidth = value; } }
        #endregion

        #region Grid Graph display
        [Description("Show Grid"), Category("XY-Layout")]
        public bool Grid { get { return this.xyDisplay.Grid; } set { this.xyDisplay.Grid = value; } }
        [Description("Show Sub Grid"), Category("XY-Layout")]
        public bool SubGrid { get { return this.xyDisplay.SubGrid; } set { this.xyDisplay.SubGrid = value; this.Invalidate(); } }
        #endregion
        #region Grid Report display
        [Description("Show Report Grid"), Category("XY-Report Layout")]
        public bool ReportGrid { get { return this.xyDisplay.ReportGrid; } set { this.xyDisplay.ReportGrid = value; } }
        [Description("Show Report Sub Grid"), Category("XY-Report Layout")]
        public bool ReportSubGrid { get { return this.xyDisplay.ReportSubGrid; } set { this.xyDisplay.ReportSubGrid = value; } }
        #endregion
        #region Report Color Setting
        [Description("Report color setting"), Category("XY-Report Layout")]
        public ReportColorSetting ReportColorSetting { get { return this.xyDisplay.ReportColorSetting; } set { this.xyDisplay.ReportColorSetting = value; } }
        #endregion
        #region Report Size
        [Description("Width of report in pixels"), Category("XY-Report Layout")]
        public int ReportWidth { get { return this.xyDisplay.ReportWidth; } set { this.xyDisplay.ReportWidth = value; } }

        [Description("Height of report in pixels"), Category("XY-Report Layout")]
        public int ReportHeight { get { return this.xyDisplay.ReportHeight; } set { this.xyDisplay.ReportHeight = value; } }
        #endregion
        [Description("Use fixed size for reports"), Category("XY-Report Layout")]
        public bool FixedReportSize { get { return this.xyDisplay.FixedReportSize; } set { this.xyDisplay.FixedReportSize = value; } }

        #region Connect points
        [Description("Connecting points"), Category("XY-Layout")]
        public bool ConnectPointsFlag { get { return this.xyDisplay.ConnectPointsFlag; } set { this.xyDisplay.ConnectPointsFlag = value; } }
        #endregion
        #region SubGrid Color
        [Description("Color sub grid line "), Category("XY-Layout")]
        public Color SubGridLineColor { get { return this.xyDisplay.SubGridLineColor; } set { this.xyDisplay.SubGridLineColor = value; } }
        #endregion
        #region Trace Width
        [Description("Color line "), Category("XY-Layout")]
        public Color LineColor { get { return this.xyDisplay.LineColor; } set { this.xyDisplay.LineColor = value; } }

        [Description("Trace Width in pixels"), Category("XY-Layout")]
        public int TraceWidth { get { return this.xyDisplay.TraceWidth; } set { this.xyDisplay.TraceWidth = value; } }
        #endregion
        #region Label Text Color
        [Description("Color text labels"), Category("XY-Layout")]
        public Color LabelTextColor { get { return this.xyDisplay.LabelTextColor; } set { this.xyDisplay.LabelTextColor = value; } }
        #endregion
        #region Graph Background Color
        [Description("Color Graph Background"), Category("XY-Layout")]
        public Color GraphBackgroundColor { get { return this.xyDisplay.GraphBackgroundColor; } set { this.xyDisplay.GraphBackgroundColor = value; } }
        #endregion
        #region label Color
        [Description("Color labels"), Category("XY-Layout")]
        public Color LabelColor { get { return this.xyDisplay.LabelColor; } set { this.xyDisplay.LabelColor = value; } }
        #endregion
        #region Show Control Name
        [Description("Show Control Name"), Category("XY-Layout")]
        public bool ShowName
        {
            get
            {
                return this.m_bShowName;
            }
            set
            {
                this.m_bShowName = value;
                this.pnlSidebar.Visible = value;
                this.xyDisplay.RefreshDrawing();
            }
        }
        #endregion
        #region TitlePanel Show Control Name
        [Description("Collapse Sidebar Name"), Category("XY-Layout")]
        public bool SideBarNameCollapse
        {
            get
            {
                return !this.pnlSidebar.ShowControlName;
            }
            set
            {
                this.pnlSidebar.ShowControlName = !value;
                this.xyDisplay.RefreshDrawing();
            }
        }
        #endregion

        #region Header Background Color
        [Description("Background color used for the Header"), Category("XY-Layout")]
        public Color BackHeaderColor { get { return this.xyDisplay.BackHeaderColor; } set { this.xyDisplay.BackHeaderColor = value; } }
        #endregion
        #region Header ForeGround Color
        [Description("Foreground color used for the Header"), Category("XY-Layout")]
        public Color ForeHeaderColor { get { return this.xyDisplay.ForeHeaderColor; } set { this.xyDisplay.ForeHeaderColor = value; } }
        #endregion
        #region Header Font
        [Description("Font used for the Header"), Category("XY-Layout")]
        public Font HeaderFont { get { return this.xyDisplay.HeaderFont; } set { this.xyDisplay.HeaderFont = value; } }
        #endregion
        #endregion

        #region /***Interface ICommon*****************************************************************/
        #region /***Method CanExecute(Option)************************************************************/
        public bool CanExecute(CommonOption Option)
        {
            switch (Option)
            {
                case CommonOption.Cut: return false;
                case CommonOption.Copy: return false;
                case CommonOption.Paste: return false;
                case CommonOption.Delete: return false;
                case CommonOption.Default: return true;
                default: return false;
            }
        }
        #endregion
        #region /***Method Copy()***************************************************************/
        public void Copy()
        {
        }
        #endregion
        #region /***Method Cut()****************************************************************/
        public void Cut()
        {
        }
        #endregion
        #region /***Method Default()*************************************************************/
        public void Default()
        {
        }
        #endregion
        #region /***Method Paste()*****************************************************************/
        public void Paste()
        {
        }
        #endregion
        #endregion
        #region /***Method Dispose(bool bDisposing)*********************************************************/
        protected override void Dispose(bool disposing)
        {
            this.CleanUp();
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
        #region /***Clean Up resources**************************************************/
        private void CleanUp()
        {
            if (m_bDisposed == true)
            {
                return;
            }
            try
            {
                this.UnHookParser();
            }
            catch { }
            m_bDisposed = true;
        }
        #endregion
    }
}

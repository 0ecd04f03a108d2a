/*
 * Draws up to 20 traces of points on a ZedGraph pane that is built anew from the control's fields
 * on every render. Points come in through AddPoint and are kept in one PointPairList per trace.
 * Every property setter stores its value and invalidates. OnPaint calls Render, which draws the
 * optional header band and then a pane from BuildPane and SetupAxis, with manual axes, grids, zero
 * and envelope lines and one curve per non-empty trace. The same Render serves the screen,
 * bitmaps, the clipboard, PNG files and metafiles, with ReportColorSetting choosing the report
 * look. The last screen pane is kept so mouse positions can be mapped back to axis values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using Perception.Interfaces;
using ZedGraph;

namespace Perception.ZENLELIX.XYDisplay
{
    /// <summary>
    /// The plotting base of XYDisplay: up to 20 traces of points drawn on one ZedGraph pane whose
    /// axes are set by hand, with a header band, grids, zero and envelope lines and a cursor
    /// readout. The X axis runs from XAxisFrom (left) to XAxisTo (right), the Y axis from
    /// YAxisFrom (top) to YAxisTo (bottom).
    /// </summary>
    public class XYGraphControl : UserControl
    {
        /// <summary>
        /// Saved as int, so the order of the members must not change.
        /// </summary>
        public enum dotShape
        {
            Dot,
            Plus,
            Cross,
            Circle,
            None
        }

        /// <summary>
        /// Raised on every mouse move over the chart area with the raw x and y and their formatted
        /// texts, whether or not ShowCursorValue is on.
        /// </summary>
        public event CursorValueChangedEventHandler OnCursorValueChanged;

        private const int MAXTRACES = 20;
        /// <summary>
        /// The eight colours are handed to the traces in turn, so trace 9 gets yellow again: (9 -
        /// 1) % 8 = 0.
        /// </summary>
        private static readonly Color[] s_Palette = { Color.Yellow, Color.Cyan, Color.Magenta, Color.Lime, Color.Orange, Color.Red, Color.DodgerBlue, Color.White };

        /// <summary>
        /// Index 0 is left unused so a trace number indexes the arrays directly; both arrays hold
        /// MAXTRACES + 1 slots.
        /// </summary>
        private readonly PointPairList[] m_Traces = new PointPairList[MAXTRACES + 1];
        private readonly Color[] m_Pens = new Color[MAXTRACES + 1];
        // the pane of the last screen drawing; the cursor readout maps the mouse through it
        private GraphPane m_ScreenPane;
        // a repaint is asked for and not yet done, so a run of AddPoint calls asks only once
        private bool m_bRepaintPending;
        /// <summary>
        /// The last readout built by OnMouseMove. It stays empty until the mouse first crosses the
        /// chart, and no readout is drawn while it is empty.
        /// </summary>
        private string m_strCursorText = string.Empty;

        private float m_fXAxisFrom = 0F;
        private float m_fXAxisTo = 10F;
        /// <summary>
        /// By default the Y axis runs from 10 at the top to -10 at the bottom.
        /// </summary>
        private float m_fYAxisFrom = 10F;
        private float m_fYAxisTo = -10F;
        private bool m_bXAxisLogScale = false;
        private bool m_bYAxisLogScale = false;
        private int m_nXLinMainDivisions = 10;
        private int m_nYLinMainDivisions = 5;
        private int m_nXLinSubDivisions = 4;
        private int m_nYLinSubDivisions = 4;
        private bool m_bXAxisShowSubDivisions = true;
        private bool m_bYAxisShowSubDivisions = true;
        private string m_strXAxisFormat = string.Empty;
        private string m_strYAxisFormat = string.Empty;
        private string m_strLabelX = string.Empty;
        private string m_strLabelY = string.Empty;

        private bool m_bGrid = true;
        private bool m_bSubGrid = false;
        private Color m_GridColor = Color.FromArgb(70, 70, 70);
        private Color m_SubGridLineColor = Color.FromArgb(30, 30, 30);
        private bool m_bShowZeroXLine = true;
        private bool m_bShowZeroYLine = true;
        private bool m_bShowYEnvelopeLine1 = false;
        private bool m_bShowYEnvelopeLine2 = false;
        private double m_dYEnvelopeLevel1 = 1.0;
        private double m_dYEnvelopeLevel2 = -1.0;
        private Color m_EnvelopeColor = Color.Yellow;
        private int m_nEnvelopeLineWidth = 1;
        private bool m_bConnectPointsFlag = true;
        private int m_nTraceWidth = 1;
        private dotShape m_DotShape = dotShape.Dot;
        private int m_nDotShapeExtraTraces = 20;
        private bool m_bSpectrumView = false;
        private Color m_LineColor = Color.Black;
        private Color m_LabelColor = Color.Black;
        private Color m_LabelTextColor = Color.Black;
        private Color m_GraphBackgroundColor = Color.Black;

        private string m_strHeaderText = string.Empty;
        private bool m_bShowHeader = true;
        private Font m_HeaderFont = Control.DefaultFont;
        private Color m_BackHeaderColor = SystemColors.AppWorkspace;
        private Color m_ForeHeaderColor = SystemColors.HighlightText;
        private bool m_bShowCursorValue = false;
        private Color m_CursorValueLabelColor = Color.Yellow;

        private ReportColorSetting m_ReportColorSetting = ReportColorSetting.ColorOnSelectedBackgroundColor;
        private Color m_BackgroundReportingColor = Color.White;
        private bool m_bReportGrid = false;
        private bool m_bReportSubGrid = false;
        private bool m_bFixedReportSize = false;
        private int m_nReportWidth = 600;
        private int m_nReportHeight = 400;
        /// <summary>
        /// While this is empty, GetRenderSize falls back to the client size.
        /// </summary>
        private Rectangle m_GraphRectangle = Rectangle.Empty;

        public XYGraphControl()
        {
            // With user paint and all painting in WM_PAINT, OnPaint draws everything. Double
            // buffering hides the flicker of rebuilding the pane on each paint, and ResizeRedraw
            // repaints on every resize.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            // Only slots 1..20 are filled. Every trace starts with an empty list and a palette
            // colour.
            for (int n = 1; n <= MAXTRACES; n++)
            {
                m_Traces[n] = new PointPairList();
                m_Pens[n] = s_Palette[(n - 1) % s_Palette.Length];
            }
        }

        #region Traces
        /// <summary>
        /// Adds a point to trace 1.
        /// </summary>
        public void AddPoint(float x, float y)
        {
            this.AddPoint(x, y, 1);
        }

        /// <summary>
        /// Adds a point to trace nTrace (1..20); other numbers are ignored.
        /// </summary>
        public void AddPoint(float x, float y, int nTrace)
        {
            // An out-of-range trace number returns before anything is stored, and no error is
            // raised.
            if (nTrace < 1 || nTrace > MAXTRACES)
                return;
            m_Traces[nTrace].Add(x, y);
            // Only the first point after a paint invalidates. OnPaint clears the flag, so a burst
            // of points between paints makes a single repaint request.
            if (!m_bRepaintPending)
            {
                m_bRepaintPending = true;
                this.Invalidate();
            }
        }

        public void ClearTrace(int nTrace)
        {
            if (nTrace < 1 || nTrace > MAXTRACES)
                return;
            m_Traces[nTrace].Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Clears the points of all traces.
        /// </summary>
        public void Reset()
        {
            // Pens and axis settings stay as they are; only the points are removed.
            for (int n = 1; n <= MAXTRACES; n++)
                m_Traces[n].Clear();
            this.Invalidate();
        }

        public void SetPen(int nTrace, Color aColor)
        {
            if (nTrace < 1 || nTrace > MAXTRACES)
                return;
            m_Pens[nTrace] = aColor;
            this.Invalidate();
        }

        /// <summary>
        /// The colour of trace nTrace; Color.Empty for a number outside 1..20.
        /// </summary>
        public Color GetPen(int nTrace)
        {
            if (nTrace < 1 || nTrace > MAXTRACES)
                return Color.Empty;
            return m_Pens[nTrace];
        }

        /// <summary>
        /// The points of trace nTrace as they are drawn.
        /// </summary>
        internal IPointList GetTrace(int nTrace)
        {
            return m_Traces[nTrace];
        }
        #endregion

        #region Axes
        public float XAxisFrom { get { return m_fXAxisFrom; } set { this.Set(ref m_fXAxisFrom, value); } }
        public float XAxisTo { get { return m_fXAxisTo; } set { this.Set(ref m_fXAxisTo, value); } }
        public float YAxisFrom { get { return m_fYAxisFrom; } set { this.Set(ref m_fYAxisFrom, value); } }
        public float YAxisTo { get { return m_fYAxisTo; } set { this.Set(ref m_fYAxisTo, value); } }
        public bool XAxisLogScale { get { return m_bXAxisLogScale; } set { this.Set(ref m_bXAxisLogScale, value); } }
        public bool YAxisLogScale { get { return m_bYAxisLogScale; } set { this.Set(ref m_bYAxisLogScale, value); } }
        public int XLinMainDivisions { get { return m_nXLinMainDivisions; } set { this.Set(ref m_nXLinMainDivisions, value); } }
        public int YLinMainDivisions { get { return m_nYLinMainDivisions; } set { this.Set(ref m_nYLinMainDivisions, value); } }
        public int XLinSubDivisions { get { return m_nXLinSubDivisions; } set { this.Set(ref m_nXLinSubDivisions, value); } }
        public int YLinSubDivisions { get { return m_nYLinSubDivisions; } set { this.Set(ref m_nYLinSubDivisions, value); } }
        public bool XAxisShowSubDivisions { get { return m_bXAxisShowSubDivisions; } set { this.Set(ref m_bXAxisShowSubDivisions, value); } }
        public bool YAxisShowSubDivisions { get { return m_bYAxisShowSubDivisions; } set { this.Set(ref m_bYAxisShowSubDivisions, value); } }
        /// <summary>
        /// A null format or label is stored as empty, so the length checks in OnMouseMove, Render
        /// and SetupAxis never see null.
        /// </summary>
        public string XAxisFormat { get { return m_strXAxisFormat; } set { this.Set(ref m_strXAxisFormat, value ?? string.Empty); } }
        public string YAxisFormat { get { return m_strYAxisFormat; } set { this.Set(ref m_strYAxisFormat, value ?? string.Empty); } }
        public string LabelX { get { return m_strLabelX; } set { this.Set(ref m_strLabelX, value ?? string.Empty); } }
        public string LabelY { get { return m_strLabelY; } set { this.Set(ref m_strLabelY, value ?? string.Empty); } }

        /// <summary>
        /// Maximum first: the X axis then runs from dXMin (left) to dXMax (right).
        /// </summary>
        public void DoXScale(float dXMax, float dXMin)
        {
            // Writes both fields and invalidates once, while a pair of property setters would
            // invalidate twice.
            m_fXAxisFrom = dXMin;
            m_fXAxisTo = dXMax;
            this.Invalidate();
        }

        /// <summary>
        /// Maximum first: the Y axis then runs from dYMax (top) to dYMin (bottom).
        /// </summary>
        public void DoYScale(float dYMax, float dYMin)
        {
            m_fYAxisFrom = dYMax;
            m_fYAxisTo = dYMin;
            this.Invalidate();
        }

        public void AutoScale()
        {
            this.AutoScaleX();
            this.AutoScaleY();
        }

        /// <summary>
        /// Fits the X axis to the stored points; without points nothing changes.
        /// </summary>
        public virtual void AutoScaleX()
        {
            double dMin, dMax;
            if (this.GetRange(true, out dMin, out dMax))
                this.DoXScale((float)dMax, (float)dMin);
        }

        public virtual void AutoScaleY()
        {
            double dMin, dMax;
            if (this.GetRange(false, out dMin, out dMax))
                this.DoYScale((float)dMax, (float)dMin);
        }

        /// <summary>
        /// Smallest and largest X or Y of all points; equal ends are widened by 1 each way.
        /// </summary>
        private bool GetRange(bool bX, out double dMin, out double dMax)
        {
            // Starting at the opposite extremes lets the first point set both ends. With no points
            // at all, dMin stays above dMax and the method returns false.
            dMin = double.MaxValue;
            dMax = double.MinValue;
            for (int n = 1; n <= MAXTRACES; n++)
            {
                foreach (PointPair p in m_Traces[n])
                {
                    double d = bX ? p.X : p.Y;
                    dMin = Math.Min(dMin, d);
                    dMax = Math.Max(dMax, d);
                }
            }
            if (dMin > dMax)
                return false;
            // Equal ends would give a zero span, so they are widened. For example, all points at y
            // = 3 give the range 2..4.
            if (dMin == dMax)
            {
                dMin -= 1;
                dMax += 1;
            }
            return true;
        }
        #endregion

        #region Look
        public bool Grid { get { return m_bGrid; } set { this.Set(ref m_bGrid, value); } }
        public bool SubGrid { get { return m_bSubGrid; } set { this.Set(ref m_bSubGrid, value); } }
        public Color GridColor { get { return m_GridColor; } set { this.Set(ref m_GridColor, value); } }
        public Color SubGridLineColor { get { return m_SubGridLineColor; } set { this.Set(ref m_SubGridLineColor, value); } }
        /// <summary>
        /// The vertical line at x = 0.
        /// </summary>
        public bool ShowZeroXLine { get { return m_bShowZeroXLine; } set { this.Set(ref m_bShowZeroXLine, value); } }
        /// <summary>
        /// The horizontal line at y = 0.
        /// </summary>
        public bool ShowZeroYLine { get { return m_bShowZeroYLine; } set { this.Set(ref m_bShowZeroYLine, value); } }
        public bool ShowYEnvelopeLine1 { get { return m_bShowYEnvelopeLine1; } set { this.Set(ref m_bShowYEnvelopeLine1, value); } }
        public bool ShowYEnvelopeLine2 { get { return m_bShowYEnvelopeLine2; } set { this.Set(ref m_bShowYEnvelopeLine2, value); } }
        public double YEnvelopeLevel1 { get { return m_dYEnvelopeLevel1; } set { this.Set(ref m_dYEnvelopeLevel1, value); } }
        public double YEnvelopeLevel2 { get { return m_dYEnvelopeLevel2; } set { this.Set(ref m_dYEnvelopeLevel2, value); } }
        public Color EnvelopeColor { get { return m_EnvelopeColor; } set { this.Set(ref m_EnvelopeColor, value); } }
        public int EnvelopeLineWidth { get { return m_nEnvelopeLineWidth; } set { this.Set(ref m_nEnvelopeLineWidth, value); } }
        public bool ConnectPointsFlag { get { return m_bConnectPointsFlag; } set { this.Set(ref m_bConnectPointsFlag, value); } }
        public int TraceWidth { get { return m_nTraceWidth; } set { this.Set(ref m_nTraceWidth, value); } }
        public dotShape DotShape { get { return m_DotShape; } set { this.Set(ref m_DotShape, value); } }
        /// <summary>
        /// Extra traces (2 and up) numbered up to this value get the dot shape; the others none.
        /// </summary>
        public int DotShapeExtraTraces { get { return m_nDotShapeExtraTraces; } set { this.Set(ref m_nDotShapeExtraTraces, value); } }
        /// <summary>
        /// Draws trace 1 as vertical bars.
        /// </summary>
        public bool SpectrumView { get { return m_bSpectrumView; } set { this.Set(ref m_bSpectrumView, value); } }
        /// <summary>
        /// Colour of the axes, their ticks and the frame.
        /// </summary>
        public Color LineColor { get { return m_LineColor; } set { this.Set(ref m_LineColor, value); } }
        /// <summary>
        /// Colour of the scale numbers.
        /// </summary>
        public Color LabelColor { get { return m_LabelColor; } set { this.Set(ref m_LabelColor, value); } }
        /// <summary>
        /// Colour of the axis titles.
        /// </summary>
        public Color LabelTextColor { get { return m_LabelTextColor; } set { this.Set(ref m_LabelTextColor, value); } }
        public Color GraphBackgroundColor { get { return m_GraphBackgroundColor; } set { this.Set(ref m_GraphBackgroundColor, value); } }

        public string HeaderText { get { return m_strHeaderText; } set { this.Set(ref m_strHeaderText, value ?? string.Empty); } }
        public bool ShowHeader { get { return m_bShowHeader; } set { this.Set(ref m_bShowHeader, value); } }
        public Font HeaderFont { get { return m_HeaderFont; } set { this.Set(ref m_HeaderFont, value ?? Control.DefaultFont); } }
        public Color BackHeaderColor { get { return m_BackHeaderColor; } set { this.Set(ref m_BackHeaderColor, value); } }
        public Color ForeHeaderColor { get { return m_ForeHeaderColor; } set { this.Set(ref m_ForeHeaderColor, value); } }
        /// <summary>
        /// Shows the value under the mouse in the top right corner of the graph.
        /// </summary>
        public bool ShowCursorValue { get { return m_bShowCursorValue; } set { this.Set(ref m_bShowCursorValue, value); } }
        public Color CursorValueLabelColor { get { return m_CursorValueLabelColor; } set { this.Set(ref m_CursorValueLabelColor, value); } }
        #endregion

        #region Report
        /// <summary>
        /// Look of GetBitmap(true): black on white, the screen colours on
        /// BackgroundReportingColor, or the screen look as is.
        /// </summary>
        public ReportColorSetting ReportColorSetting { get { return m_ReportColorSetting; } set { this.Set(ref m_ReportColorSetting, value); } }
        public Color BackgroundReportingColor { get { return m_BackgroundReportingColor; } set { this.Set(ref m_BackgroundReportingColor, value); } }
        public bool ReportGrid { get { return m_bReportGrid; } set { this.Set(ref m_bReportGrid, value); } }
        public bool ReportSubGrid { get { return m_bReportSubGrid; } set { this.Set(ref m_bReportSubGrid, value); } }
        public bool FixedReportSize { get { return m_bFixedReportSize; } set { this.Set(ref m_bFixedReportSize, value); } }
        public int ReportWidth { get { return m_nReportWidth; } set { this.Set(ref m_nReportWidth, value); } }
        public int ReportHeight { get { return m_nReportHeight; } set { this.Set(ref m_nReportHeight, value); } }
        #endregion

        #region Stored values
        /// <summary>
        /// Plain auto properties with no effect on drawing; only XValue and YValue are written in
        /// this class, by OnMouseMove.
        /// </summary>
        public string UserName { get; set; }
        public Point AbsolutePoint { get; set; }
        public int CurrentIndex { get; set; }
        public int NumberOfPoints { get; set; }
        public float XValue { get; set; }
        public float YValue { get; set; }
        #endregion

        #region Output
        /// <summary>
        /// The size GetBitmap renders at; the client size while it is empty.
        /// </summary>
        public Rectangle GraphRectangle { get { return m_GraphRectangle; } set { m_GraphRectangle = value; } }

        /// <summary>
        /// The output of this control always counts as a picture.
        /// </summary>
        public OfficeObjectType Type { get { return OfficeObjectType.Picture; } }

        /// <summary>
        /// The report size (fixed or the client size) in millimetres at the screen resolution.
        /// </summary>
        public SizeF SizeInMM
        {
            get
            {
                // Uses the report size, so FixedReportSize applies here even though the screen
                // shows the client size.
                Size size = this.GetRenderSize(true);
                // 25.4 millimetres per inch: 600 pixels at 96 dpi give 158.75 mm.
                using (Graphics g = this.CreateGraphics())
                    return new SizeF(size.Width * 25.4F / g.DpiX, size.Height * 25.4F / g.DpiY);
            }
        }

        /// <summary>
        /// The graph as it looks on screen, at the GraphRectangle size.
        /// </summary>
        public Bitmap GetBitmap()
        {
            return this.GetBitmap(false);
        }

        /// <summary>
        /// With bReport the graph gets the report look and size. Null when the size is empty.
        /// </summary>
        public Bitmap GetBitmap(bool bReport)
        {
            Size size = this.GetRenderSize(bReport);
            // A zero-sized control or report returns null rather than creating a bitmap with no
            // pixels.
            if (size.Width <= 0 || size.Height <= 0)
                return null;
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                this.Render(g, new RectangleF(PointF.Empty, size), bReport);
            return bitmap;
        }

        /// <summary>
        /// Draws the report look into the metafile; false if it cannot be drawn there.
        /// </summary>
        public bool RenderMetafile(RectangleF ImageRectangle, Metafile metafile)
        {
            // Any exception thrown while drawing into the metafile is turned into a false result.
            try
            {
                using (Graphics g = Graphics.FromImage(metafile))
                    this.Render(g, ImageRectangle, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void CopyToClipBoard()
        {
            Bitmap bitmap = this.GetBitmap(true);
            // Nothing is put on the clipboard when GetBitmap returns null.
            if (bitmap != null)
                Clipboard.SetImage(bitmap);
        }

        /// <summary>
        /// Writes the report picture as PNG.
        /// </summary>
        public void SaveToFile(string cFilename)
        {
            using (Bitmap bitmap = this.GetBitmap(true))
                bitmap.Save(cFilename, ImageFormat.Png);
        }

        private Size GetRenderSize(bool bReport)
        {
            // The fixed size applies only to report renders. The screen-look bitmap always takes
            // GraphRectangle or the client size.
            if (bReport && m_bFixedReportSize)
                return new Size(m_nReportWidth, m_nReportHeight);
            return m_GraphRectangle.IsEmpty ? this.ClientSize : m_GraphRectangle.Size;
        }
        #endregion

        #region Plumbing
        /// <summary>
        /// Copies of the context menu's items; a copy's click clicks the original.
        /// </summary>
        public ToolStripItem[] GetDynamicMenu()
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            // Without a context menu the result is an empty array, not null.
            if (this.ContextMenuStrip == null)
                return items.ToArray();
            foreach (ToolStripItem item in this.ContextMenuStrip.Items)
            {
                // Each lambda captures this per-item local, so every copy clicks its own original.
                ToolStripItem original = item;
                // Separators are copied as new separators. Every other item becomes a plain
                // ToolStripMenuItem with only its text, image and click taken from the original;
                // its other settings are not carried over.
                if (item is ToolStripSeparator)
                    items.Add(new ToolStripSeparator());
                else
                    items.Add(new ToolStripMenuItem(item.Text, item.Image, (s, e) => original.PerformClick()));
            }
            return items.ToArray();
        }

        public void UpdateDynamicMenuStatus()
        {
        }

        public void UpdateDynamicToolBarStatus()
        {
        }

        public void RefreshDrawing()
        {
            this.Invalidate();
        }

        public void PostLoad()
        {
            this.Invalidate();
        }

        private void Set<T>(ref T field, T value)
        {
            // Invalidates on every set, even when the value is unchanged.
            field = value;
            this.Invalidate();
        }
        #endregion

        #region Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            // The flag is cleared before drawing, so AddPoint calls made after this paint request
            // the next one.
            m_bRepaintPending = false;
            base.OnPaint(e);
            // Kept so OnMouseMove can map mouse positions through the pane that was just drawn.
            m_ScreenPane = this.Render(e.Graphics, this.ClientRectangle, false);
        }

        /// <summary>
        /// Reports the axis values under the mouse while it is over the graph.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Before the first paint there is no pane. One is rendered into a throwaway bitmap of
            // the control's size only to get the mapping.
            if (m_ScreenPane == null && this.Width > 0 && this.Height > 0)
            {
                using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                    m_ScreenPane = this.Render(g, this.ClientRectangle, false);
            }
            // Outside the chart area nothing is updated, so the last readout and the last XValue
            // and YValue stay.
            if (m_ScreenPane == null || !m_ScreenPane.Chart.Rect.Contains(e.Location))
                return;
            double x, y;
            // Maps the pixel position back through the pane's axes, which takes reversed and log
            // scales into account.
            m_ScreenPane.ReverseTransform(e.Location, out x, out y);
            this.XValue = (float)x;
            this.YValue = (float)y;
            // Without an axis format the readout shows three decimals in the current culture, so
            // 2.5 reads 2.500.
            string cX = x.ToString(m_strXAxisFormat.Length > 0 ? m_strXAxisFormat : "0.000");
            string cY = y.ToString(m_strYAxisFormat.Length > 0 ? m_strYAxisFormat : "0.000");
            m_strCursorText = string.Format("x = {0} y = {1}", cX, cY);
            // Repaints only when the readout is visible; the event fires either way.
            if (m_bShowCursorValue)
                this.Invalidate();
            OnCursorValueChanged?.Invoke(this, x, y, cX, cY);
        }

        /// <summary>
        /// Draws the header band and the graph into bounds; returns the pane drawn.
        /// </summary>
        private GraphPane Render(Graphics g, RectangleF bounds, bool bReport)
        {
            // Screen drawing always uses the AsIs look; only reports use ReportColorSetting.
            ReportColorSetting look = bReport ? m_ReportColorSetting : ReportColorSetting.AsIs;
            bool bBlack = look == ReportColorSetting.BlackOnWhite;
            float fHeader = 0;
            if (m_bShowHeader && m_strHeaderText.Length > 0)
            {
                // The band is one line of the header font plus 6 pixels. A hidden header or empty
                // text gives 0, and the graph then takes the whole height.
                fHeader = m_HeaderFont.GetHeight(g) + 6;
                using (Brush back = new SolidBrush(bBlack ? Color.White : m_BackHeaderColor))
                using (Brush fore = new SolidBrush(bBlack ? Color.Black : m_ForeHeaderColor))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                {
                    RectangleF band = new RectangleF(bounds.X, bounds.Y, bounds.Width, fHeader);
                    g.FillRectangle(back, band);
                    g.DrawString(m_strHeaderText, m_HeaderFont, fore, band, format);
                }
            }
            // The pane gets the space left below the band, at least 1 pixel high.
            GraphPane pane = this.BuildPane(new RectangleF(bounds.X, bounds.Y + fHeader, bounds.Width, Math.Max(1, bounds.Height - fHeader)), look);
            pane.Draw(g);
            // The readout is drawn only in renders that are not reports, never on the report look.
            if (!bReport && m_bShowCursorValue && m_strCursorText.Length > 0)
            {
                Rectangle chart = Rectangle.Round(pane.Chart.Rect);
                // Inset by 4 pixels so the text sits inside the chart frame at its top right.
                chart.Inflate(-4, -4);
                TextRenderer.DrawText(g, m_strCursorText, this.Font, chart, m_CursorValueLabelColor, TextFormatFlags.Right | TextFormatFlags.Top);
            }
            return pane;
        }

        private GraphPane BuildPane(RectangleF rect, ReportColorSetting look)
        {
            bool bBlack = look == ReportColorSetting.BlackOnWhite;
            bool bAsIs = look == ReportColorSetting.AsIs;
            // The grids follow Grid and SubGrid only in the AsIs look. Both report looks use
            // ReportGrid and ReportSubGrid instead.
            bool bGrid = bAsIs ? m_bGrid : m_bReportGrid;
            bool bSubGrid = bAsIs ? m_bSubGrid : m_bReportSubGrid;
            // BlackOnWhite makes everything white, with black lines and gray grids. AsIs uses the
            // control and graph colours. The remaining look keeps the screen line and grid colours
            // and puts BackgroundReportingColor behind both pane and chart.
            Color back = bBlack ? Color.White : (bAsIs ? this.BackColor : m_BackgroundReportingColor);
            Color chart = bBlack ? Color.White : (bAsIs ? m_GraphBackgroundColor : m_BackgroundReportingColor);
            Color line = bBlack ? Color.Black : m_LineColor;
            Color grid = bBlack ? Color.Gray : m_GridColor;

            GraphPane pane = new GraphPane(rect, string.Empty, m_strLabelX, m_strLabelY);
            // Fonts keep their set point size instead of growing and shrinking with the pane.
            pane.IsFontsScaled = false;
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.Margin.All = 6;
            pane.Fill = new Fill(back);
            pane.Chart.Fill = new Fill(chart);
            pane.Chart.Border.Color = line;

            // X passes From and then To, while Y passes To and then From, because YAxisTo is the
            // bottom. With the defaults the Y call gets -10 and 10 and is not reversed.
            this.SetupAxis(pane.XAxis, m_fXAxisFrom, m_fXAxisTo, m_bXAxisLogScale, m_nXLinMainDivisions, m_nXLinSubDivisions,
                m_bXAxisShowSubDivisions, m_strXAxisFormat, bGrid, bSubGrid, bBlack, line, grid);
            this.SetupAxis(pane.YAxis, m_fYAxisTo, m_fYAxisFrom, m_bYAxisLogScale, m_nYLinMainDivisions, m_nYLinSubDivisions,
                m_bYAxisShowSubDivisions, m_strYAxisFormat, bGrid, bSubGrid, bBlack, line, grid);

            // Draws a vertical line at x = 0 from chart fraction 0 to 1, so it spans the full
            // chart height, 2 wide, in the grid colour and behind the curves. A log axis has no
            // zero, so the line is left out there.
            if (m_bShowZeroXLine && !m_bXAxisLogScale)
                this.AddLine(pane, grid, 2, CoordType.XScaleYChartFraction, 0, 0, 0, 1).ZOrder = ZOrder.E_BehindCurves;
            // The horizontal counterpart, at y = 0 across the full chart width.
            if (m_bShowZeroYLine && !m_bYAxisLogScale)
                this.AddLine(pane, grid, 2, CoordType.XChartFractionYScale, 0, 0, 1, 0).ZOrder = ZOrder.E_BehindCurves;
            Color envelope = bBlack ? Color.Black : m_EnvelopeColor;
            if (m_bShowYEnvelopeLine1)
                this.AddLine(pane, envelope, m_nEnvelopeLineWidth, CoordType.XChartFractionYScale, 0, m_dYEnvelopeLevel1, 1, m_dYEnvelopeLevel1);
            if (m_bShowYEnvelopeLine2)
                this.AddLine(pane, envelope, m_nEnvelopeLineWidth, CoordType.XChartFractionYScale, 0, m_dYEnvelopeLevel2, 1, m_dYEnvelopeLevel2);

            for (int n = 1; n <= MAXTRACES; n++)
            {
                // An empty trace gets no curve at all.
                if (m_Traces[n].Count == 0)
                    continue;
                Color pen = bBlack ? Color.Black : m_Pens[n];
                // Spectrum view applies to trace 1 only. That trace is drawn as sticks and skips
                // the symbol settings below.
                if (n == 1 && m_bSpectrumView)
                {
                    pane.AddStick(string.Empty, m_Traces[n], pen).Line.Width = m_nTraceWidth;
                    continue;
                }
                // With the default DotShapeExtraTraces of 20, every trace gets the shape. At 3,
                // traces 4..20 draw no symbols.
                dotShape shape = (n == 1 || n <= m_nDotShapeExtraTraces) ? m_DotShape : dotShape.None;
                LineItem curve = pane.AddCurve(string.Empty, m_Traces[n], pen, SymbolOf(shape));
                // With ConnectPointsFlag off only the symbols remain. If the shape is also None,
                // the trace draws nothing.
                curve.Line.IsVisible = m_bConnectPointsFlag;
                curve.Line.Width = m_nTraceWidth;
                // Dot is a small filled circle of size 2. Circle, Plus and Cross are size 6 and
                // unfilled.
                curve.Symbol.Size = shape == dotShape.Dot ? 2 : 6;
                curve.Symbol.Fill = shape == dotShape.Dot ? new Fill(pen) : new Fill();
            }
            return pane;
        }

        /// <summary>
        /// A manual scale from the given ends: one main division is span / divisions (in decades
        /// on a log axis), and the axis runs reversed when from lies above to.
        /// </summary>
        private void SetupAxis(Axis axis, float fFrom, float fTo, bool bLog, int nDivisions, int nSubDivisions, bool bShowSub,
            string strFormat, bool bGrid, bool bSubGrid, bool bBlack, Color line, Color grid)
        {
            // Both ends go through Shortest, so -1.3F becomes -1.3 before min and max are taken.
            // The direction is kept apart, in IsReverse.
            double dMin = Math.Min(Shortest(fFrom), Shortest(fTo));
            double dMax = Math.Max(Shortest(fFrom), Shortest(fTo));
            // A log axis needs positive ends. A top at or below 0 becomes 1, and a bottom at or
            // below 0 becomes five decades below the top, so 0..100 is drawn as 0.001..100.
            if (bLog && dMax <= 0)
                dMax = 1;
            if (bLog && dMin <= 0)
                dMin = dMax * 1e-5;
            // A zero or inverted span is opened up: linear 3..3 becomes 3..4, and log 10..10
            // becomes 10..100.
            if (dMax <= dMin)
                dMax = bLog ? dMin * 10 : dMin + 1;

            axis.Type = bLog ? AxisType.Log : AxisType.Linear;
            Scale scale = axis.Scale;
            // With every auto flag off, ZedGraph does not choose its own range, steps or
            // magnitude, and the scale shows exactly the given ends.
            scale.MinAuto = scale.MaxAuto = scale.MajorStepAuto = scale.MinorStepAuto = scale.MagAuto = false;
            scale.Min = dMin;
            scale.Max = dMax;
            // Mag 0 keeps the labels as plain values, with no power-of-ten factor.
            scale.Mag = 0;
            scale.IsReverse = fFrom > fTo;
            // On a linear axis, -10..10 with 5 divisions gives a main step of 4, and 4
            // subdivisions give a minor step of 1. On a log axis the step is in decades, so
            // 0.001..100 with 5 divisions gives 1 decade.
            scale.MajorStep = (bLog ? Math.Log10(dMax / dMin) : dMax - dMin) / Math.Max(1, nDivisions);
            scale.MinorStep = scale.MajorStep / Math.Max(1, nSubDivisions);
            // Ticks start at the low end rather than at a multiple of the step. For example,
            // 0.5..10.5 with 5 divisions ticks at 0.5, 2.5, 4.5 and so on.
            if (!bLog)
                scale.BaseTic = dMin;
            if (strFormat.Length > 0)
            {
                scale.FormatAuto = false;
                scale.Format = strFormat;
            }
            else if (!bLog)
                scale.Format = "0." + new string('#', Math.Max(0, 2 - (int)Math.Floor(Math.Log10(scale.MajorStep))));
            scale.FontSpec.Size = 9;
            scale.FontSpec.FontColor = bBlack ? Color.Black : m_LabelColor;
            axis.Title.FontSpec.Size = 10;
            axis.Title.FontSpec.FontColor = bBlack ? Color.Black : m_LabelTextColor;
            axis.Color = line;
            axis.MajorTic.Color = line;
            axis.MinorTic.Color = line;
            // Turns every kind of minor tick mark, inside, outside and opposite, on or off
            // together.
            axis.MinorTic.IsAllTics = bShowSub;
            axis.MajorGrid.IsVisible = bGrid;
            axis.MajorGrid.Color = grid;
            // With no gap, the grid lines are drawn solid.
            axis.MajorGrid.DashOff = 0;
            axis.MinorGrid.IsVisible = bSubGrid;
            axis.MinorGrid.Color = bBlack ? Color.LightGray : m_SubGridLineColor;
            axis.MinorGrid.DashOff = 0;
        }

        private LineObj AddLine(GraphPane pane, Color color, int nWidth, CoordType frame, double x1, double y1, double x2, double y2)
        {
            LineObj lineObj = new LineObj(color, x1, y1, x2, y2);
            lineObj.Location.CoordinateFrame = frame;
            // The part of a line outside the chart rectangle, such as an envelope level beyond the
            // Y range, is cut off at its edge.
            lineObj.IsClippedToChartRect = true;
            lineObj.Line.Width = nWidth;
            pane.GraphObjList.Add(lineObj);
            return lineObj;
        }

        /// <summary>
        /// The float as the double of its shortest text, so -1.3F gives -1.3 and not -1.29999995.
        /// </summary>
        private static double Shortest(float f)
        {
            // "R" gives the shortest text that parses back to the same float. The invariant
            // culture is used on both sides, so a comma decimal separator cannot break the round
            // trip.
            return double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        private static SymbolType SymbolOf(dotShape shape)
        {
            switch (shape)
            {
                // Dot and Circle share the circle symbol; BuildPane tells them apart by size and
                // fill.
                case dotShape.Dot:
                case dotShape.Circle:
                    return SymbolType.Circle;
                case dotShape.Plus:
                    return SymbolType.Plus;
                case dotShape.Cross:
                    return SymbolType.XCross;
                default:
                    return SymbolType.None;
            }
        }
        #endregion
    }
}

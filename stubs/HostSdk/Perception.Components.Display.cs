// Stand-in for the host's SDK: the time display (the host's ActiveX time display program) with
// its object model (TimeView, TimeDisplayLib), the display component (Perception.Components),
// its helpers (Perception.UserKeys.DisplayHelper) and the wrapping control
// (Perception.Controls.PerceptionDisplay). Pages, panes, traces, cursors and markers hold their
// state for real; the drawing is a plain plot of the first page's traces with the cursors, and a
// left click (or drag) sets cursor 1, a right click cursor 2; a click on a trace's name makes it
// the active trace. Collections are 1-based. The display publishes its shown time range and cursor
// times as pool numbers (Display.<name>.View.StartTime, ...), and saves its traces and cursors
// through IPersistStreamInit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Common;
using Perception.Components;
using RecordingInterface;

namespace TimeView
{
    /// <summary>The display's view modes; the stand-in draws all alike, so they are one value.</summary>
    public enum AcquisitionView { enmAcquisitionNone, Trace = enmAcquisitionNone, Over = enmAcquisitionNone, avReview = enmAcquisitionNone, ViewAnalysis4 = enmAcquisitionNone, XYRecordingView }

    public enum ReviewModeType { None, enmReviewNone = None, Normal = None, Review = None, RealTime, SweepView, Triggered = SweepView, Interval = None }

    public enum ActionType { Autoscale, ACTION_YAUTO = Autoscale, atVertFit = Autoscale, ACTION_FREQUENCY_RESPONSE }

    /// <summary>The view a marker is shown in; the automatic view is the combined one.</summary>
    public enum DisplayModeType { tmPrimaryAndSecondaryDisplay, enmModeAuto = tmPrimaryAndSecondaryDisplay, tmPrimaryDisplay, enmModeManual = tmPrimaryDisplay }

    public enum MarkerDrawingType { mdtTimeMarker, mdtTraceMarker, LineLabelMarkerType }

    public enum LabelAlignment { laRight, laLeft }

    public enum TraceScaleType { Normal, PercentOffset }

    public interface IDView { }

    public interface IDCursor
    {
        double time { get; set; }
    }

    public interface IDCursors
    {
        int Count { get; }
        int ActiveIndex { get; set; }
        IDCursor this[int index] { get; }
    }

    public interface ISlopeCursor
    {
        uint Color { get; set; }
        bool Show { get; set; }
        void SetLocation(double x1, double y1, double x2, double y2);
    }

    public interface IDTrace
    {
        string Name { get; }
        DTraceProp TraceProp { get; }
        DisplayMarkers DisplayMarkers { get; }
        void Activate();
        void Delete();
    }

    public interface IDPane
    {
        DTraces Traces { get; }
    }

    public interface IDPage
    {
        DPanes Panes { get; }
        DisplayMarkers DisplayMarkers { get; }
    }

    /// <summary>A 1-based list of display items.</summary>
    public class DCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> Items = new List<T>();
        internal Action Changed;

        public int Count => Items.Count;
        public T this[int index] => index >= 1 && index <= Items.Count ? Items[index - 1] : default(T);
        public IEnumerator<T> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        internal void Remove(T item) { Items.Remove(item); Changed?.Invoke(); }
    }

    public delegate void CDCursorTimeChangedEventHandler(double time, CDCursor pThis);

    public delegate void CDCursorEndMovingEventHandler(CDCursor pThis);

    public class CDCursor : IDCursor
    {
        internal Action Changed;
        private double m_dTime;

        public double time
        {
            get { return m_dTime; }
            set { m_dTime = value; Changed?.Invoke(); }
        }

        /// <summary>Raised while the user moves the cursor (click or drag).</summary>
        public event CDCursorTimeChangedEventHandler TimeChanged;

        /// <summary>Raised when the user releases the cursor.</summary>
        public event CDCursorEndMovingEventHandler EndMoving;

        internal void OnTimeChanged() => TimeChanged?.Invoke(m_dTime, this);
        internal void OnEndMoving() => EndMoving?.Invoke(this);
    }

    /// <summary>A vertical (time) cursor.</summary>
    public class DCursor : CDCursor { }

    /// <summary>The two vertical cursors; ActiveIndex is the one a click moves first.</summary>
    public class DCursors : IDCursors
    {
        private readonly DCursor[] m_Cursors = { new DCursor(), new DCursor() };

        internal DCursors(Action changed) { foreach (DCursor c in m_Cursors) c.Changed = changed; }

        public int Count => m_Cursors.Length;
        public int ActiveIndex { get; set; } = 1;
        public DCursor this[int index] => m_Cursors[index - 1];
        /// <summary>The cursor ActiveIndex names.</summary>
        public DCursor ActiveItem => this[Math.Max(1, Math.Min(Count, ActiveIndex))];
        IDCursor IDCursors.this[int index] => this[index];
    }

    /// <summary>A horizontal cursor; Location is a fraction of the active trace's range, 0 at its top.</summary>
    public class DHorizontalCursor
    {
        internal Action Changed;
        private double m_dLocation = 0.5;

        public double Location
        {
            get { return m_dLocation; }
            set { m_dLocation = value; Changed?.Invoke(); }
        }
    }

    public class DHorizontalCursors
    {
        private readonly DHorizontalCursor[] m_Cursors = { new DHorizontalCursor { Location = 0.25 }, new DHorizontalCursor { Location = 0.75 } };
        private readonly Action m_Changed;
        private bool m_bVisible;

        internal DHorizontalCursors(Action changed) { m_Changed = changed; foreach (DHorizontalCursor c in m_Cursors) c.Changed = changed; }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; m_Changed?.Invoke(); }
        }
        public int ActiveIndex { get; set; } = 1;
        public DHorizontalCursor this[int index] => m_Cursors[index - 1];
    }

    /// <summary>A line from (time, fraction of range) to (time, fraction of range).</summary>
    public class SlopeCursor : ISlopeCursor
    {
        public uint Color { get; set; }
        public bool Show { get; set; }
        public double X1, Y1, X2, Y2;
        public void SetLocation(double x1, double y1, double x2, double y2) { X1 = x1; Y1 = y1; X2 = x2; Y2 = y2; }
    }

    public class DSlopeCursors
    {
        private readonly SlopeCursor[] m_Cursors = { new SlopeCursor(), new SlopeCursor(), new SlopeCursor() };

        public bool Visible { get; set; }
        public SlopeCursor this[int index] => m_Cursors[index - 1];
        internal IEnumerable<SlopeCursor> All => m_Cursors;
    }

    /// <summary>A label at a time (and value) on a page or a trace.</summary>
    public class DisplayMarker
    {
        internal DisplayMarkers Owner;
        private readonly Dictionary<DisplayModeType, Tuple<LabelAlignment, double, double>> m_Labels = new Dictionary<DisplayModeType, Tuple<LabelAlignment, double, double>>();

        public MarkerDrawingType DrawingType { get; set; }
        /// <summary>A time, or the pool name of a number holding the time.</summary>
        public object MarkerStartSourceX { get; set; }
        public object MarkerStartSourceY { get; set; }
        public string UnformattedText { get; set; } = "";
        public string Text => Perception.Common.Parser.ParseText(UnformattedText);
        public DisplayModeType Mode { get; internal set; }

        /// <summary>The marker's time: MarkerStartSourceX itself, or the value of the pool entry it names.</summary>
        public double Time
        {
            get
            {
                if (MarkerStartSourceX is string name)
                {
                    PoolEntries pool = new DataManager().PoolEntries;
                    object v = pool.EntryExists(name) ? pool[name].DataSource?.Value : null;
                    return v is double d ? d : double.NaN;
                }
                return MarkerStartSourceX is double t ? t : double.NaN;
            }
        }

        public void GetLabelPosition(DisplayModeType mode, out LabelAlignment alignment, out double x, out double y)
        {
            Tuple<LabelAlignment, double, double> p;
            if (!m_Labels.TryGetValue(mode, out p)) p = Tuple.Create(LabelAlignment.laRight, 0.0, 0.5);
            alignment = p.Item1; x = p.Item2; y = p.Item3;
        }

        public void SetLabelPosition(DisplayModeType mode, LabelAlignment alignment, double x, double y)
        {
            m_Labels[mode] = Tuple.Create(alignment, x, y);
            Owner?.Changed?.Invoke();
        }

        /// <summary>Removes the marker from its page or trace.</summary>
        public void Delete() => Owner?.Remove(this);
    }

    public class DisplayMarkers : DCollection<DisplayMarker>
    {
        public DisplayMarker AddMarker(DisplayModeType mode)
        {
            var m = new DisplayMarker { Owner = this, Mode = mode };
            Items.Add(m);
            Changed?.Invoke();
            return m;
        }
    }

    /// <summary>The properties of a trace: its pool source, colour and vertical range.</summary>
    public class DTraceProp
    {
        private double m_dFixedHigh = double.NaN, m_dFixedLow = double.NaN, m_dInputHigh = double.NaN, m_dInputLow = double.NaN;

        public string DataSourceName { get; set; } = "";

        /// <summary>The pool entry's data source (looked up at each call), or null.</summary>
        public IDataSrc DataSrc
        {
            get
            {
                PoolEntries pool = new DataManager().PoolEntries;
                return pool.EntryExists(DataSourceName) ? pool[DataSourceName].DataSource : null;
            }
        }

        public bool ShowZeroLine { get; set; }
        public uint PrimaryColor { get; set; } = (uint)ColorTranslator.ToOle(Color.Red);
        public bool OverridePrimaryColor { get; set; }
        public bool FixedScale { get; set; }
        public TraceScaleType ScaleType { get; set; }
        public DTrace ScaleTrace { get; set; }

        public void GetFixedRange(ref double high, ref double low) { high = m_dFixedHigh; low = m_dFixedLow; }
        public void SetFixedRange(double high, double low) { m_dFixedHigh = high; m_dFixedLow = low; }

        /// <summary>The range set by SetInputRange, else the data's minimum and maximum.</summary>
        public void GetInputRange(ref double high, ref double low)
        {
            if (!double.IsNaN(m_dInputHigh)) { high = m_dInputHigh; low = m_dInputLow; return; }
            var mm = new Perception.WavCalc.WavFastMinMax(DataSrc, double.MinValue, double.MaxValue);
            mm.Exec();
            mm.Result(out low, out high);
        }

        public void SetInputRange(double high, double low) { m_dInputHigh = high; m_dInputLow = low; }

        /// <summary>The shown range: the fixed range when FixedScale is set, else the input range.</summary>
        public void GetRange(out double min, out double max)
        {
            double high = double.NaN, low = double.NaN;
            if (FixedScale) GetFixedRange(ref high, ref low);
            if (double.IsNaN(high) || double.IsNaN(low)) GetInputRange(ref high, ref low);
            if (high == low) { high += 1; low -= 1; }
            min = low; max = high;
        }
    }

    /// <summary>A trace: a pool source drawn in a pane.</summary>
    public class DTrace : IDTrace
    {
        internal DPane Pane;

        /// <summary>The last part of the source name ("Formula.Signal" gives "Signal").</summary>
        public string Name
        {
            get
            {
                string n = TraceProp.DataSourceName ?? "";
                return n.Substring(n.LastIndexOf('.') + 1);
            }
        }

        public DTraceProp TraceProp { get; } = new DTraceProp();
        public DisplayMarkers DisplayMarkers { get; } = new DisplayMarkers();

        /// <summary>Makes this the display's active trace.</summary>
        public void Activate() => Pane?.Page?.Layout?.Owner?.SetActiveTrace(this);

        public void Delete()
        {
            DTimeDisplay owner = Pane?.Page?.Layout?.Owner;
            Pane?.Traces.Remove(this);
            Pane = null;
            owner?.TraceRemoved(this);
        }
    }

    public class DTraces : DCollection<DTrace> { }

    public class DPane : IDPane
    {
        internal DPage Page;
        public DTraces Traces { get; } = new DTraces();
    }

    public class DPanes : DCollection<DPane> { }

    public class DPage : IDPage
    {
        internal DLayout Layout;
        public DPanes Panes { get; } = new DPanes();
        public DisplayMarkers DisplayMarkers { get; } = new DisplayMarkers();

        public DPane AddPane()
        {
            var pane = new DPane { Page = this };
            pane.Traces.Changed = () => Layout?.Owner?.Refresh();
            Panes.Items.Add(pane);
            return pane;
        }

        /// <summary>Removes the page with its traces.</summary>
        public void Delete()
        {
            foreach (DPane pane in Panes) foreach (DTrace t in pane.Traces) t.Delete();
            Layout?.Pages.Remove(this);
        }
    }

    public class DPages : DCollection<DPage>
    {
        internal DLayout Layout;

        public DPage ActivePage => Count > 0 ? this[1] : null;

        /// <summary>Makes sure there is a first page with one pane.</summary>
        public void InitPages()
        {
            if (Count == 0) Add();
            if (this[1].Panes.Count == 0) this[1].AddPane();
        }

        internal DPage Add()
        {
            var page = new DPage { Layout = Layout };
            page.DisplayMarkers.Changed = Layout.Owner.Refresh;
            Items.Add(page);
            return page;
        }

        /// <summary>Adds the pool source as a trace in that page and pane, adding pages and panes up to them.</summary>
        internal DTrace AddTrace(int page, int pane, string dataSourceName)
        {
            InitPages();
            while (Count < page) Add();
            DPage pg = this[page];
            while (pg.Panes.Count < pane) pg.AddPane();
            var trace = new DTrace { Pane = pg.Panes[pane] };
            trace.DisplayMarkers.Changed = Layout.Owner.Refresh;
            trace.TraceProp.DataSourceName = dataSourceName;
            trace.Pane.Traces.Items.Add(trace);
            return trace;
        }
    }

    public class DPaneProp
    {
        /// <summary>The grid colour (OLE).</summary>
        public uint GridColor { get; set; } = (uint)ColorTranslator.ToOle(Color.FromArgb(64, 64, 64));
    }

    public class DLayoutProp
    {
        public DPaneProp PaneProp { get; } = new DPaneProp();
    }

    /// <summary>The display's layout: pages and the horizontal and slope cursors.</summary>
    public class DLayout
    {
        internal DTimeDisplay Owner;

        internal DLayout(DTimeDisplay owner)
        {
            Owner = owner;
            Pages = new DPages { Layout = this };
            Pages.Changed = owner.Refresh;
            Pages.InitPages();
            HorizontalCursors = new DHorizontalCursors(owner.Refresh);
        }

        public DPages Pages { get; }
        public DHorizontalCursors HorizontalCursors { get; }
        public DSlopeCursors SlopeCursors { get; } = new DSlopeCursors();
        public DLayoutProp LayoutProp { get; } = new DLayoutProp();
        public DCursors Cursors => Owner.Cursors;
        private int m_SweepID;

        /// <summary>The sweep shown in sweep view.</summary>
        public int SweepID
        {
            get { return m_SweepID; }
            set { m_SweepID = value; Owner.Refresh(); }
        }
    }

    /// <summary>The shown time range; until it is set, the traces' whole range (NaN without traces).</summary>
    public class DTimeController
    {
        internal Action Changed;
        internal Func<Tuple<double, double>> TracesRange;
        private double m_dStart = double.NaN, m_dEnd = double.NaN;

        public double StartTime { get { return double.IsNaN(m_dStart) && TracesRange != null ? TracesRange().Item1 : m_dStart; } set { m_dStart = value; Changed?.Invoke(); } }
        public double EndTime { get { return double.IsNaN(m_dEnd) && TracesRange != null ? TracesRange().Item2 : m_dEnd; } set { m_dEnd = value; Changed?.Invoke(); } }
    }
}

namespace TimeDisplayLib
{
    /// <summary>The display program's object interface.</summary>
    public interface ITimeDisplay
    {
        TimeView.DLayout Layout { get; }
    }
}

namespace AxTimeDisplayLib
{
    /// <summary>The display program's control as the display component hands it out (TimeDisplay).</summary>
    public interface AxTimeDisplay
    {
        TimeView.DTrace ActiveTrace { get; }
        void ConvertDisplayTimeToRelativeTraceTime(TimeView.DTrace trace, double displayTime, ref double relativeTime);
    }
}

namespace TimeView
{
    /// <summary>The display program's object: layout, cursors and the active trace.</summary>
    public class DTimeDisplay : TimeDisplayLib.ITimeDisplay, AxTimeDisplayLib.AxTimeDisplay, Perception.Interfaces.IPersistStreamInit
    {
        private readonly Action m_Refresh;
        private DTrace m_ActiveTrace;

        internal DTimeDisplay(Action refresh, Action activeTraceChanged)
        {
            m_Refresh = refresh;
            ActiveTraceChanged = activeTraceChanged;
            Cursors = new DCursors(refresh);
            CtlLayout = new DLayout(this);
            TimeController.Changed = refresh;
            TimeController.TracesRange = TracesRange;
        }

        /// <summary>The traces' whole range (first sweep start to last sweep end); NaN, NaN when empty.</summary>
        internal Tuple<double, double> TracesRange()
        {
            double t0 = double.MaxValue, t1 = double.MinValue;
            foreach (IDataSweeps s in AllTraces().Select(t => t.TraceProp.DataSrc?.Sweeps).Where(s => s != null && s.Count > 0))
            {
                t0 = Math.Min(t0, s.StartTime);
                t1 = Math.Max(t1, s.EndTime);
            }
            return t1 > t0 ? Tuple.Create(t0, t1) : Tuple.Create(double.NaN, double.NaN);
        }

        internal Action ActiveTraceChanged;
        internal void Refresh() => m_Refresh?.Invoke();

        public DLayout CtlLayout { get; }
        public DLayout Layout => CtlLayout;
        public DCursors Cursors { get; }
        public DTimeController TimeController { get; } = new DTimeController();
        public ReviewModeType ReviewType { get; set; }

        public DTrace ActiveTrace => m_ActiveTrace;

        /// <summary>Display time to time relative to the trace's recording: the same in the stand-in.</summary>
        public void ConvertDisplayTimeToRelativeTraceTime(DTrace trace, double displayTime, ref double relativeTime) { relativeTime = displayTime; }

        /// <summary>Time relative to the trace's recording to display time: the same in the stand-in.</summary>
        public void ConvertRelativeTraceTimeToDisplayTime(DTrace trace, double relativeTime, ref double displayTime) { displayTime = relativeTime; }

        /// <summary>The stand-in has no separate views: always null.</summary>
        public void GetView(DisplayModeType mode, out IDView view) { view = null; }

        /// <summary>The shown time range (start and end) of any view.</summary>
        public void GetViewTime(DisplayModeType mode, out double startTime, out double endTime)
        {
            startTime = TimeController.StartTime;
            endTime = TimeController.EndTime;
        }

        /// <summary>Saves the traces (page, pane, source, colour), the active trace and the cursor times as XML text.</summary>
        public void Save(System.Runtime.InteropServices.ComTypes.IStream pStm, bool fClearDirty)
        {
            var sb = new System.Text.StringBuilder();
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            for (int p = 1; p <= CtlLayout.Pages.Count; p++)
                for (int q = 1; q <= CtlLayout.Pages[p].Panes.Count; q++)
                    foreach (DTrace t in CtlLayout.Pages[p].Panes[q].Traces)
                        sb.AppendFormat(ci, "<Trace Page=\"{0}\" Pane=\"{1}\" Color=\"{2}\" Active=\"{3}\">{4}</Trace>", p, q, t.TraceProp.PrimaryColor, t == m_ActiveTrace ? 1 : 0, System.Security.SecurityElement.Escape(t.TraceProp.DataSourceName));
            for (int c = 1; c <= Cursors.Count; c++)
                sb.AppendFormat(ci, "<Cursor Index=\"{0}\">{1:R}</Cursor>", c, Cursors[c].time);
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(sb.ToString());
            pStm.Write(bytes, bytes.Length, IntPtr.Zero);
        }

        /// <summary>Replaces the traces and cursor times by those Save wrote.</summary>
        public void Load(System.Runtime.InteropServices.ComTypes.IStream pStm)
        {
            pStm.Stat(out System.Runtime.InteropServices.ComTypes.STATSTG stat, 0);
            var bytes = new byte[stat.cbSize];
            pStm.Read(bytes, bytes.Length, IntPtr.Zero);
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Display>" + System.Text.Encoding.Unicode.GetString(bytes) + "</Display>");
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            DPages pages = CtlLayout.Pages;
            while (pages.Count > 0) pages[1].Delete();
            pages.InitPages();
            DTrace active = null;
            foreach (System.Xml.XmlElement e in doc.DocumentElement.SelectNodes("Trace"))
            {
                DTrace trace = pages.AddTrace(int.Parse(e.GetAttribute("Page"), ci), int.Parse(e.GetAttribute("Pane"), ci), e.InnerText);
                trace.TraceProp.PrimaryColor = uint.Parse(e.GetAttribute("Color"), ci);
                if (e.GetAttribute("Active") == "1") active = trace;
            }
            foreach (System.Xml.XmlElement e in doc.DocumentElement.SelectNodes("Cursor"))
                Cursors[int.Parse(e.GetAttribute("Index"), ci)].time = double.Parse(e.InnerText, ci);
            SetActiveTrace(active ?? AllTraces().FirstOrDefault());
            Refresh();
        }

        internal void SetActiveTrace(DTrace trace)
        {
            if (m_ActiveTrace == trace) return;
            m_ActiveTrace = trace;
            ActiveTraceChanged?.Invoke();
            Refresh();
        }

        internal void TraceRemoved(DTrace trace)
        {
            if (m_ActiveTrace == trace) SetActiveTrace(AllTraces().LastOrDefault());
            Refresh();
        }

        internal IEnumerable<DTrace> AllTraces() => CtlLayout.Pages.SelectMany(p => p.Panes).SelectMany(p => p.Traces);
    }
}

namespace Perception.Components
{
    using TimeView;

    /// <summary>A display component registered with the host.</summary>
    public interface IDisplay : ISheetComponent { }

    /// <summary>Event data carrying one value.</summary>
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T data) { Data = data; }
        public T Data { get; }
    }

    /// <summary>The time display component: a plain plot of the first page with its cursors; a workbench keeps its name.</summary>
    public class Display : UserControl, IDisplay, System.Runtime.Serialization.ISerializable
    {
        private string m_strUserName = "";

        public Display()
        {
            TimeDisplay = new DTimeDisplay(() => { PublishPoolValues(); Invalidate(); }, () => ActiveTraceChanged?.Invoke(this, EventArgs.Empty));
            SetStyle(ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            TabStop = true;
            AllowDrop = true;
        }

        protected Display(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this() { UserName = info.GetString("UserName"); }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) => info.AddValue("UserName", UserName);

        /// <summary>Pool names dragged from the host's list become traces.</summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            if (e.Data.GetDataPresent(Perception.Common.DragDrop.DataSourceNamesFormat)) e.Effect = DragDropEffects.Copy;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var names = new List<string>();
            if (Perception.Common.DragDrop.GetDataSourceNames(e, names)) AddDataSources(names);
        }

        public event EventHandler ActiveTraceChanged;
        public event EventHandler UserNameChanged;
        public event EventHandler DeleteRequested;
        public event EventHandler ToolItemsUpdated;
        public event EventHandler RebuildDynamicMenuRequested;

        public DTimeDisplay TimeDisplay { get; }
        /// <summary>The display program's object (TimeDisplayLib.ITimeDisplay).</summary>
        public object ComInterface => TimeDisplay;

        public string UserName
        {
            get { return m_strUserName; }
            set { m_strUserName = value ?? ""; PublishPoolValues(); UserNameChanged?.Invoke(this, EventArgs.Empty); }
        }

        private static readonly string[] PoolValueNames = { "View.StartTime", "View.EndTime", "Cursor1.XPosition", "Cursor2.XPosition" };
        private Perception.UserVariables.NumericalDataSource[] m_PoolValues;
        private string m_strPoolPrefix;

        /// <summary>
        /// Publishes the shown time range and the cursor times as pool numbers
        /// Display.&lt;UserName, spaces as _&gt;.View.StartTime, .View.EndTime, .Cursor1.XPosition and
        /// .Cursor2.XPosition; a value is set (raising DataChanged) only when it changes.
        /// </summary>
        private void PublishPoolValues()
        {
            string prefix = "Display." + m_strUserName.Replace(' ', '_') + ".";
            if (prefix != m_strPoolPrefix)
            {
                RemovePoolValues();
                if (m_strUserName.Length == 0) return;
                m_strPoolPrefix = prefix;
                m_PoolValues = PoolValueNames.Select(n => Perception.UserVariables.UserDataSources.Instance.CreateNumber(prefix + n, n)).ToArray();
                foreach (var v in m_PoolValues) v.Units = "s";
            }
            if (m_PoolValues == null) return;
            double t0, t1;
            if (!TimeRange(out t0, out t1)) t0 = t1 = double.NaN;
            double[] values = { t0, t1, TimeDisplay.Cursors[1].time, TimeDisplay.Cursors[2].time };
            for (int i = 0; i < values.Length; i++)
                if (!m_PoolValues[i].Value.Equals(values[i])) m_PoolValues[i].Value = values[i];
        }

        private void RemovePoolValues()
        {
            if (m_PoolValues != null)
                foreach (var v in m_PoolValues) Perception.UserVariables.UserDataSources.Instance.RemoveDatasource(v);
            m_PoolValues = null;
            m_strPoolPrefix = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) RemovePoolValues();
            base.Dispose(disposing);
        }

        public bool IsActive { get; set; }
        public RestrictionsType Restrictions { get; set; }
        public AcquisitionView AcquisitionView { get; set; }
        public ReviewModeType ReviewType { get { return TimeDisplay.ReviewType; } set { TimeDisplay.ReviewType = value; } }
        public bool CursorWindowShowing { get; set; }
        public bool StatisticsWindowShowing { get; set; }
        public bool SingleView { get; set; }
        public bool AutoExpandOnRecordingFinished { get; set; }

        /// <summary>A Sweep view toggle (time view otherwise).</summary>
        public ToolStripItem[] GetDynamicMenu()
        {
            var item = new ToolStripMenuItem("Sweep &view") { Checked = ReviewType == ReviewModeType.SweepView };
            item.Click += (s, e) => { ReviewType = item.Checked ? ReviewModeType.None : ReviewModeType.SweepView; item.Checked = !item.Checked; Invalidate(); };
            return new ToolStripItem[] { item };
        }

        public ToolStripItem[] GetDynamicToolBar() => null;
        public void UpdateDynamicMenuStatus() { }
        public void UpdateDynamicToolBarStatus() { }
        public void PostLoad() { }

        /// <summary>Adds each pool source as a trace in the first pane of the first page.</summary>
        public void AddDataSources(List<string> names)
        {
            foreach (string n in names) Perception.UserKeys.DisplayHelper.AddTrace(this, 1, 1, n);
        }

        private DCursor m_MovingCursor;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Select();
            DTrace picked = TraceAtLabel(e.Location);
            if (picked != null)
            {
                picked.Activate();
                return;
            }
            int cursor = e.Button == MouseButtons.Right ? 2 : 1;
            if (!MoveCursor(cursor, e.X)) return;
            TimeDisplay.Cursors.ActiveIndex = cursor;
            m_MovingCursor = TimeDisplay.Cursors[cursor];
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_MovingCursor != null && e.Button != MouseButtons.None) MoveCursor(TimeDisplay.Cursors.ActiveIndex, e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DCursor cursor = m_MovingCursor;
            m_MovingCursor = null;
            cursor?.OnEndMoving();
        }

        /// <summary>Puts the cursor at the time under x and tells its listeners; false without a time range.</summary>
        private bool MoveCursor(int cursor, int x)
        {
            double t0, t1;
            if (!TimeRange(out t0, out t1) || Width < 2) return false;
            DCursor c = TimeDisplay.Cursors[cursor];
            c.time = t0 + (t1 - t0) * Math.Max(0, Math.Min(Width - 1, x)) / (Width - 1);
            c.OnTimeChanged();
            return true;
        }

        /// <summary>The trace whose name label (top left of its pane, as OnPaint draws it) is at p, or null.</summary>
        private DTrace TraceAtLabel(Point p)
        {
            DPage page = TimeDisplay.CtlLayout.Pages.ActivePage;
            if (page == null || page.Panes.Count == 0 || p.X > 150) return null;
            int h = Height / page.Panes.Count;
            for (int q = 1; q <= page.Panes.Count; q++)
            {
                int row = 0;
                foreach (DTrace trace in page.Panes[q].Traces)
                {
                    int top = (q - 1) * h + 4 + 14 * row++;
                    if (p.Y >= top && p.Y < top + 14) return trace;
                }
            }
            return null;
        }

        /// <summary>The shown time range: the controller's, else the traces' sweeps.</summary>
        private bool TimeRange(out double t0, out double t1)
        {
            t0 = TimeDisplay.TimeController.StartTime;
            t1 = TimeDisplay.TimeController.EndTime;
            if (!double.IsNaN(t0) && !double.IsNaN(t1) && t1 > t0) return true;
            Tuple<double, double> range = TimeDisplay.TracesRange();
            t0 = range.Item1;
            t1 = range.Item2;
            return t1 > t0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            DTimeController tc = TimeDisplay.TimeController;
            string mode = ReviewType == ReviewModeType.SweepView ? "Sweep view, sweep " + TimeDisplay.CtlLayout.SweepID
                : "Time view " + tc.StartTime.ToString("0.#####") + " .. " + tc.EndTime.ToString("0.#####") + " s, cursor " + TimeDisplay.Cursors.ActiveItem.time.ToString("0.#####") + " s";
            TextRenderer.DrawText(g, mode, Font, new Point(4, Height - 52), Color.White);
            DPage page = TimeDisplay.CtlLayout.Pages.ActivePage;
            double t0, t1;
            if (page == null || page.Panes.Count == 0 || !TimeRange(out t0, out t1))
            {
                g.DrawString(UserName + ": drop or add a trace", Font, Brushes.Gray, 4, 4);
                return;
            }
            Func<double, float> x = t => (float)((t - t0) / (t1 - t0) * (Width - 1));
            int h = Height / page.Panes.Count;
            for (int p = 1; p <= page.Panes.Count; p++)
            {
                int top = (p - 1) * h, row = 0;
                g.DrawRectangle(Pens.DimGray, 0, top, Width - 1, h - 1);
                foreach (DTrace trace in page.Panes[p].Traces)
                {
                    double min, max;
                    trace.TraceProp.GetRange(out min, out max);
                    Func<double, float> y = v => (float)(top + (max - v) / (max - min) * (h - 1));
                    var pen = new Pen(ColorTranslator.FromOle((int)trace.TraceProp.PrimaryColor));
                    if (trace.TraceProp.ShowZeroLine && min < 0 && max > 0) g.DrawLine(Pens.DimGray, 0, y(0), Width, y(0));
                    var proc = new Perception.WavCalc.DataSourceProcessor(trace.TraceProp.DataSrc, t0, t1);
                    while (proc.GetNextSegment())
                    {
                        var s = proc.Segment;
                        int step = Math.Max(1, s.Count / Math.Max(1, Width * 2));
                        var pts = new List<PointF>();
                        for (int i = 0; i < s.Count; i += step)
                            if (!double.IsNaN(s.Values[i])) pts.Add(new PointF(x(s.TimeAt(i)), y(s.Values[i])));
                        if (pts.Count > 1) g.DrawLines(pen, pts.ToArray());
                    }
                    string label = trace.Name + (trace == TimeDisplay.ActiveTrace ? " (active)" : "");
                    g.DrawString(label, Font, new SolidBrush(pen.Color), 4, top + 4 + 14 * row++);
                    foreach (DisplayMarker m in trace.DisplayMarkers.Concat(page.DisplayMarkers))
                        if (!double.IsNaN(m.Time)) g.DrawString("▼" + m.Text, Font, Brushes.Orange, x(m.Time), top + h / 2);
                    if (trace != TimeDisplay.ActiveTrace) continue;
                    if (TimeDisplay.CtlLayout.HorizontalCursors.Visible)
                        for (int c = 1; c <= 2; c++)
                            g.DrawLine(Pens.LightGreen, 0, top + (float)TimeDisplay.CtlLayout.HorizontalCursors[c].Location * (h - 1), Width, top + (float)TimeDisplay.CtlLayout.HorizontalCursors[c].Location * (h - 1));
                    if (TimeDisplay.CtlLayout.SlopeCursors.Visible)
                        foreach (SlopeCursor sc in TimeDisplay.CtlLayout.SlopeCursors.All.Where(c => c.Show))
                            g.DrawLine(Pens.Aqua, x(sc.X1), top + (float)sc.Y1 * (h - 1), x(sc.X2), top + (float)sc.Y2 * (h - 1));
                }
            }
            for (int c = 1; c <= 2; c++)
            {
                float cx = x(TimeDisplay.Cursors[c].time);
                g.DrawLine(c == 1 ? Pens.Yellow : Pens.Cyan, cx, 0, cx, Height);
                g.DrawString("C" + c + " " + TimeDisplay.Cursors[c].time.ToString("0.#####") + " s", Font, c == 1 ? Brushes.Yellow : Brushes.Cyan, cx + 2, Height - 16 * c);
            }
        }
    }
}

namespace Perception.UserKeys
{
    using Perception.Components;
    using TimeView;

    /// <summary>Helpers to set up a display's traces, panes and time range.</summary>
    public static class DisplayHelper
    {
        /// <summary>Removes all traces, pages and markers; one page with one pane stays.</summary>
        public static void ClearDisplay(Display display)
        {
            DPages pages = display.TimeDisplay.CtlLayout.Pages;
            while (pages.Count > 0) pages[1].Delete();
            pages.InitPages();
        }

        /// <summary>Adds a pane to the first page.</summary>
        public static void AddPane(Display display)
        {
            display.TimeDisplay.CtlLayout.Pages.InitPages();
            display.TimeDisplay.CtlLayout.Pages[1].AddPane();
            display.Invalidate();
        }

        /// <summary>Adds the pool source as a trace in that page and pane (created if missing) and makes it active.</summary>
        public static DTrace AddTrace(Display display, short page, short pane, string dataSourceName)
        {
            if (string.IsNullOrEmpty(dataSourceName)) return null;
            DTrace trace = display.TimeDisplay.CtlLayout.Pages.AddTrace(page, pane, dataSourceName);
            display.TimeDisplay.SetActiveTrace(trace);
            return trace;
        }

        /// <summary>Autoscale: every trace takes its data's range again.</summary>
        public static void DoAction(Display display, ActionType action)
        {
            if (action == ActionType.Autoscale)
                foreach (DTrace t in display.TimeDisplay.AllTraces()) t.TraceProp.SetInputRange(double.NaN, double.NaN);
            display.Invalidate();
        }

        public static void SetDisplayTime(Display display, double start, double end)
        {
            display.TimeDisplay.TimeController.StartTime = start;
            display.TimeDisplay.TimeController.EndTime = end;
            display.Invalidate();
        }

        /// <summary>All traces (List&lt;DTrace&gt;), or null when the display has none.</summary>
        public static void GetAllDisplayTraces(Display display, out object traces)
        {
            List<DTrace> list = display.TimeDisplay.AllTraces().ToList();
            traces = list.Count > 0 ? list : null;
        }

        /// <summary>The traces' source names (List&lt;string&gt;), or null when the display has none.</summary>
        public static void GetDisplayTraceNames(Display display, out object names)
        {
            List<string> list = display.TimeDisplay.AllTraces().Select(t => t.TraceProp.DataSourceName).ToList();
            names = list.Count > 0 ? list : null;
        }

        private static readonly Color[] TraceColors = { Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Orange, Color.White };

        /// <summary>Shows each source as a trace in its own pane, in colours of their own, and activates the first.</summary>
        public static void AutoConfigureDisplay(Display display, string[] dataSourceNames)
        {
            DPages pages = display.TimeDisplay.CtlLayout.Pages;
            pages.InitPages();
            DTrace first = null;
            int n = display.TimeDisplay.AllTraces().Count();
            foreach (string name in dataSourceNames)
            {
                if (string.IsNullOrEmpty(name)) continue;
                // The display's first trace takes the first pane; every other one a new pane.
                DTrace trace = pages.AddTrace(1, n == 0 ? 1 : pages[1].Panes.Count + 1, name);
                trace.TraceProp.PrimaryColor = (uint)ColorTranslator.ToOle(TraceColors[n++ % TraceColors.Length]);
                first = first ?? trace;
            }
            if (first != null) display.TimeDisplay.SetActiveTrace(first);
            display.TimeDisplay.Refresh();
        }

        public static Color GetDisplayBackgroundColor(Display display) => display.BackColor;

        public static Color GetTraceColor(DTrace trace) => ColorTranslator.FromOle((int)trace.TraceProp.PrimaryColor);

        /// <summary>The active trace's data source, or null.</summary>
        public static IDataSrc GetActiveDataSource(Display display) => display?.TimeDisplay.ActiveTrace?.TraceProp.DataSrc;

        /// <summary>The first trace with that name or source name, or null.</summary>
        public static DTrace GetDisplayTrace(Display display, string name)
        {
            return display.TimeDisplay.AllTraces().FirstOrDefault(t => t.Name == name || t.TraceProp.DataSourceName == name);
        }

        /// <summary>The registered display with that user name, or null.</summary>
        public static Display GetDisplayByUserName(string userName)
        {
            return ProgramProvider.Program?.ComponentManager.GetAllOfType<Display>().FirstOrDefault(d => d.UserName == userName);
        }
    }
}

namespace Perception.Controls
{
    using Perception.Components;
    using TimeView;

    /// <summary>A control hosting one time display (pDisplay), set up by the designer.</summary>
    public class PerceptionDisplay : UserControl
    {
        public PerceptionDisplay()
        {
            pDisplay = new Display { Dock = DockStyle.Fill };
            Controls.Add(pDisplay);
        }

        public Display pDisplay { get; }

        public string UserName { get { return pDisplay.UserName; } set { pDisplay.UserName = value; } }
        public AcquisitionView AcquisitionView { get { return pDisplay.AcquisitionView; } set { pDisplay.AcquisitionView = value; } }
        public ReviewModeType ReviewType { get { return pDisplay.ReviewType; } set { pDisplay.ReviewType = value; } }
        public bool CursorWindowShowing { get { return pDisplay.CursorWindowShowing; } set { pDisplay.CursorWindowShowing = value; } }
        public bool SingleView { get { return pDisplay.SingleView; } set { pDisplay.SingleView = value; } }
        public RestrictionsType Restrictions { get; set; }
    }
}

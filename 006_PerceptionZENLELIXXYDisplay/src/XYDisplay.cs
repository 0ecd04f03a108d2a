/*
 * Plots one data source's samples against another's, or a single source against time when no X
 * source is set, in a Windows Forms graph control. Property setters and pool-entry events do not
 * draw directly; they enable a 200 ms timer, and its tick calls UpdateDisplay and then runs
 * auto-scaling once after a source change. UpdateDisplay fetches both sources through
 * GetDataPoints, which joins continuous segments into one reduced double array, and pairs X and Y
 * samples by index after matching start times and sample intervals. DoYtDisplay reduces by control
 * width instead. Sources are looked up by name in a COM data manager pool, which is created in the
 * constructor and released in CleanUp on dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataSrcManager;
using RecordingInterface;
using Perception.WavCalc;

namespace Perception.ZENLELIX.XYDisplay
{
    /// <summary>
    /// XYDisplay.UserControl implements a plotting view for data-sources:
    /// one data-source against another, or amplitude over time when no
    /// X data-source is defined.
    /// Data-sources are taken from the data manager pool and can be dropped onto the control.
    ///</summary>


    public partial class XYDisplay : XYGraphControl
    {
        /// <summary>
        /// Sets the default time window to ±50000, replacing the field initializers, before the
        /// timer is built. If creating the data manager throws, m_Datamanager stays null. Pool
        /// lookups then return null and drop filtering returns an empty list, so the control shows
        /// nothing but stays usable.
        /// </summary>
        public XYDisplay():base()
        {
            m_dStart = -50000.0;
            m_dEnd = 50000.0;
            this.InitializeComponent();

            try
            {
                m_Datamanager = new DataSrcManager.DataManagerClass();
            }
            catch
            {
                m_Datamanager = null;
            }


        }

        #region Description In Property Window

        /// <summary>
        /// Lower bound of the window passed to GetDataPoints and used to clip the auto-scaled
        /// ranges. Start and end are not kept in order here; GetDataPoints and DoYtDisplay swap
        /// them when reversed. Setting a value only schedules a redraw on the next timer tick.
        /// </summary>
        [System.ComponentModel.Description("Start time")]
        [System.ComponentModel.Category("XY-Display")]
        public double StartTime
        {
            get { return (m_dStart); }
            set
            {
                m_dStart = value;
                UpdateDisplayRequest();
            }
        }

        [System.ComponentModel.Description("End time")]
        [System.ComponentModel.Category("XY-Display")]
        public double EndTime
        {
            get { return (m_dEnd); }
            set
            {
                m_dEnd = value;
                UpdateDisplayRequest();
            }
        }

        /// <summary>
        /// The setter re-resolves the pool entry even when the name is unchanged, and marks
        /// auto-scaling as due on the next tick. An empty or unknown name leaves m_XDS null, which
        /// switches UpdateDisplay to the Y-against-time display.
        /// </summary>
        [System.ComponentModel.Description("Data-source name X-axis")]
        [System.ComponentModel.Category("XY-Display")]
        public String XDataSourceName
        {
            get { return m_XDataSourceName; }
            set
            {
                m_XDataSourceName = value;
                SetXDS(m_XDataSourceName);
                m_bDoAutoScale = true;
                UpdateDisplayRequest();
            }
        }

        /// <summary>
        /// Used as the X label only in the Y-against-time display, with the Y source's XUnit
        /// appended in brackets when present.
        /// </summary>
        [System.ComponentModel.Description("X Axis Time Label")]
        [System.ComponentModel.Category("XY-Display")]
        public String XAxisTimeLabel
        {
            get { return m_strXaxisTimeLabel; }
            set
            {
                m_strXaxisTimeLabel = value;
                UpdateDisplayRequest();
            }
        }

        #endregion

        #region X/Y DataSource-Handling

        /// <summary>
        /// Unhooks the current X entry first, so a replaced entry no longer triggers redraws. If no
        /// pool entry is found, m_XDS becomes null and no events are hooked. The `as` cast also
        /// yields null when the entry's source is not an IDataSrc.
        /// </summary>
        public void SetXDS(string sXDataSourceName)
        {
            UnHookXPoolEntryEvents();
            m_XPoolEntry = GetPoolEntryFromPool(m_XDataSourceName);
            if (m_XPoolEntry == null)
            {
                m_XDS = null;
                return ;
            }
            m_XDS = m_XPoolEntry.DataSource as IDataSrc;
            HookXPoolEntryEvents();
        }

        /// <summary>
        /// Unlike the X side, a missing Y entry also calls Reset, because nothing can be plotted
        /// without a Y source.
        /// </summary>
        public void SetYDS(string sYDataSourceName)
        {
            UnHookYPoolEntryEvents();
            m_YPoolEntry = GetPoolEntryFromPool(m_YDataSourceName);
            if (m_YPoolEntry == null)
            {
                m_YDS = null;
                Reset();
                return ;
            }
            m_YDS = m_YPoolEntry.DataSource;
            HookYPoolEntryEvents();
        }


        /// <summary>
        /// Pool events can arrive on other threads. BeginInvoke queues this same handler on the UI
        /// thread without blocking the caller, and on re-entry InvokeRequired is false, so the
        /// redraw request is made there.
        /// </summary>
        private void UpdateDataEvent(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(UpdateDataEvent), new object[] { sender, e });
                return;
            }
            UpdateDisplayRequest();
        }

        /// <summary>
        /// Fires when the pool replaces the entry's source object. Setting the name to empty and
        /// then back makes the setter unhook, resolve again and rehook against the new object, and
        /// also flags auto-scaling.
        /// </summary>
        private void PoolEntryX_DataSourceChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DataSourceChangedEventHandler(PoolEntryX_DataSourceChanged));
                return;
            }
            String xds = m_XDataSourceName;
            XDataSourceName = "";
            XDataSourceName = xds;
        }

        /// <summary>
        /// The empty-string step is needed here because the Y setter ignores assignments of an
        /// unchanged name.
        /// </summary>
        private void PoolEntryY_DataSourceChanged()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DataSourceChangedEventHandler(PoolEntryY_DataSourceChanged));
                return;
            }
            String yds = m_YDataSourceName;
            YDataSourceName = "";
            YDataSourceName = yds;
        }

        /// <summary>
        /// Property changes, such as the PrimaryColor that UpdateDisplay reads, redraw through the
        /// same marshalled path as data events.
        /// </summary>
        private void PoolEntry_PropertiesChanged()
        {

            this.UpdateDataEvent(this, new EventArgs());
        }

        /// <summary>
        /// The added time range is not used; any new data triggers a full redraw.
        /// </summary>
        private void PoolEntry_DataAdded(double StartTime, double EndTime)
        {
            this.UpdateDataEvent(this, new EventArgs());
        }

        private void PoolEntry_DataChanged()
        {
            this.UpdateDataEvent(this, new EventArgs());
        }

        [System.ComponentModel.Description("Data-source name Y-axis")]
        [System.ComponentModel.Category("XY-Display")]
        public String YDataSourceName
        {
            get { return m_YDataSourceName; }
            set
            {
                // Reassigning the same name does nothing, so no events are re-hooked and no
                // auto-scale is flagged.
                if (m_YDataSourceName != value)
                {
                    m_YDataSourceName = value;
                    SetYDS(m_YDataSourceName);
                    m_bDoAutoScale = true;
                    UpdateDisplayRequest();
                }
            }
        }

        #endregion

        #region Autoscaling

        [System.ComponentModel.Description("Does auto-scaling when new data-source is entered")]
        [System.ComponentModel.Category("XY-Display")]
        public Boolean AutoScaling
        {
            // Read only in timer1_Tick. When false, a source change keeps the current axis
            // scaling.
            get { return m_bAutoScaling; }
            set { m_bAutoScaling = value; }
        }

        #endregion

        #region Layout

        /// <summary>
        /// When true, TraceColor is used even if the Y source has a PrimaryColor property.
        /// </summary>
        [System.ComponentModel.Description("Replace the trace color")]
        [System.ComponentModel.Category("XY-Layout")]
        public Boolean ReplaceTraceColor
        {
            get { return m_bReplaceTraceColor; }
            set
            {
                m_bReplaceTraceColor = value;
                UpdateDisplayRequest();
            }
        }

        [System.ComponentModel.Description("Trace color")]
        [System.ComponentModel.Category("XY-Layout")]
        public Color TraceColor
        {
            get { return m_TraceColor; }
            set
            {
                m_TraceColor = value;
                UpdateDisplayRequest();
            }
        }

        #endregion

        /// <summary>
        /// Checks EntryExists before indexing, so unknown names and a missing data manager both
        /// yield null.
        /// </summary>
        private IDataSrc GetDataSourceFromPool(String aDSName)
        {
            if (m_Datamanager == null)
            {
                return null;
            }
            if (m_Datamanager.PoolEntries.EntryExists(aDSName))
            {
                return m_Datamanager.PoolEntries[aDSName].DataSource ;
            }
            return null;
        }

        private PoolEntry GetPoolEntryFromPool(String aDSName)
        {
            if (m_Datamanager == null)
            {
                return null;
            }
            if (m_Datamanager.PoolEntries.EntryExists(aDSName))
            {
                return m_Datamanager.PoolEntries[aDSName];
            }
            return null;
        }


        /// <summary>
        /// Redraws on resize because DoYtDisplay derives its reduction factor from the client
        /// width.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
 	        base.OnSizeChanged(e);
            UpdateDisplayRequest();
        }

        /// <summary>
        /// Redraws are coalesced. Setting Enabled to true on a running WinForms timer does not
        /// restart it, so a burst of requests within the 200 ms interval causes one UpdateDisplay
        /// on the next tick. timer1 is null until InitializeComponent has run.
        /// </summary>
        public void UpdateDisplayRequest()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    UpdateDisplayRequest();
                });
                return;
            }

            if (timer1 != null)
            {
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// The finally block invalidates the control on every exit path, early returns included, so
        /// a partly built or cleared plot is still repainted.
        /// </summary>
        private void UpdateDisplay()
        {
            try
            {
                // With no Y source, only the pen colour is set; SetYDS has already called Reset
                // when the Y entry went missing.
                if (m_YDS == null)
                {
                    SetPen(1, m_TraceColor);
                    return;
                }
                if (m_bReplaceTraceColor)
                {
                    SetPen(1, m_TraceColor);
                }

                Reset();

                object aRawDataDS = null;
                double aStartDS = 0.0;
                double aSampleIntervalDS = 1.0;

                object aRawDataT = null;
                double aStartT = 0.0;
                double aSampleIntervalT = 1.0;

                double[] dDataDS;
                double[] dDataT;

                double aStart;
                double dDSEnd;
                double dDataTEnd;

                int iShiftA;
                int iShiftB;

                double dXResampleFactor = 1.0;
                double dYResampleFactor = 1.0;
                double dSampleRateEpsilon = 0.0;

                int iDSSampleCounter;
                int iTimeSampleCounter;

                int iCounter;

                int iXResamplingFactor;
                int iYResamplingFactor;

                float fX;
                float fY;

                int axx;
                int ayy;

                //Select Trace color
                if (m_bReplaceTraceColor)
                {
                    SetPen(1, m_TraceColor);
                }
                else
                {
                    // PrimaryColor is read as an OLE colour integer. If the value is not a boxed
                    // int, the cast throws and the fallback TraceColor is kept.
                    Color dscol = m_TraceColor;
                    if (m_YDS.Properties != null)
                    {
                        IProperty pcol = m_YDS.Properties["PrimaryColor"];
                        if (pcol != null)
                        {
                            if (pcol.Value != null)
                            {
                                try
                                {
                                    dscol = ColorTranslator.FromOle((int)pcol.Value);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    SetPen(1, dscol);
                }
                //Also do the display when the abcissa is not given.
                if (m_XDS == null)
                {
                    DoYtDisplay();
                    return;
                }


                //Get the samples from the X-datasource.
                GetDataPoints(m_XDS, m_dStart, m_dEnd, out aRawDataDS, out aStartDS, out aSampleIntervalDS);
                // No samples in the window for the X source, so nothing is plotted.
                if (aRawDataDS == null)
                {
                    return;
                }

                //Get the samples from the Y-datasource.
                GetDataPoints(m_YDS, m_dStart, m_dEnd, out aRawDataT, out aStartT, out aSampleIntervalT);
                if (aRawDataT == null)
                {
                    return;
                }

                //cast them to double arrays to access the data in the loop directly.
                dDataDS = aRawDataDS as double[];
                dDataT = aRawDataT as double[];


                //The ranges of dDataDS and dDataT are from aStartDS to aStartDS+(iDSSize*SampleIntervalDS) and from
                //aStartT to aStartT+(iTimeSize*SampleIntervalT).
                //The overlapping range starts at aStart.
                if (aStartDS < aStartT)
                {
                    aStart = aStartT;
                }
                else
                {
                    aStart = aStartDS;
                }


                dDSEnd = aStartDS + (dDataDS.Length - 1) * aSampleIntervalDS;
                dDataTEnd = aStartT + (dDataT.Length - 1) * aSampleIntervalT;

                //get the start positions which are the indices of the first sample in both data-structures.
                iShiftA = (int)System.Math.Round((aStart - aStartDS) / aSampleIntervalDS, 0);
                iShiftB = (int)System.Math.Round((aStart - aStartT) / aSampleIntervalT, 0);

                dXResampleFactor = 1;
                dYResampleFactor = 1;
                dSampleRateEpsilon = 0.0;

                // The source with the shorter interval is stepped by the ratio of intervals.
                // Example: X interval 0.004 and Y interval 0.001 give dYResampleFactor 4, so every
                // fourth Y sample is paired with each X sample. The epsilon is the distance of
                // that ratio from a whole number.
                if (aSampleIntervalDS > aSampleIntervalT)
                {
                    dYResampleFactor = aSampleIntervalDS / aSampleIntervalT;
                    dSampleRateEpsilon = System.Math.Abs(dYResampleFactor - System.Math.Round(dYResampleFactor, 0));
                }
                else if (aSampleIntervalDS < aSampleIntervalT)
                {
                    dXResampleFactor = aSampleIntervalT / aSampleIntervalDS;
                    dSampleRateEpsilon = System.Math.Abs(dXResampleFactor - System.Math.Round(dXResampleFactor, 0));
                }

                // Counts how many pairs each side can supply from its shift. Example: 1000 Y
                // samples, shift 0 and factor 4 give 1 + (int)(999 / 4) = 250, so the last index
                // used is 996.
                iDSSampleCounter = 1 + (int)((dDataDS.Length - iShiftA - 1) / dXResampleFactor);
                iTimeSampleCounter = 1 + (int)((dDataT.Length - iShiftB - 1) / dYResampleFactor);

                // A non-integer interval ratio, such as 2.5 (epsilon 0.5), cannot be paired by
                // index stepping, so nothing is plotted.
                if (dSampleRateEpsilon > 0.01)
                {
                    return;
                }

                // Taking the smaller count keeps both index sequences inside their arrays.
                if (iDSSampleCounter > iTimeSampleCounter)
                {
                    iCounter = iTimeSampleCounter;
                }
                else
                {
                    iCounter = iDSSampleCounter;
                }

                iXResamplingFactor = (int)System.Math.Round(dXResampleFactor, 0);
                iYResamplingFactor = (int)System.Math.Round(dYResampleFactor, 0);

                for (int i = 0; i < iCounter; i++)
                {
                    axx = iShiftA + (i * iXResamplingFactor);
                    ayy = iShiftB + (i * iYResamplingFactor);

                    fX = (float)dDataDS[axx];
                    fY = (float)dDataT[ayy];
                    AddPoint(fX, fY);
                }


                // The X label uses the X source's YUnit, because its amplitudes form the
                // horizontal axis.
                if (string.IsNullOrEmpty(m_XDS.YUnit))
                {
                    LabelX = m_XDS.Name;
                }
                else
                {
                    LabelX = m_XDS.Name + " [" + m_XDS.YUnit + "]";
                }

                if (string.IsNullOrEmpty(m_YDS.YUnit))
                {
                    LabelY = m_YDS.Name;
                }
                else
                {
                    LabelY = m_YDS.Name + " [" + m_YDS.YUnit + "]";
                }
            }
            finally
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Plots the Y source's values against their sample times. The window is first ordered,
        /// then clipped to the visible X axis range, so only visible data is fetched. Unlike
        /// GetDataPoints, every returned segment is drawn, continuous or not.
        /// </summary>
        private void DoYtDisplay()
        {
            if (m_YDS == null)
            {
                return;
            }
            //Display the yData-source against time
            if (string.IsNullOrEmpty(m_YDS.XUnit))
            {
                LabelX = m_strXaxisTimeLabel;
            }
            else
            {
                LabelX = m_strXaxisTimeLabel + " [" + m_YDS.XUnit + "]";
            }

            if (string.IsNullOrEmpty(m_YDS.YUnit))
            {
                LabelY = m_YDS.Name;
            }
            else
            {
                LabelY = m_YDS.Name + " [" + m_YDS.YUnit + "]";
            }

            //order the interval and clip it to the visible x-axis range.
            double a = m_dStart;
            double b = m_dEnd;
            if (a > b)
            {
                double h = a;
                a = b;
                b = h;
            }

            object aRawData;
            float xleft = XAxisFrom;
            float xright = XAxisTo;
            if (a < xleft) a = xleft;
            if (b > xright) b = xright;
            m_YDS.Data(a, b, out aRawData);

            if (aRawData == null)
            {
                return;
            }

            IDataSegments sigTrx = aRawData as IDataSegments;
            if (sigTrx == null)
            {
                return;
            }
            if (sigTrx.Count < 1)
            {
                return;
            }

            // Segments are indexed from 1 to Count. The total covers all segments and sets one
            // reduction factor for all of them.
            int isize = 0;
            for (int i = 1; i <= sigTrx.Count; i++)
            {
                isize = isize + sigTrx[i].NumberOfSamples;
            }

            int iWidth = this.ClientRectangle.Width;
            int iResamplingFactor = 1;

            // The factor is the integer number of samples per pixel. Example: 100000 samples in an
            // 800-pixel-wide control give 125. A zero width, as when the control is minimised,
            // leaves the factor at 1 and avoids division by zero.
            if (isize > iWidth)
            {
                if (iWidth != 0)
                {
                    iResamplingFactor = (int)(isize / iWidth);
                }
            }

            double dt;
            float fX;
            float fY;


            int j = 0;
            double aStart;
            double[,] dData2;
            double[] dData3;
            object aRawData3 = null;
            for (int i = 1; i <= sigTrx.Count; i++)
            {
                j = sigTrx[i].NumberOfSamples;
                dt = sigTrx[i].SampleInterval;
                aStart = sigTrx[i].StartTime;
                // Requests j / iResamplingFactor values at the chosen reduction factor. A reduced
                // result is read below as a two-dimensional array and an unreduced one as a plain
                // double[].
                sigTrx[i].Waveform(RecordingInterface.DataSourceResultType.WET_RAW_DATA, 1, j / iResamplingFactor, iResamplingFactor, ref aRawData3);
                if (aRawData3 != null)
                {
                    if (iResamplingFactor > 1)
                    {
                        // Each reduced value stands for iResamplingFactor samples, so consecutive
                        // points are spaced that many intervals apart.
                        dt = dt * iResamplingFactor;

                        dData2 = aRawData3 as double[,];

                        // The first and last rows of the first dimension are the two values per
                        // reduced point; the larger of the two is plotted.
                        int iFirstA = dData2.GetLowerBound(0);
                        int iSecondA = dData2.GetUpperBound(0);

                        int iFirstS = dData2.GetLowerBound(1);
                        long iSecondS = dData2.GetUpperBound(1) - iFirstS + 1;
                        for (int ia = 0; ia < iSecondS; ia++)
                        {
                            double dmin = dData2[iFirstA, ia + iFirstS];
                            double dmax = dData2[iSecondA, ia + iFirstS];
                            double d = dmax;
                            if (dmin > dmax)
                            {
                                d = dmin;
                            }
                            fY = (float)d;
                            fX = (float)(aStart + (ia * dt));
                            AddPoint(fX, fY);
                        }
                    }
                    else
                    {
                        dData3 = aRawData3 as double[];
                        if (dData3 != null)
                        {
                            if (dData3.Length >= 1)
                            {
                                for (int ia = 0; ia < dData3.Length; ia++)
                                {
                                    fY = (float)dData3[ia];
                                    fX = (float)(aStart + (ia * dt));
                                    AddPoint(fX, fY);
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fetches the window from a source and returns the data as one double[], with the first
        /// segment's start time and the effective sample interval. When there is no data, RawData
        /// stays null and both doubles stay NaN, which callers test through RawData. A reduced
        /// two-dimensional result is collapsed to one value per point by averaging its two rows.
        /// </summary>
        public void GetDataPoints(IDataSrc itfWaveDS,
                                  Double aStartTime,
                                  Double aEndTime,
                                  out Object RawData,
                                  out Double aStart,
                                  out Double dSampleInterval
                                  )
        {
            if (aStartTime > aEndTime)
            {
                double dt = aStartTime;
                aStartTime = aEndTime;
                aEndTime = dt;
            }

            //We want at most about 80'000 data-points
            int maximumNumberOfPoints = 80000;

            aStart = Double.NaN;
            RawData = null;
            dSampleInterval = Double.NaN;

            Object rawDataObject;
            itfWaveDS.Data(aStartTime, aEndTime, out rawDataObject);
            if (rawDataObject == null)
            {
                return;
            }
            IDataSegments sigTrx = rawDataObject as IDataSegments;
            if (sigTrx == null)
            {
                return;
            }
            if (sigTrx.Count < 1)
            {
                return;
            }

            int numberOfSamples = 0;
            int numberOfSegments = 0;


            // Only the leading run of continuous segments is used: the loop stops at the first
            // segment whose RelationToPrevious is not SegContinuous, and later segments are
            // ignored.
            for (int i = 1; i <= sigTrx.Count; i++)
            {
                if ((i > 1) && (sigTrx[i].RelationToPrevious != SegmentRelation.SegContinuous))
                {
                    break;
                }
                numberOfSamples = numberOfSamples + sigTrx[i].NumberOfSamples;
                numberOfSegments = i;
            }

            IDataSegment itt = sigTrx[1];

            int dataResamplingFactor = 1;
            // Integer division sets the factor. Example: 250000 samples give factor 3 (about 83333
            // points), while 150000 samples give factor 1, so up to about twice the limit can pass
            // unreduced.
            if (numberOfSamples > maximumNumberOfPoints)
            {
                dataResamplingFactor = (int)(numberOfSamples / maximumNumberOfPoints);
            }

            dSampleInterval = itt.SampleInterval;
            aStart = itt.StartTime;

            Object[] arrayOfseqRawData = new Object[numberOfSegments];
            int[] subSampling = new int[numberOfSegments];

            long totalSamples = 0;


            int rf;
            for (int i = 1; i <= numberOfSegments; i++)
            {
                rf = dataResamplingFactor;

                // Each segment may adjust the factor to a reduction it supports; the returned
                // interval is computed from the factor actually used.
                if (rf > 1)
                {
                    // A segment may change the requested factor to one it supports. The factor
                    // actually used is recorded per segment so the combining step below reads the
                    // matching array shape.
                    int rrf = dataResamplingFactor;
                    sigTrx[i].BestReductionFactor(ref rrf);
                    rf = rrf;
                }

                Object aRawData = null;

                int isize = sigTrx[i].NumberOfSamples;
                sigTrx[i].Waveform(RecordingInterface.DataSourceResultType.WET_RAW_DATA, 1, (isize / rf), rf, ref aRawData);

                arrayOfseqRawData[i - 1] = aRawData;

                // hl counts the values returned: the length of the second dimension for reduced
                // data, or the array length otherwise. The sum sizes the combined array.
                long hl;
                if (rf > 1)
                {
                    // The interval is overwritten for each reduced segment, so with several
                    // segments the last reduced segment's value is returned.
                    dSampleInterval = sigTrx[i].SampleInterval * rf;
                    double[,] dData2 = aRawData as double[,];
                    int iFirstS = dData2.GetLowerBound(1);
                    hl = dData2.GetUpperBound(1) - iFirstS + 1;
                }
                else
                {
                    hl = (aRawData as double[]).Length;
                }
                totalSamples = totalSamples + hl;
                subSampling[i - 1] = rf;
            }

            double[] rawData;
            long ii;

            // A single unreduced segment is returned as is; a null or empty array leaves RawData
            // null.
            if (numberOfSegments == 1)
            {
                if (subSampling[0] == 1)
                {
                    double[] dData = arrayOfseqRawData[0] as double[];
                    if (dData == null)
                    {
                        return;
                    }

                    if (dData.Length < 1)
                    {
                        return;
                    }
                    RawData = dData;
                }
                else
                {
                    dSampleInterval = sigTrx[1].SampleInterval * subSampling[0];
                    double[,] dData2 = arrayOfseqRawData[0] as double[,];

                    int iFirstA = dData2.GetLowerBound(0);
                    int iSecondA = dData2.GetUpperBound(0);

                    int iFirstS = dData2.GetLowerBound(1);
                    long iSecondS = dData2.GetUpperBound(1) - iFirstS + 1;
                    double[] rawDataR = new double[iSecondS];
                    for (int ia = 0; ia < iSecondS; ia++)
                    {
                        // Averages the two rows for each point. Example: values -1 and 3 give 1.
                        rawDataR[ia] = (dData2[iFirstA, ia + iFirstS] + dData2[iSecondA, ia + iFirstS]) / 2.0;
                    }

                    RawData = rawDataR;
                }
            }
            else
            {
                ii = 0;
                // Copies each segment's values one after another at offset ii, so the result is a
                // single continuous series starting at the first segment's StartTime.
                rawData = new double[totalSamples];

                for (int i = 0; i < numberOfSegments; i++)
                {
                    if (subSampling[i] == 1)
                    {
                        double[] dData = arrayOfseqRawData[i] as double[];

                        if (dData != null)
                        {
                            if (dData.Length >= 1)
                            {
                                for (int j = 0; j < dData.Length; j++)
                                {
                                    rawData[ii + j] = dData[j];
                                }
                                ii += dData.Length;
                            }
                        }
                    }
                    else
                    {
                        double[,] dData2 = arrayOfseqRawData[i] as double[,];

                        int iFirstA = dData2.GetLowerBound(0);
                        int iSecondA = dData2.GetUpperBound(0);

                        int iFirstS = dData2.GetLowerBound(1);
                        long iSecondS = dData2.GetUpperBound(1) - iFirstS + 1;
                        for (int ia = 0; ia < iSecondS; ia++)
                        {
                            double dmin = dData2[iFirstA, ia + iFirstS];
                            double dmax = dData2[iSecondA, ia + iFirstS];
                            rawData[ii + ia] = (dmin + dmax) / 2.0;
                        }
                        ii += iSecondS;
                    }
                }
                RawData = rawData;
            }

        }

        /// <summary>
        /// Keeps only dropped names that are WT_DOUBLE sources in the pool. With two or more, the
        /// first becomes X and the second Y, and any others are ignored. A single name goes to Y in
        /// SpectrumView; otherwise its drop position chooses the axis.
        /// </summary>
        private void XYDisplay_DragDrop(object sender, DragEventArgs e)
        {
            List<string> sDataSourceNames = new List<string>();
            if (Perception.Common.DragDrop.GetDataSourceNames(e, sDataSourceNames))
            {
                List<string> ws = GetDataSourceString(sDataSourceNames, DataSourceDataType.WT_DOUBLE);
                if (ws != null)
                {
                    if (ws.Count == 1)
                    {
                        if (this.SpectrumView)
                        {
                            YDataSourceName = ws[0];
                            return;
                        }
                        // e.X and e.Y are screen coordinates. After conversion to client
                        // coordinates, Y is flipped to count from the bottom, and a point right of
                        // the 45-degree line from the bottom-left corner selects X. Example: a
                        // drop at client (300, 250) in a 300-pixel-high control gives flipped Y
                        // 50, and 300 > 50 selects X.
                        Point p = new Point(e.X, e.Y);
                        Point pp = PointToClient(p);
                        pp.Y = this.ClientRectangle.Height - pp.Y;
                        if (pp.X > pp.Y)
                        {
                            XDataSourceName = ws[0];
                            return;
                        }
                        YDataSourceName = ws[0];
                        return;
                    }
                    else if (ws.Count > 1)
                    {
                        XDataSourceName = ws[0];
                        YDataSourceName = ws[1];
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the input order. Names missing from the pool or of another data type are dropped,
        /// and with no data manager the result is an empty list, not null.
        /// </summary>
        private List<string> GetDataSourceString(List<String> DataSourceNames, DataSourceDataType aType)
        {
            List<string> DataSourceStrings = new List<string>();
            if (m_Datamanager == null)
            {
                return DataSourceStrings;
            }
            IDataSrc dataSource = null;
            foreach (string s in DataSourceNames)
            {
                if (m_Datamanager.PoolEntries.EntryExists(s))
                {
                    m_Datamanager.PoolEntries.GetDataSource(s, ref dataSource);
                    if (dataSource != null)
                    {
                        if (dataSource.DataType == aType)
                        {
                            DataSourceStrings.Add(s);
                        }
                    }
                }
            }
            return DataSourceStrings;
        }

        /// <summary>
        /// Any drag is shown as a copy; names are only checked on drop.
        /// </summary>
        private void XYDisplay_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// The m_bDisposed guard makes repeated calls do nothing, so events are not unhooked twice
        /// and the COM object is not released twice. Exceptions from unhooking or releasing are
        /// swallowed, so the flag is still set.
        /// </summary>
        private void CleanUp()
        {
            if (m_bDisposed)
            {
                return;
            }
            try
            {
                if (m_XPoolEntry != null)
                {
                    UnHookXPoolEntryEvents();
                }
                if (m_YPoolEntry != null)
                {
                    UnHookYPoolEntryEvents();
                }
                if (m_Datamanager != null)
                {
                    // Releases this wrapper's reference to the COM data manager; the field is
                    // cleared so the wrapper is not used again.
                    Marshal.ReleaseComObject(m_Datamanager);
                    m_Datamanager = null;
                }
                m_XPoolEntry = null;
            }
            catch
            {
            }
            m_bDisposed = true;
        }


        /// <summary>
        /// Disabling first makes the timer act one-shot. A redraw request made during UpdateDisplay
        /// re-enables it for one more pass. The auto-scale flag is cleared after a single use even
        /// when AutoScaling is off, so later redraws keep the axes as they are.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            UpdateDisplay();

            if (m_bDoAutoScale)
            {
                if ((m_YDS == null) && (m_XDS == null))
                {
                    m_bDoAutoScale = false;
                    return;
                }

                if (m_bAutoScaling)
                {
                    this.AutoScale();
                }
                m_bDoAutoScale = false;
            }
        }

        /// <summary>
        /// With no X source, the X axis is time. Its range comes from Sweeps (NaN start becomes 0,
        /// NaN end 100) or else from the first segment's start to the last segment's end, clipped
        /// to StartTime and EndTime. With an X source, the range is the min and max of its values
        /// in the window. When no source applies or the min/max computation fails, the base scaling
        /// is used.
        /// </summary>
        public override void AutoScaleX()
        {
            double start = 0.0;
            double end = 10.0;
            if (m_XDS == null)
            {
                if (m_YDS != null)
                {
                    if (m_YDS.Sweeps != null)
                    {
                        start = m_YDS.Sweeps.StartTime;
                        if (double.IsNaN(start))
                            start = 0;
                        end = m_YDS.Sweeps.EndTime;
                        if (double.IsNaN(end))
                            end = 100.0;
                    }
                    else
                    {
                        object RawDataDS;
                        m_YDS.Data(double.MinValue, double.MaxValue, out RawDataDS);
                        if (RawDataDS != null)
                        {
                            IDataSegments sigseg = RawDataDS as IDataSegments;
                            if (sigseg != null)
                            {
                                if (sigseg.Count > 0)
                                {
                                    start = sigseg[1].StartTime;
                                    end = sigseg[sigseg.Count].EndTime;
                                }
                            }
                        }
                    }


                    if (StartTime > start)
                    {
                        start = StartTime;
                    }

                    if (EndTime < end)
                    {
                        end = EndTime;
                    }

                    // A log axis needs positive bounds. Example: start -5 with end 50 becomes
                    // 0.005, and an end of zero or below becomes 1.
                    if (XAxisLogScale)
                    {
                        if (start <= 0.0)
                        {
                            start = 0.0001 * System.Math.Abs(end);
                        }
                        if (end <= 0.0)
                        {
                            end = 1.0;
                        }
                    }

                    Double sm = start;
                    Double lm = end;
                    int div = this.XLinMainDivisions;
                    if (this.SetNiceScalingValues(ref sm, ref lm, ref div))
                    {
                        start = sm;
                        end = lm;
                        this.XLinMainDivisions = div;
                    }

                    // The upper bound is passed first, as in DoYScale below.
                    DoXScale((float)end, (float)start);

                    UpdateDisplay();

                    return;
                }
            }
            else
            {
                double rangeStart = Double.MinValue;
                double rangeEnd = Double.MaxValue;
                if (m_XDS != null)
                {
                    rangeStart = StartTime;
                    rangeEnd = EndTime;
                }
                WavFastMinMax minMax = new WavFastMinMax(m_XDS, rangeStart, rangeEnd);
                if (minMax.Exec() == WavCalcResult.WCR_SUCCEEDED)
                {
                    minMax.Result(out start, out end);

                    if (XAxisLogScale)
                    {
                        if (start <= 0.0)
                        {
                            start = 0.0001 * System.Math.Abs(end);
                        }
                        if (end <= 0.0)
                        {
                            end = 1.0;
                        }
                    }

                    double sm = start;
                    double lm = end;
                    if (Scaling.NormalizeRange(ref sm, ref lm))
                    {
                        start = sm;
                        end = lm; 
                    }

                    DoXScale((float)end, (float)start);

                    UpdateDisplay();
                    

                    return ;
                }
            }

            base.AutoScaleX();
        }

        /// <summary>
        /// Rounds the range to the first and last tick returned by NiceScale.Make, and sets the
        /// division count to the number of gaps between ticks. Example: ticks 0, 2, 4, 6, 8, 10
        /// give min 0, max 10 and 5 divisions. With fewer than two ticks, the inputs are left
        /// unchanged and false is returned.
        /// </summary>
        private bool SetNiceScalingValues(ref double dMinVal, ref double dMaxVal, ref int aMainDivisions)
        {
            int nFractionalDigits = 0;
            double[] a = NiceScale.Make(dMinVal, dMaxVal, 10, out nFractionalDigits);
            if (a.Length > 1)
            {
                dMinVal = a[0];
                dMaxVal = a[a.Length - 1];
                aMainDivisions = a.Length - 1;
                return (true);
            }

            return false;
        }

        /// <summary>
        /// The time window limits the Y range only when an X source exists; in the Y-against-time
        /// display, the min and max cover the whole source. On a log axis, the bounds are widened
        /// to whole powers of ten with one main division per decade.
        /// </summary>
        public override void AutoScaleY()
        {
            double to = 10.0;
            double from = 0.0;
            if (m_YDS != null)
            {
                double start = Double.MinValue;
                double end = Double.MaxValue;
                if (m_XDS != null)
                {
                    start = StartTime;
                    end = EndTime;
                }

                WavFastMinMax minMax = new WavFastMinMax(m_YDS, start, end);
                if (minMax.Exec() == WavCalcResult.WCR_SUCCEEDED)
                {
                    minMax.Result(out from, out to);

                    if (YAxisLogScale)
                    {
                        if (this.SpectrumView)
                        {
                            // A spectrum's minimum is often zero, so the smallest nonzero value is
                            // used instead. double.MaxValue means none was found, and the lower
                            // bound then falls back to zero.
                            from = GetMinPeak(m_YDS, start, end);
                            if (from == double.MaxValue)
                            {
                                from = 0.0;
                            }
                        }
                        
                        if (to <= 0.0)
                        {
                            to = 1.0;
                        }
                        // Example: to 350 gives exp = ceil(2.544) = 3, so the top becomes 1000. A
                        // from of 0.02 gives epx = -2, so the bottom becomes 0.01 and there are 5
                        // divisions.
                        int exp = (int)Math.Ceiling(Math.Log10(to));
                        to = System.Math.Pow(10.0, exp);

                        int epx;
                        if (from <= 0.0)
                        {
                            // A lower bound of zero or below is placed five decades under the top.
                            epx = exp - 5;
                            from = System.Math.Pow(10.0, epx);
                        }
                        else
                        {
                            epx = (int)System.Math.Floor(System.Math.Log10(from));
                            from = System.Math.Pow(10.0, epx);
                        }
                        if (to <= 0.0)
                        {
                            to = 1.0;
                            epx = 0;
                        }

                        this.YLinMainDivisions = exp - epx;
                    }
                    else
                    {
                        double sm = from;
                        double lm = to;
                        int divs = this.YLinMainDivisions;
                        if (this.SetNiceScalingValues(ref sm, ref lm, ref divs))
                        {
                            from = sm;
                            to = lm;
                            this.YLinMainDivisions = divs;
                        }
                    }

                    DoYScale((float)to, (float)from);

                    UpdateDisplay();

                    return;
                }
            }



            base.AutoScaleY();
        }

        /// <summary>
        /// Scans every sample in the window, segment by segment, and returns the smallest value
        /// that is not exactly zero; negative values count. If every sample is zero or there are
        /// none, double.MaxValue is returned.
        /// </summary>
        private double GetMinPeak(IDataSrc iDS, double dStart, double dEnd)
        {
            DataSourceProcessor dataProc = new DataSourceProcessor(iDS, dStart, dEnd);

            double dmin = double.MaxValue;
            while (dataProc.GetNextSegment())
            {
                SegmentProcessor segProc = dataProc.Segment;
                while (segProc.GetNextSample())
                {
                    double value = segProc.YValue;
                    if (value != 0.0 && value < dmin)
                    {
                        dmin = value;
                    }
                }
            }
            return dmin;
        }

        /// <summary>
        /// CleanUp runs whether or not disposing is true, before the designer components and the
        /// base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CleanUp();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 200 ms interval sets how long redraw requests are gathered before one UpdateDisplay.
        /// AllowDrop must be true for the DragOver and DragDrop handlers to be called.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // XYDisplay
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "XYDisplay";
            this.DragOver += new DragEventHandler(this.XYDisplay_DragOver);
            this.DragDrop += new DragEventHandler(this.XYDisplay_DragDrop);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Null X source means the Y-against-time display is used.
        /// </summary>
        private RecordingInterface.IDataSrc m_XDS;
        private DataSrcManager.PoolEntry m_XPoolEntry;

        private RecordingInterface.IDataSrc m_YDS;
        private DataSrcManager.PoolEntry m_YPoolEntry;

        private String m_XDataSourceName = "";
        private String m_YDataSourceName = "";

        /// <summary>
        /// These initial values are replaced by the constructor.
        /// </summary>
        private double m_dStart = -10000;
        private double m_dEnd = 10000;

        /// <summary>
        /// Set by the source-name setters and consumed by timer1_Tick after the next redraw.
        /// </summary>
        private Boolean m_bDoAutoScale = false;
        private Boolean m_bAutoScaling = true;

        private bool m_bReplaceTraceColor = false;
        private System.Drawing.Color m_TraceColor = System.Drawing.Color.Yellow;

        private bool m_bDisposed = false;

        private String m_strXaxisTimeLabel = "Time";

        /// <summary>
        /// Signature of the parameterless pool change handlers, used to queue them with
        /// BeginInvoke.
        /// </summary>
        private delegate void DataSourceChangedEventHandler();

        /// <summary>
        /// COM object created in the constructor; it is null if creation failed or after CleanUp.
        /// </summary>
        private DataSrcManager.DataManager m_Datamanager;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;

    }


}

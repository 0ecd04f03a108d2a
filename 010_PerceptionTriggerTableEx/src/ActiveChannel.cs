/*
 * Tracks one recording data source for a trigger table. It resolves the source's pool entry and,
 * through the source's "TimeMarksDS" property, a second pool entry that holds time marks. It then
 * reads those marks and reports each event mark and trigger to the parent reader through
 * FireTimeMarkerEvent, with its sweep bounds and UTC time of day. Change notifications from either
 * pool entry only set IsDirty, which callers read and clear to decide when to fetch again. The
 * constructor resolves both entries before hooking them, and Dispose unhooks both and drops every
 * reference.
 */
using System;
using Perception.Common;
using RecordingInterface;

namespace Perception.TriggerTableEx
{
    public partial class ActiveChannel : IDisposable
    {
        internal const int TEST_TRGS = 5;

        /// <summary>
        /// Set once by Dispose(bool), so any later call returns at once.
        /// </summary>
        private bool               m_bDisposed;
        /// <summary>
        /// Key into the data manager's pool entries, also exposed as PoolName.
        /// </summary>
        private string             m_strPoolName;
        /// <summary>
        /// Pool entry of m_DS. It stays null when m_DS is null or when no entry named m_strPoolName
        /// exists.
        /// </summary>
        private DataSrcManager.PoolEntry         m_DSPE;
        private IDataSrc           m_DS;           // DS that contains data.
        /// <summary>
        /// Data source of the time marks, taken from m_TimeMarksPE. It is null until GetTimeMarks
        /// finds the source named by the TimeMarksDS property.
        /// </summary>
        private IDataSrc           m_TimeMarks;
        private DataSrcManager.PoolEntry         m_TimeMarksPE;
        /// <summary>
        /// Set true in the constructor, so every successful GetTimeMarks also fetches the whole
        /// marker range at once.
        /// </summary>
        private bool               m_bFetchTimemarkers;
        /// <summary>
        /// Receives every reported marker through FireTimeMarkerEvent.
        /// </summary>
        private RecordingTriggerReaderEx m_Parent;
        /// <summary>
        /// Set by the pool-entry handlers when new data or markers arrive. Nothing in this class
        /// clears it, so the owner must reset it through IsDirty after refetching.
        /// </summary>
        private bool               m_bIsDirty = false;

        /// <summary>
        /// Order matters here: both pool entries are resolved before the hook calls. GetTimeMarks
        /// also fetches all markers during construction, so the parent may receive marker events
        /// before the constructor returns.
        /// </summary>
        public ActiveChannel(RecordingTriggerReaderEx aParent, IDataSrc aDS, string aPoolName)
        {
            m_Parent = aParent;
            m_bFetchTimemarkers = true;
            m_DS = aDS;
            m_strPoolName = aPoolName;

            GetDSPoolEntry();
            GetTimeMarks();
            HookToDSPE();
            HookToTimeMarksPE();
        }
  
        /// <summary>
        /// Runs only when Dispose was not called. It passes false, so pool entries are not touched
        /// during finalization.
        /// </summary>
        ~ActiveChannel()
        {
            Dispose(false);
        }

        public bool IsDirty
        {
            get { return m_bIsDirty; }
            set { m_bIsDirty = value; }
        }

        /// <summary>
        /// Leaves m_DSPE null when there is no data source or the pool has no entry under
        /// m_strPoolName. EntryExists is checked first, so the indexer is never asked for a missing
        /// name.
        /// </summary>
        void GetDSPoolEntry()
        {
            if (m_DS == null)
            {
                return;
            }

            if (DataManagerWrapper.DataManager.PoolEntries.EntryExists(m_strPoolName) == false)
            {
                return;
            }

            m_DSPE = DataManagerWrapper.DataManager.PoolEntries[m_strPoolName];
        }

        /// <summary>
        /// Handler for new data on the main source. It retries the time-mark lookup if no time-mark
        /// entry is held yet. Once a time-mark entry exists, it unhooks from the data entry and
        /// marks the channel dirty, after which dirty signals come from the time-mark handlers.
        /// </summary>
        void m_DSPE_DataAdded(double StartTime, double EndTime)
        {
            // Data has been added. Re-request time markers.
            // Since the data source is dirty, and this is a fetch all request, the time markers will have to
            // re-aquire state.

            if (m_TimeMarksPE == null)
            {
                GetTimeMarks();
            }

            if (m_TimeMarksPE != null)
            {
                UnHookFromDSPE();
                m_bIsDirty = true; 
            }

        }

        public string PoolName
        {
            get { return m_strPoolName; }
        }

        /// <summary>
        /// Both time-mark references are cleared first, so any early return leaves no time-mark
        /// source rather than a stale one. The lookup ends without a source when the property is
        /// missing, null, not a string or empty. Any exception is swallowed, leaving the fields as
        /// far as they had been set.
        /// </summary>
        void GetTimeMarks()
        {
            m_TimeMarks = null;
            m_TimeMarksPE = null;

            if (m_DS == null)
            {
                return;
            }

            try
            { 
                RecordingInterface.IProperty itfProp=null;
                if(!Perception.Common.DataSources.GetProperty(m_DS, "TimeMarksDS", ref itfProp))
                {
                    return;
                }

                if (itfProp == null)
                {
                    return;
                }

                string strDSName = itfProp.Value as string;
                if (string.IsNullOrEmpty(strDSName))
                {
                    return;
                }

                m_TimeMarksPE = DataManagerWrapper.DataManager.PoolEntries[strDSName];

                if (m_TimeMarksPE == null)
                {
                    return;
                }

                m_TimeMarks = m_TimeMarksPE.DataSource;

                if (m_bFetchTimemarkers)
                {
                    GetAllTimeMarkers();
                }

                HookToTimeMarksPE();

            }
            catch
            { 
                // don't need to do anything
            }

        }

        /// <summary>
        /// Both time-mark handlers only raise the dirty flag and fetch nothing. Markers are read
        /// again only when a caller acts on IsDirty.
        /// </summary>
        void TimeMarksPE_DataChanged()
        {
            // Data has been added. Re-request time markers.
            // Since the data source is dirty, and this is a fetch all request, the time markers will have to
            // re-aquire state.
            m_bIsDirty = true;
        }

        /// <summary>
        /// The StartTime and EndTime range is ignored: any added marker marks the whole channel
        /// dirty.
        /// </summary>
        void TimeMarksPE_TimeMarkersAdded(double StartTime, double EndTime)
        {
            // Data has been added. Re-request time markers.
            // Since the data source is dirty, and this is a fetch all request, the time markers will have to
            // re-aquire state.
            m_bIsDirty = true;
        }

        internal void GetAllTimeMarkers()
        {
            if (m_TimeMarks == null)
            {
                return;
            }

            // double.MinValue to double.MaxValue spans every time, so the source is asked for all
            // of its markers.
            GetTimeMarkers(double.MinValue, double.MaxValue);
        }

        /// <summary>
        /// Asks the time-mark source for markers between the two times and routes each one by type.
        /// When no source is held, it retries GetTimeMarks first. If that lookup succeeds,
        /// GetTimeMarks itself fetches the full range, and this call then goes on with the
        /// requested range.
        /// </summary>
        internal void GetTimeMarkers(double dStartTime, double dEndTime)
        {
            if (m_TimeMarks == null)
            {
                // Try to get one quickly.
                // (otherwise next time a fetch all time markers message comes in will be ages away)
                GetTimeMarks();
            }

            if (m_TimeMarks == null)
            { 
                return;
            }

            object that;

            // The result comes back as an object. Anything other than an ITimeMarks, including
            // null, yields no markers.
            m_TimeMarks.Data(dStartTime, dEndTime, out that);

            ITimeMarks marks = that as ITimeMarks;

            if (marks == null)
            {
                return;
            }

            if (marks.Count <= 0)
            {
                return;
            }

            // The collection is indexed from 1, hence marks[i + 1]; with a Count of 3 the loop
            // reads items 1, 2 and 3. Mark types other than event marks and the two trigger kinds
            // are skipped.
            for (int i = 0; i < marks.Count; i++)
            {
                ITimeMark itfMark = marks[i + 1];
                switch (itfMark.MarkType)
                {
                    case TimeMarkType.TimeMarkType_EventMark:
                        {
                            IEventMark itfEventMark = itfMark as IEventMark;
                            if (itfEventMark == null)
                            {
                                break;
                            }

                            Process(itfEventMark);
                            break;
                        }

                    case TimeMarkType.TimeMarkType_NormTrig:
                    case TimeMarkType.TimeMarkType_MultTrig:
                        {
                            ITrigger itfTrigger = itfMark as ITrigger;
                            if (itfTrigger == null)
                            {
                                break;
                            }

                            Process(itfTrigger);
                            break;
                        }
                }
            }


        }

        /// <summary>
        /// Turns an event mark into display text and reports it. Types with no case below become
        /// "Unknown", so an unlisted event type still produces a row.
        /// </summary>
        void Process(IEventMark itfEventMark)
        {
            string strText;

            switch (itfEventMark.EventType)
            {
                case EventMarkType.EventMarkType_RecordingStart:
                    {
                        strText = "Recording Start";
                        break;
                    }

                case EventMarkType.EventMarkType_RecordingEnd:
                    {
                        strText = "Recording End";
                        break;
                    }

                case EventMarkType.EventMarkType_SyncLost:
                    {
                        strText = "Sync Lost";
                        break;
                    }

                case EventMarkType.EventMarkType_SyncRecovered:
                    {
                        strText = "Sync Recovered";
                        break;
                    }

                case EventMarkType.EventMarkType_ChannelLinkLost:
                    {
                        strText = "Channel Link Lost";
                        break;
                    }

                case EventMarkType.EventMarkType_ChannelLinkRecovered:
                    {
                        strText = "Channel Link Recovered";
                        break;
                    }


                case EventMarkType.EventMarkType_ChannelLinkBad:
                    {
                        strText = "Channel Link Bad";
                        break;
                    }

                case EventMarkType.EventMarkType_RecorderMemTestFailed:
                    {
                        strText = "Recorder Mem Test Failed";
                        break;
                    }
                case EventMarkType.EventMarkType_RecordingSuspended:
                    {
                        strText = "Recording Suspended";
                        break;
                    }

                case EventMarkType.EventMarkType_RecordingPaused:
                    {
                        strText = "Recording Paused";
                        break;
                    }
                case EventMarkType.EventMarkType_ChannelOverload:
                    { 
                        strText = "Channel Overload";
                        break;
                    }
                case EventMarkType.EventMarkType_ChannelOverloadEnd:
                    {
                        strText = "Channel Overload End";
                        break;
                    }
                case EventMarkType.EventMarkType_InputFreqTooHigh:
                    {
                        strText = "Input Frequency Too High Start";
                        break;
                    }
                case EventMarkType.EventMarkType_InputFreqTooHighEnd:
                    {
                        strText = "Input Frequency Too High End";
                        break;
                    }
                case EventMarkType.EventMarkType_InputFreqTooLow:
                    {
                        strText = "Input Frequency Too Low Start";
                        break;
                    }
                case EventMarkType.EventMarkType_InputFreqTooLowEnd:
                    {
                        strText = "Input Frequency Too Low End";
                        break;
                    }
                case EventMarkType.EventMarkType_CycleDetectCyclesLost:
                    {
                        strText = "Cycle Detect Cycles Lost";
                        break;
                    }
                case EventMarkType.EventMarkType_CycleDetectCyclesRecovered:
                    {
                        strText = "Cycle Detect Cycles Recovered";
                        break;
                    }
                case EventMarkType.EventMarkType_CycleDetectCyclesOverLoad:
                    {
                        strText = "Cycle Detect Cycles OverLoad Start";
                        break;
                    }
                case EventMarkType.EventMarkType_CycleDetectCyclesOverLoadEnd:
                    {
                        strText = "Cycle Detect Cycles Overload End";
                        break;
                    }
                case EventMarkType.EventMarkType_SwTrigMissed:
                    {
                        strText = "Software Trigger Missed";
                        break;
                    }
                case EventMarkType.EventMarkType_TimeJumpGapStart:
                    {
                        strText = "Time Jump Gap Start";
                        break;
                    }
                case EventMarkType.EventMarkType_TimeJumpGapEnd:
                    {
                        strText = "Time Jump Gap End";
                        break;
                    }
                case EventMarkType.EventMarkType_TimeJumpOverlapStart:
                    {
                        strText = "Time Jump Overlap Start";
                        break;
                    }
                case EventMarkType.EventMarkType_TimeJumpOverlapEnd:
                    {
                        strText = "Time Jump Overlap End";
                        break;
                    }
                case EventMarkType.EventMarkType_TimeJumpDuringSweep:
                    {
                        strText = "Time Jump During Sweep";
                        break;
                    }
                case EventMarkType.EventMarkType_PTPSyncMasterInfo:
                    {
                        strText = "PTP SyncMaster Info";
                        break;
                    }
                case EventMarkType.EventMarkType_PTPSyncMasterChanged:
                    {
                        strText = "PTP SyncMaster Changed";
                        break;
                    }
                case EventMarkType.EventMarkType_AngleOverLoad:
                    {
                        strText = "Angle OverLoad Start";
                        break;
                    }
                case EventMarkType.EventMarkType_AngleOverLoadEnd:
                    {
                        strText = "Angle OverLoad End";
                        break;
                    }
                case EventMarkType.EventMarkType_NoRefPulse:
                    {
                        strText = "No Reference Pulse Start";
                        break;
                    }
                case EventMarkType.EventMarkType_NoRefPulseEnd:
                    {
                        strText = "No Reference Pulse End";
                        break;
                    }
                case EventMarkType.EventMarkType_PTPSyncNoAccurateMaster:
                    {
                        strText = "PTP Sync No Accurate Master";
                        break;
                    }
                case EventMarkType.EventMarkType_GPSSatellitesLost:
                    {
                        strText = "GPS Satellites Lost";
                        break;
                    }
                case EventMarkType.EventMarkType_GPSSatellitesRestored:
                    {
                        strText = "GPS Satellites Restored";
                        break;
                    }
                case EventMarkType.EventMarkType_PTPSyncNoGMR1000:
                    {
                        strText = "PTP Sync No GMR 1000";
                        break;
                    }
                case EventMarkType.EventMarkType_PTPSyncNoOTMC100:
                    {
                        strText = "PTP Sync No OTMC 100";
                        break;
                    }
                case EventMarkType.EventMarkType_SweepTruncatedTimeJump:
                    {
                        strText = "Sweep truncated due to suspend";
                        break;
                    }

                default:
                    {
                        strText = "Unknown";
                        break;
                    }
            }

            // The time of day stays 0:0:0 when there is no time-mark source or when the source
            // reports that its time is not UTC.
            int nHours = 0;
            int nMinutes = 0;
            double dSeconds = 0;
            bool bUTC = false;

            if (m_TimeMarks != null)
            {
                m_TimeMarks.GetUTCTime(out nHours, out nMinutes, out dSeconds, out bUTC);
                if (bUTC == false)
                {
                    nHours = 0;
                    nMinutes = 0;
                    dSeconds = 0;
                }
            }
            double dStart = double.NaN, dEnd = double.NaN;
            // The sweep bounds stay NaN when the mark lies in no sweep of m_DS. The parent then
            // receives the event description as the text and the event's own info after it.
            GetSweepNumberAndStartandEndTimes(itfEventMark.Time, m_DS, out dStart, out dEnd);

            // Add to Trigger View
            m_Parent.FireTimeMarkerEvent(this, nHours, nMinutes, dSeconds,
                                            itfEventMark.Time, dStart, dEnd,                                             
                                            itfEventMark.MarkType, strText, 
                                            itfEventMark.EventInfo);
        }

        /// <summary>
        /// Returns only the sweep number and discards the bounds.
        /// </summary>
        internal static int GetSweepNumber(double dTime, IDataSrc iDS)
        {
            double dStartTime, dEndTime;
            return GetSweepNumberAndStartandEndTimes(dTime, iDS, out dStartTime, out dEndTime);
        }

        /// <summary>
        /// Finds the 1-based sweep whose closed interval from StartTime to EndTime contains dTime,
        /// using a binary search that assumes sweeps are sorted by StartTime and do not overlap.
        /// Only digital and hybrid recordings are searched; other types and a null source return
        /// -1. The bounds stay NaN unless a sweep is found.
        /// </summary>
        internal static int GetSweepNumberAndStartandEndTimes(double dTime, IDataSrc iDS, out double dStartTime, out double dEndTime)
        {
            dStartTime = double.NaN;
            dEndTime = double.NaN;
            // Find Sweep
            if (iDS != null)
            {
                if (iDS.DataType == DataSourceDataType.DataSourceDataType_DigitalRecording ||
                    iDS.DataType == DataSourceDataType.DataSourceDataType_HybridRecording)
                {

                    // Sweeps id's are 1 based.
                    int maxSweeps = iDS.Sweeps.Count;
                    int imin = 1;
                    int imax = maxSweeps;

                    // Binary search
                    while (imin <= imax)
                    {
                        // Example with sweeps 1:[0,1], 2:[2,3] and 3:[4,5]. For dTime 2.5, the
                        // first midpoint is sweep 2, which contains it, so the method returns 2
                        // with bounds 2 and 3. For dTime 1.5, the search narrows to sweep 1 and
                        // finds 1.5 past its end; imin becomes 2, above imax 1, so the loop ends.
                        int imid = (imin + imax) / 2;
                        if ((iDS.Sweeps[imid].StartTime <= dTime) && (dTime <= iDS.Sweeps[imid].EndTime))
                        {
                            dStartTime = iDS.Sweeps[imid].StartTime;
                            dEndTime = iDS.Sweeps[imid].EndTime;
                            return imid;
                        }
                        else
                        {
                            if (iDS.Sweeps[imid].StartTime > dTime)
                            {
                                imax = imid - 1;
                            }
                            else
                            {
                                imin = imid + 1;
                            }
                        }
                    }

                    // Fallbacks after a miss: no sweeps gives -1. A time of exactly 0 is assigned
                    // to sweep 1 with its bounds, even when sweep 1 does not contain it. Any other
                    // miss gives -1.
                    if (maxSweeps == 0)
                        return -1;

                    if (dTime == 0)
                    {
                        if (maxSweeps > 0)
                        {
                            dStartTime = iDS.Sweeps[1].StartTime;
                            dEndTime = iDS.Sweeps[1].EndTime;
                        }
                        return 1;
                    }
                    return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reports a trigger mark. Line breaks in the trigger name become semicolons, and a null or
        /// empty name leaves the text empty. The trigger source maps to a label, with unmapped
        /// sources shown as "Unknown Source".
        /// </summary>
        void Process(ITrigger aTrigger)
        {
            string strText = "";

            bool bUTC = false;

            if (!string.IsNullOrEmpty(aTrigger.Name))
                strText = aTrigger.Name.Replace('\n', ';');

            string strTriggerType;
            switch (aTrigger.TriggerSource)
            {
                case TriggerSourceInfo.TriggerSourceInfo_Auto:
                    {
                        strTriggerType = "Auto Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_Bus:
                    {
                        strTriggerType = "Bus Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_Channel:
                    {
                        strTriggerType = "Channel Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_Display:
                    {
                        strTriggerType = "Display Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_External:
                    {
                        strTriggerType = "External Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_Manual:
                    {
                        strTriggerType = "Manual Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_NoData:
                    {
                        strTriggerType = "No Data";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_None:
                    {
                        strTriggerType = "No Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_UnKnown:
                    {
                        strTriggerType = "Unknown Source";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_Mask:
                    {
                        strTriggerType = "Mask Trigger";
                        break;
                    }

                case TriggerSourceInfo.TriggerSourceInfo_MyChannel:
                    {
                        strTriggerType = "MyChannel Trigger";
                        break;
                    }

                default:
                    {
                        strTriggerType = "Unknown Source";
                        break;
                    }
            }

            double dStart = double.NaN, dEnd = double.NaN;
            GetSweepNumberAndStartandEndTimes(aTrigger.Time, m_DS, out dStart, out dEnd);

            // UTC handling matches the event-mark path. Unlike event marks, the trigger-type label
            // is passed in the text position and the trigger name in the info position.
            int hours = 0, minutes = 0;
            double seconds = 0;
            if (m_TimeMarks != null)
            {
                m_TimeMarks.GetUTCTime(out hours, out minutes, out seconds, out bUTC);
                if (bUTC == false)
                {
                    hours = 0;
                    minutes = 0;
                    seconds = 0;
                }
            }

            // Add to Trigger View
            m_Parent.FireTimeMarkerEvent(this, hours, minutes, seconds,
                                            aTrigger.Time, dStart, dEnd, aTrigger.MarkType,
                                            strTriggerType, strText);


        }
        /// <summary>
        /// Runs the managed path, then suppresses finalization so the finalizer does not run later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // tell gc not to bother calling the destructor because we're already disposed
        }

        /// <summary>
        /// Only the managed path unhooks both pool entries and clears the references. Both paths
        /// set m_bDisposed, so a repeated call returns at the top.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (m_bDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                UnHookFromTimeMarksPE();
                UnHookFromDSPE();

                m_TimeMarks = null;
                m_TimeMarksPE = null;
                m_DS = null;
                m_DSPE = null;

            }

            m_bDisposed = true;
        }
    }
}

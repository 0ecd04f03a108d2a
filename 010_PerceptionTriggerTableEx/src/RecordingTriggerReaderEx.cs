/*
 * Keeps a time-ordered table of trigger and event markers for the active recording and publishes
 * the current sweep to a pool of values. Recording open and close events link or unlink
 * ActiveChannel readers, at most one per recorder root among the recording's trigger data sources.
 * A refresh marks these channels dirty, and a Timer callback rereads the dirty ones; acquisition
 * stopping also arms that timer. FireTimeMarkerEvent takes a reported marker, filters it, finds
 * its slot with FindTimeMarker, fills extra columns and a sweep number, and raises Added, Inserted
 * or Modified events. The marker list, the channel list and the timer are shared with the timer
 * thread, and m_Lock serialises reads, inserts and clears.
 */
using DataSrcManager;
using Perception.Common;
using Perception.Core.Conversion;
using Perception.ILO.Engine;
using Perception.UserKeys;
using RecordingInterface;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;

namespace Perception.TriggerTableEx
{
    /// <summary>
    /// Reader of trigger time marks from the active recording.
    /// </summary>			
    public class RecordingTriggerReaderEx : IDisposable
    {

        /// <summary>
        /// Raised after a marker is appended; the index argument is the new list count, one past
        /// the marker's zero-based position.
        /// </summary>
        public event TimeMarkerEventHandler OnTimeMarkerAdded;

        /// <summary>
        /// Raised after a marker is inserted before the end of the list; the index argument is
        /// zero-based.
        /// </summary>
        public event TimeMarkerEventHandler OnTimeMarkerInserted;

        /// <summary>
        /// Raised when a stored marker is replaced, either by an Info change or by renumbering
        /// after an insert; the index argument is zero-based.
        /// </summary>
        public event TimeMarkerEventHandler OnTimeMarkerModified;

        /// <summary>
        /// Raised by ClearTimeMarkerList after the list is emptied, outside m_Lock.
        /// </summary>
        public event EventHandler OnClearTimeMarkerTable;

        /// <summary>
        /// Raised when channels are linked, refreshed or unlinked, and on the first dirty channel
        /// read in a timer pass.
        /// </summary>
        public event EventHandler RebuildDynamicMenuRequested;

        /// <summary>
        /// Read once by the constructor into PoolValuesManager.Prefix, so changing it later does
        /// not affect a reader that already exists.
        /// </summary>
        public static string PREFIX = "TimeMarker.";

        /// <summary>
        /// Returns the live list, not a copy; it is null after Dispose.
        /// </summary>
        public List<Timemarker> TimeMarkers => m_TimeMarkers;

        public PoolValuesManager PoolValuesManager => m_PoolValuesManager;

        /// <summary>
        /// Signature that Update uses to run InternalUpdater asynchronously.
        /// </summary>
        public delegate void UpdateDelegate(double StartTime, double EndTime);

        private bool m_bDisposed;

        private List<ActiveChannel> m_Channels = new List<ActiveChannel>();

        /// <summary>
        /// Kept in ascending time order by FireTimeMarkerEvent, which inserts at the slot
        /// FindTimeMarker finds; FindNearestTrigger relies on that order.
        /// </summary>
        private List<Timemarker> m_TimeMarkers = new List<Timemarker>(1000);

        private RecordingManager m_RecordingManager;

        private DataManager m_DataManager;

        private RmOpenRecordings m_OpenRecordings;

        private CtrlAcquisitionSystem m_Acq;

        private CtrlGroup m_GroupAll;

        /// <summary>
        /// Shared by the timer pass, asynchronous updates, marker insertion and the clears of both
        /// lists.
        /// </summary>
        private object m_Lock = new object();

        /// <summary>
        /// Timer period in milliseconds; SetTimer lowers it to 5000 while fewer than 10 markers are
        /// stored.
        /// </summary>
        private int m_nPeriod = 30000;

        private TimerCallback m_TimerCallBack;

        private Timer m_Timer;

        /// <summary>
        /// Set for the length of a timer pass so that an overlapping tick skips its work.
        /// </summary>
        private bool m_bTimerBusy;

        private Preferences m_Preferences;

        private PoolValuesManager m_PoolValuesManager;

        private TriggerTableEx m_parentTable;

        /// <summary>
        /// True once the acquisition group has reported a running or one-shot member; used to
        /// detect the return to idle.
        /// </summary>
        private bool m_bRecording;

        /// <summary>
        /// Data source names of the active recording, indexed from 0; null while no recording is
        /// linked, which makes FindSweepID return -1.
        /// </summary>
        private string[] m_DS_Names;

        /// <summary>
        /// Hooks the recording open and close events at once, but the acquisition group is hooked
        /// only by Initialize, and no timer runs until a recording is linked or acquisition stops.
        /// </summary>
        public RecordingTriggerReaderEx(Preferences preferences, TriggerTableEx parentTable)
        {
            m_parentTable = parentTable;
            m_PoolValuesManager = new PoolValuesManager();
            m_PoolValuesManager.Prefix = PREFIX;
            m_DataManager = new DataManagerClass();
            m_RecordingManager = RecordingManagerFactory.Create();
            m_Preferences = preferences;
            m_OpenRecordings = m_RecordingManager.OpenRecordings;
            HookToRecordingManager();
            m_bTimerBusy = false;
            m_TimerCallBack = aTimerCallMethod;
        }

        /// <summary>
        /// Finalizer path: Dispose(false) only marks the object as disposed and releases nothing.
        /// </summary>
        ~RecordingTriggerReaderEx()
        {
            Dispose(isDisposing: false);
        }

        /// <summary>
        /// Needed after construction for the reread on acquisition stop to happen; a second call
        /// re-hooks without doubling the handler.
        /// </summary>
        public void Initialize()
        {
            m_Acq = CtrlAcquisitionSystemFactory.Create();
            m_GroupAll = m_Acq.Groups.GroupAll;
            HookToGroupAll();
        }

        private void HookToGroupAll()
        {
            if (m_GroupAll != null)
            {
                // Removing first keeps a repeated hook from adding the handler twice.
                UnHookFromGroupAll();
                m_GroupAll.AcquisitionStateChanged += GroupAll_AcquisitionStateChanged;
            }
        }

        private void UnHookFromGroupAll()
        {
            if (m_GroupAll != null)
            {
                // Failures while removing the handler are ignored so that disposal can go on.
                try
                {
                    m_GroupAll.AcquisitionStateChanged -= GroupAll_AcquisitionStateChanged;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The arguments count the members in each state. Example: Running 0, OneShot 0, Stopping 0
        /// and Idle 2 after a run clears m_bRecording and arms the timer with its 3000 ms first
        /// delay to reread triggers; a later Running 1 sets the flag again. An idle report with no
        /// run before it does nothing.
        /// </summary>
        private void GroupAll_AcquisitionStateChanged(object Sender, int Running, int OneShot, int Stopping, int Paused, int Idle)
        {
            if (Running == 0 && OneShot == 0 && Stopping == 0 && Idle > 0 && m_bRecording)
            {
                m_bRecording = false;
                SetTimer();
            }
            if (Running > 0 || OneShot > 0)
            {
                m_bRecording = true;
            }
        }

        private void HookToRecordingManager()
        {
            // Detaching first prevents a second subscription when this is called again.
            UnHookFromRecordingManager();
            m_OpenRecordings.RecordingOpened += RecordingOpened;
            m_OpenRecordings.RecordingClosed += RecordingClosed;
        }

        private void UnHookFromRecordingManager()
        {
            if (m_RecordingManager != null)
            {
                try
                {
                    m_OpenRecordings.RecordingOpened -= RecordingOpened;
                    m_OpenRecordings.RecordingClosed -= RecordingClosed;
                }
                catch
                {
                }
            }
        }

        private void UpdateDynamicMenuStatus()
        {
            // Handlers run synchronously on the calling thread, which may be the timer thread or a
            // recording event thread.
            this.RebuildDynamicMenuRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null when the name is not in the data pool. Measurement sources give their
        /// current Value and string sources their text or "---", both ignoring aTime; any other
        /// type is sampled at aTime.
        /// </summary>
        private object GetDataSourceValueAtTime(string aDSName, string formatString, double aTime)
        {
            IDataSrc dataSourceFromPool = GetDataSourceFromPool(aDSName);
            if (dataSourceFromPool != null)
            {
                if (dataSourceFromPool.DataType == DataSourceDataType.dsdtMeasurement)
                {
                    object value = dataSourceFromPool.Value;
                    return GetFormattedValue(formatString, value, dataSourceFromPool.YUnit);
                }
                if (dataSourceFromPool.DataType == DataSourceDataType.dsdtString)
                {
                    object value2 = dataSourceFromPool.Value;
                    if (value2 != null)
                    {
                        return value2.ToString();
                    }
                    return "---";
                }
                object valueAtTime = dataSourceFromPool.GetValueAtTime(aTime);
                return GetFormattedValue(formatString, valueAtTime, dataSourceFromPool.YUnit);
            }
            return null;
        }

        /// <summary>
        /// Only values whose text parses as a double are formatted; null or non-numeric values give
        /// "---". A format ending in "!Units" loses those six characters and the source unit is
        /// appended: "0.00!Units" with unit "V" is formatted with "0.00" and "V" is added to
        /// Parser's result.
        /// </summary>
        private object GetFormattedValue(string formatString, object objDSValue, string yUnits)
        {
            if (objDSValue != null)
            {
                string strValue = objDSValue.ToString();
                string strUnitSuffix = "";
                double result;
                if (double.TryParse(strValue, out result))
                {
                    if (formatString.EndsWith("!Units"))
                    {
                        formatString = formatString.Substring(0, formatString.Length - 6);
                        strUnitSuffix = yUnits;
                    }
                    return Parser.GetFormatedValue(result, formatString, yUnits) + strUnitSuffix;
                }
            }
            return "---";
        }

        /// <summary>
        /// Returns null for names not in the data manager's pool, so callers check the result.
        /// </summary>
        private IDataSrc GetDataSourceFromPool(string aDSName)
        {
            if (m_DataManager.PoolEntries.EntryExists(aDSName))
            {
                return m_DataManager.PoolEntries[aDSName].DataSource;
            }
            return null;
        }

        /// <summary>
        /// Strips the last dotted segment: "Rec.Group.Trig1" gives "Rec.Group", a name with no dot
        /// is returned whole, and null or empty gives an empty string.
        /// </summary>
        internal static string GetRecorderRoot(string cPoolName)
        {
            if (string.IsNullOrEmpty(cPoolName))
            {
                return string.Empty;
            }
            int num = cPoolName.LastIndexOf('.');
            if (num < 0)
            {
                return cPoolName;
            }
            return cPoolName.Substring(0, num);
        }

        /// <summary>
        /// Compares recorder roots rather than full names, so a second trigger source under the
        /// same root does not add a second channel.
        /// </summary>
        private bool IsRecorderAlreadyInList(string cPoolName)
        {
            string recorderRoot = GetRecorderRoot(cPoolName);
            for (int i = 0; i < m_Channels.Count; i++)
            {
                if (GetRecorderRoot(m_Channels[i].PoolName) == recorderRoot)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Spaces and hyphens become underscores before matching, and the first channel whose pool
        /// name ends with the result is returned, or null if none does.
        /// </summary>
        internal ActiveChannel GetChannel(string cName)
        {
            cName = cName.Replace(" ", "_");
            cName = cName.Replace("-", "_");
            for (int i = 0; i < m_Channels.Count; i++)
            {
                if (m_Channels[i].PoolName.EndsWith(cName))
                {
                    return m_Channels[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces any running timer. The default 3000 ms first delay is used after acquisition
        /// stops, and 200 ms after a refresh. With fewer than 10 markers the period becomes 5000
        /// ms; otherwise the current m_nPeriod, 30000 ms at first, is kept.
        /// </summary>
        private void SetTimer(int dueTime = 3000)
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
            if (m_TimeMarkers.Count < 10)
            {
                m_nPeriod = 5000;
            }
            m_Timer = new Timer(m_TimerCallBack, null, dueTime, m_nPeriod);
        }

        /// <summary>
        /// Leaves m_DS_Names unchanged when the recording or its name array is null.
        /// </summary>
        private void FillDataSourceNamesArray(RmOpenRecording aActiveRecording)
        {
            if (aActiveRecording != null && aActiveRecording.DataSourceNames != null)
            {
                int length = aActiveRecording.DataSourceNames.Length;
                m_DS_Names = new string[length];
                for (int i = 0; i < aActiveRecording.DataSourceNames.Length; i++)
                {
                    // GetValue(i + 1) reads the source array as starting at index 1, so element i
                    // + 1 is stored in slot i.
                    string text = aActiveRecording.DataSourceNames.GetValue(i + 1).ToString();
                    m_DS_Names[i] = text;
                }
            }
        }

        private void RecordingOpened(object sender, string Name, string ReferenceName)
        {
            // Clearing the names first means that a recording without data source names leaves
            // FindSweepID returning -1.
            m_DS_Names = null;
            LinkToActiveRecording();
        }

        /// <summary>
        /// Adds a channel for each trigger-binary or trigger-ascii source of the active recording
        /// whose recorder root is not yet listed; channels already in the list are kept. The
        /// refresh at the end runs even with no active recording; it clears the markers and arms
        /// the timer only if channels exist.
        /// </summary>
        internal void LinkToActiveRecording()
        {
            RmOpenRecording activeRecording = m_OpenRecordings.ActiveRecording;
            if (activeRecording != null && activeRecording.DataSourceNames != null)
            {
                FillDataSourceNamesArray(activeRecording);
                for (int i = 0; i < activeRecording.DataSourceNames.Length; i++)
                {
                    string cDataSourceName = activeRecording.DataSourceNames.GetValue(i + 1).ToString();
                    IDataSrc dataSourceFromPool = GetDataSourceFromPool(cDataSourceName);
                    if (dataSourceFromPool != null && (dataSourceFromPool.DataType == DataSourceDataType.dsdtTriggerBinary || dataSourceFromPool.DataType == DataSourceDataType.dsdtTriggerAscii) && !IsRecorderAlreadyInList(cDataSourceName))
                    {
                        ActiveChannel channel = new ActiveChannel(this, dataSourceFromPool, cDataSourceName);
                        m_Channels.Add(channel);
                    }
                }
            }
            RefreshTimeMarkerReader();
        }

        private void RecordingClosed(object sender, string Name, string ReferenceName)
        {
            UnlinkFromActiveRecording();
        }

        /// <summary>
        /// The timer is stopped before the channels and markers are cleared so that no new pass
        /// starts on half-emptied lists.
        /// </summary>
        private void UnlinkFromActiveRecording()
        {
            m_DS_Names = null;
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
            ClearChannelsList();
            ClearTimeMarkerList();
            UpdateDynamicMenuStatus();
        }

        /// <summary>
        /// Clearing the markers and flagging every channel dirty makes the next tick, 200 ms later,
        /// reread each channel over the full time range. With no channels no timer is armed.
        /// </summary>
        public void RefreshTimeMarkerReader()
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
            ClearTimeMarkerList();
            for (int i = 0; i < m_Channels.Count; i++)
            {
                m_Channels[i].IsDirty = true;
            }
            if (m_Channels.Count > 0)
            {
                SetTimer(200);
            }
            UpdateDynamicMenuStatus();
        }

        /// <summary>
        /// Runs on a thread-pool thread. After a pass, if the period is still below 6000 ms and
        /// more than 10 markers are stored, the timer is rearmed through SetTimer with its 3000 ms
        /// first delay.
        /// </summary>
        private void aTimerCallMethod(object stateObject)
        {
            if (!m_bTimerBusy)
            {
                try
                {
                    m_bTimerBusy = true;
                    GetTriggersIfDirty();
                    if (m_nPeriod < 6000 && m_TimeMarkers.Count > 10)
                    {
                        SetTimer();
                    }
                }
                finally
                {
                    m_bTimerBusy = false;
                }
            }
        }

        /// <summary>
        /// Each dirty channel has its flag cleared before it is read over the whole range from
        /// double.MinValue to double.MaxValue. The menu rebuild is requested once per pass, on the
        /// first dirty channel, and not at all when no channel is dirty.
        /// </summary>
        private void GetTriggersIfDirty()
        {
            bool bAskDynamicMenuUpdate = true;
            // m_Lock keeps a closing recording from disposing the channels during the pass.
            lock (m_Lock)
            {
                if (m_Channels == null)
                {
                    return;
                }
                for (int i = 0; i < m_Channels.Count; i++)
                {
                    if (m_Channels[i].IsDirty)
                    {
                        m_Channels[i].IsDirty = false;
                        m_Channels[i].GetTimeMarkers(double.MinValue, double.MaxValue);
                        if (bAskDynamicMenuUpdate)
                        {
                            bAskDynamicMenuUpdate = false;
                            UpdateDynamicMenuStatus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns without raising OnClearTimeMarkerTable once Dispose has nulled the list.
        /// </summary>
        private void ClearTimeMarkerList()
        {
            lock (m_Lock)
            {
                if (m_TimeMarkers == null)
                {
                    return;
                }
                m_TimeMarkers.Clear();
            }
            // Raised after the lock is released, so handlers do not run while m_Lock is held.
            OnClearTimeMarkerTable?.Invoke(this, new EventArgs());
        }

        private void ClearChannelsList()
        {
            // m_Lock waits for a running read of the channels to end first.
            lock (m_Lock)
            {
                if (m_Channels == null)
                {
                    return;
                }
                if (m_Channels.Count < 1)
                {
                    return;
                }
                // Failures in Dispose are swallowed; the list is then cleared at the end, even if
                // the single-channel branch threw before its own Clear.
                try
                {
                    if (m_Channels.Count == 1)
                    {
                        m_Channels[0].Dispose();
                        m_Channels.Clear();
                        return;
                    }
                    // Channels are disposed from last to first, and the list is cleared only after
                    // the loop.
                    for (int num = m_Channels.Count - 1; num >= 0; num--)
                    {
                        m_Channels[num].Dispose();
                    }
                }
                catch
                {
                }
                m_Channels.Clear();
            }
        }

        /// <summary>
        /// Looks up the sweep by the marker's time, Info text and type.
        /// </summary>
        public int FindSweepID(Timemarker aTimemarker)
        {
            return FindSweepID(aTimemarker.Time, aTimemarker.Info, aTimemarker.MarkerType);
        }

        /// <summary>
        /// Tries three stages and returns the first non-negative sweep number, or -1. With an empty
        /// name, which comes from non-trigger markers or a trigger without Info, every data source
        /// is tried in order. Next come sources whose last dotted segment occurs in the name. Last,
        /// a named marker falls back to the first data source. Example: Info "Trig 1" becomes
        /// "Trig_1" and matches the source "Rec.Trig_1".
        /// </summary>
        public int FindSweepID(double dTime, string cInfo, TimeMarkType aMarkerType)
        {
            if (m_DS_Names == null)
            {
                return -1;
            }
            string cName = string.Empty;
            if (aMarkerType == TimeMarkType.tmTriggerBinary || aMarkerType == TimeMarkType.tmTriggerAscii)
            {
                cName = cInfo ?? string.Empty;
                cName = cName.Replace(" ", "_");
                cName = cName.Replace("-", "_");
            }
            if (string.IsNullOrEmpty(cName))
            {
                for (int i = 0; i < m_DS_Names.Length; i++)
                {
                    string cDSName = m_DS_Names[i];
                    int sweepNumber = GetSweepNumber(dTime, cDSName);
                    if (sweepNumber >= 0)
                    {
                        return sweepNumber;
                    }
                }
            }
            for (int j = 0; j < m_DS_Names.Length; j++)
            {
                string cDataSourceName = m_DS_Names[j];
                string[] parts = cDataSourceName.Split('.');
                if (parts.Length != 0)
                {
                    string cChannelName = parts[parts.Length - 1];
                    if (cName.Contains(cChannelName))
                    {
                        int sweepNumber2 = GetSweepNumber(dTime, cDataSourceName);
                        if (sweepNumber2 >= 0)
                        {
                            return sweepNumber2;
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(cName) && m_DS_Names.Length != 0)
            {
                string cDSName2 = m_DS_Names[0];
                int sweepNumber3 = GetSweepNumber(dTime, cDSName2);
                if (sweepNumber3 >= 0)
                {
                    return sweepNumber3;
                }
            }
            return -1;
        }

        private int GetSweepNumber(Timemarker aTimemarker, string cDSName)
        {
            return GetSweepNumber(aTimemarker.Time, cDSName);
        }

        /// <summary>
        /// Resolves the name in the data pool and lets ActiveChannel compute the sweep; the source
        /// it passes is null when the name is not pooled.
        /// </summary>
        internal int GetSweepNumber(double dTime, string cDSName)
        {
            IDataSrc dataSourceFromPool = GetDataSourceFromPool(cDSName);
            return ActiveChannel.GetSweepNumber(dTime, dataSourceFromPool);
        }

        /// <summary>
        /// Looks only at tmTriggerBinary markers and relies on ascending time order. An exact time
        /// wins; otherwise the first later trigger is compared with the last earlier one, and the
        /// later one wins only if it is strictly closer. With triggers at 1.0 and 2.0, aTime 1.6
        /// gives 2.0 and aTime 1.5 gives 1.0. Past the last trigger the last one is returned; with
        /// no binary triggers the result is false, nIndex -1 and nNumber 1.
        /// </summary>
        public bool FindNearestTrigger(double aTime, out int nIndex, out int nNumber)
        {
            nIndex = -1;
            nNumber = 1;
            if (m_TimeMarkers == null)
            {
                return false;
            }
            if (m_TimeMarkers.Count == 0)
            {
                return false;
            }
            double dPreviousTime = double.NaN;
            int nPreviousIndex = -1;
            for (int i = 0; i < m_TimeMarkers.Count; i++)
            {
                if (m_TimeMarkers[i].Time == aTime && m_TimeMarkers[i].MarkerType == TimeMarkType.tmTriggerBinary)
                {
                    nNumber = m_TimeMarkers[i].Number;
                    nIndex = i;
                    return true;
                }
                if (m_TimeMarkers[i].Time > aTime && m_TimeMarkers[i].MarkerType == TimeMarkType.tmTriggerBinary)
                {
                    // NaN means no earlier binary trigger was seen, so the first later one is
                    // taken.
                    if (double.IsNaN(dPreviousTime))
                    {
                        nNumber = m_TimeMarkers[i].Number;
                        nIndex = i;
                        return true;
                    }
                    if (Math.Abs(aTime - dPreviousTime) > Math.Abs(m_TimeMarkers[i].Time - aTime))
                    {
                        nNumber = m_TimeMarkers[i].Number;
                        nIndex = i;
                        return true;
                    }
                    nNumber = m_TimeMarkers[nPreviousIndex].Number;
                    nIndex = nPreviousIndex;
                    return true;
                }
                if (m_TimeMarkers[i].MarkerType == TimeMarkType.tmTriggerBinary)
                {
                    dPreviousTime = m_TimeMarkers[i].Time;
                    nPreviousIndex = i;
                }
            }
            if (!double.IsNaN(dPreviousTime))
            {
                nNumber = m_TimeMarkers[nPreviousIndex].Number;
                nIndex = nPreviousIndex;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Example with type A markers at 1.0 and 3.0, numbered 1 and 2, and aTime 2.0: index 1
        /// sets nNumber 2 and dPreviousTime 3.0; index 0 is earlier, so the values are reset, the A
        /// at 1.0 is found, and the result is false with nIndex 1, nNumber 2 and dPreviousTime 1.0.
        /// </summary>
        private bool FindTimeMarker(double aTime, TimeMarkType aTimeMarkType, out int nIndex, out int nNumber, out double dPreviousTime)
        {
            nIndex = -1;
            nNumber = 1;
            dPreviousTime = -1.0;
            if (m_TimeMarkers == null)
            {
                return false;
            }
            if (m_TimeMarkers.Count == 0)
            {
                return false;
            }
            // Scans backwards from the newest marker. An exact time and type match returns true.
            // Otherwise nIndex is the position after the last marker earlier than aTime, and
            // nNumber is one past the nearest earlier marker of the same type.
            for (int i = m_TimeMarkers.Count - 1; i >= 0; i--)
            {
                if (m_TimeMarkers[i].Time == aTime && m_TimeMarkers[i].MarkerType == aTimeMarkType)
                {
                    nNumber = m_TimeMarkers[i].Number;
                    dPreviousTime = m_TimeMarkers[i].Time;
                    nIndex = i;
                    return true;
                }
                if (aTime > m_TimeMarkers[i].Time)
                {
                    // A later marker of the same type seen above is no predecessor.
                    dPreviousTime = -1.0;
                    for (int j = i; j >= 0; j--)
                    {
                        if (m_TimeMarkers[j].MarkerType == aTimeMarkType)
                        {
                            nNumber = m_TimeMarkers[j].Number + 1;
                            dPreviousTime = m_TimeMarkers[j].Time;
                            break;
                        }
                    }
                    nIndex = i + 1;
                    return false;
                }
                if (aTime < m_TimeMarkers[i].Time && m_TimeMarkers[i].MarkerType == aTimeMarkType)
                {
                    nNumber = m_TimeMarkers[i].Number;
                    dPreviousTime = m_TimeMarkers[i].Time;
                }
            }
            // Reached when every marker is later than aTime: the new marker goes first with number
            // 1, and dPreviousTime 0.0 rather than -1 makes the caller's DeltaTime equal to aTime
            // itself.
            nIndex = 0;
            nNumber = 1;
            dPreviousTime = 0.0;
            return false;
        }

        /// <summary>
        /// The relative format shows the marker's seconds. Otherwise the marker's UTC year, year
        /// day and time give an absolute start, shifted to local time if chosen, and the marker's
        /// Time offset is added to it. Date formats other than short or long fall back to the
        /// complete format.
        /// </summary>
        internal string GetTimeString(Timemarker aTimeMarker)
        {
            if (m_Preferences.TimemarkerTimeFormat == TrigTimeFormat.Relative)
            {
                return Time.ConvertSecondsToString(aTimeMarker.Time, m_Preferences.TimemarkerDecimals);
            }
            DateTimeEx Result = default(DateTimeEx);
            ExTimeDate.RecordingTimeToDATE(aTimeMarker.UTCYear, aTimeMarker.UTCYearDay, aTimeMarker.UTCTime, ref Result);
            if (m_Preferences.TimemarkerTimeFormat == TrigTimeFormat.Local)
            {
                Result.datetime = Result.datetime.ToLocalTime();
            }
            TimeSpanEx aTimeSpan = ExTimeDate.SecondsToTimeSpanEx(aTimeMarker.Time);
            DateTimeEx aDateTime = ExTimeDate.AddTimeSpanEx(Result, aTimeSpan);
            DateFormat aDateFormat = DateFormat.dtfComplete;
            if (m_Preferences.TimemarkerDateFormat == DateFormat.dtfShortDate)
            {
                aDateFormat = DateFormat.dtfShortDate;
            }
            else if (m_Preferences.TimemarkerDateFormat == DateFormat.dtfLongDate)
            {
                aDateFormat = DateFormat.dtfLongDate;
            }
            return ExTimeDate.DateTimeExToStr(aDateTime, m_Preferences.TimemarkerDecimals, aDateFormat);
        }

        /// <summary>
        /// Builds a Parser format from the preferences, with unit "s". FixedPoint with 3 places
        /// before and 2 after the separator gives "###.##"; Scientific with 4 digits gives
        /// "#.###E##"; Engineering with 3 digits gives "#.##k"; FloatingPoint with 3 digits gives
        /// "###.".
        /// </summary>
        private string Seconds2StringInSeconds(double aSeconds)
        {
            string cFormat = string.Empty;
            if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.FixedPoint)
            {
                for (int i = 0; i < m_Preferences.DT_BeforeSeparator; i++)
                {
                    cFormat += "#";
                }
                cFormat += ".";
                for (int j = 0; j < m_Preferences.DT_AfterSeparator; j++)
                {
                    cFormat += "#";
                }
            }
            else
            {
                for (int k = 0; k < m_Preferences.DT_NumberOfDigits; k++)
                {
                    cFormat += "#";
                }
                if ((m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Scientific || m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Engineering) && m_Preferences.DT_NumberOfDigits > 1)
                {
                    cFormat = cFormat.Insert(1, ".");
                }
                if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.FloatingPoint)
                {
                    cFormat += ".";
                }
                if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Scientific)
                {
                    cFormat += "E##";
                }
                if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Engineering)
                {
                    cFormat += "k";
                }
            }
            return Parser.GetFormatedValue(aSeconds, cFormat, "s");
        }

        /// <summary>
        /// Formats a time difference. Seconds formats pass the signed value to
        /// Seconds2StringInSeconds; the h:m:s path splits the magnitude and prefixes "- " for
        /// negatives. In Auto mode a negative value is never above the threshold, so it stays in
        /// seconds. Example with 1 decimal: 3725.4 gives "1:02:05.4" and -3725.4 gives "-
        /// 1:02:05.4".
        /// </summary>
        internal string Seconds2String(double aSeconds)
        {
            int nDecimals = m_Preferences.DT_Decimals;
            bool bSec = true;
            // bSec selects plain seconds. Auto switches to h:m:s above DT_AutoThreshold.
            if (m_Preferences.DT_Format == DeltaTFormat.InHoursMinutesSeconds)
            {
                bSec = false;
            }
            else if (m_Preferences.DT_Format == DeltaTFormat.Auto)
            {
                if (aSeconds > (double)m_Preferences.DT_AutoThreshold)
                {
                    bSec = false;
                }
                else
                {
                    bSec = true;
                }
            }
            string cSign = "";
            double dSeconds = aSeconds;
            if (aSeconds < 0.0)
            {
                cSign = "- ";
                dSeconds = 0.0 - aSeconds;
            }
            if (bSec)
            {
                return Seconds2StringInSeconds(aSeconds);
            }
            // Hours are not padded and not wrapped at 24; minutes and seconds take two digits.
            int nHours = (int)Math.Truncate(dSeconds / 3600.0);
            dSeconds -= (double)(nHours * 3600);
            int nMin = (int)Math.Truncate(dSeconds / 60.0);
            dSeconds -= (double)(nMin * 60);
            string cFormat;
            double dSec;
            // With no decimals the seconds are rounded to a whole number.
            if (nDecimals == 0)
            {
                cFormat = "{3:00}";
                dSec = (int)Math.Round(dSeconds, 0);
            }
            else
            {
                dSec = Math.Round(dSeconds, nDecimals);
                cFormat = "{3:00.";
                for (int i = 0; i < nDecimals; i++)
                {
                    cFormat += "0";
                }
                cFormat += "}";
            }
            return string.Format("{0}{1}:{2:00}:" + cFormat, cSign, nHours, nMin, dSec);
        }

        /// <summary>
        /// Example: "T*.1" becomes "^[T].*[\.][1]$", which matches "Trig.1" but not "Trig.10".
        /// </summary>
        private bool MatchWildcardString(string pattern, string input)
        {
            string strRegex = "^";
            foreach (char c in pattern)
            {
                switch (c)
                {
                    default:
                        // Each literal character is escaped and wrapped in a character class so
                        // regex symbols such as '.', '+', '\' or '^' match themselves. '*' matches
                        // any run and '?' one character. The pattern is anchored and case-sensitive.
                        strRegex = strRegex + "[" + Regex.Escape(c.ToString()) + "]";
                        break;
                    case '*':
                        strRegex += ".*";
                        break;
                    case '?':
                        strRegex += ".";
                        break;
                }
            }
            strRegex += "$";
            return new Regex(strRegex).IsMatch(input);
        }

        /// <summary>
        /// Semicolons separate patterns, empty ones are skipped, and any match passes. An empty
        /// filter or empty input never passes, so with filtering on, a marker with no Info is
        /// dropped. "Start*;Stop" passes "Start 2" and "Stop" but not "Stopped".
        /// </summary>
        private bool IsPassingFilter(string strFilter, string input)
        {
            if (string.IsNullOrEmpty(strFilter))
            {
                return false;
            }
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            string[] array = strFilter.Split(';');
            foreach (string pattern in array)
            {
                if (!string.IsNullOrEmpty(pattern) && MatchWildcardString(pattern, input))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Under m_Lock, a marker whose time and type are not yet stored is built, published to the
        /// pool, given extra column values and a sweep number, then added or inserted; a marker
        /// already stored only takes a new non-empty Info. Types other than trigger or event skip
        /// the visibility checks but still face the filter.
        /// </summary>
        internal void FireTimeMarkerEvent(object sender, int UTCYear, int UTCYearDay, double UTCTime, double aTime, double dStartTime, double dEndTime, TimeMarkType aTimeMarkerType, string EventType, string EventInfo)
        {
            if (aTimeMarkerType == TimeMarkType.tmTriggerBinary || aTimeMarkerType == TimeMarkType.tmTriggerAscii)
            {
                if (!m_Preferences.ShowTriggers)
                {
                    return;
                }
            }
            else if (aTimeMarkerType == TimeMarkType.tmEvent)
            {
                if (!m_Preferences.ShowEventMarks)
                {
                    return;
                }
            }
            if (m_Preferences.FilterEnabled && !string.IsNullOrEmpty(m_Preferences.FilterString) && !IsPassingFilter(m_Preferences.FilterString, EventInfo))
            {
                return;
            }
            lock (m_Lock)
            {
                int nIndex = -1;
                int nNumber = -1;
                // nIndex, nNumber and dPreviousTime are set by FindTimeMarker whether or not it
                // finds a match.
                if (!FindTimeMarker(aTime, aTimeMarkerType, out nIndex, out nNumber, out var dPreviousTime))
                {
                    Timemarker timemarker = new Timemarker();
                    // This provisional number is what PublishToPool writes as Index; FindSweepID
                    // replaces it below.
                    timemarker.Number = nNumber;
                    timemarker.Info = EventInfo;
                    timemarker.EventType = EventType;
                    timemarker.Time = aTime;
                    timemarker.StartTime = dStartTime;
                    timemarker.EndTime = dEndTime;
                    // A negative dPreviousTime means no earlier marker of this type, so the delta
                    // is 0.
                    if (dPreviousTime < 0.0)
                    {
                        timemarker.DeltaTime = 0.0;
                    }
                    else
                    {
                        timemarker.DeltaTime = aTime - dPreviousTime;
                    }
                    timemarker.MarkerType = aTimeMarkerType;
                    timemarker.UTCYear = UTCYear;
                    timemarker.UTCYearDay = UTCYearDay;
                    timemarker.UTCTime = UTCTime;
                    PublishToPool(timemarker);
                    // Both pauses run while m_Lock is held, so timer passes, updates and clears
                    // wait for them.
                    Thread.Sleep(10);
                    for (int i = 0; i < m_Preferences.ExtraColumns.Count; i++)
                    {
                        // Each extra column is filled from its configured data source at the
                        // marker's time; a source missing from the pool gives null.
                        timemarker.oExtraData[i] = GetDataSourceValueAtTime(m_Preferences.ExtraColumns[i].DataSource, m_Preferences.ExtraColumns[i].FormatString, aTime);
                    }
                    if (m_Preferences.ExtraDelay > 0)
                    {
                        Thread.Sleep(m_Preferences.ExtraDelay);
                    }
                    // The sweep ID replaces the number from FindTimeMarker and is -1 when no data
                    // source yields one.
                    timemarker.Number = FindSweepID(timemarker);
                    // A new marker is appended when the list was empty (nIndex -1) or nIndex is
                    // the end of the list; any other position goes through Insert.
                    if (nIndex < 0 || nIndex == m_TimeMarkers.Count)
                    {
                        m_TimeMarkers.Add(timemarker);
                        OnTimeMarkerAdded?.Invoke(this, m_TimeMarkers.Count, timemarker.Number, timemarker);
                    }
                    else
                    {
                        // Insert shifts the later markers up by one, and the Modified events below
                        // report their shifted indexes.
                        m_TimeMarkers.Insert(nIndex, timemarker);
                        OnTimeMarkerInserted?.Invoke(this, nIndex, timemarker.Number, timemarker);
                        // After an insert, every later marker of the same type is replaced by a
                        // fresh copy with a recomputed sweep number and a delta from the marker
                        // before it, and each replacement is reported at its index after the
                        // insert itself is reported.
                        double dPrevious = aTime;
                        for (int j = nIndex + 1; j < m_TimeMarkers.Count; j++)
                        {
                            if (m_TimeMarkers[j].MarkerType == aTimeMarkerType)
                            {
                                Timemarker timemarker2 = new Timemarker();
                                timemarker2.Info = m_TimeMarkers[j].Info;
                                timemarker2.EventType = m_TimeMarkers[j].EventType;
                                timemarker2.Time = m_TimeMarkers[j].Time;
                                timemarker2.StartTime = m_TimeMarkers[j].StartTime;
                                timemarker2.EndTime = m_TimeMarkers[j].EndTime;
                                // Example: with A markers at 1.0 and 3.0 and a new A at 2.0, the
                                // copy of 3.0 gets delta 1.0, measured from 2.0.
                                timemarker2.DeltaTime = timemarker2.Time - dPrevious;
                                dPrevious = timemarker2.Time;
                                timemarker2.MarkerType = m_TimeMarkers[j].MarkerType;
                                timemarker2.UTCYear = m_TimeMarkers[j].UTCYear;
                                timemarker2.UTCYearDay = m_TimeMarkers[j].UTCYearDay;
                                timemarker2.UTCTime = m_TimeMarkers[j].UTCTime;
                                timemarker2.Number = FindSweepID(timemarker2);
                                m_TimeMarkers[j] = timemarker2;
                                if (OnTimeMarkerModified != null)
                                {
                                    OnTimeMarkerModified(this, j, timemarker2.Number, timemarker2);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A stored marker keeps its number and extra data; only a differing, non-empty
                    // Info replaces the old text, is stored back at nIndex and raises Modified.
                    Timemarker timemarker3 = m_TimeMarkers[nIndex];
                    if (!string.Equals(timemarker3.Info, EventInfo))
                    {
                        if (!string.IsNullOrEmpty(EventInfo))
                        {
                            timemarker3.Info = EventInfo;
                            m_TimeMarkers[nIndex] = timemarker3;
                            if (OnTimeMarkerModified != null)
                            {
                                OnTimeMarkerModified(this, nIndex, timemarker3.Number, timemarker3);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes four values under the parent table's name, so "Trigger Table" gives keys such as
        /// "Trigger_Table.ActiveSweep.Index". Markers that are not binary triggers set them to -1
        /// and zeros.
        /// </summary>
        internal void PublishToPool(Timemarker timeMarker)
        {
            string prefixFromTableName = GetPrefixFromTableName(m_parentTable.UserName);
            if (timeMarker.MarkerType == TimeMarkType.tmTriggerBinary)
            {
                PoolValuesManager.SetValue(prefixFromTableName + "Index", (double)timeMarker.Number, "");
                PoolValuesManager.SetValue(prefixFromTableName + "TiggerTime", timeMarker.Time, "");
                PoolValuesManager.SetValue(prefixFromTableName + "StartTime", timeMarker.StartTime, "");
                PoolValuesManager.SetValue(prefixFromTableName + "EndTime", timeMarker.EndTime, "");
            }
            else
            {
                PoolValuesManager.SetValue(prefixFromTableName + "Index", -1.0, "");
                PoolValuesManager.SetValue(prefixFromTableName + "TiggerTime", 0.0, "");
                PoolValuesManager.SetValue(prefixFromTableName + "StartTime", 0.0, "");
                PoolValuesManager.SetValue(prefixFromTableName + "EndTime", 0.0, "");
            }
        }

        private static string GetPrefixFromTableName(string userName)
        {
            return userName.Replace(' ', '_') + ".ActiveSweep.";
        }

        /// <summary>
        /// Returns at once: BeginInvoke runs InternalUpdater on another thread, and no completion
        /// or result is collected. The defaults cover the whole time range.
        /// </summary>
        internal void Update(double dStartTime = double.MinValue, double dEndTime = double.MaxValue)
        {
            new UpdateDelegate(InternalUpdater).BeginInvoke(dStartTime, dEndTime, null, null);
        }

        /// <summary>
        /// Unlike the timer pass, every channel is read whatever its dirty flag, and only within
        /// the given range.
        /// </summary>
        private void InternalUpdater(double dStartTime, double dEndTime)
        {
            lock (m_Lock)
            {
                for (int i = 0; i < m_Channels.Count; i++)
                {
                    m_Channels[i].GetTimeMarkers(dStartTime, dEndTime);
                }
            }
        }

        internal void ClearAllPoolEntries()
        {
            m_PoolValuesManager.ClearAll();
        }

        public void Dispose()
        {
            Dispose(isDisposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once; later calls do nothing. The timer stops first so that no tick runs while
        /// state is torn down. The lists are nulled after clearing, which makes later
        /// ClearTimeMarkerList and GetTriggersIfDirty calls return early. Errors from clearing pool
        /// values are ignored before the manager is disposed.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (!m_bDisposed)
            {
                if (isDisposing)
                {
                    if (m_Timer != null)
                    {
                        m_Timer.Dispose();
                        m_Timer = null;
                    }
                    UnHookFromGroupAll();
                    m_GroupAll = null;
                    m_Acq = null;
                    UnHookFromRecordingManager();
                    ClearTimeMarkerList();
                    m_TimeMarkers = null;
                    ClearChannelsList();
                    m_Channels = null;
                    if (m_PoolValuesManager != null)
                    {
                        try
                        {
                            m_PoolValuesManager.ClearAll();
                        }
                        catch
                        {
                        }
                        m_PoolValuesManager.Dispose();
                        m_PoolValuesManager = null;
                    }
                    m_DataManager = null;
                    m_OpenRecordings = null;
                    m_RecordingManager = null;
                    m_Preferences = null;
                }
                m_bDisposed = true;
            }
        }
    }
}

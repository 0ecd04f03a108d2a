/*
 * Collects trigger, stimulus and event time markers for the open recording and keeps them in one
 * list ordered by time and numbered per marker type. A single instance hooks recording open and
 * close events in its constructor and acquisition state changes in Initialize. Opening a recording
 * builds one ActiveChannel per recorder root among the electro data sources, and a
 * System.Threading.Timer then reads markers from every channel flagged dirty. FireTimeMarkerEvent
 * inserts or updates a marker and raises the added, inserted, modified and clear events for
 * listeners. m_Lock serializes channel reads, marker changes and list clearing. The class also
 * formats marker times and delta times and maps a time to a sweep number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using DataSrcManager;
using RecordingInterface;
using Perception.ILO.Engine;
using Perception.Common;
using Perception.Core.Conversion;

namespace Perception.TriggerTable
{
    public class RecordingTriggerReader : IDisposable
    {
        /// <summary>
        /// The recording manager is created in the constructor, and its OpenRecordings collection
        /// supplies the opened and closed events and the active recording.
        /// </summary>
        private RecordingManager m_RecordingManager = null;
        /// <summary>
        /// Data source pool used to look up each data source by its full pool name; see
        /// GetDataSourceFromPool.
        /// </summary>
        private DataManager m_DataManager = null;
        private RmOpenRecordings m_OpenRecordings = null;

        /// <summary>
        /// Stays null until Initialize runs, so acquisition state changes are not seen before then.
        /// </summary>
        private CtrlAcquisitionSystem m_Acq = null;
        private CtrlGroup m_GroupAll = null;

        /// <summary>
        /// Holds at most one channel per recorder root, the part of a pool name before its last
        /// dot. It is guarded by m_Lock and set to null by Dispose.
        /// </summary>
        private List<ActiveChannel> m_Channels = new List<ActiveChannel>();
        /// <summary>
        /// Kept in time order because FireTimeMarkerEvent inserts at the position FindTimeMarker
        /// returns. Each marker type has its own run of numbers starting at 1.
        /// </summary>
        private List<Timemarker> m_TimeMarkers = new List<Timemarker>(1000);
        public List<Timemarker> TimeMarkers
        {
            get
            {
                // Returns the live list itself, not a copy, so it changes while the timer thread
                // adds markers.
                return (this.m_TimeMarkers);
            }
        }
        /// <summary>
        /// Guards m_Channels and m_TimeMarkers across the timer thread, the Update thread and the
        /// recording event handlers.
        /// </summary>
        private object m_Lock = new Object();

        private System.Threading.TimerCallback m_TimerCallBack = null;
        private System.Threading.Timer m_Timer = null;
        /// <summary>
        /// Set while a tick is running, so a tick that fires during a slow read returns at once
        /// instead of reading the channels a second time.
        /// </summary>
        private bool m_bTimerBusy = false;
        private bool m_bDisposed = false;

        /// <summary>
        /// Signature of InternalUpdater, used by Update to run it asynchronously through
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateDelegate(double StartTime, double EndTime);

        /// <summary>
        /// Set when any group is running or in one-shot mode. It is cleared once acquisition goes
        /// idle, which restarts the timer.
        /// </summary>
        private bool m_bRecording = false;
        /// <summary>
        /// Timer period in milliseconds. It starts at 30000 and SetTimer lowers it to 5000 while
        /// fewer than 10 markers are loaded; no code shown raises it again.
        /// </summary>
        private int m_nPeriod = 30000;
        private Preferences m_Preferences = null;

        /// <summary>
        /// Filled from the active recording when it opens and set to null on open and close.
        /// FindSweepID returns -1 while it is null.
        /// </summary>
        private string[] m_DS_Names = null;   // array of Datasources names (strings)


        //#################################################
        //## Singleton Pattern
        //#################################################
        private class Nested
        {
            /// <summary>
            /// An explicit static constructor keeps the CLR from running the type initializer
            /// early, so the instance is created on the first read of Instance. The CLR runs it
            /// only once.
            /// </summary>
            static Nested()
            {
            }

            internal static readonly RecordingTriggerReader instance = new RecordingTriggerReader();
        }
        public static RecordingTriggerReader Instance
        {
            get
            {
                return Nested.instance;
            }
        }

        //##############################################################
        //#### Constructer/Initialize
        //##############################################################
        private RecordingTriggerReader()
        {
            // The constructor wires the recording events and prepares the timer callback, but it
            // starts no timer. Initialize must still be called to receive acquisition state.
            m_DataManager = new DataSrcManager.DataManagerClass();
            this.m_RecordingManager = RecordingManagerFactory.Create();

            this.m_Preferences = Preferences.Instance;

            m_OpenRecordings = m_RecordingManager.OpenRecordings;
            // Subscribes to recording open and close here, so opened recordings are tracked from
            // the moment the singleton first exists.
            this.HookToRecordingManager();
         
            m_bTimerBusy = false;
            // The same callback object is reused by every timer that SetTimer creates.
            m_TimerCallBack = new System.Threading.TimerCallback(this.aTimerCallMethod);
        }

        ~RecordingTriggerReader()
        {
            // The finalizer passes false, so only the disposed flag is set and no managed object
            // is touched.
            Dispose(false);
        }
        public void Initialize()
        {
            // Creates the acquisition system and subscribes to the group that covers all groups.
            m_Acq = CtrlAcquisitionSystemFactory.Create();
            m_GroupAll = m_Acq.Groups.GroupAll;
            HookToGroupAll();
        }


        //##############################################################
        //#### Event hooks
        //##############################################################
        private void HookToGroupAll()
        {
            if (m_GroupAll == null) return;
            // Unsubscribing first keeps a second call from adding the same handler twice. Removing
            // a handler that is not subscribed does nothing.
            this.UnHookFromGroupAll();

            m_GroupAll.AcquisitionStateChanged += new CtrlGroup.AcquisitionStateChangedDelegate(this.GroupAll_AcquisitionStateChanged);
        }

        private void UnHookFromGroupAll()
        {
            if (m_GroupAll == null) return;
            try
            {
                m_GroupAll.AcquisitionStateChanged -= new CtrlGroup.AcquisitionStateChangedDelegate(this.GroupAll_AcquisitionStateChanged);
            }
            catch { }
        }

        /// <summary>
        /// The arguments are counts of groups in each acquisition state, as the comparisons with
        /// zero show.
        /// </summary>
        private void GroupAll_AcquisitionStateChanged(object Sender, int Running, int OneShot, int Stopping, int Paused, int Idle)
        {
            Debug.WriteLine(String.Format("Acq state changed Running: {0} OneShot {1}, Stopping {2}, Paused {3}, Idle {4}",
                Running, OneShot, Stopping, Paused, Idle));

            // Restart timer once recording has stopped
            if (Running == 0 && OneShot == 0 && Stopping == 0 && Idle > 0)
            {
                if (m_bRecording)
                {
                    m_bRecording = false;
                    // SetTimer replaces any existing timer, and the first tick comes 3 s later.
                    // That tick reads only channels whose IsDirty flag is set.
                    SetTimer(3000);
                }
            }

            // Recording
            if ((Running > 0) || (OneShot > 0))
            {
                m_bRecording = true;
            }
        }
        private void HookToRecordingManager()
        {
            // Unhooks before hooking so the handlers are never subscribed twice.
            this.UnHookFromRecordingManager();

            m_OpenRecordings.RecordingOpened += new RmOpenRecordings.RecordingOpenedDelegate(this.RecordingOpened);
            m_OpenRecordings.RecordingClosed += new RmOpenRecordings.RecordingClosedDelegate(this.RecordingClosed);
        }
        private void UnHookFromRecordingManager()
        {
            if (m_RecordingManager == null) return;
            try
            {
                m_OpenRecordings.RecordingOpened -= new RmOpenRecordings.RecordingOpenedDelegate(this.RecordingOpened);
                m_OpenRecordings.RecordingClosed -= new RmOpenRecordings.RecordingClosedDelegate(this.RecordingClosed);
            }
            catch { }
        }

        //**************************************************************
        //#### Methods 
        //**************************************************************
        //==============================================================
        // Internal Methods
        //==============================================================
        private void UpdateDynamicMenuStatus()
        {
            // Copies the delegate to a local first, so a listener that unsubscribes between the
            // null check and the call cannot make the call fail.
            var handler = RebuildDynamicMenuRequested;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        //==============================================================
        // Get Datasource from pool
        private IDataSrc GetDataSourceFromPool(string aDSName)
        {
            // Returns null when the pool has no entry with that name. Callers skip such names.
            if (m_DataManager.PoolEntries.EntryExists(aDSName))
            {
                return m_DataManager.PoolEntries[aDSName].DataSource;
            }
            else
                return null;
        }
        //==============================================================
        // Get Recorder Root
        internal static string GetRecorderRoot(string cPoolName)
        {
            // Example: "Rec1.EEG.Fp1" gives "Rec1.EEG", a name without a dot comes back unchanged,
            // and null or empty gives an empty string.
            if (string.IsNullOrEmpty(cPoolName)) return string.Empty;
            int x = cPoolName.LastIndexOf('.');
            if (x < 0) return cPoolName;
            return cPoolName.Substring(0, x);
        }

        //==============================================================
        // Is Recorder Already In List
        private bool IsRecorderAlreadyInList(string cPoolName)
        {
            // Compares recorder roots, not full names, so a second channel of the same recorder
            // counts as already listed.
            string cRecorder = GetRecorderRoot(cPoolName);
            for (int i = 0; i < m_Channels.Count; i++)
            {
                if (GetRecorderRoot(m_Channels[i].PoolName) == cRecorder) return true;
            }
            return false;
        }

        //==============================================================
        // Get Channel
        internal ActiveChannel GetChannel(string cName)
        {
            // Spaces and hyphens become underscores before the suffix match. Example: "Fp1-A1"
            // matches a pool name ending in "Fp1_A1", and the first matching channel in list order
            // wins.
            cName = cName.Replace(" ", "_");
            cName = cName.Replace("-", "_");
            for (int i = 0; i < m_Channels.Count; i++)
            {
                if (m_Channels[i].PoolName.EndsWith(cName)) return m_Channels[i];
            }
            return null;
        }
        //==============================================================
        // Set timer
        private void SetTimer(int dueTime = 3000)
        {
            if (m_Timer != null)
            {
                // Disposing the old timer first means only one timer drives the ticks at a time.
                m_Timer.Dispose();
                m_Timer = null;
            }
            // While fewer than 10 markers are loaded, the period drops to 5000 ms so an early or
            // short recording is read again sooner.
            if (m_TimeMarkers.Count < 10) m_nPeriod = 5000;
            m_Timer = new System.Threading.Timer(m_TimerCallBack, null, dueTime, m_nPeriod);
        }

        //==============================================================
        // Fill datasource names array
        private void FillDataSourceNamesArray(RmOpenRecording aActiveRecording)
        {
            if (aActiveRecording != null)
            {

                if (aActiveRecording.DataSourceNames != null)
                {
                    string cDataSourceName;
                    int nNumberOfDatasources = aActiveRecording.DataSourceNames.Length;
                    m_DS_Names = new string[nNumberOfDatasources];
                    for (int i = 0; i < aActiveRecording.DataSourceNames.Length; i++)
                    {
                        // Indexes run from 1 to Length, so DataSourceNames is expected to be an
                        // array with a lower bound of 1.
                        cDataSourceName = aActiveRecording.DataSourceNames.GetValue(i + 1).ToString();
                        m_DS_Names[i] = cDataSourceName;
                    }
                }

            }
        }

        //==============================================================
        // handle Recording opened
        private void RecordingOpened(object sender, string Name, string ReferenceName)
        {
            // Names are cleared first, so FindSweepID returns -1 until this recording's names are
            // filled in.
            m_DS_Names = null;
            Debug.WriteLine(String.Format("Recording :'{0}' has been opened as '{1}'", Name, ReferenceName));
            RmOpenRecording activeRecording = m_OpenRecordings.ActiveRecording;
            if (activeRecording != null)
            {

                if (activeRecording.DataSourceNames != null)
                {
                    FillDataSourceNamesArray(activeRecording);
                    
                    string cDataSourceName;
                    IDataSrc srcItem;
                    // Walks the same one-based name array again to create a channel for each pool
                    // entry of electro or RDB electro type.
                    for (int i = 0; i < activeRecording.DataSourceNames.Length; i++)
                    {

                        cDataSourceName = activeRecording.DataSourceNames.GetValue(i + 1).ToString();

                        srcItem = GetDataSourceFromPool(cDataSourceName);
                        if (srcItem == null) continue;

                        if ((srcItem.DataType == DataSourceDataType.DataSourceDataTypeRDBElectro)
                            || (srcItem.DataType == DataSourceDataType.DataSourceDataTypeElectro))
                        {

                            // Only the first data source of each recorder root gets a channel.
                            // Example: "R1.Fp1" and "R1.Fp2" give one channel, built from
                            // "R1.Fp1".
                            if (IsRecorderAlreadyInList(cDataSourceName)) continue;
                            ActiveChannel channel = new ActiveChannel(this, srcItem, cDataSourceName);
                            m_Channels.Add(channel);
                        }
                    }
                }
            }
            
            // Clears the old markers, marks every channel dirty and, when channels exist,
            // schedules the first read 200 ms later.
            this.RefreshTimeMarkerReader();
        }

        //==============================================================
        // handle Recording closed
        private void RecordingClosed(object sender, string Name, string ReferenceName)
        {
            m_DS_Names = null;

            // The timer is stopped before the lists are cleared, so no new tick is scheduled
            // against channels that are being disposed.
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }

            Debug.WriteLine(String.Format("Recording :'{0}' has been closed Reference name: '{1}'", Name, ReferenceName));
            // Channels are disposed before the marker list is cleared. Clearing the marker list
            // raises OnClearTimeMarkerTable, and then the menu rebuild is requested.
            ClearChannelsList();
            ClearTimeMarkerList();
            UpdateDynamicMenuStatus();
        }

        //==============================================================
        // Refresh Timemarkers
        public void RefreshTimeMarkerReader()
        {
            // Dropping the timer first stops periodic reads while the list is emptied and the
            // flags are reset.
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }

            ClearTimeMarkerList();
            
            for (int i = 0; i < m_Channels.Count; i++)
            {
                // Every channel is flagged, so the next tick reads its full time range again.
                m_Channels[i].IsDirty = true;
            }

            // With no channels no timer is created, and the list stays empty until a recording
            // with electro sources opens.
            if (m_Channels.Count > 0) this.SetTimer(200);
            UpdateDynamicMenuStatus();
        }
      //==============================================================
        // timer tick
        private void aTimerCallMethod(Object stateObject)
        {
            if (this.m_bTimerBusy) return;
            try
            {
                this.m_bTimerBusy = true;
                GetTriggersIfDirty();
                // When the short period is in effect and more than 10 markers are loaded, the
                // timer is re-created through SetTimer with a 3000 ms due time. The current tick
                // still finishes before m_bTimerBusy is cleared.
                if ((m_nPeriod < 6000) && (m_TimeMarkers.Count > 10))
                {
                    SetTimer(3000);
                }
            }
            finally
            {
                // Cleared in finally, so a failing read does not block every later tick.
                this.m_bTimerBusy = false;
            }
        }

        //==============================================================
        // Get Triggers if dirty
        private void GetTriggersIfDirty()
        {
            // IsDirty is cleared before the read, so a flag set during the read causes another
            // read on a later tick. The menu rebuild is requested at most once per pass.
            // m_Lock keeps a closing recording from disposing the channels during the pass.
            bool bAskDynamicMenuUpdate = true;
            lock (m_Lock)
            {
                // m_Channels is null only after Dispose, and then a late tick does nothing.
                if (m_Channels == null) return;
                for (int i = 0; i < m_Channels.Count; i++)
                {
                    if (m_Channels[i].IsDirty)
                    {
                        m_Channels[i].IsDirty = false;
                        // Reads the whole time range of the channel, from Double.MinValue to
                        // Double.MaxValue.
                        m_Channels[i].GetTimeMarkers(Double.MinValue, Double.MaxValue);
                        if (bAskDynamicMenuUpdate)
                        {
                            bAskDynamicMenuUpdate = false;
                            UpdateDynamicMenuStatus();
                        }

                    }
                }
            }
        }

        //==============================================================
        // Clear Lists
        private void ClearTimeMarkerList()
        {

            lock (m_Lock)
            {
                // The list is null only after Dispose. The early return then also skips the clear
                // event.
                if (m_TimeMarkers == null) return;
                Debug.WriteLine(String.Format("Clear timemarkers list"));
                m_TimeMarkers.Clear();
            }
            // Raised outside the lock and even when the list was already empty, so listeners can
            // reset their table in either case.
            if (OnClearTimeMarkerTable != null)
            {
                OnClearTimeMarkerTable(this, new EventArgs());
            }
        }
        private void ClearChannelsList()
        {
            // Channels are disposed last to first. The list is cleared even when a Dispose throws.
            // m_Lock waits for a running read of the channels to end first.
            lock (m_Lock)
            {
                if (this.m_Channels == null) return;
                if (m_Channels.Count < 1) return;
                try
                {
                    // With a single channel, the same dispose and clear happen without the loop. A
                    // throwing Dispose is caught below, and the list is then cleared.
                    if (m_Channels.Count == 1)
                    {
                        ActiveChannel c1 = m_Channels[0];
                        c1.Dispose();
                        c1 = null;
                        m_Channels.Clear();
                        return;
                    }
                    for (int i = m_Channels.Count -1; i >= 0; i--)
                    {
                        ActiveChannel c = m_Channels[i];
                        c.Dispose();
                        c = null;
                    }
                }
                catch { };
                m_Channels.Clear();
            }
        }

        //==============================================================
        // Events

        public event TimeMarkerEventHandler OnTimeMarkerAdded = null;
        /// <summary>
        /// OnTimeMarkerAdded receives the list count after the append, while OnTimeMarkerInserted
        /// and OnTimeMarkerModified receive the list index of the marker. All three also pass its
        /// number and the marker.
        /// </summary>
        public event TimeMarkerEventHandler OnTimeMarkerInserted = null;
        public event TimeMarkerEventHandler OnTimeMarkerModified = null;
        public event EventHandler OnClearTimeMarkerTable = null;
        /// <summary>
        /// Raised when channels have been read, when markers are refreshed and when a recording
        /// closes.
        /// </summary>
        public event EventHandler RebuildDynamicMenuRequested;

        //==============================================================
        // Sweeps


        public int FindSweepID(Timemarker aTimemarker)
        {
            // Delegates to the overload with the marker's time, info text and type.
            return FindSweepID(aTimemarker.Time, aTimemarker.Info, aTimemarker.MarkerType);
        }
        public int FindSweepID(double dTime, string cInfo, TimeMarkType aMarkerType)
        {
            // Without an open recording's data source names, no sweep can be found.
            if (m_DS_Names == null) return -1;
            string cName = string.Empty;
            // Only cross and stimulus markers use their info text as a channel name. Event markers
            // always take the time-based search.
            if ((aMarkerType == TimeMarkType.TimeMarkTypeCross) || (aMarkerType == TimeMarkType.TimeMarkTypeStim))
            {
                cName = cInfo ?? string.Empty;
                cName = cName.Replace(" ", "_");
                cName = cName.Replace("-", "_");
            }

            // time based
            string cDataSourceName;
            // Time-based search is used only when there is no name. It returns the sweep from the
            // first data source, in recording order, whose sweeps contain the time.
            if (string.IsNullOrEmpty(cName))
            {
                for (int i = 0; i < m_DS_Names.Length; i++)
                {
                    cDataSourceName = m_DS_Names[i];
                    int nSweepID = GetSweepNumber(dTime, cDataSourceName);
                    if (nSweepID >= 0) return nSweepID;
                }
            }

            // name based
            for (int i = 0; i < m_DS_Names.Length; i++)
            {
                cDataSourceName = m_DS_Names[i];
                // The channel name is the last dot-separated part of the data source name.
                // Example: info "EEG-1 L" becomes "EEG_1_L", which contains "EEG_1" from
                // "Rec.EEG_1", so that source's sweep is used.
                string[] da = cDataSourceName.Split('.');
                if (da.Length > 0)
                {
                    string cChannelName = da[da.Length - 1];
                    if (cName.Contains(cChannelName))
                    {
                        int nSweepID = GetSweepNumber(dTime, cDataSourceName);
                        if (nSweepID >= 0) return nSweepID;
                    }
                }
            }

            // not found
            return -1;
        }

        private int GetSweepNumber(Timemarker aTimemarker, string cDSName)
        {
            return this.GetSweepNumber(aTimemarker.Time, cDSName);
        }

        /// <summary>
        /// Returns a one-based sweep number, or -1 when the source is missing, is not electro, or
        /// no sweep covers the time.
        /// </summary>
        internal int GetSweepNumber(double dTime, string cDSName)
        {
            IDataSrc dataSource = this.GetDataSourceFromPool(cDSName);
            if (dataSource != null)
            {
                if ((dataSource.DataType == DataSourceDataType.DataSourceDataTypeRDBElectro) || (dataSource.DataType == DataSourceDataType.DataSourceDataTypeElectro))
                {
                    int nNumberOfSweeps = dataSource.Sweeps.Count;

                    int nLow = 1;
                    int nHigh = nNumberOfSweeps;
                    // Binary search over sweeps indexed from 1, which needs the sweeps ordered by
                    // start time. Example: sweeps [0,1], [2,3] and [4,5] with dTime 2.5 check the
                    // middle sweep 2 first and return 2.
                    while (nLow <= nHigh)
                    {
                        int nMiddle = ((nLow + nHigh) / 2);

                        if (((dataSource.Sweeps[nMiddle].StartTime <= dTime)) && ((dataSource.Sweeps[nMiddle].EndTime >= dTime)))
                        {
                            return nMiddle;
                        }

                        if (dataSource.Sweeps[nMiddle].StartTime > dTime) nHigh = nMiddle - 1;
                        else nLow = nMiddle + 1;

                    }
                    if (nNumberOfSweeps == 0) return -1;
                    // A time of exactly 0 that falls in no sweep is mapped to the first sweep when
                    // at least one sweep exists.
                    if (dTime == 0) return 1;
                    return -1;
                }
            }
            return (-1);
        }

        //==============================================================
        // Find nearest trigger
        public bool FindNearestTrigger(double aTime, out int nIndex, out int nNumber)
        {

            // On a false return nIndex is -1 and nNumber is 1.
            nIndex = -1;
            nNumber = 1;
            if (m_TimeMarkers == null) return false;
            if (m_TimeMarkers.Count == 0) return false;

            double dPreviousTime = double.NaN;
            int nPreviousIndex = -1;
            // Only cross markers are candidates, and the list is walked in time order. The nearest
            // cross before aTime is remembered until the first cross after it is reached.
            for (int i = 0; i < m_TimeMarkers.Count; i++)
            {
                if (this.m_TimeMarkers[i].Time == aTime)
                {
                    if (this.m_TimeMarkers[i].MarkerType == TimeMarkType.TimeMarkTypeCross)
                    {
                        nNumber = this.m_TimeMarkers[i].Number;
                        nIndex = i;
                        return true;
                    }

                }

                if (this.m_TimeMarkers[i].Time > aTime)
                {
                    if (this.m_TimeMarkers[i].MarkerType == TimeMarkType.TimeMarkTypeCross)
                    {
                        if (double.IsNaN(dPreviousTime))
                        {
                            nNumber = this.m_TimeMarkers[i].Number;
                            nIndex = i;
                            return true;
                        }

                        // The later cross wins only when it is strictly closer, so a tie goes to
                        // the earlier one. Example: crosses at 1.0 and 4.0 with aTime 3.0 give
                        // index 1, and with aTime 2.5 they give index 0.
                        if (Math.Abs(aTime - dPreviousTime) > Math.Abs(this.m_TimeMarkers[i].Time - aTime))
                        {
                            nNumber = this.m_TimeMarkers[i].Number;
                            nIndex = i;
                            return true;
                        }
                        else
                        {
                            nNumber = this.m_TimeMarkers[nPreviousIndex].Number;
                            nIndex = nPreviousIndex;
                            return true;
                        }

                    }
                }
                if (this.m_TimeMarkers[i].MarkerType == TimeMarkType.TimeMarkTypeCross)
                {
                    dPreviousTime = this.m_TimeMarkers[i].Time;
                    nPreviousIndex = i;
                }


            }

            // No cross lies after aTime, so the last cross before it is returned, if there is one.
            if (!double.IsNaN(dPreviousTime))
            {
                nNumber = this.m_TimeMarkers[nPreviousIndex].Number;
                nIndex = nPreviousIndex;
                return true;
            }

            return false;

        }

        /// <summary>
        /// Searches from the newest marker backwards and returns true only when both time and type
        /// match exactly. Otherwise it returns where to insert: nNumber is the number of the
        /// nearest earlier marker of the same type plus one, and dPreviousTime is that marker's
        /// time, or -1 when there is none. Example: Cross #1 at 1.0 and #2 at 3.0, new Cross at 5.0
        /// gives nIndex 2, nNumber 3, dPreviousTime 3.0. An empty list gives nIndex -1 and
        /// dPreviousTime -1.
        /// </summary>
        private bool FindTimeMarker(double aTime, TimeMarkType aTimeMarkType, out int nIndex, out int nNumber, out double dPreviousTime)
        {

            nIndex = -1;
            nNumber = 1;
            dPreviousTime = -1;

            if (m_TimeMarkers == null) return false;

            if (m_TimeMarkers.Count == 0)
            {
                return false;
            }

            // Scans from the end because new markers usually come later than all loaded ones, and
            // the first step then settles the answer.
            for (int i = m_TimeMarkers.Count - 1; i >= 0; i--)
            {
                if (m_TimeMarkers[i].Time == aTime)
                {
                    if (m_TimeMarkers[i].MarkerType == aTimeMarkType)
                    {
                        nNumber = m_TimeMarkers[i].Number;
                        dPreviousTime = m_TimeMarkers[i].Time;
                        nIndex = i;
                        return true;
                    }

                }

                if (aTime > m_TimeMarkers[i].Time)
                {
                    // A later marker of the same type seen above is no predecessor.
                    dPreviousTime = -1;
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
                // Remembers the earliest later marker of the same type seen so far. Its number is
                // kept when no earlier same-type marker exists. Example: Stim at 1.0 and Cross #1
                // at 3.0, then a new Cross at 2.0 gives nIndex 1, nNumber 1 and dPreviousTime -1.
                if (aTime < m_TimeMarkers[i].Time)
                {
                    if (m_TimeMarkers[i].MarkerType == aTimeMarkType)
                    {
                        nNumber = m_TimeMarkers[i].Number;
                        dPreviousTime = m_TimeMarkers[i].Time;
                    }
                }

            }

            // Reached when aTime is earlier than every marker. The new marker goes first with
            // number 1, and dPreviousTime 0 makes its delta equal to its own time.
            nIndex = 0;
            nNumber = 1;
            dPreviousTime = 0;
            return false;
        }

        //==============================================================
        // Time string
        internal string GetTimeString(Timemarker aTimeMarker)
        {
            // Relative format returns the marker's offset in seconds and uses none of the UTC
            // fields.
            DateTimeEx tu = new DateTimeEx();

            if (m_Preferences.TimemarkerTimeFormat == TrigTimeFormat.Relative)
            {
                return (Time.ConvertSecondsToString(aTimeMarker.Time, m_Preferences.TimemarkerDecimals));
            }

            // Builds the recording's start time from the marker's UTC year, day of year and time
            // of day, then adds the marker's offset in seconds.
            ExTimeDate.RecordingTimeToDATE(aTimeMarker.UTCYear, aTimeMarker.UTCYearDay, aTimeMarker.UTCTime, ref tu);
            if (m_Preferences.TimemarkerTimeFormat == TrigTimeFormat.Local)
            {
                tu.datetime = tu.datetime.ToLocalTime();
            }
            TimeSpanEx tse = ExTimeDate.SecondsToTimeSpanEx(aTimeMarker.Time);
            DateTimeEx newTime = ExTimeDate.AddTimeSpanEx(tu, tse);

            DateFormat aDateFormat = DateFormat.Full;
            // Only the two named date formats pass through. Any other preference value is shown as
            // Full.
            if (m_Preferences.TimemarkerDateFormat == DateFormat.ShowDateAsNoDetails) aDateFormat = DateFormat.ShowDateAsNoDetails;
            else if (m_Preferences.TimemarkerDateFormat == DateFormat.ShowDateAsMinuteDetails) aDateFormat = DateFormat.ShowDateAsMinuteDetails;
            return ExTimeDate.DateTimeExToStr(newTime, m_Preferences.TimemarkerDecimals, aDateFormat);


        }
        //==============================================================
        // Delta time strings
        private string Seconds2StringInSeconds(double aSeconds)
        {

            string cFormat = string.Empty;
            // Builds a '#' pattern. Example: FixedPoint with 3 before and 2 after gives "###.##",
            // Scientific with 4 digits gives "#.###E##", Engineering with 3 gives "#.##k", and
            // FloatingPoint with 4 gives "####.".
            if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.FixedPoint)
            {
                for (int i = 0; i < m_Preferences.DT_BeforeSeparator; i++) cFormat = cFormat + "#";
                cFormat = cFormat + ".";
                for (int i = 0; i < m_Preferences.DT_AfterSeparator; i++) cFormat = cFormat + "#";
            }
            else
            {
                for (int i = 0; i < m_Preferences.DT_NumberOfDigits; i++) cFormat = cFormat + "#";

                if ((m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Scientific) 
                    || (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Engineering))
                { 
                    if (m_Preferences.DT_NumberOfDigits > 1) cFormat = cFormat.Insert(1, ".");
                }

                if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.FloatingPoint) cFormat = cFormat + ".";

                if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Scientific) cFormat = cFormat + "E##";

                if (m_Preferences.DT_TrigSecondsFormat == TrigSecondsFormat.Engineering) cFormat = cFormat + "k";

            }
            return (Parser.GetFormatedValue(aSeconds, cFormat, "s"));

        }
        internal string Seconds2String(double aSeconds)
        {

            int nDecimals = m_Preferences.DT_Decimals;

            bool bSec = true;
            // Auto chooses seconds while the signed value is at or below DT_AutoThreshold and
            // hours:minutes:seconds above it.
            if (m_Preferences.DT_Format == DeltaTFormat.InHoursMinutesSeconds) bSec = false;
            else if (m_Preferences.DT_Format == DeltaTFormat.Auto)
            {
                if (aSeconds > m_Preferences.DT_AutoThreshold) bSec = false;
                else bSec = true;

            }

            string cSign = "";
            double dSeconds = aSeconds;
            if (aSeconds < 0)
            {
                cSign = "- ";
                dSeconds = -aSeconds;
            }

            if (bSec)
            {
                return Seconds2StringInSeconds(aSeconds);
            }
            else
            {
                // Splits the absolute value into whole hours, whole minutes and the rest. Example:
                // 3725.5 s with 1 decimal gives "1:02:05.5", and -3725.5 s gives "- 1:02:05.5".
                // Hours are not zero-padded.
                int nHours = (int)(Math.Truncate(dSeconds / 3600.0));
                dSeconds -= (nHours * 3600);
                int nMin = (int)(Math.Truncate(dSeconds / 60.0));

                dSeconds -= nMin * 60;

                string cFormat;
                double dSec;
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


        }

        //==============================================================
        // Fire Markers Event
        internal void FireTimeMarkerEvent(object sender, int UTCYear, int UTCYearDay, double UTCTime, double aTime, TimeMarkType aTimeMarkerType, string EventType, string EventInfo)
        {

            // Markers whose type is hidden by the preferences are dropped before the lock. Types
            // other than cross, stimulus and event always pass.
            switch (aTimeMarkerType)
            {
                case TimeMarkType.TimeMarkTypeCross:
                case TimeMarkType.TimeMarkTypeStim:
                    if (this.m_Preferences.ShowTriggers == false) return;
                    break;
                case TimeMarkType.TimeMarkTypeEvent:
                    if (this.m_Preferences.ShowEventMarks == false) return;
                    break;
            }

            lock (m_Lock)
            {
                Debug.WriteLine(String.Format("XXXX FireTimeMarkerEvent: Time: {0}, Source: {1}, Name: '{2}' Length Timemarker list: {3}", aTime, EventType, EventInfo, m_TimeMarkers.Count));

                int nIndex = -1;
                int nTriggerNumber = -1;
                double dPreviousTime;
                // A false result means no marker with this exact time and type exists, so a new
                // one is built at the returned index with the returned number.
                if (!FindTimeMarker(aTime, aTimeMarkerType, out nIndex, out nTriggerNumber, out dPreviousTime))
                {
                    Timemarker trigger;
                    trigger.Number = nTriggerNumber;
                    trigger.Info = EventInfo;
                    trigger.EventType = EventType;
                    trigger.Time = aTime;
                    // dPreviousTime is -1 when no earlier marker of this type exists, and the
                    // delta is then 0.
                    if (dPreviousTime < 0) trigger.DeltaTime = 0;
                    else trigger.DeltaTime = aTime - dPreviousTime;
                    trigger.MarkerType = aTimeMarkerType;
                    trigger.UTCYear = UTCYear;
                    trigger.UTCYearDay = UTCYearDay;
                    trigger.UTCTime = UTCTime;

                    // nIndex is -1 for an empty list and equals Count when the marker is later
                    // than all others. Both cases append.
                    if ((nIndex < 0) || (nIndex == m_TimeMarkers.Count))
                    {
                        m_TimeMarkers.Add(trigger);
                        if (OnTimeMarkerAdded != null)
                        {
                            OnTimeMarkerAdded(this, m_TimeMarkers.Count, nTriggerNumber, trigger);
                        }                        
                    }
                    else
                    {
                        
                        m_TimeMarkers.Insert(nIndex, trigger);
                        if (OnTimeMarkerInserted != null)
                        {
                            OnTimeMarkerInserted(this, nIndex, nTriggerNumber, trigger);
                        }
                        // Every later marker of the same type moves up by one, so numbers stay
                        // consecutive per type, and its delta is taken from the marker before it.
                        // Each change is reported with its list index.
                        double dPrevious = aTime;
                        // Example: Cross #1 at 3.0 and a new Cross at 2.0 inserted as #1. The old
                        // marker becomes #2 with delta 1.0.
                        for (int i = nIndex + 1; i < m_TimeMarkers.Count; i++)
                        {
                            if (m_TimeMarkers[i].MarkerType == aTimeMarkerType)
                            {
                                Timemarker next;
                                next.Number = this.m_TimeMarkers[i].Number + 1;
                                next.Info = m_TimeMarkers[i].Info;
                                next.EventType = m_TimeMarkers[i].EventType;
                                next.Time = m_TimeMarkers[i].Time;
                                next.DeltaTime = next.Time - dPrevious;
                                dPrevious = next.Time;
                                next.MarkerType = m_TimeMarkers[i].MarkerType;
                                next.UTCYear = m_TimeMarkers[i].UTCYear;
                                next.UTCYearDay = m_TimeMarkers[i].UTCYearDay;
                                next.UTCTime = m_TimeMarkers[i].UTCTime;

                                m_TimeMarkers[i] = next;
                                if (OnTimeMarkerModified != null)
                                {
                                    OnTimeMarkerModified(this, i, next.Number, next);
                                }
                            }
                        }

                        
                    }
                }
                else // modify
                {
                    // Timemarker is a value type (it is filled field by field without new), so the
                    // copy is changed and then written back into the list.
                    var trigger = m_TimeMarkers[nIndex];
                    // A repeat of an existing marker with the same info raises nothing. An empty
                    // new info never overwrites the stored one.
                    if (string.Equals(trigger.Info, EventInfo))
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(EventInfo))
                    {
                        trigger.Info = EventInfo;
                        m_TimeMarkers[nIndex] = trigger;
                        if (OnTimeMarkerModified != null)
                        {
                            OnTimeMarkerModified(this, nIndex, trigger.Number, trigger);
                        }

                    }
                }
            }
        }
        //==============================================================
        // Update

        internal void Update(double dStartTime = double.MinValue, double dEndTime = double.MaxValue)
        {
            UpdateDelegate aUpdateDelegate = new UpdateDelegate(this.InternalUpdater);
            // Returns at once. The read runs asynchronously through the delegate and reports
            // nothing back to the caller.
            aUpdateDelegate.BeginInvoke(dStartTime, dEndTime, null, null);
        }

        private void InternalUpdater(double dStartTime, double dEndTime)
        {

            lock (m_Lock)
            {
                // Unlike the timer path, this reads every channel in the given range whatever its
                // IsDirty flag is.
                for (int i = 0; i < m_Channels.Count; i++)
                {
                    m_Channels[i].GetTimeMarkers(dStartTime, dEndTime);
                }
            }

        }




        //==============================================================
        // Close and Dispose
        #region " Closing and Disposing "

        /// <summary>
        /// Dispose unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer has nothing left to do after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the connector
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {

            // Repeated calls do nothing after the first.
            if (m_bDisposed) return;

            if (isDisposing)
            {
                // The timer is stopped first so no new tick is scheduled while the lists are torn
                // down.
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }

                this.UnHookFromGroupAll();
                this.m_GroupAll = null;
                this.m_Acq = null; 

                this.UnHookFromRecordingManager();
                ClearTimeMarkerList();
                // Setting the lists to null makes later ticks, clears and searches return early
                // through their null checks.
                m_TimeMarkers = null;
                ClearChannelsList();
                m_Channels = null;

                this.m_DataManager = null;
                this.m_OpenRecordings = null;
                this.m_RecordingManager = null;
                this.m_Preferences = null;

            }

            // Set on both paths, so a finalizer run after a partial Dispose does nothing more.
            m_bDisposed = true;
        }
        #endregion

    }


}

/*
 * Turns a recording's time marks into rows for the trigger table. The constructor ties one data
 * source and its pool entry to the time-marks source named in that data source's "TimeMarksDS"
 * property. Marks are read over a time range, one by one, and each event mark or trigger becomes a
 * label string. That label goes to the owning RecordingTriggerReader through FireTimeMarkerEvent,
 * along with the UTC time and the mark's time. Change notifications from either pool entry set
 * IsDirty, which the owner can read and clear. Dispose unhooks from both pool entries and drops
 * every reference.
 */
using System;
using System.Diagnostics;
using RecordingInterface;
using Perception.Common;
using Perception.Interfaces;


namespace Perception.TriggerTable
{
	public partial class ActiveChannel : IDisposable
	{
		internal const int TEST_TRGS = 5;
		/// <summary>
		/// Key into DataManager.PoolEntries for the channel's own data source; it is set once and
		/// never changed.
		/// </summary>
		private string m_strPoolName;
		private IDataSrc m_DS = null;
		private DataSrcManager.PoolEntry m_DSPE = null;
		private IDataSrc m_TimeMarks;
		private DataSrcManager.PoolEntry m_TimeMarksPE = null;
		/// <summary>
		/// Set to true in the constructor, so each successful time-marks lookup reads every
		/// existing marker straight away.
		/// </summary>
		private bool m_bFetchTimemarkers;
		private bool m_bDisposed = false;
		/// <summary>
		/// Set by the change handlers when new or changed time markers may be present; only a
		/// caller clearing IsDirty resets it.
		/// </summary>
		private bool m_bIsDirty = false;
		private RecordingTriggerReader m_Parent;


		/// <summary>
		/// m_Parent is assigned before GetTimeMarks because that call may read all markers, and
		/// each marker fires an event on the parent right away.
		/// </summary>
		public ActiveChannel(RecordingTriggerReader aParent, IDataSrc aDS, string aPoolName)
		{
			this.m_bIsDirty = false;
			this.m_Parent = aParent;
			this.m_bFetchTimemarkers = true;
			this.m_DS = aDS;
			this.m_strPoolName = aPoolName;
			this.GetDSPoolEntry();
			this.GetTimeMarks();
			this.HookToDSPE();
			this.HookToTimeMarksPE();
		}

		~ActiveChannel()
		{
			this.Dispose(false);
		}

		public bool IsDirty
		{
			get { return m_bIsDirty; }
			set { m_bIsDirty = value; }
		}

		#region DS

		/// <summary>
		/// Leaves m_DSPE null when there is no data source or the pool has no entry under
		/// m_strPoolName, so later hook and unhook code can find it missing.
		/// </summary>
		private void GetDSPoolEntry()
		{
			if (m_DS == null)
				return;
			if (!DataManagerWrapper.DataManager.PoolEntries.EntryExists(m_strPoolName))
				return;
			m_DSPE = DataManagerWrapper.DataManager.PoolEntries[m_strPoolName];
		}

		/// <summary>
		/// If the time-marks entry was not found earlier, this retries the lookup on each data
		/// arrival. Once the entry exists, it unhooks from the data source so this retry stops, and
		/// it raises the dirty flag.
		/// </summary>
		private void m_DSPE_DataAdded(double StartTime, double EndTime)
		{
			// New data, earlier non-existent TimeMarkers could be 
			//  available. This is flagged as 'IsDirty'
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

		#endregion

		public string PoolName
		{
			get { return m_strPoolName; }
		}

		#region TimeMarks

		/// <summary>
		/// Both fields are cleared first, so an early return leaves the channel with no time-marks
		/// source. The pool name comes from the data source's "TimeMarksDS" property, and a null or
		/// empty value stops the lookup.
		/// </summary>
		private void GetTimeMarks()
		{
			// Get the bexTimeMarks datasrc
			m_TimeMarks = null;
			m_TimeMarksPE = null;

			if (m_DS == null)
				return;

			// Any exception is caught and ignored, and the fields keep whatever was assigned
			// before it was thrown.
			try
			{
				IProperty iPropTimeMarksDS = null;
				// Use helper function to retrieve named properties (the UI SDK has a wrapper for this)
				if (!DataSources.GetProperty(m_DS, "TimeMarksDS", ref iPropTimeMarksDS))
					return;
				if (iPropTimeMarksDS == null)
					return;
				string strTimeMarksProperty = iPropTimeMarksDS.Value as string;
				if (string.IsNullOrEmpty(strTimeMarksProperty))
					return;

				m_TimeMarksPE = DataManagerWrapper.DataManager.PoolEntries[strTimeMarksProperty];
				if (m_TimeMarksPE == null)
					return;

				m_TimeMarks = m_TimeMarksPE.DataSource;

				if (m_bFetchTimemarkers)
				{
					// This read also fires an event for each marker found, so the parent receives
					// the full history on first lookup.
					GetAllTimeMarkers();
				};

				HookToTimeMarksPE();
			}
			catch
			{
			}
		}

		private void TimeMarksPE_DataChanged()
		{
			// TimeMarkers changed, this is flagged as 'IsDirty'
			m_bIsDirty = true;
		}

		private void TimeMarksPE_TimeMarkersAdded(double StartTime, double EndTime)
		{
			// TimeMarkers changed, this is flagged as 'IsDirty'
			m_bIsDirty = true;
		}

		#endregion

		#region TimeMark Handling

		/// <summary>
		/// Double.MinValue to Double.MaxValue covers every marker time the source can hold.
		/// </summary>
		internal void GetAllTimeMarkers()
		{
			if (m_TimeMarks == null)
				return;

			GetTimeMarkers(Double.MinValue, Double.MaxValue);
		}

		/// <summary>
		/// Resolves the time-marks source lazily, so a caller can ask for markers before the source
		/// exists. The call does nothing if the source is still missing.
		/// </summary>
		internal void GetTimeMarkers(double dStartTime, double dEndTime)
		{
			// Do we have to get the timemarkers DS
			if (m_TimeMarks == null)
			{
				GetTimeMarks();
			}
			if (m_TimeMarks == null)
				return;

			object o;
			// The result comes back as an untyped object; anything that is not ITimeMarks is
			// treated as no markers.
			m_TimeMarks.Data(dStartTime, dEndTime, out o);
			ITimeMarks marks = o as ITimeMarks;
			if (marks != null)
			{
				if (marks.Count > 0)
				{
					for (int j = 0; j < marks.Count; j++)
					{
						// The collection is indexed from 1, so with Count 3 the loop reads items
						// 1, 2 and 3.
						ITimeMark itfTimeMark = marks[j + 1];

						// Only event marks and the two trigger mark types lead to a Process call;
						// the other mark types produce no output.
						switch (itfTimeMark.MarkType)
						{
							case TimeMarkType.TimeMarkType_BookMark:
								IBookMark itfBookMark = itfTimeMark as IBookMark;
								break;

							case TimeMarkType.TimeMarkType_Event:
								IEventMark itfEventMark = itfTimeMark as IEventMark;
								if (itfEventMark != null)
								{
									Process(itfEventMark);
								}
								break;

							case TimeMarkType.TimeMarkType_Marker:
								IMarker itfMarker = itfTimeMark as IMarker;
								break;

							case TimeMarkType.TimeMarkType_NYTrig:
								ITrigger itfTrigger = itfTimeMark as ITrigger;
								if (itfTrigger != null)
								{
									Process(itfTrigger);
								}
								break;

							case TimeMarkType.TimeMarkType_Trig:
								ITrigger itfTrigger2 = itfTimeMark as ITrigger;
								if (itfTrigger2 != null)
								{
									Process(itfTrigger2);
								}
								break;

							case TimeMarkType.TimeMarkType_VoiceMark:
								IVoiceMark itfVoice = itfTimeMark as IVoiceMark;
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps the event type to a fixed English label, adds the UTC time and forwards the mark's
		/// time, type and EventInfo to the parent.
		/// </summary>
		private void Process(IEventMark itfEventMark)
		{
			string strEventType;

			switch (itfEventMark.EventType)
			{
				case EventMarkType.EventMarkType_RecStart: //RecordingStart
					strEventType = "Recording Start";
					break;
				case EventMarkType.EventMarkType_RecStop: //RecordingEnd
					strEventType = "Recording End";
					break;
				case EventMarkType.EventMarkType_SyncLost: //SyncLost
					strEventType = "Sync Lost";
					break;
				case EventMarkType.EventMarkType_SyncRecovered: //SyncRecovered
					strEventType = "Sync Recovered";
					break;
				case EventMarkType.EventMarkType_ChLinkLost: //ChanLinkLost
					strEventType = "Channel Link Lost";
					break;
				case EventMarkType.EventMarkType_ChLinkRecovered: //ChanLinkRecovered
					strEventType = "Channel Link Recovered";
					break;
				case EventMarkType.EventMarkType_ChLinkBad: //ChanLinkBad
					strEventType = "Channel Link Bad";
					break;
				case EventMarkType.EventMarkType_MemTestFailed: //RecorderMemTestFailed
					strEventType = "Recorder Mem Test Failed";
					break;
				case EventMarkType.EventMarkType_RecSuspended: //RecordingSuspended
					strEventType = "Recording Suspended";
					break;
				case EventMarkType.EventMarkType_RecPaused: //RecordingPaused
					strEventType = "Recording Paused";
					break;
				case EventMarkType.EventMarkType_ChOverload: //ChanOverload
					strEventType = "Channel Overload";
					break;
				case EventMarkType.EventMarkType_ChOverloadEnd: //ChanOverloadEnd
					strEventType = "Channel Overload End";
					break;
				case EventMarkType.EventMarkType_InputFrequencyTooHigh_Start: //InputFrequencyTooHigh_Start
					strEventType = "Input Frequency Too High Start";
					break;
				case EventMarkType.EventMarkType_InputFrequencyTooHigh_End: //InputFrequencyTooHigh_End
					strEventType = "Input Frequency Too High End";
					break;
				case EventMarkType.EventMarkType_InputFrequencyTooLow_Start: //InputFrequencyTooLow_Start
					strEventType = "Input Frequency Too Low Start";
					break;
				case EventMarkType.EventMarkType_InputFrequencyTooLow_End: //InputFrequencyTooLow_End
					strEventType = "Input Frequency Too Low End";
					break;
				case EventMarkType.EventMarkType_CDCyclesLost: //CycleDetectCyclesLost
					strEventType = "Cycle Detect Cycles Lost";
					break;
				case EventMarkType.EventMarkType_CDCyclesRecovered: //CycleDetectCyclesRecovered
					strEventType = "Cycle Detect Cycles Recovered";
					break;
				case EventMarkType.EventMarkType_CDCyclesOverload_Start: //CycleDetectCyclesOverload_Start
					strEventType = "Cycle Detect Cycles OverLoad Start";
					break;
				case EventMarkType.EventMarkType_CDCyclesOverload_End: //CycleDetectCyclesOverload_End
					strEventType = "Cycle Detect Cycles Overload End";
					break;
				case EventMarkType.EventMarkType_TrigMissed: //SoftwareTriggerMissed
					strEventType = "Software Trigger Missed";
					break;
				case EventMarkType.EventMarkType_TimeJump_Gap_Start: //TimeJump_Gap_Start			
					strEventType = "Time Jump Gap Start";
					break;
				case EventMarkType.EventMarkType_TimeJump_Gap_End: //TimeJump_Gap_End				
					strEventType = "Time Jump Gap End";
					break;
				case EventMarkType.EventMarkType_TimeJump_Overlap_Start: //TimeJump_Overlap_Start		
					strEventType = "Time Jump Overlap Start";
					break;
				case EventMarkType.EventMarkType_TimeJump_Overlap_End: //TimeJump_Overlap_End		
					strEventType = "Time Jump Overlap End";
					break;
				case EventMarkType.EventMarkType_TimeJump_DuringSweep: //TimeJump_DuringSweep	
					strEventType = "Time Jump During Sweep";
					break;
				case EventMarkType.EventMarkType_PTP_SyncMaster_Info: //PTP_SyncMaster_Info
					strEventType = "PTP SyncMaster Info";
					break;
				case EventMarkType.EventMarkType_PTP_SyncMaster_Changed: //PTP_SyncMaster_Changed
					strEventType = "PTP SyncMaster Changed";
					break;
				case EventMarkType.EventMarkType_AngleOverload_Start: //Angle_OverLoad_Start
					strEventType = "Angle OverLoad Start";
					break;
				case EventMarkType.EventMarkType_AngleOverload_End: //Angle_OverLoad_End
					strEventType = "Angle OverLoad End";
					break;
				case EventMarkType.EventMarkType_NoRefPulse_Start: //Angle_NoRefPulse_Start
					strEventType = "No Reference Pulse Start";
					break;
				case EventMarkType.EventMarkType_NoRefPulse_End: //Angle_NoRefPulse_End
					strEventType = "No Reference Pulse End";
					break;
				case EventMarkType.EventMarkType_PTP_NoAccurateMaster: //PTP_Sync_NoAccurateMaster
					strEventType = "PTP Sync No Accurate Master";
					break;
				case EventMarkType.EventMarkType_GPS_Satellites_Lost: //GPS_Angle_NumberSatellites_Lost
					strEventType = "GPS Satellites Lost";
					break;
				case EventMarkType.EventMarkType_GPS_Satellites_Restored: //GPS_Angle_NumberSatellites_Restored
					strEventType = "GPS Satellites Restored";
					break;
				// Event types not listed above are labelled "Unknown" rather than skipped, so
				// every event mark still produces a row.
				default:
					strEventType = "Unknown";
					break;
			}

			// UTC Time
			int nUTCSeconds = 0;
			int nUTCFraction = 0;
			double dTimeWithinRecording = 0.0d;
			bool bUTCValid = false;

			if (m_TimeMarks != null)
			{
				// The UTC values come from the time-marks source, not from the individual mark.
				// When they are not valid, all three are set to zero so the parent never receives
				// partial values.
				m_TimeMarks.GetUTCTime(out nUTCSeconds, out nUTCFraction, out dTimeWithinRecording, out bUTCValid);
				if (!bUTCValid)
				{
					nUTCSeconds = 0;
					nUTCFraction = 0;
					dTimeWithinRecording = 0.0d;
				}
			}

			m_Parent.FireTimeMarkerEvent(this, nUTCSeconds, nUTCFraction, dTimeWithinRecording, itfEventMark.Time, itfEventMark.MarkType, strEventType, itfEventMark.EventInfo);
		}

		/// <summary>
		/// Same path as the event overload, except the label comes from the trigger source and the
		/// trigger name is passed instead of event info.
		/// </summary>
		private void Process(ITrigger aTrigger)
		{
			bool bUTCValid;

			string strName = "";
			// Newlines in the name become semicolons, so "A\nB" is sent as "A;B" and stays on one
			// line. A null or empty name is sent as "".
			if (!string.IsNullOrEmpty(aTrigger.Name))
				strName = aTrigger.Name.Replace('\n', ';');
			Debug.WriteLine(string.Format("Trigger: {0}, Time: {1}, Source: {2}", strName, aTrigger.Time, aTrigger.TriggerSource));

			string strTriggerType;
			switch (aTrigger.TriggerSource)
			{
				case TriggerSourceInfo.TriggerSourceInfo_Auto:
					strTriggerType = "Auto Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_Bus:
					strTriggerType = "Bus Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_Channel:
					strTriggerType = "Channel Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_Display:
					strTriggerType = "Display Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_External:
					strTriggerType = "External Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_Manual:
					strTriggerType = "Manual Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_NoData:
					strTriggerType = "No Data";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_NoTrigger:
					strTriggerType = "No Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_Unknown:
					strTriggerType = "Unknown Source";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_Mask:
					strTriggerType = "Mask Trigger";
					break;
				case TriggerSourceInfo.TriggerSourceInfo_MyChannel:
					strTriggerType = "MyChannel Trigger";
					break;
				// TriggerSourceInfo_Unknown and any unlisted value both give "Unknown Source".
				default:
					strTriggerType = "Unknown Source";
					break;
			}

			// UTC Time
			int nUTCSeconds = 0;
			int nUTCFraction = 0;
			double dTimeWithinRecording = 0.0d;
			bUTCValid = false;

			if (m_TimeMarks != null)
			{
				m_TimeMarks.GetUTCTime(out nUTCSeconds, out nUTCFraction, out dTimeWithinRecording, out bUTCValid);
				if (!bUTCValid)
				{
					nUTCSeconds = 0;
					nUTCFraction = 0;
					dTimeWithinRecording = 0.0d;
				}
			}

			m_Parent.FireTimeMarkerEvent(this, nUTCSeconds, nUTCFraction, dTimeWithinRecording, aTrigger.Time, aTrigger.MarkType, strTriggerType, strName);
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Repeated calls return at once because of m_bDisposed. The finalizer path (isDisposing
		/// false) only sets the flag and leaves event unhooking to an explicit Dispose.
		/// </summary>
		protected virtual void Dispose(bool isDisposing)
		{
			if (m_bDisposed)
				return;

			if (isDisposing)
			{
				// Unhooking happens before the references are cleared, so the unhook calls can
				// still reach both pool entries.
				this.UnHookFromTimeMarksPE();
				this.UnHookFromDSPE();
				m_TimeMarks = null;
				m_TimeMarksPE = null;
				m_DS = null;
				m_DSPE = null;
			}
			m_bDisposed = true;
		}
		#endregion
	}
}

/*
 * Shows the recording's time markers as rows of a read-only grid and lets the user export those
 * rows, copy them, or jump linked displays to a marker's time. A RecordingTriggerReaderEx reads
 * the markers and raises added, inserted, modified and clear events, often from another thread;
 * the handlers here marshal each event onto the UI thread and then fill the base class's
 * UserTable, which feeds dataGridView. UserTable rows and columns are 1-based with row 1 holding
 * the titles, so marker k of the private list sits in table row k+2 and grid row k+1. The table's
 * preferences, and the grid's column widths, are saved through XML embedded in the serialization
 * data and reloaded by the deserialization constructor. A timer fills sweep numbers that were not
 * yet known when their rows were written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Perception.Interfaces;
using Perception.Components;
using Perception.UserKeys;
using RecordingInterface;
using TimeView;
using Perception.ILO;
using Perception.Core;
using Perception.Controls;
using Perception.Common;
using Perception.TriggerTableEx.Properties;

namespace Perception.TriggerTableEx
{
	/// <summary>
	/// Grid control bound to a trigger reader; serialized by hand through GetObjectData and the
	/// protected constructor.
	/// </summary>
	[Serializable]
	public class TriggerTableEx : TriggerBaseTableEx, ITriggerTableEx, ISerializable
	{

		/// <summary>
		/// 1-based UserTable column numbers; the grid's 0-based column is always the constant minus
		/// one.
		/// </summary>
		internal const int COL_TIMEMARKER_COUNT = 1;
		internal const int COL_TIMEMARKER_TIME = 2;
		internal const int COL_TIMEMARKER_DELTA_TIME = 3;
		internal const int COL_TIMEMARKER_SWEEP = 4;
		internal const int COL_TIMEMARKER_EVENTTYPE = 5;
		internal const int COL_TIMEMARKER_EVENTINFO = 6;
		/// <summary>
		/// Extra columns start at 7, right after the Info column.
		/// </summary>
		internal const int COL_TIMEMARKER_FIRST_EXTRA_COLUMN = COL_TIMEMARKER_EVENTINFO + 1;
		/// <summary>
		/// Caps how many preference extra columns get a table column, so the table has at most 16
		/// columns; AddTrigger also uses it as the step between forced grid repaints.
		/// </summary>
		internal const int COL_TIMEMARKER_EXTRA_FIELDS = 10;

		public static string GetDefaultUserName()
		{
			// Localized default title for a new table.
			return Resources.TriggerTableName;
		}



		// Fields
		private List<Timemarker> m_RowTimeMarkers = new List<Timemarker>();
		/// <summary>
		/// Source of the markers and of their time, delta and sweep formatting; replaced by
		/// InitTriggerReader and released in CleanUp.
		/// </summary>
		private RecordingTriggerReaderEx m_RecTrgReader;
		/// <summary>
		/// Shared with the reader and the properties dialog, so edits made through either are seen
		/// by the table without copying.
		/// </summary>
		private Preferences m_Preferences;
		private bool m_bDisposed;
		/// <summary>
		/// The four export flags block a second start of the same export while its worker thread is
		/// still running; each is set on the UI thread and cleared by the worker.
		/// </summary>
		private bool m_bPostToWordBusy;
		private bool m_bPostToExcelBusy;
		private bool m_bAppendToExcelBusy;
		private bool m_bCopyToExcelBusy;
		/// <summary>
		/// Stops TimerGetSweepID_Tick from being entered again while it is scanning rows.
		/// </summary>
		private bool m_bBusyGetSweepID;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip DynamicContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem dymi_Refresh;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem dymi_PostToExcel;
		private System.Windows.Forms.ToolStripMenuItem dymi_AppendToExcel;
		private System.Windows.Forms.ToolStripMenuItem dymi_CopyToExcel;
		private System.Windows.Forms.ToolStripMenuItem dymi_PostToWord;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem dymi_CopyToClipboard;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem micCopyToClipBoard;
		private System.Windows.Forms.ToolStripMenuItem micRefresh;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton tsb_ExcelPost;
		private System.Windows.Forms.ToolStripButton tsb_ExcelAppend;
		private System.Windows.Forms.ToolStripButton tsb_ExcelCopy;
		private System.Windows.Forms.ToolStripButton tsbPostToWord;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton tsbCopyToClipboard;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton tsbCalculate;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		/// <summary>
		/// Ticks every 2000 ms once enabled; each tick disables it, so it fires only once per time
		/// it is enabled.
		/// </summary>
		private System.Windows.Forms.Timer TimerGetSweepID;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		// Constructors
		public TriggerTableEx()
		{
			Construct();
		}

		/// <summary>
		/// Builds the full control first so that Deserialize has a grid, preferences and reader to
		/// load into.
		/// </summary>
		protected TriggerTableEx(SerializationInfo info, StreamingContext c)
		{
			Construct();
			if (!IsInDesignMode)
			{
				Deserialize(info, c);
			}
		}


		// Private Methods
		private void Construct()
		{
			// Must exist before InitializeComponent and ClearTriggerTable, which read the extra
			// column and format settings.
			m_Preferences = new Preferences();

			InitializeComponent();

			// Grid columns are 0-based, hence the minus one on each 1-based constant.
			dataGridView.Columns[COL_TIMEMARKER_COUNT - 1].Width = 40;
			dataGridView.Columns[COL_TIMEMARKER_TIME - 1].Width = 100;
			dataGridView.Columns[COL_TIMEMARKER_DELTA_TIME - 1].Width = 100;
			dataGridView.Columns[COL_TIMEMARKER_SWEEP - 1].Width = 40;
			dataGridView.Columns[COL_TIMEMARKER_EVENTINFO - 1].Width = 100;
			dataGridView.Columns[COL_TIMEMARKER_EVENTTYPE - 1].Width = 100;

			dataGridView.ReadOnly = true;
			dataGridView.MultiSelect = false;
			dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

			// Writes the title row and sizes the table to its column count before any marker row
			// arrives.
			ClearTriggerTable();
			InitTriggerReader();

			// Il est impératif de mettre ce Sync après la mise en place
			// des Columns car ces dernières étaient initialisées ici dans
			// ctrl_Item dans les versions précédentes.
			SyncWithDataGrid();
		}

		/// <summary>
		/// Empty; nothing in this class calls it.
		/// </summary>
		void ConfigureExtraColumns()
		{
		}

		/// <summary>
		/// Also checks LicenseManager because Control.DesignMode is still false while a constructor
		/// runs, before the designer sets the site.
		/// </summary>
		bool IsInDesignMode
		{
			get
			{
				if (DesignMode)
				{
					return true;
				}
				else if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				{
					return true;
				}
				else
					return false;
			}
		}


		// Public  Methods

		public void InitTriggerReader()
		{
			// In the designer no reader is created, so m_RecTrgReader stays null there.
			if (!IsInDesignMode)
			{
				// Clears old rows so markers from a previous reader are not mixed with those the
				// new reader will send.
				ClearTriggerTable();

				m_RecTrgReader = new RecordingTriggerReaderEx(m_Preferences, this);
				m_RecTrgReader.Initialize();

				// Handlers must be attached before the reader links to a recording in
				// TriggerTableEx_Load, or the first markers would be missed.
				HookToTriggerReader();
			}
		}


		private void HookToTriggerReader()
		{
			if (m_RecTrgReader == null)
				return;

			// Removing first keeps each handler attached at most once when this runs again for the
			// same reader.
			UnHookFromTriggerReader();

			try
			{
				m_RecTrgReader.OnTimeMarkerAdded += OnTimeMarkerAdded;
				m_RecTrgReader.OnTimeMarkerInserted += OnTimeMarkerInserted;
				m_RecTrgReader.OnTimeMarkerModified += OnTimeMarkerModified;
				m_RecTrgReader.OnClearTimeMarkerTable += OnClearTimeMarkerTable;
				m_RecTrgReader.RebuildDynamicMenuRequested += OnRebuildDynamicMenuRequested;
			}
			catch
			{
			}
		}

		private void UnHookFromTriggerReader()
		{
			if (m_RecTrgReader == null)
				return;

			try
			{
				m_RecTrgReader.OnTimeMarkerAdded -= OnTimeMarkerAdded;
				m_RecTrgReader.OnTimeMarkerInserted -= OnTimeMarkerInserted;
				m_RecTrgReader.OnTimeMarkerModified -= OnTimeMarkerModified;
				m_RecTrgReader.OnClearTimeMarkerTable -= OnClearTimeMarkerTable;
				m_RecTrgReader.RebuildDynamicMenuRequested -= OnRebuildDynamicMenuRequested;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Runs asynchronously on the UI thread when raised elsewhere, so the reader thread never
		/// waits for the UI.
		/// </summary>
		private void OnRebuildDynamicMenuRequested(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(OnRebuildDynamicMenuRequested), new object[] { sender, e });
				return;
			}
			UpdateDynamicMenuStatus();
		}

		private void OnClearTimeMarkerTable(object sender, EventArgs e)
		{
			// The clear is posted even on the UI thread, so rows the reader posted before it are
			// cleared too.
			if (IsHandleCreated)
			{
				BeginInvoke(new MethodInvoker(ClearTriggerTable));
				return;
			}
			// Without a window handle BeginInvoke cannot post, so the table is cleared at once.
			ClearTriggerTable();
		}

		private void OnTimeMarkerAdded(object sender, int nIndex, int TriggerNumber, Timemarker aTimemarker)
		{
			// BeginInvoke keeps posted calls in the order they were raised, so rows are added in
			// the reader's order.
			if (InvokeRequired)
			{
				BeginInvoke(new TimeMarkerEventHandler(OnTimeMarkerAdded), new object[] { sender, nIndex, TriggerNumber, aTimemarker });
				return;
			}
			AddTrigger(nIndex, TriggerNumber, aTimemarker);
		}

		private void OnTimeMarkerInserted(object sender, int nIndex, int TriggerNumber, Timemarker aTimemarker)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new TimeMarkerEventHandler(OnTimeMarkerInserted), new object[] { sender, nIndex, TriggerNumber, aTimemarker });
				return;
			}
			InsertTrigger(nIndex, TriggerNumber, aTimemarker);
		}

		private void OnTimeMarkerModified(object sender, int nIndex, int TriggerNumber, Timemarker aTimemarker)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new TimeMarkerEventHandler(OnTimeMarkerModified), new object[] { sender, nIndex, TriggerNumber, aTimemarker });
				return;
			}
			ModifyTrigger(nIndex, TriggerNumber, aTimemarker);
		}

		private String DeltaT2String(double dDeltaT)
		{
			// Formatting follows the reader, which holds the delta time format also shown in the
			// column title.
			return m_RecTrgReader.Seconds2String(dDeltaT);
		}

		/// <summary>
		/// Appends a table row and the marker together so list index k stays paired with table row
		/// k+2.
		/// </summary>
		private void AddTrigger(int nIndex, int TriggerNumber, Timemarker aTimemarker)
		{
			IRow row = this.UserTable.AddRow();
			m_RowTimeMarkers.Add(aTimemarker);
			UpdateRow(row.Index, TriggerNumber, aTimemarker);

			// Repaints every tenth marker: nIndex 1, 11, 21 and so on give a remainder of 0, so a
			// long list shows progress without a repaint per row.
			if (((nIndex - 1) % COL_TIMEMARKER_EXTRA_FIELDS) == 0)
			{
				dataGridView.Update(); // To speed up display
			}


			if (aTimemarker.EventType == "Recording End")
			{
				// Turns on the timer to fill sweep numbers the reader could not yet give.
				TimerGetSweepID.Enabled = true;
			}

		}

		/// <summary>
		/// Fills every cell of a table row from a marker; TriggerNumber is also shown as the sweep,
		/// and a negative number leaves it blank and starts the timer. Any error while writing
		/// cells is swallowed, leaving the row partly filled.
		/// </summary>
		private void UpdateRow(int nRow, int TriggerNumber, Timemarker aTimemarker)
		{
			string strTime = m_RecTrgReader.GetTimeString(aTimemarker);
			int SweepId = TriggerNumber;

			try
			{
				// Table row 2 is list index 0; the check keeps a row past the list from indexing
				// outside it.
				int nIndex = nRow - 2;

				if (nIndex < m_RowTimeMarkers.Count)
				{
					m_RowTimeMarkers[nIndex] = aTimemarker;
				}

				// Number plus a one-letter type code, so trigger 3 of type Trigger shows as "3T".
				UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[nRow].OriginalText = TriggerNumber.ToString() + TimeMarker2ShortString(aTimemarker.MarkerType);
				UserTable.Columns[COL_TIMEMARKER_TIME].Cells[nRow].OriginalText = strTime;
				// The raw time is kept in the grid cell's Tag so TimerGetSweepID_Tick can look up
				// the sweep without parsing the formatted text.
				dataGridView.Rows[nRow - 1].Cells[COL_TIMEMARKER_TIME - 1].Tag = aTimemarker.Time;
				UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[nRow].OriginalText = DeltaT2String(aTimemarker.DeltaTime);

				if (SweepId < 0)
				{
					UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = "";
					TimerGetSweepID.Enabled = true;
				}
				else
				{
					UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = SweepId.ToString();
				}

				// Writes Info and Type only when the table has those columns.
				if (UserTable.ColumnCount >= COL_TIMEMARKER_EVENTINFO)
				{
					UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText = aTimemarker.Info;
				}
				if (UserTable.ColumnCount >= COL_TIMEMARKER_EVENTTYPE)
				{
					UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[nRow].OriginalText = aTimemarker.EventType;
				}

				for (int nCpt = 0; nCpt < m_Preferences.ExtraColumns.Count; ++nCpt)
				{
					// Extra columns past the cap of 10 have no table column and are skipped here.
					if (UserTable.ColumnCount >= (COL_TIMEMARKER_FIRST_EXTRA_COLUMN + nCpt))
					{
						UserTable.Columns[COL_TIMEMARKER_FIRST_EXTRA_COLUMN + nCpt].Cells[nRow].OriginalText = GetStringValue(aTimemarker.oExtraData[nCpt]);
					}
				}
			}
			catch (System.Exception )
			{
			}

		}

		private String GetStringValue(object oValue)
		{
			// Shows "---" for an extra field with no value, so an empty cell is not read as an
			// empty string.
			if (oValue == null)
				return "---";

			return oValue.ToString();
		}


		/// <summary>
		/// One-letter suffix for the count column; any type not listed gives a space.
		/// </summary>
		private string TimeMarker2ShortString(RecordingInterface.TimeMarkType aTimeMarkType)
		{
			switch (aTimeMarkType)
			{
				case RecordingInterface.TimeMarkType.Baseline:
					return "B";
				case RecordingInterface.TimeMarkType.RecEnd:
					return "E";
				case RecordingInterface.TimeMarkType.Marker:
					return "M";
				case RecordingInterface.TimeMarkType.Trigger:
					return "T";
				case RecordingInterface.TimeMarkType.Analog:
					return "A";
				case RecordingInterface.TimeMarkType.Vos:
					return "V";
				default:
					return " ";
			}
		}


		/// <summary>
		/// Rewrites the visible cells of an existing row; only rows 2 to RowCount are accepted, so
		/// nIndex 0 maps to row 2 and an index outside the table returns false with nothing
		/// changed.
		/// </summary>
		internal bool ModifyTrigger(int nIndex, int TriggerNumber, Timemarker aTimemarker)
		{
			string strTime = m_RecTrgReader.GetTimeString(aTimemarker);
			// Unlike UpdateRow, the sweep is always asked from the reader here, and a negative
			// result just leaves the cell blank.
			int SweepId = m_RecTrgReader.FindSweepID(aTimemarker);
			int nRow = nIndex + 2;
			if (nRow > 1 && nRow <= UserTable.RowCount)
			{
				UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[nRow].OriginalText = TriggerNumber.ToString() + TimeMarker2ShortString(aTimemarker.MarkerType);
				UserTable.Columns[COL_TIMEMARKER_TIME].Cells[nRow].OriginalText = strTime;
				UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[nRow].OriginalText = DeltaT2String(aTimemarker.DeltaTime);
				UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = SweepId < 0 ? "" : SweepId.ToString();
				UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nIndex + 2].OriginalText = aTimemarker.Info;
				UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[nIndex + 2].OriginalText = aTimemarker.EventType;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps rows ordered by time by inserting before the first marker that is not earlier.
		/// Markers with equal times go before existing ones, as in the reader's list. When no such
		/// marker exists, the marker is appended instead.
		/// </summary>
		internal void InsertTrigger(int nIndex, int TriggerNumber, Timemarker aTimemarker)
		{
			int nRow = -1;
			// Linear scan over the markers in table order; for times 1.0, 2.0 and 3.0, a new
			// marker at 2.0 stops at list index 1 and goes to table row 3.
			for (int nCount = 0; nCount < m_RowTimeMarkers.Count; ++nCount)
			{
				if (m_RowTimeMarkers[nCount].Time >= aTimemarker.Time)
				{
					nRow = nCount + 2; // Due to the column titles
					break;
				}
			}

			// the marker is appended.
			if (nRow == -1)
			{
				// No later or equal marker, so it joins the end through the normal add path.
				AddTrigger(nIndex, TriggerNumber, aTimemarker);
				return;
			}

			IRow row = this.UserTable.InsertRow(nRow);
			// Same position in the list as in the table, minus the title row, keeping the pairing
			// used by UpdateRow.
			m_RowTimeMarkers.Insert(nRow - 2, aTimemarker);
			UpdateRow(row.Index, TriggerNumber, aTimemarker);
			dataGridView.Update();

			if (aTimemarker.EventType == "Recording End")
			{
				TimerGetSweepID.Enabled = true;
			}
		}


		/// <summary>
		/// Only the name and the XML string are stored; the markers themselves are read again from
		/// the recording after loading.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("UserName", this.UserName);
			info.AddValue("TriggerTable", GetTriggerTableXMLString());
		}

		public string GetTriggerTableXMLString()
		{
			XmlDocument xmlDoc = new XmlDocument();
			// The template supplies the TriggerTable_Data wrapper; only its inner XML is returned,
			// so the wrapper itself is not part of the saved string.
			xmlDoc.LoadXml(Resources.XMLHeader_template);

			System.Xml.XmlNode node = XmlHelper.GetNode(xmlDoc, "TriggerTable_Data");
			if (node == null)
				return "";

			SaveToXml(xmlDoc, node);
			return node.InnerXml;
		}

		/// <summary>
		/// Puts the saved inner XML back under a fresh template node and loads it. Text that is not
		/// valid XML is dropped, and LoadFromXml then finds no TriggerTable node and only refreshes
		/// with the current preferences.
		/// </summary>
		private void Deserialize(SerializationInfo info, StreamingContext c)
		{
			this.UserName = info.GetString("UserName");
			string szTriggerTable = info.GetString("TriggerTable");

			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(Resources.XMLHeader_template);

			System.Xml.XmlNode node = XmlHelper.GetNode(xmlDoc, "TriggerTable_Data");
			if (node == null)
				return;

			if (!String.IsNullOrEmpty(szTriggerTable))
			{
				try
				{
					node.InnerXml = szTriggerTable;
				}
				catch (XmlException)
				{
				}
			}

			LoadFromXml(node);

		}

		/// <summary>
		/// Resets the table to a single title row and the list of markers to empty, then writes
		/// titles, which depend on the current preferences.
		/// </summary>
		public void ClearTriggerTable()
		{
			UserTable.ClearTable();
			m_RowTimeMarkers.Clear();

			int nNbAdditionnalColumns = m_Preferences.ExtraColumns.Count;
			if (nNbAdditionnalColumns > COL_TIMEMARKER_EXTRA_FIELDS)
			{
				nNbAdditionnalColumns = COL_TIMEMARKER_EXTRA_FIELDS;
			}

			// With 3 extra columns this is 7 + 3 - 1 = 9 columns, the extras taking columns 7, 8
			// and 9.
			TableColumnCount = COL_TIMEMARKER_FIRST_EXTRA_COLUMN + nNbAdditionnalColumns - 1;
			TableRowCount = 1;

			UserTable.Columns[COL_TIMEMARKER_COUNT].Cells[1].OriginalText = "#";

			// The time title follows the time format chosen in the preferences; an unknown value
			// falls back to the relative title.
			switch (m_Preferences.TimemarkerTimeFormat)
			{
				case TrigTimeFormat.Relative:
					UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = Resources.TXT_Time;
					break;
				case TrigTimeFormat.Local:
					UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = Resources.TXT_Time_Local;
					break;
				case TrigTimeFormat.UTC:
					UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = Resources.TXT_TIME_UTC;
					break;
				default:
					UserTable.Columns[COL_TIMEMARKER_TIME].Cells[1].OriginalText = Resources.TXT_Time;
					break;
			}

			switch (m_Preferences.DT_Format)
			{
				case DeltaTFormat.InSeconds:
					UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (s)";
					break;
				case DeltaTFormat.InHoursMinutesSeconds:
					UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (hh:mm:ss)";
					break;
				case DeltaTFormat.Auto:
					UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (auto)";
					break;
				default:
					UserTable.Columns[COL_TIMEMARKER_DELTA_TIME].Cells[1].OriginalText = "ΔT (s)";
					break;
			}


			UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[1].OriginalText = "Sweep";
			UserTable.Columns[COL_TIMEMARKER_EVENTTYPE].Cells[1].OriginalText = "Type";
			UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[1].OriginalText = "Info";


			for (int nCpt = 0; nCpt < nNbAdditionnalColumns; ++nCpt)
			{
				UserTable.Columns[COL_TIMEMARKER_FIRST_EXTRA_COLUMN + nCpt].Cells[1].OriginalText = m_Preferences.ExtraColumns[nCpt].Title;
			}


			// Styles the title row in bold with system colors; everything below is skipped if the
			// first cell is null.
			ICell cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_COUNT];
			if (cell != null)
			{
				// One Font is created and shared by all title cells.
				Font font = new Font(cell.Font, FontStyle.Bold);

				Color foreColor = System.Drawing.SystemColors.ControlText;
				Color backColor = System.Drawing.SystemColors.ActiveBorder;

				SetCellColorAndFont(cell, font, foreColor, backColor);
				cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_TIME];
				SetCellColorAndFont(cell, font, foreColor, backColor);
				cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_DELTA_TIME];
				SetCellColorAndFont(cell, font, foreColor, backColor);
				cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_SWEEP];
				SetCellColorAndFont(cell, font, foreColor, backColor);
				cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_EVENTINFO]; // Info
				SetCellColorAndFont(cell, font, foreColor, backColor);
				cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_EVENTTYPE]; // Type
				SetCellColorAndFont(cell, font, foreColor, backColor);

				for (int nCpt = 0; nCpt < nNbAdditionnalColumns; ++nCpt)
				{
					cell = UserTable.Rows[1].Cells[COL_TIMEMARKER_FIRST_EXTRA_COLUMN + nCpt];
					SetCellColorAndFont(cell, font, foreColor, backColor);
				}
			}
		}


		/// <summary>
		/// Sets the font on the table cell and also copies the grid cell's style with new colors,
		/// since the grid is addressed 0-based.
		/// </summary>
		private void SetCellColorAndFont(ICell aCell, Font aFont, Color aForeColor, Color aBackColor)
		{
			int nColumn = aCell.Column.Index - 1;
			int nRow = aCell.Row.Index - 1;

			aCell.Font = aFont;

			// Cells not yet present in the grid keep only the table font.
			if (nColumn < dataGridView.ColumnCount && nRow < dataGridView.RowCount)
			{
				DataGridViewCell DataGridCell = dataGridView.Rows[nRow].Cells[nColumn];
				DataGridViewCellStyle NewDataGridCellStyle =
						new DataGridViewCellStyle(DataGridCell.Style);
				NewDataGridCellStyle.ForeColor = aForeColor;
				NewDataGridCellStyle.BackColor = aBackColor;
				NewDataGridCellStyle.Font = aFont;
				DataGridCell.Style = NewDataGridCellStyle;
			}
		}

		private void CleanUp()
		{
			// Lets Dispose run more than once without touching the reader again.
			if (m_bDisposed)
				return;
			try
			{
				UnHookFromTriggerReader();

				if (m_RecTrgReader != null)
				{
					m_RecTrgReader.Dispose();
					m_RecTrgReader = null;
				}
			}
			catch
			{
			}
			m_bDisposed = true;
		}

		public override ToolStripItem[] GetDynamicToolBar()
		{
			ToolStripItem[] items = null;
			// Enables the buttons before they are handed out, so the host shows their state for
			// the current markers.
			UpdateToolStrip();
			items = new ToolStripItem[toolStrip1.Items.Count];
			toolStrip1.Items.CopyTo(items, 0);
			return items;
		}

		public override ToolStripItem[] GetDynamicMenu()
		{
			// A disposed or disposing control gives null, so callers must handle no menu.
			if (this.IsDisposed || this.Disposing)
				return null;

			this.UpdateMenuItems();
			// Refills with the six command items only when the strip has none, for example once
			// its items have been taken into another strip; separators and the properties item are
			// not added back.
			if (DynamicContextMenuStrip.Items.Count == 0)
			{
				DynamicContextMenuStrip.Items.AddRange(new ToolStripItem[] { 
							dymi_Refresh,
							dymi_PostToExcel,
							dymi_AppendToExcel,
							dymi_CopyToExcel,
							dymi_PostToWord,
							dymi_CopyToClipboard});
			}

			ToolStripItem[] items = new ToolStripItem[DynamicContextMenuStrip.Items.Count];
			DynamicContextMenuStrip.Items.CopyTo(items, 0);
			return items;
		}

		/// <summary>
		/// The export and copy items need at least one marker in the reader; Refresh is always
		/// enabled.
		/// </summary>
		public override void UpdateMenuItems()
		{
			bool bEnable = false;
			if (m_RecTrgReader != null)
			{
				if (m_RecTrgReader.TimeMarkers.Count > 0)
				{
					bEnable = true;
				}
			}
			dymi_Refresh.Enabled = true;
			dymi_PostToExcel.Enabled = bEnable;
			dymi_AppendToExcel.Enabled = bEnable;
			dymi_CopyToExcel.Enabled = bEnable;
			dymi_PostToWord.Enabled = bEnable;
			dymi_CopyToClipboard.Enabled = bEnable;
		}

		/// <summary>
		/// Runs when the local context menu opens, so the copy item matches the markers present at
		/// that moment.
		/// </summary>
		private void UpdatecontextMenuStrip()
		{
			bool bEnable = false;
			if (m_RecTrgReader != null)
			{
				if (m_RecTrgReader.TimeMarkers.Count > 0)
				{
					bEnable = true;
				}
			}
			micCopyToClipBoard.Enabled = bEnable;
			dymi_Refresh.Enabled = true;
		}
		private void UpdateToolStrip()
		{
			bool bEnable = false;
			if (m_RecTrgReader != null)
			{
				if (m_RecTrgReader.TimeMarkers.Count > 0)
				{
					bEnable = true;
				}
			}
			dymi_Refresh.Enabled = true;
			tsb_ExcelPost.Enabled = bEnable;
			tsb_ExcelAppend.Enabled = bEnable;
			tsb_ExcelCopy.Enabled = bEnable;
			tsbPostToWord.Enabled = bEnable;
			tsbCopyToClipboard.Enabled = bEnable;
		}

		private void CopyDataGrid(DataGridView Grid)
		{

			// Besoin de resuméner le layort car, sinon, une erreur
			// OLE 800A03EC survient lors du Select All
			Grid.SuspendLayout();
			Grid.MultiSelect = true;
			// The whole grid is copied; the title row is a normal grid row, so titles are still
			// the first line even without header text.
			Grid.SelectAll();
			Grid.ClipboardCopyMode =
				DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			DataObject dRetrieveData = Grid.GetClipboardContent();
			if (dRetrieveData != null)
			{
				Clipboard.Clear();
				// Passing true keeps the data on the clipboard after this program exits.
				Clipboard.SetDataObject(dRetrieveData, true);
			}
			Grid.MultiSelect = false;
			Grid.ClearSelection();
			// Leaves the grid with no selection and MultiSelect on.
			Grid.MultiSelect = true;
			Grid.ResumeLayout();
		}

		private void OnCopyToClipboard(object sender, System.EventArgs e)
		{
			CopyToClipboard();
		}

		public void CopyToClipboard()
		{
			CopyDataGrid(dataGridView);
		}

		/// <summary>
		/// Post the UserTable to Word.App. 
		/// </summary>
		public void PostToWord()
		{
			// A second request while the first is running is ignored.
			if (m_bPostToWordBusy) return;

			m_bPostToWordBusy = true;

			// Runs on a new thread so the UI is not held while the table is exported.
			Thread postToWord = new Thread(new ThreadStart(DoPostToWord));
			postToWord.Start();

			this.Focus();
		}

		/// <summary>
		/// Worker body: any error from the export is swallowed, and the finally clause releases the
		/// busy flag even then.
		/// </summary>
		public void DoPostToWord()
		{

			try
			{
				TableToWord table2word = new TableToWord();
				try
				{
					table2word.Post(m_UserTable, m_strUserName);
				}
				catch
				{
				}

			}
			finally
			{

				m_bPostToWordBusy = false;
			}
		}

		/// <summary>
		/// Post the User Table to Excel.xls as a new sheet
		/// </summary>
		public void PostToExcel()
		{
			// Same pattern as PostToWord: flag on the UI thread, work on a new thread.
			if (m_bPostToExcelBusy) return;
			m_bPostToExcelBusy = true;
			Thread postToExcel = new Thread(new ThreadStart(DoPostToExcel));
			postToExcel.Start();
			this.Focus();
		}

		/// <summary>
		/// Writes the table and its name through TableToExcel.Post; errors are swallowed and the
		/// flag is always cleared.
		/// </summary>
		public void DoPostToExcel()
		{
			try
			{
				TableToExcel table2excel = new TableToExcel();
				try
				{
					table2excel.Post(m_UserTable, m_strUserName);
				}
				catch
				{
				}
			}
			finally
			{
				m_bPostToExcelBusy = false;
			}
		}

		/// <summary>
		/// Append the User Table to the active Excel.xls sheet
		/// </summary>
		public void AppendToExcel()
		{
			if (m_bAppendToExcelBusy) return;
			m_bAppendToExcelBusy = true;
			Thread appendThread = new Thread(new ThreadStart(DoAppendToExcel));
			appendThread.Start();
			this.Focus();
		}

		/// <summary>
		/// Uses TableToExcel.Append with the table name; errors are swallowed.
		/// </summary>
		public void DoAppendToExcel()
		{
			try
			{
				TableToExcel table2excel = new TableToExcel();
				try
				{
					table2excel.Append(m_UserTable, m_strUserName);
				}
				catch
				{
				}
			}
			finally
			{
				m_bAppendToExcelBusy = false;
			}
		}

		/// <summary>
		/// Copy the User Table to the active Excel.xls sheet
		/// </summary>
		public void CopyToExcel()
		{
			if (m_bCopyToExcelBusy) return;
			m_bCopyToExcelBusy = true;
			Thread copyThread = new Thread(new ThreadStart(DoCopyToExcel));
			copyThread.Start();
			this.Focus();
		}

		/// <summary>
		/// CopyToCurrentCell gets only the table, not its name; errors are swallowed.
		/// </summary>
		public void DoCopyToExcel()
		{
			try
			{
				TableToExcel table2excel = new TableToExcel();
				try
				{
					table2excel.CopyToCurrentCell(m_UserTable);
				}
				catch
				{
				}
			}
			finally
			{
				m_bCopyToExcelBusy = false;
			}
		}


		private void tsbExcelPost_Click(System.Object sender, System.EventArgs e)
		{
			PostToExcel();
		}
		private void tsbExcelAppend_Click(System.Object sender, System.EventArgs e)
		{
			AppendToExcel();
		}
		private void tsbExcelCopy_Click(System.Object sender, System.EventArgs e)
		{
			CopyToExcel();
		}

		private void tsbWord_Click(object sender, System.EventArgs e)
		{
			PostToWord();
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UpdatecontextMenuStrip();
		}

		public void RefreshTriggerTable()
		{
			// Asks the reader to read its markers again; the rows come back through the reader's
			// events, not from here.
			m_RecTrgReader.RefreshTimeMarkerReader();
		}

		private void micRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshTriggerTable();
		}

		private void propertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			EditTriggerTableProperties();
		}

		/// <summary>
		/// A name change clears the reader's pool entries before the new name is set; changed
		/// settings are written into the shared preferences and the reader reloads so rows use
		/// them.
		/// </summary>
		private void EditTriggerTableProperties()
		{
			using (TriggerTableExProperties dialog = new TriggerTableExProperties(m_Preferences))
			{
				dialog.TableName = this.UserName;
				dialog.InitParams();
				if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					if (this.UserName != dialog.TableName)
					{
						m_RecTrgReader.ClearAllPoolEntries();

						this.UserName = dialog.TableName;
					}
					if (dialog.IsDirty)
					{
						dialog.UpdatePreferences();
						m_RecTrgReader.RefreshTimeMarkerReader();
					}
				}
			}
		}



		// Protected Methods
		internal override void OnCellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Grid row 0 is the title row, so grid row 1 is marker 0 of the reader's list.
			int nIndex = e.RowIndex - 1;
			if (nIndex > -1 && nIndex < m_RecTrgReader.TimeMarkers.Count)
			{
				Timemarker aTimemarker = m_RecTrgReader.TimeMarkers[nIndex];
				m_RecTrgReader.PublishToPool(aTimemarker);

				// ========================================
				// Called with the Publish to Pool to let
				// the GlobalForm1.PanelVisibility_ValueChanged
				// be executed before.
				// ========================================
				SetDisplayTime(aTimemarker);
				// Each of the two linked displays is set separately; an unset name skips that
				// display.
				SetDisplay2Time(aTimemarker);
			}
		}

		/// <summary>
		/// Returns the first registered display whose name matches exactly, or null when none
		/// matches or it is not a Display.
		/// </summary>
		private Display GetDisplay(string cDisplayName)
		{
			ReadOnlyCollection<IDisplay> displays = null;

			displays = ProgramProvider.Program.ComponentManager.GetAllOfType<IDisplay>();

			if (displays != null)
			{
				foreach (IDisplay d in displays)
				{
					if (d.UserName == cDisplayName)
					{
						return d as Display;
					}
				}
			}
			return null;
		}

		private void SetDisplayTime(Timemarker aTimemarker)
		{
			if (String.IsNullOrEmpty(m_Preferences.LinkedDisplay1))
				return;

			Display myDisplay = GetDisplay(m_Preferences.LinkedDisplay1);
			SetDisplayTime(myDisplay, aTimemarker);
		}

		private void SetDisplay2Time(Timemarker aTimemarker)
		{
			if (String.IsNullOrEmpty(m_Preferences.LinkedDisplay2))
				return;

			Display myDisplay = GetDisplay(m_Preferences.LinkedDisplay2);
			SetDisplayTime(myDisplay, aTimemarker);
		}

		/// <summary>
		/// In sweep view the display moves to a sweep number; otherwise its time window is centered
		/// on the marker and the cursor set to it. A null display does nothing.
		/// </summary>
		void SetDisplayTime(Display myDisplay, Timemarker aTimemarker)
		{
			double requestedTime = aTimemarker.Time;

			if (myDisplay == null)
				return;

			var review_type = myDisplay.TimeDisplay.ReviewType;
			if (review_type == TimeView.ReviewModeType.SweepView)
			{
				if (aTimemarker.MarkerType == RecordingInterface.TimeMarkType.Trigger)
				{
					// For a trigger the reader's sweep is used, falling back to the marker's own
					// number when the reader gives a negative value.
					int SweepID = m_RecTrgReader.FindSweepID(aTimemarker);
					if (SweepID < 0)
						SweepID = aTimemarker.Number;

					myDisplay.TimeDisplay.CtlLayout.SweepID = SweepID;
					return;
				}

				{
					int index = 0;
					int triggerNumber = 0;
					// Other marker types use the sweep of the nearest trigger; when none is found
					// the display is left unchanged.
					if (m_RecTrgReader.FindNearestTrigger(requestedTime, out index, out triggerNumber))
					{
						int SweepID = m_RecTrgReader.FindSweepID(m_RecTrgReader.TimeMarkers[index]);
						if (SweepID < 0)
							SweepID = triggerNumber;

						myDisplay.TimeDisplay.CtlLayout.SweepID = SweepID;
					}
				}
			}

			else
			{
				double dblclicktime = aTimemarker.Time;
				double local_start = myDisplay.TimeDisplay.TimeController.StartTime;
				double local_end = myDisplay.TimeDisplay.TimeController.EndTime;

				double local_rel_start = local_start;
				double local_rel_end = local_end;
				TimeView.DTrace trace = myDisplay.TimeDisplay.ActiveTrace;
				if (trace != null)
				{
					// With an active trace, bounds are moved into the trace's relative time so the
					// marker time can be compared with them.
					myDisplay.TimeDisplay.ConvertDisplayTimeToRelativeTraceTime(trace, local_start, ref local_rel_start);
					myDisplay.TimeDisplay.ConvertDisplayTimeToRelativeTraceTime(trace, local_end, ref local_rel_end);
				}
				double span = (local_rel_end - local_rel_start);
				// Keeps the window width and centers it: a window from 10 to 20 and a marker at 50
				// give a span of 10 and a window from 45 to 55.
				local_rel_start = dblclicktime - span / 2;
				local_rel_end = dblclicktime + span / 2;

				double rebuilt_start = local_rel_start;
				double rebuilt_end = local_rel_end;
				if (trace != null)
				{
					// Converted back to display time; with no trace the relative values are used
					// as they are.
					myDisplay.TimeDisplay.ConvertRelativeTraceTimeToDisplayTime(trace, local_rel_start, ref rebuilt_start);
					myDisplay.TimeDisplay.ConvertRelativeTraceTimeToDisplayTime(trace, local_rel_end, ref rebuilt_end);
				}
				myDisplay.TimeDisplay.TimeController.StartTime = rebuilt_start;
				myDisplay.TimeDisplay.TimeController.EndTime = rebuilt_end;


				// Places the active cursor exactly on the marker time.
				myDisplay.TimeDisplay.CtlLayout.Cursors.ActiveItem.time = dblclicktime;
			}
		}

		/// <summary>
		/// Writes a TriggerTable node holding Preferences and ColumnSizes under the given parent;
		/// false means the write stopped part way.
		/// </summary>
		public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
		{
			try
			{
				System.Xml.XmlNode tt_Node = XmlHelper.CreateNode(xmlDoc, xmlParent, "TriggerTable");

				System.Xml.XmlNode prefs_Node = XmlHelper.CreateNode(xmlDoc, tt_Node, "Preferences");
				if (prefs_Node == null)
					return false;
				m_Preferences.SaveToXml(xmlDoc, prefs_Node);

				System.Xml.XmlNode colSizes_Node = XmlHelper.CreateNode(xmlDoc, tt_Node, "ColumnSizes");
				if (colSizes_Node == null)
					return false;
				SaveColumnSizesToXml(xmlDoc, colSizes_Node);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads preferences, rebuilds the title row for them, restores widths, then reloads the
		/// markers; a missing TriggerTable node still reloads with current settings.
		/// </summary>
		public bool LoadFromXml(XmlNode xmlParent)
		{

			try
			{
				System.Xml.XmlNode node;

				node = XmlHelper.GetNode(xmlParent, "TriggerTable");
				if (node != null)
				{
					System.Xml.XmlNode prefs_Node = XmlHelper.GetNode(node, "Preferences");
					if (prefs_Node != null)
						m_Preferences.LoadFromXml(prefs_Node);

					// Needed so the properties edition enables
					// load extra columns correctly. But without
					// the columns titles. As a result, no need
					// to specify extra columns when defined at
					// the library trigger file generation.
					this.ClearTriggerTable();

					System.Xml.XmlNode colSizes_Node = XmlHelper.GetNode(node, "ColumnSizes");
					if (colSizes_Node != null)
						LoadColumnSizesFromXml(colSizes_Node);

				}
			}
			catch
			{
				// On error the refresh is skipped, so the table keeps its cleared state.
				return false;
			}
			RefreshTriggerTable();
			return true;
		}

		private void SaveColumnSizesToXml(XmlDocument xmlDoc, XmlNode xmlParent)
		{
			try
			{
				// Elements are named by 0-based grid column, such as Column_0_Width.
				for (int nColcnt = 0; nColcnt < dataGridView.Columns.Count; ++nColcnt)
					XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, String.Format("Column_{0}_Width", nColcnt), dataGridView.Columns[nColcnt].Width);

			}
			catch
			{
			}

		}

		public bool LoadColumnSizesFromXml(XmlNode xmlNode)
		{
			try
			{
				// A missing element keeps the column's current width, because that width is passed
				// as the default.
				for (int nColcnt = 0; nColcnt < dataGridView.Columns.Count; ++nColcnt)
					dataGridView.Columns[nColcnt].Width = XmlHelper.GetElement(xmlNode, String.Format("Column_{0}_Width", nColcnt), dataGridView.Columns[nColcnt].Width);
			}
			catch
			{
				return false;
			}
			return true;

		}



		// Properties
		public String LinkedDisplay1
		{
			// Name of the first display moved by a double-click; empty or null means none.
			get { return m_Preferences.LinkedDisplay1; }
			set { m_Preferences.LinkedDisplay1 = value; }
		}

		public String LinkedDisplay2
		{
			get { return m_Preferences.LinkedDisplay2; }
			set { m_Preferences.LinkedDisplay2 = value; }
		}


		private void TimerGetSweepID_Tick(object sender, EventArgs e)
		{
			if (m_bBusyGetSweepID)
				return;

			try
			{
				m_bBusyGetSweepID = true;
				TimerGetSweepID.Enabled = false;

				// Scans every marker row each time; rows with an Info text and no sweep are looked
				// up by their stored time.
				for (int nRow = 2; nRow <= UserTable.RowCount; ++nRow)
				{
					string s = UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText;
					if (!string.IsNullOrEmpty(s))
					{
						if (UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText == "")
						{
							object oTime = dataGridView.Rows[nRow - 1].Cells[COL_TIMEMARKER_TIME - 1].Tag;
							if (oTime != null)
							{
								double dblTime = (double)oTime;
								int nSweep = m_RecTrgReader.FindSweepID(dblTime, UserTable.Columns[COL_TIMEMARKER_EVENTINFO].Cells[nRow].OriginalText, RecordingInterface.TimeMarkType.Trigger);
								// Only positive sweep numbers are written; other rows stay blank
								// until the timer is enabled again.
								if (nSweep > 0)
								{
									UserTable.Columns[COL_TIMEMARKER_SWEEP].Cells[nRow].OriginalText = nSweep.ToString();
								}
							}
						}
					}
				}
			}
			finally
			{
				// The timer stays off here; a later add, insert or negative sweep enables it
				// again.
				m_bBusyGetSweepID = false;
			}
		}

		private void TriggerTableEx_Load(object sender, System.EventArgs e)
		{
			if (IsInDesignMode)
				return;
			// Linking waits until Load, after hooking, so every marker of the active recording
			// raises an event this control receives.
			m_RecTrgReader.LinkToActiveRecording();
		}




		protected override void Dispose(bool disposing)
		{
			// Runs for both finalizer and explicit disposal, detaching from the reader before
			// components are released.
			CleanUp();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menus, tool strip and timer; several menu and tool strip items share one
		/// click handler each for refresh, export, copy and properties.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerTableEx));
			this.DynamicContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.dymi_Refresh = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.dymi_PostToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_AppendToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_CopyToExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.dymi_PostToWord = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.dymi_CopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.propertiesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.micRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.micCopyToClipBoard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCalculate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_ExcelPost = new System.Windows.Forms.ToolStripButton();
			this.tsb_ExcelAppend = new System.Windows.Forms.ToolStripButton();
			this.tsb_ExcelCopy = new System.Windows.Forms.ToolStripButton();
			this.tsbPostToWord = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCopyToClipboard = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.TimerGetSweepID = new System.Windows.Forms.Timer(this.components);
			this.DynamicContextMenuStrip.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// DynamicContextMenuStrip
			// 
			resources.ApplyResources(this.DynamicContextMenuStrip, "DynamicContextMenuStrip");
			this.DynamicContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dymi_Refresh,
            this.toolStripSeparator8,
            this.dymi_PostToExcel,
            this.dymi_AppendToExcel,
            this.dymi_CopyToExcel,
            this.dymi_PostToWord,
            this.toolStripSeparator9,
            this.dymi_CopyToClipboard,
            this.toolStripSeparator2,
            this.propertiesToolStripMenuItem1});
			this.DynamicContextMenuStrip.Name = "DynamicContextMenuStrip";
			// 
			// dymi_Refresh
			// 
			resources.ApplyResources(this.dymi_Refresh, "dymi_Refresh");
			this.dymi_Refresh.Image = global::Perception.TriggerTableEx.Properties.Resources.Refresh;
			this.dymi_Refresh.Name = "dymi_Refresh";
			this.dymi_Refresh.Click += new System.EventHandler(this.micRefresh_Click);
			// 
			// toolStripSeparator8
			// 
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// 
			// dymi_PostToExcel
			// 
			resources.ApplyResources(this.dymi_PostToExcel, "dymi_PostToExcel");
			this.dymi_PostToExcel.Image = global::Perception.TriggerTableEx.Properties.Resources.CurTable_ExcelPost_16x16;
			this.dymi_PostToExcel.Name = "dymi_PostToExcel";
			this.dymi_PostToExcel.Click += new System.EventHandler(this.tsbExcelPost_Click);
			// 
			// dymi_AppendToExcel
			// 
			resources.ApplyResources(this.dymi_AppendToExcel, "dymi_AppendToExcel");
			this.dymi_AppendToExcel.Image = global::Perception.TriggerTableEx.Properties.Resources.CurTable_ExcelAppend_16x16;
			this.dymi_AppendToExcel.Name = "dymi_AppendToExcel";
			this.dymi_AppendToExcel.Click += new System.EventHandler(this.tsbExcelAppend_Click);
			// 
			// dymi_CopyToExcel
			// 
			resources.ApplyResources(this.dymi_CopyToExcel, "dymi_CopyToExcel");
			this.dymi_CopyToExcel.Image = global::Perception.TriggerTableEx.Properties.Resources.CurTable_ExcelCell_16x16;
			this.dymi_CopyToExcel.Name = "dymi_CopyToExcel";
			this.dymi_CopyToExcel.Click += new System.EventHandler(this.tsbExcelCopy_Click);
			// 
			// dymi_PostToWord
			// 
			resources.ApplyResources(this.dymi_PostToWord, "dymi_PostToWord");
			this.dymi_PostToWord.Image = global::Perception.TriggerTableEx.Properties.Resources.PostToWord_Icon16x16;
			this.dymi_PostToWord.Name = "dymi_PostToWord";
			this.dymi_PostToWord.Click += new System.EventHandler(this.tsbWord_Click);
			// 
			// toolStripSeparator9
			// 
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			// 
			// dymi_CopyToClipboard
			// 
			resources.ApplyResources(this.dymi_CopyToClipboard, "dymi_CopyToClipboard");
			this.dymi_CopyToClipboard.Image = global::Perception.TriggerTableEx.Properties.Resources.PasteInClipBoard;
			this.dymi_CopyToClipboard.Name = "dymi_CopyToClipboard";
			this.dymi_CopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// propertiesToolStripMenuItem1
			// 
			resources.ApplyResources(this.propertiesToolStripMenuItem1, "propertiesToolStripMenuItem1");
			this.propertiesToolStripMenuItem1.Image = global::Perception.TriggerTableEx.Properties.Resources.Properties_16x16;
			this.propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
			this.propertiesToolStripMenuItem1.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// contextMenuStrip1
			// 
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.micRefresh,
            this.micCopyToClipBoard,
            this.toolStripMenuItem1,
            this.propertiesToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// micRefresh
			// 
			resources.ApplyResources(this.micRefresh, "micRefresh");
			this.micRefresh.Image = global::Perception.TriggerTableEx.Properties.Resources.Refresh;
			this.micRefresh.Name = "micRefresh";
			this.micRefresh.Click += new System.EventHandler(this.micRefresh_Click);
			// 
			// micCopyToClipBoard
			// 
			resources.ApplyResources(this.micCopyToClipBoard, "micCopyToClipBoard");
			this.micCopyToClipBoard.Image = global::Perception.TriggerTableEx.Properties.Resources.PasteInClipBoard;
			this.micCopyToClipBoard.Name = "micCopyToClipBoard";
			this.micCopyToClipBoard.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// toolStripMenuItem1
			// 
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// 
			// propertiesToolStripMenuItem
			// 
			resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
			this.propertiesToolStripMenuItem.Image = global::Perception.TriggerTableEx.Properties.Resources.Properties_16x16;
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.tsbCalculate,
            this.toolStripSeparator5,
            this.tsb_ExcelPost,
            this.tsb_ExcelAppend,
            this.tsb_ExcelCopy,
            this.tsbPostToWord,
            this.toolStripSeparator6,
            this.tsbCopyToClipboard,
            this.toolStripSeparator10});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButton1
			// 
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::Perception.TriggerTableEx.Properties.Resources.Properties_16x16;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// tsbCalculate
			// 
			resources.ApplyResources(this.tsbCalculate, "tsbCalculate");
			this.tsbCalculate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCalculate.Image = global::Perception.TriggerTableEx.Properties.Resources.Refresh;
			this.tsbCalculate.Name = "tsbCalculate";
			this.tsbCalculate.Click += new System.EventHandler(this.micRefresh_Click);
			// 
			// toolStripSeparator5
			// 
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// tsb_ExcelPost
			// 
			resources.ApplyResources(this.tsb_ExcelPost, "tsb_ExcelPost");
			this.tsb_ExcelPost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ExcelPost.Image = global::Perception.TriggerTableEx.Properties.Resources.CurTable_ExcelPost_16x16;
			this.tsb_ExcelPost.Name = "tsb_ExcelPost";
			this.tsb_ExcelPost.Click += new System.EventHandler(this.tsbExcelPost_Click);
			// 
			// tsb_ExcelAppend
			// 
			resources.ApplyResources(this.tsb_ExcelAppend, "tsb_ExcelAppend");
			this.tsb_ExcelAppend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ExcelAppend.Image = global::Perception.TriggerTableEx.Properties.Resources.CurTable_ExcelAppend_16x16;
			this.tsb_ExcelAppend.Name = "tsb_ExcelAppend";
			this.tsb_ExcelAppend.Click += new System.EventHandler(this.tsbExcelAppend_Click);
			// 
			// tsb_ExcelCopy
			// 
			resources.ApplyResources(this.tsb_ExcelCopy, "tsb_ExcelCopy");
			this.tsb_ExcelCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb_ExcelCopy.Image = global::Perception.TriggerTableEx.Properties.Resources.CurTable_ExcelCell_16x16;
			this.tsb_ExcelCopy.Name = "tsb_ExcelCopy";
			this.tsb_ExcelCopy.Click += new System.EventHandler(this.tsbExcelCopy_Click);
			// 
			// tsbPostToWord
			// 
			resources.ApplyResources(this.tsbPostToWord, "tsbPostToWord");
			this.tsbPostToWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPostToWord.Image = global::Perception.TriggerTableEx.Properties.Resources.PostToWord_Icon16x16;
			this.tsbPostToWord.Name = "tsbPostToWord";
			this.tsbPostToWord.Click += new System.EventHandler(this.tsbWord_Click);
			// 
			// toolStripSeparator6
			// 
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// tsbCopyToClipboard
			// 
			resources.ApplyResources(this.tsbCopyToClipboard, "tsbCopyToClipboard");
			this.tsbCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCopyToClipboard.Image = global::Perception.TriggerTableEx.Properties.Resources.PasteInClipBoard;
			this.tsbCopyToClipboard.Name = "tsbCopyToClipboard";
			this.tsbCopyToClipboard.Click += new System.EventHandler(this.OnCopyToClipboard);
			// 
			// toolStripSeparator10
			// 
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// TimerGetSweepID
			// 
			this.TimerGetSweepID.Interval = 2000;
			this.TimerGetSweepID.Tick += new System.EventHandler(this.TimerGetSweepID_Tick);
			// 
			// TriggerTableEx
			// 
			resources.ApplyResources(this, "$this");
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add(this.toolStrip1);
			this.Name = "TriggerTableEx";
			this.Load += new System.EventHandler(this.TriggerTableEx_Load);
			this.Controls.SetChildIndex(this.toolStrip1, 0);
			this.DynamicContextMenuStrip.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}

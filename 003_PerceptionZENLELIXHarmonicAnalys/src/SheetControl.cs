/*
 * A user control that hosts a time display, an XY spectrum display and a coefficients table, and
 * drives harmonic calculations through the shared HarmonicAnalyserManager instance. Initialize
 * takes the host program, registers the three components with it, sets up the RPC handler and
 * hooks to the time display's cursor at index 1. Cursor moves, trace changes and dialog changes
 * all lead to DoRecalculate, which gathers the display's data sources, picks the active one and
 * hands them to the manager. The table and spectrum read the results through data-source names
 * built from the manager's PREFIX and ACTIVE constants. Settings are stored as XML under one root
 * entry through the workbench, and splitter positions are stored as ratios that timer1 applies
 * after loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

using AxTimeDisplayLib;
using Perception.Common;
using Perception.Common.EventArgs;
using Perception.Common.Helpers;
using Perception.Components;
using Perception.Components.Helpers;
using Perception.Core.ExtensionMethods;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Perception.ZENLELIX.LogFile2Table;
using Perception.ZENLELIX.XYDisplay;
using Perception.Interfaces;
using Perception.Sheets;
using Perception.UserKeys;
using Perception.Win32;
using Perception.XmlTools;
using Perception.XmlTools.Enumerations;
using RecordingInterface;
using TimeView;
using static Perception.ZENLELIX.XYDisplay.XYGraphControl;
using Settings = Perception.ZENLELIX.HarmonicAnalysis.Properties.Settings;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
	[SheetInfoRetrieverAttribute(typeof(Perception.ZENLELIX.HarmonicAnalysis.SheetControlInfoRetriever))]
	[Perception.Sheets.SheetInformationProviderAttribute(typeof(Perception.ZENLELIX.HarmonicAnalysis.SheetControlInfoProvider))]
	public partial class SheetControl : UserControl, IHarmonicAnalysis, Perception.Sheets.ISheet, System.Runtime.Serialization.ISerializable, Perception.Sheets.ISaveLoadSheet, ICommon, IRestrictions
	{
		#region Constructor
		/// <summary>
		/// Builds the designer controls, then wires the sheet to the time display and the menu
		/// panel. When TrialMaker reports the trial as over, the panel holding the expiry label is
		/// docked to fill the whole control and made visible.
		/// </summary>
		public SheetControl()
		{
			InitializeComponent();

			if (TrialMaker.Instance.IsTrialOver())
			{
				pnlDemoApplication.Dock = DockStyle.Fill;
				pnlDemoApplication.Visible = true;
			}

			// Every change of the display's active trace runs UpdateMenuPanel and then
			// RecalCulateRequest.
			display1.pDisplay.ActiveTraceChanged += new EventHandler(display1_ActiveTraceChanged);

			// The menu panel keeps a reference back to this sheet.
			menuPanel1.ParentSheet = this;

			// The manager is a shared singleton. CleanUp disposes it and clears this field.
			m_HarmonicAnalyserManager = HarmonicAnalyserManager.Instance;

			this.BackColor = ColorHelper.SELDAVIK_SILVER_GRAY;

			// timer2 stays off until doRestartTimer starts it after a cursor time change.
			timer2.Enabled = false;

			// Runs before Initialize, so m_iProgram is still null here. It only sets the
			// Recalculate button from the traces the display already has, and clears the manager's
			// pool variables when none has a data source.
			UpdateMenuPanel();
		}

		#endregion

		#region Events & Delegates

		public event EventHandler UserNameChanged;

		public event EventHandler ToolItemsUpdated;
		public event EventHandler RebuildDynamicMenuRequested;

		/// <summary>
		/// Gives BeginInvoke a delegate for the two-argument DoRecalculate overload, so both values
		/// can be passed to the UI thread.
		/// </summary>
		private delegate void DoRecalculateDelegate(double dCalculationTimeValue, bool bAlwaysCalculate = false);

		#endregion

		#region Sheet Properties

		public string UserName { get => m_strUserName; 
			
			set
			{
				// string.Compare is case-sensitive, so a change in case alone still counts as a
				// new name. Assigning the same text raises no event.
				if (string.Compare(m_strUserName, value) != 0)
				{
					m_strUserName = value;
					// Notify parent control of name change event
					if (UserNameChanged != null)
					{
						UserNameChanged(this, new EventArgs());
					}
				}
			} }

		/// <summary>
		/// A null or empty user name falls back to the resource name, so the menu never shows a
		/// blank entry.
		/// </summary>
		public string MenuName { get {return string.IsNullOrEmpty(m_strUserName) ? Resources.IDS_USERNAME : m_strUserName; } }

		public System.Drawing.Icon Icon
		{
			get { return Resources.SheetIcon; }
		}

		/// <summary>
		/// The sheet never offers item deletion, which matches the empty DeleteActiveItem below.
		/// </summary>
		public bool DeleteActiveItemSupported { get { return false; } }

		public Perception.Sheets.UIState UIState { get => m_UIState; set => m_UIState = value; }
		public Perception.Sheets.InitializeState InitializeState { get => m_InitializeState; }

		public void UpdateMenuItems()
		{
		}

		public void DeleteActiveItem() { }

		public void AutoConfig() { }

		/// <summary>
		/// The order matters. m_iProgram must be stored before Register and InitHarmonicRPCHandler
		/// run, because both read it. The cursor is taken from the display before HookToCursor
		/// attaches the time-change and end-moving handlers. The method reports Successful whenever
		/// it returns normally.
		/// </summary>
		public Perception.Sheets.InitializeState Initialize(IProgram iProgram)
		{
			m_iProgram = iProgram;
			Register();
			InitHarmonicRPCHandler();

			// Cursor index 1 is the same cursor whose time DoRecalculate and RecalCulateRequest
			// read, so every calculation follows this one cursor.
			m_Cursor = display1.pDisplay.TimeDisplay.Cursors[1];

			HookToCursor();

			m_InitializeState = Perception.Sheets.InitializeState.Successful;
			return m_InitializeState;
		}

		/// <summary>
		/// Reports the start (0) and end (100) of settings loading to the progress notifier under
		/// the "LoadVwb" key. In between it loads from the serialization location without error
		/// dialogs.
		/// </summary>
		public void PostLoad()
		{
			string strInfo = string.Format(Resources.IDS_LOADING_SETTINGS, Resources.IDS_USERNAME);
			string strStatus = strInfo;
			string strCategory = string.Format(Resources.IDS_NOTIFICATION_CATEGORY, Resources.IDS_USERNAME);
			EntryType etype = EntryType.Information;

			ProgressNotifier.Notify("LoadVwb", new ProgressNotifierEventArgs(0, strInfo, strStatus, strCategory, etype));

			try
			{
				// SerializationLocation falls back to the workbench's current file when no
				// explicit location was set. Any exception from loading is swallowed so the finish
				// notification is still sent.
				if (m_iProgram != null && !string.IsNullOrEmpty(SerializationLocation))
				{
					LoadFromFile(SerializationLocation, false);
				}
			}
			catch { }

			strInfo = string.Format(Resources.IDS_LOADING_SETTINGS_FINISHED, Resources.IDS_USERNAME);
			strStatus = strInfo;
			ProgressNotifier.Notify("LoadVwb", new ProgressNotifierEventArgs(100, strInfo, strStatus, strCategory, etype));
		}

		/// <summary>
		/// Gives the host the context menu's items as a new array holding the same item objects. It
		/// returns null once the control is disposed.
		/// </summary>
		public ToolStripItem[] GetDynamicMenu()
		{
			ContextMenuStrip ctxMenuPlugin = contextMenuStrip1;
			if (this.IsDisposed || ctxMenuPlugin == null)
				return null;

			ToolStripItem[] items = new ToolStripItem[ctxMenuPlugin.Items.Count];
			ctxMenuPlugin.Items.CopyTo(items, 0);

			return items;
		}


		/// <summary>
		/// Builds the toolbar the host shows: the sheet's own items first, then, when a component
		/// is active and offers items, a separator followed by that component's items.
		/// </summary>
		public ToolStripItem[] GetDynamicToolBar()
		{
			ToolStrip ctlToolStrip1 = toolStrip1;
			if (this.IsDisposed || ctlToolStrip1 == null)
				return null;

			ToolStripItem[] items = new ToolStripItem[ctlToolStrip1.Items.Count];
			ctlToolStrip1.Items.CopyTo(items, 0);

			if (m_ActiveComponent == null)
				return items;

			// add active component items also
			if (m_ActiveComponent == null)
				return items;
			ToolStripItem[] hostitems = m_ActiveComponent.GetDynamicToolBar();
			if (hostitems == null)
				return items;

			// The extra slot holds the separator. For example, 3 sheet items and 4 component items
			// give an array of 8, with the separator at index 3 and the component items at indexes
			// 4 to 7.
			ToolStripItem[] allitems = new ToolStripItem[items.Length + 1 + hostitems.Length];

			items.CopyTo(allitems, 0);
			allitems[items.Length] = new ToolStripSeparator();
			hostitems.CopyTo(allitems, items.Length + 1);

			return allitems;
		}

		/// <summary>
		/// The host handles this by fetching GetDynamicMenu and GetDynamicToolBar again.
		/// </summary>
		private void OnRebuildDynamicMenuRequested(EventArgs e)
		{
			RebuildDynamicMenuRequested?.Invoke(this, e);
		}


		protected virtual void OnToolItemsUpdated(EventArgs e)
		{
			ToolItemsUpdated?.Invoke(this, e);
		}


		/// <summary>
		/// The designer wires this to the Enter events of display1, xyDisplayContainer1 and table1.
		/// The sender is matched by type. If it does not implement ISheetComponent, the as-cast
		/// leaves m_ActiveComponent null. Copy, Print, Default and the dynamic toolbar all act on
		/// the component stored here.
		/// </summary>
		private void ComponentEnter(object sender, EventArgs e)
		{
			if (sender is Perception.Components.Display)
			{
				m_ActiveComponent = sender as Perception.ISheetComponent;
			}
			else if (sender is Perception.Components.Table)
			{
				m_ActiveComponent = sender as Perception.ISheetComponent;
			}
			else if (sender is Perception.ZENLELIX.XYDisplay.XYDisplayContainer)
			{
				m_ActiveComponent = sender as Perception.ISheetComponent;
			}
			else
			{
				m_ActiveComponent = null;
			}

			// A rebuild is requested on every focus change, so the toolbar picks up the newly
			// focused component's items.
			OnRebuildDynamicMenuRequested(new System.EventArgs());
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Deserialization constructor. It runs the normal constructor and records only the
		/// location from the context, so nothing is read from info.
		/// </summary>
		public SheetControl(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this()
		{
			SetSerializiationLocation(context);
		}

		/// <summary>
		/// Nothing is written into info. The sheet saves its settings to its own file instead, and
		/// only once a program is attached. Errors are swallowed so serialization of the host is
		/// not interrupted.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			SetSerializiationLocation(context);

			if (m_iProgram == null)
			{
				return;
			}

			try
			{
				string location = SerializationLocation;

				if (!string.IsNullOrEmpty(location))
					SaveToFile(location, true);
			}
			catch
			{ }
		}

		/// <summary>
		/// An explicitly set location wins. Otherwise the workbench's current file is used, and the
		/// result is empty when neither is available.
		/// </summary>
		protected string SerializationLocation
		{
			get
			{
				if (string.IsNullOrEmpty(m_strSerializationLocation) && (m_iProgram != null) && (m_iProgram.Workbench != null))
				{
					return m_iProgram.Workbench.CurrentVwb;
				}
				return m_strSerializationLocation;
			}
		}


		/// <summary>
		/// SetSerializiationLocation used the location that is set in the workbench.
		///	The location can be defined in a Project File (Relative to Workbench location) or in a
		///	.PERC file.
		///	When the sheet is going to safe location when serialized a temporary filename may be
		///	given through context. In that case m_strSerializationLocation is not retrieved 
		///	from the workbench but by from this context and is then placed in the temporary directory. 
		/// </summary>
		private void SetSerializiationLocation(System.Runtime.Serialization.StreamingContext context)
		{
			// Cleared first, so a location from an earlier call is never reused when neither case
			// below applies.
			m_strSerializationLocation = string.Empty;
			//When a sheet is serialized on a different location from the actual workbenchlocation then context is a string 
			if (context.Context is string)
			{
				m_strSerializationLocation = context.Context as string;
				return;
			}
			//Typical behavior, when sheet is serialized to its actual workbench location
			if ((m_iProgram != null) && (m_iProgram.Workbench != null))
			{
				m_strSerializationLocation = m_iProgram.Workbench.CurrentVwb;
			}
		}


		/// <summary>
		/// The menu items and toolbar buttons use the overloads that show a file dialog and report
		/// errors in a message box.
		/// </summary>
		private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadFromFile();
		}

		private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveToFile();
		}

		private void toolStripButtonLoad_Click(object sender, EventArgs e)
		{
			LoadFromFile();
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			SaveToFile();
		}

		/// <summary>
		/// Shows the about box modally over this control.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutBox aboutBox = new AboutBox();
			aboutBox.ShowDialog(this);
		}

		public string Filter
		{
			get
			{
				// The file extension name from the resources, the same value used in the load and
				// save dialog filters.
				return Resources.IDS_FILE_EXTENSION_NAME;
			}
		}

		/// <summary>
		/// Prompts for a file, unlike the interface overload below, which loads from a given path
		/// without error dialogs.
		/// </summary>
		public bool Load()
		{
			return LoadFromFile();
		}

		// ISaveLoadSheet
		bool Perception.Sheets.ISaveLoadSheet.Load(string Location)
		{
			// Host-driven load: no error box is shown and failures only show in the return value.
			return LoadFromFile(Location, false);
		}

		public bool Save()
		{
			return SaveToFile();
		}

		/// <summary>
		/// Host-driven save to a given path, with no error box.
		/// </summary>
		public bool Save(string Location)
		{
			return SaveToFile(Location, false);
		}

		/// <summary>
		/// Returns false when the dialog is cancelled, without touching any file.
		/// </summary>
		public bool SaveToFile()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = string.Format(Resources.IDS_SAVE_DIALOG_TITLE, Resources.IDS_USERNAME);
			dlg.Filter = string.Format(Resources.IDS_LOADSAVE_FILTER_SAVE, Resources.IDS_USERNAME, Resources.IDS_FILE_EXTENSION_NAME);

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				return SaveToFile(dlg.FileName, true);
			}
			return false;
		}

		/// <summary>
		/// Serializes the settings into memory and lets the workbench write them under the root
		/// entry name. An empty path returns false at once, and exceptions give false without a
		/// message. The memory stream is closed in finally on every path.
		/// </summary>
		private bool SaveToFile(string strFile, bool ShowError)
		{
			if (string.IsNullOrEmpty(strFile))
			{
				return false;
			}

			MemoryStream stream = new MemoryStream();
			try
			{
				if (!SaveToStream(stream))
				{
					return false;
				}

				if (stream == null)
				{
					if (ShowError)
					{
						PerceptionMessageBox.Show(this, string.Format(Resources.IDS_ERRORSAVINGFILE, strFile), Resources.IDS_USERNAME,
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					return false;
				}

				// The workbench does the actual file writing. Only a false result from it leads to
				// the error box, and only when ShowError is set.
				if (!m_iProgram.Workbench.SaveData(strFile, Resources.IDS_XMLROOTENTRYNAME, stream))
				{
					if (ShowError)
					{
						PerceptionMessageBox.Show(this, string.Format(Resources.IDS_ERRORSAVINGFILE, strFile), Resources.IDS_USERNAME,
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					return false;
				}

				return true;
			}
			catch { return false; }
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}

		/// <summary>
		/// Always returns true. XML write failures propagate as exceptions, which SaveToFile
		/// catches.
		/// </summary>
		public bool SaveToStream(Stream stream)
		{
			XmlDocument xmlDoc = new XmlDocument();
			SaveToXml(xmlDoc, xmlDoc);

			xmlDoc.Save(stream);
			return true;
		}

		/// <summary>
		/// Writes, in order, the manager's settings, the time display under DUMMY_DISPLAY_NAME, the
		/// XY container, the table under DUMMY_TABLE_NAME, the table tag and the splitter ratios.
		/// LoadFromXml reads the same elements back by name.
		/// </summary>
		public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlRoot)
		{
			XmlNode xmlRootNode = null;
			try
			{
				// An existing root node is emptied with RemoveAll rather than replaced, so saving
				// twice into one document does not duplicate child elements.
				xmlRootNode = XmlHelper.GetNode(xmlDoc, Resources.IDS_XMLROOTENTRYNAME);
				if (xmlRootNode != null)
					xmlRootNode.RemoveAll();
				else
					xmlRootNode = XmlHelper.CreateNode(xmlDoc, xmlRoot, Resources.IDS_XMLROOTENTRYNAME);
			}
			catch { return false; }
			if (xmlRootNode == null)
				return false;

			m_HarmonicAnalyserManager.SaveToXml(xmlDoc, xmlRootNode);
			PersistencyHelperFunctions.AddDisplayToXmlDoc(DUMMY_DISPLAY_NAME, display1.pDisplay, xmlDoc, xmlRootNode);

			xyDisplayContainer1.SaveToXml(xmlDoc, xmlRootNode);

			PersistencyHelperFunctions.AddTableToXmlDoc(DUMMY_TABLE_NAME, table1, xmlDoc, xmlRootNode);
			// The tag is stored as text, or empty when null. AutoConfigTable treats a tag of
			// "Wizard" as a sign of earlier auto-configuration, so keeping it across save and load
			// keeps that check working.
			string strTableTag = string.Empty;
			if (table1.Tag != null)
				strTableTag = table1.Tag.ToString();
			XmlHelper.CreateAndFillElement(xmlDoc, xmlRootNode, NODE_NAME_TABLE_TAG, strTableTag);

			SaveSplitContainerToXml(xmlDoc, xmlRootNode);

			return true;
		}

		/// <summary>
		/// Always returns true. splitContainer1 is split side by side, so its ratio uses Width.
		/// splitContainer2 is oriented horizontally, so its ratio uses Height.
		/// </summary>
		private bool SaveSplitContainerToXml(XmlDocument xmlDoc, XmlNode xmlParent)
		{
			double splitterDistance;
			if (splitContainer1.SplitterDistance != 0)
			{
				// The value is saved as total size divided by splitter distance, not as a pixel
				// count. For example, a width of 556 with a distance of 278 is saved as 2.0. A
				// zero distance is skipped to avoid dividing by zero, and no element is written
				// for it.
				splitterDistance = 1.0 * splitContainer1.Width / splitContainer1.SplitterDistance;
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, NODE_NAME_SPLITTERDISTANCE_1, splitterDistance);
			}

			if (splitContainer2.SplitterDistance != 0)
			{
				// For example, a height of 556 with a distance of 342 is saved as about 1.626.
				splitterDistance = 1.0 * splitContainer2.Height / splitContainer2.SplitterDistance;
				XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, NODE_NAME_SPLITTERDISTANCE_2, splitterDistance);
			}

			return true;
		}


		/// <summary>
		/// Returns false when the dialog is cancelled.
		/// </summary>
		public bool LoadFromFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = string.Format(Resources.IDS_OPEN_DIALOG_TITLE, Resources.IDS_USERNAME);
			dlg.Filter = string.Format(Resources.IDS_LOADSAVE_FILTER_LOAD, Resources.IDS_USERNAME, Resources.IDS_FILE_EXTENSION_NAME);

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				return LoadFromFile(dlg.FileName, true);
			}
			return false;
		}

		/// <summary>
		/// Reads the root entry through the workbench into a stream and parses it. Because the
		/// early returns sit inside the try, the finally block still runs for them. With ShowError
		/// set, a missing program or a failed LoadData also produces the error box, and the stream
		/// is closed whenever one was opened.
		/// </summary>
		protected bool LoadFromFile(string FileName, bool ShowError)
		{
			bool bRes = false;
			Stream stream = null;
			try
				{
				if (m_iProgram == null)
				{
					return bRes;
				}
				if (!m_iProgram.Workbench.LoadData(FileName, Resources.IDS_XMLROOTENTRYNAME, out stream))
				{
					return bRes;
				}
				// A parse or load exception is caught below and turns into a false result.
				LoadFromStream(stream);
				bRes = true;
			}
			catch { bRes = false; }
			finally
			{
				if (stream != null)
					stream.Close();
				if ((!bRes) && (ShowError))
				{
					PerceptionMessageBox.Show(this, string.Format(Resources.IDS_ERRORLOADINGFILE, FileName), Resources.IDS_USERNAME,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			return bRes;
		}

		/// <summary>
		/// Parses the whole stream before applying anything. The bool from LoadFromXml is not
		/// passed on, so a file without the root entry still counts as loaded in LoadFromFile.
		/// </summary>
		public void LoadFromStream(Stream stream)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(stream);

			LoadFromXml(xmlDoc);
		}


		/// <summary>
		/// m_bWorkbenchLoaded is set before the root node is checked, so even a file without the
		/// root entry stops RecalCulateRequest from auto-configuring the table and spectrum later.
		/// </summary>
		public bool LoadFromXml(XmlNode xmlRoot)
		{
			m_bWorkbenchLoaded = true;

			XmlNode xmlRootNode = XmlHelper.GetNode(xmlRoot, Resources.IDS_XMLROOTENTRYNAME);
			if (xmlRootNode == null)
				return false;

			m_HarmonicAnalyserManager.LoadFromXml(xmlRootNode);

			PersistencyHelperFunctions.LoadDisplayFromXmlNode(DUMMY_DISPLAY_NAME, display1.pDisplay, xmlRootNode);

			PersistencyHelperFunctions.LoadTableFromXmlNode(DUMMY_TABLE_NAME, table1, xmlRootNode);
			string strTableTag = XmlHelper.GetElement(xmlRootNode, NODE_NAME_TABLE_TAG, string.Empty);
			// An empty stored tag leaves the table's current tag untouched instead of clearing it.
			if (!string.IsNullOrEmpty(strTableTag))
				table1.Tag = strTableTag;

			xyDisplayContainer1.LoadFromXml(xmlRootNode);

			LoadSplitContainerFromXml(xmlRootNode);

			return true;
		}

		/// <summary>
		/// The stored ratios are only read into fields here, not applied. The fallback for a
		/// missing element is the current ratio, or 2.0 (a split at half) when the current distance
		/// is zero.
		/// </summary>
		private void LoadSplitContainerFromXml(XmlNode xmlNode)
		{
			double splitterDistance;
			if (splitContainer1.SplitterDistance != 0)
			{
				splitterDistance = 1.0 * splitContainer1.Width / splitContainer1.SplitterDistance;
			}
			else
			{
				splitterDistance = 2.0;
			}
			m_SplitterDistance1 = XmlHelper.GetElement(xmlNode, NODE_NAME_SPLITTERDISTANCE_1, splitterDistance);

			if (splitContainer2.SplitterDistance != 0)
			{
				splitterDistance = 1.0 * splitContainer2.Height / splitContainer2.SplitterDistance;
			}
			else
			{
				splitterDistance = 2.0;
			}
			m_SplitterDistance2 = XmlHelper.GetElement(xmlNode, NODE_NAME_SPLITTERDISTANCE_2, splitterDistance);

			// The Size of the sheet is not available at this moment.
			// The splitter distances will be used after the Sheet is loaded.
			timer1.Enabled = true;
		}

		/// <summary>
		/// Applies the ratios that LoadSplitContainerFromXml stored, scaled to the containers'
		/// sizes at the time timer1 fires.
		/// </summary>
		private void SetSplitContainer()
		{
			if (m_SplitterDistance1 > 0)
			{
				// The stored value is a ratio, not pixels. It is divided back into the current
				// size so the split keeps its proportion after a resize. For example, a width of
				// 600 with a ratio of 2.0 gives a splitter distance of 300. A ratio of zero or
				// less, including the initial -1, leaves the splitter where it is.
				splitContainer1.SplitterDistance = (int)(splitContainer1.Width / m_SplitterDistance1);
			}

			if (m_SplitterDistance2 > 0)
			{
				// For example, a height of 556 with a ratio of about 1.626 gives a distance of
				// 342.
				splitContainer2.SplitterDistance = (int)(splitContainer2.Height / m_SplitterDistance2);
			}
		}

		/// <summary>
		/// timer1 works as a one-shot: it is disabled first so one load applies the splitters once,
		/// and then a recalculation is requested for the loaded layout.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Enabled = false;

			SetSplitContainer();

			RecalCulateRequest();
		}

		#endregion

		#region Initialize/CleanUp

		/// <summary>
		/// The three components are added to the host's component manager, and UnRegister removes
		/// the same three. Both do nothing while no program is attached.
		/// </summary>
		private void Register()
		{
			if (m_iProgram == null)
			{
				return;
			}

			m_iProgram.ComponentManager.Add(display1.pDisplay);
			m_iProgram.ComponentManager.Add(xyDisplayContainer1);
			m_iProgram.ComponentManager.Add(table1);
		}

		private void UnRegister()
		{
			if (m_iProgram == null)
			{
				return;
			}

			m_iProgram.ComponentManager.Remove(display1.pDisplay);
			m_iProgram.ComponentManager.Remove(xyDisplayContainer1);
			m_iProgram.ComponentManager.Remove(table1);
		}

		/// <summary>
		/// Called from Dispose before the designer components are released. m_bDisposed makes it
		/// run only once. The cursor hooks go first, then the RPC handler, the registrations and
		/// finally the manager. Any exception is swallowed and the sheet is still marked disposed.
		/// </summary>
		private void CleanUp()
		{
			if (m_bDisposed)
			{
				return;
			}
			try
			{
				UnHookFromCursor();

				m_Cursor = null;

				if (m_HarmonicRPCHandler != null)
				{
					m_HarmonicRPCHandler.Dispose();
					m_HarmonicRPCHandler = null;
				}

				UnRegister();

				if (m_HarmonicAnalyserManager != null)
				{
					m_HarmonicAnalyserManager.Dispose();
					m_HarmonicAnalyserManager = null;
				}
			}
			catch { }
			m_bDisposed = true;
		}

		#endregion

		#region RPC Handling

		/// <summary>
		/// Registers this sheet's RPC topic with the host's callback manager. If registration
		/// fails, only a message box with the topic appears. The handler is kept either way and
		/// disposed in CleanUp.
		/// </summary>
		private void InitHarmonicRPCHandler()
		{
			m_HarmonicRPCHandler = new HarmonicRPCHandler(this);
			if (!m_HarmonicRPCHandler.Init(m_iProgram.RPC_CallbackManager))
			{
				PerceptionMessageBox.Show($"Can not register: '{m_HarmonicRPCHandler.Topic}'", "Custom RPC registration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		#endregion

		#region Calculations

		/// <summary>
		/// Reads the time of cursor 1, converts it to time relative to the active trace's start,
		/// and passes it to the main overload. Calls from other threads are queued to the UI thread
		/// with BeginInvoke and return at once, without waiting for the result.
		/// </summary>
		public void DoRecalculate(bool bAlwaysCalculate = false)
		{
			if (display1 == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action<bool>(DoRecalculate), new object[] { bAlwaysCalculate });
				return;
			}

			double aTime = display1.pDisplay.TimeDisplay.Cursors[1].time;
			double dRelativeTime = FromDisplayTimeToRelativeTime(aTime);
			DoRecalculate(dRelativeTime, bAlwaysCalculate);
		}

		/// <summary>
		/// converts a display time to a relative time for the active datasource
		/// the relative time is the time where the datasource started  (= 0)
		/// </summary>
		/// <param name="aTime"></param>
		/// <returns></returns>
		private double FromDisplayTimeToRelativeTime(double aTime)
		{
			// Stays 0 when there is no time display, so the calculation then runs at relative time
			// 0.
			double dRelativeTime = 0;
			AxTimeDisplay ctlDisplay = display1.pDisplay.TimeDisplay;
			if (ctlDisplay != null)
			{
				ctlDisplay.ConvertDisplayTimeToRelativeTraceTime(ctlDisplay.ActiveTrace, aTime, ref dRelativeTime); 
			}
			return dRelativeTime;
		}


		/// <summary>
		/// The busy check comes before the thread marshalling, so a call that arrives during a
		/// calculation is dropped rather than queued. The wait cursor and the busy flag are reset
		/// in finally on every exit, including the early returns and exceptions.
		/// </summary>
		public void DoRecalculate(double dCalculationTimeValue, bool bAlwaysCalculate = false)
		{
			if (m_bCalculateBusy)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new DoRecalculateDelegate(DoRecalculate), new object[] { dCalculationTimeValue, bAlwaysCalculate });
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				m_bCalculateBusy = true;

				// Is a Display available? If not, report this.
				DisplayHelper.GetAllDisplayTraces(display1.pDisplay, out object oValues);
				// Null means the display has no trace list at all, and nothing is calculated.
				if (oValues == null)                    // we have no Trace at all
					return;

				List<DTrace> lDTraces = oValues as List<DTrace>;
				// A single trace without a data source is the display's empty placeholder, and
				// nothing is calculated.
				if (lDTraces.Count == 1 && lDTraces[0].TraceProp.DataSrc == null) // we have an empty Trace
					return;

				List<IDataSrc> lDataSources = new List<IDataSrc>();

				DTrace ActiveTrace = display1.pDisplay.TimeDisplay.ActiveTrace;
				IDataSrc itfCycleDataSrc = m_HarmonicAnalyserManager.GetCycleDataSrc();
				string cCycleDataSourceName = string.Empty;
				if (itfCycleDataSrc != null)
				{
					cCycleDataSourceName = itfCycleDataSrc.Name;
				}

				//when no of traces is more than 1 then the active trace can not be cycle signal
				//because we are not allowing user to change cycle signal, if cycle signal is active
				for (int i = 0; i < lDTraces.Count; i++)
				{
					//cycle signal is not included
					if (lDTraces[i].Name != cCycleDataSourceName)
					{
						lDataSources.Add(lDTraces[i].TraceProp.DataSrc);
					}
					//if cycle is the only signal,we will add cycle trace in datasource list
					else if (lDTraces.Count == 1)
					{
						lDataSources.Add(lDTraces[i].TraceProp.DataSrc);
					}
				}

				// The loop has no break, so when one data source appears twice the last index
				// wins.
				int idxActiveTraces = -1;
				for (int i = 0; i < lDataSources.Count; i++)
				{
					if (ActiveTrace.TraceProp.DataSrc == lDataSources[i])
					{
						idxActiveTraces = i;
					}
				}

				// If the active DTrace is not in this list, or it is the cycle trace, then we use the first DTrace that is not a cycle trace !
				if (idxActiveTraces == -1)
				{
					// Falls back to index 0 and swaps ActiveTrace for the display trace that owns
					// the first data source, so colours and the last-trace name follow the trace
					// that was actually used.
					idxActiveTraces = 0;
					for (int i = 0; i < lDTraces.Count; i++)
					{
						if (lDTraces[i].TraceProp.DataSrc == lDataSources[idxActiveTraces])
						{
							ActiveTrace = lDTraces[i];
							break;
						}
					}
				}

				if (idxActiveTraces >= lDataSources.Count)
					idxActiveTraces = lDataSources.Count - 1;

				bool bResultsChanged = false;
				// The manager calculates at the given relative time for all sources, with
				// idxActiveTraces marking the active one, and reports through bResultsChanged
				// whether anything differs.
				m_HarmonicAnalyserManager.DoCalculations(lDataSources.ToArray(), idxActiveTraces, dCalculationTimeValue, out bResultsChanged, bAlwaysCalculate);

				// Colours and the spectrum binding are refreshed when results changed or the
				// active trace differs from the previous pass. m_strLastActiveTrace starts as "-",
				// so the first pass normally refreshes too.
				if (bResultsChanged || m_strLastActiveTrace != ActiveTrace.TraceProp.DataSourceName)
				{
					UpdateSpectrumDisplayColors(ActiveTrace.TraceProp.DataSourceName);

					// A trick to update the XYGraphControl (one of the Y datasource names has changed)
					string tmp = xyDisplayContainer1.YDataSourceName;
					xyDisplayContainer1.YDataSourceName = "";
					xyDisplayContainer1.YDataSourceName = tmp;
				}

				// Remembered only after a pass that got this far. Passes that return early or
				// throw leave the previous name.
				m_strLastActiveTrace = ActiveTrace.TraceProp.DataSourceName;
			}
			catch { return; }
			finally
			{
				Cursor.Current = Cursors.Default;
				m_bCalculateBusy = false;
			}

		}

		/// <summary>
		/// Each cursor time change only sets the pending flag and restarts timer2 on the UI thread.
		/// While the cursor keeps moving, the 500 ms countdown keeps restarting, so timer2_Tick
		/// recalculates only after the cursor has rested that long.
		/// </summary>
		private void CursorTimeChanged(double time, CDCursor pThis)
		{
			_timeChanged = true;

			this.InvokeOnUI(() =>
			{
				doRestartTimer();
				return;
			});
		}

		private void doRestartTimer()
		{
			if (timer2.Enabled)
				timer2.Enabled = true;
			// Stop followed by Start restarts the interval from zero even when the timer is
			// already running.
			timer2.Stop();
			timer2.Start();
		}

		/// <summary>
		/// Once the cursor stops moving, the update runs on the UI thread right away instead of
		/// waiting for timer2.
		/// </summary>
		private void CursorEndMoving(CDCursor pThis)
		{
			this.InvokeOnUI(() =>
			{
				DoUpdateAndRecalculate();
				return;
			});
		}

		/// <summary>
		/// Clearing the flag and stopping timer2 keeps a tick that is still pending from running
		/// the same recalculation a second time.
		/// </summary>
		private void DoUpdateAndRecalculate()
		{
			_timeChanged = false;
			timer2.Stop(); // just to be safe

			UpdateMenuPanel();

			// Recalculate if we have a valid DataSrc, also when CDCursor has not been moved yet.
			DoRecalculate();
		}

		private void PropertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CallPropertiesDialog();
		}


		/// <summary>
		/// Fills the dialog from the manager. On OK, only the values that differ are written back,
		/// each marking what must be refreshed. Cycles, cycle signal, harmonics and publish flags
		/// force a recalculation. Harmonics, amplitude mode and the percentage column rebuild the
		/// table. Harmonics, x-axis mode and amplitude mode rebuild the spectrum.
		/// </summary>
		public void CallPropertiesDialog()
		{
			PropertiesForm form1 = new PropertiesForm();
			form1.dsCycleSignal.DataSourceName = m_HarmonicAnalyserManager.CycleDSName;
			form1.nupHarmonics.Value = m_HarmonicAnalyserManager.NumberOfHarmonics;
			form1.nupNumberOfCycles.Value = m_HarmonicAnalyserManager.NumberOfUsedCycles;

			form1.radioFrequency.Checked = m_HarmonicAnalyserManager.Freq_or_Order_XAxis;
			form1.radioOrder.Checked = !m_HarmonicAnalyserManager.Freq_or_Order_XAxis;

			form1.radioAmplitude.Checked = m_HarmonicAnalyserManager.Peak_or_RMS;
			form1.radioRMS.Checked = !m_HarmonicAnalyserManager.Peak_or_RMS;

			form1.chkPercentageColumn.Checked = m_HarmonicAnalyserManager.ShowPercentageColumnInTable;

			// Check publish flags in list
			form1.chkPublishA.Checked = m_HarmonicAnalyserManager.PublishA;
			form1.chkPublishB.Checked = m_HarmonicAnalyserManager.PublishB;
			form1.chkPublishFiDegrees.Checked = m_HarmonicAnalyserManager.Publishφ_d;
			form1.chkPublishFiRadians.Checked = m_HarmonicAnalyserManager.Publishφ_r;

			// Start the dialog
			if (form1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				bool bRecalculate = false;
				bool bAutoConfigTable = false;
				bool bAutoConfigSpectrumDisplay = false;

				// Number of cycles changed
				if (m_HarmonicAnalyserManager.NumberOfUsedCycles != form1.nupNumberOfCycles.Value)
				{
					m_HarmonicAnalyserManager.NumberOfUsedCycles = (int)form1.nupNumberOfCycles.Value;
					bRecalculate = true;	// full recalculation
				}

				// Cycle signal changed
				if (m_HarmonicAnalyserManager.CycleDSName != form1.dsCycleSignal.DataSourceName)
				{
					m_HarmonicAnalyserManager.CycleDSName = form1.dsCycleSignal.DataSourceName;
					bRecalculate = true;	// full recalculation
				}

				// Number of harmonics changed
				if (m_HarmonicAnalyserManager.NumberOfHarmonics != (int)form1.nupHarmonics.Value)
				{
					m_HarmonicAnalyserManager.NumberOfHarmonics = (int)form1.nupHarmonics.Value;
					bRecalculate = true;	// full recalculation
					bAutoConfigTable = true;
					bAutoConfigSpectrumDisplay = true;
				}

				// XAxis selection changed
				if (m_HarmonicAnalyserManager.Freq_or_Order_XAxis != form1.radioFrequency.Checked)
				{
					m_HarmonicAnalyserManager.Freq_or_Order_XAxis = form1.radioFrequency.Checked;
					bAutoConfigSpectrumDisplay = true;
				}

				// Amplitude selection changed
				if (m_HarmonicAnalyserManager.Peak_or_RMS != form1.radioAmplitude.Checked)
				{
					m_HarmonicAnalyserManager.Peak_or_RMS = form1.radioAmplitude.Checked;
					bAutoConfigTable = true;
					bAutoConfigSpectrumDisplay = true;
				}

				// Percentage column visibility changed
				if (m_HarmonicAnalyserManager.ShowPercentageColumnInTable != form1.chkPercentageColumn.Checked)
				{
					m_HarmonicAnalyserManager.ShowPercentageColumnInTable = form1.chkPercentageColumn.Checked;
					bAutoConfigTable = true;
				}


				// Publish flags changed
				if (m_HarmonicAnalyserManager.PublishA != form1.chkPublishA.Checked)
				{
					m_HarmonicAnalyserManager.PublishA = form1.chkPublishA.Checked;
					bRecalculate = true;
				}
				if (m_HarmonicAnalyserManager.PublishB != form1.chkPublishB.Checked)
				{
					m_HarmonicAnalyserManager.PublishB = form1.chkPublishB.Checked;
					bRecalculate = true;
				}
				if (m_HarmonicAnalyserManager.Publishφ_d != form1.chkPublishFiDegrees.Checked)
				{
					m_HarmonicAnalyserManager.Publishφ_d = form1.chkPublishFiDegrees.Checked;
					bRecalculate = true;
				}
				if (m_HarmonicAnalyserManager.Publishφ_r != form1.chkPublishFiRadians.Checked)
				{
					m_HarmonicAnalyserManager.Publishφ_r = form1.chkPublishFiRadians.Checked;
					bRecalculate = true;
				}

				// Store the new settings
				Settings.Default.Freq_or_Order_XAxis = form1.radioFrequency.Checked;
				Settings.Default.Peak_or_RMS = form1.radioAmplitude.Checked;
				Settings.Default.NumberOfHarmonics = (int)form1.nupHarmonics.Value;
				Settings.Default.NumberOfUsedCycles = (int)form1.nupNumberOfCycles.Value;
				Settings.Default.ShowPercentageColumsInTable = form1.chkPercentageColumn.Checked;
				Settings.Default.PublishA = form1.chkPublishA.Checked;
				Settings.Default.PublishB = form1.chkPublishB.Checked;
				Settings.Default.PublishFiDegrees = form1.chkPublishFiDegrees.Checked;
				Settings.Default.PublishFiRadians = form1.chkPublishFiRadians.Checked;
				Settings.Default.Save();

				// Lets pending window messages run, such as repainting after the dialog closes,
				// before the possibly long recalculation and reconfiguration.
				Application.DoEvents();

				// Update the user interface
				if (bRecalculate)
					DoRecalculate(true);
				if (bAutoConfigTable)
					AutoConfigTable();
				if (bAutoConfigSpectrumDisplay)
					AutoConfigSpectrumDisplay();

				// Update any dependencies to changed settings (command-panel)
				UpdateMenuPanel();
			}
		}

		private void reCalculateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DoRecalculate(true);
		}

		#endregion

		#region Auto-Configuration of Display and Table
		/// <summary>
		/// Auto-Configuration
		/// </summary>
		private void autoConfigureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AutoConfigSheet();
		}

		/// <summary>
		/// Pre-selects the traces currently shown and the manager's settings in the dialog. On OK,
		/// the harmonics, cycles and cycle signal are written to the manager, the display is
		/// rebuilt only if the trace selection changed, and the table and spectrum are always
		/// reconfigured.
		/// </summary>
		public void AutoConfigSheet()
		{
			// Show the auto-config dialog
			AutoConfigureForm form1 = new AutoConfigureForm();

			// Get the traces currently being displayed. Select them in the AutoConfigure dialog
			string[] oldTraceNames = null;
			DisplayHelper.GetDisplayTraceNames(display1.pDisplay, out object oValue);
			if (oValue != null)
			{
				List<string> lTraceNames = oValue as List<string>;
				if (lTraceNames != null && lTraceNames.Count > 0)
				{
					form1.TraceNames = lTraceNames.ToArray();
					oldTraceNames = lTraceNames.ToArray();
				}
			}

			form1.dsCycleSignal.DataSourceName = m_HarmonicAnalyserManager.CycleDSName;
			form1.nupHarmonics.Value = m_HarmonicAnalyserManager.NumberOfHarmonics;
			form1.nupUsedCycles.Value = m_HarmonicAnalyserManager.NumberOfUsedCycles;
			form1.chkShowHeader.Checked = xyDisplayContainer1.ShowHeader;

			// Do the auto-configuring if desired
			if (form1.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
				return;

			bool bShowHeader = form1.chkShowHeader.Checked;

			// Get the parameter values from the dialog and set them in the sheet
			m_HarmonicAnalyserManager.NumberOfHarmonics = (int)form1.nupHarmonics.Value;
			m_HarmonicAnalyserManager.NumberOfUsedCycles = (int)form1.nupUsedCycles.Value;
			m_HarmonicAnalyserManager.CycleDSName = form1.dsCycleSignal.DataSourceName;

			IDataSrc itfActiveDataSource = null;

			// Decide what to do: remove all traces, remove traces, add traces or leave them untouched
			bool bTracesToBeAdded = oldTraceNames != null;
			if (bTracesToBeAdded)
				bTracesToBeAdded = (oldTraceNames.Length == form1.TraceNames.Length) && (new HashSet<string>(oldTraceNames).SetEquals(form1.TraceNames));   // Unordered compare of list items

			if (!bTracesToBeAdded || form1.TraceNames.Length == 0)
				DisplayHelper.ClearDisplay(display1.pDisplay);  // Remove the traces

			if (form1.TraceNames.Length != 0)
			{
				// Add the traces again
				if (!bTracesToBeAdded)
				{
					// A rebuilt display gets automatic Y scaling and the frequency response action
					// right after the traces are added.
					DisplayHelper.AutoConfigureDisplay(display1.pDisplay, form1.TraceNames);
					DisplayHelper.DoAction(display1.pDisplay, ActionType.ACTION_YAUTO);
					DisplayHelper.DoAction(display1.pDisplay, ActionType.ACTION_FREQUENCY_RESPONSE);
				}

				itfActiveDataSource = DisplayHelper.GetActiveDataSource(display1.pDisplay);
				if (itfActiveDataSource != null)
				{
					// if sweeps is not null then set the cursor to the middle of the trace
					if (itfActiveDataSource.Sweeps != null && !double.IsNaN(itfActiveDataSource.Sweeps.EndTime) && !double.IsNaN(itfActiveDataSource.Sweeps.StartTime))
					{
						// Puts the cursor in the middle of the active source's sweeps. For
						// example, sweeps from 2 to 10 give 6. NaN start or end times leave the
						// cursor where it is.
						m_Cursor.time = (itfActiveDataSource.Sweeps.EndTime + itfActiveDataSource.Sweeps.StartTime) / 2;
					}

					// Notify Harmonic Analysis of tracechange
					DoRecalculate(true);
				}
			}

			// Runs even when no traces were chosen. AutoConfigTable may still ask for confirmation
			// if the table was auto-configured before.
			AutoConfigTable();
			AutoConfigSpectrumDisplay();

			// Restore Header state
			xyDisplayContainer1.ShowHeader = bShowHeader;

			UpdateMenuPanel();
		}

		/// <summary>
		/// Copies the background and grid colours from the time display, then the trace colour from
		/// the named trace, or from the active trace when no name is given. Black is used when no
		/// trace is found.
		/// </summary>
		private void UpdateSpectrumDisplayColors(string cTraceName = "")
		{
			xyDisplayContainer1.GraphBackgroundColor = DisplayHelper.GetDisplayBackgroundColor(display1.pDisplay);
			xyDisplayContainer1.GridColor = GetDisplayGridColor(display1.pDisplay);

			// Set the color of the signal to the same color as one of the time signals
			DTrace itfDTrace;
			if (string.IsNullOrEmpty(cTraceName))
			{
				// Use the ActiveTrace
				itfDTrace = display1.pDisplay.TimeDisplay.ActiveTrace;
			}
			else
			{
				// Lookup the trace in the display (by datasource name)
				itfDTrace = DisplayHelper.GetDisplayTrace(display1.pDisplay, cTraceName);
			}

			if (itfDTrace != null)
			{
				xyDisplayContainer1.TraceColor = DisplayHelper.GetTraceColor(itfDTrace);
			}
			else
			{
				xyDisplayContainer1.TraceColor = Color.Black;
			}

			// Check if signal and background color are the same. Invert signal color if true
			if (xyDisplayContainer1.TraceColor == xyDisplayContainer1.GraphBackgroundColor)
			{
				int max = 255;
				// Inverts each channel when the trace colour exactly matches the background. For
				// example, a black trace on a black background becomes white (255, 255, 255).
				xyDisplayContainer1.TraceColor = Color.FromArgb(max - xyDisplayContainer1.TraceColor.R, max - xyDisplayContainer1.TraceColor.G, max - xyDisplayContainer1.TraceColor.B);
			}
		}

		/// <summary>
		/// Resets the XY container to a fixed layout. The header text and Y data source refer to
		/// result variables whose names start with PREFIX plus ACTIVE. The x-axis mode picks the
		/// label, the range and the _F or _O source suffix. The amplitude mode picks Peak or RMS.
		/// </summary>
		private void AutoConfigSpectrumDisplay()
		{
			string cleanPrefix = HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE;
			try
			{
				xyDisplayContainer1.UserName = "Harmonics Display";
				xyDisplayContainer1.AutoScaling = false;
				xyDisplayContainer1.BackgroundColor = SystemColors.Control;               // Set to default sheet color
				xyDisplayContainer1.BackgroundReportingColor = Color.White;
				xyDisplayContainer1.BackHeaderColor = SystemColors.AppWorkspace;
				xyDisplayContainer1.ConnectPointsFlag = true;
				xyDisplayContainer1.CursorValueLabelColor = Color.Yellow;
				xyDisplayContainer1.DotShape = dotShape.None;
				xyDisplayContainer1.DotShapeExtraTraces = 20;
				xyDisplayContainer1.FixedReportSize = false;
				xyDisplayContainer1.ForeHeaderColor = SystemColors.HighlightText;
				xyDisplayContainer1.Grid = true;
				xyDisplayContainer1.HeaderFont = new Font("Arial", 11, FontStyle.Bold);

				if (m_HarmonicAnalyserManager.Peak_or_RMS)
				{
					// The doubled braces are literal braces in string.Format. With a prefix
					// written here as X, the first placeholder becomes {XTraceName!Value}.
					xyDisplayContainer1.HeaderText =
					string.Format("Signal: '{{{0}TraceName!Value}}'        Fundamental Frequency = {{{0}Frequency.F01!Value,####.!Units}}     Fundamental amplitude = {{{0}Value.Peak.AB01!Value,####.!Units}}",
						cleanPrefix);
				}
				else // IDS_PERIOD_VALUE_RMS
				{
					xyDisplayContainer1.HeaderText =
					string.Format("Signal: '{{{0}TraceName!Value}}'        Fundamental Frequency = {{{0}Frequency.F01!Value,####.!Units}}     Fundamental amplitude = {{{0}Value.RMS.AB01!Value,####.!Units}}",
						cleanPrefix);
				}

				xyDisplayContainer1.LabelColor = Color.Black;
				xyDisplayContainer1.LabelTextColor = Color.Black;
				xyDisplayContainer1.LabelX = "";
				xyDisplayContainer1.LabelY = "";
				xyDisplayContainer1.LineColor = Color.Black;
				xyDisplayContainer1.ReportColorSetting = ReportColorSetting.AsIs;
				xyDisplayContainer1.ReportGrid = false;
				xyDisplayContainer1.ReportHeight = 400;
				xyDisplayContainer1.ReportSubGrid = false;
				xyDisplayContainer1.ReportWidth = 600;
				xyDisplayContainer1.ShowControlBar = false;
				xyDisplayContainer1.ShowCursorValue = false;
				xyDisplayContainer1.ShowDataSourcesTab = false;
				xyDisplayContainer1.ShowName = true;
				xyDisplayContainer1.ShowYEnvelopeLine1 = false;
				xyDisplayContainer1.ShowYEnvelopeLine2 = false;
				xyDisplayContainer1.ShowZeroXLine = false;
				xyDisplayContainer1.ShowZeroYLine = false;
				xyDisplayContainer1.SideBarNameCollapse = false;
				xyDisplayContainer1.SpectrumView = true;
				xyDisplayContainer1.StartTime = double.MinValue;
				xyDisplayContainer1.SubGrid = false;
				xyDisplayContainer1.SubGridLineColor = Color.FromArgb(30, 30, 30);
				xyDisplayContainer1.XAxisFormat = "0.#######";
				xyDisplayContainer1.XAxisFrom = 0;
				xyDisplayContainer1.XAxisLogScale = false;
				xyDisplayContainer1.XAxisShowSubDivisions = true;
				if (m_HarmonicAnalyserManager.Freq_or_Order_XAxis) // IDS_FREQ_VALUE_FREQUENCY
				{
					xyDisplayContainer1.XAxisTimeLabel = "Frequency";
					xyDisplayContainer1.XAxisTo = 500;
				}
				else // IDS_FREQ_VALUE_ORDER
				{
					xyDisplayContainer1.XAxisTimeLabel = "Order";
					// In order mode the axis runs from 0 to the number of harmonics. For example,
					// 50 harmonics give 0 to 50. Frequency mode always uses 0 to 500.
					xyDisplayContainer1.XAxisTo = HarmonicAnalyserManager.Instance.NumberOfHarmonics;
				}
				xyDisplayContainer1.XLinMainDivisions = 10;
				xyDisplayContainer1.XLinSubDivisions = 4;
				xyDisplayContainer1.YAxisFormat = "";
				xyDisplayContainer1.YAxisFrom = 10;
				xyDisplayContainer1.YAxisLogScale = true;
				xyDisplayContainer1.YAxisShowSubDivisions = true;
				xyDisplayContainer1.YAxisTo = 0.001f;
				// Cleared here and set again below from the two mode flags, giving one of four
				// source names.
				xyDisplayContainer1.YDataSourceName = "";
				xyDisplayContainer1.YEnvelopeLevel1 = 1;
				xyDisplayContainer1.YEnvelopeLevel2 = -1;
				xyDisplayContainer1.YLinMainDivisions = 4;
				xyDisplayContainer1.YLinSubDivisions = 4;
				xyDisplayContainer1.XDataSourceName = "";
				if (m_HarmonicAnalyserManager.Freq_or_Order_XAxis)
				{
					if (m_HarmonicAnalyserManager.Peak_or_RMS)
					{
						xyDisplayContainer1.YDataSourceName = cleanPrefix + "Value.Peak.PeakSpectrum_F";
					}
					else
					{
						xyDisplayContainer1.YDataSourceName = cleanPrefix + "Value.RMS.RMSSpectrum_F";
					}
				}
				else
				{
					if (m_HarmonicAnalyserManager.Peak_or_RMS)
					{
						xyDisplayContainer1.YDataSourceName = cleanPrefix + "Value.Peak.PeakSpectrum_O";
					}
					else
					{
						xyDisplayContainer1.YDataSourceName = cleanPrefix + "Value.RMS.RMSSpectrum_O";
					}
				}
				//Set color by Primary Color
				xyDisplayContainer1.ReplaceTraceColor = true;
				xyDisplayContainer1.TraceWidth = 2;
			}
			catch { }
			xyDisplayContainer1.AutoScaleX();
			xyDisplayContainer1.AutoScaleY();

			UpdateMenuPanel();
		}


		public static Color GetDisplayGridColor(Perception.Components.Display aDisplay)
		{
			// The layout stores the grid colour as an OLE colour integer, which FromOle turns into
			// a Color.
			return ColorTranslator.FromOle((int)aDisplay.TimeDisplay.CtlLayout.LayoutProp.PaneProp.GridColor); // grid color
		}

		// Lookup the color of the signal that is given to this control
		private Color GetDatasourcePrimaryColor(IDataSrc itfWaveDS)
		{
			// Black is also the result when the property exists but its value cannot be cast to an
			// int.
			Color aColor = Color.Black;      // used when PrimaryColor isn't present
			if (itfWaveDS.Properties != null)
			{
				IProperty itfProperty = itfWaveDS.Properties["PrimaryColor"];
				if (itfProperty != null && itfProperty.Value != null)
				{
					try
					{
						aColor = ColorTranslator.FromOle((int)itfProperty.Value);
					}
					catch { }
				}
			}
			return aColor;
		}

		/// <summary>
		/// After this, the next AutoConfigTable on a table tagged "Wizard" asks again instead of
		/// silently proceeding or stopping.
		/// </summary>
		public void ResetAutoConfigConfirmFlags()
		{
			m_bShowAutoConfigConfirmDialogAgain = true;
			m_bAlwaysOverride = false;
		}

		/// <summary>
		/// Compares only the name and style, not the size. The bold font below is derived from the
		/// cell's own font, so name and style are enough to decide whether it is already applied.
		/// </summary>
		private bool FontsEqual(Font f1, Font f2)
		{
			if (f1.Name != f2.Name)
				return false;
			if (f1.Style != f2.Style)
				return false;

			return true;
		}
		/// <summary>
		/// Rebuilds the results table. A table tagged "Wizard" is rebuilt only after confirmation.
		/// With bHideDialogs it is left as is. Yes clears the tag and sets always-override, No
		/// stops. Once "do not show again" is ticked, the last answer decides silently on later
		/// calls.
		/// </summary>
		private void AutoConfigTable(bool bHideDialogs = false)
		{
			if (table1.Tag != null && table1.Tag.ToString() == "Wizard")                   // have we auto-configured before?
			{
				if (bHideDialogs)
					return;   // No dialog boxes! (batch process)
				if (m_bShowAutoConfigConfirmDialogAgain)
				{
					AutoConfigureConfirmationDialog dlg = new AutoConfigureConfirmationDialog();
					if (dlg.ShowDialog(this) == DialogResult.Yes)
					{
						m_bShowAutoConfigConfirmDialogAgain = !dlg.chkDoNotShowAgain.Checked;
						m_bAlwaysOverride = true;
						table1.Tag = null;
					}
					else
					{
						m_bShowAutoConfigConfirmDialogAgain = !dlg.chkDoNotShowAgain.Checked;
						m_bAlwaysOverride = false;
						return;
					}
				}
				else if (m_bAlwaysOverride == false)
					return;
			}

			// Field cleanup. Leave no trace of the last calculations.
			for (int iRow = 1; iRow <= table1.TableRowCount; iRow++)   // we need to do this first, because text
			{                                                   // gets deleted when the column count changes
				// Table columns and cells are indexed from 1.
				for (int iCol = 1; iCol <= table1.TableColumnCount; iCol++)
				{
					table1.UserTable.Columns[iCol].Cells[iRow].OriginalText = "";
				}
			}
			Application.DoEvents();

			// Three columns, with a fourth when the percentage column is shown.
			table1.TableColumnCount = 3;
			if (m_HarmonicAnalyserManager.ShowPercentageColumnInTable)            // Percentage?
				table1.TableColumnCount++;

			// 10 is the space needed for all other data (DC, RMS, THD etc. etc.)
			table1.TableRowCount = m_HarmonicAnalyserManager.NumberOfHarmonics + 10;

			table1.ShowLineNumbers = false;
			table1.ShowRowHeader = false;

			// For easy string manipulations
			string cleanPrefix = "{" + HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE;
			// cleanPrefix opens a placeholder with "{" and these suffixes close it with a format.
			// For example, cell (2,1) gets "{" plus the prefix, "TraceName" and "!Value,####.}".
			string strElementValue = "!Value,####.}";
			string strFreqValue = "!Value,######.}";
			string strUnitValue = "!Value,####.!Units}";
			string strKHzValue = "!Value,#.###k!Units}";
			string strPercValue = "!Value,####.}";

			// Headers in the top row - make a bold font
			Font baseFont = table1.UserTable.Columns[1].Cells[1].Font;		// Get default font
			FontStyle newStyle = baseFont.Style;
			newStyle |= FontStyle.Bold; // Do the bit magic in C#
			// The bold font keeps the size of cell (1,1)'s font and adds Bold to its style.
			Font boldFont = new Font(baseFont, newStyle);

			table1.UserTable.Columns[1].Cells[1].OriginalText = "Trace";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[1].Font, boldFont))           // Only assign a new font if it is different !!
				table1.UserTable.Columns[1].Cells[1].Font = boldFont;                 //
			table1.UserTable.Columns[2].Cells[1].OriginalText = cleanPrefix + "TraceName" + strElementValue;

			// The top row. 
			// Frequency
			table1.UserTable.Columns[1].Cells[2].OriginalText = "F";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[2].Font, boldFont))
				table1.UserTable.Columns[1].Cells[2].Font = boldFont;
			table1.UserTable.Columns[2].Cells[2].OriginalText = cleanPrefix + "Frequency.F01" + strFreqValue;

			// Offset
			table1.UserTable.Columns[1].Cells[3].OriginalText = "DC";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[3].Font, boldFont))
				table1.UserTable.Columns[1].Cells[3].Font = boldFont;
			table1.UserTable.Columns[2].Cells[3].OriginalText = cleanPrefix + "Period.DC" + strUnitValue;

			// RMS
			table1.UserTable.Columns[1].Cells[4].OriginalText = "RMS";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[4].Font, boldFont))
				table1.UserTable.Columns[1].Cells[4].Font = boldFont;
			table1.UserTable.Columns[2].Cells[4].OriginalText = cleanPrefix + "Period.RMS" + strUnitValue;

			// THD
			table1.UserTable.Columns[1].Cells[5].OriginalText = "THD";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[5].Font, boldFont))
				table1.UserTable.Columns[1].Cells[5].Font = boldFont;
			table1.UserTable.Columns[2].Cells[5].OriginalText = cleanPrefix + "Period.THD" + strUnitValue;

			// THC
			table1.UserTable.Columns[1].Cells[6].OriginalText = "THC";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[6].Font, boldFont))
				table1.UserTable.Columns[1].Cells[6].Font = boldFont;
			table1.UserTable.Columns[2].Cells[6].OriginalText = cleanPrefix + "Period.THC" + strUnitValue;

			// t1
			table1.UserTable.Columns[1].Cells[7].OriginalText = "t1";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[7].Font, boldFont))
				table1.UserTable.Columns[1].Cells[7].Font = boldFont;
			table1.UserTable.Columns[2].Cells[7].OriginalText = cleanPrefix + "Period.t1" + strKHzValue;

			// t2
			table1.UserTable.Columns[1].Cells[8].OriginalText = "t2";
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[8].Font, boldFont))
				table1.UserTable.Columns[1].Cells[8].Font = boldFont;
			table1.UserTable.Columns[2].Cells[8].OriginalText = cleanPrefix + "Period.t2" + strKHzValue;


			// First row, left to right
			string PreFix;
			// The amplitude column reads Peak or RMS results, depending on the manager's setting.
			// Its header embeds the DC result's unit.
			if (m_HarmonicAnalyserManager.Peak_or_RMS)
			{
				PreFix = cleanPrefix + "Value.Peak.";
				table1.UserTable.Columns[2].Cells[10].OriginalText = "Amplitude [{" + HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE + "Period.DC!Units}]";
			}
			else
			{
				PreFix = cleanPrefix + "Value.RMS.";
				table1.UserTable.Columns[2].Cells[10].OriginalText = "Ampl.RMS [{" + HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE + "Period.DC!Units}]";
			}
			if (!FontsEqual(table1.UserTable.Columns[1].Cells[10].Font, boldFont))
				table1.UserTable.Columns[2].Cells[10].Font = boldFont;

			// c walks across the optional columns. With the percentage column shown: amplitude 2,
			// percentage 3, frequency 4. Without it: amplitude 2, frequency 3. This matches the
			// column count set above.
			int c = 3;
			if (m_HarmonicAnalyserManager.ShowPercentageColumnInTable)            // Percentage?
			{
				table1.UserTable.Columns[c].Cells[10].OriginalText = "Percentage [%]";
				if (!FontsEqual(table1.UserTable.Columns[c].Cells[10].Font, boldFont))
					table1.UserTable.Columns[c].Cells[10].Font = boldFont;
				c++;
			}

			table1.UserTable.Columns[c].Cells[10].OriginalText = "Frequency [{" + HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE + "Frequency.F01!Units}]";
			if (!FontsEqual(table1.UserTable.Columns[c].Cells[10].Font, boldFont))
				table1.UserTable.Columns[c].Cells[10].Font = boldFont;

			// Harmonic and result iterator/counter
			for (int i = 0; i < m_HarmonicAnalyserManager.NumberOfHarmonics; i++)
			{
				// Harmonic i goes to row i + 11, so the first harmonic sits in row 11, just below
				// the header row 10.
				int iR = i + 11;
				c = 3;
				// N-th column
				table1.UserTable.Columns[1].Cells[iR].OriginalText = (i + 1).ToString();
				if (!FontsEqual(table1.UserTable.Columns[1].Cells[iR].Font, boldFont))
					table1.UserTable.Columns[1].Cells[iR].Font = boldFont;

				// Amplitude
				string strResult = string.Format("AB{0:00}", i + 1);	// i.e. "AB04"
				// The format pads to two digits: i = 3 gives "AB04" and "F04" below. Numbers of
				// 100 or more give three digits, such as "AB100".
				table1.UserTable.Columns[2].Cells[iR].OriginalText = PreFix + strResult + strElementValue;


				if (m_HarmonicAnalyserManager.ShowPercentageColumnInTable)            // Percentage?
				{
					table1.UserTable.Columns[c].Cells[iR].OriginalText = cleanPrefix + "Value.Percentage." + strResult + strPercValue;
					c++;
				}

				// Frequency in Hz
				strResult = string.Format("F{0:00}", i + 1);
				table1.UserTable.Columns[c].Cells[iR].OriginalText = cleanPrefix + "Frequency." + strResult + strFreqValue;
			}
			
			UpdateMenuPanel();
		}

		#endregion

		#region DropDown handling
		/// <summary>
		/// Enables Recalculate as soon as one trace has a data source. When none has one, the
		/// manager's pool variables are cleared so no results from an earlier calculation remain.
		/// </summary>
		private void UpdateMenuPanel()
		{
			// Is a Display available? If not, report this.
			bool bActive = false;
			DisplayHelper.GetAllDisplayTraces(display1.pDisplay, out object oValues);
			if (oValues != null)
			{
				var lDTraces = oValues as List<DTrace>;
				if (lDTraces.Count >= 1)
				{
					for (int i = 0; i < lDTraces.Count; i++)
					{
						if (lDTraces[i].TraceProp.DataSrc != null)	// Not an empty trace
						{
							bActive = true;
							break;	// enough information
						}
					}
				}
			}

			menuPanel1.btnReCalculate.Enabled = bActive;

			// Clean-up if something changes which requires a new calculation
			if (!bActive)
			{
				m_HarmonicAnalyserManager.ClearAllPoolVariables();
			}
		}

		#endregion


		#region Trace handling

		private void display1_ActiveTraceChanged(object sender, EventArgs e)
		{
			UpdateMenuPanel();

			RecalCulateRequest();
		}

		/// <summary>
		/// The busy flag stops nested runs while this one moves the cursor and recalculates. It is
		/// reset in finally, including on the early returns.
		/// </summary>
		private void RecalCulateRequest()
		{
			if (m_bActiveTraceChangedBusy)
				return;

			try
			{
				m_bActiveTraceChangedBusy = true;

				// Change the time to a valid value
				IDataSrc itfDataSrc = DisplayHelper.GetActiveDataSource(display1.pDisplay);
				if (itfDataSrc == null)
					return;
				if (itfDataSrc.Sweeps == null)
					return;

				double aTime = display1.pDisplay.TimeDisplay.Cursors[1].time;
				// The cursor is moved only when its time lies outside the open interval between
				// the active source's sweep start and end. A time exactly on either edge counts as
				// outside.
				if (aTime <= itfDataSrc.Sweeps.StartTime || aTime >= itfDataSrc.Sweeps.EndTime)
				{
					display1.pDisplay.TimeDisplay.GetViewTime((DisplayModeType)(-1), out double StartTime, out double TimeSpan);
					// Built from the view's start and span. For example, a start of 0 and a span
					// of 10 give 5, which is used as is when it falls within the sweeps.
					aTime = (TimeSpan + StartTime) / 2;
					if (aTime <= itfDataSrc.Sweeps.StartTime)
					{
						aTime = (TimeSpan + itfDataSrc.Sweeps.StartTime) / 2;
					}
					else if (aTime >= itfDataSrc.Sweeps.EndTime)
					{
						aTime = (itfDataSrc.Sweeps.EndTime + StartTime) / 2;
					}

					// Written back to cursor 1, the cursor that DoRecalculate reads next.
					display1.pDisplay.TimeDisplay.Cursors[1].time = aTime;
				}

				DoRecalculate();

				// Only run the first time to Auto-configure Table and spectrum
				if (!m_bWorkbenchLoaded)
				{
					if(string.IsNullOrEmpty(xyDisplayContainer1.YDataSourceName))
					{
						AutoConfigTable(false);
						AutoConfigSpectrumDisplay();
					}
				}
			}
			finally
			{
				m_bActiveTraceChangedBusy = false;
			}
		}
		#endregion

		#region ICommon

		/// <summary>
		/// Returns whatever ComponentEnter stored last, or null when no known component has focus.
		/// </summary>
		public ISheetComponent GetActiveComponent()
		{
			if (m_ActiveComponent != null)
			{
				return m_ActiveComponent;
			}
			return null;
		}

		private string GetClipBoardFormatFromSheetComponent(ISheetComponent itfActiveSheetComponent)
		{
			// Only display and table components get a clipboard format. Any other component gives
			// an empty string, which stops the layout copy.
			string clipBoardFormat = string.Empty;
			if (itfActiveSheetComponent is IDisplay)
			{
				clipBoardFormat = CF_COMPONENT_DISPLAY;
			}
			else if (itfActiveSheetComponent is ITable)
			{
				clipBoardFormat = CF_COMPONENT_TABLE;
			}

			return clipBoardFormat;
		}

		public bool CanExecute(CommonOption Option)
		{
			switch (Option)
			{
				// Copy is possible when the component's own ICommon allows it, or else when a
				// clipboard format exists for it.
				case CommonOption.Copy:
					ISheetComponent itfActiveComponent = GetActiveComponent();
					bool bPossible = false;
					ICommon itfCommon = itfActiveComponent as ICommon;
					if (itfCommon != null)
					{
						bPossible = itfCommon.CanExecute(Option);
					}
					if (!bPossible)
					{
						bPossible = !string.IsNullOrEmpty(GetClipBoardFormatFromSheetComponent(itfActiveComponent));
					}
					return bPossible;
				case CommonOption.Delete:
					return false;
				// Default and Print are reported as available even without an active component.
				// The methods below then do nothing when no component supports them.
				case CommonOption.Default:
					return true;
				case CommonOption.Paste:
					return false;
				case CommonOption.Print:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The component first copies its own object. The sheet then adds the component's layout
		/// stream, merging it with the clipboard content the component just placed when copyObject
		/// is set.
		/// </summary>
		public void Copy()
		{
			ISheetComponent itfActiveComponent = GetActiveComponent();
			ICommon itfCommon = itfActiveComponent as ICommon;
			bool copyObject = false;
			//Should only be used when you want to copy the layout and the object.
			if ((itfCommon != null) && (itfCommon.CanExecute(CommonOption.Copy)))
			{
				itfCommon.Copy();
				copyObject = true;
			}

			string clipBoardFormat = GetClipBoardFormatFromSheetComponent(itfActiveComponent);
			if (string.IsNullOrEmpty(clipBoardFormat))
			{
				return;
			}

			CopyComponentToClipboard(itfActiveComponent, clipBoardFormat, copyObject);
		}

		/// <summary>
		/// Builds a fresh data object. When merging, every format already on the clipboard is
		/// copied into it, and the layout stream is added under the given format. Passing true to
		/// SetDataObject keeps the data on the clipboard after the application exits.
		/// </summary>
		private void CopyComponentToClipboard(ISheetComponent activeSheetComponent, string clipBoardFormat, bool mergeClipboard)
		{
			if (activeSheetComponent == null || string.IsNullOrEmpty(clipBoardFormat))
			{
				return;
			}

			//Components should be changed, but for now making this centrallized
			Stream layoutStreamSettingsStream = SheetComponentSerializationHelper.GetSheetComponentLayoutStream(activeSheetComponent);

			DataObject newDataObject = new DataObject();
			if (mergeClipboard)
			{
				IDataObject currentDataObject = Clipboard.GetDataObject();
				if (currentDataObject != null)
				{
					string[] currentFormats = currentDataObject.GetFormats();
					if (currentFormats != null)
					{
						foreach (string format in currentFormats)
						{
							var data = currentDataObject.GetData(format);
							newDataObject.SetData(format, data);
						}
					}
				}
			}

			newDataObject.SetData(clipBoardFormat, layoutStreamSettingsStream);
			try
			{
				//Clear Clipboard before setting dataobject
				Clipboard.Clear();
				Clipboard.SetDataObject(newDataObject, true);
			}
			catch (Exception e)
			{
				// Clipboard failures go to the assertion helper instead of propagating.
				percLib32.PERC_ASSERT_FAILURE_EXCEPTION(e);
			}
			// Closed only after the data object has been placed on the clipboard.
			layoutStreamSettingsStream.Close();
		}

		public void Cut()
		{

		}

		public void Default()
		{
			// Forwarded only when the active component supports Default itself.
			ICommon itfCommon = GetActiveComponent() as ICommon;
			if (itfCommon != null && itfCommon.CanExecute(CommonOption.Default))
			{
				itfCommon.Default();
				return;
			}
		}

		public void Paste()
		{

		}

		public void Print(PrintOption Option)
		{
			// Printing is delegated to the active component when it supports it.
			ICommon itfCommon = GetActiveComponent() as ICommon;
			if (itfCommon != null && itfCommon.CanExecute(CommonOption.Print))
			{
				itfCommon.Print(Option);
			}
		}
		#endregion

		#region IRestrictions
		public RestrictionsType Restrictions
		{
			get
			{
				return m_Restrictions;
			}
			set
			{
				// Assigning the current value again does nothing, so no menu rebuild is triggered.
				if (m_Restrictions == value)
				{
					return;
				}
				// SetRestrictions passes the new value to the table and time display, sets the
				// menu panel read-only for ReadOnly, and raises both events so the host rebuilds
				// its menu and toolbar.
				m_Restrictions = value;
				SetRestrictions();
			}
		}

		private bool IsReadWrite()
		{
			// Every value other than ReadOnly counts as read-write.
			return !(m_Restrictions == RestrictionsType.ReadOnly);
		}

		private void SetRestrictions()
		{
			UpdateMenuItems();

			bool ReadOnly = (m_Restrictions == RestrictionsType.ReadOnly);

			table1.Restrictions = m_Restrictions;
			display1.pDisplay.Restrictions = m_Restrictions;

			menuPanel1.ReadOnly = ReadOnly;

			OnRebuildDynamicMenuRequested(EventArgs.Empty);
			OnToolItemsUpdated(EventArgs.Empty);
		}

		#endregion



		/// <summary>
		/// Use this function to retrieve all traces to be sent along with the RPC command
		/// We do not need any "latest" calculation since we use the information from 
		/// the display itself
		/// </summary>
		public string TraceNames
		{
			get
			{
				string cTraceNames = "";

				var results = HarmonicAnalyserManager.Instance.TraceHarmonics;
				if (results == null)
				{
					return string.Empty;
				}

				// Add up all names with a semicolon separater
				if (results.Count >= 1)
					cTraceNames = results[0].TraceName;
				for (int i = 1; i < results.Count; i++)
				{
					cTraceNames = cTraceNames + ';' + results[i].TraceName;
				}

				return cTraceNames;
			}
		}

		#region Parameter number of harmonics related
		public int NumberOfHarmonics
		{
			get { return HarmonicAnalyserManager.Instance.NumberOfHarmonics; }
			// The new value is dropped, not deferred, while a calculation runs, and is ignored
			// when unchanged. Callers can check IsCalculating first.
			set
			{
				if (m_bCalculateBusy)
					return;
				if (HarmonicAnalyserManager.Instance.NumberOfHarmonics == value)
					return;

				HarmonicAnalyserManager.Instance.NumberOfHarmonics = value;
				DoUIUpdatesNumberOfHarmonicsChanged();
			}
		}

		public bool IsCalculating
		{
			get { return m_bCalculateBusy; }
		}

		/// <summary>
		/// Runs on the UI thread. It forces a recalculation, rebuilds the table in batch mode (with
		/// no dialogs, so a "Wizard" table is left as is) and reconfigures the spectrum, whose
		/// order axis depends on the harmonic count.
		/// </summary>
		private void DoUIUpdatesNumberOfHarmonicsChanged()
		{
			// Call on the right thread
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.Windows.Forms.MethodInvoker(DoUIUpdatesNumberOfHarmonicsChanged));
				return;
			}

			DoRecalculate(true);
			AutoConfigTable(true);
			AutoConfigSpectrumDisplay();

			UpdateMenuPanel();
		}
		#endregion

		#region Parameters Number of used cycles related
		public int NumberOfUsedCycles
		{
			get { return HarmonicAnalyserManager.Instance.NumberOfUsedCycles; }
			// Uses the same busy and unchanged checks as NumberOfHarmonics.
			set
			{
				if (m_bCalculateBusy)
					return;
				if (HarmonicAnalyserManager.Instance.NumberOfUsedCycles == value)
					return;

				HarmonicAnalyserManager.Instance.NumberOfUsedCycles = value;
				DoUIUpdatesNumberOfUsedCyclesChanged();
			}
		}

		/// <summary>
		/// Only a forced recalculation is needed, because the table and spectrum layout depend on
		/// the harmonic count, not the cycle count.
		/// </summary>
		private void DoUIUpdatesNumberOfUsedCyclesChanged()
		{
			// Call on the right thread
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.Windows.Forms.MethodInvoker(DoUIUpdatesNumberOfUsedCyclesChanged));
				return;
			}

			DoRecalculate(true);
			UpdateMenuPanel();
		}
		#endregion

		/// <summary>
		/// _Timer2Busy stops a tick from running inside another. Stopping the timer before
		/// recalculating makes one burst of cursor moves lead to a single update.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (_Timer2Busy)
				return;

			try
			{
				_Timer2Busy = true;
				if (_timeChanged)
				{
					timer2.Stop();
					DoUpdateAndRecalculate();
				}
			}
			finally
			{ _Timer2Busy = false; }
		}
	}
}

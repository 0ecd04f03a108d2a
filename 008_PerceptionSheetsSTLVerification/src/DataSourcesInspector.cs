/*
 * Lets the user pick a data-pool variable and push its current value, or a value saved in the
 * history list, into the active display as a time or trace marker, a vertical cursor time or a
 * horizontal cursor position. When the handle is created the control gets the program's component
 * manager, subscribes to its active-display changes and then to the active trace changes of that
 * display, and each change ends in UpdateUI, which rewrites the display label and enables or
 * disables the action buttons. The refresh dialog fills m_SelectableDataSources and the combo box
 * in the same sorted order, so a combo index also indexes that list. The
 * m_bDataPoolTextBoxSelected flag, set by focus events, chooses whether actions read the text box
 * or the last selected history item. Every marker added is recorded in m_AddedDisplayMarkers so
 * the last ones can be removed again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Perception.Components;
using Perception.Common;
using System.ComponentModel;
using Perception.Interfaces;
using Perception.Common.Helpers;
using Perception.Sheets.STLVerification.Properties;
using Perception.UserKeys;
using System.Drawing;

namespace Perception.Sheets.STLVerification
{
    public partial class DataSourcesInspector : UserControl
    {
        public const int MIN_HEIGHT = 228;
        private delegate void ActiveDisplayChangedDelegate(IDisplay ActiveDisplay);

        #region Variables
        private IComponentManager m_ComponentManager;
        private bool m_bDisposed;
        /// <summary>
        /// Prefix of pool entry names used both to filter the refresh query and to shorten names
        /// for display; the constructor replaces this default with the last saved mask.
        /// </summary>
        private string m_strSelectionMask = "Formula";
        /// <summary>
        /// When true the history list and its add button are hidden; UpdateUI reads it to set
        /// visibility and the more/less button image.
        /// </summary>
        private bool m_bSizeSmall;
        /// <summary>
        /// Resolved from the component manager's IDisplay by user name; null means no display,
        /// which disables all marker and cursor buttons.
        /// </summary>
        private Display m_ActiveDisplay;

        /// <summary>
        /// Markers in the order they were added, so the last entries are the newest;
        /// ClearAllMarkers empties it and btnClearLastAddedMarker removes from its end.
        /// </summary>
        private List<TimeView.DisplayMarker> m_AddedDisplayMarkers = new List<TimeView.DisplayMarker>();
        /// <summary>
        /// Kept in the same order as the combo box items, so SelectedIndex can be used directly as
        /// an index into this list.
        /// </summary>
        private List<DSInfo> m_SelectableDataSources = new List<DSInfo>();
        /// <summary>
        /// Starts true so actions read the text box until the history list gains focus.
        /// </summary>
        private bool m_bDataPoolTextBoxSelected = true;

        /// <summary>The UI state changed.</summary>
        public event EventHandler OnMoreLessResize;

        #endregion

        #region Constructor
        public DataSourcesInspector()
        {
            InitializeComponent();
            // Replaces the colour set in InitializeComponent with the shared machine colour.
            lblDisplay.BackColor = ColorHelper.SELDAVIK_MACHINE_BLUE;

            m_strSelectionMask = Properties.Settings.Default.LastUsedSelectionMask;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get / Set size small.
        /// </summary>
        public bool SizeSmall
        {
            get
            {
                return m_bSizeSmall;
            }
            set
            {
                m_bSizeSmall = value;
                // Changing the size immediately refreshes visibility of the history list and the
                // more/less button.
                SetSmallSize();
            }
        }
        #endregion

        #region Events overridden
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (!DesignMode)
            {
                // Runs only at run time because the component manager comes from the running
                // program; the order is get manager, subscribe, then push the current active
                // display once so the label is right before any change event arrives.
                CreateComponentManger();
                HookToComponentManager();
                ActiveDisplayChanged(m_ComponentManager != null ? m_ComponentManager.ActiveDisplay : null);
            }

            // Called in design mode as well, so the designer shows the "---" label and disabled
            // buttons.
            UpdateUI();
        }
        #endregion

        #region DesignMode
        /// <summary>
        /// Hides the base property and adds the LicenseManager check, because base.DesignMode only
        /// reports true for a control that is sited in a designer.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                if (base.DesignMode)
                {
                    return true;
                }

                return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
            }
        }
        #endregion

        #region ComponentManger
        private void CreateComponentManger()
        {
            // The manager is fetched once; later handle re-creations reuse the stored reference.
            if (m_ComponentManager != null)
                return;

            try
            {
                // Any exception leaves m_ComponentManager null, and every later step checks for
                // null and then does nothing.
                m_ComponentManager = ProgramProvider.Program.ComponentManager;
            }
            catch
            {
                return;
            }
        }

        private void HookToComponentManager()
        {
            if (m_ComponentManager == null)
                return;

            // Removing the handler first keeps the subscription single if OnHandleCreated runs
            // again after the handle is re-created.
            UnHookFromComponentManager();

            m_ComponentManager.ActiveDisplayChanged += ComponentManagerActiveDisplayChanged;
        }

        private void UnHookFromComponentManager()
        {
            if (m_ComponentManager == null)
            {
                return;
            }

            try
            {
                m_ComponentManager.ActiveDisplayChanged -= ComponentManagerActiveDisplayChanged;
                // Also drops the active trace subscription, since without the manager the display
                // it belongs to is no longer tracked.
                UnHookFromActiveTraceChanged();
            }
            catch
            {
            }
        }

        private void ComponentManagerActiveDisplayChanged(object sender, GenericEventArgs<IDisplay> e)
        {
            IDisplay aActiveDisplay = null;
            // A null event argument is treated as "no active display".
            if (e != null)
            {
                aActiveDisplay = e.Data;
            }

            ActiveDisplayChanged(aActiveDisplay);
        }

        private void ActiveDisplayChanged(Perception.Components.IDisplay activeDisplay)
        {
            // The manager may raise this from another thread; the call is re-posted to the UI
            // thread with BeginInvoke and the current call returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action<IDisplay>(ActiveDisplayChanged), new object[] { activeDisplay });
                return;
            }

            // Unsubscribes from the old display before m_ActiveDisplay is replaced; after the swap
            // the old reference would be lost and its handler could not be removed.
            UnHookFromActiveTraceChanged();

            if (activeDisplay == null)
            {
                m_ActiveDisplay = null;
            }
            else
            {
                // Looks the display up by its user name to get the Display type that exposes
                // TimeDisplay and ActiveTraceChanged.
                m_ActiveDisplay = Perception.UserKeys.DisplayHelper.GetDisplayByUserName(activeDisplay.UserName);
            }

            HookToActiveTraceChanged();

            // Called directly so the label and buttons reflect the new display even if its trace
            // never changes.
            ActiveDisplayActiveTraceChanged(this, new EventArgs());

        }

        private void HookToActiveTraceChanged()
        {
            // Unsubscribing first means repeated calls never attach the handler twice.
            UnHookFromActiveTraceChanged();

            if (m_ActiveDisplay == null)
            {
                return;
            }

            m_ActiveDisplay.ActiveTraceChanged += new System.EventHandler(ActiveDisplayActiveTraceChanged);
        }

        private void UnHookFromActiveTraceChanged()
        {
            if (m_ActiveDisplay == null)
            {
                return;
            }

            try
            {
                m_ActiveDisplay.ActiveTraceChanged -= ActiveDisplayActiveTraceChanged;
            }
            catch
            {
            }
        }

        private void ActiveDisplayActiveTraceChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Same thread marshalling as ActiveDisplayChanged, since trace changes can arrive
                // off the UI thread.
                this.BeginInvoke(new System.EventHandler(ActiveDisplayActiveTraceChanged), new object[] { sender, e });
                return;
            }

            UpdateUI();
        }

        /// <summary>
        /// Returns an empty string when there is no display, no time display or no active trace, so
        /// callers only need one empty check.
        /// </summary>
        private string GetActiveTraceName()
        {
            if (m_ActiveDisplay == null)
            {
                return string.Empty;
            }

            var aTimeDisplay = m_ActiveDisplay.TimeDisplay;
            if (aTimeDisplay == null)
                return string.Empty;

            var aTrace = m_ActiveDisplay.TimeDisplay.ActiveTrace;
            if (aTrace == null)
                return string.Empty;

            return aTrace.Name;
        }
        #endregion

        #region UI
        private void EnableButtons(bool bEnabled)
        {
            // May be called from a worker thread, so it re-posts itself to the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action<bool>(EnableButtons), new object[] { bEnabled });
                return;
            }

            btnAddTimeMarker.Enabled = bEnabled;
            btnAddTraceMarker.Enabled = bEnabled;
            btnSetCursor1.Enabled = bEnabled;
            btnSetCursor2.Enabled = bEnabled;
            btnSetHorizontalCursor1.Enabled = bEnabled;
            btnSetHorizontalCursor2.Enabled = bEnabled;
            btnClearMarkers.Enabled = bEnabled;

            // "Remove last marker" is enabled only when the other buttons are enabled and at least
            // one marker has been recorded in m_AddedDisplayMarkers.
            if (bEnabled)
            {
                if (m_AddedDisplayMarkers.Count > 0)
                {
                    btnClearLastAddedMarker.Enabled = true;
                }
                else
                {
                    btnClearLastAddedMarker.Enabled = false;
                }
            }
            else
            {
                btnClearLastAddedMarker.Enabled = false;
            }
        }

        private void UpdateUI()
        {
            string aDisplay = string.Empty;
            bool bDisplayEnabled = false;

            if (m_ActiveDisplay != null)
            {
                aDisplay = m_ActiveDisplay.UserName;
                bDisplayEnabled = m_ActiveDisplay.Enabled;
            }

            string aTrace = GetActiveTraceName();

            // A trace name beginning with "----" is treated the same as having no trace, so the
            // buttons stay disabled.
            if (!string.IsNullOrEmpty(aTrace) && aTrace.StartsWith("----", StringComparison.CurrentCultureIgnoreCase))
            {
                aTrace = string.Empty;
            }

            // The label takes one of three forms: "---" with no display, "Name - ---" with a
            // display but no usable trace, and "Name - Trace" when both exist; only the last form
            // can enable the buttons, and only if the display itself is enabled.
            if (string.IsNullOrEmpty(aDisplay))
            {
                lblDisplay.Text = "---";
                EnableButtons(false);
            }
            else
            {
                lblDisplay.Text = aDisplay;

                if (string.IsNullOrEmpty(aTrace))
                {
                    lblDisplay.Text = aDisplay + " - ---";
                    EnableButtons(false);
                }
                else
                {
                    lblDisplay.Text = aDisplay + " - " + aTrace;
                    EnableButtons(bDisplayEnabled);
                }
            }

            // The history list and its add button are shown only in the large layout.
            historyShower1.Visible = !m_bSizeSmall;
            btnAddToHistory.Visible = !m_bSizeSmall;

            if (m_bSizeSmall)
            {
                btnLessMore.Image = Resources.more;
                toolTip1.SetToolTip(btnLessMore, "More");
            }
            else
            {
                btnLessMore.Image = Resources.Less;
                toolTip1.SetToolTip(btnLessMore, "Less");
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Strips the selection mask and a dot from the front of a full name, for example mask
        /// "Formula" and "Formula.Speed" give "Speed", while "Other.Speed" is returned unchanged; a
        /// mask already ending in "." gets no second dot, and an empty mask returns the name as is.
        /// </summary>
        private string GetDSDisplayName(string FullDSName)
        {
            if (string.IsNullOrEmpty(m_strSelectionMask))
            {
                return FullDSName;
            }

            string aSelMask = m_strSelectionMask;
            if (!(m_strSelectionMask.EndsWith(".")))
            {
                aSelMask = aSelMask + ".";
            }
            if (FullDSName.StartsWith(aSelMask))
            {
                int aLen = aSelMask.Length;
                return FullDSName.Substring(aLen);
            }
            else
            {
                return FullDSName;
            }

        }
        /// <summary>
        /// Lets the user change the mask in a dialog, then reloads the list of selectable pool
        /// entries; cancelling leaves the mask and the current list untouched.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DataSourceSelecionRefreshDialog dlg = new DataSourceSelecionRefreshDialog();
            dlg.cbxSelectionMask.Text = m_strSelectionMask;
            dlg.InitSelectionInfo();
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The mask is taken before the dialog's selection info is saved, and it is used for
            // both the query pattern and name shortening below.
            m_strSelectionMask = dlg.cbxSelectionMask.Text;
            dlg.SaveSelectionInfo();

            DataSrcManager.DataManager dataManager = new DataSrcManager.DataManager();

            Array aPoolEntriesNames;
            // With mask "Formula" the pattern is "Formula.*"; an empty mask becomes "*.*" so every
            // entry is returned.
            string strFullSelectionMask = string.Format("{0}.*", m_strSelectionMask);
            if (string.IsNullOrEmpty(m_strSelectionMask))
            {
                strFullSelectionMask = "*.*";
            }
            // Only real and virtual signals are requested; the names come back in an untyped Array
            // and each element is used as a string.
            dataManager.PoolEntries.GetNames(strFullSelectionMask, DataSrcManager.PoolEntryType.ptentryRealSignals | DataSrcManager.PoolEntryType.ptentryVirtualSignals, out aPoolEntriesNames);

            m_SelectableDataSources.Clear();

            foreach (string aFullPath in aPoolEntriesNames)
            {
                string aDSDisplayName = GetDSDisplayName(aFullPath);
                // A name equal to the mask plus a dot shortens to an empty string and is skipped.
                if (!string.IsNullOrEmpty(aDSDisplayName))
                {
                    DSInfo aSrcInfo = new DSInfo();
                    aSrcInfo.ShortName = aDSDisplayName;
                    aSrcInfo.FullPath = aFullPath;

                    m_SelectableDataSources.Add(aSrcInfo);
                }
            }
            // Sorting by short name before filling the combo box keeps both in the same order,
            // which GetSelectedDataSource relies on.
            m_SelectableDataSources.Sort((x, y) => x.ShortName.CompareTo(y.ShortName));

            cbxSelectedDataSource.Items.Clear();
            for (int i = 0; i < m_SelectableDataSources.Count; i++)
            {
                cbxSelectedDataSource.Items.Add(m_SelectableDataSources[i].ShortName);
            }

            if (cbxSelectedDataSource.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which binds the text box to the
                // first entry.
                cbxSelectedDataSource.SelectedIndex = 0;
            }
        }

        private void btnAddTraceMarker_Click(object sender, EventArgs e)
        {
            AddDisplayMarker(TimeView.MarkerDrawingType.mdtTraceMarker);
        }

        private void btnSetMarker_Click(object sender, EventArgs e)
        {
            AddDisplayMarker(TimeView.MarkerDrawingType.mdtTimeMarker);
        }
        /// <summary>
        /// Uses the history item only when focus events have moved selection there; otherwise the
        /// live text box value is used.
        /// </summary>
        private void AddDisplayMarker(TimeView.MarkerDrawingType markerType)
        {
            if (m_bDataPoolTextBoxSelected)
            {
                AddDisplayMarkerFromTextBox(markerType);
            }
            else
            {
                AddDisplayMarkerFromHistory(markerType);
            }
        }

        private void AddDisplayMarkerFromTextBox(TimeView.MarkerDrawingType markerType)
        {
            // The numeric value is read first so CheckConditions can reject strings, NaN values
            // and a missing display before m_ActiveDisplay is dereferenced below.
            double dPosition = GetDouble(dataPoolTextBox1.oValue);
            if (!CheckConditions(dPosition, "Set Display Marker", dataPoolTextBox1.Pooltype))
                return;

            TimeView.DTrace aCurTrace = m_ActiveDisplay.TimeDisplay.ActiveTrace;

            if (aCurTrace == null || aCurTrace.TraceProp.DataSrc == null)
            {
                string strMessage = String.Format("No active trace found.{0}{0}Please try to select a trace!", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Set Display Marker", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (cbxSelectedDataSource.SelectedItem == null)
            {
                string strMessage = String.Format("No data source has been selected.{0}{0}Please select a data source (click refresh button)!", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Set Display Marker", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            string aSelectedDataSource;
            // Gives the full pool path of the combo selection, which is the name also bound to the
            // text box in SelectedIndexChanged.
            if (!GetSelectedDataSource(out aSelectedDataSource))
            {
                return;
            }

            // Markers expect a time value, so a unit other than "s" (case-insensitive, trimmed)
            // asks the user; the default button is No, so pressing Enter cancels.
            if (markerType == TimeView.MarkerDrawingType.mdtTimeMarker || markerType == TimeView.MarkerDrawingType.mdtTraceMarker)
            {
                // A null unit is treated as empty before trimming, as in SetVerticalCursor.
                string strUnits = dataPoolTextBox1.Units;
                strUnits = (strUnits ?? string.Empty).Trim();
                if (!strUnits.Equals("s", StringComparison.InvariantCultureIgnoreCase))
                {
                    string strMessage = String.Format("It looks like you did not select a time variable.{0}The variable units are: '{1}'.{0}{0}Do you want to continue?", Environment.NewLine, strUnits);
                    if (PerceptionMessageBox.Show(this, strMessage, "Set Display Marker", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // For "Formula.T1" with mask "Formula" the label's first line is "T1" and its second
            // line is "{Formula.T1!Value,#.######k!Units}", built from the full variable name and
            // passed on as the marker's unformatted text.
            string strLabelName = GetDSDisplayName(dataPoolTextBox1.DataPoolVariableName);
            string cValue = string.Format("{0}!Value,#.######k!Units", dataPoolTextBox1.DataPoolVariableName);
            cValue = "{" + cValue + "}";
            string aMarkerLabel = GetMarkerLabel(strLabelName, cValue, dPosition.ToString());

            // The marker's start is the data source path string rather than a number, and it is
            // placed in both primary and secondary views.
            if (!SetTraceMarker(aCurTrace, TimeView.DisplayModeType.tmPrimaryAndSecondaryDisplay, aSelectedDataSource, aMarkerLabel, markerType))
            {
                string strMessage = String.Format("Problem setting display marker", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Set Trace Markers", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            TimeView.IDView aProjView = null;
            // A second marker with the same label and type is added to the primary view only when
            // that view exists; btnClearLastAddedMarker removes such a matching pair together.
            m_ActiveDisplay.TimeDisplay.GetView(TimeView.DisplayModeType.tmPrimaryDisplay, out aProjView);
            if (aProjView != null)
            {
                SetTraceMarker(aCurTrace, TimeView.DisplayModeType.tmPrimaryDisplay, aSelectedDataSource, aMarkerLabel, markerType);
            }

            UpdateUI();
        }

        /// <summary>
        /// Same flow as the text box version, but the marker position is the history item's stored
        /// number and its label uses the item's title and value text.
        /// </summary>
        private void AddDisplayMarkerFromHistory(TimeView.MarkerDrawingType markerType)
        {
            // LastSelectedHistoryItem is read without a null check here.
            double dPosition = GetDouble(historyShower1.LastSelectedHistoryItem.oValue);
            if (!CheckConditions(dPosition, "Set Display Marker", historyShower1.LastSelectedHistoryItem.PoolType))
                return;

            TimeView.DTrace aCurTrace = m_ActiveDisplay.TimeDisplay.ActiveTrace;

            if (aCurTrace == null || aCurTrace.TraceProp.DataSrc == null)
            {
                string strMessage = String.Format("No active trace found.{0}{0}Please try to select a trace!", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Set Display Marker", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (cbxSelectedDataSource.SelectedItem == null)
            {
                string strMessage = String.Format("No data source has been selected.{0}{0}Please select a data source (click refresh button)!", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Set Display Marker", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Holds the history item's variable name; the markers below are positioned by
            // dPosition instead.
            string aSelectedDataSource = historyShower1.LastSelectedHistoryItem.DataPoolVariableName;

            if (markerType == TimeView.MarkerDrawingType.mdtTimeMarker || markerType == TimeView.MarkerDrawingType.mdtTraceMarker)
            {
                string strUnits = historyShower1.LastSelectedHistoryItem.Units;
                // A null unit from the history item is treated as empty before trimming.
                strUnits = (strUnits ?? string.Empty).Trim();
                if (!strUnits.Equals("s", StringComparison.InvariantCultureIgnoreCase))
                {
                    string strMessage = String.Format("It looks like you did not select a time variable.{0}The variable units are: '{1}'.{0}{0}Do you want to continue?", Environment.NewLine, strUnits);
                    if (PerceptionMessageBox.Show(this, strMessage, "Set Display Marker", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            string aMarkerLabel = GetMarkerLabel(historyShower1.LastSelectedHistoryItem.LblTitle.Text, historyShower1.LastSelectedHistoryItem.lblValue.Text, dPosition.ToString());

            // Passes the boxed double so the marker sits at a fixed position instead of following
            // a data source.
            if (!SetTraceMarker(aCurTrace, TimeView.DisplayModeType.tmPrimaryAndSecondaryDisplay, dPosition, aMarkerLabel, markerType))
            {
                string strMessage = String.Format("Problem setting display marker", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, "Set Trace Markers", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            TimeView.IDView aProjView = null;
            m_ActiveDisplay.TimeDisplay.GetView(TimeView.DisplayModeType.tmPrimaryDisplay, out aProjView);
            if (aProjView != null)
            {
                SetTraceMarker(aCurTrace, TimeView.DisplayModeType.tmPrimaryDisplay, dPosition, aMarkerLabel, markerType);
            }

            UpdateUI();
        }

        /// <summary>
        /// Returns the label name and the value on two lines, for example "T1" + newline + "12.5
        /// s"; the dValue argument is not part of the result.
        /// </summary>
        private string GetMarkerLabel(string strLabelName, string cValue, string dValue = "")
        {
            return string.Format("{0}{1}{2}", strLabelName, Environment.NewLine, cValue);
        }

        private void btnClearMarkers_Click(object sender, EventArgs e)
        {
            if (m_ActiveDisplay != null)
            {
                ClearAllMarkers(m_ActiveDisplay);
            }
        }

        /// <summary>
        /// Deletes every page-level marker and every trace marker on all pages of the given
        /// display, not only markers this control added, and forgets the recorded list.
        /// </summary>
        private void ClearAllMarkers(Display aDisplay)
        {
            m_AddedDisplayMarkers.Clear();

            int aCount = aDisplay.TimeDisplay.CtlLayout.Pages.Count;

            // These collections are indexed from 1, so loops run from 1 to Count inclusive.
            for (int i = 1; i <= aCount; i++)
            {
                var aPage = aDisplay.TimeDisplay.CtlLayout.Pages[i];

                #region Remove DisplayMarkers
                var DisplayMarkers = aPage.DisplayMarkers;
                // Always deletes item 1 and re-reads Count, so the loop ends when deleting has
                // emptied the collection.
                while (DisplayMarkers.Count > 0)
                {
                    DisplayMarkers[1].Delete();
                }
                #endregion

                #region Remove Trace DisplayMarkers
                var aPagePanes = aPage.Panes;
                for (int j = 1; j <= aPagePanes.Count; j++)
                {
                    var aPagePane = aPagePanes[j];
                    // Trace markers hang off each trace of each pane, so they need this nested
                    // walk in addition to the page markers.
                    for (int k = 1; k <= aPagePane.Traces.Count; k++)
                    {
                        var aPaneTrace = aPagePane.Traces[k];
                        var aDisplayMarkers = aPaneTrace.DisplayMarkers;
                        while (aDisplayMarkers.Count > 0)
                        {
                            aDisplayMarkers[1].Delete();
                        }
                    }
                }
                #endregion
            }

            UpdateUI();
        }

        private void btnClearLastAddedMarker_Click(object sender, EventArgs e)
        {
            if (m_AddedDisplayMarkers.Count < 1)
            {
                return;
            }

            // Takes the newest recorded marker; with two or more recorded, the one before it is
            // also removed when it has the same drawing type and Text, as happens when one add
            // wrote matching markers to two views.
            TimeView.DisplayMarker aDisplMarkerToRemove = m_AddedDisplayMarkers[m_AddedDisplayMarkers.Count - 1];

            if (m_AddedDisplayMarkers.Count > 1)
            {
                TimeView.DisplayMarker aDisplMarkerToRemove2 = m_AddedDisplayMarkers[m_AddedDisplayMarkers.Count - 2];
                if (aDisplMarkerToRemove2 != null)
                {
                    // Example: recorded [A, B1, B2] where B1 and B2 share type and text removes B2
                    // and B1 and leaves [A].
                    if (aDisplMarkerToRemove.DrawingType == aDisplMarkerToRemove2.DrawingType && (aDisplMarkerToRemove.Text == aDisplMarkerToRemove2.Text))
                    {
                        m_AddedDisplayMarkers.Remove(aDisplMarkerToRemove2);
                        aDisplMarkerToRemove2.Delete();
                    }
                }
            }

            // Each marker is removed from the list before Delete is called on it.
            if (aDisplMarkerToRemove != null)
            {
                m_AddedDisplayMarkers.Remove(aDisplMarkerToRemove);
                aDisplMarkerToRemove.Delete();
            }

            UpdateUI();
        }

        /// <summary>
        /// Uses the number itself as both start position and label text, e.g. 2.5 gives the label
        /// "2.5".
        /// </summary>
        private bool SetTraceMarker(TimeView.DTrace aTrace, TimeView.DisplayModeType aDispModeType, double dPosition, TimeView.MarkerDrawingType aMarkerType)
        {
            return SetTraceMarker(aTrace, aDispModeType, dPosition, dPosition.ToString(), aMarkerType);
        }

        /// <summary>
        /// Uses the path as the start source and its shortened name as the label.
        /// </summary>
        private bool SetTraceMarker(TimeView.DTrace aTrace, TimeView.DisplayModeType aDispModeType, string strDataSourcename, TimeView.MarkerDrawingType aMarkerType)
        {
            string strDsName = GetDSDisplayName(strDataSourcename);
            return SetTraceMarker(aTrace, aDispModeType, strDataSourcename, strDsName, aMarkerType);
        }

        /// <summary>
        /// Core overload; oMarkerStartSourceX may be a number or a data source path, and the marker
        /// is recorded as soon as it is created so it can be removed later.
        /// </summary>
        private bool SetTraceMarker(TimeView.DTrace aTrace, TimeView.DisplayModeType aDispModeType, object oMarkerStartSourceX, string MarkerLabel, TimeView.MarkerDrawingType aMarkerType)
        {
            var aTraceDispMarker = aTrace.DisplayMarkers.AddMarker(aDispModeType);
            m_AddedDisplayMarkers.Add(aTraceDispMarker);
            aTraceDispMarker.DrawingType = aMarkerType;
            aTraceDispMarker.MarkerStartSourceX = oMarkerStartSourceX;
            aTraceDispMarker.UnformattedText = MarkerLabel;
            double X = 0, Y = 0;
            TimeView.LabelAlignment Alignment = default(TimeView.LabelAlignment);
            // Reads the default label placement and moves it by 0.05 in Y, keeping its alignment
            // and X.
            aTraceDispMarker.GetLabelPosition(aDispModeType, out Alignment, out X, out Y);
            aTraceDispMarker.SetLabelPosition(aDispModeType, Alignment, X, Y - 0.05);

            return true;
        }
        private void btnSetCursor1_Click(object sender, EventArgs e)
        {
            SetVerticalCursor(1);
        }

        private void btnSetCursor2_Click(object sender, EventArgs e)
        {
            SetVerticalCursor(2);
        }
        public static double GetDouble(object BoxedResult)
        {
            if (BoxedResult == null)
                return double.NaN;

            try
            {
                return Convert.ToDouble(BoxedResult);
            }
            catch
            {
                return double.NaN;
            }
        }
        /// <summary>
        /// cMsgTitle used for message boxes
        /// </summary>
        private bool CheckConditions(double dPosition, string cMsgTitle, DataPoolTextBox.pooltype aPoolType)
        {
            // Checks in this order: string pool type, NaN value, then missing display; the first
            // failure shows a message under cMsgTitle and returns false.
            if (aPoolType == DataPoolTextBox.pooltype.String)
            {
                string strMessage = String.Format("The selected variable is not a numerical value, therefore this operation can not be continued.", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, cMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (double.IsNaN(dPosition))
            {
                string strMessage = String.Format("The selected variable has an invalid value, therefore this operation can not be continued.", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, cMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }


            if (m_ActiveDisplay == null)
            {
                string strMessage = String.Format("No active display found.{0}{0}Please select a display!", Environment.NewLine);
                PerceptionMessageBox.Show(this, strMessage, cMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads value, units and pool type from the text box or the last history item, validates
        /// them and sets the time of cursor 1 or 2 on the active display.
        /// </summary>
        private void SetVerticalCursor(int nCursor)
        {
            double dPosition;

            string aUnits;
            DataPoolTextBox.pooltype ptPoolType;

            if (m_bDataPoolTextBoxSelected)
            {
                dPosition = GetDouble(dataPoolTextBox1.oValue);
                aUnits = dataPoolTextBox1.Units;
                ptPoolType = dataPoolTextBox1.Pooltype;
            }
            else
            {
                dPosition = GetDouble(historyShower1.LastSelectedHistoryItem.oValue);
                aUnits = historyShower1.LastSelectedHistoryItem.Units;
                ptPoolType = historyShower1.LastSelectedHistoryItem.PoolType;
            }

            if (!CheckConditions(dPosition, "Set Vertical Cursor", ptPoolType))
                return;

            // Null units become empty so Trim cannot fail.
            if (string.IsNullOrEmpty(aUnits))
            {
                aUnits = string.Empty;
            }

            aUnits = aUnits.Trim();
            if (!aUnits.Equals("s", StringComparison.InvariantCultureIgnoreCase))
            {
                string strMessage = String.Format("It looks like you did not select a time variable.{0}The variable units are: '{1}'.{0}{0}Do you want to continue?", Environment.NewLine, aUnits);
                if (PerceptionMessageBox.Show(this, strMessage, "Set Vertical Cursor", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Cursors are addressed by the 1-based number passed from the buttons, and the value
            // is written as a time.
            m_ActiveDisplay.TimeDisplay.Cursors[nCursor].time = dPosition;
        }

        private void btnSetHorizontalCursor1_Click(object sender, EventArgs e)
        {
            SetHorizontalCursor(1);
        }

        private void btnSetHorizontalCursor2_Click(object sender, EventArgs e)
        {
            SetHorizontalCursor(2);
        }

        /// <summary>
        /// Converts the value into a fraction of the active trace's range and places horizontal
        /// cursor 1 or 2 there.
        /// </summary>
        private void SetHorizontalCursor(int nCursor)
        {
            double dPosition;
            DataPoolTextBox.pooltype ptPoolType;
            if (m_bDataPoolTextBoxSelected)
            {
                dPosition = GetDouble(dataPoolTextBox1.oValue);
                ptPoolType = dataPoolTextBox1.Pooltype;
            }
            else
            {
                dPosition = GetDouble(historyShower1.LastSelectedHistoryItem.oValue);
                ptPoolType = historyShower1.LastSelectedHistoryItem.PoolType;
            }

            if (!CheckConditions(dPosition, "Set Horizontal Cursor", ptPoolType))
                return;

            double dMinVal, dMaxVal;
            m_ActiveDisplay.TimeDisplay.ActiveTrace.TraceProp.GetRange(out dMinVal, out dMaxVal);

            // The range maximum maps to 0 and the minimum to 1; for range 0..10 a value of 2.5
            // gives (2.5 - 10) / (0 - 10) = 0.75, and values outside the range give results below
            // 0 or above 1.
            double dHorPos = (dPosition - dMaxVal) / (dMinVal - dMaxVal);

            // The cursor set is made visible first so the new location can be seen.
            m_ActiveDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible = true;
            m_ActiveDisplay.TimeDisplay.CtlLayout.HorizontalCursors[nCursor].Location = dHorPos;
        }

        /// <summary>
        /// Called from Dispose before designer components are disposed; the m_bDisposed flag makes
        /// repeated calls do nothing, and unhooking errors are ignored.
        /// </summary>
        private void CleanUp()
        {
            if (m_bDisposed)
            {
                return;
            }

            try
            {
                if (m_ComponentManager != null)
                {
                    UnHookFromComponentManager();
                    m_ComponentManager = null;
                }
            }
            catch
            {
            }

            m_bDisposed = true;
        }
        #endregion

        /// <summary>
        /// Returns false with an empty name when nothing is selected or the index is beyond the
        /// list, which happens if the combo and list fall out of step.
        /// </summary>
        private bool GetSelectedDataSource(out string cSelectedDataSourceName)
        {
            cSelectedDataSourceName = string.Empty;
            int nIndex = cbxSelectedDataSource.SelectedIndex;
            if (nIndex < 0 || nIndex >= m_SelectableDataSources.Count)
            {
                return false;
            }

            cSelectedDataSourceName = m_SelectableDataSources[nIndex].FullPath;

            return true;
        }

        #region Actions
        /// <summary>
        /// Binds the text box to the chosen pool entry, shows the full path as its tooltip and
        /// makes the text box the value source again.
        /// </summary>
        private void cbxSelectedDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            string cSelectedDataSourceName;
            if (!GetSelectedDataSource(out cSelectedDataSourceName))
            {
                return;
            }

            dataPoolTextBox1.DataPoolVariableName = cSelectedDataSourceName;
            dataPoolTextBox1.InitTextBox();
            toolTip1.SetToolTip(dataPoolTextBox1, cSelectedDataSourceName);

            SelectDataPoolEntry();
        }

        /// <summary>
        /// Toggling SizeSmall refreshes the layout, then OnMoreLessResize tells the host so it can
        /// resize the control.
        /// </summary>
        private void btnLessMore_Click(object sender, EventArgs e)
        {
            SizeSmall = !SizeSmall;

            OnMoreLessResize?.Invoke(sender, e);
        }


        private void btnAddToHistory_Click(object sender, EventArgs e)
        {
            // Nothing is added while the text box shows no value.
            if (String.IsNullOrEmpty(dataPoolTextBox1.Text))
                return;

            // Stores the current name, text, raw value, units and pool type, so the history item
            // keeps this value when the live value changes.
            historyShower1.AddItem(dataPoolTextBox1.DataPoolVariableName, dataPoolTextBox1.Text, dataPoolTextBox1.oValue, dataPoolTextBox1.Units, dataPoolTextBox1.Pooltype);
        }

        private void SetSmallSize()
        {
            UpdateUI();
        }

        private void dataPoolTextBox1_Enter(object sender, EventArgs e)
        {
            SelectDataPoolEntry();
        }

        /// <summary>
        /// Highlights the panel behind the text box, clears any history selection and routes later
        /// actions to the text box.
        /// </summary>
        private void SelectDataPoolEntry()
        {
            pnlValue.BackColor = System.Drawing.SystemColors.HotTrack;

            historyShower1.DeSelectHistoryItems();
            m_bDataPoolTextBoxSelected = true;
        }

        private void DeSelectDataPoolEntry()
        {
            pnlValue.BackColor = System.Drawing.SystemColors.Control;
            m_bDataPoolTextBoxSelected = false;
        }

        private void historyShower1_Leave(object sender, EventArgs e)
        {
            // If focus left the history list for somewhere other than the value panel, the last
            // history item is selected and stays the value source.
            if (!(pnlValue.Focused || dataPoolTextBox1.Focused))
            {
                historyShower1.SelectLastHistoryItem();
                m_bDataPoolTextBoxSelected = false;
            }
        }


        private void dataPoolTextBox1_Leave(object sender, EventArgs e)
        {
        }

        private void historyShower1_Enter(object sender, EventArgs e)
        {
            DeSelectDataPoolEntry();
        }

        /// <summary>
        /// Doubles are copied with default formatting and integers truncated through an int cast,
        /// e.g. 3.7 copies as "3"; any other type copies the raw value's string, and clipboard or
        /// null errors are ignored.
        /// </summary>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataPoolTextBox1.Pooltype == DataPoolTextBox.pooltype.Double)
                {
                    double value = GetDouble(dataPoolTextBox1.oValue);
                    if (double.IsNaN(value))
                    {
                        Clipboard.SetText("NaN");
                    }
                    else
                    {
                        Clipboard.SetText(value.ToString());
                    }
                }
                else if (dataPoolTextBox1.Pooltype == DataPoolTextBox.pooltype.Integer)
                {
                    double value = GetDouble(dataPoolTextBox1.oValue);
                    if (double.IsNaN(value))
                    {
                        Clipboard.SetText("NaN");
                    }
                    else
                    {
                        Clipboard.SetText(((int)(value)).ToString());
                    }
                }
                else
                {
                    Clipboard.SetText(dataPoolTextBox1.oValue.ToString());
                }
            }
            catch
            {
            }
        }

        private void toolStripMenuItemCopyValue_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(dataPoolTextBox1.Text))
                return;

            Clipboard.SetText(dataPoolTextBox1.Text);
        }

        private void toolStripMenuItemCopyAllValue_Click(object sender, EventArgs e)
        {
            // Copies "source - value" using the short name shown in the combo box, e.g. "Speed -
            // 12.5 km/h".
            Clipboard.SetText(string.Format("{0} - {1}", cbxSelectedDataSource.Text, dataPoolTextBox1.Text));
        }
        #endregion

    }
}

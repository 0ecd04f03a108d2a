/*
 * A WinForms user control for picking traces, with two lists: listView1 offers the traces known to
 * HarmonicAnalyserManager plus an active-trace entry, and listView2 holds the ordered selection.
 * The user fills listView2 with the insert button or by dragging from listView1. Items leave it
 * through the remove button or the Delete key, and the up/down buttons reorder it. After each
 * change SetStatusButtons recomputes which buttons are enabled, keeps focus off disabled buttons
 * and raises OnNumberOfSelectedTracesChanged with the selected count. TraceNames, SaveToXml and
 * LoadFromXml expose and persist the selected names in display order. InitTraceSelection is not
 * called by the constructor, so the host must call it once TraceHarmonics is populated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Perception.XmlTools;
using XmlHelper = Perception.Common.XmlHelper;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Summary description for TraceSelection.
    /// </summary>
    public class TraceSelection : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Source list; each trace item's Tag is its index in TraceHarmonics at fill time, while
        /// the active-trace entry has no Tag.
        /// </summary>
        internal System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Chosen traces; item order here is the order reported by TraceNames and written by
        /// SaveToXml.
        /// </summary>
        internal System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnInsertDoc;
        private System.Windows.Forms.Button btnRemoveDoc;
        private System.Windows.Forms.Button btnDocMoveDown;
        private System.Windows.Forms.Button btnDocMoveUp;

        /// <summary>
        /// Raised with listView2's item count from the end of every SetStatusButtons call and from
        /// a successful LoadFromXml, even when the count has not changed.
        /// </summary>
        public event NumberOfTracesSelectedEventHandler? OnNumberOfSelectedTracesChanged;

        /// <summary>
        /// Builds a new array on each read, in listView2's display order; empty when nothing is
        /// selected.
        /// </summary>
        public string[] TraceNames
        {
            get
            {
                List<string> result = new();
                for (int iIndex = 0; iIndex < this.listView2.Items.Count; iIndex++)
                {
                    result.Add(this.listView2.Items[iIndex].Text);
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Initializes the trace selection.
        /// </summary>
        public void InitTraceSelection()
        {
            // fill list view
            for (int iIndex = 0; iIndex < HarmonicAnalyserManager.Instance.TraceHarmonics.Count; iIndex++)
            {
                // Items are appended without clearing listView1 first; the Tag keeps the position
                // in TraceHarmonics and is copied onto items moved to listView2.
                ListViewItem item = new(HarmonicAnalyserManager.Instance.TraceHarmonics[iIndex].TraceName, 1);
                item.Tag = iIndex;
                listView1.Items.Add(item);
            }
            //add active trace
            listView1.Items.Add(Resources.IDS_ACTIVE_TRACE);
        }

        public TraceSelection()
        {
            InitializeComponent();
        }
        #region Event Handlers

        private void btnInsertDoc_Click(object sender, System.EventArgs e)
        {
            InsertSelectedTraces();
        }

        private void btnRemoveDoc_Click(object sender, System.EventArgs e)
        {
            // Remembers the first selected position so a neighbouring item can be reselected after
            // removal. Example: A,B,C,D with B,C selected removes to A,D, and index 1 (D) is
            // selected; if D alone was selected, index 3 is out of range and the new last item is
            // selected instead.
            int iOldIndex = -1;
            if (this.listView2.SelectedIndices.Count > 0)
            {
                iOldIndex = this.listView2.SelectedIndices[0];
            }
            // Walks SelectedItems backwards because each removal shrinks that collection, and a
            // forward walk would skip entries.
            for (int iIndex = this.listView2.SelectedItems.Count - 1; iIndex >= 0; iIndex--)
            {
                ListViewItem item = listView2.SelectedItems[iIndex];
                this.listView2.Items.Remove(item);
            }
            // Runs before reselection; the reselection then fires the selection events, which call
            // SetStatusButtons again with the final selection.
            SetStatusButtons();
            if (iOldIndex > -1 && iOldIndex < this.listView2.Items.Count)
            {
                this.listView2.SelectedIndices.Add(iOldIndex);
            }
            else
            {
                if (this.listView2.Items.Count > 0)
                {
                    this.listView2.SelectedIndices.Add(this.listView2.Items.Count - 1);
                }
            }
        }

        private void btnDocMoveUp_Click(object sender, System.EventArgs e)
        {
            int iCount = this.listView2.SelectedItems.Count;
            if (iCount > 0)
            {
                // Items and indices are copied before anything moves, because removing and
                // reinserting changes SelectedItems and SelectedIndices under the loop.
                ListViewItem[] items = new ListViewItem[this.listView2.SelectedItems.Count];
                int[] iOldIndices = new int[this.listView2.SelectedItems.Count];
                int[] iNewIndices = new int[this.listView2.SelectedItems.Count];
                for (int iIndex = 0; iIndex < this.listView2.SelectedItems.Count; iIndex++)
                {
                    items[iIndex] = this.listView2.SelectedItems[iIndex];
                    iOldIndices[iIndex] = this.listView2.SelectedIndices[iIndex];
                }
                for (int iIndex = 0; iIndex < items.Length; iIndex++)
                {
                    ListViewItem item = items[iIndex];
                    // An item already at index 0 stays put. Example: A,B,C,D with B,C selected: B
                    // goes from 1 to 0 giving B,A,C,D, then C from 2 to 1 giving B,C,A,D, and
                    // indices 0,1 are reselected.
                    if (iOldIndices[iIndex] < 1)
                    {
                        iNewIndices[iIndex] = iOldIndices[iIndex];
                    }
                    else
                    {
                        // iCount is reused here as the item's current index, not as a count.
                        iCount = iOldIndices[iIndex];
                        this.listView2.Items.RemoveAt(iCount);
                        this.listView2.Items.Insert(iCount - 1, item);
                        iNewIndices[iIndex] = iCount - 1;
                    }
                }
                // Reinsertion loses selection state, so the moved items are reselected at their
                // recorded new positions.
                this.listView2.SelectedIndices.Clear();
                for (int iIndex = 0; iIndex < items.Length; iIndex++)
                {
                    this.listView2.SelectedIndices.Add(iNewIndices[iIndex]);
                }
                this.listView2.Focus();
                SetStatusButtons();
                // Keeps focus on the button just used while it remains enabled, otherwise hands it
                // to the opposite move button.
                if (this.btnDocMoveUp.Enabled)
                {
                    this.btnDocMoveUp.Focus();
                }
                else
                {
                    if (this.btnDocMoveDown.Enabled)
                    {
                        this.btnDocMoveDown.Focus();
                    }
                }
            }
        }
        private void btnDocMoveDown_Click(object sender, System.EventArgs e)
        {
            int iCount = this.listView2.SelectedItems.Count;
            if (iCount > 0)
            {
                ListViewItem[] items = new ListViewItem[this.listView2.SelectedItems.Count];
                int[] iOldIndices = new int[this.listView2.SelectedItems.Count];
                int[] iNewIndices = new int[this.listView2.SelectedItems.Count];
                for (int iIndex = 0; iIndex < this.listView2.SelectedItems.Count; iIndex++)
                {
                    items[iIndex] = this.listView2.SelectedItems[iIndex];
                    iOldIndices[iIndex] = this.listView2.SelectedIndices[iIndex];
                }
                // Walks from the last selected item to the first so lower items move before the
                // ones above them. Example: A,B,C,D with B,C selected: C goes 2 to 3 giving
                // A,B,D,C, then B goes 1 to 2 giving A,D,B,C, and indices 2,3 are reselected.
                for (int iIndex = items.Length - 1; iIndex >= 0; iIndex--)
                {
                    ListViewItem item = items[iIndex];
                    // An item already in the last position is left where it is.
                    if (iOldIndices[iIndex] >= this.listView2.Items.Count - 1)
                    {
                        iNewIndices[iIndex] = iOldIndices[iIndex];
                    }
                    else
                    {
                        iCount = iOldIndices[iIndex];
                        this.listView2.Items.RemoveAt(iCount);
                        this.listView2.Items.Insert(iCount + 1, item);
                        iNewIndices[iIndex] = iCount + 1;
                    }
                }
                this.listView2.SelectedIndices.Clear();
                for (int iIndex = 0; iIndex < items.Length; iIndex++)
                {
                    this.listView2.SelectedIndices.Add(iNewIndices[iIndex]);
                }
                this.listView2.Focus();
                SetStatusButtons();
                if (this.btnDocMoveDown.Enabled)
                {
                    this.btnDocMoveDown.Focus();
                }
                else
                {
                    if (this.btnDocMoveUp.Enabled)
                    {
                        this.btnDocMoveUp.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Copies each selected available trace with its Text and Tag; there is no check for names
        /// already in listView2, so the same trace can be added more than once.
        /// </summary>
        internal void InsertSelectedTraces()
        {
            //copy selected traces into currently selected traces
            for (int iIndex = 0; iIndex < this.listView1.SelectedItems.Count; iIndex++)
            {
                ListViewItem currentItem = this.listView1.SelectedItems[iIndex];
                ListViewItem newItem = new(currentItem.Text, 1);
                newItem.Tag = currentItem.Tag;
                this.listView2.Items.Add(newItem);
            }
            SetStatusButtons();
        }

        #region private functions
        internal void SetStatusButtons()
        {
            // When listView1 has items but none is selected, the first is selected so the insert
            // button has something to act on.
            if (listView1.SelectedItems.Count == 0 && listView1.Items.Count > 0)
            {
                listView1.Items[0].Selected = true;
            }
            btnInsertDoc.Enabled = listView1.SelectedItems.Count > 0;
            // Removal is enabled whenever listView2 has items, even with none selected; the
            // handler then just reselects.
            if (this.listView2.Items.Count == 0)
            {
                this.btnRemoveDoc.Enabled = false;
            }
            else
            {
                this.btnRemoveDoc.Enabled = true;
            }
            // Reordering needs at least two items. Focus is moved to listView2 before the move
            // buttons are disabled so it is not left on a disabled button.
            if (this.listView2.Items.Count < 2)
            {
                if (this.btnDocMoveUp.Focused || this.btnDocMoveDown.Focused)
                {
                    this.listView2.Focus();
                }
                this.btnDocMoveUp.Enabled = false;
                this.btnDocMoveDown.Enabled = false;
            }
            else
            {
                // With no selection both move buttons stay enabled; clicking them does nothing
                // because the handlers require a selected item.
                if ((this.listView2.SelectedIndices.Count < 1))
                {
                    if (this.btnDocMoveUp.Focused || this.btnDocMoveDown.Focused)
                    {
                        this.listView2.Focus();
                    }
                    this.btnDocMoveDown.Enabled = true;
                    this.btnDocMoveUp.Enabled = true;
                }
                else
                {
                    // Starting at the opposite extremes lets the first selected index set both
                    // bounds.
                    int iMaxIndex = int.MinValue;
                    int iMinIndex = int.MaxValue;
                    for (int iIndex = 0; iIndex < this.listView2.SelectedItems.Count; iIndex++)
                    {
                        if (this.listView2.SelectedIndices[iIndex] > iMaxIndex)
                        {
                            iMaxIndex = this.listView2.SelectedIndices[iIndex];
                        }
                        if (this.listView2.SelectedIndices[iIndex] < iMinIndex)
                        {
                            iMinIndex = this.listView2.SelectedIndices[iIndex];
                        }
                    }
                    // Down needs room below the lowest selected item and up needs room above the
                    // highest. Example: four items with 0 and 2 selected gives min 0 and max 2, so
                    // down is enabled (2 < 3) and up is disabled.
                    bool bEnabled = iMaxIndex < this.listView2.Items.Count - 1;
                    if (!bEnabled)
                    {
                        // Focus is moved off the down button before it is disabled, to the up
                        // button if that is still enabled, otherwise to listView2.
                        if (this.btnDocMoveDown.Focused)
                        {
                            if (this.btnDocMoveUp.Enabled)
                            {
                                this.btnDocMoveUp.Focus();
                            }
                            else
                            {
                                this.listView2.Focus();
                            }
                        }
                    }
                    this.btnDocMoveDown.Enabled = bEnabled;
                    bEnabled = iMinIndex > 0;
                    if (!bEnabled)
                    {
                        // Same hand-off for the up button, this time checking the down button's
                        // state just set above.
                        if (this.btnDocMoveUp.Focused)
                        {
                            if (this.btnDocMoveDown.Enabled)
                            {
                                this.btnDocMoveDown.Focus();
                            }
                            else
                            {
                                this.listView2.Focus();
                            }
                        }
                    }
                    this.btnDocMoveUp.Enabled = iMinIndex > 0;
                }
            }
            this.OnNumberOfSelectedTracesChanged?.Invoke(this, this.listView2.Items.Count);
        }
        #endregion private functions
        /// <summary>
        /// Both selection events funnel into SetStatusButtons, so a single selection change can
        /// refresh the buttons more than once.
        /// </summary>
        private void listView2_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            SetStatusButtons();
        }
        private void listView2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetStatusButtons();
        }
        private void listView2_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only the custom format created by listView1_ItemDrag is accepted; dropped items are
            // copied with their Text and Tag, as the insert button does.
            if (e.Data.GetDataPresent("Perception.WordListViewItem"))
            {
                foreach (ListViewItem currentItem in e.Data.GetData("Perception.WordListViewItem") as ListViewItem[])
                {
                    ListViewItem newItem = new(currentItem.Text, 1);
                    newItem.Tag = currentItem.Tag;
                    this.listView2.Items.Add(newItem);
                }
                SetStatusButtons();
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listView2_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Sets a drop effect only for the custom format; otherwise Effect keeps its default,
            // so other data cannot be dropped.
            if (e.Data.GetDataPresent("Perception.WordListViewItem"))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void listView2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeselectItem();
            }
        }
        /// <summary>
        /// Removes the selected items from listView2. Unlike the remove button, it does not
        /// reselect a neighbour afterwards.
        /// </summary>
        private void DeselectItem()
        {
            if (this.listView2.SelectedIndices.Count != 0)
            {
                // Walks SelectedIndices from the end so each removal leaves the remaining lower
                // indices valid.
                for (int iIndex = this.listView2.SelectedIndices.Count - 1; iIndex >= 0; iIndex--)
                {
                    this.listView2.Items.RemoveAt(this.listView2.SelectedIndices[iIndex]);
                }
            }
            SetStatusButtons();
        }

        private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // Packs every selected available item into one array under the same custom format that
            // listView2_DragEnter and listView2_DragDrop check for.
            ListViewItem[] dragItem = new ListViewItem[this.listView1.SelectedItems.Count];
            int iIndex = 0;
            foreach (ListViewItem item in this.listView1.SelectedItems)
            {
                dragItem[iIndex] = item;
                iIndex++;
            }
            DoDragDrop(new DataObject("Perception.WordListViewItem", dragItem), DragDropEffects.All);
        }

        #endregion Event Handlers

        #region XMl
        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="xmlDoc">The XML doc.</param>
        /// <param name="xmlParentNode">The XML parent node.</param>
        /// <returns>true on success, else false</returns>
        internal bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParentNode)
        {
            // Writes a Traces node with one Trace child per selected item, each holding a
            // TraceName element; Tags are not saved.
            XmlNode? xmlNode = XmlHelper.CreateNode(xmlDoc, xmlParentNode, "Traces");
            if (xmlNode == null)
            {
                // False is returned only when the Traces node cannot be created; a Trace child
                // that fails to be created is skipped, and the result is still true.
                return false;
            }
            for (int iIndex = 0; iIndex < this.listView2.Items.Count; iIndex++)
            {
                XmlNode? xmlTraceNode = XmlHelper.CreateNode(xmlDoc, xmlNode, "Trace");
                if (xmlTraceNode != null)
                {
                    XmlHelper.CreateAndFillElement(xmlDoc, xmlTraceNode, "TraceName", this.listView2.Items[iIndex].Text);
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether [is trace available] [the specified string trace name].
        /// </summary>
        /// <param name="strTraceName">Name of the string trace.</param>
        /// <returns>
        ///   <c>true</c> if [is trace available] [the specified string trace name]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsTraceAvailable(string strTraceName)
        {
            // The active-trace resource string is always accepted. Other names need an exact,
            // case-sensitive match against a current TraceHarmonics name.
            if (strTraceName == Resources.IDS_ACTIVE_TRACE)
            {
                return true;
            }
            for (int iIndex = 0; iIndex < HarmonicAnalyserManager.Instance.TraceHarmonics.Count; iIndex++)
            {
                if (HarmonicAnalyserManager.Instance.TraceHarmonics[iIndex].TraceName == strTraceName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Loads from XML.
        /// </summary>
        /// <param name="xmlParentNode">The XML parent node.</param>
        /// <returns>true on success, else false</returns>
        internal bool LoadFromXml(XmlNode xmlParentNode)
        {
            try
            {
                // Without a Traces node, listView2 is left untouched and the method returns false.
                XmlNode? xmlNode = XmlHelper.GetNode(xmlParentNode, "Traces");
                if (xmlNode != null)
                {
                    this.listView2.Items.Clear();
                    for (int iIndex = 0; iIndex < xmlNode.ChildNodes.Count; iIndex++)
                    {
                        // Missing TraceName elements read as empty strings. Empty names and names
                        // not currently available are dropped, so a saved list can load shorter
                        // than it was written.
                        string strTraceName = XmlHelper.GetElement(xmlNode.ChildNodes[iIndex], "TraceName", "");
                        if (!string.IsNullOrEmpty(strTraceName) && IsTraceAvailable(strTraceName))
                        {
                            // Loaded items get no Tag, unlike items inserted or dropped from
                            // listView1.
                            ListViewItem item = new(strTraceName, 1);
                            listView2.Items.Add(item);
                        }
                    }
                    // The count is reported directly because SetStatusButtons is not called here;
                    // button states are refreshed on the next selection change.
                    this.OnNumberOfSelectedTracesChanged?.Invoke(this, this.listView2.Items.Count);
                    return true;
                }
            }
            catch
            {
            }
            // Any exception while loading is swallowed and yields false, and listView2 may then
            // already be cleared or partly filled.
            return false;
        }
        #endregion XMl

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal, then lets the base
            // control dispose its child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnInsertDoc = new System.Windows.Forms.Button();
            this.btnRemoveDoc = new System.Windows.Forms.Button();
            this.btnDocMoveDown = new System.Windows.Forms.Button();
            this.btnDocMoveUp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //listView1
            //
            this.listView1.AllowColumnReorder = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(13, 17);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(144, 235);
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
            //columnHeader1
            //
            this.columnHeader1.Text = "Available Traces";
            this.columnHeader1.Width = 139;
            //listView2
            //
            this.listView2.AllowColumnReorder = true;
            this.listView2.AllowDrop = true;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]{this.columnHeader2});
            this.listView2.FullRowSelect = true;
            this.listView2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(201, 17);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(144, 235);
            this.listView2.TabIndex = 7;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView2_ItemSelectionChanged);
            this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            this.listView2.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView2_DragDrop);
            this.listView2.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView2_DragEnter);
            this.listView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView2_KeyDown);
            //columnHeader2
            //
            this.columnHeader2.Text = "Selected Traces";
            this.columnHeader2.Width = 139;
            //btnInsertDoc
            //
            this.btnInsertDoc.Image = (System.Drawing.Image)Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Trace_Add_24x24;
            this.btnInsertDoc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnInsertDoc.Location = new System.Drawing.Point(163, 17);
            this.btnInsertDoc.Name = "btnInsertDoc";
            this.btnInsertDoc.Size = new System.Drawing.Size(32, 32);
            this.btnInsertDoc.TabIndex = 12;
            this.btnInsertDoc.UseVisualStyleBackColor = true;
            this.btnInsertDoc.Click += new System.EventHandler(this.btnInsertDoc_Click);
            //btnRemoveDoc
            //
            this.btnRemoveDoc.Image = (System.Drawing.Image)Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Trace_Remove_24x24;
            this.btnRemoveDoc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveDoc.Location = new System.Drawing.Point(163, 55);
            this.btnRemoveDoc.Name = "btnRemoveDoc";
            this.btnRemoveDoc.Size = new System.Drawing.Size(32, 32);
            this.btnRemoveDoc.TabIndex = 13;
            this.btnRemoveDoc.UseVisualStyleBackColor = true;
            this.btnRemoveDoc.Click += new System.EventHandler(this.btnRemoveDoc_Click);
            //btnDocMoveDown
            //
            this.btnDocMoveDown.Image = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Trace_StackDn_24x24;
            this.btnDocMoveDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDocMoveDown.Location = new System.Drawing.Point(351, 55);
            this.btnDocMoveDown.Name = "btnDocMoveDown";
            this.btnDocMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnDocMoveDown.TabIndex = 17;
            this.btnDocMoveDown.UseVisualStyleBackColor = true;
            this.btnDocMoveDown.Click += new System.EventHandler(this.btnDocMoveDown_Click);
            //btnDocMoveUp
            //
            this.btnDocMoveUp.Image = (System.Drawing.Image)Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Trace_StackUp_24x24;
            this.btnDocMoveUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDocMoveUp.Location = new System.Drawing.Point(351, 17);
            this.btnDocMoveUp.Name = "btnDocMoveUp";
            this.btnDocMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnDocMoveUp.TabIndex = 16;
            this.btnDocMoveUp.UseVisualStyleBackColor = true;
            this.btnDocMoveUp.Click += new System.EventHandler(this.btnDocMoveUp_Click);
            //TraceSelection
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDocMoveDown);
            this.Controls.Add(this.btnDocMoveUp);
            this.Controls.Add(this.btnInsertDoc);
            this.Controls.Add(this.btnRemoveDoc);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.listView1);
            this.Name = "TraceSelection";
            this.Size = new System.Drawing.Size(397, 257);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}

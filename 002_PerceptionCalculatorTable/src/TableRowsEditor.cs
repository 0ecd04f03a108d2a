/*
 * Builds an ordered list of data source names for the rows of a calculator grid. Names come from
 * the explorer tree through the add button, from drag and drop, or from SetDefaults, and the user
 * can remove them or move them up and down. Setting GridManager loads the list from the grid's
 * rows and takes a snapshot of it. IsDirty compares the list with that snapshot, and
 * UpdateGridManager sends the names back to the grid. SetStatusButtons runs after each button
 * action, drop, default load and selection change, so the buttons stay in step with the current
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Perception.Common;
using Perception.Controls;
using Perception.NavigatorTrees;

using DataSrcManager;

namespace Perception.CalculatorTable
{
    public partial class TableRowsEditor : UserControl
    {
        /// <summary>
        /// Strings of the list items as they were when RememberState last ran. IsDirty compares
        /// against them.
        /// </summary>
        private List<string> m_OrigPoolnames = new List<string>();

        private CalcGridManager m_GridManager;
        /// <summary>
        /// Assigning null stores null but leaves the list and snapshot as they were. Any other
        /// value reloads the list from the rows, then snapshots it, so IsDirty reads false right
        /// after assignment. Swapping the two calls would snapshot the old contents.
        /// </summary>
        public CalcGridManager GridManager
        {
            get
            {
                return m_GridManager;
            }
            set
            {
                m_GridManager = value;
                if (m_GridManager == null)
                {
                    return;
                }

                InitListBox();
                RememberState();
            }
        }

        /// <summary>
        /// The comparison depends on order. For a snapshot [A,B] and a list [B,A], the counts match
        /// but index 0 differs, so the result is true. Removing a name and adding it back at the
        /// same position gives false again.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (m_OrigPoolnames.Count != listBoxSelectedDatasources.Items.Count)
                {
                    return true;
                }
                for (int i = 0; i < m_OrigPoolnames.Count; i++)
                {
                    if (m_OrigPoolnames[i] != listBoxSelectedDatasources.Items[i].ToString())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public TableRowsEditor()
        {
            InitializeComponent();
            // Restricts the tree to the three waveform entry types, combined as flags.
            DataSourceExplorer.Filter = PoolEntryType.WaveformRawData
                                      | PoolEntryType.WaveformDataBank
                                      | PoolEntryType.WaveformUserData;
        }

        private void InitListBox()
        {
            // Clears the list first so the rows replace the previous contents rather than being
            // appended to them.
            listBoxSelectedDatasources.Items.Clear();

            if (m_GridManager == null)
            {
                return;
            }

            CalcRow row;
            for (int i = 0; i < m_GridManager.RowCount; i++)
            {
                // Adds one item per grid row in row order. Items hold row.PoolEntry as is, and are
                // compared elsewhere through ToString.
                row = m_GridManager.GetRow(i);
                listBoxSelectedDatasources.Items.Add(row.PoolEntry);
            }
        }

        /// <summary>
        /// Records the list contents as the baseline for IsDirty. It replaces the existing
        /// snapshot.
        /// </summary>
        private void RememberState()
        {
            m_OrigPoolnames.Clear();
            for (int i = 0; i < listBoxSelectedDatasources.Items.Count; i++)
            {
                m_OrigPoolnames.Add(listBoxSelectedDatasources.Items[i].ToString());
            }
        }

        private void btnRemove_Click( object sender, EventArgs e )
        {
            // With multiple selection, SelectedIndex is the lowest selected index. It serves as
            // the anchor for the selection after the removal.
            int index = listBoxSelectedDatasources.SelectedIndex;
            if( index > -1 ) {
                object item;
                // Copies the selected items first, because removing items changes the
                // SelectedItems collection being read.
                var selitems = new List<object>( listBoxSelectedDatasources.SelectedItems.Count );
                for( int i = 0; i < listBoxSelectedDatasources.SelectedItems.Count; i++ ) {
                    item = listBoxSelectedDatasources.SelectedItems[i];
                    selitems.Add( item );
                }

                for( int i = 0; i < selitems.Count; i++ ) {
                    listBoxSelectedDatasources.Items.Remove( selitems[i] );
                }

                // Reselects near the old anchor. Example: in [A,B,C,D] with C and D selected,
                // index is 2, and the removal leaves [A,B]. Since 2 is not below the count of 2,
                // index 1 (B) is selected.
                if( listBoxSelectedDatasources.Items.Count > 0 ) {
                    if( index < listBoxSelectedDatasources.Items.Count ) {
                        listBoxSelectedDatasources.SelectedIndex = index;
                    } else {
                        listBoxSelectedDatasources.SelectedIndex = listBoxSelectedDatasources.Items.Count - 1;
                    }
                }

                SetStatusButtons();
            }
        }

        private void btnAdd_Click( object sender, EventArgs e )
        {
            // Adds the Name of each selected tree entry. Names already in the list are not checked
            // for.
            foreach( PoolEntry item in DataSourceExplorer.SelectedEntries ) {
                listBoxSelectedDatasources.Items.Add( item.Name );
            }

            SetStatusButtons();
        }

        private void SetStatusButtons()
        {
            // The add button depends only on the tree selection, not on the list.
            btnAdd.Enabled = DataSourceExplorer.SelectedEntries.Length > 0;

            if( listBoxSelectedDatasources.Items.Count == 0 ) {
                btnRemove.Enabled = false;
            } else {
                btnRemove.Enabled = listBoxSelectedDatasources.SelectedIndex > -1;
            }

            // Moving needs at least two items and at least one selected.
            if( listBoxSelectedDatasources.Items.Count < 2 ) {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                return;
            }

            if( listBoxSelectedDatasources.SelectedIndices.Count < 1 ) {
                btnDown.Enabled = false;
                btnUp.Enabled = false;
                return;
            }

            // Finds the lowest and highest selected index. Up is enabled only if the lowest is
            // above 0, and down only if the highest is before the last item. Example: with 5 items
            // and indices 1 and 4 selected, up is enabled and down is disabled.
            int iHighIndex = int.MinValue;
            int iLowIndex = int.MaxValue;

            for( int i = 0; i < listBoxSelectedDatasources.SelectedIndices.Count; i++ ) {
                if( listBoxSelectedDatasources.SelectedIndices[i] > iHighIndex ) {
                    iHighIndex = listBoxSelectedDatasources.SelectedIndices[i];
                }
                if( listBoxSelectedDatasources.SelectedIndices[i] < iLowIndex ) {
                    iLowIndex = listBoxSelectedDatasources.SelectedIndices[i];
                }
            }

            btnDown.Enabled = iHighIndex < listBoxSelectedDatasources.Items.Count - 1;
            btnUp.Enabled = iLowIndex > 0;
        }

        private void btnUp_Click( object sender, EventArgs e )
        {
            int index = listBoxSelectedDatasources.SelectedIndex;
            // Nothing moves while the lowest selected item is at the top, which matches the
            // disabled up button.
            if( index > 0 ) {
                object[] selItems = new object[listBoxSelectedDatasources.SelectedItems.Count];
                int[] indexes = new int[listBoxSelectedDatasources.SelectedItems.Count];
                int[] finalIndexes = new int[listBoxSelectedDatasources.SelectedItems.Count];

                object item;
                // Records the items and their indices before moving anything, because RemoveAt and
                // Insert shift positions and disturb the selection.
                for( int i = 0; i < listBoxSelectedDatasources.SelectedItems.Count; i++ ) {
                    selItems[i] = listBoxSelectedDatasources.SelectedItems[i];
                    indexes[i] = listBoxSelectedDatasources.SelectedIndices[i];
                }

                // Works in ascending order, so each item swaps with the unselected neighbour above
                // it. Example: in [A,B,C,D] with 1 and 2 selected, B moves to 0, giving [B,A,C,D].
                // C then moves from 2 to 1, giving [B,C,A,D], and the final indices are 0 and 1.
                for( int i = 0; i < selItems.Length; i++ ) {
                    item = selItems[i];

                    // An item already at index 0 stays put and keeps its index.
                    if( indexes[i] < 1 ) {
                        finalIndexes[i] = indexes[i];
                        continue;
                    }

                    index = indexes[i];
                    listBoxSelectedDatasources.Items.RemoveAt( index );
                    listBoxSelectedDatasources.Items.Insert( index - 1, item );
                    finalIndexes[i] = index - 1;
                }

                // Reselects the moved items at their new positions.
                listBoxSelectedDatasources.SelectedIndices.Clear();
                for( int i = 0; i < selItems.Length; i++ ) {
                    listBoxSelectedDatasources.SelectedIndices.Add( finalIndexes[i] );
                }

                SetStatusButtons();
            }
        }

        private void btnDown_Click( object sender, EventArgs e )
        {
            int index = listBoxSelectedDatasources.SelectedIndex;
            // With nothing selected, SelectedIndex is -1 and the check passes. The arrays are then
            // empty, so every loop does nothing.
            if( index < listBoxSelectedDatasources.Items.Count - 1 ) {
                object[] selItems = new object[listBoxSelectedDatasources.SelectedItems.Count];
                int[] indexes = new int[listBoxSelectedDatasources.SelectedItems.Count];
                int[] finalIndexes = new int[listBoxSelectedDatasources.SelectedItems.Count];

                object item;
                for( int i = 0; i < listBoxSelectedDatasources.SelectedItems.Count; i++ ) {
                    selItems[i] = listBoxSelectedDatasources.SelectedItems[i];
                    indexes[i] = listBoxSelectedDatasources.SelectedIndices[i];
                }

                // Works in descending order, mirroring btnUp_Click, so the lowest selected item
                // moves first into the free slot below it.
                for( int i = selItems.Length - 1; i >= 0; i-- ) {
                    item = selItems[i];

                    // An item already in the last slot stays where it is.
                    if( indexes[i] >= listBoxSelectedDatasources.Items.Count - 1 ) {
                        finalIndexes[i] = indexes[i];
                        continue;
                    }

                    index = indexes[i];
                    listBoxSelectedDatasources.Items.RemoveAt( index );
                    listBoxSelectedDatasources.Items.Insert( index + 1, item );
                    finalIndexes[i] = index + 1;
                }

                listBoxSelectedDatasources.SelectedIndices.Clear();
                for( int i = 0; i < selItems.Length; i++ ) {
                    listBoxSelectedDatasources.SelectedIndices.Add( finalIndexes[i] );
                }

                SetStatusButtons();
            }
        }

        private void listBoxSelectedDatasources_SelectedIndexChanged( object sender, EventArgs e )
        {
            SetStatusButtons();
        }

        private void DataSourceExplorer_SelectionChanged( object sender, TreeViewEventArgs e )
        {
            SetStatusButtons();
        }

        public void UpdateGridManager()
        {
            if (m_GridManager == null)
            {
                return;
            }

            // Sends the item strings in list order, which becomes the new row order. The snapshot
            // is not refreshed here.
            string[] poolNames = new string[listBoxSelectedDatasources.Items.Count];
            for (int i = 0; i < listBoxSelectedDatasources.Items.Count; i++)
            {
                poolNames[i] = listBoxSelectedDatasources.Items[i].ToString();
            }

            m_GridManager.UpdateRows(poolNames);
        }

        private void listBoxSelectedDatasources_DragEnter( object sender, DragEventArgs e )
        {
            // Accepts a drag only if it offers the "CF_PlazaDataSource" format, and then shows a
            // copy effect. Any other drag is refused.
            string[] formats = e.Data.GetFormats();
            foreach( string format in formats ) {
                if( format == "CF_PlazaDataSource" ) {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }
            }

            e.Effect = DragDropEffects.None;
        }

        private void listBoxSelectedDatasources_DragDrop( object sender, DragEventArgs e )
        {
            var names = new List<string>();
            // If the helper reports failure, the list is left unchanged.
            if( !Common.DragDrop.GetDataSourceNames( e, names ) ) {
                return;
            }

            for( int i=0; i < names.Count; i++  ) {
                listBoxSelectedDatasources.Items.Add(names[i].ToString());
            }

            SetStatusButtons();
        }

        internal void SetDefaults()
        {
            // Replaces the list with the names of DataSourceGroup entries matching "Active*", read
            // through a new data manager instance. A null result leaves the list empty. The
            // snapshot is not updated, so IsDirty compares against the earlier baseline.
            listBoxSelectedDatasources.Items.Clear();

            Array names;
            IDataManager dataManager = new DataManagerClass();
            dataManager.PoolEntries.GetNames( "Active*", PoolEntryType.DataSourceGroup, out names );
            if( names != null ) {
                foreach( string name in names ) {
                    listBoxSelectedDatasources.Items.Add( name );
                }
            }

            SetStatusButtons();
        }
    }
}

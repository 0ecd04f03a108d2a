// Stand-in for the host's SDK: the pool navigator controls (Perception.NavigatorTrees). The
// explorer lists the pool entries of the filtered types; the selector is a text field with a
// drop-down of pool names that also takes a fixed value.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataSrcManager;

namespace Perception.NavigatorTrees
{
    /// <summary>A tree of the pool entries whose type matches Filter, one node per entry.</summary>
    public class DataSourceExplorer : TreeView
    {
        private PoolEntryType m_Filter = PoolEntryType.All;

        public event TreeViewEventHandler SelectionChanged;

        public PoolEntryType Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; RefreshEntries(); }
        }

        /// <summary>The entry of the selected node (empty when none is selected).</summary>
        public PoolEntry[] SelectedEntries
        {
            get { return SelectedNode?.Tag is PoolEntry entry ? new[] { entry } : new PoolEntry[0]; }
        }

        /// <summary>Lists the pool's matching entries again.</summary>
        public void RefreshEntries()
        {
            PoolEntries pool = new DataManager().PoolEntries;
            pool.GetNames("*", m_Filter, out Array names);
            BeginUpdate();
            Nodes.Clear();
            foreach (string name in names)
                Nodes.Add(new TreeNode(name) { Tag = pool[name] });
            EndUpdate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshEntries();
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawNode(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SelectionChanged?.Invoke(this, e);
        }
    }

    /// <summary>A pool name or fixed value typed or picked from the names whose type matches Filter.</summary>
    public class DataSourceSelector : UserControl
    {
        private readonly ComboBox m_Combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };

        public event EventHandler DataSourceTextChanged;

        public DataSourceSelector()
        {
            Controls.Add(m_Combo);
            Height = m_Combo.Height;
            m_Combo.DropDown += (s, e) =>
            {
                bool wasEmpty = m_Combo.Items.Count == 0;
                FillNames();
                // Mono opens no list for a combo box that had no items when it was clicked
                if (wasEmpty && m_Combo.Items.Count > 0) m_Combo.DroppedDown = true;
            };
            m_Combo.TextChanged += (s, e) => DataSourceTextChanged?.Invoke(this, e);
        }

        public PoolEntryType Filter { get; set; } = PoolEntryType.All;
        public bool BlockSearchResultListOnNumericalInput { get; set; }
        public string CUEBannerText { get; set; } = "";

        public string DataSourceName
        {
            get { return m_Combo.Text; }
            set { m_Combo.Text = value ?? ""; }
        }

        /// <summary>The pool entry named by the text, or null.</summary>
        public PoolEntry DataSource
        {
            get
            {
                PoolEntries pool = new DataManager().PoolEntries;
                return pool.EntryExists(DataSourceName) ? pool[DataSourceName] : null;
            }
        }

        private void FillNames()
        {
            new DataManager().PoolEntries.GetNames("*", Filter, out Array names);
            string text = m_Combo.Text;
            m_Combo.Items.Clear();
            foreach (string name in names) m_Combo.Items.Add(name);
            m_Combo.Text = text;
        }
    }
}

/*
 * Attaches and detaches XYDisplay's handlers on its X and Y data pool entries. Both entries share
 * the data-added, data-changed and property handlers. Each has its own data-source handler, so a
 * replaced source is told apart by axis.
 */
namespace Perception.ZENLELIX.XYDisplay
{
    public partial class XYDisplay
    {
        /// <summary>
        /// Redraws on data and property changes of the X entry and rebinds when its data source is
        /// replaced; without an entry nothing is hooked.
        /// </summary>
        private void HookXPoolEntryEvents()
        {
            if (m_XPoolEntry == null)
                return;
            m_XPoolEntry.DataAdded += this.PoolEntry_DataAdded;
            m_XPoolEntry.DataChanged += this.PoolEntry_DataChanged;
            m_XPoolEntry.PropertiesChanged += this.PoolEntry_PropertiesChanged;
            m_XPoolEntry.DataSourceChanged += this.PoolEntryX_DataSourceChanged;
        }

        /// <summary>
        /// Reads m_XPoolEntry, so it must run while the field still holds the entry to detach,
        /// before the field is replaced.
        /// </summary>
        private void UnHookXPoolEntryEvents()
        {
            if (m_XPoolEntry == null)
                return;
            m_XPoolEntry.DataAdded -= this.PoolEntry_DataAdded;
            m_XPoolEntry.DataChanged -= this.PoolEntry_DataChanged;
            m_XPoolEntry.PropertiesChanged -= this.PoolEntry_PropertiesChanged;
            m_XPoolEntry.DataSourceChanged -= this.PoolEntryX_DataSourceChanged;
        }

        /// <summary>
        /// Mirrors the X pair; PoolEntryY_DataSourceChanged is the only handler tied to this axis.
        /// </summary>
        private void HookYPoolEntryEvents()
        {
            if (m_YPoolEntry == null)
                return;
            m_YPoolEntry.DataAdded += this.PoolEntry_DataAdded;
            m_YPoolEntry.DataChanged += this.PoolEntry_DataChanged;
            m_YPoolEntry.PropertiesChanged += this.PoolEntry_PropertiesChanged;
            m_YPoolEntry.DataSourceChanged += this.PoolEntryY_DataSourceChanged;
        }

        /// <summary>
        /// As with X, call this before m_YPoolEntry changes.
        /// </summary>
        private void UnHookYPoolEntryEvents()
        {
            if (m_YPoolEntry == null)
                return;
            m_YPoolEntry.DataAdded -= this.PoolEntry_DataAdded;
            m_YPoolEntry.DataChanged -= this.PoolEntry_DataChanged;
            m_YPoolEntry.PropertiesChanged -= this.PoolEntry_PropertiesChanged;
            m_YPoolEntry.DataSourceChanged -= this.PoolEntryY_DataSourceChanged;
        }
    }
}

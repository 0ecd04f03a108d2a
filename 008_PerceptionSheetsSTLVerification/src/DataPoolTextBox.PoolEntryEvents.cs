namespace Perception.Sheets.STLVerification
{
    public partial class DataPoolTextBox
    {
        /// <summary>The entry whose events this box follows, or null.</summary>
        private DataSrcManager.PoolEntry m_HookedEntry;

        /// <summary>
        /// Follows value and source changes of m_PoolEntry, leaving the entry followed before.
        /// </summary>
        private void HookPoolEntry()
        {
            UnhookPoolEntry();
            if (m_PoolEntry == null)
                return;

            m_HookedEntry = m_PoolEntry;
            m_HookedEntry.DataChanged += OnPoolEntryDataChanged;
            m_HookedEntry.DataSourceChanged += OnPoolEntryDataSourceChanged;
        }

        private void UnhookPoolEntry()
        {
            if (m_HookedEntry == null)
                return;

            m_HookedEntry.DataChanged -= OnPoolEntryDataChanged;
            m_HookedEntry.DataSourceChanged -= OnPoolEntryDataSourceChanged;
            m_HookedEntry = null;
        }

        protected override void Dispose(bool disposing)
        {
            UnhookPoolEntry();
            base.Dispose(disposing);
        }
    }
}

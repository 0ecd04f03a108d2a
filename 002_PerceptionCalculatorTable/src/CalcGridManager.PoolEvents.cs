namespace Perception.CalculatorTable
{
    /// <summary>
    /// The manager's subscriptions to the pool entries that give the start and end of the
    /// calculation interval, and the lookup of columns by their visible position.
    /// </summary>
    public partial class CalcGridManager
    {
        private void HookStartTimePoolEvents()
        {
            if (m_PeStartTime == null)
                return;

            m_PeStartTime.DataChanged += StartTimePoolEntryChanged;
            m_PeStartTime.DataAdded += StartTimePoolEntryDataAdded;
        }

        private void UnHookStartTimePoolEvents()
        {
            if (m_PeStartTime == null)
                return;

            m_PeStartTime.DataChanged -= StartTimePoolEntryChanged;
            m_PeStartTime.DataAdded -= StartTimePoolEntryDataAdded;
        }

        private void HookEndTimePoolEvents()
        {
            if (m_PeEndTime == null)
                return;

            m_PeEndTime.DataChanged += EndTimePoolEntryChanged;
            m_PeEndTime.DataAdded += EndTimePoolEntryDataAdded;
        }

        private void UnHookEndTimePoolEvents()
        {
            if (m_PeEndTime == null)
                return;

            m_PeEndTime.DataChanged -= EndTimePoolEntryChanged;
            m_PeEndTime.DataAdded -= EndTimePoolEntryDataAdded;
        }

        /// <summary>
        /// Returns the column shown at the 1-based position among the visible columns, or null.
        /// With columns 2 and 3 hidden, position 2 gives column 4.
        /// </summary>
        public CalcColumn GetVisibleColumn(int nVisibleIndex)
        {
            int n = 0;
            for (int i = 1; i <= ColCount; i++)
            {
                CalcColumn col = GetColumn(i);
                if ((col != null) && col.Visible && (++n == nVisibleIndex))
                {
                    return col;
                }
            }
            return null;
        }
    }
}

using DataSrcManager;

namespace Perception.CalculatorTable
{
	/// <summary>
	/// The row's subscription to its pool entry: a change of the data marks the row dirty, so the
	/// next timer tick recalculates it.
	/// </summary>
	public partial class CalcRow
	{
		/// <summary>
		/// The entry the handlers are attached to; null while none is hooked.
		/// </summary>
		private PoolEntry m_HookedPoolEntry;

		private void HookToPoolEvents()
		{
			m_HookedPoolEntry = GetPoolEntry();
			if (m_HookedPoolEntry == null)
				return;

			m_HookedPoolEntry.DataChanged += pe_DataChanged;
			m_HookedPoolEntry.DataAdded += pe_DataAdded;
		}

		private void UnHookToPoolEvents()
		{
			if (m_HookedPoolEntry == null)
				return;

			m_HookedPoolEntry.DataChanged -= pe_DataChanged;
			m_HookedPoolEntry.DataAdded -= pe_DataAdded;
			m_HookedPoolEntry = null;
		}
	}
}

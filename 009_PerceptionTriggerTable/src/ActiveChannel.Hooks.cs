namespace Perception.TriggerTable
{
	public partial class ActiveChannel
	{
		/// <summary>
		/// Listens to data arriving on the channel's pool entry. Unhooking first keeps repeated
		/// calls from subscribing twice.
		/// </summary>
		private void HookToDSPE()
		{
			if (m_DSPE == null)
				return;

			UnHookFromDSPE();
			m_DSPE.DataAdded += m_DSPE_DataAdded;
		}

		private void UnHookFromDSPE()
		{
			if (m_DSPE != null)
				m_DSPE.DataAdded -= m_DSPE_DataAdded;
		}

		/// <summary>
		/// Listens to changes of the time-marks pool entry. The constructor and GetTimeMarks both
		/// call this, so it unhooks first.
		/// </summary>
		private void HookToTimeMarksPE()
		{
			if (m_TimeMarksPE == null)
				return;

			UnHookFromTimeMarksPE();
			m_TimeMarksPE.DataChanged += TimeMarksPE_DataChanged;
			m_TimeMarksPE.TimeMarkersAdded += TimeMarksPE_TimeMarkersAdded;
		}

		private void UnHookFromTimeMarksPE()
		{
			if (m_TimeMarksPE == null)
				return;

			m_TimeMarksPE.DataChanged -= TimeMarksPE_DataChanged;
			m_TimeMarksPE.TimeMarkersAdded -= TimeMarksPE_TimeMarkersAdded;
		}
	}
}

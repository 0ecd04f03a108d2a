/*
 * Attaches and detaches one placeholder's five handlers on a data pool entry. Through them the
 * placeholder hears of property, name, data source and data changes.
 */
namespace Perception.ZENLELIX.XYDisplay
{
    internal partial class ParserPlaceHolder
    {
        /// <summary>
        /// Subscribes the placeholder to the events of its pool entry; a null entry does nothing.
        /// </summary>
        private void Hook(DataSrcManager.PoolEntry Entry)
        {
            // C# events keep duplicates, so hooking the same entry twice makes each handler run
            // twice. Each Unhook call removes one subscription.
            if (Entry == null)
                return;
            Entry.PropertiesChanged += this.Poolentry_PropertiesChanged;
            Entry.EntryRenamed += this.Poolentry_EntryRenamed;
            Entry.DataSourceInfoChanged += this.Poolentry_DataSourceInfoChanged;
            Entry.DataSourceChanged += this.Poolentry_DataSourceChanged;
            Entry.DataChanged += this.Poolentry_DataChanged;
        }

        /// <summary>
        /// Must be given the same entry that Hook got. Removing a handler that was never added has
        /// no effect.
        /// </summary>
        private void Unhook(DataSrcManager.PoolEntry Entry)
        {
            if (Entry == null)
                return;
            Entry.PropertiesChanged -= this.Poolentry_PropertiesChanged;
            Entry.EntryRenamed -= this.Poolentry_EntryRenamed;
            Entry.DataSourceInfoChanged -= this.Poolentry_DataSourceInfoChanged;
            Entry.DataSourceChanged -= this.Poolentry_DataSourceChanged;
            Entry.DataChanged -= this.Poolentry_DataChanged;
        }
    }
}

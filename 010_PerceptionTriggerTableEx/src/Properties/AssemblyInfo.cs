using System.Runtime.CompilerServices;

// Part 009's trigger table derives from TriggerBaseTableEx and uses its internal members.
[assembly: InternalsVisibleTo("TriggerTable")]
[assembly: InternalsVisibleTo("TriggerTableEx.Tests")]

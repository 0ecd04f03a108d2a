using System.Runtime.CompilerServices;

// The tests reach the reader's and the table's internal members.
[assembly: InternalsVisibleTo("TriggerTable.Tests")]

using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LogFile2Table.Tests")]

using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("STLVerification.Tests")]

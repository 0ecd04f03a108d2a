using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("HarmonicAnalysis.Tests")]

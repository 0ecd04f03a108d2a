// One test per job of the harmonic analysis sheet, driven as Host.exe drives it.
using System;
using Perception.Tests;
using Perception.ZENLELIX.HarmonicAnalysis;
using Xunit;

namespace Perception.HarmonicAnalysis.Tests
{
    public class JobTests
    {
        private const string H = "Harmonic.";

        [Fact]
        public void ConfigureWizard_Publishes()
        {
            Fx.Sheet((s, p) =>
            {
                Fx.Near(0.1, Fx.Cursor1(s).time, 1e-9, "cursor");
                Fx.Near(50, Fx.Pool(H + "U1.Frequency.F01"), 0.05, "F01");
                Fx.Near(10, Fx.Pool(H + "U1.Value.Peak.AB01"), 0.05, "AB01");
                Fx.Near(2, Fx.Pool(H + "U1.Value.Peak.AB03"), 0.02, "AB03");
                Fx.Near(20, Fx.Pool(H + "U1.Value.Percentage.AB03"), 0.2, "%03");
                Fx.Near(1, Fx.Pool(H + "U1.Period.DC"), 0.01, "DC");
                Fx.Near(20, Fx.Pool(H + "U1.Period.THC"), 0.2, "THC");
                Fx.Near(20, Fx.Pool(H + "U1.Period.THD"), 0.2, "THD");
                Fx.Near(5, Fx.Pool(H + "I1.Value.Peak.AB01"), 0.05, "I1 AB01");
                Assert.Equal("U1", Fx.PoolText(H + "Active.TraceName"));
            }, new[] { "U1", "I1" });
        }
    }
}

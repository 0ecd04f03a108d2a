// The rules the XY display's jobs rest on: pairing of channels sampled at different rates, data
// reduction, nice scales and the header placeholder break-down.
using System.Linq;
using Perception.ZENLELIX.XYDisplay;
using RecordingInterface;
using Xunit;

namespace Perception.Tests
{
    public class XYDisplayRuleTests
    {
        [Fact]
        public void Pairing_StepsFinerChannel()
        {
            Sta.Run(() =>
            {
                H.Publish("Ramp2ms", 0.002, Enumerable.Range(0, 100).Select(i => i * 0.002).ToArray());
                H.Publish("Ramp1ms", 0.001, Enumerable.Range(0, 150).Select(i => i * 0.001).ToArray());
                H.Publish("Ramp1500us", 0.0015, Enumerable.Range(0, 100).Select(i => i * 0.0015).ToArray());
                var c = new XYDisplayContainer { XDataSourceName = "Ramp2ms", YDataSourceName = "Ramp1ms" };
                c.AutoScale();
                var p = H.Points(H.Display(c));
                // Y at 1 ms is stepped by 2, so each pair holds the same time; 150 Y samples give 75 pairs.
                Assert.Equal(75, p.Length);
                Assert.All(p, q => Assert.Equal(q.X, q.Y, 6));
                // A ratio of 1.5 is no whole step: nothing is plotted.
                c.YDataSourceName = "Ramp1500us";
                c.AutoScale();
                Assert.Empty(H.Points(H.Display(c)));
                // 0.3 ms over 0.1 ms is 2.9999999999999996 in floating point; the step is still 3.
                H.Publish("Ramp300us", 0.0003, Enumerable.Range(0, 50).Select(i => i * 0.0003).ToArray());
                H.Publish("Ramp100us", 0.0001, Enumerable.Range(0, 150).Select(i => i * 0.0001).ToArray());
                c.XDataSourceName = "Ramp300us";
                c.YDataSourceName = "Ramp100us";
                c.AutoScale();
                p = H.Points(H.Display(c));
                Assert.Equal(50, p.Length);
                Assert.All(p, q => Assert.Equal(q.X, q.Y, 6));
            });
        }

        [Fact]
        public void GetDataPoints_ReducesLargeChannels()
        {
            var ds = new SampledDataSource("Big", "V", 0, 1e-5, Enumerable.Range(0, 200000).Select(i => (double)(i % 2)).ToArray());
            new XYDisplay().GetDataPoints(ds, double.MinValue, double.MaxValue, out object raw, out double start, out double interval);
            double[] data = (double[])raw;
            Assert.Equal(100000, data.Length);
            Assert.Equal(2e-5, interval, 12);
            // Each pair of samples 0 and 1 keeps its mean.
            Assert.All(data, v => Assert.Equal(0.5, v));
        }

        [Fact]
        public void Scales_AreNice()
        {
            Assert.Equal(new[] { 0.0, 2, 4, 6, 8, 10 }, NiceScale.Make(0, 10, 5, out int digits));
            double low = -5, high = -5;
            Assert.True(Scaling.NormalizeRange(ref low, ref high));
            Assert.True(low < high);
            low = -1; high = 1;
            Assert.True(Scaling.NormalizeRange(ref low, ref high));
            Assert.True(low <= -1 && high >= 1);
        }

        [Fact]
        public void Parser_NumbersPlaceholders()
        {
            // Names not in the pool parse to "", so only the text between the placeholders stays;
            // a lone brace leaves the numbered format as it is.
            using (var parser = new Parser("a {NoSuchA} b {NoSuchB}"))
                Assert.Equal("a  b ", parser.ParsedText);
            using (var parser = new Parser("{NoSuchA} {"))
                Assert.Equal("{0} {", parser.ParsedText);
        }
    }
}

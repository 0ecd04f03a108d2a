// The jobs of the Usertable sheet and its calculator table, run through the sheet's menus and
// dialogs on the sample recording calculator.csv (Sine: 50 Hz, amplitude 1; Pulse: 0 to 1 over
// 20-21 ms, back over 50-51 ms; 0 to 99.9 ms every 0.1 ms).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Perception.CalculatorTable;
using Perception.Sheets.Calculator;
using Perception.Tests;
using Xunit;

namespace Perception.Calculator.Tests
{
    public class JobTests
    {
        [Fact]
        public void CalculatesWholeRecording()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                Fx.Item(s, "dymi_Calculate").PerformClick();
                Fx.Near(t, "Sine", colType.RMS, 0.7071);
                Fx.Near(t, "Sine", colType.Max, 1);
                Fx.Near(t, "Sine", colType.MaxPos, 0.005);
                Fx.Near(t, "Sine", colType.Min, -1);
                Fx.Near(t, "Sine", colType.MinPos, 0.015);
                Fx.Near(t, "Sine", colType.Frequency, 50);
                Fx.Near(t, "Pulse", colType.Mean, 0.30);
                Fx.Near(t, "Pulse", colType.RiseTime, 0.0008);
                Fx.Near(t, "Pulse", colType.FallTime, 0.0008);
                Fx.Near(t, "Pulse", colType.PulseTime, 0.030);
                Assert.Equal("Complete recording", Fx.Ctl<Label>(t, "lblCalculationInterval").Text);
            });
        }
    }
}

// The rules the calculator jobs rest on: statistical peak-to-peak with few bins, the job queue
// after a failing job, the interval bounds and their text forms, the sheet's file keys and
// display, and the round trips of the table's setup.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using DataSrcManager;
using Perception.CalculatorTable;
using Perception.CalculatorTable.Calculations;
using Perception.Sheets;
using Perception.Sheets.Calculator;
using Perception.Tests;
using Perception.UserVariables;
using Perception.WavCalc;
using TrialMaker = Perception.ZENLELIX.LogFile2Table.TrialMaker;
using Xunit;

namespace Perception.Calculator.Tests
{
    public class RuleTests
    {
        /// <summary>A job whose calculation throws.</summary>
        class ThrowingJob : CalculatorJob
        {
            public ThrowingJob(CalcRow row) : base(calculatorType.MaxMin, row, 0, 1) { }
            public override bool Execute() { throw new InvalidOperationException("job failed"); }
        }

        static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "calc_rule_" + Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void Peak2PeakTenBinsNoThrow()
        {
            Fx.Open();
            var calc = new WavStatPeak2Peak(new DataManager().PoolEntries["Sine"].DataSource, double.MinValue, double.MaxValue, 2.5, 97.5, 10);
            Assert.Equal(WavCalcResult.OK, calc.Exec());
            calc.Result(out double pp);
            Assert.InRange(pp, 1.5, 2.5);
        }

        [Fact]
        public void ThrowingJobDoesNotBlockQueue()
        {
            Fx.Sheet((s, p) =>
            {
                CalcRow row = Fx.Row(Fx.Table(s), "Sine");
                var calc = new BackgroundCalculator();
                int finished = 0;
                calc.Finished += (o, e) => finished++;
                // Jobs are added from a pool thread, as the grid manager's timer adds them.
                System.Threading.Tasks.Task.Run(() => calc.AddJob(new ThrowingJob(row))).Wait();
                Assert.True(Sta.PumpUntil(() => finished == 1), "first run");
                var stat = new StatisticsCalculatorJob(row, double.MinValue, double.MaxValue);
                System.Threading.Tasks.Task.Run(() => calc.AddJob(stat)).Wait();
                Assert.True(Sta.PumpUntil(() => finished == 2), "second run " + calc.JobsToBeDone);
                Assert.Equal(0, calc.JobsToBeDone);
                Assert.InRange(stat.RMS, 0.70, 0.72);
            });
        }

        [Fact]
        public void StartAfterEndSwapped()
        {
            Fx.Sheet((s, p) =>
            {
                CalcGridManager gm = Fx.Table(s).CalcGridManager;
                gm.CalcIntervalType = calcIntervalType.TimeInterval;
                gm.StartTime = 0.03;
                gm.EndTime = 0.02;
                object[] args = { 0.0, 0.0 };
                TestKit.Call(gm, "GetStartEndValues", args);
                Assert.Equal(new object[] { 0.02, 0.03 }, args);
            }, autoConfig: false);
        }

        [Fact]
        public void IntervalTextKeywordNumberPoolName()
        {
            Fx.Sheet((s, p) =>
            {
                CalcGridManager gm = Fx.Table(s).CalcGridManager;
                gm.CalcIntervalType = calcIntervalType.TimeInterval;
                NumericalDataSource start = UserDataSources.Instance.CreateNumber("Test.Start", "Start");
                try
                {
                    start.Value = 0.02;
                    gm.UpdateStartEndPoolVariables("Test.Start", "0.05");
                    Assert.Equal("Test.Start", gm.StartTimePoolVariable);
                    Assert.Equal(0.02, gm.StartTime);
                    Assert.Equal(0.05, gm.EndTime);
                    start.Value = 0.03;
                    Assert.Equal(0.03, gm.StartTime);

                    gm.UpdateStartEndPoolVariables("START OF RECORDING", " ");
                    Assert.Equal("", gm.StartTimePoolVariable);
                    Assert.Equal(double.MinValue, gm.StartTime);
                    Assert.Equal(double.MaxValue, gm.EndTime);
                    start.Value = 0.04;
                    Assert.Equal(double.MinValue, gm.StartTime);
                }
                finally
                {
                    UserDataSources.Instance.RemoveDatasource(start);
                }
            }, autoConfig: false);
        }

        [Fact]
        public void LoadFallbackKeysOnlyWhenInteractive()
        {
            string path = TempFile(".CalcSheet");
            Fx.Sheet((s, p) =>
            {
                s.calculatorTable1.CalcGridManager.UpdateRows(new[] { "Active.Sine" });
                Assert.True(((ISaveLoadSheet)s).Save(path));
                using (var form = new Form())
                {
                    HostProgram p2 = Fx.Open();
                    Fx.NewSheet(p2, form);
                    SheetControl second = Fx.NewSheet(p2, form, new SheetControl());
                    second.AutoConfig();
                    Assert.False(((ISaveLoadSheet)second).Load(path));
                    Assert.Equal(2, second.calculatorTable1.CalcGridManager.RowCount);
                    MethodInfo interactive = typeof(SheetControl).GetMethod("LoadFromFile", TestKit.Any, null, new[] { typeof(string) }, null);
                    Assert.True((bool)interactive.Invoke(second, new object[] { path }));
                    Assert.Equal(new[] { "Sine" }, second.calculatorTable1.CalcGridManager.GridRow.Select(r => r.RowHeader).ToArray());
                }
            });
        }

        [Fact]
        public void LoadWithoutDisplayRemovesDisplay()
        {
            string path = TempFile(".CalcSheet");
            Fx.Sheet((s, p) =>
            {
                Assert.True(((ISaveLoadSheet)s).Save(path));
                Fx.Item(s, "addDisplayToolStripMenuItem").PerformClick();
                Assert.NotNull(TestKit.Pool("Display.Calculator_Display.Cursor1.XPosition"));
                Assert.True(((ISaveLoadSheet)s).Load(path));
                Assert.Null(TestKit.Field(s, "m_CalculatorDisplay"));
                Assert.Null(TestKit.Pool("Display.Calculator_Display.Cursor1.XPosition"));
                Assert.True(((SplitContainer)TestKit.Field(s, "splitContainer1")).Panel1Collapsed);
            });
        }

        [Fact]
        public void LoadedDisplayedUsesName1()
        {
            string path = TempFile(".CalcSheet");
            Fx.Sheet((s, p) =>
            {
                Fx.Item(s, "addDisplayToolStripMenuItem").PerformClick();
                CalcGridManager gm = s.calculatorTable1.CalcGridManager;
                gm.CalcIntervalType = calcIntervalType.Displayed;
                gm.CalcIntervalDisplayName2 = "Other_Display";
                Assert.True(((ISaveLoadSheet)s).Save(path));
                using (var form = new Form())
                {
                    SheetControl s2 = Fx.NewSheet(Fx.Open(), form);
                    Assert.True(((ISaveLoadSheet)s2).Load(path));
                    Assert.Equal("Display.Calculator_Display.View.StartTime", s2.calculatorTable1.CalcGridManager.StartTimePoolVariable);
                    Assert.Equal("Display.Calculator_Display.View.EndTime", s2.calculatorTable1.CalcGridManager.EndTimePoolVariable);
                }
            });
        }

        [Fact]
        public void ComponentSerializationRoundTrip()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                t.CalcGridManager.GetColumn(colType.RMS).Visible = false;
                t.CalcGridManager.StatPeak2PeakHeaderA = "P95";
                var info = new SerializationInfo(typeof(CalculatorTable.CalculatorTable), new FormatterConverter());
                var context = new StreamingContext(StreamingContextStates.File);
                t.GetObjectData(info, context);
                using (var t2 = (CalculatorTable.CalculatorTable)Activator.CreateInstance(typeof(CalculatorTable.CalculatorTable), TestKit.Any, null, new object[] { info, context }, null))
                {
                    Assert.Equal("CalculatorTable", t2.UserName);
                    Assert.Equal(new[] { "Active.Sine", "Active.Pulse" }, t2.CalcGridManager.GridRow.Select(r => r.PoolEntry).ToArray());
                    Assert.False(t2.CalcGridManager.GetColumn(colType.RMS).Visible);
                    Assert.Equal("P95", t2.CalcGridManager.GetColumn(colType.PeakPeakA).ColHeader);
                }
            });
        }

        [Fact]
        public void GridManagerXmlRoundTrip()
        {
            Fx.Sheet((s, p) =>
            {
                var t = Fx.Table(s);
                CalcGridManager gm = t.CalcGridManager;
                gm.ColumnHeaderFont = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold | FontStyle.Italic);
                CalcCell rms = Fx.Row(t, "Sine").GetCell(colType.RMS);
                CalcCell mean = Fx.Row(t, "Pulse").GetCell(colType.Mean);
                rms.BackgroundColorNormal = Color.FromArgb(255, 10, 20, 30);
                rms.LevelBackgroundColorHigh = Color.Orange;
                rms.Enabled = false;
                mean.Value = 0.25;

                var doc = new XmlDocument();
                XmlNode root = doc.AppendChild(doc.CreateElement("Root"));
                Assert.True(t.SaveToXml(doc, root));
                CalcCell rmsNaN = Fx.Row(t, "Sine").GetCell(colType.RMS);
                using (var t2 = new CalculatorTable.CalculatorTable())
                {
                    Assert.True(t2.LoadFromXml(root));
                    CalcCell rms2 = t2.CalcGridManager.GetRow(0).GetCell(colType.RMS);
                    Assert.Equal(10f, t2.CalcGridManager.ColumnHeaderFont.Size);
                    Assert.Equal(FontStyle.Bold | FontStyle.Italic, t2.CalcGridManager.ColumnHeaderFont.Style);
                    Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), rms2.BackgroundColorNormal.ToArgb());
                    Assert.Equal(Color.Orange.ToArgb(), rms2.LevelBackgroundColorHigh.ToArgb());
                    Assert.False(rms2.Enabled);
                    Assert.Equal(rmsNaN.Value, rms2.Value);
                    Assert.Equal(0.25, t2.CalcGridManager.GetRow(1).GetCell(colType.Mean).Value);
                }
            });
        }

        [Fact]
        public void FreshMachineNoTrialNotice()
        {
            Assert.False(TrialMaker.Instance.IsTrialOver());
            Fx.Sheet((s, p) =>
            {
                var notice = (Panel)TestKit.Field(s, "pnlDemoApplication");
                Assert.False(notice.Visible);
                Assert.NotEqual(DockStyle.Fill, notice.Dock);
            }, autoConfig: false);
        }
    }
}

// The rules the jobs rest on: a late earlier mark keeps the rows in time order, the trigger
// filter, the nearest trigger of a mark, and malformed saved settings.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Perception.Tests;
using Xunit;
using static Perception.TriggerTable.Tests.Fx;
using static Perception.Tests.TestKit;

namespace Perception.TriggerTable.Tests
{
    public class RuleTests
    {
        [Fact]
        public void LateEarlierMark_IsInsertedInOrderAndRenumbered()
        {
            Job((t, p) =>
            {
                Marks.AddMark(6, "trigger", "Ch_A2");
                MarksEntry.OnTimeMarkersAdded(6, 6);
                WaitRows(t, 6);
                Assert.Equal(new[] { "1 ", "1T", "2T", "3T", "4T", "2 " }, Column(t, 1));
                Assert.Equal(new[] { 0, 0.5, 4.5, 6, 8.25, 10 }.Select(s => Local(s)), Column(t, 2));
                Assert.Equal(new[] { "1", "1", "2", "2", "3", "2" }, Column(t, 4));
                // The mark after the inserted one takes its ΔT from it.
                Assert.Equal(new[] { 0, 0, 4, 1.5, 2.25, 10 }.Select(s => s.ToString("F4")), Column(t, 3));
                // Row k is marker k, which a double-click relies on.
                Assert.Equal(Column(t, 2), Reader.TimeMarkers.Select(m => Local(m.Time)));
                // A mark outside every sweep gets an empty sweep cell for the sweep timer, not -1.
                Marks.AddMark(3, "trigger", "Ch_A2");
                MarksEntry.OnTimeMarkersAdded(7, 7);
                WaitRows(t, 7);
                Assert.Equal(new[] { "1", "1", "", "2", "2", "3", "2" }, Column(t, 4));
                // A mark before the first of its type has no predecessor: ΔT 0, not negative.
                Marks.AddMark(0.25, "trigger", "Ch_A2");
                MarksEntry.OnTimeMarkersAdded(8, 8);
                WaitRows(t, 8);
                Assert.Equal(new[] { "0.0000", "0.0000", "250.0000m" }, Column(t, 3).Take(3));
            });
        }

        [Fact]
        public void ShowTriggersOff_DropsTriggers()
        {
            Job((t, p) =>
            {
                Assert.Equal(new[] { "Recording Start", "Recording End" }, Column(t, 5));
                Assert.Equal(new[] { "1 ", "2 " }, Column(t, 1));
            }, rows: 2, prefs: "<ShowTriggers>false</ShowTriggers>");
        }

        [Fact]
        public void NearestTrigger_TieGoesToEarlier()
        {
            string csv = Csv("#mark,1,RecStart,", "#mark,2,trigger,Ch_A1", "#mark,6,trigger,Ch_A1");
            Job((t, p) =>
            {
                int index, number;
                Assert.True(Reader.FindNearestTrigger(4, out index, out number));
                Assert.Equal(new[] { 1, 1 }, new[] { index, number });
                Assert.True(Reader.FindNearestTrigger(4.1, out index, out number));
                Assert.Equal(new[] { 2, 2 }, new[] { index, number });
                Assert.True(Reader.FindNearestTrigger(1, out index, out number));
                Assert.Equal(1, index);
                Assert.True(Reader.FindNearestTrigger(9, out index, out number));
                Assert.Equal(2, index);
            }, csv, 3);
            File.Delete(csv);
        }

        [Fact]
        public void Deserialize_MalformedXml_KeepsSettings()
        {
            Sta.Run(() =>
            {
                Reset();
                NewProgram();
                Preferences.Instance.TimemarkerDecimals = 5;
                var info = new SerializationInfo(typeof(TriggerTable), new FormatterConverter());
                info.AddValue("UserName", "Loaded");
                info.AddValue("TriggerTable", "<TriggerTable><Preferences><TimemarkerDecimals>1</Timemarker");
                var t = (TriggerTable)typeof(TriggerTable).GetConstructor(Any, null, new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null)
                    .Invoke(new object[] { info, new StreamingContext(StreamingContextStates.File) });
                Assert.Equal("Loaded", t.UserName);
                Assert.Equal(5, Preferences.Instance.TimemarkerDecimals);
                Assert.Equal(40, Grid(t).Columns[0].Width);
                t.Dispose();
                Reset();
            });
        }
    }
}

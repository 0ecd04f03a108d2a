// The rules the jobs rest on: the Info filter's wildcards, mark order and sweeps, ΔT formats,
// preferences storage and a missing linked display.
using System;
using System.Linq;
using System.Xml;
using Perception.Tests;
using RecordingInterface;
using Xunit;

namespace Perception.TriggerTableEx.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Calls the reader's non-public IsPassingFilter by its name through TestKit.Call. A new
        /// reader on default Preferences is built and disposed for each call, so no filter state
        /// carries over between assertions.
        /// </summary>
        static bool Passes(string filter, string info)
        {
            using (var reader = new RecordingTriggerReaderEx(new Preferences(), null))
                return (bool)TestKit.Call(reader, "IsPassingFilter", filter, info);
        }

        /// <summary>
        /// The set callback changes the preferences before the reader is constructed with them, so
        /// the formatting rules under test come from those values. The result is the text from
        /// Seconds2String.
        /// </summary>
        static string Delta(double seconds, Action<Preferences> set)
        {
            var prefs = new Preferences();
            set(prefs);
            using (var reader = new RecordingTriggerReaderEx(prefs, null))
                return reader.Seconds2String(seconds);
        }

        [Fact]
        public void WildcardStarQuestionLiteralDot()
        {
            // A question mark matches exactly one character, so 'Trig ?' takes 'Trig A'.
            Assert.True(Passes("Trig ?", "Trig A"));
            // Semicolons separate patterns and one matching pattern is enough: 'x' fails, while in
            // 'T*A' the star spans 'rig '.
            Assert.True(Passes("x;T*A", "Trig A"));
            Assert.True(Passes("a.b", "a.b"));
            // A dot is a literal character, not a one-character wildcard, so it does not match the
            // space.
            Assert.False(Passes("Trig.A", "Trig A"));
            // Matching is case-sensitive.
            Assert.False(Passes("trig a", "Trig A"));
            // The pattern has to cover the whole text; 'Trig' is only a prefix of 'Trig A'.
            Assert.False(Passes("Trig", "Trig A"));
            // Backslash and caret are matched literally as well.
            Assert.True(Passes(@"a\b^c", @"a\b^c"));
        }

        [Fact]
        public void EmptyInfoFailsActiveFilter()
        {
            // Even a lone star rejects an empty Info text.
            Assert.False(Passes("*", ""));
            // A filter made only of separators matches nothing rather than everything.
            Assert.False(Passes(";;", "Trig A"));
        }

        [Fact]
        public void OutOfOrderMarkInsertedInPlace()
        {
            // Marks arrive out of time order: B at 2.5 s comes after X at 3.5 s and C at 4.5 s.
            string csv = Fx.Csv("0.5,trigger,A", "3.5,trigger,X", "4.5,trigger,C", "2.5,trigger,B");
            Fx.Job((t, p) =>
            {
                // Column 6 holds the Info text. B lands between A and X by its time, although the
                // reader delivered it last.
                Assert.Equal(new[] { "A", "B", "X", "C" }, TestKit.Column(t, 6));
                // Column 4 numbers the rows: B takes 2 and C moves to 3, while X is left without a
                // number.
                Assert.Equal(new[] { "1", "2", "", "3" }, TestKit.Column(t, 4));
                // Column 1 mirrors that numbering with a T suffix and shows -1T for X.
                Assert.Equal(new[] { "1T", "2T", "-1T", "3T" }, TestKit.Column(t, 1));
                // X's ΔT is taken from B, the marker inserted before it.
                Assert.Equal(new[] { 0, 2, 1, 1 }.Select(s => s.ToString("F4")), TestKit.Column(t, 3));
            }, csv);
        }

        [Fact]
        public void MarkAtTimeOfOtherTypeKeepsRowsInReaderOrder()
        {
            // ovl is a ChannelOverload mark at the same 2.5 s as B, and Z at 0.7 s arrives last,
            // out of time order.
            string csv = Fx.Csv("0.5,trigger,A", "2.5,ChannelOverload,ovl", "2.5,trigger,B", "4.5,trigger,C", "0.7,trigger,Z");
            Fx.Job((t, p) =>
            {
                // Turning on event marks in the properties dialog adds the ChannelOverload row, so
                // the table grows to five rows; WaitRows waits for that before comparing.
                Fx.Properties(t, d => TestKit.Ctl<System.Windows.Forms.CheckBox>(d, "chkShowEventMarks").Checked = true);
                TestKit.WaitRows(t, 5);
                var reader = TestKit.Field<RecordingTriggerReaderEx>(t, "m_RecTrgReader");
                // The expected order comes from the reader's TimeMarkers list rather than a fixed
                // list, so this checks that the table follows the reader's order.
                Assert.Equal(reader.TimeMarkers.Select(m => m.Info), TestKit.Column(t, 6));
                Assert.Contains("ovl", TestKit.Column(t, 6));
            }, csv);
        }

        [Fact]
        public void MarkOutsideSweepLeavesSweepEmpty()
        {
            // The sample recording is read directly, with no table involved, to query sweeps on
            // its first channel and on its time marks.
            var rec = Perception.ILO.Engine.RmOpenRecordings.Read(Fx.Sample);
            IDataSrc u = rec.Channels[0];
            // At 1.5 s the channel has no sweep: the result is -1 and both times come back as NaN.
            Assert.Equal(-1, ActiveChannel.GetSweepNumberAndStartandEndTimes(1.5, u, out double s, out double e));
            Assert.True(double.IsNaN(s) && double.IsNaN(e));
            // 4.25 s falls into sweep 3, which spans 4.0 s to 5.0 s.
            Assert.Equal(3, ActiveChannel.GetSweepNumberAndStartandEndTimes(4.25, u, out s, out e));
            Assert.Equal(new[] { 4.0, 5.0 }, new[] { s, e });
            // The time-marks source gives -1 for the same instant.
            Assert.Equal(-1, ActiveChannel.GetSweepNumberAndStartandEndTimes(4.25, rec.TimeMarks, out s, out e));
        }

        [Fact]
        public void AutoDeltaSwitchesToHms()
        {
            Action<Preferences> auto = p => { p.DT_Format = DeltaTFormat.Auto; p.DT_Decimals = 1; };
            // At 59 s, Auto still prints plain seconds in F4, so DT_Decimals 1 is not applied
            // here.
            Assert.Equal(59.0.ToString("F4"), Delta(59, auto));
            // 3725.5 s is 1 h, 2 min and 5.5 s, printed as h:mm:ss with one decimal and the
            // current culture's decimal separator.
            Assert.Equal("1:02:05.5".Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), Delta(3725.5, auto));
            // With zero decimals, 61 s becomes 0:01:01: the hours field is kept and there is no
            // fraction.
            Assert.Equal("0:01:01", Delta(61, p => { p.DT_Format = DeltaTFormat.Auto; p.DT_Decimals = 0; }));
            // Scientific shows a four-decimal mantissa, for example 1.5000E+00.
            Assert.Equal(1.5.ToString("0.0000E+00"), Delta(1.5, p => p.DT_TrigSecondsFormat = TrigSecondsFormat.Scientific));
            // FloatingPoint uses G5.
            Assert.Equal(1.5.ToString("G5"), Delta(1.5, p => p.DT_TrigSecondsFormat = TrigSecondsFormat.FloatingPoint));
        }

        [Fact]
        public void NegativeDeltaHasMinusPrefix()
        {
            // The sign is a separate prefix followed by a space, applied to the magnitude: -90 s
            // gives '- 0:01:30'.
            Assert.Equal("- 0:01:30", Delta(-90, p => p.DT_Format = DeltaTFormat.InHoursMinutesSeconds));
            // With the preferences untouched, seconds are printed in F4 and keep their own minus
            // sign.
            Assert.Equal((-90.0).ToString("F4"), Delta(-90, p => { }));
            // -0.0015 s is shown scaled by 1000 with an m suffix, giving -1.5000m.
            Assert.Equal((-1.5).ToString("F4") + "m", Delta(-0.0015, p => { }));
        }

        [Fact]
        public void PreferencesXmlRoundTrip()
        {
            // Each property set here is read back after the reload, so a property dropped by
            // SaveToXml or LoadFromXml fails the test.
            var prefs = new Preferences
            {
                ShowEventMarks = true, TimemarkerDecimals = 6, LinkedDisplay1 = "Display 1", DT_Format = DeltaTFormat.Auto,
                DT_TrigSecondsFormat = TrigSecondsFormat.Scientific, DT_AutoThreshold = 120, FilterEnabled = true, FilterString = "A*;B?", ExtraDelay = 20,
            };
            prefs.TimemarkerTimeFormat = TrigTimeFormat.UTC;
            prefs.TimemarkerDateFormat = Perception.Common.DateFormat.Long;
            // The third constructor argument is optional; the second column below is built without
            // it.
            prefs.ExtraColumns.Add(new ExtraColumn("Volts", "U", "#.##k!Units"));
            prefs.ExtraColumns.Add(new ExtraColumn("Amps", "I"));
            var doc = new XmlDocument();
            doc.LoadXml("<Preferences />");
            // SaveToXml writes into the element it is given, here the document's root.
            Assert.True(prefs.SaveToXml(doc, doc.DocumentElement));

            var back = new Preferences();
            // A fresh Preferences loads from that same root element.
            Assert.True(back.LoadFromXml(doc.DocumentElement));
            Assert.Equal(TrigTimeFormat.UTC, back.TimemarkerTimeFormat);
            Assert.Equal(Perception.Common.DateFormat.Long, back.TimemarkerDateFormat);
            Assert.Equal(new object[] { true, 6, "Display 1", DeltaTFormat.Auto, TrigSecondsFormat.Scientific, 120, true, "A*;B?", 20 },
                new object[] { back.ShowEventMarks, back.TimemarkerDecimals, back.LinkedDisplay1, back.DT_Format, back.DT_TrigSecondsFormat, back.DT_AutoThreshold, back.FilterEnabled, back.FilterString, back.ExtraDelay });
            // ExtraColumns are compared by ToString, which joins the constructor arguments with
            // '~' and leaves out a format that was never given.
            Assert.Equal(new[] { "Volts~U~#.##k!Units", "Amps~I" }, back.ExtraColumns.Select(c => c.ToString()));
        }

        [Fact]
        public void NoLinkedDisplayIsHarmless()
        {
            Fx.Job((t, p) =>
            {
                // The first linked display names a display that is not open, and the second is
                // empty.
                t.LinkedDisplay1 = "Closed display";
                t.LinkedDisplay2 = "";
                // The double-click on row 1 must neither throw nor be blocked; the trigger time
                // 1.5 still reaches the pool variable.
                Fx.DoubleClick(t, 1);
                Assert.Equal(1.5, TestKit.Pool("TimeMarker.TriggerTableName.ActiveSweep.TiggerTime"));
            });
        }
    }
}

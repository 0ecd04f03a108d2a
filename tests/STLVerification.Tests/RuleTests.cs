/*
 * Checks single rules of the STL sheet, mostly private helpers of its pages called by reflection
 * through H, within the sheet that H.Sheet builds. Each test sets a few inputs directly, such as a
 * text box value, a private field, a cursor or a recent-file list, calls one method, and asserts
 * the output, text, Tag or message. GetAsymmetry needs no sheet and is called on its own.
 * NoLoadFailure and MarkerNeedsSelection check the failure paths: NaN fields, "-" text and the
 * dialogs or messages shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Perception.Controls;
using Perception.FormulaDatabase;
using Perception.Sheets.STLVerification;
using TimeView;
using Xunit;

namespace STLVerification.Tests
{
    public class RuleTests
    {
        [Fact]
        public void GetAsymmetry()
        {
            // With crests 100 and −80 the result is 25. Equal sizes give 0, and a zero first crest
            // also gives 0 instead of failing.
            Assert.Equal(25, Perception.Sheets.STLVerification.Tests.GetAsymmetry(100, -80), 9);
            Assert.Equal(0, Perception.Sheets.STLVerification.Tests.GetAsymmetry(100, -100), 9);
            Assert.Equal(0, Perception.Sheets.STLVerification.Tests.GetAsymmetry(0, -80), 9);
        }

        [Fact]
        public void PfBlocksNoOverlap()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.Call(page, "LoadFormulas");
                // The names are trimmed and blank ones dropped first, so only real formula names
                // are checked for duplicates. The loaded blocks must not reuse a name.
                var names = FormulaDB.Instance.Formulas.Select(f => f.Name.Trim()).Where(n => n.Length > 0).ToList();
                Assert.Equal(names.Count, names.Distinct().Count());
                Assert.Contains("I1_Energy", names);
                Assert.Contains("PowerFactor_timing", names);
                Assert.Contains("WPowerfactor", names);
            });
        }

        [Fact]
        public void PfCursorButtons()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                DCursors cursors = H.Get<PerceptionDisplay>(page, "PowerFactorDisplay").pDisplay.TimeDisplay.Cursors;
                var buttons = new[] { "FirstCrestCurrent", "SecondCrestCurrent", "LastVoltageZero", "SecondLastVoltageZero" };
                var boxes = new[] { "edtFirstCrestCurrent", "edtSecondCrestCurrent", "edtLastVoltageZero", "edtSecondLastVoltageZero" };
                for (int i = 0; i < buttons.Length; i++)
                    for (int c = 1; c <= 2; c++)
                    {
                        // This pair is skipped, so seven of the eight button and cursor pairs are
                        // tested.
                        if (i == 3 && c == 2) continue;
                        // The box gets 0.01·(i+1) + c, e.g. 1.01 for the first button on cursor 1.
                        // The button must move that cursor to exactly this value and make it
                        // active.
                        H.Call(page, "SetDoubleTotextBox", H.Get<TextBox>(page, boxes[i]), 0.01 * (i + 1) + c, 6, "s");
                        H.Click(page, "btn" + buttons[i] + "Cursor" + c + "_Click");
                        Assert.Equal(0.01 * (i + 1) + c, cursors[c].time);
                        Assert.Equal(c, cursors.ActiveIndex);
                    }
            });
        }

        [Fact]
        public void ClearOutputsTag()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                TextBox box = H.Get<TextBox>(page, "edtPowerfactor");
                // SetDoubleTotextBox fills the text and the Tag, and the clear must reset both.
                // The input box keeps its "50".
                H.Call(page, "SetDoubleTotextBox", box, 42.0, 6, "");
                TextBox input = H.Get<TextBox>(page, "txtBoxFrequencySymmetrical");
                H.Call(page, "ClearOutputValues");
                Assert.Equal("", box.Text);
                Assert.Null(box.Tag);
                Assert.Equal("50", input.Text);
            });
        }

        [Fact]
        public void MaskStripping()
        {
            H.Sheet((sheet, program) =>
            {
                var insp = H.Page<DataSourcesInspector>(sheet);
                Func<string, string, string> strip = (mask, name) =>
                {
                    // The private mask field is written directly, so GetDSDisplayName is tested
                    // without a refresh dialog.
                    typeof(DataSourcesInspector).GetField("m_strSelectionMask", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(insp, mask);
                    return (string)H.Call(insp, "GetDSDisplayName", name);
                };
                // A mask with or without a trailing dot strips "STL." alike. Names that do not
                // start with the mask are left as they are, and an empty mask strips nothing.
                Assert.Equal("TestResults.SignalEnd", strip("STL", "STL.TestResults.SignalEnd"));
                Assert.Equal("TestResults.SignalEnd", strip("STL.", "STL.TestResults.SignalEnd"));
                Assert.Equal("Formula.Speed", strip("STL", "Formula.Speed"));
                Assert.Equal("STL.X", strip("", "STL.X"));
            });
        }

        [Fact]
        public void RecentFilesMax17()
        {
            H.Sheet((sheet, program) =>
            {
                var prep = H.Get<PreparationsControl>(H.Page<RMSPage>(sheet), "preparationsControl1");
                string[] old = Enumerable.Range(1, 20).Select(i => "f" + i + ".csv").ToArray();
                // "F3.CSV" is saved in front of 20 older names. The list must keep 17 entries, put
                // the new name first and drop "f3.csv" as the same file in other case, so "f1.csv"
                // follows.
                H.Call(prep, "SaveProperieSettings", "F3.CSV", old);
                string[] list = Perception.Sheets.STLVerification.Properties.Settings.Default.LastUsedRMSFile.Split(';');
                Assert.Equal(17, list.Length);
                Assert.Equal("F3.CSV", list[0]);
                Assert.DoesNotContain("f3.csv", list);
                Assert.Equal("f1.csv", list[1]);
            });
        }

        [Fact]
        public void MarkerNeedsSelection()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Crests(sheet, "stl_sine_50Hz.csv");
                DTrace trace = H.Get<PerceptionDisplay>(page, "DisplayZENLELIXDemo").pDisplay.TimeDisplay.ActiveTrace;
                // No crest is selected, so SetTraceMarker must return false and add no marker. The
                // button reports "no crest selected" as a message.
                Assert.False((bool)H.Call(page, "SetTraceMarker", trace, DisplayModeType.enmModeAuto));
                Assert.Empty(trace.DisplayMarkers);
                H.Click(page, "btnSetTraceMarker_Click");
                Assert.Contains(H.Messages, m => m.Contains("no crest selected"));
            });
        }

        [Fact]
        public void NoLoadFailure()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<NoLoadPage>(sheet);
                PerceptionDisplay display = H.Get<PerceptionDisplay>(page, "NoLoadDisplay");
                H.Trace(display, "stl_contact_step.csv", "Contact");
                // With cursor 1 at 0.08 s, later than both steps that NoLoadSteps finds, the
                // calculation must show two "STL No Load" dialogs. It sets the close position to
                // NaN and its text box to "-".
                display.pDisplay.TimeDisplay.Cursors[1].time = 0.08;
                var shown = new System.Collections.Generic.List<string>();
                H.Modal(f => { shown.Add(f.Text); return DialogResult.OK; }, () => H.Click(page, "btnCalcNoLoadOpenClose_Click"));
                Assert.Equal(2, shown.Count);
                Assert.All(shown, c => Assert.Equal("STL No Load", c));
                Assert.True(double.IsNaN(H.Get<double>(page, "m_dClosePos")));
                Assert.Equal("-", H.Get<TextBox>(page, "edtNoLoadCloseTime").Text);
            });
        }
    }
}

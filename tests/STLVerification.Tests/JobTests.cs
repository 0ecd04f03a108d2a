/*
 * Runs each STL sheet page end to end through the Helpers class H, which builds the sheet in a
 * shown form, loads sample recordings into displays and presses private button handlers by
 * reflection. Each test takes one page through its normal order: load a trace, often run Init
 * formulas, move cursors, press the calculate button, then read private result fields or text
 * boxes. Message boxes are answered Yes by H.Sheet and collected in H.Messages. Dialogs are
 * answered by H.Modal or H.Yes, and any modal form left open too long is cancelled by the H.Sheet
 * watchdog, so a missing answer fails the test instead of hanging it. The formula database and the
 * data pool are reached through FormulaDB.Instance and new DataManager(), and results are read
 * back from there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Components;
using Perception.Controls;
using Perception.FormulaDatabase;
using Perception.Sheets.STLVerification;
using Perception.Tests;
using TimeView;
using Xunit;

namespace STLVerification.Tests
{
    public class JobTests
    {
        [Fact]
        public void Pages13()
        {
            H.Sheet((sheet, program) =>
            {
                ToolStripItem[] tools = sheet.GetDynamicToolBar();
                // The sheet's toolbar is expected to hold one button for each of the 13 entry
                // pages.
                Assert.Equal(13, tools.Length);
                // Every page slot in m_Entry_Forms must be filled once Initialize has run.
                var pages = H.Get<BaseEntry[]>(sheet, "m_Entry_Forms");
                Assert.All(pages, p => Assert.NotNull(p));
                foreach (ToolStripItem t in tools)
                {
                    t.PerformClick();
                    // A toolbar click must select its page and deselect all the others; each
                    // item's Tag holds the index of its page in m_Entry_Forms.
                    Assert.Single(pages, p => p.Selected);
                    Assert.True(pages[(int)t.Tag].Selected);
                }
                // The left menu buttons use the same indices, so button 6 must select page 6.
                H.Get<Button[]>(sheet, "m_aMenuButtons")[6].PerformClick();
                Assert.True(pages[6].Selected);
                var about = new List<string>();
                // The About menu item must open exactly one modal form, of type AboutBox; any
                // other dialog would show up in the list.
                H.Modal(f => { about.Add(f.GetType().Name); return DialogResult.OK; }, () => sheet.GetDynamicMenu().Single(i => i.Text == "&About").PerformClick());
                Assert.Equal(new[] { "AboutBox" }, about);
            });
        }

        [Fact]
        public void OpenRecording()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<RMSPage>(sheet);
                string file = TestKit.Sample("stl_sine_50Hz.csv");
                // The opener dialogs are filled by OpenWithDialogs: the file name is typed and
                // Open pressed, then trace 0 is picked. This is the same path a user takes, unlike
                // H.Trace, which calls the pool directly.
                H.OpenWithDialogs(H.Get<PreparationsControl>(page, "preparationsControl1"), file, 0);
                Display d = H.Get<PerceptionDisplay>(page, "RMSDisplay").pDisplay;
                // Page 1, pane 1 must hold exactly the one trace that was picked, and it must come
                // from channel "I".
                Assert.Single(d.TimeDisplay.CtlLayout.Pages[1].Panes[1].Traces);
                Assert.Equal("I", d.TimeDisplay.ActiveTrace.TraceProp.DataSourceName);
                // A ";" is added to both sides so that the file must match the whole first entry
                // of the saved recent list. With file "a.csv", a first entry "a.csv2" gives
                // "a.csv2;…", which does not start with "a.csv;".
                Assert.StartsWith(file + ";", Perception.Sheets.STLVerification.Properties.Settings.Default.LastUsedRMSFile + ";");
            });
        }

        [Fact]
        public void RmsSine()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<RMSPage>(sheet);
                H.Trace(H.Get<PerceptionDisplay>(page, "RMSDisplay"), "stl_sine_50Hz.csv", "I");
                H.Get<PreparationsControl>(page, "preparationsControl1").ActiveTraceName = "I";
                // Init formulas may ask questions or show notes; H.Yes answers every one with Yes
                // or OK.
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                Formulas f = FormulaDB.Instance.Formulas;
                // Init must write the formulas at fixed slots: 6 is the input "Signal" and 31 is
                // "TransientTrueRMS".
                Assert.Equal("Signal", f[6].Name);
                Assert.Equal("TransientTrueRMS", f[31].Name);
                Display d = H.Get<PerceptionDisplay>(page, "RMSDisplay").pDisplay;
                // Cursor 1 is set to 0.05 s before calculating, so the 3-crest and true RMS
                // results on both sides are computed around that time.
                d.TimeDisplay.Cursors[1].time = 0.05;
                H.Yes(() => H.Click(page, "btnCalc3CrestRMS_Click"));
                H.Yes(() => H.Click(page, "btnCalcTrueRMS_Click"));
                // A sine of crest 100 has RMS 100/√2 ≈ 70.71. Precision 1 means that each result
                // must round to 70.7.
                double a = 100 / Math.Sqrt(2);
                Assert.Equal(a, H.Get<double>(page, "m_dNext3CrestRMS"), 1);
                Assert.Equal(a, H.Get<double>(page, "m_dPrev3CrestRMS"), 1);
                Assert.Equal(a, H.Get<double>(page, "m_dNextTrueRMS"), 1);
                Assert.Equal(a, H.Get<double>(page, "m_dPrevTrueRMS"), 1);
                // The text box shows the value with its unit, and for a current trace the text
                // ends in "A".
                Assert.EndsWith("A", H.Get<TextBox>(page, "edtNext3CrestRMS").Text);
            });
        }

        [Fact]
        public void TrvOutputs()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<TRVPage>(sheet);
                Display d = H.Get<PerceptionDisplay>(page, "TRVDisplay").pDisplay;
                H.Trace(H.Get<PerceptionDisplay>(page, "TRVDisplay"), "stl_trv.csv", "Urec");
                // The signal start button moves cursor 1 to where the signal starts, at 1 ms in
                // this sample.
                H.Yes(() => H.Click(page, "btnSignalStart_Click"));
                Assert.Equal(0.001, d.TimeDisplay.Cursors[1].time, 4);
                H.Yes(() => H.Click(page, "btnCalcTRV2_Click"));
                H.Yes(() => H.Click(page, "btnCalcTRV4_Click"));
                // The expected crest is 1e5·(1 + e^−0.5) ≈ 160,653. The TRV2 and TRV4 methods must
                // both find it within ±1000.
                double peak = 1e5 * (1 + Math.Exp(-0.5));
                Assert.Equal(peak, H.Get<double>(page, "m_TRV2_dUc"), 1000.0);
                Assert.Equal(peak, H.Get<double>(page, "m_TRV4_dUc"), 1000.0);
                Assert.Equal(0.0015, H.Get<double>(page, "m_TRV2_dtc"), 4);
                double t1 = H.Get<double>(page, "m_TRV4_dt1"), t2 = H.Get<double>(page, "m_TRV4_dt2");
                // The TRV4 times must be positive and in order, and TRV2's t3 must be positive. On
                // failure the message prints t1 and t2.
                Assert.True(t1 > 0 && t1 < t2 && H.Get<double>(page, "m_TRV2_dt3") > 0, t1 + " " + t2);
                // This copies the TRV2 tc time (1.5 ms) to cursor 2.
                H.Click(page, "btnTRV2tcCur2_Click");
                Assert.Equal(0.0015, d.TimeDisplay.Cursors[2].time, 4);
            });
        }

        [Fact]
        public void NoLoadSteps()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<NoLoadPage>(sheet);
                H.Trace(H.Get<PerceptionDisplay>(page, "NoLoadDisplay"), "stl_contact_step.csv", "Contact");
                // Both contact steps are found in one call: closing at 0.02 s and opening at 0.06
                // s, to three decimals.
                H.Yes(() => H.Click(page, "btnCalcNoLoadOpenClose_Click"));
                Assert.Equal(0.02, H.Get<double>(page, "m_dClosePos"), 3);
                Assert.Equal(0.06, H.Get<double>(page, "m_dOpenPos"), 3);
                Assert.Equal(5, H.Get<double>(page, "m_dClose50Percent"));
                H.Click(page, "btnNoLoadOpen_Click");
                // The open button must put cursor 2 exactly on the stored open position, with no
                // rounding.
                Assert.Equal(H.Get<double>(page, "m_dOpenPos"), H.Get<PerceptionDisplay>(page, "NoLoadDisplay").pDisplay.TimeDisplay.Cursors[2].time);
            });
        }

        [Fact]
        public void PfTableNames()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                // Before it is changed, the two-trace dialog must pre-set voltage then current ("U
                // / I"). OpenPf then picks current first and voltage second.
                Assert.Equal("U / I", H.OpenPf(page, "stl_pf_60deg.csv"));
                Display d = H.Get<PerceptionDisplay>(page, "PowerFactorDisplay").pDisplay;
                // Current and voltage go to separate panes, so page 1 must hold two panes.
                Assert.Equal(2, d.TimeDisplay.CtlLayout.Pages[1].Panes.Count);
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                IUserTable table = H.Get<Table>(page, "PowerFactorTable").UserTable;
                var names = new HashSet<string>(FormulaDB.Instance.Formulas.Select(f => f.Name));
                // Only columns 1 and 5, rows 1 to 11, of the power factor table are checked.
                foreach (int c in new[] { 1, 5 })
                    for (int r = 1; r <= 11; r++)
                    {
                        string text = table.Columns[c].Cells[r].OriginalText;
                        // Each cell loses its first 9 and last 6 characters. What remains must be
                        // the name of a formula that Init formulas wrote into the database.
                        Assert.Contains(text.Substring(9, text.Length - 15), names);
                    }
            });
        }

        [Fact]
        public void PfInitTwice_KeepsInput()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.OpenPf(page, "stl_pf_60deg.csv");
                // U starts away from zero, so with U active Init formulas makes the offset-free Formula.I1.
                H.Call(page, "SetActiveTrace", "U");
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                // After the first init, the current selector must point at the new formula output
                // and no longer at the raw channel.
                Assert.Equal("Formula.I1", H.Get<Perception.NavigatorTrees.DataSourceSelector>(page, "dssCurrent").DataSourceName);
                H.Call(page, "SetActiveTrace", "U");
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                // The second init takes the input signal again, not Formula.I1 itself.
                Assert.Equal("I1_InpSignal", FormulaDB.Instance.Formulas[2].Name);
                Assert.Equal("I", FormulaDB.Instance.Formulas[2].Expression);
            });
        }

        [Fact]
        public void PfSym60Deg()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.OpenPf(page, "stl_pf_60deg.csv");
                // The crest position check fills the start of calculations (0.04 s here). The
                // power factor calculation then starts from it.
                H.Click(page, "btnCrestPosCheck_Click");
                // H.Box reads the text box's Tag when it has one, else its text, so the full value
                // is compared and not the rounded display.
                Assert.Equal(0.04, H.Box(page, "edtStartofCalculations"), 3);
                H.Click(page, "btnStartPowerfactorCalc_Click");
                Assert.Equal(0.04, H.Box(page, "edtStartofCurrent"), 3);
                // A 60° phase shift gives a power factor of cos 60° = 0.5, shown as 50 %.
                Assert.Equal(60, H.Box(page, "edtAveragePhaseShift"), 0);
                Assert.Equal(50, H.Box(page, "edtPowerfactor"), 0);
                Assert.Equal(50, H.Box(page, "edtMainsFreq"), 1);
                // Precision 0 means the result must round to 71, the same as 100/√2 ≈ 70.71.
                Assert.Equal(100 / Math.Sqrt(2), H.Box(page, "txtITrueRMS"), 0);
                // A symmetric sine must give zero asymmetry.
                Assert.Equal(0, H.Box(page, "edtAsymmetry"), 0);
                H.Click(page, "button1_Click");
                // Only the size of the first crest is checked, because its sign depends on the
                // half-wave it falls in.
                Assert.Equal(100, Math.Abs(H.Box(page, "edtFirstCrestCurrentValue")), 0);
            });
        }

        [Fact]
        public void PfAsymXR()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<PowerFactorPage>(sheet);
                H.OpenPf(page, "stl_asym_xr10.csv");
                H.Click(page, "btnCalculateAsymmetricalPowerFactor_Click");
                // With X/R = 10 the ideal is 100·cos(atan 10) ≈ 9.95 %. The ±0.3 range (9.65 to
                // 10.25) takes in the 9.80 % of the fit.
                double ideal = 100 * Math.Cos(Math.Atan(10)); // the crest envelope fit gives 9.80 %
                Assert.InRange(H.Box(page, "txtAsymmetricalPowerfactorDecimals"), ideal - 0.3, ideal + 0.3);
                Display d = H.Get<PerceptionDisplay>(page, "PowerFactorDisplay").pDisplay;
                H.Get<CheckBox>(page, "chkShowEnvelopes").Checked = true;
                // Turning on the envelopes adds two traces to the current pane, and "I" must stay
                // the active trace. Turning them off must leave only the current trace.
                Assert.Equal(3, d.TimeDisplay.CtlLayout.Pages[1].Panes[1].Traces.Count);
                Assert.Equal("I", d.TimeDisplay.ActiveTrace.Name);
                H.Get<CheckBox>(page, "chkShowEnvelopes").Checked = false;
                Assert.Single(d.TimeDisplay.CtlLayout.Pages[1].Panes[1].Traces);
            });
        }

        [Fact]
        public void CrestsNoStale()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<ZENLELIXDemoPage>(sheet);
                H.Trace(H.Get<PerceptionDisplay>(page, "DisplayZENLELIXDemo"), "stl_sine_50Hz.csv", "I");
                H.Get<PreparationsControl>(page, "preparationsControl1").ActiveTraceName = "I";
                H.Yes(() => H.Click(page, "btnInitFormulas_Click"));
                // Init formulas must have put Next3CrestDCVal at slot 24 before crests are
                // detected.
                Assert.Equal("Next3CrestDCVal", FormulaDB.Instance.Formulas[24].Name);
                // Crests is run twice on the same page: first the sine sample with 10 crests, then
                // the 60° sample with 8.
                H.Crests(sheet, "stl_sine_50Hz.csv");
                Assert.Equal(10, H.Get<ListBox>(page, "listBox1").Items.Count);
                H.Crests(sheet, "stl_pf_60deg.csv");
                Assert.Equal(8, H.Get<ListBox>(page, "listBox1").Items.Count);
                // The pool must hold only 8 crest positions after the second run. Entries 9 and 10
                // from the first run would make the count 10.
                new DataManager().PoolEntries.GetNames("STL.TestResults.Crests.*.Pos", PoolEntryType.All, out Array names);
                Assert.Equal(8, names.Length);
                Display d = H.Get<PerceptionDisplay>(page, "DisplayZENLELIXDemo").pDisplay;
                // With the check box on, selecting list item 2 moves cursor 1 to that crest's
                // time.
                H.Get<CheckBox>(page, "chkSetCursorToSelectedCrest").Checked = true;
                H.Get<ListBox>(page, "listBox1").SelectedIndex = 2;
                Assert.Equal(0.06833, d.TimeDisplay.Cursors[1].time, 3);
                // One marker is set for the selected crest, and clear all must remove it again.
                H.Click(page, "btnSetTraceMarker_Click");
                Assert.Single(d.TimeDisplay.ActiveTrace.DisplayMarkers);
                H.Click(page, "btnClearAllMarkers_Click");
                Assert.Empty(d.TimeDisplay.ActiveTrace.DisplayMarkers);
            });
        }

        [Fact]
        public void InspectorUnitOnce()
        {
            H.Sheet((sheet, program) =>
            {
                H.Crests(sheet, "stl_sine_50Hz.csv");
                var insp = H.Page<DataSourcesInspector>(sheet);
                var box = H.Get<DataPoolTextBox>(insp, "dataPoolTextBox1");
                // The "STL" mask is stripped from the pool names, so the inspector lists and
                // selects the short name.
                H.Inspect(insp, "STL", "TestResults.Crests.01.Pos");
                var items = H.Get<ComboBox>(insp, "cbxSelectedDataSource").Items.Cast<string>().ToList();
                // The source list must already be in sorted order.
                Assert.Equal(items.OrderBy(x => x).ToList(), items);
                // The pool text box shows 5 ms as "5ms", with the unit written once.
                Assert.Equal("5ms", box.Text);
                ((Perception.UserVariables.NumericalDataSource)new DataManager().PoolEntries["STL.TestResults.Crests.01.Pos"].DataSource).Value = 0.006;
                Assert.Equal("6ms", box.Text);
                H.Click(insp, "btnAddToHistory_Click");
                // Adding to history must create exactly one HistoryItem, which holds the value at
                // that moment.
                HistoryItem item = TestKit.All(insp).OfType<HistoryItem>().Single();
                Assert.Equal("6ms", item.lblValue.Text);
            });
        }

        [Fact]
        public void InspectorCursorMarkers()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Crests(sheet, "stl_sine_50Hz.csv");
                // Toolbar item 9 is clicked before the display is selected.
                sheet.GetDynamicToolBar()[9].PerformClick();
                Display d = H.Get<PerceptionDisplay>(page, "DisplayZENLELIXDemo").pDisplay;
                d.Select();
                Application.DoEvents();
                // The inspector's cursor and marker buttons act on the ComponentManager's active
                // display, so selecting the display must make it active.
                Assert.Same(d, program.ComponentManager.ActiveDisplay);
                var insp = H.Page<DataSourcesInspector>(sheet);
                H.Inspect(insp, "STL", "TestResults.Crests.01.Pos");
                Assert.True(H.Get<Button>(insp, "btnSetCursor1").Enabled);
                H.Click(insp, "btnSetCursor1_Click");
                // The first crest of the sine sample is at 5 ms, and the button places cursor 1
                // there.
                Assert.Equal(0.005, d.TimeDisplay.Cursors[1].time, 6);
                H.Click(insp, "btnAddTraceMarker_Click");
                // The live label's placeholder is evaluated by the display.
                Assert.Equal("TestResults.Crests.01.Pos" + Environment.NewLine + "5.000000m s", d.TimeDisplay.ActiveTrace.DisplayMarkers[1].Text);
                // A clicked history item, not the live value, goes to the cursor.
                H.Click(insp, "btnLessMore_Click");
                // A history item is added while crest 01 is selected. The selection then moves to
                // crest 02, so a later cursor move can only come from the history item.
                H.Click(insp, "btnAddToHistory_Click");
                H.Get<ComboBox>(insp, "cbxSelectedDataSource").SelectedItem = "TestResults.Crests.02.Pos";
                // This raises the history label's click. Its 5 ms value must then take the place
                // of crest 02's value for the next cursor button.
                H.Call(TestKit.All(insp).OfType<HistoryItem>().Single().lblValue, "OnClick", EventArgs.Empty);
                H.Click(insp, "btnSetCursor2_Click");
                Assert.Equal(0.005, d.TimeDisplay.Cursors[2].time, 6);
                H.Click(insp, "btnAddTraceMarker_Click");
                H.Click(insp, "btnSetMarker_Click");
                // The two trace markers and the one from btnSetMarker make 3, and marker 2 sits at
                // the 5 ms history value.
                Assert.Equal(3, d.TimeDisplay.ActiveTrace.DisplayMarkers.Count);
                Assert.Equal(0.005, d.TimeDisplay.ActiveTrace.DisplayMarkers[2].Time, 6);
                // Clear last added removes one marker, leaving 2. Clear markers removes the rest.
                H.Click(insp, "btnClearLastAddedMarker_Click");
                Assert.Equal(2, d.TimeDisplay.ActiveTrace.DisplayMarkers.Count);
                H.Click(insp, "btnClearMarkers_Click");
                Assert.Empty(d.TimeDisplay.ActiveTrace.DisplayMarkers);
            });
        }

        [Fact]
        public void ExportText()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Crests(sheet, "stl_pf_60deg.csv");
                string file = Path.Combine(Path.GetTempPath(), "stl_crests_test.txt");
                // The old output is deleted first, so the lines read back come only from this
                // export.
                File.Delete(file);
                H.Modal(f =>
                {
                    // The file name goes into the save dialog's empty combo box and Save is
                    // pressed. None is returned because the button click closes the dialog itself.
                    TestKit.All(f).First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = file;
                    TestKit.All(f).OfType<Button>().First(b => b.Text.Contains("Save")).PerformClick();
                    return DialogResult.None;
                }, () => H.Click(page, "btnExportToTextFile_Click"));
                string[] lines = File.ReadAllLines(file);
                // The 60° sample gives 8 crests, so the file has one line per crest with 6
                // tab-separated fields each. The fourth field of the last line is empty.
                Assert.Equal(8, lines.Length);
                Assert.All(lines, l => Assert.Equal(6, l.Split('\t').Length));
                Assert.Equal("", lines[7].Split('\t')[3]);
            });
        }

        [Fact]
        public void SpreadsheetFailsFast()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Crests(sheet, "stl_pf_60deg.csv");
                var watch = System.Diagnostics.Stopwatch.StartNew();
                H.Click(page, "button2_Click");
                // The spreadsheet export must give up within 5 s, before the H.Sheet watchdog
                // (about 3.5 s per unanswered modal) would show in H.Messages. It must report "not
                // exported" and restore the default cursor.
                Assert.True(watch.ElapsedMilliseconds < 5000);
                Assert.Contains(H.Messages, m => m.Contains("not exported"));
                Assert.Equal(Cursors.Default, page.Cursor);
            });
        }

        [Fact]
        public void StlInfoCopy()
        {
            H.Sheet((sheet, program) =>
            {
                var page = H.Page<STLFunctionInfoPage>(sheet);
                var cbx = H.Get<ComboBox>(page, "cbxFunctions");
                Assert.True(cbx.Items.Count > 30);
                // All listed functions must carry "STL" in their name, and there must be more than
                // 30 of them.
                Assert.All(cbx.Items.Cast<string>(), n => Assert.Contains("STL", n));
                cbx.SelectedItem = "STLNextTrueRMS";
                Assert.Equal("STLNextTrueRMS( Waveform: Signal, Number: Frequency, Number: Start, Number: End)", H.Get<Label>(page, "lblFunctionSignature").Text);
                H.Click(page, "btnCopyToCliboard_Click");
                // The copy button puts every function name on the clipboard, one per line, in list
                // order.
                Assert.Equal(cbx.Items.Cast<string>(), Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
            });
        }

        [Fact]
        public void TextPages()
        {
            H.Sheet((sheet, program) =>
            {
                var pages = H.Get<BaseEntry[]>(sheet, "m_Entry_Forms").OfType<TextPage>().ToList();
                // Seven of the pages are TextPages. Each must show text except FormulaSearchPage.
                Assert.Equal(7, pages.Count);
                var infos = new List<string>();
                foreach (TextPage p in pages)
                {
                    RichTextBox text = H.Get<RichTextBox>(p, "richTextBox1");
                    Assert.True(text.Text.Length > 0 || p is FormulaSearchPage, p.Name);
                    // btnInfo_Click is called for every button on each page, with that button as
                    // sender. Each opened InfoRTFForm is recorded as its caption plus ":" plus its
                    // rich text.
                    H.Modal(f => { infos.Add(((InfoRTFForm)f).Text + ":" + TestKit.All(f).OfType<RichTextBox>().Single().Text); return DialogResult.OK; },
                        () => { foreach (Button b in TestKit.All(p).OfType<Button>()) H.Call(p, "btnInfo_Click", b, EventArgs.Empty); });
                }
                // Eight info forms open across the seven pages, and each one must have non-empty
                // text after the first colon.
                Assert.Equal(8, infos.Count);
                Assert.All(infos, i => Assert.True(i.Split(':')[1].Length > 0, i));
                Assert.NotNull(H.Get<PictureBox>(H.Page<STCPage>(sheet), "pictureBox1").Image);
            });
        }

        [Fact]
        public void WorkbenchRoundTrip()
        {
            H.Sheet((sheet, program) =>
            {
                // The context is marked as a file and carries a workbench file name.
                var context = new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.File, "x.vwb");
                var info = new System.Runtime.Serialization.SerializationInfo(typeof(STLSheet), new System.Runtime.Serialization.FormatterConverter());
                sheet.GetObjectData(info, context);
                // The non-public (info, context) constructor is called directly with the data just
                // written. It builds the copy the same way a deserialized workbench would be
                // built.
                var copy = (STLSheet)Activator.CreateInstance(typeof(STLSheet), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { info, context }, null);
                program.SheetManager.Add(copy);
                // The restored copy must go through the same Initialize and PostLoad order as a
                // loaded sheet. It must end up with all 13 tools and pages.
                Assert.Equal(Perception.Sheets.InitializeState.Success, copy.Initialize(program));
                copy.PostLoad();
                Assert.Equal(13, copy.GetDynamicToolBar().Length);
                Assert.All(H.Get<BaseEntry[]>(copy, "m_Entry_Forms"), p => Assert.NotNull(p));
                // The copy is not placed in a form, so it is disposed here by hand.
                copy.Dispose();
            });
        }
    }
}

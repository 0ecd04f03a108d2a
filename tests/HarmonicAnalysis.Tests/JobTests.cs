// One test per job of the harmonic analysis sheet, driven as Host.exe drives it.
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Components;
using Perception.Interfaces;
using Perception.RPC_Callback;
using Perception.Tests;
using Perception.ZENLELIX.HarmonicAnalysis;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Perception.ZENLELIX.XYDisplay;
using Xunit;

namespace Perception.HarmonicAnalysis.Tests
{
    /// <summary>
    /// Drives each job of the harmonic analysis sheet the way the host does and checks what it
    /// publishes. Most tests run inside Fx.Sheet, which resets the settings, loads the 50 Hz sample
    /// into a fresh program, shows the sheet and, given UI, runs the Configure Wizard on U1 and I1
    /// before the job. Tests click menu buttons by name, answer modal dialogs from a timer, press
    /// the mouse on the display or call the RPC and script entry points. They then read the results
    /// back from the data pool, named Harmonic.&lt;trace or Active&gt;.&lt;group&gt;.&lt;item&gt;.
    /// The expected windows assume cursor 1 starts at 0.1 s and one 50 Hz cycle lasts 0.02 s.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Pool prefix of every value the analyser publishes; Fx.Window and the assertions append
        /// trace, group and item to it.
        /// </summary>
        private const string H = "Harmonic.";
        /// <summary>
        /// Traces handed to Fx.Sheet for the Configure Wizard; U1 comes first, and the tests expect
        /// it to become the active trace.
        /// </summary>
        private static readonly string[] UI = { "U1", "I1" };

        [Fact]
        public void ConfigureWizard_Publishes()
        {
            // The expectations describe U1 as 1 V DC plus 10 V at 50 Hz and 2 V at 150 Hz, and I1
            // as a 5 A fundamental with a 0.5 A fifth harmonic.
            Fx.Sheet((s, p) =>
            {
                // The wizard leaves cursor 1 at exactly 0.1 s, the middle of the 0.2 s span that
                // Fx.MouseAt maps onto the display width.
                Fx.Near(0.1, Fx.Cursor1(s).time, 1e-9, "cursor");
                Fx.Near(50, Fx.Pool(H + "U1.Frequency.F01"), 0.05, "F01");
                Fx.Near(10, Fx.Pool(H + "U1.Value.Peak.AB01"), 0.05, "AB01");
                Fx.Near(2, Fx.Pool(H + "U1.Value.Peak.AB03"), 0.02, "AB03");
                // Percentages are relative to the fundamental: AB03 / AB01 = 2 / 10 = 20 %.
                Fx.Near(20, Fx.Pool(H + "U1.Value.Percentage.AB03"), 0.2, "%03");
                Fx.Near(1, Fx.Pool(H + "U1.Period.DC"), 0.01, "DC");
                // The third is the only harmonic, so THC and THD both come to that same 20 %.
                Fx.Near(20, Fx.Pool(H + "U1.Period.THC"), 0.2, "THC");
                Fx.Near(20, Fx.Pool(H + "U1.Period.THD"), 0.2, "THD");
                Fx.Near(5, Fx.Pool(H + "I1.Value.Peak.AB01"), 0.05, "I1 AB01");
                Fx.Near(0.5, Fx.Pool(H + "I1.Value.Peak.AB05"), 0.01, "I1 AB05");
                Assert.Equal("U1", Fx.PoolText(H + "Active.TraceName"));
            }, UI);
        }

        [Fact]
        public void ReCalculate_OnePeriod()
        {
            Fx.Sheet((s, p) =>
            {
                // Removing t1 first means the window checked below must have been republished by
                // the click; if nothing were published, Fx.Pool gives NaN and the width check
                // fails.
                new DataManager().PoolEntries.Remove(H + "U1.Period.t1");
                Fx.Click(s, "btnReCalculate");
                double[] w = Fx.Window("U1");
                // One 50 Hz cycle is 0.02 s, and the window must still contain the cursor at 0.1
                // s.
                Fx.Near(0.02, w[1] - w[0], 1e-4, "t2 - t1");
                Assert.True(w[0] <= 0.1 && 0.1 <= w[1]);
                // Each trace gets four spectra: peak and RMS, each over frequency (_F) and over
                // harmonic order (_O).
                foreach (string t in UI)
                    foreach (string wave in new[] { "Peak.PeakSpectrum_F", "RMS.RMSSpectrum_F", "Peak.PeakSpectrum_O", "RMS.RMSSpectrum_O" })
                        Assert.NotNull(new DataManager().PoolEntries[H + t + ".Value." + wave].DataSource);
            }, UI);
        }

        [Fact]
        public void NCycles_Window()
        {
            // UI is not passed, so Fx.Sheet skips the wizard and this three-cycle Configure is the
            // only configuration.
            Fx.Sheet((s, p) =>
            {
                Fx.Configure(s, UI, 10, 3);
                double[] w = Fx.Window("I1");
                // Three cycles widen the window to 3 × 0.02 = 0.06 s, while F01 stays at 50 Hz.
                Fx.Near(0.06, w[1] - w[0], 1e-4, "3 cycles");
                Fx.Near(50, Fx.Pool(H + "I1.Frequency.F01"), 0.05, "F01");
            });
        }

        [Fact]
        public void CycleSignal_Window()
        {
            Fx.Sheet((s, p) =>
            {
                // Without a cycle signal, U1 and I1 each place their window by their own waveform,
                // so their t1 differ.
                double[] u = Fx.Window("U1");
                Assert.NotEqual(u[0], Fx.Window("I1")[0]);
                Fx.Configure(s, UI, 10, 1, "U1");
                // With U1 as cycle signal, I1 takes U1's earlier window exactly, both t1 and t2.
                Assert.Equal(u, Fx.Window("I1"));
                Assert.True(double.IsNaN(Fx.Window("U1")[0]), "the cycle signal itself is not analysed");
                Fx.Configure(s, UI, 10, 1, "");
                Assert.NotEqual(u[0], Fx.Window("I1")[0]);
            }, UI);
        }

        [Fact]
        public void CursorMove_Recalculates()
        {
            Fx.Sheet((s, p) =>
            {
                // Presses without releasing at x = round(0.05 / 0.2 × (width − 1)), a quarter of
                // the way across, as during a drag of cursor 1.
                Fx.MouseAt(s, 0.05, false);
                // Right after the press the window is still the cycle around 0.1 s, which cannot
                // start before 0.08.
                Assert.True(Fx.Window("U1")[0] > 0.08, "not before the debounce");
                // Pumps messages for up to 3 s until the delayed recalculation moves the window to
                // the cycle around 0.05, which ends by 0.07.
                Assert.True(Sta.PumpUntil(() => Fx.Window("U1")[1] < 0.07, 3000), "after the debounce");
                // Releasing the mouse at 0.15 recalculates at once; the window is read without
                // pumping.
                Fx.MouseAt(s, 0.15);
                double[] w = Fx.Window("U1");
                Assert.True(w[0] <= 0.15 && 0.15 <= w[1], "at the end of the move");
            }, UI);
        }

        [Fact]
        public void Block_SkipsUnforced()
        {
            Fx.Sheet((s, p) =>
            {
                Fx.Click(s, "btnBlockAutoCalculate");
                Assert.True(HarmonicAnalyserManager.Instance.BlockAutoCalculate);
                Fx.MouseAt(s, 0.05);
                // Even after 700 ms of pumping, the mouse move has left the window on the cycle
                // around 0.1.
                Sta.Pump(700);
                Assert.True(Fx.Window("U1")[0] > 0.08, "blocked");
                // Re-calculate is a forced run, so it ignores the block and moves the window to
                // the cycle around 0.05.
                Fx.Click(s, "btnReCalculate");
                Assert.True(Fx.Window("U1")[1] < 0.07, "forced");
            }, UI);
        }

        [Fact]
        public void ActiveTrace_Switches()
        {
            Fx.Sheet((s, p) =>
            {
                Display d = Fx.Display(s);
                int paneTop = d.Height / 2;
                // Presses 8 px below the display's vertical middle, 10 px from the left edge; the
                // assertions expect this to select I1.
                var e = new MouseEventArgs(MouseButtons.Left, 1, 10, paneTop + 8, 0);
                TestKit.Call(d, "OnMouseDown", e);
                Assert.Equal("I1", d.TimeDisplay.ActiveTrace.TraceProp.DataSourceName);
                Assert.Equal("I1", Fx.PoolText(H + "Active.TraceName"));
                // Switching the active trace republishes Active.* from I1, so AB01 becomes I1's 5
                // A.
                Fx.Near(5, Fx.Pool(H + "Active.Value.Peak.AB01"), 0.05, "Active AB01");
                var graph = TestKit.Field<XYDisplayContainer>(s, "xyDisplayContainer1");
                // Colours are compared as ARGB because Color equality also compares names; the
                // spectrum graph must take the active trace's display colour.
                Assert.Equal(Perception.UserKeys.DisplayHelper.GetTraceColor(d.TimeDisplay.ActiveTrace).ToArgb(), graph.TraceColor.ToArgb());
            }, UI);
        }

        [Fact]
        public void Properties_Reconfigure()
        {
            Fx.Sheet((s, p) =>
            {
                TestKit.Modal<PropertiesForm>(d =>
                {
                    d.nupHarmonics.Value = 20;
                    // Order on the x axis, RMS amplitudes and phase published in degrees.
                    d.radioOrder.Checked = true;
                    d.radioRMS.Checked = true;
                    d.chkPublishFiDegrees.Checked = true;
                    Fx.Ok(d);
                }, () => Fx.Click(s, "btnSettingsparams"));
                // The auto-configured table has ten rows besides one per harmonic: 20 harmonics
                // give 30 rows, as 10 give 20 and 12 give 22 elsewhere.
                Assert.Equal(30, TestKit.Field<Table>(s, "table1").TableRowCount);
                var graph = TestKit.Field<XYDisplayContainer>(s, "xyDisplayContainer1");
                Assert.Equal("Order", graph.XAxisTimeLabel);
                Assert.Equal(H + "Active.Value.RMS.RMSSpectrum_O", graph.YDataSourceName);
                // Only the degree phase is published; the radian entry is missing, so Fx.Pool
                // gives NaN.
                Assert.InRange(Fx.Pool(H + "U1.Value.Peak.φd_01"), -180, 0);
                Assert.True(double.IsNaN(Fx.Pool(H + "U1.Value.Peak.φr_01")));
                Assert.False(double.IsNaN(Fx.Pool(H + "U1.Frequency.F20")));
                // Reload reads the persisted settings, so the dialog must have saved them;
                // choosing order and RMS stores false in both flags.
                Settings.Default.Reload();
                Assert.Equal(20, Settings.Default.NumberOfHarmonics);
                Assert.False(Settings.Default.Freq_or_Order_XAxis);
                Assert.False(Settings.Default.Peak_or_RMS);
            }, UI);
        }

        [Fact]
        public void AutoConfigTable_Layout()
        {
            Fx.Sheet((s, p) =>
            {
                Table t = TestKit.Field<Table>(s, "table1");
                Assert.Equal(20, t.TableRowCount);
                Assert.Equal(4, t.TableColumnCount);
                // Cells are indexed column first, then row.
                Func<int, int, ICell> cell = (c, r) => t.UserTable.Columns[c].Cells[r];
                Assert.Equal("Trace", cell(1, 1).OriginalText);
                // OriginalText holds the pool expression with its format; ParsedText, checked
                // below, holds the text it evaluates to.
                Assert.Equal("{Harmonic.Active.TraceName!Value,####.}", cell(2, 1).OriginalText);
                // Row 8 is t2, row 10 the column headings and rows 11 to 20 the harmonics 1 to 10,
                // so AB03 sits in row 13 and F10 in row 20.
                Assert.Equal("t2", cell(1, 8).OriginalText);
                Assert.Equal("Percentage [%]", cell(3, 10).OriginalText);
                Assert.Equal("{Harmonic.Active.Value.Percentage.AB03!Value,####.}", cell(3, 13).OriginalText);
                Assert.Equal("{Harmonic.Active.Frequency.F10!Value,######.}", cell(4, 20).OriginalText);
                Assert.Equal("U1", cell(2, 1).ParsedText);
                // U1's unit, V, is filled into the amplitude heading.
                Assert.Equal("Amplitude [V]", cell(2, 10).ParsedText);
                Assert.Equal("10", cell(2, 11).ParsedText);
                Assert.True(cell(1, 11).Font.Bold);
            }, UI);
        }

        [Fact]
        public void Spectrum_Settings()
        {
            Fx.Sheet((s, p) =>
            {
                var graph = TestKit.Field<XYDisplayContainer>(s, "xyDisplayContainer1");
                // A new sheet defaults to a log Y axis, spectrum view, frequency on the X axis and
                // peak amplitudes.
                Assert.True(graph.YAxisLogScale);
                Assert.True(graph.SpectrumView);
                Assert.Equal("Frequency", graph.XAxisTimeLabel);
                Assert.Equal(H + "Active.Value.Peak.PeakSpectrum_F", graph.YDataSourceName);
                var spectrum = new DataManager().PoolEntries[graph.YDataSourceName].DataSource;
                // Read at 50 and 150 Hz, the spectrum gives the fundamental and third harmonic
                // amplitudes, 10 and 2.
                Fx.Near(10, (double)spectrum.GetValueAtTime(50), 0.05, "at 50 Hz");
                Fx.Near(2, (double)spectrum.GetValueAtTime(150), 0.02, "at 150 Hz");
            }, UI);
        }

        [Fact]
        public void TableWizard_NewSheet()
        {
            Fx.Sheet((s, p) =>
            {
                // Fills the wizard pages in turn: traces U1 and the active trace, two header
                // lines, two columns per trace, a layout of two across and one down, and a new
                // table.
                TestKit.Modal<TableWizard>(w =>
                {
                    var wizard = TestKit.Field<Wizard>(w, "wizard1");
                    wizard.ShowPage(TestKit.Field<WizardPage>(w, "wizardPage1"));
                    var traces = TestKit.Field<TraceSelection>(w, "traceSelection1");
                    // Selection is set on every item, so only U1 and the active-trace entry stay
                    // selected.
                    foreach (ListViewItem item in traces.listView1.Items)
                        item.Selected = item.Text == "U1" || item.Text == Resources.IDS_ACTIVE_TRACE;
                    traces.InsertSelectedTraces();
                    TestKit.Field<HeaderLinesSelection>(w, "headerLinesSelection1").InitHeaderLinesSelection(2);
                    TestKit.Field<ColumnsPerTraceSelection>(w, "columnsPerTraceSelection1").InitColumnsPerTraceSelection(2);
                    var layout = TestKit.Field<TableLayoutSelection>(w, "tableLayoutSelection1");
                    layout.HorizontalNumber = 2;
                    layout.VerticalNumber = 1;
                    var selection = TestKit.Field<TableSelection>(w, "tableSelection1");
                    var tables = TestKit.Ctl<ComboBox>(selection, "cbxUserTables");
                    // The list offers the sheet's Coefficients Table followed by the create-new
                    // entry.
                    Assert.Equal(new object[] { "Coefficients Table", Resources.IDS_CREATE_NEW_TABLE }, tables.Items.Cast<object>());
                    tables.SelectedItem = Resources.IDS_CREATE_NEW_TABLE;
                    wizard.ShowPage(TestKit.Field<WizardPage>(w, "wizardPage2"));
                    TestKit.Ctl<Button>(selection, "btnConfigurateTable").PerformClick();
                    wizard.Finish();
                }, () => Fx.Click(s, "btnCreateExtraTable"));
                // Finishing must have added exactly one user sheet; Single throws otherwise.
                var sheet = p.SheetManager.GetAllOfType<Perception.Sheets.Standard.UserSheet>().Single();
                Assert.Equal(Resources.IDS_HARMONIC_RESULTS_SHEET_NAME, sheet.UserName);
                Table t = p.ComponentManager.GetAllOfType<Table>().Single(x => x.UserName == Resources.IDS_HARMONIC_RESULTS_TABLE_NAME);
                Assert.Same(sheet, t.Parent);
                // The new table is 15 × 6 and tagged "Wizard"; U1 sits in column 2 and the active
                // trace's AB01 in column 5.
                Assert.Equal(15, t.TableRowCount);
                Assert.Equal(6, t.TableColumnCount);
                Assert.Equal("Wizard", t.Tag);
                Assert.Equal("U1", t.UserTable.Columns[2].Cells[1].ParsedText);
                Assert.Equal("{Harmonic.Active.Value.Peak.AB01!Value,####.}", t.UserTable.Columns[5].Cells[5].OriginalText);
                Assert.Contains("<TraceName>U1</TraceName>", Settings.Default.XMLWizardSetup);
            }, UI);
        }

        [Fact]
        public void TraceSelection_Edit()
        {
            // Uses the trace selection control alone in a bare form, with no program or sheet.
            Sta.Run(() =>
            {
                using (var form = new Form())
                {
                    var t = new TraceSelection { Dock = DockStyle.Fill };
                    form.Controls.Add(t);
                    form.Show();
                    foreach (string n in new[] { "A", "B", "C" }) t.listView1.Items.Add(n);
                    int count = -1;
                    t.OnNumberOfSelectedTracesChanged += (o, n) => count = n;
                    foreach (ListViewItem item in t.listView1.Items) item.Selected = true;
                    t.InsertSelectedTraces();
                    Assert.Equal(new[] { "A", "B", "C" }, t.TraceNames);
                    Assert.Equal(3, count);
                    // Selects C, at index 2; move up swaps it with B.
                    t.listView2.Items[2].Selected = true;
                    TestKit.Call(t, "btnDocMoveUp_Click", t, EventArgs.Empty);
                    Assert.Equal(new[] { "A", "C", "B" }, t.TraceNames);
                    // With C still selected, move down swaps it back.
                    TestKit.Call(t, "btnDocMoveDown_Click", t, EventArgs.Empty);
                    Assert.Equal(new[] { "A", "B", "C" }, t.TraceNames);
                    // Clears the selection first, so only A is removed.
                    t.listView2.SelectedItems.Clear();
                    t.listView2.Items[0].Selected = true;
                    TestKit.Call(t, "btnRemoveDoc_Click", t, EventArgs.Empty);
                    Assert.Equal(new[] { "B", "C" }, t.TraceNames);
                    // A drop in the "Perception.WordListViewItem" format appends the dragged A at
                    // the end.
                    var drag = new DataObject("Perception.WordListViewItem", new[] { new ListViewItem("A") });
                    TestKit.Call(t, "listView2_DragDrop", t, new DragEventArgs(drag, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                    Assert.Equal(new[] { "B", "C", "A" }, t.TraceNames);
                    t.listView2.SelectedItems.Clear();
                    t.listView2.Items[1].Selected = true;
                    // Delete removes the selected C at index 1, and the event reports the new
                    // count, 2.
                    TestKit.Call(t, "listView2_KeyDown", t, new KeyEventArgs(Keys.Delete));
                    Assert.Equal(new[] { "B", "A" }, t.TraceNames);
                    Assert.Equal(2, count);
                }
            });
        }

        [Fact]
        public void Settings_RoundTrip()
        {
            Fx.Sheet((s, p) =>
            {
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "harm_" + Guid.NewGuid().ToString("N") + ".harm");
                // Saves 12 harmonics, 2 cycles and the splitter at a quarter of its height, then
                // changes all three and empties the display before loading.
                s.NumberOfHarmonics = 12;
                s.NumberOfUsedCycles = 2;
                var split = TestKit.Field<SplitContainer>(s, "splitContainer2");
                split.SplitterDistance = split.Height / 4;
                Assert.True(((Perception.Sheets.ISaveLoadSheet)s).Save(file));
                s.NumberOfHarmonics = 5;
                s.NumberOfUsedCycles = 1;
                Perception.UserKeys.DisplayHelper.ClearDisplay(Fx.Display(s));
                split.SplitterDistance = split.Height / 2;
                Assert.True(((Perception.Sheets.ISaveLoadSheet)s).Load(file));
                Assert.Equal(12, s.NumberOfHarmonics);
                Assert.Equal(2, s.NumberOfUsedCycles);
                // Loading rebuilds the table for 12 harmonics: 12 + 10 = 22 rows, with the
                // display's traces U1 and I1 back in order.
                Assert.Equal(22, TestKit.Field<Table>(s, "table1").TableRowCount);
                Assert.Equal(new[] { "U1", "I1" }, Fx.Display(s).TimeDisplay.CtlLayout.Pages[1].Panes.Cast<TimeView.DPane>().SelectMany(q => q.Traces).Select(t => t.TraceProp.DataSourceName));
                // The splitter is polled for up to 3 s and allowed 2 px of rounding.
                Assert.True(Sta.PumpUntil(() => Math.Abs(split.SplitterDistance - split.Height / 4) <= 2, 3000), "splitter " + split.SplitterDistance);
                double[] w = Fx.Window("U1");
                Fx.Near(0.04, w[1] - w[0], 1e-4, "2 cycles");
                System.IO.File.Delete(file);
            }, UI);
        }

        [Fact]
        public void Workbench_Reopen()
        {
            Fx.Sheet((s, p) =>
            {
                string vwb = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "harm_" + Guid.NewGuid().ToString("N") + ".vwb");
                s.NumberOfHarmonics = 15;
                p.Workbench.CurrentVwb = vwb;
                // Serializes the sheet into a File streaming context whose context object is the
                // workbench path, then disposes it and builds a new sheet from the same data in
                // the same form.
                var context = new StreamingContext(StreamingContextStates.File, vwb);
                var info = new SerializationInfo(typeof(SheetControl), new FormatterConverter());
                s.GetObjectData(info, context);
                Form form = s.FindForm();
                s.Dispose();
                // Passing the deserialized sheet makes Fx.Show add, initialize and post-load it
                // instead of a new one.
                var again = Fx.Show(form, p, new SheetControl(info, context));
                try
                {
                    Assert.Equal(15, again.NumberOfHarmonics);
                    Assert.Equal("U1;I1", again.TraceNames);
                    Assert.Equal(25, TestKit.Field<Table>(again, "table1").TableRowCount);
                    // Results come back only after pumping, so Active AB01 is polled until it is
                    // near 10 again.
                    Assert.True(Sta.PumpUntil(() => Math.Abs(Fx.Pool(H + "Active.Value.Peak.AB01") - 10) < 0.05, 3000), "results back");
                }
                finally
                {
                    again.Dispose();
                    System.IO.File.Delete(vwb);
                }
            }, UI);
        }

        [Fact]
        public void Rpc_GetSet()
        {
            Fx.Sheet((s, p) =>
            {
                // Every call through the RPC manager's HarmonicAnalysis entry must return RPC_OK;
                // its string result is passed back.
                Func<string, string, string> call = (method, argument) =>
                {
                    Assert.Equal(RPC_CallbackResult.RPC_OK, p.RPC_CallbackManager.Call("HarmonicAnalysis", method, argument, out string result));
                    return result;
                };
                Assert.Equal("U1;I1", call("GetTraceNames", ""));
                call("SetNumberOfHarmonics", "12");
                Assert.Equal("12", call("GetNumberOfHarmonics", ""));
                // Setting harmonics by RPC rebuilds the table to 12 + 10 rows.
                Assert.Equal(22, TestKit.Field<Table>(s, "table1").TableRowCount);
                call("SetNumberOfUsedCycles", "2");
                Assert.Equal("2", call("GetNumberOfUsedCycles", ""));
                Assert.Equal("0", call("IsCalculating", ""));
                // Calculating at 0.05 s with the two cycles just set gives a 0.04 s window around
                // 0.05.
                call("DoCalculateAtTime", "0.05");
                double[] w = Fx.Window("U1");
                Fx.Near(0.04, w[1] - w[0], 1e-4, "2 cycles");
                Assert.True(w[0] <= 0.05 && 0.05 <= w[1]);
                // t1 is removed, so DoReCalculate must republish it for the NaN check to pass.
                new DataManager().PoolEntries.Remove(H + "U1.Period.t1");
                call("DoReCalculate", "");
                Assert.False(double.IsNaN(Fx.Window("U1")[0]));
            }, UI);
        }

        [Fact]
        public void Script_Runs()
        {
            Fx.Sheet((s, p) =>
            {
                // With default settings the action calculates at the time of cursor 1.
                var action = new CalculateUserkeyAction();
                var context = new ScriptContext();
                new DataManager().PoolEntries.Remove(H + "U1.Period.t1");
                Assert.Equal(ScriptActionResult.Success, action.RunAction(context));
                Assert.False(double.IsNaN(Fx.Window("U1")[0]), "at the cursor");
                // A user number named Test.XPosition holding 0.05 becomes the calculation position
                // in place of the cursor.
                Perception.UserVariables.UserDataSources.Instance.CreateNumber("Test.XPosition", "XPosition").Value = 0.05;
                TestKit.Modal<CalculateConfiguration>(d =>
                {
                    d.UseTheTimeOfTheCursor = false;
                    d.XPosition = "Test.XPosition";
                    Fx.Ok(d);
                }, () => ((IConfigurable)action).Configure(null));
                Assert.Equal("Re-calculate at x-position: Test.XPosition", action.HelpText);
                Assert.Equal(ScriptActionResult.Success, action.RunAction(context));
                double[] w = Fx.Window("U1");
                Assert.True(w[0] <= 0.05 && 0.05 <= w[1], "at the pool value");
                // Both runs succeed without telling the user anything.
                Assert.Empty(context.Messages);
            }, UI);
        }

        [Fact]
        public void Common_FollowsActive()
        {
            Fx.Sheet((s, p) =>
            {
                Table table = TestKit.Field<Table>(s, "table1");
                // Calling the private ComponentEnter handler with a component makes it the sheet's
                // active component, as the next assertion shows.
                TestKit.Call(s, "ComponentEnter", table, EventArgs.Empty);
                Assert.Same(table, s.GetActiveComponent());
                Assert.True(s.CanExecute(CommonOption.Copy));
                s.Copy();
                // Copy puts the table on the clipboard as tab-separated text, starting with row 1:
                // Trace, then U1.
                Assert.StartsWith("Trace\tU1", Clipboard.GetText());
                TestKit.Call(s, "ComponentEnter", TestKit.Field<XYDisplayContainer>(s, "xyDisplayContainer1"), EventArgs.Empty);
                // The spectrum graph offers no copy, while the time display offers copy and print
                // but not paste.
                Assert.False(s.CanExecute(CommonOption.Copy));
                TestKit.Call(s, "ComponentEnter", Fx.Display(s), EventArgs.Empty);
                Assert.True(s.CanExecute(CommonOption.Copy));
                Assert.True(s.CanExecute(CommonOption.Print));
                Assert.False(s.CanExecute(CommonOption.Paste));
            }, UI);
        }

        [Fact]
        public void ReadOnly_Disables()
        {
            Fx.Sheet((s, p) =>
            {
                string[] setup = { "btnSettingsparams", "btnWizard", "btnCreateExtraTable" };
                // Read-only disables the three setup buttons, leaves Re-calculate usable and
                // passes on to the table and display; clearing it enables them again.
                s.Restrictions = RestrictionsType.ReadOnly;
                Assert.All(setup, b => Assert.False(TestKit.Ctl<Button>(s, b).Enabled, b));
                Assert.True(TestKit.Ctl<Button>(s, "btnReCalculate").Enabled);
                Assert.Equal(RestrictionsType.ReadOnly, TestKit.Field<Table>(s, "table1").Restrictions);
                Assert.Equal(RestrictionsType.ReadOnly, Fx.Display(s).Restrictions);
                s.Restrictions = RestrictionsType.None;
                Assert.All(setup, b => Assert.True(TestKit.Ctl<Button>(s, b).Enabled, b));
            }, UI);
        }
    }
}

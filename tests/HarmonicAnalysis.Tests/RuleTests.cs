// The rules, branches and error paths the harmonic analysis jobs rest on.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Perception.Common;
using Perception.Components;
using Perception.Interfaces;
using Perception.Tests;
using Perception.ZENLELIX.HarmonicAnalysis;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Xunit;

namespace Perception.HarmonicAnalysis.Tests
{
    /// <summary>
    /// Checks the rules the jobs rest on: which trace feeds Active.* when the cycle signal is
    /// active, traces that never cross zero, skipping an unchanged window, the confirmation before
    /// a wizard-built table is replaced, TableCreator's cells, refusal of locked or read-only
    /// tables, script errors and the trial check. Some tests load Fx.ThreeSignals' temporary
    /// recording, whose P = 5 + sin never crosses zero, and delete it after the sheet closes. The
    /// trial tests point the shared TrialMaker.Instance at a temporary file and restore its path in
    /// finally.
    /// </summary>
    public class RuleTests
    {
        private const string H = "Harmonic.";
        private static readonly string[] UI = { "U1", "I1" };

        [Fact]
        public void CycleTraceActive_UsesNext()
        {
            // The recording holds U1, P and I1 at 5 kHz for 0.1 s, so one 50 Hz cycle is 100
            // samples.
            string csv = Fx.ThreeSignals();
            Fx.Sheet((s, p) =>
            {
                // U1 is both an analysed trace and the cycle signal; the display's active trace
                // stays U1.
                Fx.Configure(s, new[] { "U1", "P", "I1" }, 10, 1, "U1");
                Assert.Equal("U1", Fx.Display(s).TimeDisplay.ActiveTrace.TraceProp.DataSourceName);
                Perception.UserKeys.DisplayHelper.GetDisplayTraceNames(Fx.Display(s), out object names);
                // The cycle signal is not analysed, so Active.* comes from the first other trace
                // in display order, looked up here rather than assumed.
                string next = ((System.Collections.Generic.List<string>)names).First(n => n != "U1");
                Assert.Equal(next, Fx.PoolText(H + "Active.TraceName"));
                Assert.Equal(Fx.Pool(H + next + ".Period.DC"), Fx.Pool(H + "Active.Period.DC"));
            }, null, csv);
            File.Delete(csv);
        }

        [Fact]
        public void NoCrossing_Clears()
        {
            string csv = Fx.ThreeSignals();
            Fx.Sheet((s, p) =>
            {
                // With I1 as cycle signal, P is analysed over I1's window, where its sine term
                // gives AB01 = 1.
                Fx.Configure(s, new[] { "P", "I1" }, 10, 1, "I1");
                Fx.Near(1, Fx.Pool(H + "P.Value.Peak.AB01"), 0.01, "with the cycle signal's window");
                // On its own P has no zero crossing, so it gets no window and its values and t1
                // stay unpublished (NaN), while I1 is analysed as before.
                Fx.Configure(s, new[] { "P", "I1" }, 10, 1, "");
                Assert.True(double.IsNaN(Fx.Pool(H + "P.Value.Peak.AB01")), "no crossing of its own");
                Assert.True(double.IsNaN(Fx.Window("P")[0]));
                Fx.Near(5, Fx.Pool(H + "I1.Value.Peak.AB01"), 0.05, "I1");
            }, null, csv);
            File.Delete(csv);
        }

        [Fact]
        public void SameWindow_NoRecalc()
        {
            Fx.Sheet((s, p) =>
            {
                // Writes 99 over U1's published DC; SetValue takes the name without the Harmonic.
                // prefix.
                HarmonicAnalyserManager.Instance.PoolValuesManager.SetValue("U1.Period.DC", 99, "V");
                // The window is unchanged, so a plain DoRecalculate skips the work and 99 remains;
                // DoRecalculate(true) recomputes and DC returns to 1.
                s.DoRecalculate();
                Assert.Equal(99, Fx.Pool(H + "U1.Period.DC"));
                s.DoRecalculate(true);
                Fx.Near(1, Fx.Pool(H + "U1.Period.DC"), 0.01, "forced");
            }, UI);
        }

        [Fact]
        public void WizardTable_Kept()
        {
            Fx.Sheet((s, p) =>
            {
                Table table = TestKit.Field<Table>(s, "table1");
                // With the Wizard tag set, changing NumberOfHarmonics directly leaves the table's
                // 20 rows.
                table.Tag = "Wizard";
                s.NumberOfHarmonics = 12;
                Assert.Equal(20, table.TableRowCount);
                // Changes harmonics in the Properties dialog; the outer Modal answers the
                // confirmation that follows with the given result.
                Action<int, DialogResult> harmonics = (n, answer) =>
                    TestKit.Modal<AutoConfigureConfirmationDialog>(d => d.DialogResult = answer,
                        () => TestKit.Modal<PropertiesForm>(d => { d.nupHarmonics.Value = n; Fx.Ok(d); }, () => Fx.Click(s, "btnSettingsparams")));
                // No keeps the table and its tag; Yes rebuilds it for 16 harmonics, 16 + 10 = 26
                // rows, and clears the tag.
                harmonics(14, DialogResult.No);
                Assert.Equal(20, table.TableRowCount);
                Assert.Equal("Wizard", table.Tag);
                harmonics(16, DialogResult.Yes);
                Assert.Equal(26, table.TableRowCount);
                Assert.Null(table.Tag);
            }, UI);
        }

        [Fact]
        public void TableCreator_Cells()
        {
            Fx.Sheet((s, p) =>
            {
                var table = new Table();
                var creator = new TableCreator(s);
                // Generates cells for U1 and the active trace, with a trace-name, an F and an
                // empty header and every column kind, giving an 18 × 18 table.
                creator.GenerateTableData(new[] { "U1", Resources.IDS_ACTIVE_TRACE }, new[] { HeadersFields.HEADER_TRACE_NAME, HeadersFields.HEADER_F, HeadersFields.HEADER_Empty },
                    (ColumnsFields[])Enum.GetValues(typeof(ColumnsFields)), 3, 2, 2);
                creator.FillTable(table);
                Assert.Equal(18, table.TableRowCount);
                Assert.Equal(18, table.TableColumnCount);
                Func<int, int, string> cell = (c, r) => table.UserTable.Columns[c].Cells[r].OriginalText;
                Assert.Equal(new[] { "Trace", "F", "" }, new[] { cell(1, 1), cell(1, 2), cell(1, 3) });
                Assert.Equal("{Harmonic.U1.TraceName!Value,####.}", cell(2, 1));
                Assert.Equal("{Harmonic.Active.Frequency.F01!Value,####.!Units}", cell(11, 2));
                // Row 5 holds the column headings; the amplitude units come from the active
                // trace's DC units.
                Assert.Equal(new[] { "Order", "Amplitude [{Harmonic.Active.Period.DC!Units}]", "Ampl.RMS [{Harmonic.Active.Period.DC!Units}]", "Percentage [%]", "Frequency [Hz]", "φ [Rad]", "φ [°]", "" },
                    Enumerable.Range(1, 8).Select(c => cell(c, 5)));
                // Row 8 is U1's third harmonic: the order in bold, then each value as a pool
                // expression with its own format.
                Assert.Equal(new[] { "3", "{Harmonic.U1.Value.Peak.AB03!Value,####.}", "{Harmonic.U1.Value.RMS.AB03!Value,####.}", "{Harmonic.U1.Value.Percentage.AB03!Value,####.}",
                    "{Harmonic.U1.Frequency.F03!Value,######.}", "{Harmonic.U1.Value.Peak.φr_03!Value,#####.}", "{Harmonic.U1.Value.Peak.φd_03!Value,#####.}" },
                    Enumerable.Range(1, 7).Select(c => cell(c, 8)));
                Assert.True(table.UserTable.Columns[1].Cells[8].Font.Bold);
                Assert.False(table.UserTable.Columns[2].Cells[8].Font.Bold);
                Assert.Equal("", cell(1, 10));
                // FillTable tags the table "Wizard", the tag WizardTable_Kept relies on.
                Assert.Equal("Wizard", table.Tag);
                table.Dispose();
            });
        }

        [Fact]
        public void LockedTable_Refused()
        {
            Fx.Sheet((s, p) =>
            {
                Table table = TestKit.Field<Table>(s, "table1");
                string message = null;
                // Captures the message box text instead of showing it; Fx.Sheet clears the hook
                // afterwards.
                PerceptionMessageBox.Script = (text, caption) => { message = text; return DialogResult.OK; };
                // Selects the sheet's Coefficients Table in the table wizard, asks to configure it
                // and closes the wizard.
                Action configure = () => TestKit.Modal<TableWizard>(w =>
                {
                    TestKit.Field<Wizard>(w, "wizard1").ShowPage(TestKit.Field<WizardPage>(w, "wizardPage2"));
                    var selection = TestKit.Field<TableSelection>(w, "tableSelection1");
                    TestKit.Ctl<ComboBox>(selection, "cbxUserTables").SelectedItem = "Coefficients Table";
                    TestKit.Ctl<Button>(selection, "btnConfigurateTable").PerformClick();
                    w.Close();
                }, () => Fx.Click(s, "btnCreateExtraTable"));
                table.TableLocked = true;
                configure();
                // Each refusal names the table and leaves its 20 rows and tag unchanged.
                Assert.Equal("'Coefficients Table' is locked", message);
                table.TableLocked = false;
                table.Restrictions = RestrictionsType.ReadOnly;
                configure();
                Assert.Equal("'Coefficients Table' is read-only", message);
                Assert.Equal(20, table.TableRowCount);
                Assert.Equal("Configured by Wizard", table.Tag);
            }, UI);
        }

        [Fact]
        public void Script_Errors()
        {
            Fx.Sheet((s, p) =>
            {
                var context = new ScriptContext();
                // With the sheet removed from the program's sheet manager, the action finds no
                // sheet and fails; the sheet is added back for the next runs.
                p.SheetManager.Remove(s);
                Assert.Equal(ScriptActionResult.Failure, new CalculateUserkeyAction().RunAction(context));
                p.SheetManager.Add(s);
                foreach (string position in new[] { "abc", "" })
                {
                    // Deserializes actions that use a stored x-position instead of the cursor; an
                    // unknown name and an empty one each fail with their own message.
                    var info = new SerializationInfo(typeof(CalculateUserkeyAction), new FormatterConverter());
                    info.AddValue("XPositionCalculations", position);
                    info.AddValue("UseCursoForCalculations", false);
                    Assert.Equal(ScriptActionResult.Failure, new CalculateUserkeyAction(info, new StreamingContext()).RunAction(context));
                }
                // Messages arrive in run order: missing sheet, then "abc", then "".
                Assert.Equal(new[] { "Can not find the Harmonic Analysis sheet", "The calculation position is undefined", "The calculation position has not been defined" }, context.Messages);
            }, UI);
        }

        [Fact]
        public void Trial_Fresh()
        {
            TrialMaker trial = TrialMaker.Instance;
            string saved = trial.HideFilePath;
            string fresh = Path.Combine(Path.GetTempPath(), "harm_trial_" + Guid.NewGuid().ToString("N"));
            try
            {
                // A path with no file yet starts a new trial, which writes the file.
                trial.HideFilePath = fresh;
                Assert.False(trial.IsTrialOver());
                Assert.InRange(trial.TrialPeriodDays, 1, 30);
                Assert.True(File.Exists(fresh));
            }
            finally
            {
                trial.HideFilePath = saved;
                trial.IsTrialOver();
                File.Delete(fresh);
            }
        }

        [Fact]
        public void Trial_Expired_ShowsPanel()
        {
            TrialMaker trial = TrialMaker.Instance;
            string saved = trial.HideFilePath;
            string expired = Path.Combine(Path.GetTempPath(), "harm_trial_" + Guid.NewGuid().ToString("N"));
            // Writes a hide file from the current ticks, two zero fields and the instance's
            // private base string, which the trial then treats as over.
            FileReadWrite.WriteFile(expired, DateTime.Now.Ticks + ";0;0;" + TestKit.Field<string>(trial, "m_strBaseString"));
            try
            {
                trial.HideFilePath = expired;
                Sta.Run(() =>
                {
                    // A sheet shown without a program must cover itself with the demo panel while
                    // the trial is over.
                    using (var form = new Form())
                    using (var sheet = new SheetControl { Dock = DockStyle.Fill })
                    {
                        form.Controls.Add(sheet);
                        form.Show();
                        var panel = TestKit.Field<Panel>(sheet, "pnlDemoApplication");
                        Assert.True(panel.Visible);
                        Assert.Equal(DockStyle.Fill, panel.Dock);
                    }
                });
            }
            finally
            {
                trial.HideFilePath = saved;
                Assert.False(trial.IsTrialOver());
                File.Delete(expired);
            }
        }
    }
}

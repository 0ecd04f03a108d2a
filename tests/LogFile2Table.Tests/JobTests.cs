/*
 * End-to-end tests for the log sheet. Each test opens sheets in a Bench, works its buttons and
 * modal dialogs as a user would, and checks the resulting table, layout XML, settings or written
 * files. Every test body goes through Ui.Run, which queues it on one shared STA thread, waits for
 * it, and rethrows any exception raised there. Bench.Read sets a sheet's log file, clicks the read
 * button and pumps until the progress form has closed, so assertions after it see a finished
 * table. Private setups such as the layout and the data filter are reached by reflection and are
 * set before the read that should use them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Perception.Sheets;
using Perception.Tests;
using Perception.ZENLELIX.LogFile2Table;
using Perception.ZENLELIX.LogFile2Table.Properties;
using Xunit;

namespace LogFile2Table.Tests
{
    /// <summary>The jobs of the log sheet, driven as a user does from Host.exe.</summary>
    public class JobTests
    {
        /// <summary>
        /// Sample inputs shared by every test; none of the tests writes to them.
        /// </summary>
        static readonly string LogFile = TestKit.Sample("logfile.xml");
        static readonly string LayoutFile = TestKit.Sample("logfile-layout.pLLF");
        /// <summary>
        /// Made once, when the type is initialized, so two sheets can read equal content from two
        /// different paths and still be told apart by LogFileName.
        /// </summary>
        static readonly string LogCopy = CopyOf(LogFile);

        /// <summary>
        /// Ui.TempDir makes a new uniquely named folder on each call, so File.Copy without
        /// overwrite never meets an existing file.
        /// </summary>
        static string CopyOf(string file)
        {
            string copy = Path.Combine(Ui.TempDir(), Path.GetFileName(file));
            File.Copy(file, copy);
            return copy;
        }

        [Fact]
        public void OpenSheet_TrialNotOver()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    // Opening a second sheet is what gives it the numbered user name checked
                    // below.
                    SheetControl first = bench.Open(), second = bench.Open();
                    Assert.Equal(InitializeState.Initialized, first.InitializeState);
                    // A hidden demo panel together with a visible read button and table is the
                    // state of a sheet that can be used normally.
                    Assert.False(((Panel)TestKit.Field(first, "pnlDemoApplication")).Visible);
                    Assert.True(TestKit.Ctl<Button>(first, "btnReadLogFile").Visible);
                    Assert.True(Bench.Table(first).Visible);
                    // User names come back in the order the sheets were opened.
                    var names = bench.Program.ComponentManager.GetAllOfType<Perception.ISheetComponent>().Select(c => c.UserName).ToList();
                    Assert.Equal(new[] { "Logfile Table", "Logfile Table 2" }, names);
                    Assert.Equal(4, first.GetDynamicMenu().Length);
                    Assert.Equal(5, first.GetDynamicToolBar().Length);
                }
            });
        }

        [Fact]
        public void ChooseLogFile_SavesHistory()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    // The first delegate fills in and confirms the file-name dialog that the click
                    // in the second delegate opens.
                    TestKit.Modal<LogFileNameEditor>(d => { d.LogFileName = LogFile; Ui.Ok(d); }, () => Ui.Click(sheet, "btnLogFileName"));
                    // Choosing a file is enough to fill the table here; no read button is clicked,
                    // yet 4 rows (header plus three recordings) and 4 columns appear.
                    Bench.Settle();
                    Assert.Equal("logfile.xml", TestKit.Ctl<Label>(sheet, "lblLogFileName").Text);
                    Assert.Equal(LogFile, Settings.Default.LogFileName);
                    // Only the start of the history string is checked, so the chosen path must
                    // lead it.
                    Assert.StartsWith(LogFile, Settings.Default.LogFileNameHistoryList);
                    Assert.Equal(4, TestKit.Rows(Bench.Table(sheet)).Count);
                    Assert.Equal(4, Bench.Table(sheet).TableColumnCount);
                }
            });
        }

        [Fact]
        public void ReadLog_DefaultLayout()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    Bench.Read(sheet, LogFile);
                    var table = Bench.Table(sheet);
                    // Ui.Row is 1-based over the table's rows: row 1 is the header of field names,
                    // and rows 2 to 4 hold one recording each.
                    Assert.Equal(new[] { "Recording_ID | Date | Weight | Operator", "R1 | 2024-03-01 10:15:00 | 12.346 | Ann",
                        "R2 | 2024-03-02 09:00:00 | 9.5 | Bob", "R3 | 2024-03-03 14:30:00 | 14.25 | Ann" },
                        Enumerable.Range(1, 4).Select(r => Ui.Row(table, r)));
                    // In the underlying grid the header takes index 0, so the first recording, R1,
                    // sits at index 1.
                    Assert.Equal("R1", table.dataGridView.Rows[1].Cells[0].Value);
                    // With the default layout, every column is 100 wide.
                    Assert.All(table.dataGridView.Columns.Cast<DataGridViewColumn>(), c => Assert.Equal(100, c.Width));
                    Assert.Empty(Application.OpenForms.OfType<DataReadingProgress>());
                    // Bench routes every message box text into Messages, so an empty list means
                    // the read raised no message.
                    Assert.Empty(bench.Messages);
                }
            });
        }

        [Fact]
        public void LayoutDialog_OkAddsFormattedRow()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    Bench.Read(sheet, LogFile);
                    TestKit.Modal<LogFileTableProperties>(d =>
                    {
                        // Two rows per recording. Grid row 0 holds the header, so row 2 is the
                        // second line of each recording.
                        TestKit.Ctl<NumericUpDown>(d, "nupRows").Value = 2;
                        var grid = TestKit.Ctl<DataGridView>(d, "dataGridView1");
                        // Traced against R1, whose weight is 12.346, these patterns render
                        // "12.3kg" and "Weight: 12 kg".
                        grid.Rows[2].Cells[0].Value = "{Weight!Value,0.0!Units}";
                        grid.Rows[2].Cells[1].Value = "Weight: {Weight!Value,0} kg";
                        Ui.Ok(d);
                    }, () => Ui.Click(sheet, "btnTableProperties"));
                    Bench.Settle();
                    var table = Bench.Table(sheet);
                    // 1 header row plus 3 recordings × 2 lines gives 7 rows.
                    Assert.Equal(7, table.TableRowCount);
                    Assert.Equal("R1 | 2024-03-01 10:15:00 | 12.346 | Ann", Ui.Row(table, 2));
                    // The second line of R1 leaves its last two cells empty because only two
                    // pattern cells were filled.
                    Assert.Equal("12.3kg | Weight: 12 kg |  | ", Ui.Row(table, 3));
                    Assert.Equal("R2 | 2024-03-02 09:00:00 | 9.5 | Bob", Ui.Row(table, 4));
                }
            });
        }

        [Fact]
        public void LayoutDialog_CancelKeepsLayout()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    Bench.Read(sheet, LogFile);
                    // The layout XML taken before the dialog opens is the reference both passes
                    // are compared with.
                    string before = Bench.Layout(sheet);
                    // The loop runs twice so the second open also checks that the first cancel
                    // left no edits behind in the dialog.
                    for (int i = 0; i < 2; i++)
                    {
                        TestKit.Modal<LogFileTableProperties>(d =>
                        {
                            var grid = TestKit.Ctl<DataGridView>(d, "dataGridView1");
                            // Each pass must still show the original header, not the "Changed"
                            // text typed in the pass before.
                            Assert.Equal("Recording_ID", grid.Rows[0].Cells[0].Value);
                            grid.Rows[0].Cells[0].Value = "Changed";
                            // The clear-cells menu item runs with the current cell at row 1,
                            // column 1, so a second kind of edit is also cancelled.
                            grid.CurrentCell = grid.Rows[1].Cells[1];
                            ((ToolStripMenuItem)TestKit.Field(d, "miClearCells")).PerformClick();
                            TestKit.Ctl<Button>(d, "btnCancel").PerformClick();
                        }, () => Ui.Click(sheet, "btnTableProperties"));
                        Bench.Settle();
                        Assert.Equal(before, Bench.Layout(sheet));
                    }
                    Assert.Equal("Recording_ID", TestKit.Rows(Bench.Table(sheet))[0][0]);
                }
            });
        }

        [Fact]
        public void LayoutFile_RoundTrip()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    var setup = new LogTableSetup();
                    // The sample layout is loaded from the "LogTableSetup" element of the file.
                    Assert.True(setup.LoadFromXmlFile(LayoutFile, "LogTableSetup"));
                    // The layout is put into the sheet's private field before reading, so the read
                    // builds the table from it.
                    Ui.Set(Bench.Log(sheet), "m_LogTableSetup", setup);
                    Bench.Read(sheet, LogFile);
                    var table = Bench.Table(sheet);
                    Assert.Equal("Recording | Weight", Ui.Row(table, 1));
                    Assert.Equal("R1 | 12.3kg", Ui.Row(table, 2));
                    // Unlike the default layout, the sample layout sets its own first column width
                    // of 120.
                    Assert.Equal(new[] { 120, 100 }, table.dataGridView.Columns.Cast<DataGridViewColumn>().Select(c => c.Width));

                    string saved = Path.Combine(Ui.TempDir(), "layout.pLLF");
                    Assert.True(setup.SaveToXMLFile(saved, "LogTableSetup"));
                    var doc = new System.Xml.XmlDocument();
                    doc.Load(saved);
                    Assert.Equal("LogTableSetup", doc.DocumentElement.Name);
                    // The saved file holds exactly three child elements, in this order.
                    Assert.Equal(new[] { "Headers", "Rows", "ColWidths" }, doc.DocumentElement.ChildNodes.Cast<System.Xml.XmlNode>().Select(n => n.Name));
                    var again = new LogTableSetup();
                    again.LoadFromXmlFile(saved, "LogTableSetup");
                    // Comparing the XML of the loaded copy with the source checks that save then
                    // load loses nothing.
                    Assert.Equal(setup.GetAsXMLString(), again.GetAsXMLString());
                }
            });
        }

        [Fact]
        public void RecordingSelection_Unticked()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    Bench.Read(sheet, LogFile);
                    var bounds = new System.Drawing.Rectangle(40, 50, 520, 380);
                    TestKit.Modal<RecordingSelectionForm>(d =>
                    {
                        var list = TestKit.Ctl<ListView>(d, "lvRecordings");
                        Assert.Equal("R2", list.Items[1].Text);
                        // Index 1 is the second recording, and its fourth subitem shows its
                        // weight.
                        Assert.Equal("9.5", list.Items[1].SubItems[3].Text);
                        list.Items[1].Checked = false;
                        d.Bounds = bounds;
                        Ui.Ok(d);
                    }, () => Ui.Click(sheet, "btnRecordingSelection"));
                    Bench.Settle();
                    var table = Bench.Table(sheet);
                    // With R2 unticked, only R1 and R3 remain under the header.
                    Assert.Equal(new[] { "Recording_ID", "R1", "R3" }, TestKit.Rows(table).Select(r => r[0]));

                    // These start values differ from what is expected, so the asserts fail if the
                    // dialog handler never runs.
                    System.Drawing.Rectangle reopened = default(System.Drawing.Rectangle);
                    bool r2 = true;
                    TestKit.Modal<RecordingSelectionForm>(d =>
                    {
                        reopened = d.Bounds;
                        r2 = TestKit.Ctl<ListView>(d, "lvRecordings").Items[1].Checked;
                        // Cancel is used so that reopening the dialog changes neither the
                        // selection nor its bounds.
                        TestKit.Ctl<Button>(d, "btnCancel").PerformClick();
                    }, () => Ui.Click(sheet, "btnRecordingSelection"));
                    Assert.False(r2);
                    // The dialog comes back at the bounds it had when it was confirmed.
                    Assert.Equal(bounds, reopened);
                }
            });
        }

        [Fact]
        public void DataSelection_AndWithDate()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    Bench.Read(sheet, LogFile);
                    TestKit.Modal<DataSelctionForm>(d =>
                    {
                        // Clearing "all" is what makes the condition rows take effect.
                        TestKit.Ctl<CheckBox>(d, "chkAll").Checked = false;
                        Condition(d, 0, "Weight", DataSelectionSetup.ComparisionOperator.Is_greater_than, "10");
                        Condition(d, 1, "Date", DataSelectionSetup.ComparisionOperator.Is_less_than, "2024-03-03");
                        Ui.Ok(d);
                    }, () => Ui.Click(sheet, "btnDataSelection"));
                    Bench.Settle();
                    // Traced: R1 (12.346, before the third day) passes both conditions; R2 fails
                    // on weight 9.5; R3 passes on weight but not on date. So only R1 is left.
                    Assert.Equal(new[] { "Recording_ID", "R1" }, TestKit.Rows(Bench.Table(sheet)).Select(r => r[0]));
                    var setup = (DataSelectionSetup)TestKit.Field(Bench.Log(sheet), "m_DataSelectionSetup");
                    // The date text is kept as a DateTime, while the weight value stays the string
                    // "10".
                    Assert.Equal(new DateTime(2024, 3, 3), setup.Data[1].Value);
                    Assert.Equal("10", setup.Data[0].Value);
                }
            });
        }

        static void Condition(Form d, int row, string field, DataSelectionSetup.ComparisionOperator op, string value)
        {
            // Controls of a condition row are found by name plus the row index as a suffix.
            TestKit.Ctl<CheckBox>(d, "chkUsed" + row).Checked = true;
            TestKit.Ctl<ComboBox>(d, "cbxField" + row).Text = field;
            // The operator is picked by the enum's integer value, so this relies on the combo's
            // items being in enum order.
            TestKit.Ctl<ComboBox>(d, "cbxOperator" + row).SelectedIndex = (int)op;
            TestKit.Ctl<TextBox>(d, "txtValue" + row).Text = value;
            TestKit.Ctl<ComboBox>(d, "cbxAndOr" + row).SelectedIndex = 0;
        }

        [Fact]
        public void Export_WritesOfficeFiles()
        {
            Ui.Run(() =>
            {
                string dir = Ui.TempDir();
                // The export files are expected in the folder named by this variable, which is
                // where the test reads them afterwards.
                Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", dir);
                try
                {
                    using (var bench = new Bench())
                    {
                        SheetControl sheet = bench.Open();
                        Bench.Read(sheet, LogFile);
                        ToolStripItem[] tools = sheet.GetDynamicToolBar();
                        // Every toolbar item is clicked, so both export files are written.
                        foreach (ToolStripItem item in tools) item.PerformClick();
                        string[] excel = File.ReadAllLines(Path.Combine(dir, "Excel_Logfile Table.txt"));
                        string[] word = File.ReadAllLines(Path.Combine(dir, "Word_Logfile Table.txt"));
                        Assert.Equal(12, excel.Length);
                        // The table begins at line index 8 of the 12-line file, one tab-separated
                        // line per row, so R3 is at index 11.
                        Assert.Equal("Recording_ID\tDate\tWeight\tOperator", excel[8]);
                        Assert.Equal("R3\t2024-03-03 14:30:00\t14.25\tAnn", excel[11]);
                        // The second file matches the first four lines of the first file.
                        Assert.Equal(excel.Take(4), word);
                    }
                }
                finally
                {
                    // Cleared in finally so later tests on the same thread do not inherit the
                    // export folder.
                    Environment.SetEnvironmentVariable("HOST_OFFICE_DIR", null);
                }
            });
        }

        [Fact]
        public void SheetConfig_SaveLoad()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl source = bench.Open();
                    var setup = new LogTableSetup();
                    setup.LoadFromXmlFile(LayoutFile, "LogTableSetup");
                    Ui.Set(Bench.Log(source), "m_LogTableSetup", setup);
                    ((DataSelectionSetup)TestKit.Field(Bench.Log(source), "m_DataSelectionSetup")).SelectAll = false;
                    var filter = (DataSelectionSetup)TestKit.Field(Bench.Log(source), "m_DataSelectionSetup");
                    filter.Data[0].Used = true;
                    filter.Data[0].LogFieldName = "Operator";
                    filter.Data[0].Value = "Ann";
                    Bench.Read(source, LogFile);
                    string file = Path.Combine(Ui.TempDir(), "x.LogTable");
                    // Saving goes through the ISaveLoadSheet interface that the sheet implements.
                    Assert.True(((ISaveLoadSheet)source).Save(file));

                    SheetControl target = bench.Open();
                    Assert.True(((ISaveLoadSheet)target).Load(file));
                    Assert.Equal(LogFile, Bench.Log(target).LogFileName);
                    // Right after Load, before any read click, the target already shows the same
                    // rows as the source.
                    Assert.Equal(TestKit.Rows(Bench.Table(source)), TestKit.Rows(Bench.Table(target)));
                    // The condition on Operator drops R2, leaving R1 and R3 under the sample
                    // layout's header.
                    Assert.Equal(new[] { "Recording", "R1", "R3" }, TestKit.Rows(Bench.Table(target)).Select(r => r[0]));
                    Assert.Equal(Bench.Layout(source), Bench.Layout(target));
                    var loaded = (DataSelectionSetup)TestKit.Field(Bench.Log(target), "m_DataSelectionSetup");
                    Assert.False(loaded.SelectAll);
                    Assert.Equal("Ann", loaded.Data[0].Value);
                    Bench.Read(target, LogFile);
                    // A fresh read with the restored filter again gives the header plus two
                    // recordings: 3 rows.
                    Assert.Equal(3, Bench.Table(target).TableRowCount);
                }
            });
        }

        [Fact]
        public void Workbench_TwoSheetsKeepOwnData()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    var (first, second, vwb) = TwoSheetWorkbench(bench);
                    // After save and reopen, the first sheet still uses the default layout and
                    // shows every recording.
                    Assert.Equal(new[] { "Recording_ID", "R1", "R2", "R3" }, TestKit.Rows(Bench.Table(first)).Select(r => r[0]));
                    Assert.Equal("R1 | 12.3kg", Ui.Row(Bench.Table(second), 2));
                    Assert.Equal(LogFile, Bench.Log(first).LogFileName);
                    Assert.Equal(LogCopy, Bench.Log(second).LogFileName);
                    // Each sheet keeps its own layout; the sample pattern appears only in the
                    // second.
                    Assert.Contains("{Weight!Value,0.0!Units}", Bench.Layout(second));
                    Assert.DoesNotContain("{Weight!Value,0.0!Units}", Bench.Layout(first));
                }
            });
        }

        /// <summary>Sheet 1 read with the default layout, sheet 2 with the sample layout; saved and opened again.</summary>
        static (SheetControl, SheetControl, string) TwoSheetWorkbench(Bench bench)
        {
            // The second sheet reads LogCopy, so the two sheets differ in file as well as in
            // layout.
            SheetControl first = bench.Open(), second = bench.Open();
            Bench.Read(first, LogFile);
            var setup = new LogTableSetup();
            setup.LoadFromXmlFile(LayoutFile, "LogTableSetup");
            Ui.Set(Bench.Log(second), "m_LogTableSetup", setup);
            Bench.Read(second, LogCopy);
            string vwb = Path.Combine(Ui.TempDir(), "two.vwb");
            // Each sheet's serialization data is captured in order, with the workbench path as the
            // streaming context.
            var infos = bench.SaveWorkbench(vwb, first, second);
            // Closing before reopening removes the original sheets from the sheet manager, so only
            // the reopened sheets are registered.
            bench.Close(first, second);
            var sheets = bench.OpenWorkbench(vwb, infos);
            // The workbench path is returned so that callers can save to it again.
            return (sheets[0], sheets[1], vwb);
        }

        [Fact]
        public void CopyPaste_IntoSavedSecondSheet()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    var (first, second, vwb) = TwoSheetWorkbench(bench);
                    // A distinct user name shows whether Paste carries the name across.
                    first.UserName = "Source sheet";
                    Assert.True(first.CanExecute(Perception.CommonOption.Copy));
                    // Copy is called only after CanExecute has reported it as allowed, and the
                    // same holds for Paste below.
                    first.Copy();
                    Assert.True(second.CanExecute(Perception.CommonOption.Paste));
                    second.Paste();
                    Assert.Equal("Source sheet", second.UserName);
                    Assert.Equal(TestKit.Rows(Bench.Table(first)), TestKit.Rows(Bench.Table(second)));
                    // The paste replaces the second sheet's layout and rows with those of the
                    // first.
                    Assert.Equal(Bench.Layout(first), Bench.Layout(second));

                    // Saving and reopening checks that the pasted state persists.
                    var infos = bench.SaveWorkbench(vwb, first, second);
                    bench.Close(first, second);
                    var sheets = bench.OpenWorkbench(vwb, infos);
                    Assert.Equal("Source sheet", sheets[1].UserName);
                    Assert.Equal(LogFile, Bench.Log(sheets[0]).LogFileName);
                    // The paste also moved the second sheet from LogCopy to the first sheet's
                    // file.
                    Assert.Equal(LogFile, Bench.Log(sheets[1]).LogFileName);
                    Assert.Equal(TestKit.Rows(Bench.Table(sheets[0])), TestKit.Rows(Bench.Table(sheets[1])));
                    Assert.Equal(Bench.Layout(sheets[0]), Bench.Layout(sheets[1]));
                }
            });
        }
    }
}

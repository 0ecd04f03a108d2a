/*
 * Exercises the LogFile2Table rules through their public and private entry points: template
 * parsing and editing in LogFileHelper, field discovery in XML log files, filter evaluation in
 * LogTable, XML persistence of filter and layout setups, the Encryption helpers, and loading a
 * sheet from a file without the right entry. Private methods such as PassesFilter and
 * GetFilterResult are reached by reflection on the shared STA thread of Ui. R1 supplies a header
 * row and one data row; each test builds its own setup or documents, and the file-based tests
 * write into fresh temporary folders.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Perception.Sheets;
using Perception.Tests;
using Perception.ZENLELIX;
using Perception.ZENLELIX.LogFile2Table;
using Xunit;
using Op = Perception.ZENLELIX.LogFile2Table.DataSelectionSetup.ComparisionOperator;

namespace LogFile2Table.Tests
{
    /// <summary>The rules the jobs rest on: templates, fields, filters, persistence, the trial cipher.</summary>
    public class RuleTests
    {
        /// <summary>
        /// The sample log with three records; the test of ReadAvailableLogFields expects four
        /// fields from it, one of them a value and unit pair.
        /// </summary>
        static readonly string LogFile = TestKit.Sample("logfile.xml");

        /// <summary>
        /// Row 0 holds the field names and row 1 the values; templates and filters look a value up
        /// by its field name in row 0.
        /// </summary>
        static readonly string[,] R1 =
        {
            { "Recording_ID", "Date", "Weight", "Weight_Units", "Operator" },
            { "R1", "2024-03-01 10:15:00", "12.346", "kg", "Ann" },
        };

        [Fact]
        public void ParseText_Cases()
        {
            Assert.Equal("R1", LogFileHelper.ParseText("{Recording_ID}", R1));
            // 12.346 formatted as 0.0 gives 12.3, and Units appends the Weight_Units column,
            // giving 12.3kg.
            Assert.Equal("12.3kg", LogFileHelper.ParseText("{Weight!Value,0.0!Units}", R1));
            Assert.Equal("Weight: 12.35 kg", LogFileHelper.ParseText("Weight: {Weight!Value,0.00} kg", R1));
            Assert.Equal("12", LogFileHelper.ParseText("{Weight!Value,0}", R1));
            Assert.Equal("Weight kg", LogFileHelper.ParseText("{Weight!Units!Name}", R1));
            Assert.Equal("plain text", LogFileHelper.ParseText("plain text", R1));
            // With no table, the template comes back unchanged.
            Assert.Equal("{Weight}", LogFileHelper.ParseText("{Weight}", null));
            Assert.Equal(new DateTime(2024, 3, 1).ToShortDateString(), LogFileHelper.ParseText("{Date!Value,DATI-sd-bl}", R1));
            // A field missing from the header row yields empty text.
            Assert.Equal("", LogFileHelper.ParseText("{Missing}", R1));
            // A numeric format on a non-numeric value leaves the value as it is.
            Assert.Equal("R1", LogFileHelper.ParseText("{Recording_ID!Value,0.0}", R1));
        }

        [Fact]
        public void FieldAndFormatEdits_KeepLabelText()
        {
            string text = "Time {T}";
            // Only the field name inside the braces changes; the text around it stays.
            LogFileHelper.AddOrReplaceFieldInText(ref text, "P");
            Assert.Equal("Time {P}", text);
            text = "{Speed} Warning!";
            LogFileHelper.AddOrReplaceFormatFieldInText(ref text, "Value,0.0");
            Assert.Equal("{Speed!Value,0.0} Warning!", text);
        }

        [Fact]
        public void ReadAvailableLogFields_Units()
        {
            Assert.True(LogFileHelper.ReadAvailableLogFields(LogFile, out string[] fields, out int rows));
            // A field followed by its _Units column is reported as one entry, the two names joined
            // by a semicolon.
            Assert.Equal(new[] { "Recording_ID", "Date", "Weight;Weight_Units", "Operator" }, fields);
            Assert.Equal(3, rows);

            // A later record with fewer children does not replace the one with the most.
            string mixed = Path.Combine(Ui.TempDir(), "mixed.xml");
            File.WriteAllText(mixed, "<LogFile><R><A>1</A><A_Units>V</A_Units><B>2</B><B_Units>s</B_Units><C>x</C></R><R><A>1</A><A_Units>V</A_Units><B>2</B><B_Units>s</B_Units></R></LogFile>");
            Assert.True(LogFileHelper.ReadAvailableLogFields(mixed, out fields, out rows));
            Assert.Equal(new[] { "A;A_Units", "B;B_Units", "C" }, fields);

            string other = Path.Combine(Ui.TempDir(), "other.xml");
            File.WriteAllText(other, "<Other><A><B>1</B></A></Other>");
            // Both the file with another root layout and the missing file give false, and the
            // missing file leaves fields null.
            Assert.False(LogFileHelper.ReadAvailableLogFields(other, out fields, out rows));
            Assert.False(LogFileHelper.ReadAvailableLogFields(other + ".missing", out fields, out rows));
            Assert.Null(fields);
        }

        /// <summary>
        /// Puts the conditions into Data slots 0, 1, 2 and so on, in the order given, and clears
        /// SelectAll so they apply; the default setup has five slots, which bounds the number of
        /// conditions.
        /// </summary>
        static DataSelectionSetup Filter(params (string field, Op op, object value, bool and)[] conditions)
        {
            var setup = new DataSelectionSetup { SelectAll = false };
            for (int i = 0; i < conditions.Length; i++)
                setup.Data[i] = new DataSelectionSetup.DataSelection { Used = true, LogFieldName = conditions[i].field, Operator = conditions[i].op, Value = conditions[i].value, And_Or = conditions[i].and };
            return setup;
        }

        /// <summary>
        /// Calls the private PassesFilter on a new LogTable on the STA thread, against R1 unless
        /// another line is given.
        /// </summary>
        static bool Passes(DataSelectionSetup setup, string[,] line = null) =>
            Ui.OnSta(() => (bool)TestKit.Call(new LogTable(), "PassesFilter", line ?? R1, setup));

        [Fact]
        public void PassesFilter_AndOrSelectAll()
        {
            // The default setup selects everything; clearing SelectAll without any used condition
            // selects nothing.
            Assert.True(Passes(new DataSelectionSetup()));
            Assert.False(Passes(new DataSelectionSetup { SelectAll = false }));
            var yes = ("Operator", Op.Equals, (object)"Ann", true);
            var no = ("Operator", Op.Equals, (object)"Bob", true);
            var noOr = ("Operator", Op.Equals, (object)"Bob", false);
            Assert.True(Passes(Filter(yes)));
            Assert.False(Passes(Filter(yes, no)));
            // The first condition's Or joins it to the next: Bob or Ann is true.
            Assert.True(Passes(Filter(noOr, yes)));
            // left to right: (no or yes) and no
            Assert.False(Passes(Filter(noOr, yes, no)));
            var unused = Filter(no);
            unused.Data[0].Used = false;
            // A condition marked unused counts as absent, so nothing is selected.
            Assert.False(Passes(unused));
        }

        /// <summary>
        /// Evaluates one condition alone, through the private GetFilterResult, against R1.
        /// </summary>
        static bool Result(string field, Op op, object value) =>
            Ui.OnSta(() => (bool)TestKit.Call(new LogTable(), "GetFilterResult", R1, Filter((field, op, value, true)).Data[0]));

        [Fact]
        public void GetFilterResult_NumericDateText()
        {
            // Weight 12.346 compared with the text 10 passes as greater.
            Assert.True(Result("Weight", Op.Is_greater_than, "10"));
            // 12.346 is not less than or equal to 12.3.
            Assert.False(Result("Weight", Op.Is_less_than_or_equal_to, "12.3"));
            Assert.True(Result("Weight", Op.Contains, "12.346"));
            Assert.False(Result("Weight", Op.Equals, 12.346));
            // A date-only value matches the record's date although the record also has a time of
            // 10:15.
            Assert.True(Result("Date", Op.Equals, new DateTime(2024, 3, 1)));
            Assert.True(Result("Date", Op.Is_less_than, new DateTime(2024, 3, 1, 10, 15, 1)));
            // A DateTime value does not match the non-date text of Operator.
            Assert.False(Result("Operator", Op.Equals, new DateTime(2024, 3, 1)));
            Assert.True(Result("Operator", Op.Begins_with, "An"));
            Assert.True(Result("Operator", Op.Does_not_contain, "Bob"));
            // R1 comes before R2 when compared as text.
            Assert.True(Result("Recording_ID", Op.Is_less_than, "R2"));
        }

        [Fact]
        public void Read_KeepsSelectionAndOrder()
        {
            Ui.Run(() =>
            {
                var log = new LogTable();
                var doc = new XmlDocument();
                // The stored list names R3 as selected and R1 as not selected, in that order.
                doc.LoadXml("<S><RecordingInfos><RecordingInfo><Name>R3</Name><Selected>True</Selected></RecordingInfo>" +
                            "<RecordingInfo><Name>R1</Name><Selected>False</Selected></RecordingInfo></RecordingInfos></S>");
                Assert.True(log.LoadRecordingListFromXml(doc.DocumentElement));
                Assert.True(log.GetValuesFromXMLLogIntoTable(LogFile, log.table1));
                var recordings = (System.Collections.Generic.List<RecordingInfo>)TestKit.Field(log, "m_Recordings");
                // The stored order and flags are kept, and R2, found only in the log, is appended
                // as selected (1).
                Assert.Equal(new[] { "R3;1", "R1;0", "R2;1" }, recordings.Select(r => r.ToString()));
                // The table holds the header row and only the selected recordings, in list order:
                // R3, then R2.
                Assert.Equal(new[] { "Recording_ID", "R3", "R2" }, TestKit.Rows(log.table1).Select(r => r[0]));
                Assert.False(log.GetValuesFromXMLLogIntoTable(LogFile + ".missing", log.table1));
            });
        }

        [Fact]
        public void DataSelectionSetup_XmlRoundTrip()
        {
            // Two conditions, leaving Data slots 2 to 4 unused.
            var setup = Filter(("Date", Op.Is_less_than, new DateTime(2024, 3, 3, 8, 30, 0), false), ("Weight", Op.Is_greater_than, "10", true));
            var doc = new XmlDocument();
            XmlNode sheet = doc.AppendChild(doc.CreateElement("Sheet"));
            setup.SaveToXml(doc, sheet);
            Assert.Single(sheet.SelectNodes("DataSelectionSetup"));

            var loaded = new DataSelectionSetup();
            Assert.True(loaded.LoadFromXml(sheet));
            Assert.False(loaded.SelectAll);
            // A DateTime value comes back as a DateTime and a text value as text, as the next
            // asserts show.
            Assert.Equal(new DateTime(2024, 3, 3, 8, 30, 0), loaded.Data[0].Value);
            Assert.Equal(Op.Is_less_than, loaded.Data[0].Operator);
            Assert.False(loaded.Data[0].And_Or);
            Assert.Equal("10", loaded.Data[1].Value);
            Assert.Equal("Weight", loaded.Data[1].LogFieldName);
            Assert.False(loaded.Data[2].Used);

            var absent = new DataSelectionSetup();
            // Without a DataSelectionSetup node the load gives false and keeps the defaults:
            // SelectAll set and five slots.
            Assert.False(absent.LoadFromXml(doc.CreateElement("Empty")));
            Assert.True(absent.SelectAll);
            Assert.Equal(5, absent.Data.Length);
        }

        [Fact]
        public void CellFont_XmlRoundTrip()
        {
            var setup = new LogTableSetup();
            // Only the first header has a font, bold and underlined; the second must load back
            // with none.
            setup.Headers.Add(new CellSetup { FixedText = "Weight", Font = new Font("Arial", 9f, FontStyle.Bold | FontStyle.Underline) });
            setup.Headers.Add(new CellSetup { FixedText = "Plain" });
            var doc = new XmlDocument();
            doc.LoadXml("<R>" + setup.GetAsXMLString() + "</R>");
            var loaded = new LogTableSetup();
            Assert.True(loaded.LoadFromXml(doc.DocumentElement));
            Font font = loaded.Headers[0].Font;
            Assert.Equal(FontStyle.Bold | FontStyle.Underline, font.Style);
            Assert.Equal(9f, font.Size);
            Assert.True(PersistencyHelperFunctions.FontsEqual(setup.Headers[0].Font, font));
            Assert.Null(loaded.Headers[1].Font);
            // Saving the loaded setup yields the same XML string, so the round trip loses nothing.
            Assert.Equal(setup.GetAsXMLString(), loaded.GetAsXMLString());
        }

        [Fact]
        public void Encryption_RoundTrip()
        {
            // A record of the current ticks, 30, 300 and a transformed name, separated by
            // semicolons.
            string record = DateTime.Now.Ticks + ";30;300;" + Encryption.Boring(Encryption.InverseByBase("LOGREADER", 10));
            string password = Encryption.MakePassword("BASE", "123");
            // The two strings are interleaved: B1A2S3E.
            Assert.Equal("B1A2S3E", password);
            // Each block of two letters is reversed, AB to BA and CD to DC; the odd E stays last.
            Assert.Equal("BADCE", Encryption.InverseByBase("ABCDE", 2));
            // Boring output contains no semicolon, so it cannot split the record's fields.
            Assert.DoesNotContain(";", Encryption.Boring("a;b;c"));
            string encrypted = Encryption.EncryptData(record, password);
            Assert.DoesNotContain("300", encrypted);
            // The encrypted text is Base64 that re-encodes to itself.
            Assert.Equal(encrypted, Convert.ToBase64String(Convert.FromBase64String(encrypted)));
            Assert.Equal(record, Encryption.DecryptData(encrypted, password));
            // A wrong password must either throw or decrypt to different text; a mismatch fails
            // Assert.Equal, which also counts as a throw.
            Assert.ThrowsAny<Exception>(() => Assert.Equal(record, Encryption.DecryptData(encrypted, "other")));
        }

        [Fact]
        public void LoadFromFile_MissingEntry_False()
        {
            Ui.Run(() =>
            {
                using (var bench = new Bench())
                {
                    SheetControl sheet = bench.Open();
                    string dir = Ui.TempDir();
                    string file = Path.Combine(dir, "other.LogTable");
                    // The file holds only an entry named Something, so it has none for the sheet
                    // to read.
                    bench.Program.Workbench.SaveData(file, "Something", new MemoryStream(new byte[] { 1 }));
                    Assert.False(((ISaveLoadSheet)sheet).Load(file));
                    Assert.False(((ISaveLoadSheet)sheet).Load(Path.Combine(dir, "missing.LogTable")));
                    // Failed loads leave the table empty and show no message box, since Bench
                    // records every message.
                    Assert.Equal(0, Bench.Table(sheet).TableRowCount);
                    Assert.Empty(bench.Messages);
                }
            });
        }
    }
}

// The rules the Word Organizer's jobs rest on: file kinds, saved column widths, the list sorter,
// folder steps, property look-up, skipped files, the picture template and the mended edge cases.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Perception.Common.Office_Controllers;
using Perception.Tests;
using Xunit;

namespace Perception.ZENLELIX.WordOrganizer.Tests
{
    /// <summary>
    /// Checks, one xUnit fact each, the rules the Word Organizer relies on. These are file kinds by
    /// extension, column widths passed as a semicolon string, the list sorter's text and date
    /// orders, and stepping a folder path up to its root. They also cover document properties with
    /// a custom fallback, a final report built from a list that names a missing file, the bookmarks
    /// of the embedded picture template, a browser on a missing folder, and a sheet setup that
    /// keeps a column it does not offer. Tests that build WinForms controls run on an STA thread
    /// through Sta.Run, and tests on sample files work on a copy from Fx.Samples that is deleted in
    /// finally.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void IsWordFile_IsImageFile()
        {
            // Extension checks ignore case here: "A.DOCX" and "d.PNG" both match. A name with no
            // extension is not a Word file.
            Assert.True(WordHelperClass.IsWordFile("A.DOCX"));
            Assert.True(WordHelperClass.IsWordFile("b.rtf"));
            Assert.False(WordHelperClass.IsWordFile("c.png"));
            Assert.False(WordHelperClass.IsWordFile("noext"));
            Assert.True(WordHelperClass.IsImageFile("d.PNG"));
            Assert.False(WordHelperClass.IsImageFile("e.txt"));
        }

        [Fact]
        public void ColumnWidths_FromString()
        {
            Sta.Run(() =>
            {
                using (var selector = new WordDocumentSelector())
                {
                    // The width is read before the set call, so the assert can show that the empty
                    // second entry leaves column 1 at the width it already had.
                    int second = selector.listView1.Columns[1].Width;
                    // The string "183;;x" has three entries. 183 goes to column 0 and the empty
                    // entry is skipped. The getter then reports only two widths, so "x" adds no
                    // third column.
                    selector.SetColumnWidthsSelectedGrid("183;;x");
                    Assert.Equal("183;" + second, selector.GetColumnWidthsSelectedGrid());
                }
            });
        }

        [Fact]
        public void Sorter_DateColumn_Reverses()
        {
            // The two fixed times are months apart, so their order is clear whatever short date
            // format the current culture uses.
            DateTime early = new DateTime(2024, 3, 1, 9, 0, 0), late = new DateTime(2024, 11, 20, 17, 30, 0);
            // The texts are written in the current culture's short formats. "unknown" in the
            // middle row is a value that is not a date.
            Func<DateTime, string> text = d => d.ToShortDateString() + " " + d.ToShortTimeString();
            var items = new List<ListViewItem>
            {
                new ListViewItem(new[] { "b", text(late) }),
                new ListViewItem(new[] { "c", "unknown" }),
                new ListViewItem(new[] { "A", text(early) }),
            };
            var sorter = new ListViewColumnSorter();
            // A fresh sorter is expected to keep the input order b, c, A. It does not sort by text
            // until a column and order are set.
            items.Sort(sorter.Compare);
            Assert.Equal(new[] { "b", "c", "A" }, items.Select(i => i.Text));

            sorter.SortColumn = 1;
            sorter.UseDateCompare = true;
            sorter.Order = SortOrder.Ascending;
            // In ascending date order the row that is not a date ("unknown") comes first, then
            // March before November.
            items.Sort(sorter.Compare);
            Assert.Equal(new[] { "c", "A", "b" }, items.Select(i => i.Text));
            sorter.Order = SortOrder.Descending;
            // Descending reverses the whole ascending result, so the row that is not a date moves
            // to the end.
            items.Sort(sorter.Compare);
            Assert.Equal(new[] { "b", "A", "c" }, items.Select(i => i.Text));

            sorter.SortColumn = 0;
            sorter.UseDateCompare = false;
            sorter.Order = SortOrder.Ascending;
            // Back on column 0 with text comparison, ascending order gives A, b, c.
            items.Sort(sorter.Compare);
            Assert.Equal(new[] { "A", "b", "c" }, items.Select(i => i.Text));
        }

        [Fact]
        public void RelativeDirectory_UpStopsAtRoot()
        {
            // Only the root of the temp path is taken, and "reports" and "week" are built under
            // it. The test does not create those folders.
            string root = Path.GetPathRoot(Path.GetTempPath());
            // The input ends with a separator. The first Up must still step from "week" to
            // "reports".
            var dir = new RelativeDirectory(Path.Combine(root, "reports", "week") + Path.DirectorySeparatorChar);
            dir.Up();
            Assert.Equal(Path.Combine(root, "reports"), dir.Path);
            dir.Up();
            Assert.Equal(root, dir.Path);
            // A third Up at the root leaves the path at the root: it neither throws nor empties
            // it.
            dir.Up();
            Assert.Equal(root, dir.Path);
        }

        [Fact]
        public void GetWordProperty_FallsBackToCustom()
        {
            // The test works on a temporary copy of the samples, which the finally block deletes.
            string folder = Fx.Samples();
            try
            {
                var word = new WordController();
                object doc = word.OpenDocument(Path.Combine(folder, "chapter1.docx"));
                Assert.Equal("Chapter 1: Test set-up", BackgroundPropertyReader.GetWordProperty(doc, "Title"));
                // "DUT" is expected to be found among the document's custom properties, as the
                // test name says, once it is not a built-in one.
                Assert.Equal("Breaker B-12", BackgroundPropertyReader.GetWordProperty(doc, "DUT"));
                // An empty property, an unknown name, an RTF document and a null document all give
                // "" rather than null or an exception.
                Assert.Equal("", BackgroundPropertyReader.GetWordProperty(doc, "Category"));
                Assert.Equal("", BackgroundPropertyReader.GetWordProperty(doc, "Unknown"));
                Assert.Equal("", BackgroundPropertyReader.GetWordProperty(word.OpenDocument(Path.Combine(folder, "chapter2.rtf")), "Title"));
                Assert.Equal("", BackgroundPropertyReader.GetWordProperty(null, "Title"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FinalReport_SkipsVanishedFile()
        {
            Sta.Run(() =>
            {
                string folder = Fx.Samples();
                try
                {
                    using (var selector = new WordDocumentSelector())
                    {
                        string report = Path.Combine(folder, "report.docx");
                        // "gone.docx" is not among the copied samples, so the list holds one
                        // missing file and one present file.
                        string[] list = { "gone.docx", "chapter2.rtf" };
                        // The call is still expected to return true even though one entry of the
                        // list is missing.
                        Assert.True(selector.CreateFinalReport(Path.Combine(folder, "master.docx"), list.Select(f => Path.Combine(folder, f)).ToArray(), report, false, false, false));
                        Assert.Equal(new[] { "SubDocument: " + Path.Combine(folder, "chapter2.rtf") }, Fx.Lines(report).Where(l => l.StartsWith("SubDocument")));
                        Assert.Contains("Unlinked: no", Fx.Lines(report));
                    }
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            });
        }

        [Fact]
        public void PictureTemplate_HasBothBookmarks()
        {
            // The template is read straight from the assembly's manifest resources as an Open
            // Packaging docx, without Word.
            using (Stream stream = typeof(WordDocumentSelector).Assembly.GetManifestResourceStream("Perception.ZENLELIX.WordOrganizer.Resources.PictureTemplate.docx"))
            using (Package package = Package.Open(stream, FileMode.Open, FileAccess.Read))
            {
                var xml = new XmlDocument();
                // In WordprocessingML the body lives in /word/document.xml, and bookmarks appear
                // there as w:bookmarkStart elements carrying a w:name attribute.
                using (Stream part = package.GetPart(new Uri("/word/document.xml", UriKind.Relative)).GetStream())
                    xml.Load(part);
                var names = xml.GetElementsByTagName("bookmarkStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Cast<XmlElement>()
                    .Select(e => e.GetAttribute("name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
                // The names are compared in document order, so an extra bookmark or a reordered
                // one fails the test.
                Assert.Equal(new[] { "Title_Filename", "Result_Display" }, names);
            }
        }

        [Fact]
        public void DocPath_MissingFolder_DoesNotThrow()
        {
            Sta.Run(() =>
            {
                using (var browser = new WordBrowser())
                {
                    // A fresh GUID in the name makes sure the folder does not exist.
                    browser.DocPath = Path.Combine(Path.GetTempPath(), "wo_missing_" + Guid.NewGuid().ToString("N"));
                    browser.RefreshList();
                    // RefreshList on the missing folder leaves the list empty instead of throwing.
                    Assert.Empty(browser.listView1.Items);
                    browser.DocPath = "";
                }
            });
        }

        [Fact]
        public void SheetSetup_KeepsUnknownColumn()
        {
            Sta.Run(() =>
            {
                using (var setup = new SheetSetup())
                {
                    // The first list gives the chosen columns and the second the chosen
                    // properties. Both output lists start empty, since the getters fill the list
                    // they are given.
                    setup.SetComboBoxesAndCheckedListBoxes(new List<string> { "Title", "Voltage" }, new List<string> { "Author" });
                    var columns = new List<string>();
                    setup.GetSelectedColumns(columns);
                    // "Voltage" comes back unchanged, so a column name the setup may not offer is
                    // kept rather than dropped.
                    Assert.Equal(new[] { "Title", "Voltage" }, columns);
                    var properties = new List<string>();
                    setup.GetSelectedPropertyList(properties);
                    Assert.Equal(new[] { "Author" }, properties);
                }
            });
        }
    }
}

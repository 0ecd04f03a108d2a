// The jobs of the Word Organizer sheet, each through the sheet's own controls, menus and dialogs
// on a copy of stubs/Host/samples/wordorganizer, with Word replaced by the host's Word stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Perception.Common;
using Perception.Tests;
using Perception.ZENLELIX.WordOrganizer.Properties;
using Xunit;

namespace Perception.ZENLELIX.WordOrganizer.Tests
{
    /// <summary>
    /// Each test runs through Fx.Job on a fresh temporary copy of the sample folder, which is
    /// deleted afterwards, so files created, renamed or deleted by one test never reach another.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Sheet_Opens()
        {
            Fx.Job((sheet, folder) =>
            {
                // Fx.Open stores the folder in the settings before Initialize, so the selector's
                // DocPath and SelectedFolder must both come from there.
                Assert.Equal(folder, sheet.selector.DocPath);
                Assert.Equal(folder, sheet.selector.SelectedFolder);
                // The master document is read from the settings entry that Fx.Open set to
                // master.docx in the folder.
                Assert.Equal(Path.Combine(folder, "master.docx"), sheet.MasterDocument);
                Assert.True(sheet.selector.Visible);
                // While the selector shows, the sheet's single Panel stays hidden.
                Assert.False(sheet.Controls.OfType<Panel>().Single().Visible);
                Assert.Contains("chapter1.docx", Fx.Names(sheet.selector.WordBrowser1.listView1));
                // The dynamic menu holds only the one item, Sheet properties...
                Assert.Equal(new[] { "Sheet properties..." }, sheet.GetDynamicMenu().Select(i => i.Text));
            });
        }

        [Fact]
        public void Browser_ListsMatchingFiles()
        {
            Fx.Job((sheet, folder) =>
            {
                // Fx.Browser switches to tab index 1 first, so the browser's controls are laid out
                // before they are used.
                WordBrowser browser = Fx.Browser(sheet);
                // The subfolder is created after the browser has listed the folder, so the Refresh
                // click below is needed for it to appear.
                Directory.CreateDirectory(Path.Combine(folder, "sub"));
                TestKit.Find<TextBox>(browser, "txtPath").Text = folder;
                TestKit.Find<Button>(browser, "btnRefresh").PerformClick();
                // The folder row comes first; the file rows are sorted before comparing because
                // their list order is not part of the rule. That gives five rows in total.
                Assert.Equal(new[] { "sub", "chapter1.docx", "chapter2.rtf", "master.docx", "picture.png" }, Fx.Names(browser.listView1).Take(1).Concat(Fx.Names(browser.listView1).Skip(1).OrderBy(n => n)));
                // Each file row after the folder row carries a parseable date in subitem 1.
                Assert.All(browser.listView1.Items.Cast<ListViewItem>().Skip(1), i => Assert.True(DateTime.TryParse(i.SubItems[1].Text, out _)));

                // Double-clicking the folder row opens it; Up goes back.
                ListViewItem sub = browser.listView1.Items[0];
                // The private double-click handler is invoked directly with a point inside the
                // folder row's bounds.
                TestKit.Call(browser, "listView1_MouseDoubleClick", browser.listView1, new MouseEventArgs(MouseButtons.Left, 2, sub.Bounds.Left + 5, sub.Bounds.Top + 3, 0));
                Assert.Equal(Path.Combine(folder, "sub"), browser.DocPath);
                // The new subfolder is empty, so the list clears.
                Assert.Empty(browser.listView1.Items);
                TestKit.Find<Button>(browser, "btnFolderUp").PerformClick();
                Assert.Equal(folder, browser.DocPath);
                // Going back up brings the same five rows back.
                Assert.Equal(5, browser.listView1.Items.Count);
            });
        }

        [Fact]
        public void PropertyColumns_Filled()
        {
            Fx.Job((sheet, folder) =>
            {
                // ClickModal clicks the sheet's properties item and answers the SheetSetup dialog
                // from a timer, because PerformClick blocks while the dialog is modal.
                Fx.ClickModal<SheetSetup>(sheet, "m_SheetPropertiesMenuItem", setup =>
                {
                    // Pointing the setup at chapter1.docx and refreshing fills the column combos
                    // with that document's property names, DUT among them.
                    setup.WordSetupDocument = Path.Combine(folder, "chapter1.docx");
                    TestKit.Find<Button>(setup, "btnRefresh").PerformClick();
                    ComboBox column1 = TestKit.Find<ComboBox>(setup, "cbxCustomColun1");
                    Assert.Contains("DUT", column1.Items.Cast<object>().Select(o => o.ToString()));
                    column1.SelectedItem = "DUT";
                    TestKit.Find<ComboBox>(setup, "cbxCustomColun2").SelectedItem = "Title";
                    TestKit.Find<Button>(setup, "btnOK").PerformClick();
                });
                // PropertyColumns keeps the two choices in combo order, first and second.
                Assert.Equal(new[] { "DUT", "Title" }, sheet.selector.PropertyColumns);

                WordBrowser browser = Fx.Browser(sheet);
                // Showing all fields adds subitems 2 and 3 for DUT and Title. Their text is
                // awaited with PumpUntil instead of being read straight away.
                TestKit.Find<CheckBox>(browser, "chkShowAllFields").Checked = true;
                Func<string, ListViewItem> row = name => browser.listView1.Items.Cast<ListViewItem>().First(i => i.Text == name);
                Assert.True(Sta.PumpUntil(() => row("chapter1.docx").SubItems.Count == 4 && row("chapter1.docx").SubItems[3].Text != ""));
                Assert.Equal("Breaker B-12", row("chapter1.docx").SubItems[2].Text);
                Assert.Equal("Chapter 1: Test set-up", row("chapter1.docx").SubItems[3].Text);
                // chapter2.rtf has neither property, so both extra cells stay empty.
                Assert.All(row("chapter2.rtf").SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2), s => Assert.Equal("", s.Text));
            });
        }

        [Fact]
        public void Watcher_TracksCreateRenameDelete()
        {
            Fx.Job((sheet, folder) =>
            {
                // The list is never refreshed by hand here; each change must arrive through the
                // watcher, so every check pumps messages until it holds.
                ListView list = Fx.Browser(sheet).listView1;
                File.Copy(Path.Combine(folder, "chapter1.docx"), Path.Combine(folder, "extra.docx"));
                Assert.True(Sta.PumpUntil(() => Fx.Names(list).Contains("extra.docx")));
                File.Move(Path.Combine(folder, "extra.docx"), Path.Combine(folder, "renamed.docx"));
                Assert.True(Sta.PumpUntil(() => Fx.Names(list).Contains("renamed.docx") && !Fx.Names(list).Contains("extra.docx")));
                // After another half second the renamed file must still be a single row, so a late
                // create event must not add a duplicate.
                Sta.Pump(500);
                Assert.Single(Fx.Names(list), "renamed.docx");
                File.Delete(Path.Combine(folder, "renamed.docx"));
                Assert.True(Sta.PumpUntil(() => !Fx.Names(list).Contains("renamed.docx")));
                // Only the four sample files remain.
                Assert.Equal(4, list.Items.Count);

                // Mono reports a rename as create and delete; Windows raises Renamed, given here by hand.
                WordBrowser browser = Fx.Browser(sheet);
                // Raising is switched off first, so the real events of the next move cannot touch
                // the list. Only the Renamed handler, called by hand with new and old names,
                // changes it.
                TestKit.Field<FileSystemWatcher>(browser, "m_Watcher").EnableRaisingEvents = false;
                File.Move(Path.Combine(folder, "master.docx"), Path.Combine(folder, "main.docx"));
                TestKit.Call(browser, "m_Watcher_Renamed", null, new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "main.docx", "master.docx"));
                // master.docx is replaced by main.docx in place, with no extra row.
                Assert.Equal(new[] { "chapter1.docx", "chapter2.rtf", "main.docx", "picture.png" }, Fx.Names(list).OrderBy(n => n));
            });
        }

        [Fact]
        public void PropertiesForm_ListsChosenProperties()
        {
            Fx.Job((sheet, folder) =>
            {
                // With PropDialogShowAll false, the dialog lists the file facts plus the browser's
                // PropertyList and nothing else.
                Settings.Default.PropDialogShowAll = false;
                WordBrowser browser = Fx.Browser(sheet);
                browser.PropertyList = new List<string> { "Title", "DUT" };
                // The right-click selects the row, so the Properties item acts on chapter1.docx.
                Fx.RightClick(browser, "chapter1.docx");
                Fx.ClickModal<PropertiesForm>(browser, "propertiesToolStripMenuItem", form =>
                {
                    // The grid rows are keyed by their text, with the value in subitem 1.
                    Dictionary<string, string> rows = form.Grid.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                    Assert.Equal("chapter1.docx", rows["Name"]);
                    Assert.Equal(folder, rows["Folder"]);
                    Assert.Equal("Chapter 1: Test set-up", rows["Title"]);
                    Assert.Equal("Breaker B-12", rows["DUT"]);
                    // Author is not in PropertyList, so it is hidden while ShowAllProperties is
                    // off.
                    Assert.False(rows.ContainsKey("Author"));
                    // Setting ShowAllProperties rebuilds the grid straight away, so the rows are
                    // read again. A property without a value, such as Keywords, shows as an empty
                    // string.
                    form.ShowAllProperties = true;
                    rows = form.Grid.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                    Assert.Equal("Test engineer", rows["Author"]);
                    Assert.Equal("", rows["Keywords"]);
                    Assert.Equal("Breaker B-12", rows["DUT"]);
                    form.ShowAllProperties = false;
                });

                // The selected list's Properties shows the file facts only.
                sheet.SetSelectedSubDocuments(new[] { Path.Combine(folder, "chapter1.docx") });
                ListViewItem selected = sheet.selector.listView1.Items[0];
                // As in the browser, the right mouse-down handler gets a point inside the first
                // row, and the context menu is closed before its item is clicked.
                TestKit.Call(sheet.selector, "listView1_MouseDown", sheet.selector.listView1, new MouseEventArgs(MouseButtons.Right, 1, selected.Bounds.Left + 5, selected.Bounds.Top + 3, 0));
                TestKit.Field<ContextMenuStrip>(sheet.selector, "contextMenuStrip1").Close();
                // For the selected list, the dialog lists only the five file facts, in this order,
                // and no document properties.
                Fx.ClickModal<PropertiesForm>(sheet.selector, "propertiesToolStripMenuItem", form =>
                    Assert.Equal(new[] { "Name", "Folder", "Size", "Created", "Modified" }, form.Grid.Items.Cast<ListViewItem>().Select(i => i.Text)));
            });
        }

        [Fact]
        public void DocPreview_ShowsText()
        {
            Fx.Job((sheet, folder) =>
            {
                WordBrowser browser = Fx.Browser(sheet);
                // Each pair holds a file and a text its preview must contain. Carriage returns are
                // stripped from the preview, so the expected text can use a bare newline.
                foreach (var expected in new[] { Tuple.Create("chapter1.docx", "Chapter 1: Test set-up\nThe device under test was mounted in cell 2."), Tuple.Create("chapter2.rtf", "The breaker cleared the fault in 42 ms.") })
                {
                    Fx.RightClick(browser, expected.Item1);
                    Fx.ClickModal<DocPreview>(browser, "previewToolStripMenuItem", preview => Assert.Contains(expected.Item2, preview.PreviewText.Replace("\r", "")));
                }
                Fx.RightClick(browser, "picture.png");
                // A picture opens a BitmapPreview instead, whose only PictureBox holds the 64 by
                // 48 image.
                Fx.ClickModal<BitmapPreview>(browser, "previewToolStripMenuItem", preview => Assert.Equal(new System.Drawing.Size(64, 48), preview.Controls.OfType<PictureBox>().Single().Image.Size));
            });
        }

        [Fact]
        public void Delete_RemovesSeveralFilesAfterConfirmation()
        {
            Fx.Job((sheet, folder) =>
            {
                ListView list = Fx.Browser(sheet).listView1;
                string asked = null;
                // The script answers Yes and records the question text, so no modal box blocks the
                // test; Fx.Job resets it afterwards.
                PerceptionMessageBox.Script = (text, caption) => { asked = text; return DialogResult.Yes; };
                // Exactly the two chapter files are selected and every other row is deselected.
                foreach (ListViewItem item in list.Items) item.Selected = item.Text.StartsWith("chapter");
                TestKit.Call(sheet.selector.WordBrowser1, "deleteToolStripMenuItem_Click", null, EventArgs.Empty);
                // The confirmation lists each file on its own line.
                Assert.Contains(Environment.NewLine + "chapter1.docx", asked);
                Assert.Contains(Environment.NewLine + "chapter2.rtf", asked);
                Assert.False(File.Exists(Path.Combine(folder, "chapter1.docx")) || File.Exists(Path.Combine(folder, "chapter2.rtf")));
                // The list is polled until two rows remain, since it only shrinks after the files
                // are gone.
                Assert.True(Sta.PumpUntil(() => list.Items.Count == 2));
            });
        }

        [Fact]
        public void FolderInsert_ThenMoveDown()
        {
            Fx.Job((sheet, folder) =>
            {
                WordDocumentSelector selector = sheet.selector;
                Button insert = TestKit.Find<Button>(selector, "btnInsertDoc");
                Assert.True(insert.Enabled);
                // An owner file named ~$apter1.docx is added before inserting. It is missing from
                // the names checked below, so files of that kind are not inserted.
                File.WriteAllText(Path.Combine(folder, "~$apter1.docx"), "owner file of an open chapter");
                insert.PerformClick();
                ListView list = selector.listView1;
                Assert.Equal(new[] { "chapter1.docx", "chapter2.rtf", "master.docx", "picture.png" }, Fx.Names(list).OrderBy(n => n));
                // before keeps the inserted order, which the moves are checked against.
                string[] before = Fx.Names(list);

                Button down = TestKit.Find<Button>(selector, "btnDocMoveDown");
                Button up = TestKit.Find<Button>(selector, "btnDocMoveUp");
                // With the first three of four rows selected, Up is disabled because the block
                // already touches the top.
                for (int i = 0; i < 3; i++) list.Items[i].Selected = true;
                Assert.True(down.Enabled);
                Assert.False(up.Enabled);
                down.PerformClick();
                // Down shifts the selected block by one as a whole. For rows a, b, c, d this gives
                // d, a, b, c, and the selection follows to indices 1 to 3.
                Assert.Equal(new[] { before[3], before[0], before[1], before[2] }, Fx.Names(list));
                Assert.Equal(new[] { 1, 2, 3 }, list.SelectedIndices.Cast<int>());
                // The block now ends at the last row, so Down turns off.
                Assert.False(down.Enabled);
                up.PerformClick();
                // Up undoes the move exactly.
                Assert.Equal(before, Fx.Names(list));

                // Remove takes the selection away, Del deselects the rest.
                TestKit.Find<Button>(selector, "btnRemoveDoc").PerformClick();
                // Remove drops the three selected rows and leaves only the old fourth row.
                Assert.Equal(new[] { before[3] }, Fx.Names(list));
                list.Items[0].Selected = true;
                // The key handler is called with Delete while the last row is selected, and the
                // list ends up empty.
                TestKit.Call(selector, "listView1_KeyDown", list, new KeyEventArgs(Keys.Delete));
                Assert.Empty(list.Items);
            });
        }

        [Fact]
        public void FinalReport_Word()
        {
            Fx.Job((sheet, folder) =>
            {
                string report = Path.Combine(folder, "report.docx");
                string[] list = { "chapter1.docx", "picture.png", "chapter2.rtf" };
                // The output file holds text lines describing each step, so the whole report can
                // be compared line by line.
                Assert.True(((IWordOrganizer)sheet).CreateFinalReport(Path.Combine(folder, "master.docx"), list.Select(f => Path.Combine(folder, f)).ToArray(), report, false, true, false));

                // The picture is wrapped into TempPictureFile1.docx in the temp folder, which
                // takes its slot between the two chapters.
                string picture = Path.Combine(Path.GetTempPath(), "TempPictureFile1.docx");
                Assert.Equal(new[]
                {
                    "Document: " + Path.Combine(folder, "master.docx"),
                    "SubDocument: " + Path.Combine(folder, "chapter1.docx"),
                    "SubDocument: " + picture,
                    "SubDocument: " + Path.Combine(folder, "chapter2.rtf"),
                    "Note: table of contents not updated: needs Word",
                    "Unlinked: yes",
                    "Expanded: yes",
                }, Fx.Lines(report));
                // The picture document is built from PictureTemplate.docx in a WordOrganizer
                // folder under the personal folder, and that template must exist after the run.
                string template = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "WordOrganizer", "PictureTemplate.docx");
                Assert.True(File.Exists(template));
                // The image goes to bookmark Result_Display and its file name to Title_Filename.
                // The wrapper itself is neither unlinked nor expanded.
                Assert.Equal(new[]
                {
                    "Document: " + template,
                    "Image: " + Path.Combine(folder, "picture.png") + " (bookmark Result_Display)",
                    "Text: picture.png (bookmark Title_Filename)",
                    "Unlinked: no",
                    "Expanded: no",
                }, Fx.Lines(picture));
                // The created report's path is remembered in the settings.
                Assert.Equal(report, Settings.Default.LastCreatedDocument);
            });
        }

        [Fact]
        public void FinalReport_Pdf()
        {
            Fx.Job((sheet, folder) =>
            {
                string report = Path.Combine(folder, "report.pdf");
                // Temp .docx files other than the picture wrappers are listed before and after, to
                // show that the PDF path leaves no intermediate document behind.
                Func<string[]> tempDocuments = () => Directory.GetFiles(Path.GetTempPath(), "*.docx").Where(f => !Path.GetFileName(f).StartsWith("TempPictureFile")).ToArray();
                string[] before = tempDocuments();
                Assert.True(((IWordOrganizer)sheet).CreateFinalReport(Path.Combine(folder, "master.docx"), new[] { Path.Combine(folder, "chapter1.docx") }, report, true, false, false));

                List<string> lines = Fx.Lines(report);
                // The .pdf file starts with a text note instead of PDF content, and its third line
                // names the sub-document.
                Assert.Equal("Not a PDF: PDF output needs Word", lines[0]);
                Assert.Equal("SubDocument: " + Path.Combine(folder, "chapter1.docx"), lines[2]);
                Assert.Contains("Unlinked: yes", lines);
                Assert.Equal(before, tempDocuments());
                Assert.Equal(report, Settings.Default.LastCreatedDocument);
            });
        }

        [Fact]
        public void Workbench_RoundTrip()
        {
            Fx.Job((sheet, folder) =>
            {
                string sub = Directory.CreateDirectory(Path.Combine(folder, "sub")).FullName;
                sheet.selector.PropertyColumns.AddRange(new[] { "DUT", "Title" });
                sheet.selector.PropertyList.Clear();
                // PropertyList is cleared first, so the copy can only show Author if it was
                // serialized.
                sheet.selector.PropertyList.Add("Author");
                sheet.selector.ShowExtraPropertyColumns = true;
                sheet.selector.UpdateListView();
                sheet.selector.SetColumnWidthsAvailableGrid("200;120;90;80");
                sheet.selector.SetColumnWidthsSelectedGrid("150;110");
                sheet.selector.SelectedFolder = sub;
                sheet.UserName = "Report sheet";
                sheet.CreatePDF = true;
                sheet.Unlinked = false;
                sheet.ViewInWordAftercreation = true;
                string[] list = { Path.Combine(folder, "chapter2.rtf"), Path.Combine(folder, "chapter1.docx") };
                sheet.SetSelectedSubDocuments(list);

                // GetObjectData writes the sheet with a File context, and the non-public (info,
                // context) constructor reads it back.
                var info = new SerializationInfo(typeof(WordOrganizerSheet), new FormatterConverter());
                var context = new StreamingContext(StreamingContextStates.File);
                sheet.GetObjectData(info, context);
                // The settings are changed between saving and loading, so the copy's master
                // document and DocPath must come from the serialized data and not from the
                // settings.
                Settings.Default.WordSelectorPath = sub;
                Settings.Default.WordSelectorMasterDocument = "";
                var copy = (WordOrganizerSheet)Activator.CreateInstance(typeof(WordOrganizerSheet), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { info, context }, null);

                Assert.Equal("Report sheet", copy.UserName);
                Assert.Equal(Path.Combine(folder, "master.docx"), copy.MasterDocument);
                Assert.True(copy.CreatePDF && !copy.Unlinked && copy.ViewInWordAftercreation);
                // The selected documents keep their order, chapter2.rtf before chapter1.docx.
                Assert.Equal(list, copy.GetSelectedSubDocuments());
                Assert.Equal(folder, copy.selector.DocPath);
                Assert.Equal(sub, copy.selector.SelectedFolder);
                Assert.Equal(new[] { "DUT", "Title" }, copy.selector.PropertyColumns);
                Assert.Equal(new[] { "Author" }, copy.selector.PropertyList);
                Assert.True(copy.selector.ShowExtraPropertyColumns);
                // Column widths come back as the same semicolon-separated strings that were set.
                Assert.Equal("200;120;90;80", copy.selector.GetColumnWidthsAvailableGrid());
                Assert.Equal("150;110", copy.selector.GetColumnWidthsSelectedGrid());
                // No form owns the copy, so it is disposed here.
                copy.Dispose();
            });
        }
    }
}

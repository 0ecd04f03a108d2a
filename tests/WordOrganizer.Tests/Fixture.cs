// Helpers of the Word Organizer tests: a temporary copy of the samples, the sheet opened the host's
// way and shown, private members of the part's forms, and modal dialogs answered by a timer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Perception.Common;
using Perception.Tests;
using Perception.ZENLELIX.WordOrganizer.Properties;
using Xunit;
using static Perception.Tests.TestKit;

namespace Perception.ZENLELIX.WordOrganizer.Tests
{
    internal static class Fx
    {
        /// <summary>A new temporary folder holding the samples of stubs/Host/samples/wordorganizer.</summary>
        public static string Samples()
        {
            string target = Path.Combine(Path.GetTempPath(), "wo_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(Sample("wordorganizer")))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            return target;
        }

        /// <summary>Opens the sheet as the host does, on the folder remembered in the settings, and shows it.</summary>
        public static WordOrganizerSheet Open(Form form, string folder)
        {
            Settings.Default.WordSelectorPath = folder;
            Settings.Default.SelectedFolder = folder;
            Settings.Default.WordSelectorMasterDocument = Path.Combine(folder, "master.docx");
            HostProgram program = NewProgram();
            var sheet = new WordOrganizerSheet();
            program.SheetManager.Add(sheet);
            Assert.Equal(Sheets.InitializeState.Initialized, sheet.Initialize(program));
            sheet.Dock = DockStyle.Fill;
            form.Size = new System.Drawing.Size(1000, 750);
            form.Controls.Add(sheet);
            // The host shows the sheet's dynamic menu in its own menu strip.
            var menu = new MenuStrip();
            menu.Items.AddRange(sheet.GetDynamicMenu());
            form.Controls.Add(menu);
            form.Show();
            Sta.Pump(200);
            return sheet;
        }

        /// <summary>Runs the job on the sheet opened on a fresh copy of the samples.</summary>
        public static void Job(Action<WordOrganizerSheet, string> job)
        {
            Sta.Run(() =>
            {
                string folder = Samples();
                try
                {
                    using (var form = new Form())
                        job(Open(form, folder), folder);
                }
                finally
                {
                    PerceptionMessageBox.Script = null;
                    Directory.Delete(folder, true);
                }
            });
        }

        /// <summary>Selects the tab "Individual File Selection", where the browser is.</summary>
        public static WordBrowser Browser(WordOrganizerSheet sheet)
        {
            Field<TabControl>(sheet.selector, "tabControl1").SelectedIndex = 1;
            Sta.Pump(100);
            return sheet.selector.WordBrowser1;
        }

        /// <summary>Row texts (column 0) of a list view.</summary>
        public static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>Right-clicks the browser row of that name, so the context menu acts on it.</summary>
        public static void RightClick(WordBrowser browser, string name)
        {
            ListViewItem item = browser.listView1.Items.Cast<ListViewItem>().First(i => i.Text == name);
            var at = new System.Drawing.Point(item.Bounds.Left + 5, item.Bounds.Top + item.Bounds.Height / 2);
            Call(browser, "listView1_MouseDown", browser.listView1, new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
            Field<ContextMenuStrip>(browser, "contextMenuStrip1").Close();
        }

        /// <summary>Clicks the menu item (a field of the owner) and lets the handler answer the modal form of type T.</summary>
        public static void ClickModal<T>(object owner, string itemField, Action<T> handle) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            Exception error = null;
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                try { handle(form); }
                catch (Exception ex) { error = ex; }
                if (form.DialogResult == DialogResult.None) form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            Field<ToolStripItem>(owner, itemField).PerformClick();
            timer.Dispose();
            if (error != null) throw new Exception("In the dialog: " + error.Message, error);
        }

        /// <summary>The lines of a file the Word stand-in saved.</summary>
        public static List<string> Lines(string file)
        {
            return File.ReadAllLines(file).ToList();
        }
    }
}

// Helpers of the STL verification tests: open the sheet as Host.exe does, load sample recordings,
// reach private members, and answer modal dialogs and message boxes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Perception;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.Sheets.STLVerification;
using Perception.Tests;
using Perception.Controls;
using Perception.UserKeys;
using TimeView;
using static Perception.Tests.TestKit;

namespace STLVerification.Tests
{
    static class H
    {
        public static object Call(object o, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = o.GetType(); m == null; t = t.BaseType)
                m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static void Click(object o, string handler) => Call(o, handler, o, EventArgs.Empty);

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        /// <summary>Message box texts shown since the last Sheet() call (answered Yes).</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Creates the sheet as Host.exe does (program, Initialize) in a shown form and runs the job.</summary>
        public static void Sheet(Action<STLSheet, HostProgram> job)
        {
            Sta.Run(() =>
            {
                HostProgram program = NewProgram();
                Messages.Clear();
                PerceptionMessageBox.Script = (text, caption) => { Messages.Add(text); return DialogResult.Yes; };
                // A modal form nobody answers is closed after a while (and noted), so a test fails instead of hanging.
                var stale = new Dictionary<Form, int>();
                var watchdog = new Timer { Interval = 500 };
                watchdog.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                        if ((stale[f] = stale.TryGetValue(f, out int n) ? n + 1 : 1) > 6)
                        {
                            Messages.Add("UNANSWERED " + f.Text + ": " + string.Join(" ", All(f).Select(c => c.Text)));
                            f.DialogResult = DialogResult.Cancel;
                        }
                };
                watchdog.Start();
                using (watchdog)
                using (var form = new Form { Size = new Size(1300, 950) })
                {
                    var sheet = new STLSheet();
                    program.SheetManager.Add(sheet);
                    sheet.Initialize(program);
                    sheet.Dock = DockStyle.Fill;
                    form.Controls.Add(sheet);
                    form.Show();
                    Application.DoEvents();
                    try { job(sheet, program); }
                    finally { PerceptionMessageBox.Script = null; }
                }
            });
        }

        public static T Page<T>(STLSheet sheet) where T : Control => Get<BaseEntry[]>(sheet, "m_Entry_Forms").OfType<T>().Concat(All(sheet).OfType<T>()).First();

        /// <summary>
        /// Answers the next modal forms (message boxes and dialogs) while the action runs: each one is
        /// given to <paramref name="answer"/>, which sets its controls and returns the result (None: leave it).
        /// </summary>
        public static void Modal(Func<Form, DialogResult> answer, Action action)
        {
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && f.Visible && seen.Add(f))
                    {
                        DialogResult r = answer(f);
                        if (r != DialogResult.None) f.DialogResult = r;
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Loads the sample into the pool, as File > Open recording does, and shows its channel as
        /// the only trace of the display.
        /// </summary>
        public static DTrace Trace(PerceptionDisplay display, string sample, string channel)
        {
            Xunit.Assert.True(RecordingManagerFactory.Create().OpenRecordings.OpenRecording(Sample(sample), "", out _));
            DisplayHelper.ClearDisplay(display.pDisplay);
            return DisplayHelper.AddTrace(display.pDisplay, 1, 1, channel);
        }

        /// <summary>Opens the recording through the page's Preparations opener and picks trace <paramref name="index"/>.</summary>
        public static void OpenWithDialogs(PreparationsControl prep, string file, int index)
        {
            Modal(f =>
            {
                if (f is RecordingOpenerForm r) { r.cbxBoxFileName.Text = file; Click(r, "btnOpen_Click"); }
                if (f is AddTraceToDisplay a) a.cbxAvailableTraces.SelectedIndex = index;
                return DialogResult.OK;
            }, () => Click(prep, "btnRecordingOpener_Click"));
        }

        /// <summary>Opens the recording through the power factor page's opener: current first, voltage second. Returns the pair the dialog pre-set.</summary>
        public static string OpenPf(PowerFactorPage page, string sample)
        {
            string preset = null;
            Modal(f =>
            {
                if (f is RecordingOpenerForm r) { r.cbxBoxFileName.Text = Sample(sample); Click(r, "btnOpen_Click"); }
                if (f is AddTracesToDisplay a)
                {
                    preset = a.cbxAvailableTraces1.Text + " / " + a.cbxAvailableTraces2.Text;
                    a.cbxAvailableTraces1.SelectedItem = "I";
                    a.cbxAvailableTraces2.SelectedItem = a.cbxAvailableTraces2.Items.Contains("U") ? "U" : "I";
                }
                return DialogResult.OK;
            }, () => Click(page, "btnRecordingOpener_Click"));
            return preset;
        }

        /// <summary>The value a result box holds (its Tag, else its text).</summary>
        public static double Box(Control page, string name) => (double)Call(page, "GetTextBoxDouble", Get<TextBox>(page, name));

        /// <summary>Shows the ZENLELIX page with the sample's "I" trace and detects its crests.</summary>
        public static ZENLELIXDemoPage Crests(STLSheet sheet, string sample)
        {
            var page = Page<ZENLELIXDemoPage>(sheet);
            Trace(Get<PerceptionDisplay>(page, "DisplayZENLELIXDemo"), sample, "I");
            Click(page, "DetectAllCrests_Click");
            return page;
        }

        /// <summary>Refreshes the inspector with the mask and selects the source of that short name.</summary>
        public static void Inspect(DataSourcesInspector insp, string mask, string shortName)
        {
            Modal(f => { ((DataSourceSelecionRefreshDialog)f).cbxSelectionMask.Text = mask; return DialogResult.OK; }, () => Click(insp, "btnRefresh_Click"));
            Get<ComboBox>(insp, "cbxSelectedDataSource").SelectedItem = shortName;
        }

        /// <summary>Answers every modal form with Yes/OK.</summary>
        public static void Yes(Action action) => Modal(f => f.GetType().Name.Contains("MessageBox") ? DialogResult.Yes : DialogResult.OK, action);
    }
}

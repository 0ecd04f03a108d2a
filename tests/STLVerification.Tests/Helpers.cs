// Helpers of the STL verification tests: open the sheet as Host.exe does, load sample recordings,
// reach private members, and answer modal dialogs and message boxes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Perception;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.Sheets.STLVerification;
using Perception.Tests;

namespace STLVerification.Tests
{
    static class H
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object o, string method, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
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

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        public static string Samples
        {
            get
            {
                for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "stubs/Host/samples"))) return Path.Combine(d.FullName, "stubs/Host/samples");
                throw new DirectoryNotFoundException("stubs/Host/samples");
            }
        }

        /// <summary>Loads a sample recording into the pool, as File > Open recording does.</summary>
        public static RmOpenRecording Open(string sample)
        {
            Assert(RecordingManagerFactory.Create().OpenRecordings.OpenRecording(Path.Combine(Samples, sample), "", out RmOpenRecording rec));
            return rec;
        }

        static void Assert(bool b) { if (!b) throw new InvalidOperationException("recording not opened"); }

        /// <summary>Message box texts shown since the last Sheet() call (answered Yes).</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Creates the sheet as Host.exe does (program, Initialize) in a shown form and runs the job.</summary>
        public static void Sheet(Action<STLSheet, HostProgram> job)
        {
            Sta.Run(() =>
            {
                var program = new HostProgram();
                ProgramProvider.Program = program;
                Messages.Clear();
                PerceptionMessageBox.Script = (text, caption) => { Messages.Add(text); return DialogResult.Yes; };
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

        public static T Page<T>(STLSheet sheet) where T : BaseEntry => All(sheet).OfType<T>().Single();

        /// <summary>
        /// Answers the next modal forms (message boxes and dialogs) while the action runs: each one is
        /// given to <paramref name="answer"/>, which sets its controls and returns the result.
        /// </summary>
        public static void Modal(Func<Form, DialogResult> answer, Action action)
        {
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && f.Visible && seen.Add(f)) f.DialogResult = answer(f);
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Answers every modal form with Yes/OK.</summary>
        public static void Yes(Action action) => Modal(f => f.AcceptButton != null ? DialogResult.OK : DialogResult.Yes, action);
    }
}

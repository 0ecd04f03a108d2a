using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Perception;
using Perception.Common;
using Perception.Components;
using Perception.Tests;
using Perception.ZENLELIX.LogFile2Table;
using static Perception.Tests.TestKit;

namespace LogFile2Table.Tests
{
    /// <summary>Reflection, a long-lived STA thread, buttons, a temporary folder and a table row's text.</summary>
    static class Ui
    {
        public static void Set(object o, string field, object value) => o.GetType().GetField(field, Any).SetValue(o, value);

        /// <summary>
        /// Mono's WinForms posts BackgroundWorker events to the first UI thread of the process, so
        /// every test runs on one long-lived STA thread.
        /// </summary>
        static readonly BlockingCollection<Action> s_Queue = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (Action a in s_Queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                s_Queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T OnSta<T>(Func<T> f)
        {
            T result = default(T);
            Run(() => result = f());
            return result;
        }

        public static void Click(Control c, string button) => Ctl<Button>(c, button).PerformClick();

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "LogFile2Table.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Ok(Form form) => Ctl<Button>(form, "btnOK").PerformClick();

        public static string Row(Table table, int row) => string.Join(" | ", Rows(table)[row - 1]);
    }

    /// <summary>The stand-in program with log sheets shown in forms, as Host.exe opens them.</summary>
    sealed class Bench : IDisposable
    {
        public readonly HostProgram Program = TestKit.NewProgram();
        public readonly List<string> Messages = new List<string>();
        private readonly List<Form> m_Forms = new List<Form>();

        public Bench()
        {
            PerceptionMessageBox.Script = (text, caption) => { Messages.Add(text); return DialogResult.OK; };
        }

        public SheetControl Open()
        {
            var sheet = new SheetControl();
            Program.SheetManager.Add(sheet);
            sheet.Initialize(Program);
            Show(sheet);
            return sheet;
        }

        public void Show(SheetControl sheet)
        {
            var form = new Form { Width = 1000, Height = 650 };
            sheet.Dock = DockStyle.Fill;
            form.Controls.Add(sheet);
            form.Show();
            m_Forms.Add(form);
            Sta.Pump(50);
        }

        public static LogTable Log(SheetControl sheet) => (LogTable)TestKit.Field(sheet, "logTable1");

        public static Table Table(SheetControl sheet) => Log(sheet).table1;

        public static string Layout(SheetControl sheet) => ((LogTableSetup)TestKit.Field(Log(sheet), "m_LogTableSetup")).GetAsXMLString();

        /// <summary>Sets the log file and reads it with "(re)Read log file".</summary>
        public static void Read(SheetControl sheet, string file)
        {
            Log(sheet).LogFileName = file;
            Ui.Click(sheet, "btnReadLogFile");
            Settle();
        }

        /// <summary>Pumps until no read is running and the posted table updates are done.</summary>
        public static void Settle()
        {
            Sta.PumpUntil(() => !Application.OpenForms.OfType<DataReadingProgress>().Any());
            Sta.Pump(150);
        }

        /// <summary>Saves the sheets as Host.exe saves a workbench: in order, with the path as context.</summary>
        public List<SerializationInfo> SaveWorkbench(string vwb, params SheetControl[] sheets)
        {
            Program.Workbench.CurrentVwb = vwb;
            var infos = new List<SerializationInfo>();
            foreach (SheetControl sheet in sheets)
            {
                var info = new SerializationInfo(typeof(SheetControl), new FormatterConverter());
                sheet.GetObjectData(info, new StreamingContext(StreamingContextStates.File, vwb));
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>Opens a workbench as Host.exe does (construct, add in order, Initialize all, PostLoad all), then shows the sheets.</summary>
        public List<SheetControl> OpenWorkbench(string vwb, List<SerializationInfo> infos)
        {
            var sheets = infos.Select(i => new SheetControl(i, new StreamingContext(StreamingContextStates.File, vwb))).ToList();
            foreach (SheetControl s in sheets) Program.SheetManager.Add(s);
            foreach (SheetControl s in sheets) s.Initialize(Program);
            foreach (SheetControl s in sheets) s.PostLoad();
            foreach (SheetControl s in sheets) Show(s);
            return sheets;
        }

        /// <summary>Closes the sheets as Host.exe closes their tabs.</summary>
        public void Close(params SheetControl[] sheets)
        {
            foreach (SheetControl s in sheets)
            {
                Program.SheetManager.Remove(s);
                s.FindForm().Dispose();
            }
        }

        public void Dispose()
        {
            PerceptionMessageBox.Script = null;
            foreach (Form f in m_Forms) f.Dispose();
        }
    }
}

// Helpers of the harmonic analysis tests: the sample recording in the pool as Host.exe loads it,
// an initialized sheet shown in a form, the Configure Wizard and other modal dialogs driven by a
// timer, and pool values.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Perception.Common;
using Perception.Tests;
using Perception.ZENLELIX.HarmonicAnalysis;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using Xunit;
using static Perception.Tests.TestKit;

namespace Perception.HarmonicAnalysis.Tests
{
    static class Fx
    {
        /// <summary>
        /// Runs the job on a new sheet (default settings) initialized with a new program and shown in
        /// a form; with traces given, the Configure Wizard first shows them.
        /// </summary>
        public static void Sheet(Action<SheetControl, HostProgram> job, string[] traces = null, string csv = null)
        {
            Sta.Run(() =>
            {
                Settings.Default.Reset();
                PerceptionMessageBox.Script = null;
                HostProgram program = NewProgram(csv ?? Sample("harmonics_50Hz.csv"));
                using (var form = new Form { Width = 1100, Height = 650 })
                {
                    var sheet = Show(form, program);
                    try
                    {
                        if (traces != null) Configure(sheet, traces);
                        job(sheet, program);
                    }
                    finally
                    {
                        PerceptionMessageBox.Script = null;
                        sheet.Dispose();
                    }
                }
            });
        }

        public static SheetControl Show(Form form, HostProgram program, SheetControl sheet = null)
        {
            sheet = sheet ?? new SheetControl();
            sheet.Dock = DockStyle.Fill;
            program.SheetManager.Add(sheet);
            sheet.Initialize(program);
            form.Controls.Add(sheet);
            form.Show();
            sheet.PostLoad();
            Sta.Pump(100);
            return sheet;
        }

        /// <summary>The Configure Wizard with these traces, harmonics, cycles and cycle signal.</summary>
        public static void Configure(SheetControl sheet, string[] traces, int harmonics = 10, int cycles = 1, string cycle = "")
        {
            Modal<AutoConfigureForm>(d =>
            {
                d.TraceNames = traces;
                d.nupHarmonics.Value = harmonics;
                d.nupUsedCycles.Value = cycles;
                d.dsCycleSignal.DataSourceName = cycle;
                Ok(d);
            }, () => Click(sheet, "btnWizard"));
        }

        /// <summary>Clicks the menu panel's button of that name.</summary>
        public static void Click(SheetControl sheet, string button)
        {
            Ctl<Button>(sheet, button).PerformClick();
        }

        public static Perception.Components.Display Display(SheetControl s) => Field<Perception.Controls.PerceptionDisplay>(s, "display1").pDisplay;

        public static TimeView.DCursor Cursor1(SheetControl s) => Display(s).TimeDisplay.Cursors[1];

        /// <summary>Closes the dialog as its OK (or Yes) button does.</summary>
        public static void Ok(Form d)
        {
            d.DialogResult = d.AcceptButton?.DialogResult ?? DialogResult.OK;
        }

        /// <summary>Presses (and with up, releases) the mouse on the display at the given time, as a user moves cursor 1.</summary>
        public static void MouseAt(SheetControl s, double time, bool up = true)
        {
            Perception.Components.Display d = Display(s);
            int x = (int)Math.Round(time / 0.2 * (d.Width - 1));
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, d.Height / 2, 0);
            Call(d, "OnMouseDown", e);
            if (up) Call(d, "OnMouseUp", e);
        }

        /// <summary>A recording of U1 and I1 as in the sample and P = 5 + sin (never crossing zero), 0.1 s at 5 kHz.</summary>
        public static string ThreeSignals()
        {
            string path = TempCsv("harm3_");
            var lines = new System.Collections.Generic.List<string> { "Time [s],U1 [V],P [V],I1 [A]" };
            double w = 2 * Math.PI * 50;
            for (int i = 0; i <= 500; i++)
            {
                double t = i / 5000.0;
                lines.Add(string.Join(",", new[] { t, 1 + 10 * Math.Sin(w * t) + 2 * Math.Sin(3 * w * t), 5 + Math.Sin(w * t), 5 * Math.Sin(w * t - 0.5) }
                    .Select(v => v.ToString("R", System.Globalization.CultureInfo.InvariantCulture))));
            }
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>The window (t1, t2) published for the trace.</summary>
        public static double[] Window(string trace) => new[] { Pool("Harmonic." + trace + ".Period.t1"), Pool("Harmonic." + trace + ".Period.t2") };

        /// <summary>The numeric value of the pool entry, NaN if it is missing or not a number.</summary>
        public static double Pool(string name) => TestKit.Pool(name) is double d ? d : double.NaN;

        public static string PoolText(string name) => TestKit.Pool(name) as string;

        public static void Near(double expected, double actual, double tolerance, string what = "")
        {
            Assert.True(Math.Abs(expected - actual) <= tolerance, what + ": " + actual + " expected " + expected);
        }
    }

    /// <summary>A script context that records what the action tells the user.</summary>
    class ScriptContext : Perception.Interfaces.IScriptContext
    {
        public System.Collections.Generic.List<string> Messages { get; } = new System.Collections.Generic.List<string>();

        public IWin32Window OwnerWindow => null;

        public Perception.Interfaces.ScriptActionResult NotifyUser(Perception.Interfaces.IScriptAction action, string message, Perception.Interfaces.ScriptActionResult result)
        {
            Messages.Add(message);
            return result;
        }
    }
}

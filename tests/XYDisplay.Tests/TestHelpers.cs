// Helpers of the XY display tests: the host's way of opening recordings, a display in a shown
// form and the plotted points.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Common;
using Perception.ILO.Engine;
using Perception.ZENLELIX.XYDisplay;
using RecordingInterface;
using Xunit;
using ZedGraph;

namespace Perception.Tests
{
    /// <summary>An XYDisplay whose mouse and drop events a test can raise.</summary>
    public class TestDisplay : XYDisplay
    {
        public void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
        public void Drop(DragEventArgs e) { OnDragDrop(e); }
    }

    internal static class H
    {
        /// <summary>Opens a recording as the host does; returns its pool names.</summary>
        public static string[] Open(string file)
        {
            if (ProgramProvider.Program == null)
                ProgramProvider.Program = new HostProgram();
            Assert.True(RecordingManagerFactory.Create().OpenRecordings.OpenRecording(file, "", out RmOpenRecording rec));
            var names = new string[rec.DataSourceNames.Length];
            for (int i = 0; i < names.Length; i++) names[i] = (string)rec.DataSourceNames.GetValue(i + 1);
            names = names.Concat(rec.Channels.Select(c => "Active." + c.Name)).ToArray();
            return names;
        }

        public static string[] OpenSample(string name) { return Open(TestKit.Sample(name)); }

        /// <summary>Writes a recording of the given columns (time first) and opens it.</summary>
        public static string[] OpenCsv(string header, IEnumerable<double[]> rows)
        {
            string file = TestKit.TempCsv("xyt_");
            var sb = new StringBuilder(header + "\n");
            foreach (double[] r in rows) sb.AppendLine(string.Join(",", r.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
            File.WriteAllText(file, sb.ToString());
            return Open(file);
        }

        /// <summary>Puts a channel straight into the pool.</summary>
        public static void Publish(string name, double interval, double[] samples)
        {
            new DataManager().PoolEntries.Publish(name, new SampledDataSource(name, "V", 0, interval, samples), PoolEntryType.dvpe_linear_master_source);
        }

        public static Form Show(Control c, int width = 700, int height = 450)
        {
            var f = new Form { ClientSize = new Size(width, height) };
            c.Dock = DockStyle.Fill;
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>On an STA thread: opens the sample (if one is named), shows a new container and runs the job on it.</summary>
        public static void Shown(string sample, Action<XYDisplayContainer> job)
        {
            Shown(sample, () => new XYDisplayContainer(), job);
        }

        /// <summary>As above, with the container that make gives.</summary>
        public static void Shown(string sample, Func<XYDisplayContainer> make, Action<XYDisplayContainer> job)
        {
            Sta.Run(() =>
            {
                if (sample != null) OpenSample(sample);
                XYDisplayContainer c = make();
                using (Show(c)) job(c);
            });
        }

        public static XYDisplay Display(XYDisplayContainer c) { return c.Controls.OfType<XYDisplay>().Single(); }

        public static PointPair[] Points(XYGraphControl g, int trace = 1)
        {
            IPointList list = g.GetTrace(trace);
            return Enumerable.Range(0, list.Count).Select(i => list[i]).ToArray();
        }

        /// <summary>Runs the action on the first open form of type T once it shows, from a timer.</summary>
        public static Timer WhenOpen<T>(Action<T> action, List<Exception> errors) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                try { action(form); }
                catch (Exception ex) { errors.Add(ex); form.Close(); }
            };
            timer.Start();
            return timer;
        }

        public static int CountPixels(Bitmap b, Func<Color, bool> match)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (match(b.GetPixel(x, y))) n++;
            return n;
        }
    }
}

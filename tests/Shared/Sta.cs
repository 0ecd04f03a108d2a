// Test helper shared by the test projects (linked into each): runs UI code on an STA thread and
// pumps Windows Forms messages while waiting.
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Perception.Tests
{
    public static class Sta
    {
        /// <summary>Runs the action on a new STA thread and rethrows what it threw.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            var t = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps messages until the condition holds or the timeout passes; returns the condition.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) return condition();
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Pumps messages for the given time.</summary>
        public static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }
    }
}

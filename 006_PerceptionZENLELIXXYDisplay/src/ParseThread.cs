using System.Collections.Generic;
using System.Threading;

namespace Perception.ZENLELIX.XYDisplay
{
    /// <summary>
    /// One background thread that parses the queued placeholders in turn. A placeholder queued
    /// again before its turn is parsed once.
    /// </summary>
    internal class ParseThread
    {
        private static readonly ParseThread s_Instance = new ParseThread();
        private readonly List<ParserPlaceHolder> m_Queue = new List<ParserPlaceHolder>();

        private ParseThread()
        {
            Thread thread = new Thread(this.Run);
            thread.IsBackground = true;
            thread.Name = "XYDisplay placeholder parser";
            thread.Start();
        }

        internal static ParseThread Instance
        {
            get { return s_Instance; }
        }

        internal void Add(ParserPlaceHolder PlaceHolder)
        {
            lock (m_Queue)
            {
                if (m_Queue.Contains(PlaceHolder))
                    return;
                m_Queue.Add(PlaceHolder);
                Monitor.Pulse(m_Queue);
            }
        }

        /// <summary>
        /// A placeholder that fails is skipped, so the thread keeps serving the others.
        /// </summary>
        private void Run()
        {
            while (true)
            {
                ParserPlaceHolder next;
                lock (m_Queue)
                {
                    while (m_Queue.Count == 0)
                        Monitor.Wait(m_Queue);
                    next = m_Queue[0];
                    m_Queue.RemoveAt(0);
                }
                try
                {
                    next.DoParse();
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}

/*
 * Declares the shared contract for a trigger table: a linked-display name, a format choice for
 * showing time differences, a record for one time marker, and the handler signature for marker
 * events.
 */
namespace Perception.TriggerTable {
    public interface ITriggerTable {
        string LinkedDisplay { get; set; }
    }

    public enum DeltaTFormat {
        InSeconds,
        InHoursMinutesSeconds,
        Auto
    }

    public struct Timemarker {
        public int Number;
        public double Time;
        public double DeltaTime;
        public RecordingInterface.TimeMarkType MarkerType;
        public string EventType;
        public string Info;

        /// <summary>
        /// The UTC timestamp is split across three separate fields rather than held as one value.
        /// </summary>
        public int UTCYear;
        public int UTCYearDay;
        public double UTCTime;
    }

    public delegate void TimeMarkerEventHandler(object sender, int IndexNr, int TriggerNumber, Timemarker aTimemarker);
}

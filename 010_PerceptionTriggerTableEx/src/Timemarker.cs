using System.Windows.Forms;

using Common = Perception.Common;

using Interfaces = Perception.Interfaces;

namespace Perception.TriggerTableEx
{
	/// <summary>
	///		Include extra data for the computations in timemarker list.
	/// </summary>
	public class Timemarker
	{
		public int Number;
		public double Time;
		public double StartTime;
		public double EndTime;
		public double DeltaTime;
		public RecordingInterface.TimeMarkType MarkerType;
		public string EventType;
		public string Info;
		public int	UTCYear;
		public int	UTCYearDay;
		public double UTCTime;
		/// <summary>
		/// extra data while computing the timemarkers 
		/// From TriggerTableEx, this is used to pass extended columns to processor
		/// </summary>
		public object[] oExtraData = new object[10];
	}
}

using System.Collections;                              // for the queues, arrays
using System.Threading;                                // for synchronization threads
using RecordingInterface;

namespace Perception.CalculatorTable.Calculations
{
	/// <summary>
	/// Enumeration of calculatorType for calculations
	/// </summary>
	public enum calculatorType : int {MaxMin,Statistics,AreaEnergy,PeriodAndCounter,Pulse, StatPeak2PeakB,StatPeak2PeakA};


	/// <summary>
	/// An event handler delegate for calculated event of jobs
	/// </summary>
	public delegate void CalcJobEventHandler(object sender, CalcJobEventArgs e);
}

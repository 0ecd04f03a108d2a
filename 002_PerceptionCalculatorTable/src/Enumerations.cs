namespace Perception.CalculatorTable
{
	/// <summary>
	/// enumeration of calcIntervalType for calculations
	/// </summary>
	public enum calcIntervalType : int {CompleteRecording,TimeInterval,Displayed,BetweenCursors };

	/// <summary>
	/// enumeration of colType for calculations
	/// </summary>
	public enum colType : int {RMS,Mean,Max,MaxPos,Min,MinPos,PeakPeak,Sigma,AreaUnderCurve,EnergyUnderCurve,Period,Frequency,Cycles,RiseTime,FallTime,PulseTime,PeakPeakA, PeakPeakB};
	/// <summary>
	/// enumeration of cellstatus for cell management
	/// </summary>
	public enum cellstatus : int {invalid,invalidated,calculating,valid,disabled};

	/// <summary>
	/// An event handler delegate for redrawing event of rows
	/// </summary>
	public delegate void ReDrawRowEventHandler(object sender, CalcRowEventArgs e);
}

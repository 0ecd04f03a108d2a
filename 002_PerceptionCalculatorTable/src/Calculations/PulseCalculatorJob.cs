using RecordingInterface;
using Perception.WavCalc;


namespace Perception.CalculatorTable.Calculations
{
	/// <summary>
	/// Calculator job for pulse rise, fall and pulse times.
	/// </summary>
	public class PulseCalculatorJob : CalculatorJob
	{
		// calculation results
		private double	m_dRiseTime;
		private double	m_dFallTime;
		private double	m_dPulseTime;
		private string	m_strUnits;

		/// <summary>
		/// get or set units property
		/// </summary>
		public string Units
		{
			get{return m_strUnits;}
			set{m_strUnits = value;}
		}
		/// <summary>
		/// get or set rise time property
		/// </summary>
		public double RiseTime
		{
			get { return m_dRiseTime; }
			set { m_dRiseTime = value; }
		}
		/// <summary>
		/// get or set fall time property
		/// </summary>
		public double FallTime
		{
			get { return m_dFallTime; }
			set { m_dFallTime = value; }
		}
		/// <summary>
		/// get or set pulse time property
		/// </summary>
		public double PulseTime
		{
			get { return m_dPulseTime; }
			set { m_dPulseTime = value; }
		}

		/// <summary>
		/// constructor for pulse calculator job
		/// </summary>
		/// <param name="aCalcRow">parent row</param>
		/// <param name="aBegin">initial calc range</param>
		/// <param name="aEnd">final calc range</param>
		public PulseCalculatorJob(CalcRow aCalcRow, double aBegin, double aEnd)
			: base(calculatorType.Pulse, aCalcRow, aBegin, aEnd)
		{
			m_strUnits = "";
		}


		/// <summary>
		/// execute the calculation
		/// </summary>
		/// <returns>true on success, false on failure</returns>
		public override bool Execute()
		{
			// The cell shows as calculating until one of the three exits below sets it to invalid
			// or valid.
			m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.calculating);
			IDataSrc pDataSrc = GetDataSource();

			if (pDataSrc != null)
			{
				m_strUnits = pDataSrc.XUnit;
			}
			else
			{
				// With no data source all three times become NaN, so no values from an earlier run
				// stay in place after a failure.
				m_dFallTime = double.NaN;
				m_dRiseTime = double.NaN;
				m_dPulseTime = double.NaN;
				m_bCalcResult = false;
				m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
				return false;
			}

			// The pulse calculation covers only the range from m_dBeginTime to m_dEndTime given to
			// the constructor.
			WavPulse wavpulse = new WavPulse(pDataSrc, m_dBeginTime, m_dEndTime);
			if (wavpulse.Exec() != WavCalcResult.Ok)
			{
				// A failed pulse calculation clears the results the same way as a missing data
				// source, and the cell is marked invalid.
				m_dFallTime = double.NaN;
				m_dRiseTime = double.NaN;
				m_dPulseTime = double.NaN;
				m_bCalcResult = false;
				m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.invalid);
				return false;
			}
			// The results are written straight into the fields by reference, so they are set only
			// when Exec returned Ok.
			wavpulse.ResultTimes(ref m_dRiseTime, ref m_dFallTime, ref m_dPulseTime);
			m_bCalcResult = true;
			m_CalcRow.SetCellStatus(m_CalculatorType, cellstatus.valid);
			return true;
		}	
	}
}

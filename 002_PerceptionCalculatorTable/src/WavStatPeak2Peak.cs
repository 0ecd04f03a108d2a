/*
 * Computes a peak-to-peak value for a data source over an x range while ignoring the outermost
 * samples of the amplitude distribution. Execute first gets the raw minimum and maximum from
 * WavFastMinMax and widens that range by 5% on each side. It then builds a histogram over the
 * widened range with WavHistogram and turns the bin counts into a running total. The low and high
 * percentage levels are found in that running total, interpolated between bins and mapped back to
 * amplitudes. Result hands out the difference only after a successful Execute.
 */
using RecordingInterface;
using Perception.WavCalc;

namespace Perception.CalculatorTable
{
	/// <summary>
	/// Statistical peak to peak voltage calculation
	/// </summary>
	public class WavStatPeak2Peak: WavBase
	{
		IDataSrc m_itfDataSource;
		double m_dXBegin, m_dXEnd;
		double m_dPeak2Peak;
		public double Peak2Peak
		{
			get
			{
				return m_dPeak2Peak;
			}
		}
		double m_dMinValue;
		public double MinValue
		{
			get
			{
				return m_dMinValue;
			}
		}
		double m_dMaxValue;
		public double MaxValue
		{
			get
			{
				return m_dMaxValue;
			}
		}
		int m_nBins = 100;
		/// <summary>
		/// Levels are percentages of the total sample count, so the defaults drop the lowest 1.5%
		/// and the highest 1.5% of samples.
		/// </summary>
		double m_dLevelLow = 1.5, m_dLevelHigh = 98.5;
		public WavStatPeak2Peak(IDataSrc itfDataSource, double dStart, double dEnd, 
			double dPercentageLow = 1.5, double dPercentageHigh = 98.5,
			int nBins = 100)
		{
			m_itfDataSource = itfDataSource;
			m_dXBegin = dStart;
			m_dXEnd = dEnd;
			m_dLevelLow = dPercentageLow;
			m_dLevelHigh = dPercentageHigh;
			m_nBins = nBins;
			m_FunctionName = "StatisticalPeak2Peak";
		}

		/// <summary>
	    /// Execute
	    /// </summary>
		/// <returns>the calculation result</returns>
		protected override WavCalcResult Execute()
		{
			WavCalcResult wWork = WavCalcResult.GENERALERROR;

			if (m_itfDataSource == null)
			{
				m_ErrorCode = "Invalid datasource";
				m_ExecResult = WavCalcResult.INPUTERROR;
				return base.Execute();
			}

			WavFastMinMax wMinMax = new WavFastMinMax(m_itfDataSource, m_dXBegin, m_dXEnd);
			if (wMinMax.Exec() != WavCalcResult.OK)
			{
				m_ErrorCode = "Can not calculate Max/Min: " + wMinMax.ErrorCode;
				m_ExecResult = WavCalcResult.GENERALERROR;
				return base.Execute();
			}
			double dMin, dMax;
			wMinMax.Result(out dMin, out dMax);
			// With dMin = -1 and dMax = 1, dAddon is 0.1 and the histogram spans -1.1 to 1.1.
			double dAddon = (dMax - dMin) / 20; // 5%
			double dLowerBound = dMin - dAddon;
			double dUpperBound = dMax + dAddon;
			WavHistogram wHist = new WavHistogram(m_itfDataSource, m_dXBegin, m_dXEnd, dLowerBound, dUpperBound, m_nBins);
			if (wHist.Exec() != WavCalcResult.OK)
			{
				m_ErrorCode = "Can not calculate Max/Min: " + wHist.ErrorCode;
				m_ExecResult = WavCalcResult.GENERALERROR;
				return base.Execute();
			}
			int[] anBinCounts;
			wHist.Result(out anBinCounts);
			int nTotal = 0;
			double[] adWork = new double[anBinCounts.Length];
			// After this loop adWork[i] is the count of all bins up to and including i, so the
			// last entry equals nTotal.
			for (int i = 0; i < anBinCounts.Length; ++i)
			{
				nTotal += anBinCounts[i];
				adWork[i] = (double)(nTotal);
			}
			double dLevel = m_dLevelLow * (double)(nTotal) / 100.0;
			int nStart = 0;
			for (int i = 0; i < adWork.Length; ++i)
			{
				if (adWork[i] > dLevel)
				{
					nStart = i;
					break;
				}
			}

			double dBelowStart = (nStart > 0) ? adWork[nStart - 1] : 0;
			// With nTotal = 1000 the low level is 15; if adWork[3] = 10 and adWork[4] = 30, then
			// nStart = 4 and dIdxStart = 3 + 5/20 = 3.25.
			double dIdxStart = nStart - 1 + (dLevel - dBelowStart) / (adWork[nStart] - dBelowStart);

			dLevel = m_dLevelHigh * (double)(nTotal) / 100.0;
			int nEnd = -1;
			for (int i = adWork.Length - 1; i >=0; --i)
			{ 
				if (adWork[i] < dLevel)
				{
					nEnd = i;
					break;
				}
			}
            double dAtEnd = (nEnd >= 0) ? adWork[nEnd] : 0;
            // nEnd is the last bin whose running total is still below the high level, and the
            // fraction moves toward bin nEnd+1.
            double dIdxEnd = nEnd + (dLevel - dAtEnd) / (adWork[nEnd+1] - dAtEnd);
			// Bin width is the span divided by m_nBins; for -1.1 to 1.1 with 100 bins, index 3.25
			// gives -1.1 + 3.25 * 0.022 = -1.0285.
			m_dMinValue = dLowerBound + dIdxStart * (dUpperBound - dLowerBound) / m_nBins;
			m_dMaxValue = dLowerBound + dIdxEnd * (dUpperBound - dLowerBound) / m_nBins;
			m_dPeak2Peak = m_dMaxValue - m_dMinValue;
			wWork = WavCalcResult.OK;

			m_ExecResult = wWork;
			return base.Execute();
		}

		/// <summary>
		/// Get the calculation result
		/// </summary>
		/// <param name="dPeak2Peak">the peak to peak voltage, set to NaN if an error occurs</param>
		/// <returns>the calculation error code</returns>
		public WavCalcResult Result(out double dPeak2Peak)
		{
			// A failed or missing Execute leaves m_ExecResult other than OK, so the caller
			// receives NaN.
			if (m_ExecResult == WavCalcResult.OK)
			{
				dPeak2Peak = m_dPeak2Peak;
			}
			else
			{
				dPeak2Peak = double.NaN;
			}
			return m_ExecResult;
		}
	}
}

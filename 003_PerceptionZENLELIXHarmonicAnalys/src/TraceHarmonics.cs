/*
 * Computes a Fourier series of one recorded trace over a time window and publishes the results as
 * pool values and as four spectrum waveforms. SetCalculationParameters only stores the window, the
 * coefficient range, the cycle count and the force flag. CalculateFourierSeries reads them later
 * and reuses the last result when nothing changed; otherwise it clears the old outputs and runs
 * WavFourierSeries. SetFourierSeries then writes frequencies, peak and RMS amplitudes, phases,
 * THC, RMS and THD under the trace prefix. CreateFourrierCoefficientsWaveform rebuilds the
 * waveforms from the coefficient array that SetFourierSeries filled, so it must run after it.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Perception.WavCalc;
using Perception.Interfaces;
using Perception.UserVariables;
using RecordingInterface;
using RecordingInterface.Data;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
  /// <summary>
  /// Holds the harmonic results of a single trace; the HarmonicAnalyserManager passed in supplies
  /// the pool value manager, the publish flags and NumberOfUsedCycles.
  /// </summary>
  public class TraceHarmonics : IDisposable
  {
    //--- Private
    //--- Variables
    private HarmonicAnalyserManager m_Parent = null;
    private string m_TraceName = "";
    /// <summary>
    /// Copy of the calculator's coefficients: row n is harmonic n+1, column 0 holds A and column 1
    /// holds B; filled by SetFourierSeries and read by CreateFourrierCoefficientsWaveform.
    /// </summary>
    private double[,] m_aFourrierCoefficients = null;
    private IDataSrc m_iDataSource = null;
    bool m_bDisposed = false;

    /// <summary>
    /// Fundamental frequency in Hz, NaN until the first calculation reaches SetFourierSeries.
    /// </summary>
    private double m_dF = double.NaN;
    private string m_strYUnits;
    /// <summary>
    /// Set true whenever a new calculation is started; false when the cached result is reused or
    /// the window is unusable.
    /// </summary>
    private bool m_bDirty;
    private double m_dCalculationStart = double.NaN;
    private double m_dCalculationEnd = double.NaN;
    private int m_nStartCoefficient = -1;
    private bool m_bAlwaysCalculate = false;

    /// <summary>
    /// Slot 0 holds peak over frequency, 1 RMS over frequency, 2 peak over harmonic order and 3 RMS
    /// over harmonic order.
    /// </summary>
    WaveformDataSource[] m_aWaveData = new WaveformDataSource[4];

    /// <summary>
    /// Parameters of the last successful calculation, compared on the next call to skip work; -1 is
    /// written back after any failed calculation.
    /// </summary>
    private double m_dPreviousStart = -1;
    private double m_dPreviousEnd = -1;
    private int m_nPreviousStartCoefficient = -1;
    private int m_nPreviousEndCoefficient = -1;
    private int m_nPreviousNumberOfCycles = -1;

    private int m_nEndCoefficient = -1;
    private int m_nNumberOfCycles = 1;
    #region／／ PUBLIC Properties

    public string YUnits { get { return m_strYUnits; } }
    /// <summary>
    /// Every pool value of this trace is named with this prefix; clearing adds the manager's PREFIX
    /// in front and a wildcard after it.
    /// </summary>
    public string Prefix { get { return m_TraceName + "."; } }
    public string TraceName { get { return m_TraceName; } }
    public IDataSrc DataSource { get { return m_iDataSource; } }
    public double F { get { return m_dF; } }
    public bool Dirty { get { return m_bDirty; } }
    #endregion／
    #region
    public TraceHarmonics(HarmonicAnalyserManager aParent, string aTraceName, IDataSrc aiDS)
    {
      m_Parent = aParent;
      m_TraceName = aTraceName;
      m_iDataSource = aiDS;
    }

    #endregion
    //-------------------------------------------------------------------
    //-------------------/// Create dta source //---------------
    //------------------------------------------------------------------
    private void RemoveWaveFormDataSources()
    {
      int i;
      WaveformDataSource data;
      // Slots are filled from index 0 upwards, so the first empty slot ends the loop; each source
      // is removed from the user data sources (errors ignored) and disposed.
      for (i = 0; i < m_aWaveData.Length; i++)
      {
        data = m_aWaveData[i];
        if (data == null) return;
        UserDataSources WaveForms = UserDataSources.Instance;
        if (WaveForms != null)
        {
          try
          {
            WaveForms.RemoveDatasource(data);
          }
          catch { }
        }
        data.Dispose();
        data = null;
        m_aWaveData[i] = null;
      }//end for
    }

    /// <summary>
    /// Index 0 or 1 gives a frequency axis in Hz, 2 gives harmonic order with no unit, and any
    /// other index falls to RMS over order; the display range and Y units set here are replaced by
    /// CreateFourrierCoefficientsWaveform.
    /// </summary>
    private void CreateWaveFormDataSource(string cPrefix, int nIndex)
    {
      UserDataSources WaveForms = UserDataSources.Instance;
      if (WaveForms == null) return;

      if (nIndex == 0)
      {
        m_aWaveData[nIndex] = WaveForms.CreateWaveForm(HarmonicAnalyserManager.PREFIX + cPrefix + "Value.Peak.PeakSpectrum_F", "PeakSpectrum_F");
        m_aWaveData[nIndex].XUnits = "Hz";
      }
      else if (nIndex == 1)
      {
        m_aWaveData[nIndex] = WaveForms.CreateWaveForm(HarmonicAnalyserManager.PREFIX + cPrefix + "Value.RMS.RMSSpectrum_F", "RMSSpectrum_F");
        m_aWaveData[nIndex].XUnits = "Hz";
      }
      else if (nIndex == 2)
      {
        m_aWaveData[nIndex] = WaveForms.CreateWaveForm(HarmonicAnalyserManager.PREFIX + cPrefix + "Value.Peak.PeakSpectrum_O", "PeakSpectrum_O");
        m_aWaveData[nIndex].XUnits = "";
      }
      else
      {
        m_aWaveData[nIndex] = WaveForms.CreateWaveForm(HarmonicAnalyserManager.PREFIX + cPrefix + "Value.RMS.RMSSpectrum_O", "RMSSpectrum_O");
        m_aWaveData[nIndex].XUnits = "";
      }

      m_aWaveData[nIndex].DisplayRangeFrom = 8;
      m_aWaveData[nIndex].DisplayRangeTo = -8;
      m_aWaveData[nIndex].YUnits = "V";
      m_aWaveData[nIndex].SetProperty("PrimaryColor", Color.Red);
    }

    /// <summary>
    /// Only stores values for the next CalculateFourierSeries; a reversed window is swapped, so
    /// (0.02, 0.0) is stored as 0.0 to 0.02.
    /// </summary>
    public void SetCalculationParameters(double dStart, double dEnd, int aStartCoefficient, int aEndCoefficient = -1, int aNumberOfCycles = 1, bool bAlwaysCalculate = false)
    {
      if (dStart > dEnd)
      {
        double temp = dEnd;
        dEnd = dStart;
        dStart = temp;
      }
      m_dCalculationStart = dStart;
      m_dCalculationEnd = dEnd;
      m_nStartCoefficient = aStartCoefficient;
      m_nEndCoefficient = aEndCoefficient;
      m_nNumberOfCycles = aNumberOfCycles;
      m_bAlwaysCalculate = bAlwaysCalculate;
    }

    /// <summary>
    /// Returns true when the cached result still matches or when a new calculation and its
    /// publishing both succeed.
    /// </summary>
    public bool CalculateFourierSeries()
    {
      double dStart = m_dCalculationStart;
      double dEnd = m_dCalculationEnd;
      int aStartCoefficient = m_nStartCoefficient;
      int aEndCoefficient = m_nEndCoefficient;
      int aNumberOfCycles = m_nNumberOfCycles;
      bool bAlwaysCalculate = m_bAlwaysCalculate;

      m_bDirty = false;

      // A forced run clears all outputs of this trace before calculating.
      if (bAlwaysCalculate == true)
      {
        m_Parent.ClearPoolVariables(HarmonicAnalyserManager.PREFIX + Prefix + "*");
        RemoveWaveFormDataSources();

      }
      else
      {
        // Same window, coefficient range and cycle count as the last success: keep the published
        // values.
        if (HarmonicAnalyserManager.DoublesAreEqual(dStart, m_dPreviousStart, double.NaN) &&
          HarmonicAnalyserManager.DoublesAreEqual(dEnd, m_dPreviousEnd, double.NaN) &&
          aStartCoefficient == m_nPreviousStartCoefficient &&
          aEndCoefficient == m_nPreviousEndCoefficient &&
          aNumberOfCycles == m_nPreviousNumberOfCycles)
          return true;

        // Only a changed coefficient range or a NaN limit clears old outputs; a new window or
        // cycle count alone overwrites the same names.
        if (aStartCoefficient != m_nPreviousStartCoefficient || aEndCoefficient != m_nPreviousEndCoefficient ||
          double.IsNaN(dStart) || double.IsNaN(dEnd))
        {
          m_Parent.ClearPoolVariables(HarmonicAnalyserManager.PREFIX + Prefix + "*");
          RemoveWaveFormDataSources();
        }
      }

      // Equal or NaN limits skip the calculation and fall through to the reset below, returning
      // false.
      if (dStart != dEnd && !(double.IsNaN(dStart) || double.IsNaN(dEnd)))
      {
        m_bDirty = true;
        WavFourierSeries Calculator = new WavFourierSeries(m_iDataSource, dStart, dEnd, aStartCoefficient, aEndCoefficient, aNumberOfCycles);

        if (Calculator.Exec() == WavCalcResult.Success)
        {
          if (SetFourierSeries(Prefix, m_iDataSource, dStart, dEnd, aStartCoefficient, aEndCoefficient, Calculator) == true)
          {
            CreateFourrierCoefficientsWaveform(Prefix);
            m_dPreviousStart = dStart;
            m_dPreviousEnd = dEnd;
            m_nPreviousStartCoefficient = aStartCoefficient;
            m_nPreviousEndCoefficient = aEndCoefficient;
            m_nPreviousNumberOfCycles = aNumberOfCycles;
            return true;
          }
        }
      }
      // Reached on any failure, so the next call cannot take the cached shortcut with these
      // values.
      m_dPreviousStart = -1;
      m_dPreviousEnd = -1;
      m_nPreviousStartCoefficient = -1;
      m_nPreviousEndCoefficient = -1;
      m_nPreviousNumberOfCycles = -1;

      return false;
    }

    private bool SetFourierSeries(string cPrefix, IDataSrc itfDataSource, double dStart, double dEnd, int aStartCoefficient, int aEndCoefficient, WavFourierSeries Calculator)
    {
      // Fundamental frequency from the window length, e.g. NumberOfUsedCycles 1 over 0 to 0.02 s
      // gives 50 Hz, and harmonic n is placed at n times that.
      double dFaktor = m_Parent.NumberOfUsedCycles / (dEnd - dStart);
      m_dF = dFaktor;
      m_strYUnits = itfDataSource.YUnit;

      //ouput trace name
      m_Parent.PoolValuesManager.SetValue(cPrefix + "TraceName", itfDataSource.Name);

      m_Parent.PoolValuesManager.SetValue(cPrefix + "Period.t1", dStart, "s");
      m_Parent.PoolValuesManager.SetValue(cPrefix + "Period.t2", dEnd, "s");
      // DC is published only when the coefficient range begins at 0.
      if (aStartCoefficient == 0)
      {
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Period.DC", Calculator.DC, m_strYUnits);
      }

      // Two columns per row, so half the element count is the number of harmonics.
      int nNumberOfCoefficients = Calculator.FourrierCoefficients.Length / 2;
      m_aFourrierCoefficients = new double[nNumberOfCoefficients, 2];

      string cYUnits = itfDataSource.YUnit;

      double A, B, AB;
      double dInvSqrt2 = 1 / Math.Sqrt(2);

      if (nNumberOfCoefficients < 1)
      {
        return false;
      }

      A = Calculator.FourrierCoefficients[0, 0];
      B = Calculator.FourrierCoefficients[0, 1];
      double dRMSHarmonics = 0;
      // Row 0 is taken as the fundamental and is the 100 percent reference for the percentage
      // values.
      double dFundamentalPeak = Math.Sqrt(A * A + B * B);
      for (int nIndex = 0; nIndex < nNumberOfCoefficients; nIndex++)
      {
        A = Calculator.FourrierCoefficients[nIndex, 0];
        B = Calculator.FourrierCoefficients[nIndex, 1];
        AB = Math.Sqrt(A * A + B * B);

        m_aFourrierCoefficients[nIndex, 0] = A;
        m_aFourrierCoefficients[nIndex, 1] = B;

        // Names are 1-based with two digits, so row 0 becomes F01 and row 11 becomes F12.
        double dFrequency = (double)(nIndex + 1) * m_dF;
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Frequency.F" + (nIndex + 1).ToString("00"), dFrequency, "Hz");

        if (m_Parent.PublishA == true)
        {
          m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.Peak.A" + (nIndex + 1).ToString("00"), A, cYUnits);
        }
        if (m_Parent.PublishB == true)
        {
          m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.Peak.B" + (nIndex + 1).ToString("00"), B, cYUnits);
        }
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.Peak.AB" + (nIndex + 1).ToString("00"), AB, cYUnits);
        // Phase is published only for a nonzero amplitude; Atan2 gives radians in the range -π to
        // π.
        if (AB != 0.0)
        {
          double f = Math.Atan2(B, A);
          if (m_Parent.Publishφ_r)
          {
            m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.Peak.φr_" + (nIndex + 1).ToString("00"), f, "rad");
          }
          if (m_Parent.Publishφ_d)
          {
            m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.Peak.φd_" + (nIndex + 1).ToString("00"), f * 180 / Math.PI, "°");
          }
        }
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.Percentage.AB" + (nIndex + 1).ToString("00"), 100 * AB / dFundamentalPeak, "%");
        // Peak to RMS by dividing by √2, e.g. a peak of 10 V becomes about 7.07 V.
        A *= dInvSqrt2;
        B *= dInvSqrt2;
        AB = Math.Sqrt(A * A + B * B);

        if (m_Parent.PublishA == true)
        {
          m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.RMS.A" + (nIndex + 1).ToString("00"), A, cYUnits);
        }
        if (m_Parent.PublishB == true)
        {
          m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.RMS.B" + (nIndex + 1).ToString("00"), B, cYUnits);
        }
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Value.RMS.AB" + (nIndex + 1).ToString("00"), AB, cYUnits);
        // Only harmonics above the fundamental add their squared RMS to the THC sum.
        if (nIndex > 0)
        {
          dRMSHarmonics += AB * AB;
        }
      }

      double dRMSFundamental = 0.0;
      if (Calculator.FourrierCoefficients.Length > 0)
      {
        A = Calculator.FourrierCoefficients[0, 0];
        B = Calculator.FourrierCoefficients[0, 1];
        dRMSFundamental = Math.Sqrt(A * A + B * B) / Math.Sqrt(2);
      }

      double dTHC = double.NaN;
      // THC is 100 times the root of the harmonic RMS squares over the fundamental RMS, e.g.
      // fundamental 10 with harmonics 3 and 4 gives 50 %; it stays NaN for a zero fundamental.
      if (dRMSFundamental != 0.0)
        dTHC = 100.0 * Math.Sqrt(dRMSHarmonics) / dRMSFundamental;
      m_Parent.PoolValuesManager.SetValue(cPrefix + "Period.THC", dTHC, "%");

      // True RMS of the whole window, handed the DC found by the Fourier calculation.
      WavRMS calcRMS = new WavRMS(itfDataSource, dStart, dEnd, Calculator.DC);

      if (calcRMS.Exec() == WavCalcResult.Success)
      {
        double Value = calcRMS.RMS;
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Period.RMS", Value, cYUnits);

        double dTHD = double.NaN;
        if (dRMSFundamental != 0.0)
        {
          // THD uses the total RMS: with RMS 5 and fundamental 4, 100·√(25−16)/4 gives 75 %; a
          // fundamental above the total is clamped to 0.
          if (dRMSFundamental > Value)
          {
            dTHD = 0.0;
          }
          else
          {
            dTHD = 100.0 * Math.Sqrt(Value * Value - dRMSFundamental * dRMSFundamental) / dRMSFundamental;
          }
        }
        m_Parent.PoolValuesManager.SetValue(cPrefix + "Period.THD", dTHD, "%");

        return true;
      }

      // A failed RMS calculation returns false after the harmonic values have already been
      // published.
      return false;
    }

    /// <summary>
    /// Builds line spectra with 100 samples per harmonic plus one leading block, zero except at
    /// (n+1)·100; three coefficients give 400 samples with lines at 100, 200 and 300.
    /// </summary>
    public void CreateFourrierCoefficientsWaveform(string cPrefix)
    {
      int nNumberOfCoefficients = m_aFourrierCoefficients.Length / 2;

      const int INTERPOL = 100;

      double[] aWaveArray = new double[INTERPOL * (nNumberOfCoefficients + 1)];

      for (int nIndexW = 0; nIndexW < aWaveArray.Length; nIndexW++)
      {
        aWaveArray[nIndexW] = 0.0;
      }

      // All four sources are removed first, so each call recreates them from scratch.
      RemoveWaveFormDataSources();

      for (int nIndexA = 0; nIndexA < m_aWaveData.Length; nIndexA++)
      {
        WaveformDataSource aWDS = m_aWaveData[nIndexA];

        if (aWDS == null)
        {
          CreateWaveFormDataSource(cPrefix, nIndexA);
          aWDS = m_aWaveData[nIndexA];
          // Stops when no user data source list is available.
          if (aWDS == null) return;
        }

        double A, B;
        // Largest line height; the display spans from 110 % of it down to -10 % of it.
        double DataRangeFrom = double.MinValue;

        for (int nIndexCalc = 0; nIndexCalc < nNumberOfCoefficients; nIndexCalc++)
        {
          A = m_aFourrierCoefficients[nIndexCalc, 0];
          B = m_aFourrierCoefficients[nIndexCalc, 1];
          // The RMS slots divide A and B by √2 before taking the magnitude.
          if (nIndexA == 3 || nIndexA == 1)
          {
            A /= Math.Sqrt(2);
            B /= Math.Sqrt(2);
          }

          int position = (nIndexCalc + 1) * INTERPOL;
          aWaveArray[position] = Math.Sqrt(A * A + B * B);
          if (aWaveArray[position] > DataRangeFrom)
          {
            DataRangeFrom = aWaveArray[position];
          }
        }
        aWDS.DisplayRangeFrom = DataRangeFrom * 1.1;
        aWDS.DisplayRangeTo = -DataRangeFrom * 0.1;
        aWDS.YUnits = m_strYUnits;

        double dx;

        // On the frequency axis dx is F/100, so sample (n+1)·100 lands at (n+1)·F Hz; on the order
        // axis dx is 0.01, so it lands at order n+1.
        if (nIndexA == 0 || nIndexA == 1)
        {
          dx = this.F / INTERPOL;
        }
        else
        {
          dx = 1 / (double)INTERPOL;
        }

        //Modify data properties -> no interpolation
        int nSize = aWaveArray.Length;

        double dHorStart = 0;
        double dHorEnd = dHorStart + (nSize - 1) * dx;
        double dHorTrigger = dHorStart;

        // One sweep from 0 covering every sample, then one data block holding the whole array.
        aWDS.AddSweep(dHorStart, dHorEnd, dHorTrigger);

        WaveformDataBlock WaveformData = aWDS.AddDataBlock(dHorStart, dx);
        if (WaveformData != null)
          WaveformData.WriteWaveform(0, aWaveArray);
        else Trace.TraceWarning("Block is null");
      }
     
    }

    /// <summary>
    /// Gets the disposed.
    /// </summary>
    /// <value>
    /// The disposed.
    /// </value>
    public bool IsDisposed { get { return m_bDisposed; } }

    /// <summary>
    /// Releases the waveform data sources and the pool variables of this trace.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the waveform data sources and the pool variables of this trace once.
    /// </summary>
    /// <param name="bDisposing">if set to <c>true</c> [is disposing].</param>
    protected virtual void Dispose(bool bDisposing)
    {
      // Runs once; removes the waveforms and clears every pool value under this trace's prefix
      // through the parent.
      if (m_bDisposed == false)
      {
        if (m_aWaveData != null)
        {
          RemoveWaveFormDataSources();
        }
        m_Parent.ClearPoolVariables(HarmonicAnalyserManager.PREFIX + Prefix + "*");
        m_iDataSource = null;
        m_bDisposed = true;
      }
    }

  }
}

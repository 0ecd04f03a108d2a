using System;
using System.Windows.Forms;
using RecordingInterface;
using Perception.WavCalc;
using TimeView;
using Perception.WavCalc.STL;
using Perception.Common;

namespace Perception.Sheets.STLVerification
{
  public partial class PowerFactorPage : BaseEntry
  {
    /// <summary>
    /// Mains frequency used when a frequency box cannot be parsed; the boxes start at "50".
    /// </summary>
    private double m_dFrequency = 50;

    public PowerFactorPage(STLSheet aParentSheet)
    {
      // m_ParentSTLSheet must be set here because Initialize and SetSelected use it.
      m_ParentSTLSheet = aParentSheet;
      InitializeComponent();

      // Replaces the designer placeholder title.
      lblTitle.Text = "STL Power factor functions";
    }

    /// <summary>
    /// Registers the display and the table at the component manager and loads the explanation text.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();
      m_ParentSTLSheet.ProgramInt.ComponentManager.Add(PowerFactorDisplay.pDisplay);
      m_ParentSTLSheet.ProgramInt.ComponentManager.Add(PowerFactorTable);

      // If the explanation resource cannot be loaded, the tab just stays empty.
      try
      {
        richTextBox1.Rtf = Perception.Sheets.STLVerification.Properties.Resources.TextSheet9;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Unregisters the display and the table from the component manager.
    /// </summary>
    protected override void OnCleaningUp()
    {
      base.OnCleaningUp();

      m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(PowerFactorDisplay.pDisplay);
      m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(PowerFactorTable);
    }

    /// <summary>
    /// Selecting the page makes its display the sheet's active display.
    /// </summary>
    protected override void SetSelected(bool bSelected)
    {
      base.SetSelected(bSelected);
      if (bSelected)
      {
        m_ParentSTLSheet.SetActiveDisplay(PowerFactorDisplay.pDisplay);
      }
    }

    /// <summary>
    /// Empties every read-only result box. The Tag is cleared too, because GetTextBoxDouble reads
    /// it before the text.
    /// </summary>
    private void ClearOutputValues()
    {
      ClearOutputValues(this);
    }

    private void ClearOutputValues(Control aParent)
    {
      foreach (Control aControl in aParent.Controls)
      {
        TextBox aTextBox = aControl as TextBox;
        if (aTextBox != null && aTextBox.ReadOnly)
        {
          aTextBox.Text = "";
          aTextBox.Tag = null;
        }
        ClearOutputValues(aControl);
      }
    }

    /// <summary>
    /// The frequency of txtBoxFrequencySymmetrical, or m_dFrequency (written back) when it cannot be parsed.
    /// </summary>
    private double GetSymmetricalFrequency()
    {
      double dFrequency = m_dFrequency;
      double dTempFreq;
      if (Double.TryParse(txtBoxFrequencySymmetrical.Text, out dTempFreq))
      {
        dFrequency = dTempFreq;
      }
      else
      {
        txtBoxFrequencySymmetrical.Text = dFrequency.ToString();
      }
      return dFrequency;
    }

    /// <summary>
    /// The current and voltage sources of the Preparations tab; shows why and returns false when
    /// one is missing.
    /// </summary>
    private bool GetSignals(out IDataSrc dataCurrent, out IDataSrc dataVoltage)
    {
      dataCurrent = null;
      dataVoltage = null;
      if (string.IsNullOrEmpty(dssCurrent.DataSourceName) || (dataCurrent = GetDataSrc(dssCurrent.DataSourceName)) == null)
      {
        PerceptionMessageBox.Show(this, "Can not find a current signal, please go to the Preparations tab and enter an existing current signal", "No current signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      if (string.IsNullOrEmpty(dssVoltage.DataSourceName) || (dataVoltage = GetDataSrc(dssVoltage.DataSourceName)) == null)
      {
        PerceptionMessageBox.Show(this, "Can not find a voltage signal, please go to the Preparations tab and enter an existing voltage signal", "No voltage signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// The first zero crossing of the source between dStart and dEnd, searched in the given
    /// direction and of the given type; NaN when there is none.
    /// </summary>
    private static double FindZero(IDataSrc aSource, double dStart, double dEnd, WavFindDirection aDirection, ref CrossingType aType)
    {
      WavFindLevelCrossing aCrossing = new WavFindLevelCrossing(aSource, dStart, dEnd, aDirection, aType, 0);
      double dPosition;
      if (aCrossing.Exec() != WavCalcResult.OK)
        return double.NaN;
      aCrossing.Result(out dPosition, out aType);
      return dPosition;
    }

    /// <summary>The first zero crossing of either type, as above.</summary>
    private static double FindZero(IDataSrc aSource, double dStart, double dEnd, WavFindDirection aDirection)
    {
      CrossingType aType = CrossingType.WavFindCrossingOff;
      return FindZero(aSource, dStart, dEnd, aDirection, ref aType);
    }

    /// <summary>
    /// The crests of the current between dStart and dEnd (times in row 0, values in row 1), the
    /// first two shown in the crest boxes; null when dStart is NaN or there are fewer than two.
    /// </summary>
    private double[,] ShowTwoCrests(IDataSrc dataCurrent, double dStart, double dEnd)
    {
      WavSTLCrests aCrests = new WavSTLCrests(dataCurrent, dStart, dEnd);
      object oCrests;
      double[,] arrCrests = null;
      if (!double.IsNaN(dStart) && aCrests.Exec() == WavCalcResult.OK && aCrests.Result(out oCrests) == WavCalcResult.OK)
        arrCrests = oCrests as double[,];
      if (arrCrests == null || arrCrests.GetLength(1) < 2)
        return null;
      SetDoubleTotextBox(edtFirstCrestCurrent, arrCrests[0, 0], 8, "s");
      SetDoubleTotextBox(edtFirstCrestCurrentValue, arrCrests[1, 0], 6, dataCurrent.YUnit);
      SetDoubleTotextBox(edtSecondCrestCurrent, arrCrests[0, 1], 8, "s");
      SetDoubleTotextBox(edtSecondCrestCurrentValue, arrCrests[1, 1], 6, dataCurrent.YUnit);
      return arrCrests;
    }

    /// <summary>
    /// Symmetrical power factor from the phase shifts between current and voltage zeros, with the
    /// points A to G of the formula block (see LoadFormulas).
    /// </summary>
    private void btnStartPowerfactorCalc_Click(object sender, System.EventArgs e)
    {
      double dFrequency = GetSymmetricalFrequency();

      Cursor.Current = Cursors.WaitCursor;
      try
      {
        ClearOutputValues();

        IDataSrc dataCurrent, dataVoltage;
        if (!GetSignals(out dataCurrent, out dataVoltage))
          return;

        double dStart = chkUseCursor1AsStart.Checked ? PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1].time : Double.MinValue;
        double dEnd = chkUseCursor2AsEnd.Checked ? PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2].time : Double.MaxValue;
        double dQuarter = 0.25 / dFrequency;
        string cError = "";

        // C: start of the current, and its end (searched backwards as Tests does).
        double dC, dCurrentEnd;
        WavSTLSignalStartEnd aStartEnd = new WavSTLSignalStartEnd(dataCurrent, dStart, dEnd, dFrequency, true);
        if (aStartEnd.Exec() != WavCalcResult.OK)
          cError = aStartEnd.ErrorCode;
        aStartEnd.Result(out dC);
        aStartEnd = new WavSTLSignalStartEnd(dataCurrent, dEnd, dStart, dFrequency, false);
        aStartEnd.Exec();
        aStartEnd.Result(out dCurrentEnd);
        if (double.IsNaN(dC) || double.IsNaN(dCurrentEnd))
        {
          MessageBox.Show(this, "Can not find the start of the current\n\n" + cError, "Power factor");
          return;
        }
        SetDoubleTotextBox(edtStartofCurrent, dC, 8, "s");

        // B: the last voltage zero before C; A: the zero a period earlier in the same direction.
        CrossingType aType = CrossingType.WavFindCrossingOff;
        double dB = FindZero(dataVoltage, Double.MinValue, dC, WavFindDirection.Prev, ref aType);
        double dA = double.IsNaN(dB) ? double.NaN : FindZero(dataVoltage, Double.MinValue, dB - dQuarter, WavFindDirection.Prev, ref aType);
        if (!double.IsNaN(dA))
        {
          SetDoubleTotextBox(edtLastVoltageZero, dB, 8, "s");
          SetDoubleTotextBox(edtSecondLastVoltageZero, dA, 8, "s");
          SetDoubleTotextBox(edtMainsFreq, 1 / (dB - dA), 6, "Hz");
          WavStatistics aOpenRMS = new WavStatistics(dataVoltage, dA, dB);
          double dMean, dRMS, dSigma;
          if (aOpenRMS.Exec() == WavCalcResult.OK && aOpenRMS.Result(out dMean, out dRMS, out dSigma) == WavCalcResult.OK)
            SetDoubleTotextBox(txtURMSOpen, dRMS, 6, dataVoltage.YUnit);
        }

        // Start of the calculations: the first valid crest start, then the skipped current zeros.
        WavSTLX_FirstValidCrestSignalStart aValidStart = new WavSTLX_FirstValidCrestSignalStart(dataCurrent, dFrequency, dC, dCurrentEnd, chkAutoSkip.Checked, chkAutoSkipInvalidCrestPos.Checked);
        if (aValidStart.Exec() != WavCalcResult.OK)
        {
          MessageBox.Show(this, "Can not find a valid crest after the start of the current\n\n" + aValidStart.ErrorCode, "Power factor");
          return;
        }
        double dCalcStart = aValidStart.NewStart;
        for (int i = 0; i < (int)nupSkip.Value && !double.IsNaN(dCalcStart); i++)
        {
          dCalcStart = FindZero(dataCurrent, dCalcStart + dQuarter, dCurrentEnd, WavFindDirection.Next);
        }
        SetDoubleTotextBox(edtStartofCalculations, dCalcStart, 8, "s");

        // The next two crests; D and E: the next two current zeros after crest 1.
        double[,] arrCrests = ShowTwoCrests(dataCurrent, dCalcStart, dCurrentEnd);
        if (arrCrests == null)
        {
          MessageBox.Show(this, "Can not find two crests after the start of the calculations", "Power factor");
          return;
        }

        double dD = FindZero(dataCurrent, arrCrests[0, 0], dCurrentEnd, WavFindDirection.Next);
        double dE = double.IsNaN(dD) ? double.NaN : FindZero(dataCurrent, dD + dQuarter, dCurrentEnd, WavFindDirection.Next);

        // F: the first voltage zero after D - 1/4 period; G: the first after F + 1/4 period.
        double dF = double.IsNaN(dE) ? double.NaN : FindZero(dataVoltage, dD - dQuarter, Double.MaxValue, WavFindDirection.Next);
        double dG = double.IsNaN(dF) ? double.NaN : FindZero(dataVoltage, dF + dQuarter, Double.MaxValue, WavFindDirection.Next);
        if (double.IsNaN(dG))
        {
          MessageBox.Show(this, "Can not find the current and voltage zeros after the first crest", "Power factor");
          return;
        }
        SetDoubleTotextBox(edtFirstZeroCurrent, dD, 8, "s");
        SetDoubleTotextBox(edtSecondZeroCurrent, dE, 8, "s");
        SetDoubleTotextBox(edtFirstZeroVoltage, dF, 8, "s");
        SetDoubleTotextBox(edtSecondZeroVoltage, dG, 8, "s");

        // Phase shifts in degrees and the power factor in percent.
        double dPhi1 = Math.Abs(dF - dD) * dFrequency * 360;
        double dPhi2 = Math.Abs(dG - dE) * dFrequency * 360;
        SetDoubleTotextBox(edtPhaseShift1, dPhi1, 6, "");
        SetDoubleTotextBox(edtPhaseShift2, dPhi2, 6, "");
        SetDoubleTotextBox(edtAveragePhaseShift, (dPhi1 + dPhi2) / 2, 6, "");
        SetDoubleTotextBox(edtPowerfactor, 50 * (Math.Cos(dPhi1 * Math.PI / 180) + Math.Cos(dPhi2 * Math.PI / 180)), 6, "");

        if (chkEnableAsymmetryCheck.Checked)
          SetDoubleTotextBox(edtAsymmetry, Tests.GetAsymmetry(arrCrests[1, 0], arrCrests[1, 1]), 6, "");

        // RMS values: voltage over one period from F, 3-crest and true RMS of the current.
        WavStatistics aCloseRMS = new WavStatistics(dataVoltage, dF, dF + 1 / dFrequency);
        double dAvg, dURMS, dSD;
        if (aCloseRMS.Exec() == WavCalcResult.OK && aCloseRMS.Result(out dAvg, out dURMS, out dSD) == WavCalcResult.OK)
          SetDoubleTotextBox(txtURMSClose, dURMS, 6, dataVoltage.YUnit);
        WavSTL3CrestRMS a3CrestRMS = new WavSTL3CrestRMS(dataCurrent, arrCrests[0, 0] - 0.2 / dFrequency, Double.MaxValue, WavFindDirection.Next);
        double dI3CrestRMS = double.NaN;
        if (a3CrestRMS.Exec() == WavCalcResult.OK && a3CrestRMS.Result(ref dI3CrestRMS) == WavCalcResult.OK)
          SetDoubleTotextBox(txtIRMS3Crest, dI3CrestRMS, 6, dataCurrent.YUnit);
        WavSTLTrueRMS aTrueRMS = new WavSTLTrueRMS(dataCurrent, dCalcStart, dCurrentEnd, dFrequency, WavFindDirection.Next);
        double dITrueRMS = double.NaN;
        if (aTrueRMS.Exec() == WavCalcResult.OK && aTrueRMS.Result(ref dITrueRMS) == WavCalcResult.OK)
          SetDoubleTotextBox(txtITrueRMS, dITrueRMS, 6, dataCurrent.YUnit);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Asymmetry of the two crests after cursor 1 (when it is used as start) or after the start of
    /// the current.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
      double dFrequency = GetSymmetricalFrequency();

      Cursor.Current = Cursors.WaitCursor;
      try
      {
        ClearOutputValues();

        IDataSrc dataCurrent, dataVoltage;
        if (!GetSignals(out dataCurrent, out dataVoltage))
          return;

        double dStart;
        if (chkUseCursor1AsStart.Checked)
        {
          dStart = PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1].time;
        }
        else
        {
          WavSTLSignalStartEnd aStart = new WavSTLSignalStartEnd(dataCurrent, Double.MinValue, Double.MaxValue, dFrequency, true);
          aStart.Exec();
          aStart.Result(out dStart);
          SetDoubleTotextBox(edtStartofCurrent, dStart, 8, "s");
        }

        double[,] arrCrests = ShowTwoCrests(dataCurrent, dStart, Double.MaxValue);
        if (arrCrests == null)
        {
          MessageBox.Show(this, "Can not find two crests after the start", "Asymmetry");
          return;
        }
        SetDoubleTotextBox(edtAsymmetry, Tests.GetAsymmetry(arrCrests[1, 0], arrCrests[1, 1]), 6, "");
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    private void btnCrestPosCheck_Click(object sender, System.EventArgs e)
    {
      double dFrequency = m_dFrequency;
      double dTempFreq;
      // TryParse uses the current culture's decimal separator.
      if (Double.TryParse(txtBoxFrequencySymmetrical.Text, out dTempFreq))
      {
        dFrequency = dTempFreq;
      }
      else
      {
        // An unparsable frequency falls back to m_dFrequency and is written back, so the box shows
        // the value actually used.
        txtBoxFrequencySymmetrical.Text = dFrequency.ToString();
      }

      Cursor.Current = Cursors.WaitCursor;
      try
      {
        // Outputs are cleared before the signal checks, so an early return leaves no result from
        // an earlier run.
        ClearOutputValues();

        if (string.IsNullOrEmpty(dssCurrent.DataSourceName))
        {
          string sNoneMessage = string.Format("There is no current signal defined, please go to the Preparations tab and enter an existing current signal");
          PerceptionMessageBox.Show(this, sNoneMessage, "No current signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        IDataSrc dataCurrent = GetDataSrc(dssCurrent.DataSourceName);
        if (dataCurrent == null)
        {
          string sNoneMessage = string.Format("Can not find a current signal, please go to the Preparations tab and enter an existing current signal");
          PerceptionMessageBox.Show(this, sNoneMessage, "No current signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        if (string.IsNullOrEmpty(dssVoltage.DataSourceName))
        {
          string sNoneMessage = string.Format("There is no voltage signal defined, please go to the Preparations tab and enter an existing voltage signal");
          PerceptionMessageBox.Show(this, sNoneMessage, "No voltage signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        IDataSrc dataVoltage = GetDataSrc(dssVoltage.DataSourceName);
        if (dataVoltage == null)
        {
          string sNoneMessage = string.Format("Can not find a voltage signal, please go to the Preparations tab and enter an existing voltage signal");
          PerceptionMessageBox.Show(this, sNoneMessage, "No voltage signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Double.MinValue and Double.MaxValue leave the search range open on that side when its
        // cursor is not used.
        double dStart = Double.MinValue;
        if (chkUseCursor1AsStart.Checked)
        {
          dStart = PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1].time;
        }
        double dEnd = Double.MaxValue;
        if (chkUseCursor2AsEnd.Checked)
        {
          dEnd = PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2].time;
        }

        WavSTLX_FirstValidCrestSignalStart wavstlx = new WavSTLX_FirstValidCrestSignalStart(dataCurrent, dFrequency, dStart, dEnd, false, true);
        // If the search does not return OK, the range start is shown as is: the cursor 1 time, or
        // Double.MinValue when cursor 1 is not used.
        if (wavstlx.Exec() == WavCalcResult.OK)
        {
          dStart = wavstlx.NewStart;
        }
        SetDoubleTotextBox(edtStartofCalculations, dStart, 8, "s");
      }
      finally
      {
        // Runs on the early returns too, so the wait cursor is always reset.
        Cursor.Current = Cursors.Default;
      }
    }

    private void btnStartOfCalculations1_Click(object sender, System.EventArgs e)
    {
      double dCal = GetTextBoxDouble(edtStartofCalculations);
      // A NaN value leaves the cursor where it is.
      if (!Double.IsNaN(dCal))
      {
        PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1].time = dCal;
        // Makes the moved cursor the active one.
        PowerFactorDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
      }
    }

    private void btnStartOfCalculations2_Click(object sender, System.EventArgs e)
    {
      double dCal = GetTextBoxDouble(edtStartofCalculations);
      if (!Double.IsNaN(dCal))
      {
        PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2].time = dCal;
        PowerFactorDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 2;
      }
    }

    private void lblTitle_DoubleClick(object sender, System.EventArgs e)
    {
      pnlTitle.Visible = false;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}

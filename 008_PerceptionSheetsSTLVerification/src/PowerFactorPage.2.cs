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

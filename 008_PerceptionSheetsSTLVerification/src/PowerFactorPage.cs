using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

// Chart support
using Perception.Common;
using System.Drawing;
using System.Drawing.Imaging;
using Perception.Interfaces;
using Perception.Components;
using Perception.WavCalc;
using Perception.WavCalc.STL;
using Perception.NavigatorTrees;
using Perception.FormulaDatabase;
using Perception.UserVariables;

#if PERCEPTION_DLL
using MeasurementInterfaces;
using ProgressMonitorLib;
#endif

namespace Perception.Sheets.STLVerification {
	public partial class PowerFactorPage : BaseEntry {

		#region Helper functions to insert power factor formulas into the formula database

		/// <summary>
		/// Helper function to add the timing signal calculation to a formula database using the voltage before makingwith offset, timing signal is based on the last cycle of the voltage
		/// </summary>
		/// <param name="fdb">The formula to add the formulas to</param>
		/// <param name="nOffset">offset from start of formula database</param>
		private void AddTimingSignal(FormulaDB fdb, int nOffset) {
			// Create a timing signal using the last cycle of the voltage and do repeat the last cycle to cover the time after data recording
			fdb.Formulas[nOffset+ 0].Expression = "#region create timing signal using the last cycle of the voltage before closing";
			fdb.Formulas[nOffset + 0].Units = "";

			fdb.Formulas[nOffset + 1].Name = "dX";
			fdb.Formulas[nOffset + 1].Expression = "@XDelta(Formula.U1)";
			fdb.Formulas[nOffset + 1].Units = "";

			fdb.Formulas[nOffset + 2].Name = "Fs";
			fdb.Formulas[nOffset + 2].Expression = "1 / Formula.dX";
			fdb.Formulas[nOffset + 2].Units = "";

			fdb.Formulas[nOffset + 3].Name = "N";
			fdb.Formulas[nOffset + 3].Expression = "@Length(Formula.U1)";
			fdb.Formulas[nOffset + 3].Units = "";

			fdb.Formulas[nOffset + 4].Name = "U1_Open_Crest_1";
			fdb.Formulas[nOffset + 4].Expression = "@STLNextCrestVal(Formula.U1; Formula.U1_Open_Zero_1)";
			fdb.Formulas[nOffset + 4].Units = "";

			fdb.Formulas[nOffset + 5].Name = "U1_CrestPositive";
			fdb.Formulas[nOffset + 5].Expression = "@GreaterThan(Formula.U1_Open_Crest_1; 0)";
			fdb.Formulas[nOffset + 5].Units = "";

			fdb.Formulas[nOffset + 6].Name = "Sign";
			fdb.Formulas[nOffset + 6].Expression = "@IIF(Formula.U1_CrestPositive; 1; -1)";
			fdb.Formulas[nOffset + 6].Units = "";

			fdb.Formulas[nOffset + 7].Name = "Utiming";
			fdb.Formulas[nOffset + 7].Expression = "Formula.Sign * @XShift( 1.4142 * Formula.U1_Open_RMS *  @SineWave(Formula.Fs; Formula.N; Formula.F1)  ; Formula.U1_Open_Zero_1)";
			fdb.Formulas[nOffset + 7].Units = "V";

			fdb.Formulas[nOffset + 8].Name = "";
			fdb.Formulas[nOffset + 8].Expression = "#endregion";
			fdb.Formulas[nOffset + 8].Units = "";

			// Add an empty line because the compiler fails to compile accurately when the 'region' and 'endregion' directives are on the same line
			fdb.Formulas[nOffset + 9].Name = "";
			fdb.Formulas[nOffset + 9].Expression = "";
			fdb.Formulas[nOffset + 9].Units = "";

			
			// Recalculate the precise closing time in the simulated timing voltage
			fdb.Formulas[nOffset+ 10].Name = "";
			fdb.Formulas[nOffset+ 10].Expression = "#region Calculate RMS of voltage after closing again but now using the timing voltage signal";
			fdb.Formulas[nOffset + 10].Units = "";

			fdb.Formulas[nOffset+ 11].Name = "Ut_Close_Zero_1";
			fdb.Formulas[nOffset+ 11].Expression = "@STLNextZeroCrossing(Formula.Utiming;Formula.F1; Formula.I1_PF_ZeroCrossing1 - 0.25 / Formula.F1 )";
			fdb.Formulas[nOffset + 11].Units = "";

			fdb.Formulas[nOffset+ 12].Name = "Ut_Close_Zero_2";
			fdb.Formulas[nOffset+ 12].Expression = "@STLNextZeroCrossing(Formula.Utiming;Formula.F1; Formula.Ut_Close_Zero_1 + 0.25/ Formula.F1)";
			fdb.Formulas[nOffset + 12].Units = "";

			fdb.Formulas[nOffset+ 13].Name = "Ut_Close_Zero_3";
			fdb.Formulas[nOffset+ 13].Expression = "@STLNextZeroCrossing(Formula.Utiming;Formula.F1; Formula.Ut_Close_Zero_2 + 0.25/ Formula.F1)";
			fdb.Formulas[nOffset + 13].Units = "";

			fdb.Formulas[nOffset+ 14].Name = "U1_Close_RMS_2";
			fdb.Formulas[nOffset+ 14].Expression = "@IIF(Formula.Ut_Close_Zero_1; @RMS(Formula.U1;Formula.Ut_Close_Zero_1;Formula.Ut_Close_Zero_3); 1/0)";
			fdb.Formulas[nOffset + 14].Units = "";

			fdb.Formulas[nOffset+ 15].Name = "";
			fdb.Formulas[nOffset+ 15].Expression = "#endregion";
			fdb.Formulas[nOffset + 15].Units = "";

			fdb.Formulas[nOffset+ 16].Name = "";
			fdb.Formulas[nOffset+ 16].Expression = "";
			fdb.Formulas[nOffset + 16].Units = "";

			// Calculate the power factor with the same algorithm, but now using the voltage timing signal
			fdb.Formulas[nOffset+ 17].Name = "";
			fdb.Formulas[nOffset+ 17].Expression = "#region Calculate the power factor again using the timing signal";
			fdb.Formulas[nOffset + 17].Units = "";

			fdb.Formulas[nOffset+ 18].Name = "TimeDifference_H";
			fdb.Formulas[nOffset+ 18].Expression = "@Abs(Formula.Ut_Close_Zero_1 - Formula.I1_PF_ZeroCrossing1)";
			fdb.Formulas[nOffset + 18].Units = "";

			fdb.Formulas[nOffset+ 19].Name = "PhaseSift_H_Degrees";
			fdb.Formulas[nOffset+ 19].Expression = "Formula.TimeDifference_H * Formula.F1 * 360";
			fdb.Formulas[nOffset + 19].Units = "Degrees";

			fdb.Formulas[nOffset+ 20].Name = "PhaseSift_H_Rad";
			fdb.Formulas[nOffset+ 20].Expression = "Formula.TimeDifference_H * Formula.F1 * 2 * System.Constants.Pi";
			fdb.Formulas[nOffset + 20].Units = "Rad";

			fdb.Formulas[nOffset+ 21].Name = "";
			fdb.Formulas[nOffset+ 21].Expression = "";
			fdb.Formulas[nOffset + 21].Units = "";


			fdb.Formulas[nOffset+ 22].Name = "TimeDifference_I";
			fdb.Formulas[nOffset+ 22].Expression = "@Abs(Formula.Ut_Close_Zero_2 - Formula.I1_PF_ZeroCrossing2)";
			fdb.Formulas[nOffset + 22].Units = "";

			fdb.Formulas[nOffset+ 23].Name = "PhaseSift_I_Degrees";
			fdb.Formulas[nOffset+ 23].Expression = "Formula.TimeDifference_I * Formula.F1 * 360";
			fdb.Formulas[nOffset + 23].Units = "Degrees";

			fdb.Formulas[nOffset+ 24].Name = "PhaseSift_I_Rad";
			fdb.Formulas[nOffset+ 24].Expression = "Formula.TimeDifference_I *  Formula.F1 * 2 * System.Constants.Pi";
			fdb.Formulas[nOffset + 24].Units = "Rad";

			fdb.Formulas[nOffset+ 25].Name = "";
			fdb.Formulas[nOffset+ 25].Expression = "";
			fdb.Formulas[nOffset + 25].Units = "";

			fdb.Formulas[nOffset+ 26].Name = "PowerFactor_timing";
			fdb.Formulas[nOffset+ 26].Expression = "50 * (@Cosine(Formula.PhaseSift_H_Rad) + @Cosine(Formula.PhaseSift_I_Rad))";
			fdb.Formulas[nOffset + 26].Units = "%";

			fdb.Formulas[nOffset+ 27].Name = "";
			fdb.Formulas[nOffset+ 27].Expression = "#endregion";
			fdb.Formulas[nOffset + 27].Units = "";
		}

		/// <summary>
		/// Add the formulas for the asymmetrical power factor calculations to a formula database
		/// </summary>
		/// <param name="fdb">The formula database to add the formulas to</param>
		/// <param name="nOffset">offset from start of formula database</param>
		private void AddAsymmetricalCalcuations(FormulaDB fdb, int nOffset) {
			fdb.Formulas[nOffset + 0].Expression = "#region Asymmetrical calculations";
			fdb.Formulas[nOffset + 0].Units = "";

			fdb.Formulas[nOffset + 1].Name = "";
			fdb.Formulas[nOffset + 1].Expression = "DC upper and lower envelopes";
			fdb.Formulas[nOffset + 1].Units = "";

			fdb.Formulas[nOffset + 2].Name = "Upper1";
			fdb.Formulas[nOffset + 2].Expression = "@STLX_DC_ExpEnvelope(Formula.I1)";
			fdb.Formulas[nOffset + 2].Units = "";

			fdb.Formulas[nOffset + 3].Name = "Lower1";
			fdb.Formulas[nOffset + 3].Expression = "@STLX_DC_ExpEnvelope(Formula.I1; -1)";
			fdb.Formulas[nOffset + 3].Units = "";

			fdb.Formulas[nOffset + 4].Name = "";
			fdb.Formulas[nOffset + 4].Expression = "Timing points, 1st point is the start of the DC curve";
			fdb.Formulas[nOffset + 4].Units = "";

			fdb.Formulas[nOffset + 5].Name = "T0";
			fdb.Formulas[nOffset + 5].Expression = "@XFirst(Formula.Upper1)";
			fdb.Formulas[nOffset + 5].Units = "";

			fdb.Formulas[nOffset + 6].Name = "";
			fdb.Formulas[nOffset + 6].Expression = "2nd point is halve cycle from start point";
			fdb.Formulas[nOffset + 6].Units = "";

			fdb.Formulas[nOffset + 7].Name = "T1";
			fdb.Formulas[nOffset + 7].Expression = "Formula.T0 + 0.5 / Formula.F1";
			fdb.Formulas[nOffset + 7].Units = "";

			fdb.Formulas[nOffset + 8].Name = "";
			fdb.Formulas[nOffset + 8].Expression = "RMS value of an asymmetrical sinusoidal wave at particular instant";
			fdb.Formulas[nOffset + 8].Units = "";

			fdb.Formulas[nOffset + 9].Name = "";
			fdb.Formulas[nOffset + 9].Expression = "See Page 59 document C37.09-1999.pdf";
			fdb.Formulas[nOffset + 9].Units = "";

			fdb.Formulas[nOffset + 10].Name = "";
			fdb.Formulas[nOffset + 10].Expression = "A' (A apostrophe) Major ordinate";
			fdb.Formulas[nOffset + 10].Units = "";

			fdb.Formulas[nOffset + 11].Name = "Aap1";
			fdb.Formulas[nOffset + 11].Expression = "@Abs(@Value(Formula.Upper1; Formula.T1))";
			fdb.Formulas[nOffset + 11].Units = "";

			fdb.Formulas[nOffset + 12].Name = "";
			fdb.Formulas[nOffset + 12].Expression = "B' Minor ordinate";
			fdb.Formulas[nOffset + 12].Units = "";

			fdb.Formulas[nOffset + 13].Name = "Bap1";
			fdb.Formulas[nOffset + 13].Expression = "@Abs(@Value(Formula.Lower1; Formula.T1))";
			fdb.Formulas[nOffset + 13].Units = "";

			fdb.Formulas[nOffset + 14].Name = "";
			fdb.Formulas[nOffset + 14].Expression = "A = A' + B' Peak-to-peak value of alternating component";
			fdb.Formulas[nOffset + 14].Units = "";

			fdb.Formulas[nOffset + 15].Name = "A1";
			fdb.Formulas[nOffset + 15].Expression = "Formula.Aap1 + Formula.Bap1";
			fdb.Formulas[nOffset + 15].Units = "";

			fdb.Formulas[nOffset + 16].Name = "";
			fdb.Formulas[nOffset + 16].Expression = "D = Direct component = (A' - B') / 2";
			fdb.Formulas[nOffset + 16].Units = "";

			fdb.Formulas[nOffset + 17].Name = "D1";
			fdb.Formulas[nOffset + 17].Expression = "(Formula.Aap1 - Formula.Bap1) / 2";
			fdb.Formulas[nOffset + 17].Units = "";

			fdb.Formulas[nOffset + 18].Name = "";
			fdb.Formulas[nOffset + 18].Expression = "DC RMS Value = Sqrt( (A / 2.828)^2 + D^2)";
			fdb.Formulas[nOffset + 18].Units = "";

			fdb.Formulas[nOffset + 19].Name = "I1_Asym";
			fdb.Formulas[nOffset + 19].Expression = "@Sqrt( (Formula.A1 / 2.828) * (Formula.A1 / 2.828)  + Formula.D1 * Formula.D1)";
			fdb.Formulas[nOffset + 19].Units = "Amp";

			fdb.Formulas[nOffset + 20].Name = "";
			fdb.Formulas[nOffset + 20].Expression = "AC RMS";
			fdb.Formulas[nOffset + 20].Units = "";

			fdb.Formulas[nOffset + 21].Name = "I1_Sym";
			fdb.Formulas[nOffset + 21].Expression = "Formula.A1 / 2.828";
			fdb.Formulas[nOffset + 21].Units = "Amp";

			fdb.Formulas[nOffset + 22].Name = "Ratio";
			fdb.Formulas[nOffset + 22].Expression = "Formula.I1_Asym / Formula.I1_Sym";
			fdb.Formulas[nOffset + 22].Units = "";

			fdb.Formulas[nOffset + 23].Name = "PowerFactor";
			fdb.Formulas[nOffset + 23].Expression = "@STLX_AsymmetricalPowerFactor( Formula.Ratio; 1)";
			fdb.Formulas[nOffset + 23].Units = "%";
			 
			fdb.Formulas[nOffset + 24].Name = "PowerFactorDecimals";
			fdb.Formulas[nOffset + 24].Expression = "@STLX_AsymmetricalPowerFactorDecimals( Formula.Ratio; 1)";
			fdb.Formulas[nOffset + 24].Units = "%";

			fdb.Formulas[nOffset + 25].Name = "PowerFactor2";
			fdb.Formulas[nOffset + 25].Expression = "@Cosine(@ATan(4 * @ATan(1) / @Ln(@Sqrt(2) / @Sqrt(2.25 * Formula.Ratio * Formula.Ratio - 2.5 + 0.25 / (Formula.Ratio * Formula.Ratio)))))";
			fdb.Formulas[nOffset + 25].Units = "";

			fdb.Formulas[nOffset + 26].Name = "";
			fdb.Formulas[nOffset + 26].Expression = "#region Example on how to create a ratio waveform for dynamic Power factor calculation at cursor position";
			fdb.Formulas[nOffset + 26].Units = "";


			fdb.Formulas[nOffset + 27].Name = "";
			fdb.Formulas[nOffset + 27].Expression = "Waveform Absolute of upper envelope";
			fdb.Formulas[nOffset + 27].Units = "";

			fdb.Formulas[nOffset + 28].Name = "WAap1";
			fdb.Formulas[nOffset + 28].Expression = "@Abs(Formula.Upper1)";
			fdb.Formulas[nOffset + 28].Units = "";


			fdb.Formulas[nOffset + 29].Name = "";
			fdb.Formulas[nOffset + 29].Expression = "Waveform Absolute of lower envelope";
			fdb.Formulas[nOffset + 29].Units = "";

			fdb.Formulas[nOffset + 30].Name = "WBap1";
			fdb.Formulas[nOffset + 30].Expression = "@Abs(Formula.Lower1)";
			fdb.Formulas[nOffset + 30].Units = "";


			fdb.Formulas[nOffset + 31].Name = "";
			fdb.Formulas[nOffset + 31].Expression = "Waveform Direct component";
			fdb.Formulas[nOffset + 31].Units = "";

			fdb.Formulas[nOffset + 32].Name = "WD";
			fdb.Formulas[nOffset + 32].Expression = "(Formula.WAap1 - Formula.WBap1)/2";
			fdb.Formulas[nOffset + 32].Units = "";


			fdb.Formulas[nOffset + 33].Name = "";
			fdb.Formulas[nOffset + 33].Expression = "Waveform Peak to Peak of alternating component";
			fdb.Formulas[nOffset + 33].Units = "";

			fdb.Formulas[nOffset + 34].Name = "WA";
			fdb.Formulas[nOffset + 34].Expression = "Formula.WAap1 + Formula.WBap1";
			fdb.Formulas[nOffset + 34].Units = "";


			fdb.Formulas[nOffset + 35].Name = "";
			fdb.Formulas[nOffset + 35].Expression = "Waveform DC RMS (Asymmetrical RMS)";
			fdb.Formulas[nOffset + 35].Units = "";

			fdb.Formulas[nOffset + 36].Name = "WAsymRMS";
			fdb.Formulas[nOffset + 36].Expression = "@Sqrt( (Formula.WA / 2.828) * (Formula.WA / 2.828)  + Formula.WD * Formula.WD)";
			fdb.Formulas[nOffset + 36].Units = "";


			fdb.Formulas[nOffset + 37].Name = "";
			fdb.Formulas[nOffset + 37].Expression = "Waveform  AC RMS";
			fdb.Formulas[nOffset + 37].Units = "";

			fdb.Formulas[nOffset + 38].Name = "WSymRMS";
			fdb.Formulas[nOffset + 38].Expression = "Formula.WA / 2.828";
			fdb.Formulas[nOffset + 38].Units = "";


			fdb.Formulas[nOffset + 39].Name = "";
			fdb.Formulas[nOffset + 39].Expression = "Waveform Ratio";
			fdb.Formulas[nOffset + 39].Units = "";

			fdb.Formulas[nOffset + 40].Name = "WRatio";
			fdb.Formulas[nOffset + 40].Expression = "Formula.WAsymRMS/ Formula.WSymRMS";
			fdb.Formulas[nOffset + 40].Units = "%";

			
			fdb.Formulas[nOffset + 41].Name = "WRatioAtX";
			fdb.Formulas[nOffset + 41].Expression = "@STLValue(Formula.WRatio; Display.PowerfactorDisplay.Cursor1.XPosition)";
			fdb.Formulas[nOffset + 41].Units = "";

			fdb.Formulas[nOffset + 42].Name = "WPowerfactor";
			fdb.Formulas[nOffset + 42].Expression = "@STLX_AsymmetricalPowerFactorDecimals( Formula.WRatioAtX; 1)";
			fdb.Formulas[nOffset + 42].Units = "";

			fdb.Formulas[nOffset + 43].Name = "";
			fdb.Formulas[nOffset + 43].Expression = "#endregion";
			fdb.Formulas[nOffset + 43].Units = "";

			fdb.Formulas[nOffset + 44].Name = "";
			fdb.Formulas[nOffset + 44].Expression = "#endregion";
			fdb.Formulas[nOffset + 44].Units = "";
		}

		#endregion

		#region Init tables
		

		private void InitTable() {
			// Create the tables and add the datarows



			PowerFactorTable.TableRowCount = 13;
			PowerFactorTable.TableColumnCount = 7;

			// Add the variables of the first table, the signal
			string[] aSymmetricalLabels = new string[] { "I1_StartCurrent", "I1_EndCurrent", "F1", "I1_NewStartCalculations", "I1_StartCalculations", "SkippedZeroCrossings", "I1_PowerFactor", "PowerFactor_timing", "I1_Asymmetry", "I1_F", "I1_PF_Crest1", "I1_PF_Crest2" };

			for ( int i = 0; i < aSymmetricalLabels.Length; i++) {
				PowerFactorTable.UserTable.Columns[1].Cells[i+1].OriginalText = "{" + string.Format("Formula.{0}!Name",aSymmetricalLabels[i])	+ "}";
				PowerFactorTable.UserTable.Columns[2].Cells[i+1].OriginalText = "{" + string.Format("Formula.{0}!Value,#.###k", aSymmetricalLabels[i]) + "}";
				PowerFactorTable.UserTable.Columns[3].Cells[i+1].OriginalText = "{" + string.Format("Formula.{0}!Units", aSymmetricalLabels[i]) + "}";
			}

			// Add the variables of the second table, the asymmetrical PF
			string[] aAsymmetricalLabels = new string[] { "T0", "T1", "Aap1", "Bap1", "A1", "D1", "I1_Asym", "I1_Sym", "Ratio", "PowerFactor", "PowerFactorDecimals" };

			for (int i = 0; i < aAsymmetricalLabels.Length; i++) {
				PowerFactorTable.UserTable.Columns[5].Cells[i + 1].OriginalText = "{" + string.Format("Formula.{0}!Name", aAsymmetricalLabels[i]) + "}";
				PowerFactorTable.UserTable.Columns[6].Cells[i + 1].OriginalText = "{" + string.Format("Formula.{0}!Value,#.###k", aAsymmetricalLabels[i]) + "}";
				PowerFactorTable.UserTable.Columns[7].Cells[i + 1].OriginalText = "{" + string.Format("Formula.{0}!Units", aAsymmetricalLabels[i]) + "}";
			}

		}

		#endregion


		#region Calculation
		private void btnCalculateAsymmetricalPowerFactor_Click(object sender, EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			try {
				// Clear output fields
				ClearOutputValues();

				// Check if there is a current signal
				if (dssCurrent == null || string.IsNullOrEmpty(dssCurrent.DataSourceName)) {
					string strMessage = string.Format("There is no current signal defined, please go to the Preparations tab and enter an existing current signal");
					PerceptionMessageBox.Show(this, strMessage, "No current signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Get the current signal
				RecordingInterface.IDataSrc CurrentDataSource = GetDataSrc(dssCurrent.DataSourceName);
				if (CurrentDataSource == null) {
					string strMessage = string.Format("Can not find a current signal, please go to the Preparations tab and enter an existing current signal");
					PerceptionMessageBox.Show(this, strMessage, "No current signal", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// Get frequency
				double dFrequency = m_dFrequency;
				if (double.TryParse(txtFrequency.Text, out dFrequency)) {
					m_dFrequency = dFrequency;
				} else {
					txtFrequency.Text = m_dFrequency.ToString();
				}

				// Create the ExpWaveform object
				WavSTLExpCrestDC ExpWavForm = new WavSTLExpCrestDC(CurrentDataSource, double.MinValue, double.MaxValue);
				ExpWavForm.UseSTL_DC_Component = false;
				ExpWavForm.UsePositiveCrests = true;

				// Execute the trend algorithm
				if (ExpWavForm.Exec() != WavCalcResult.OK) {
					MessageBox.Show(this, "Can not calculate DC exponential function\n\n" + ExpWavForm.ErrorCode, "DC - component");
					ClearOutputValues();
					return;
				}

				// Get the results
				double Time_Constant1, ASym_Start_Amp1, DC_Start_Time1, DC_Offset1;
				ExpWavForm.Result(out Time_Constant1, out ASym_Start_Amp1, out DC_Start_Time1, out DC_Offset1);
				double dOriginalStart = ExpWavForm.OriginalStart;

				// Create the second ExpWaveform object for the lower envelope
				ExpWavForm.UsePositiveCrests = false;

				// Execute the trend algorithm
				if (ExpWavForm.Exec() != WavCalcResult.OK) {
					MessageBox.Show(this, "Can not calculate DC exponential function\n\n" + ExpWavForm.ErrorCode, "DC - component");
					ClearOutputValues();
					return;
				}

				// Get the results
				double Time_Constant2, ASym_Start_Amp2, DC_Start_Time2, DC_Offset2;
				ExpWavForm.Result(out Time_Constant2, out ASym_Start_Amp2, out DC_Start_Time2, out DC_Offset2);

				// --------
				double dTime1 = Double.MinValue;
				if (radioUsePredefinedPosition.Checked) {
					double dTimeStart = dOriginalStart;
					txtFirstTimingPoint.Text = dTimeStart.ToString();

					dTime1 = dTimeStart + 0.5 / m_dFrequency;
					txtSecondTimingPoint.Text = dTime1.ToString();

				} else {
					txtFirstTimingPoint.Text = "---";
					txtSecondTimingPoint.Text = "---";

					dTime1 = ((TimeView.IDCursors) this.PowerFactorDisplay.pDisplay.TimeDisplay.Cursors)[1].time;
				}

				// Upper envelope
				double dUpper = Math.Abs(ASym_Start_Amp1 * Math.Pow(Math.E, -(dTime1 - DC_Start_Time1) / Time_Constant1) + DC_Offset1);
				SetDoubleTotextBox(txtAap, dUpper, 3, CurrentDataSource.YUnit);

				// Lower envelope
				double dLower = Math.Abs(ASym_Start_Amp2 * Math.Pow(Math.E, -(dTime1 - DC_Start_Time2) / Time_Constant2) + DC_Offset2);
				SetDoubleTotextBox(txtBap, dLower, 3, CurrentDataSource.YUnit);

				// The A1 value, peak-to-peak value between the envelopes
				double dA1 = dUpper + dLower;
				SetDoubleTotextBox(txtA1, dA1, 3, CurrentDataSource.YUnit);

				// The Direct Component
				double dD1 = (dUpper - dLower) / 2.0;
				SetDoubleTotextBox(txtDirectComponent, dD1, 3, CurrentDataSource.YUnit);


				// Calculate the asymmetrical RMS value of the current
				double dIasym = Math.Sqrt( (dD1 * dD1) + ((dA1 * dA1) / 8.0) );
				SetDoubleTotextBox(txtAsymmetricalRMS, dIasym, 3, CurrentDataSource.YUnit);

				// Calculate the symmetrical RMS vale of the current
				double dIsym = dA1 / (2.0 * Math.Sqrt(2));
				SetDoubleTotextBox(txtACRMS, dIsym, 3, CurrentDataSource.YUnit);

				// Calculate the ratio
				double ratio = 0;
				if (dIsym != 0) {
					ratio = dIasym / dIsym;
				}
				SetDoubleTotextBox(txtAsymmetricalRatio, ratio, 5, "");

				// Calculate power factor in integers
				int Asym_PF = (int)STLSupportFunctions.ShortCircuitPowerFactorPercentage(ratio, true, true);
				txtAsymmetricalPowerfactor.Text = Asym_PF.ToString();

				{
					// Calculate power factor in HPPC decimals
					double Asym_PF2 = STLSupportFunctions.ShortCircuitPowerFactorPercentage(ratio, true, false);
					SetDoubleTotextBox(txtAsymmetricalPowerfactorDecimals, Asym_PF2, 6, "");
				}
				{
					// Calculate asymmetrical power factor recommended by ABB
					double Asym_PF2 = GetPowerFacorABB(ratio);
					SetDoubleTotextBox(txtAsymmetricalPowerfactor2, Asym_PF2, 6, "");
				}
			} finally {
				Cursor.Current = Cursors.Default;
			}
		}

		private double GetPowerFacorABB( double ratioPF ) {
			// Calculate asymmetrical power factor recommended by ABB
			double dASym_PF2 = 0.0;
			// PF = cos( atan( 4 * atan(1) / ln( sqrt(2) / sqrt(2.25 * peakdecayratio^2 - 2.5 + 0.25 /  peakdecayratio^2 ))))

			double dRatio2 = ratioPF * ratioPF;
			double dSqrt1 = Math.Sqrt(2.25 * dRatio2 - 2.5 + 0.25 / dRatio2);
			double dLn1 = Math.Log(Math.Sqrt(2.0) / dSqrt1);

			dASym_PF2 = Math.Cos(Math.Atan(4.0 * Math.Atan(1) / dLn1));

			return dASym_PF2;
		}

		#endregion
		private void btnSetFirstTimingPoint1_Click(object sender, EventArgs e) {
			double dTime = GetTextBoxDouble(txtFirstTimingPoint );
			if (!double.IsNaN(dTime)) {
				// Activate time cursor 1 and set the position
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1].time = dTime;
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
			}
		}

		private void btnSetFirstTimingPoint2_Click(object sender, EventArgs e) {
			double dTime = GetTextBoxDouble(txtFirstTimingPoint);
			if (!double.IsNaN(dTime)) {
				// Activate second time cursor and set the position
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2].time = dTime;
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
			}
		}

		private void btnSetSecondTimingPoint1_Click(object sender, EventArgs e) {
			double dTime = GetTextBoxDouble(txtSecondTimingPoint );
			if (!double.IsNaN(dTime)) {
				// Activate time cursor 1 and set the position
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1].time = dTime;
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
			}
		}

		private void btnSetSecondTimingPoint2_Click(object sender, EventArgs e) {
			double dTime = GetTextBoxDouble(txtSecondTimingPoint);
			if (!double.IsNaN(dTime)) {
				// Activate second time cursor and set the position
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2].time = dTime;
				PowerFactorDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
			}
		}

		private void radioUsePredefinedPosition_CheckedChanged(object sender, EventArgs e) {
			GrpBoxPredefinedPositions.Enabled = (radioUsePredefinedPosition.Checked);
		}

		private void chkShowEnvelopes_CheckedChanged(object sender, EventArgs e) {
			if (chkShowEnvelopes.Checked) {
				ShowTrace("Upper1", Color.White);
				ShowTrace("Lower1", Color.White);
			} else {
				RemoveTrace("Upper1");
				RemoveTrace("Lower1");
			}
		}

		private void ShowTrace(string TraceName, Color TraceColor) {
			List<string> DataSrcs = new List<string>();

			DataSrcs.Add("Formula." + TraceName);

			this.PowerFactorDisplay.pDisplay.AddDataSources(DataSrcs);
			ModifyTraceProperties(PowerFactorDisplay, TraceName, TraceColor);

			SetActiveTrace(dssCurrent.DataSourceName);
		}

		private void SetActiveTrace(string TraceName) {
			TimeDisplayLib.ITimeDisplay iTD = this.PowerFactorDisplay.pDisplay.ComInterface as TimeDisplayLib.ITimeDisplay;
			if (iTD == null) {
				return;
			}

			// Get the trace with the specified name
			TimeView.IDTrace trace = GetDisplayTrace(iTD, TraceName);
			if (trace != null) {
				// Set the specified trace as the active trace
				trace.Activate();
			}
		}


		private void RemoveTrace(string TraceName) {
			TimeDisplayLib.ITimeDisplay iTD = this.PowerFactorDisplay.pDisplay.ComInterface as TimeDisplayLib.ITimeDisplay;
			if (iTD == null) {
				return;
			}
			// Get the trace with the specified name and delete it
			TimeView.IDTrace trace = GetDisplayTrace(iTD, TraceName);
			if (trace != null) {
				trace.Delete();
			}
		}

		private void chkShowAsymmetricalRMS_CheckedChanged(object sender, EventArgs e) {
			if (chkShowAsymmetricalRMS.Checked) {
				ShowTrace("WAsymRMS", Color.Violet);
			} else {
				RemoveTrace("WAsymRMS");
			}
		}

		private void chkShowDirectComponent_CheckedChanged(object sender, EventArgs e) {
			if (chkShowDirectComponent.Checked) {
				ShowTrace("WD", Color.Navy);
			} else {
				RemoveTrace("WD");
			}
		}

		private void chkShowRatio_CheckedChanged(object sender, EventArgs e) {
			if (chkShowRatio.Checked) {
				ShowTrace("WRatio", Color.Yellow);

				// Set the activated trace
				SetActiveTrace("WRatio");

				// Put the ratio in view
				Application.DoEvents();
				this.PowerFactorDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.SetInputRange(5, -5);
				Application.DoEvents();

				// Restore view to current signal
				SetActiveTrace(dssCurrent.DataSourceName);
				
			} else {
				RemoveTrace("WRatio");
				
			}
		}

		private void btnInfoSymmetricalPowerfactor_Click(object sender, EventArgs e) {
			InfoRTFForm ilf = new InfoRTFForm();
			try {
				ilf.RTF = STLVerification.Properties.Resources.WavSTLXSymmetricalPowerFactor;
				ilf.Text = "Info WavSTLXSymmetricalPowerFactor";
				ilf.ShowDialog(this);
			} catch { }
		}

		private void btnInfoAsymmetricalPowerFactor_Click(object sender, EventArgs e) {
			InfoRTFForm ilf = new InfoRTFForm();
			try {
				ilf.RTF = STLVerification.Properties.Resources.AsymmetricalPowerFactorCalculation;
				ilf.Text = "Info Asymmetrical Power Factor Calculations";
				ilf.ShowDialog(this);
			} catch { }
		}

	}
}

#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Perception.Common;

#endregion // Using directives

namespace Perception.Sheets.STLVerification
{
	public partial class PowerFactorPage : BaseEntry
	{
        /// <summary>
        /// Same steps as SetCursorFromTextBox: a box without a valid time changes neither the
        /// cursor position nor the active cursor.
        /// </summary>
        private void btnSecondLastVoltageZeroCursor2_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtSecondLastVoltageZero);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 2;
            }
        }

        private void btnFirstZeroCurrentCursor1_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtFirstZeroCurrent);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 1;
            }
        }

        private void btnFirstZeroCurrentCursor2_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtFirstZeroCurrent);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 2;
            }
        }

        private void btnSecondZeroCurrentCursor1_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtSecondZeroCurrent);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 1;
            }
        }

        private void btnSecondZeroCurrentCursor2_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtSecondZeroCurrent);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 2;
            }
        }

        private void btnFirstZeroVoltageCursor1_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtFirstZeroVoltage);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 1;
            }
        }

        private void btnFirstZeroVoltageCursor2_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtFirstZeroVoltage);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 2;
            }
        }

        private void btnSecondZeroVoltageCursor1_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtSecondZeroVoltage);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 1;
            }
        }

        private void btnSecondZeroVoltageCursor2_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtSecondZeroVoltage);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 2;
            }
        }

        private void btnStartOfCurrentCursor1_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtStartofCurrent);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[1]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 1;
            }
        }

        private void btnStartOfCurrentCursor2_Click(object sender, System.EventArgs e)
        {
            double dTimepos = GetTextBoxDouble(this.edtStartofCurrent);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = 2;
            }
        }

        private void btnFirstCrestCurrentCursor1_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtFirstCrestCurrent, 1);
        }

        private void btnFirstCrestCurrentCursor2_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtFirstCrestCurrent, 2);
        }

        private void btnSecondCrestCurrentCursor1_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtSecondCrestCurrent, 1);
        }

        private void btnSecondCrestCurrentCursor2_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtSecondCrestCurrent, 2);
        }

        private void btnLastVoltageZeroCursor1_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtLastVoltageZero, 1);
        }

        private void btnLastVoltageZeroCursor2_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtLastVoltageZero, 2);
        }

        private void btnSecondLastVoltageZeroCursor1_Click(object sender, System.EventArgs e)
        {
            SetCursorFromTextBox(this.edtSecondLastVoltageZero, 1);
        }

        /// <summary>
        /// Moves cursor nCursor to the time in the box and makes it the active cursor. A box
        /// without a valid time leaves the cursor where it is.
        /// </summary>
        private void SetCursorFromTextBox(System.Windows.Forms.TextBox aTextBox, int nCursor)
        {
            double dTimepos = GetTextBoxDouble(aTextBox);
            if (!double.IsNaN(dTimepos))
            {
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors[nCursor]).time = dTimepos;
                (PowerFactorDisplay.pDisplay.TimeDisplay.Cursors).ActiveIndex = nCursor;
            }
        }

		private void btnRecordingOpener_Click(object sender, System.EventArgs e)
		{
			RecordingOpenerForm dlg = new RecordingOpenerForm();
			dlg.cbxBoxFileName.Items.Clear();
			bool bTwoDataSource = false;

			// Split always returns at least one element, so an empty setting still gives one empty
			// entry, and that entry is preselected.
			string[] SavePath = Perception.Sheets.STLVerification.Properties.Settings.Default.LastUsedPowerFactorFile.Split(';');
			if (SavePath.Length > 0)
			{
				for (int i = 0; i < SavePath.Length; i++)
				{
					dlg.cbxBoxFileName.Items.Add(SavePath[i]);
				}
				dlg.cbxBoxFileName.Text = SavePath[0];
			}

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// A new recording clears the offset choice. The choice is only made again in
				// btnInitFormulas_Click.
				m_bOffsetCorrection = false;
				string fileName = dlg.cbxBoxFileName.Text;
				// Saved before the trace dialog opens, so the file is remembered even if trace
				// selection is cancelled.
				SaveProperieSettings(fileName, SavePath);

				if (dlg.DataSourceNames != null && dlg.DataSourceNames.Length > 0)
				{
					AddTracesToDisplay tracedlg = new AddTracesToDisplay();
					tracedlg.cbxAvailableTraces1.Items.Clear();
					tracedlg.cbxAvailableTraces2.Items.Clear();
					for (int i = 0; i < dlg.DataSourceNames.Length; i++)
					{
						tracedlg.cbxAvailableTraces1.Items.Add(dlg.DataSourceNames[i]);
						tracedlg.cbxAvailableTraces2.Items.Add(dlg.DataSourceNames[i]);
					}
					// With one data source, both boxes point at index 0 and the voltage selector
					// is hidden.
					tracedlg.cbxAvailableTraces1.SelectedIndex = 0;
					bTwoDataSource = dlg.DataSourceNames.Length > 1;

					if (bTwoDataSource == false)
					{
						tracedlg.lblVoltageTrace.Visible = false;
						tracedlg.cbxAvailableTraces2.Visible = false;
					}

					if (bTwoDataSource == true)
					{
						// With two or more sources, the second entry is preselected as voltage so
						// the two traces differ by default.
						tracedlg.cbxAvailableTraces2.SelectedIndex = 1;
					}
					else
					{
						tracedlg.cbxAvailableTraces2.SelectedIndex = 0;
					}

					if (tracedlg.ShowDialog(this) == DialogResult.OK)
					{
						// Set only after OK, so cancelling the trace dialog leaves the display and
						// the data sources unchanged.
						dssCurrent.DataSourceName = tracedlg.cbxAvailableTraces1.Text;

						// We have select our recording, let's clear the display
						Perception.UserKeys.DisplayHelper.ClearDisplay(PowerFactorDisplay.pDisplay);

						// Add the data source to the display pane
						TimeView.DTrace dtrace1 = Perception.UserKeys.DisplayHelper.AddTrace(PowerFactorDisplay.pDisplay, 1, 1, tracedlg.cbxAvailableTraces1.Text);

						double dStart1 = double.NaN; double dEnd1 = double.NaN;
						if (dtrace1 != null)
						{
                            dtrace1.TraceProp.ShowZeroLine = true;
							try
							{
								if (dtrace1.TraceProp != null && dtrace1.TraceProp.DataSrc != null && dtrace1.TraceProp.DataSrc.Sweeps.Count > 0)
								{
									// If the sweep lookup throws, the range stays NaN, and this
									// trace then has no part in the time span set below.
									dStart1 = dtrace1.TraceProp.DataSrc.Sweeps[1].StartTime;
									dEnd1 = dtrace1.TraceProp.DataSrc.Sweeps[1].EndTime;
								}

							}
							catch
							{
							};
						}

						double dStart2 = double.NaN; double dEnd2 = double.NaN;
						if (bTwoDataSource == true)
						{
							dssVoltage.DataSourceName = tracedlg.cbxAvailableTraces2.Text;

							// The voltage trace is only added after a new pane has been created.
							Perception.UserKeys.DisplayHelper.AddPane(PowerFactorDisplay.pDisplay);
							TimeView.DTrace dtrace2 = Perception.UserKeys.DisplayHelper.AddTrace(PowerFactorDisplay.pDisplay, 1, 2, tracedlg.cbxAvailableTraces2.Text);
							if (dtrace2 != null)
							{
								try
								{
									if (dtrace2.TraceProp != null && dtrace2.TraceProp.DataSrc != null && dtrace2.TraceProp.DataSrc.Sweeps.Count > 0)
									{
										dStart2 = dtrace2.TraceProp.DataSrc.Sweeps[1].StartTime;
										dEnd2 = dtrace2.TraceProp.DataSrc.Sweeps[1].EndTime;
									}

								}
								catch
								{
								};

								dtrace2.TraceProp.ShowZeroLine = true;
							}
						}
						else
						{
							// With a single source the voltage name is cleared, so LoadData writes
							// an empty expression for U1.
							dssVoltage.DataSourceName = "";
						}

                        // Runs after both traces are added so the vertical fit covers each of
                        // them.
                        Perception.UserKeys.DisplayHelper.DoAction(PowerFactorDisplay.pDisplay, TimeView.ActionType.atVertFit);

						// The display spans the union of both ranges. Example: current 0 to 0.5
						// and voltage -0.1 to 0.4 give -0.1 to 0.5. If only one range is known, it
						// is used alone.
						if (!double.IsNaN(dStart2))
						{
							if (double.IsNaN(dStart1))
								dStart1 = dStart2;
							if (dStart1 > dStart2)
								dStart1 = dStart2;
						}
						if (!double.IsNaN(dEnd2))
						{
							if (double.IsNaN(dEnd1))
								dEnd1 = dEnd2;
							if (dEnd1 < dEnd2)
								dEnd1 = dEnd2;
						}

						// If neither trace gave a range, the display time is left as it was.
						if (!double.IsNaN(dStart1) && !double.IsNaN(dEnd1))
						{
							Perception.UserKeys.DisplayHelper.SetDisplayTime(PowerFactorDisplay.pDisplay, dStart1 , dEnd1);
						}
					}
				}
			}
		}

		private void SaveProperieSettings(string cNewFileName, string[] aFileNames)
		{
            int nIndex = 1;
            string cPathString = cNewFileName;

            for (int i = 0; i < aFileNames.Length; ++i)
            {
                // Older entries that match the new name, ignoring case, are dropped, so the chosen
                // file appears once and always first.
                if (!aFileNames[i].Equals(cNewFileName, StringComparison.InvariantCultureIgnoreCase))
                {
                    cPathString = cPathString + ";" + aFileNames[i];

                    // The check runs before the increment, so the loop stops after the 16th older
                    // entry has been added. The list then holds the new name plus at most 16 older
                    // ones, 17 in all.
                    if (nIndex++ > 15)
                    {
                        break;
                    }
                }
            }

			Perception.Sheets.STLVerification.Properties.Settings.Default.LastUsedPowerFactorFile = cPathString;
			Perception.Sheets.STLVerification.Properties.Settings.Default.Save();
		}

		private void btnInitFormulas_Click(object sender, System.EventArgs e)
		{
			RecordingInterface.IDataSrc DataSrc1 = GetDataSrcActiveTrace(PowerFactorDisplay);
			if (DataSrc1 == null)
				return;

			if (MessageBox.Show(this, "Existing formulas will be removed and replaced by new ones\n\r\n\rAre you sure?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				return;

			// The flag stays false unless the user agrees below. LoadData reads it to choose
			// between the two row layouts.
			m_bOffsetCorrection = false;
			if (IsOffsetRemovalNeeded(DataSrc1) == true)
			{
				var cText = string.Format("The current trace has an offset.{0}{0}Do you want to create a new signal where the offset is removed?", Environment.NewLine);
				cText += string.Format("{0}{0}If you select Yes then a new formula called 'I1' will be created.", Environment.NewLine);

				if (PerceptionMessageBox.Show(this,
											  cText,
											  "Active trace",
											  MessageBoxButtons.YesNo,
											  MessageBoxIcon.Asterisk) == DialogResult.Yes)
				{
					m_bOffsetCorrection = true;
				}
			}

			string cCurrentSource = dssCurrent.DataSourceName;
			Perception.FormulaDatabase.FormulaDB FormulaDB = Perception.FormulaDatabase.FormulaDB.Instance;
			// A current source of "Formula.I1" refers to the offset-corrected formula that
			// LoadFormulas is about to clear. Row 2 named I1_InpSignal holds the raw signal it was
			// built from, so dssCurrent is pointed at that raw expression while LoadData runs.
			// Otherwise the new I1_InpSignal or I1 would refer back to Formula.I1.
			if (cCurrentSource == "Formula.I1" && FormulaDB.Formulas.Count > 2 && FormulaDB.Formulas[2].Name == "I1_InpSignal")
				dssCurrent.DataSourceName = FormulaDB.Formulas[2].Expression;

			LoadFormulas();
			// Restored after LoadData so the page keeps showing the source the user had selected;
			// the formula rows already hold the raw expression.
			dssCurrent.DataSourceName = cCurrentSource;

			// Only when the trace shown is still the raw current is it swapped for Formula.I1. If
			// Formula.I1 is already displayed, it stays as it is.
			if (m_bOffsetCorrection == true && dssCurrent.DataSourceName != "Formula.I1")
			{
				var trace = Perception.UserKeys.DisplayHelper.GetDisplayTrace(PowerFactorDisplay.pDisplay, dssCurrent.DataSourceName);
				if (trace != null)
				{
					trace.Delete();
				}

                TimeView.DTrace Trace1 = Perception.UserKeys.DisplayHelper.AddTrace(PowerFactorDisplay.pDisplay, 1, 1, "Formula.I1");
				if (Trace1 != null)
				{
                    Trace1.TraceProp.ShowZeroLine = true;
                    Trace1.TraceProp.OverridePrimaryColor = true;
                    Trace1.TraceProp.PrimaryColor = (uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Magenta);
					dssCurrent.DataSourceName = "Formula.I1";
				}
			}

			ModifyTraceProperties(PowerFactorDisplay);
			InitTable();
		}

		private void LoadData()
		{
			Perception.FormulaDatabase.FormulaDB Formulas = Perception.FormulaDatabase.FormulaDB.Instance;
			if (m_bOffsetCorrection == true)
			{
				// Offset layout, rows 1 to 9: 1 region, 2 I1_InpSignal, 3 U1, 4 note, 5
				// F_Mains_Approx, 6 XFirst, 7 SignalOffset, 8 I1, 9 endregion.
				// btnInitFormulas_Click looks for I1_InpSignal at row 2, so that row must not
				// move.
				int nIndex = 1;

				Formulas.Formulas[nIndex].Name = "";
				Formulas.Formulas[nIndex].Expression = "#region Define the current and voltage signals";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "I1_InpSignal";
				Formulas.Formulas[nIndex].Expression = dssCurrent.DataSourceName;
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "U1";
				Formulas.Formulas[nIndex].Expression = dssVoltage.DataSourceName;
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "";
				Formulas.Formulas[nIndex].Expression = "Set signal frequency to 60 Hz";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "F_Mains_Approx";
				Formulas.Formulas[nIndex].Expression = "60";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "XFirst";
				Formulas.Formulas[nIndex].Expression = "@XFirst(Formula.I1_InpSignal)";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "SignalOffset";
				// The offset is the mean of the raw current over the 0.0001-wide window right
				// after its first sample. I1 below subtracts it from every sample.
				Formulas.Formulas[nIndex].Expression = "@Mean(Formula.I1_InpSignal; Formula.XFirst; Formula.XFirst + 0.0001)";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "I1";
				Formulas.Formulas[nIndex].Expression = "Formula.I1_InpSignal - Formula.SignalOffset";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "";
				Formulas.Formulas[nIndex].Expression = "#endregion";
				Formulas.Formulas[nIndex].Units = "";
			}
			else
			{
				// Plain layout: rows 1 to 5 match the offset layout, except that row 2 is I1
				// itself. Rows 6 to 8 stay empty, so this layout also ends at row 9.
				int nIndex = 1;

				Formulas.Formulas[nIndex].Name = "";
				Formulas.Formulas[nIndex].Expression = "#region Define the current and voltage signals";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "I1";
				Formulas.Formulas[nIndex].Expression = dssCurrent.DataSourceName;
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "U1";
				Formulas.Formulas[nIndex].Expression = dssVoltage.DataSourceName;
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "";
				Formulas.Formulas[nIndex].Expression = "Set signal frequency to 60 Hz";
				Formulas.Formulas[nIndex].Units = "";

				Formulas.Formulas[++nIndex].Name = "F_Mains_Approx";
				Formulas.Formulas[nIndex].Expression = "60";
				Formulas.Formulas[nIndex].Units = "";

				// Skips rows 6, 7 and 8 (5 + 4 = 9), so #endregion lands on row 9 in both layouts.
				nIndex += 4;
				Formulas.Formulas[nIndex].Name = "";
				Formulas.Formulas[nIndex].Expression = "#endregion";
				Formulas.Formulas[nIndex].Units = "";
			}
		}

		private void LoadFormulas()
		{
			Perception.FormulaDatabase.FormulaDB Formulas = Perception.FormulaDatabase.FormulaDB.Instance;
			Formulas.Formulas.Clear();

			// Rows from here on are written by index, and the highest start passed below is row
			// 102, so the rows must exist before any of the writes.
			if (Formulas.Formulas.Count < 220)
				Formulas.Formulas.Insert(Formulas.Formulas.Count, 220);

			LoadData();

			// LoadData fills rows up to 9, so this block starts at row 10. Its 63 rows fill rows
			// 10 to 72, which ends right before the row 73 passed to AddTimingSignal. Adding or
			// removing a row here shifts that end.
			int nIndex = 9;

            Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Get signal Start and End time";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_StartCurrent";
			Formulas.Formulas[nIndex].Expression = "@STLX_SignalStart(Formula.I1; Formula.F_Mains_Approx)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_EndCurrent";
			Formulas.Formulas[nIndex].Expression = "@STLX_SignalEnd(Formula.I1; Formula.F_Mains_Approx; 10000; -10000)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_Duration";
			Formulas.Formulas[nIndex].Expression = "Formula.I1_EndCurrent - Formula.I1_StartCurrent";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Calculations on U1 before closure";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Open_Zero_2";
			Formulas.Formulas[nIndex].Expression = "@STLPrevZeroCrossing(Formula.U1;Formula.F_Mains_Approx;Formula.I1_StartCurrent)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Open_Zero_1";
			Formulas.Formulas[nIndex].Expression = "@STLPrevZeroCrossing(Formula.U1;Formula.F_Mains_Approx;Formula.I1_StartCurrent; -1G; 2)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Open_RMS";
			Formulas.Formulas[nIndex].Expression = "@RMS(Formula.U1;Formula.U1_Open_Zero_1; Formula.U1_Open_Zero_2)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "Fu";
            Formulas.Formulas[nIndex].Expression = "1/@Abs(Formula.U1_Open_Zero_1 - Formula.U1_Open_Zero_2)";
			Formulas.Formulas[nIndex].Units = "Hz";

			Formulas.Formulas[++nIndex].Name = "F1";
            // F1 falls back to F_Mains_Approx when Fu comes out zero. Every later formula uses F1
            // rather than the fixed 60.
            Formulas.Formulas[nIndex].Expression = "@IIF(Formula.Fu; Formula.Fu; Formula.F_Mains_Approx)";
			Formulas.Formulas[nIndex].Units = "Hz";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Define the starting point on the current used for the Powerfactor calculations";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Test where real start should be after asymmetry check (if > 7% skip crest) and/or";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "crest location check (if crest location smaller than 75% of 1/4 cycle skip crest)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "If you do not want the Crest test then use: @STLX_FirstValidCrestSignalStart(Formula.I1; Formula.F1; 0; 0; Formula.I1_StartCurrent) or";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "make I1_NewStartCalculations = Formula.I1_StartCurrent";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_NewStartCalculations";
			Formulas.Formulas[nIndex].Expression = "@STLX_FirstValidCrestSignalStart(Formula.I1; Formula.F1; 1; 1; Formula.I1_StartCurrent)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Skip number of zero crossings; if skipping is 0 then I1_NewStartCalculations will be used, else the next zero crossing function is used to skip some zero crossings";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "SkippedZeroCrossings";
			Formulas.Formulas[nIndex].Expression = "0";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_StartCalculations";
			// With SkippedZeroCrossings at 0 the start stays at I1_NewStartCalculations. Any other
			// value moves it forward by that many current zero crossings.
			Formulas.Formulas[nIndex].Expression = "@IIF(Formula.SkippedZeroCrossings; @STLNextZeroCrossing(Formula.I1; Formula.F1; Formula.I1_NewStartCalculations; 1G; Formula.SkippedZeroCrossings); Formula.I1_NewStartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Powerfacor and related calculations";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Frequency of Current signal";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_F";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_Frequency(Formula.I1; Formula.I1_StartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Powerfacor";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_PowerFactor";
			Formulas.Formulas[nIndex].Expression = "@STLX_SymmetricalPowerFactor(Formula.I1; Formula.U1; Formula.F1; Formula.I1_StartCalculations; Formula.I1_EndCurrent)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Asymmetry of the Crests around the used current zero crossings ";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_Asymmetry";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_Asymmetry(Formula.I1; Formula.F1; Formula.I1_StartCalculations; Formula.I1_EndCurrent )";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_PF_Crest1";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_Crests(Formula.I1;1; Formula.F1; Formula.I1_StartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_PF_Crest2";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_Crests(Formula.I1;2; Formula.F1; Formula.I1_StartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_PF_ZeroCrossing1";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_ZeroCrossings(Formula.I1;1; Formula.F1; Formula.I1_StartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_PF_ZeroCrossing2";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_ZeroCrossings(Formula.I1;2; Formula.F1; Formula.I1_StartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_PF_ZeroCrossing3";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_ZeroCrossings(Formula.I1;3; Formula.F1; Formula.I1_StartCalculations)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "The asymmetry of the first crest after the start of the current";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "I1_Asymmetry_FirstCrests";
			Formulas.Formulas[nIndex].Expression = "@STLX_PF_Asymmetry(Formula.I1; Formula.F1; Formula.I1_StartCurrent; Formula.I1_EndCurrent )";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Current RMS calculations";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Calculate the RMS using the 3 crest RMS method;";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_3CrestRMS";
			// The window starts 0.2 of a current period before the first crest. At I1_F = 60 that
			// is 0.2 / 60 ≈ 0.00333 earlier.
			Formulas.Formulas[nIndex].Expression = "@STLNext3CrestRMS(Formula.I1; Formula.I1_PF_Crest1 - 0.2 / Formula.I1_F)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Calculate the RMS using the STL true RMS calculation method (Uses only complete cycles between start and end)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_TrueRMS";
			Formulas.Formulas[nIndex].Expression = "@STLNextTrueRMS(Formula.I1; Formula.F1; Formula.I1_StartCalculations; Formula.I1_EndCurrent)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "Calculates the RMS using one complete cycle";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_RMS";
			// ZeroCrossing1 to ZeroCrossing3 bounds one complete current cycle.
			Formulas.Formulas[nIndex].Expression = "@RMS(Formula.I1; Formula.I1_PF_ZeroCrossing1; Formula.I1_PF_ZeroCrossing3)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Calculations on close voltage ( true RMS in first full cycle)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Close_Zero_1";
			// The search starts a quarter period before the first current zero crossing. At F1 =
			// 60 that is 0.25 / 60 ≈ 0.00417 before it.
			Formulas.Formulas[nIndex].Expression = "@STLNextZeroCrossing(Formula.U1;Formula.F1; Formula.I1_PF_ZeroCrossing1 - 0.25 / Formula.F1 )";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Close_Zero_2";
			// Each search starts a quarter period after the previous crossing, so the crossing
			// just found is not returned again.
			Formulas.Formulas[nIndex].Expression = "@STLNextZeroCrossing(Formula.U1;Formula.F1; Formula.U1_Close_Zero_1 + 0.25/ Formula.F1)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Close_Zero_3";
			Formulas.Formulas[nIndex].Expression = "@STLNextZeroCrossing(Formula.U1;Formula.F1; Formula.U1_Close_Zero_2 + 0.25/ Formula.F1)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "U1_Close_RMS";
			// Zero_1 to Zero_3 spans two half cycles, so the RMS covers one full voltage cycle.
			Formulas.Formulas[nIndex].Expression = "@IIF(Formula.U1_Close_Zero_1; @RMS(Formula.U1;Formula.U1_Close_Zero_1;Formula.U1_Close_Zero_3) ; 1/0)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#region Energy calculations";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "I1_I2t";
			Formulas.Formulas[nIndex].Expression = "@Area(Formula.I1*Formula.I1)";
			Formulas.Formulas[nIndex].Units = "A2t";

			Formulas.Formulas[++nIndex].Name = "I1_Energy";
			Formulas.Formulas[nIndex].Expression = "@Energy(Formula.I1)";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
			Formulas.Formulas[nIndex].Expression = "#endregion";
			Formulas.Formulas[nIndex].Units = "";

			Formulas.Formulas[++nIndex].Name = "";
            Formulas.Formulas[nIndex].Expression = "";
			Formulas.Formulas[nIndex].Units = " ";

			// Row 73 is the first row after the block above. Row 102 is where the asymmetrical
			// block starts.
			AddTimingSignal(Formulas, 73);
			AddAsymmetricalCalcuations(Formulas, 102);
		}
	}
}

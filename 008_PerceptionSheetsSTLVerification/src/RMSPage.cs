/*
 * Builds a sheet page that measures RMS values of the active trace on an embedded display in three
 * ways and shows them in text boxes, on display cursors and in a formula-driven table. The 3 crest
 * path reads cursor 1, runs a forward and a backward WavSTL3CrestRMS search, and keeps the crest
 * amplitudes and times in fields. From those fields the user can move cursor 2 to a crest or draw
 * slope cursors through the crests. The True RMS path reads both cursors and the typed frequency,
 * runs forward and backward WavSTLTrueRMS searches plus a plain WavStatistics RMS, and can mark
 * the used interval with three horizontal slope cursors. Separately, the preparations control
 * triggers a rebuild of the shared FormulaDB that computes similar values from cursor positions,
 * and the table shows them by formula name. Initialize registers the display and table with the
 * component manager and OnCleaningUp removes them again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RecordingInterface;
using TimeView;
using Perception.Components;
using Perception.Core.Conversion;
using Perception.WavCalc;
using Perception.WavCalc.STL;
using Perception.FormulaDatabase;
using Perception.Controls;

namespace Perception.Sheets.STLVerification
{
	/// <summary>
	/// Sheet page with the STL RMS functions.
	/// </summary>
	public class RMSPage : BaseEntry
	{
		/// <summary>
		/// Result of the forward 3 crest search; set to NaN by ClearNext3CrestRMSOutputs when that
		/// search fails.
		/// </summary>
		double m_dNext3CrestRMS;
		double m_dPrev3CrestRMS;
		/// <summary>
		/// Digit setting passed to ConvertDoubleToString by SetTextValue, so it applies to every
		/// value this page writes into a text box.
		/// </summary>
		private int m_nSignif=7;
		/// <summary>
		/// Y unit of the active data source, refreshed at the start of each calculation and
		/// appended to amplitude values; time values use "s" instead.
		/// </summary>
		string m_Units = "";
		/// <summary>
		/// Amplitude (A, B, C) and time (Ta, Tb, Tc) of the three crests found after cursor 1. They
		/// start at 0, so before the first calculation Ta equals Tc and GetNextParallelSlope
		/// returns false. They become NaN after a failed search, which blocks the crest buttons and
		/// the slope cursors.
		/// </summary>
		double m_dNextA;
		double m_dNextTa;
		double m_dNextB;
		double m_dNextTb;
		double m_dNextC;
		double m_dNextTc;
		double m_dPrevA;
		double m_dPrevTa;
		double m_dPrevB;
		double m_dPrevTb;
		double m_dPrevC;
		double m_dPrevTc;
		/// <summary>
		/// Re-entry guard for the two "show slope cursors" check boxes. UpdateSlopeCursorsStatus
		/// sets the Checked state of both boxes, which raises CheckedChanged on the other box while
		/// the first handler is still running.
		/// </summary>
		bool m_bCheckBoxBusy;
		/// <summary>
		/// Frequency used by the True RMS calculators and written into formula F by LoadFormulas.
		/// It matches the designer default text "50" of edtFreq until Calculate parses a new value.
		/// </summary>
		double m_dFreq = 50;
		/// <summary>
		/// Results of the forward and backward True RMS searches; NaN after a failed calculation.
		/// </summary>
		double m_dNextTrueRMS, m_dPrevTrueRMS;
		/// <summary>
		/// Start and end time of the interval each True RMS search used. They feed the t1/t2 text
		/// boxes, the cursor buttons and the horizontal slope cursors.
		/// </summary>
		double m_dPrev_t1, m_dPrev_t2, m_dNext_t1, m_dNext_t2;
		/// <summary>
		/// Plain RMS between the two cursors from WavStatistics; NaN after a failed calculation.
		/// </summary>
		double m_dTransientRMS;
		/// <summary>
		/// Which 3 crest slope cursor button was pressed last. Update3CrestRMS_SlopeCursors redraws
		/// the previous set only for "previous", so "none" draws the next set.
		/// </summary>
		lastslopecursorkey m_Last3CrestSlopeCursorClicked = lastslopecursorkey.none;
		/// <summary>
		/// Same role as the field above, for the True RMS slope cursor buttons.
		/// </summary>
		lastslopecursorkey m_LastTrueRMSSlopeCursorClicked = lastslopecursorkey.none;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Display holding the analysed trace and the cursors read and moved by every calculation
		/// on this page; its UserName is what formulas 19 and 20 reference.
		/// </summary>
		private PerceptionDisplay RMSDisplay;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TabControl tabControlTDG;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.TabPage tabPageTDGInit;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button btnPrev3CrestSlopeCursors;
		private System.Windows.Forms.CheckBox chk3CrestRMS_ShowSlopeCursors;
		private System.Windows.Forms.Button btnPrevA;
		private System.Windows.Forms.Button btnCalc3CrestRMS;
		private System.Windows.Forms.TextBox edtPrevTA;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox edtPrevA;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Button btnCalcTrueRMS;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ImageList imageList3;
		private System.Windows.Forms.ImageList imageList4;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.TextBox edtPrevC;
		private System.Windows.Forms.TextBox edtPrevTC;
		private System.Windows.Forms.Button btnPrevC;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox edtPrevB;
		private System.Windows.Forms.TextBox edtPrevTB;
		private System.Windows.Forms.Button btnPrevB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox edtPrev3CrestRMS;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.TextBox edtNext3CrestRMS;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.TextBox edtNextC;
		private System.Windows.Forms.TextBox edtNextTC;
		private System.Windows.Forms.Button btnNextC;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.TextBox edtNextB;
		private System.Windows.Forms.TextBox edtNextTB;
		private System.Windows.Forms.Button btnNextB;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.TextBox edtNextA;
		private System.Windows.Forms.TextBox edtNextTA;
		private System.Windows.Forms.Button btnNextA;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btnNext3CrestSlopeCursors;
		private System.Windows.Forms.GroupBox groupBox16;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.TextBox edtNextt2;
		private System.Windows.Forms.Button btnNextt2;
		private System.Windows.Forms.TextBox edtNextTrueRMS;
		private System.Windows.Forms.GroupBox groupBox18;
		private System.Windows.Forms.TextBox edtNextt1;
		private System.Windows.Forms.Button btnNextt1;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.GroupBox groupBox14;
		private System.Windows.Forms.TextBox edtPrevt2;
		private System.Windows.Forms.Button btnPrevt2;
		private System.Windows.Forms.TextBox edtPrevTrueRMS;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.TextBox edtPrevt1;
		private System.Windows.Forms.Button btnPrevt1;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnNextTrueSlopeCursors;
		private System.Windows.Forms.Button btnPrevTrueSlopeCursors;
		private System.Windows.Forms.CheckBox chkTrueRMS_ShowSlopeCursors;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox edtFreq;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.TextBox edtTrueTransientRMS;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Supplies the active trace name used by the generated formulas, and raises
		/// OnGenerateFormulas, which is wired to btnInitFormulas_Click.
		/// </summary>
		private PreparationsControl preparationsControl1;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button btnInfoTrueRMS;
		private System.Windows.Forms.Button btnInfo3CrestRMS;
		private System.Windows.Forms.TabPage tabPage5;
		/// <summary>
		/// Table bound to formula results by InitTable through text placeholders.
		/// </summary>
		private Perception.Components.Table RMSTable;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;

		/// <summary>
		/// Crest last chosen for cursor 2. btnCalc3CrestRMS_Click reapplies it so cursor 2 follows
		/// the same crest in the new result; "none" leaves cursor 2 alone.
		/// </summary>
		private last3crestcursorkey m_Last3CrestCursorKey = last3crestcursorkey.none;


		/// <summary>
		/// m_ParentSTLSheet is set before InitializeComponent; Initialize, OnCleaningUp and
		/// SetSelected all reach the program interface and the sheet through it.
		/// </summary>
		public RMSPage(STLSheet aParentSheet)
		{
			m_ParentSTLSheet = aParentSheet;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the designer placeholder text of the title label.
			lblTitle.Text = @"STL RMS functions";
		}

		/// <summary>
		/// Registers the display and the table at the component manager and loads the explanation text.
		/// </summary>
		public override void Initialize()
		{
			// Registering the display and the table lets formulas and table placeholders resolve
			// names such as Display.RMSDisplay. OnCleaningUp removes the same two objects.
			base.Initialize ();
			m_ParentSTLSheet.ProgramInt.ComponentManager.Add(RMSDisplay.pDisplay);
			m_ParentSTLSheet.ProgramInt.ComponentManager.Add(RMSTable);

			// Any exception while loading the explanation RTF is swallowed, leaving the
			// Explanation tab empty instead of failing initialization.
			try
			{
				richTextBox1.Rtf = Perception.Sheets.STLVerification.Properties.Resources.TextSheet4;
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
			// Unregisters exactly the two components that Initialize added.
			base.OnCleaningUp ();

			m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(RMSDisplay.pDisplay);
			m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(RMSTable);
		}

		private void btnInitFormulas_Click(object sender, System.EventArgs e)
		{
			// Without an active trace there is nothing to build formulas for, so the handler
			// returns silently. Otherwise it asks for confirmation because LoadFormulas clears the
			// whole formula database.
			RecordingInterface.IDataSrc itfWaveDS = GetDataSrcActiveTrace (RMSDisplay);
			if (itfWaveDS == null)
				return;

			string aMessageStr = @"Existing formulas will be removed and replaced by new ones"
				+ "\n\r\n\r"
				+ @"Are you sure?";
			if (MessageBox.Show(this, aMessageStr, Application.ProductName, 
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				return;
			// OffsetRemovalNeeded runs before LoadFormulas, whose LoadData branches on
			// m_bOffsetCorrection.
			OffsetRemovalNeeded (itfWaveDS);
			// The remaining steps depend on this order: the formulas must exist before the display
			// is initialized on the active trace and before the table placeholders refer to
			// formula names.
			LoadFormulas();
			InitDisplay (RMSDisplay, preparationsControl1.ActiveTraceName);
			ModifyTraceProperties (RMSDisplay);
			InitTable();
		}

		/// <summary>
		/// Fills the input part of the formula list. Both branches name index 6 "Signal", because
		/// every later formula reads Formula.Signal. With offset correction, the raw trace becomes
		/// InpSignal and its mean over XFirst..XFirst+0.0001 s is subtracted from it. Without
		/// offset correction, Signal is the trace itself. Rows with an empty name carry only
		/// descriptive text.
		/// </summary>
		void LoadData ()
		{
			FormulaDB aFormulaDB = FormulaDB.Instance;
			if (m_bOffsetCorrection)
			{
				aFormulaDB.Formulas[1].Expression = @"Get data from active trace at display";
				aFormulaDB.Formulas[2].Name = @"InpSignal";
				aFormulaDB.Formulas[2].Expression = preparationsControl1.ActiveTraceName;
				aFormulaDB.Formulas[3].Expression = @"Get mean value of first 10ms and used this to remove signal offset";
				aFormulaDB.Formulas[4].Name = @"XFirst";
				aFormulaDB.Formulas[4].Expression = @"@XFirst(Formula.InpSignal)";
				aFormulaDB.Formulas[5].Name = @"SignalOffset";
				aFormulaDB.Formulas[5].Expression = @"@Mean(Formula.InpSignal; Formula.XFirst; Formula.XFirst+ 0.0001)";
				aFormulaDB.Formulas[6].Name = @"Signal";
				aFormulaDB.Formulas[6].Expression = @"Formula.InpSignal - Formula.SignalOffset";
			}
			else
			{
				aFormulaDB.Formulas[5].Expression = @"Get data from active trace at display";
				aFormulaDB.Formulas[6].Name = @"Signal";
				aFormulaDB.Formulas[6].Expression = preparationsControl1.ActiveTraceName;
			}
		}

		/// <summary>
		/// Rebuilds the shared formula database from scratch. LoadData writes indices 1 to 6 and
		/// this method writes 7 to 31, so the list must hold at least 32 entries before either
		/// runs.
		/// </summary>
		void LoadFormulas()
		{
			FormulaDB aFormulaDB = FormulaDB.Instance;

			// Clearing first means nothing from an earlier generation survives; the resize below
			// then makes room for the fixed indices.
			aFormulaDB.Formulas.Clear();
			if (aFormulaDB.Formulas.Count < 32)
				aFormulaDB.Formulas.Insert(aFormulaDB.Formulas.Count, 32);

			// Must run after the resize, because it writes by index into entries that only exist
			// once the list holds 32 entries.
			LoadData();

			// Entries with empty names and plain text act as separators and headings in the
			// formula list.
			aFormulaDB.Formulas[7].Name = "";
			aFormulaDB.Formulas[7].Expression = "";
			aFormulaDB.Formulas[7].Units = "";

			aFormulaDB.Formulas[8].Name = "";
			aFormulaDB.Formulas[8].Expression = string.Format ("Set signal frequency to {0} Hz", m_dFreq);
			aFormulaDB.Formulas[8].Units = "";

			// F takes the frequency last parsed on the True RMS tab (50 by default). The text is
			// baked in at generation time, so it does not follow later edits of edtFreq.
			aFormulaDB.Formulas[9].Name = "F";
			aFormulaDB.Formulas[9].Expression = m_dFreq.ToString();
			aFormulaDB.Formulas[9].Units = "Hz";

			aFormulaDB.Formulas[10].Name = "";
			aFormulaDB.Formulas[10].Expression = "";
			aFormulaDB.Formulas[10].Units = "";

			aFormulaDB.Formulas[11].Name = "";
			aFormulaDB.Formulas[11].Expression = "Get Signal start and end";
			aFormulaDB.Formulas[11].Units = "";

			// Signal start and end are found by STL functions from the signal and the nominal
			// frequency F; they bound the measured Frequency below.
			aFormulaDB.Formulas[12].Name = "SignalStart";
			aFormulaDB.Formulas[12].Expression = "@STLSignalStart(Formula.Signal; Formula.F)";
			aFormulaDB.Formulas[12].Units = "";

			aFormulaDB.Formulas[13].Name = "SignalEnd";
			aFormulaDB.Formulas[13].Expression = "@STLSignalEnd(Formula.Signal; Formula.F)";
			aFormulaDB.Formulas[13].Units = "";

			aFormulaDB.Formulas[14].Name = "";
			aFormulaDB.Formulas[14].Expression = "";
			aFormulaDB.Formulas[14].Units = "";

			aFormulaDB.Formulas[15].Name = "";
			aFormulaDB.Formulas[15].Expression = "Calculate the frequency";
			aFormulaDB.Formulas[15].Units = "";

			// Measured frequency between SignalStart and SignalEnd; the True RMS formulas use this
			// instead of the nominal F.
			aFormulaDB.Formulas[16].Name = "Frequency";
			aFormulaDB.Formulas[16].Expression = "@Frequency(Formula.Signal; Formula.SignalStart; Formula.SignalEnd)";
			aFormulaDB.Formulas[16].Units = "Hz";

			aFormulaDB.Formulas[17].Name = "";
			aFormulaDB.Formulas[17].Expression = "";
			aFormulaDB.Formulas[17].Units = "";

			aFormulaDB.Formulas[18].Name = "";
			aFormulaDB.Formulas[18].Expression = "Use cursor locations to get the start and end time for the other calculations";
			aFormulaDB.Formulas[18].Units = "";

			// Live cursor positions of this page's display, addressed by its UserName
			// "RMSDisplay", so the results follow the cursors.
			aFormulaDB.Formulas[19].Name = "XStartVal";
			aFormulaDB.Formulas[19].Expression = "Display.RMSDisplay.Cursor1.XPosition";
			aFormulaDB.Formulas[19].Units = "";

			aFormulaDB.Formulas[20].Name = "XEndVal";
			aFormulaDB.Formulas[20].Expression = "Display.RMSDisplay.Cursor2.XPosition";
			aFormulaDB.Formulas[20].Units = "";

			aFormulaDB.Formulas[21].Name = "";
			aFormulaDB.Formulas[21].Expression = "";
			aFormulaDB.Formulas[21].Units = "";

			aFormulaDB.Formulas[22].Name = "";
			aFormulaDB.Formulas[22].Expression = "Three Crest RMS";
			aFormulaDB.Formulas[22].Units = "";

			// Both 3 crest formulas use only cursor 1 (XStartVal), like btnCalc3CrestRMS_Click.
			aFormulaDB.Formulas[23].Name = "Next3CrestRMS";
			aFormulaDB.Formulas[23].Expression = "@STLNext3CrestRMS(Formula.Signal; Formula.XStartVal)";
			aFormulaDB.Formulas[23].Units = "";

			aFormulaDB.Formulas[24].Name = "Prev3CrestRMS";
			aFormulaDB.Formulas[24].Expression = "@STLPrev3CrestRMS(Formula.Signal; Formula.XStartVal)";
			aFormulaDB.Formulas[24].Units = "";

			aFormulaDB.Formulas[25].Name = "";
			aFormulaDB.Formulas[25].Expression = "";
			aFormulaDB.Formulas[25].Units = "";

			aFormulaDB.Formulas[26].Name = "";
			aFormulaDB.Formulas[26].Expression = "Periodical 'True' RMS";
			aFormulaDB.Formulas[26].Units = "";

			// Periodical True RMS formulas take both cursor positions and the measured frequency.
			aFormulaDB.Formulas[27].Name = "NextTrueRMS";
			aFormulaDB.Formulas[27].Expression = "@STLNextTrueRMS(Formula.Signal; Formula.Frequency; Formula.XStartVal; Formula.XEndVal)";
			aFormulaDB.Formulas[27].Units = "";

			aFormulaDB.Formulas[28].Name = "PrevTrueRMS";
			aFormulaDB.Formulas[28].Expression = "@STLPrevTrueRMS(Formula.Signal; Formula.Frequency; Formula.XStartVal; Formula.XEndVal)";

			aFormulaDB.Formulas[29].Name = "";
			aFormulaDB.Formulas[29].Expression = "";

			aFormulaDB.Formulas[30].Name = "";
			aFormulaDB.Formulas[30].Expression = "Transient 'True' RMS";

			// Plain RMS over the cursor interval, the formula counterpart of
			// CalculateTransientTrueRMS.
			aFormulaDB.Formulas[31].Name = "TransientTrueRMS";
			aFormulaDB.Formulas[31].Expression = "@RMS(Formula.Signal; Formula.XStartVal; Formula.XEndVal)";
		}

		/// <summary>
		/// Calculates the next and the previous 3 Crest RMS around cursor 1
		/// </summary>
		private void btnCalc3CrestRMS_Click (object sender, System.EventArgs e)
		{
			// The wait cursor is reset in the finally block, including on every early return
			// below.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				RecordingInterface.IDataSrc itfWaveDS = GetDataSrcActiveTrace (RMSDisplay);
				if (itfWaveDS == null)
				{
					MessageBox.Show (this, "Can not find datasource", "3 Crest RMS");
					return;
				}
				
				m_Units = itfWaveDS.YUnit;
				// Cursor 1 is the reference time. The forward search spans from it to
				// double.MaxValue and the backward search from double.MinValue to it, so only the
				// direction limits where crests are sought.
				double dCursorTime = ((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[1]).time;

				double dEndAbsolute = double.MaxValue;
				double dStartAbsolute = dCursorTime;

				// Computes the RMS of the next three crests.
				WavSTL3CrestRMS aWavCalcNext3CrestRMS = new WavSTL3CrestRMS (itfWaveDS, dStartAbsolute, dEndAbsolute, WavFindDirection.Next);
				// A failure at either step shows the error code, resets only the forward outputs
				// to "-" and NaN, and returns. The backward search then does not run and its
				// earlier values stay displayed.
				if (aWavCalcNext3CrestRMS.Exec() != WavCalcResult.NoError)
				{
					MessageBox.Show (this, "Can not do a next 3 Crest RMS calculation\n\n" + aWavCalcNext3CrestRMS.ErrorCode, "3 Crest RMS");
					ClearNext3CrestRMSOutputs();
					return;
				}
				if (aWavCalcNext3CrestRMS.Result (ref m_dNext3CrestRMS) != WavCalcResult.NoError)
				{
					MessageBox.Show (this, "Can not do a next 3 Crest RMS calculation\n\n" + aWavCalcNext3CrestRMS.ErrorCode, "3 Crest RMS");
					ClearNext3CrestRMSOutputs();
					return;
				}
				// Copies the three crest amplitudes and times out of the calculator; the crest
				// buttons and slope cursors use only these fields.
				aWavCalcNext3CrestRMS.ExtendedResult (ref m_dNextA, ref m_dNextTa, ref m_dNextB, ref m_dNextTb, ref m_dNextC, ref m_dNextTc);
				ShowNext3CrestRMSOutputs();//Sets the edit boxes for the 3 crest RMS results
				
				// The backward search reuses the same cursor time, now as the upper bound.
				dEndAbsolute = dCursorTime;
				dStartAbsolute = double.MinValue;

				// Computes the RMS of the previous three crests.
				WavSTL3CrestRMS aWavCalcPrev3CrestRMS = new WavSTL3CrestRMS (itfWaveDS, dStartAbsolute, dEndAbsolute, WavFindDirection.Prev);
				if (aWavCalcPrev3CrestRMS.Exec() != WavCalcResult.NoError)
				{
					MessageBox.Show (this, "Can not do a previous 3 Crest RMS calculation\n\n" + aWavCalcPrev3CrestRMS.ErrorCode, "3 Crest RMS");
					ClearPrev3CrestRMSOutputs();
					return;
				}
				if (aWavCalcPrev3CrestRMS.Result (ref m_dPrev3CrestRMS) != WavCalcResult.NoError)
				{
					MessageBox.Show (this, "Can not do a previous 3 Crest RMS calculation\n\n" + aWavCalcPrev3CrestRMS.ErrorCode, "3 Crest RMS");
					ClearPrev3CrestRMSOutputs();
					return;
				}
				aWavCalcPrev3CrestRMS.ExtendedResult (ref m_dPrevA, ref m_dPrevTa, ref m_dPrevB, ref m_dPrevTb, ref m_dPrevC, ref m_dPrevTc);
				ShowPrev3CrestRMSOutputs();//Sets the edit boxes for the 3 crest RMS results

				// Redraws the slope cursors from the new crest fields if they are visible, then
				// moves cursor 2 to the newly found position of the crest chosen last.
				Update3CrestRMS_SlopeCursors();
				Set3CrestVertCursor (m_Last3CrestCursorKey);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Amplitudes carry the trace unit and crest times carry seconds.
		/// </summary>
		private void ShowNext3CrestRMSOutputs ()
		{
			//format values correctly
			SetTextValue (edtNext3CrestRMS, m_dNext3CrestRMS, m_Units);
			SetTextValue (edtNextA, m_dNextA, m_Units);
			SetTextValue (edtNextTA, m_dNextTa, "s");
			SetTextValue (edtNextB, m_dNextB, m_Units);
			SetTextValue (edtNextTB, m_dNextTb, "s");
			SetTextValue (edtNextC, m_dNextC, m_Units);
			SetTextValue (edtNextTC, m_dNextTc, "s");
		}

		/// <summary>
		/// NaN marks the values as missing, so Set3CrestVertCursor and GetNextParallelSlope refuse
		/// to use them.
		/// </summary>
		private void ClearNext3CrestRMSOutputs ()
		{
			//clear values
			edtNext3CrestRMS.Text = "-";
			edtNextA.Text = "-";
			edtNextTA.Text = "-";
			edtNextB.Text = "-";
			edtNextTB.Text = "-";
			edtNextC.Text = "-";
			edtNextTC.Text = "-";
			m_dNext3CrestRMS = double.NaN;
			m_dNextA = double.NaN;
			m_dNextTa = double.NaN;
			m_dNextB = double.NaN;
			m_dNextTb = double.NaN;
			m_dNextC = double.NaN;
			m_dNextTc = double.NaN;
		}

		private void ShowPrev3CrestRMSOutputs ()
		{
			//format values correctly
			SetTextValue (edtPrev3CrestRMS, m_dPrev3CrestRMS, m_Units);
			SetTextValue (edtPrevA, m_dPrevA, m_Units);
			SetTextValue (edtPrevTA, m_dPrevTa, "s");
			SetTextValue (edtPrevB, m_dPrevB, m_Units);
			SetTextValue (edtPrevTB, m_dPrevTb, "s");
			SetTextValue (edtPrevC, m_dPrevC, m_Units);
			SetTextValue (edtPrevTC, m_dPrevTc, "s");
		}

		private void ClearPrev3CrestRMSOutputs ()
		{
			//clear values
			edtPrev3CrestRMS.Text = "-";
			edtPrevA.Text = "-";
			edtPrevTA.Text = "-";
			edtPrevB.Text = "-";
			edtPrevTB.Text = "-";
			edtPrevC.Text = "-";
			edtPrevTC.Text = "-";
			m_dPrev3CrestRMS = double.NaN;
			m_dPrevA = double.NaN;
			m_dPrevTa = double.NaN;
			m_dPrevB = double.NaN;
			m_dPrevTb = double.NaN;
			m_dPrevC = double.NaN;
			m_dPrevTc = double.NaN;
		}

		private void SetTextValue (TextBox txtBox, double dVal, string cUnits)
		{
			string sValue = Perception.Core.Conversion.FloatingPoint.ConvertDoubleToString(dVal, m_nSignif, cUnits);
			txtBox.Text = sValue;
		}

		/// <summary>
		/// Each crest button records its choice before moving cursor 2, so a later recalculation
		/// can move the cursor again.
		/// </summary>
		private void btnPrevA_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestCursorKey = last3crestcursorkey.prevA;
			Set3CrestVertCursor (m_Last3CrestCursorKey);
		}

		/// <summary>
		/// Sets cursor 2 to the time of the selected crest
		/// </summary>
		private void Set3CrestVertCursor (last3crestcursorkey CurKey)
		{
			// Key "none" returns without a message; a NaN time left by a failed search produces
			// the warning instead.
			double dTimeVal = double.NaN;
			switch (CurKey)
			{
				case last3crestcursorkey.nextA:
					dTimeVal = m_dNextTa;
					break;
				case last3crestcursorkey.nextB:
					dTimeVal = m_dNextTb;
					break;
				case last3crestcursorkey.nextC:
					dTimeVal = m_dNextTc;
					break;
				case last3crestcursorkey.prevA:
					dTimeVal = m_dPrevTa;
					break;
				case last3crestcursorkey.prevB:
					dTimeVal = m_dPrevTb;
					break;
				case last3crestcursorkey.prevC:
					dTimeVal = m_dPrevTc;
					break;
				case last3crestcursorkey.none:
					return;
			}
			if (double.IsNaN (dTimeVal))
			{
				MessageBox.Show ("Can not set cursor because related time is not a valid value.");
				return;
			}
			((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dTimeVal;
			// Cursor 2 gets the crest time while the active cursor index is set to 1.
			RMSDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
		}

		private void btnPrevB_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestCursorKey = last3crestcursorkey.prevB;
			Set3CrestVertCursor (m_Last3CrestCursorKey);
		}

		private void btnPrevC_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestCursorKey = last3crestcursorkey.prevC;
			Set3CrestVertCursor (m_Last3CrestCursorKey);
		}

		private void btnNextA_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestCursorKey = last3crestcursorkey.nextA;
			Set3CrestVertCursor (m_Last3CrestCursorKey);
		}

		private void btnNextB_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestCursorKey = last3crestcursorkey.nextB;
			Set3CrestVertCursor (m_Last3CrestCursorKey);
		}

		private void btnNextC_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestCursorKey = last3crestcursorkey.nextC;
			Set3CrestVertCursor (m_Last3CrestCursorKey);
		}

		/// <summary>
		/// Copies the box state to the display's slope cursor visibility. UpdateSlopeCursorsStatus
		/// then mirrors it onto both check boxes and the four slope buttons; m_bCheckBoxBusy stops
		/// the resulting CheckedChanged on the other box from running this again.
		/// </summary>
		private void chk3CrestRMS_ShowSlopeCursors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bCheckBoxBusy == false)
			{
				try
				{
					m_bCheckBoxBusy = true;
					RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible = chk3CrestRMS_ShowSlopeCursors.Checked;
					UpdateSlopeCursorsStatus();
				}
				finally
				{
					m_bCheckBoxBusy = false;
				}
			}
		}

		/// <summary>
		/// Display visibility is the single source of truth. Both check boxes and all four slope
		/// cursor buttons follow it, so the buttons are usable only while slope cursors are shown.
		/// </summary>
		private void UpdateSlopeCursorsStatus ()
		{
			chk3CrestRMS_ShowSlopeCursors.Checked = RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
			chkTrueRMS_ShowSlopeCursors.Checked = RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
			btnPrev3CrestSlopeCursors.Enabled = RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
			btnNext3CrestSlopeCursors.Enabled = RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
			btnPrevTrueSlopeCursors.Enabled = RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
			btnNextTrueSlopeCursors.Enabled = RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
		}

		private void btnPrev3CrestSlopeCursors_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestSlopeCursorClicked = lastslopecursorkey.previous;
			SetPrev3CrestSlopeCursors ();
		}

		/// <summary>
		/// Draws slope cursor 1 through crests A and C and slope cursor 2 parallel to it through
		/// crest B. For backward results A may lie after C, so the endpoints are passed in rising
		/// time order. Cursor 2 is hidden when the parallel line cannot be computed.
		/// </summary>
		private void SetPrev3CrestSlopeCursors ()
		{
			InitSlopeCursors();
			if (m_dPrevTc < m_dPrevTa)
				SetSlopeCursor (1, m_dPrevTc, m_dPrevC, m_dPrevTa, m_dPrevA);
			else
				SetSlopeCursor (1, m_dPrevTa, m_dPrevA, m_dPrevTc, m_dPrevC);
			double dX1, dY1, dX2, dY2;
			if (GetPrevParallelSlope (out dX1, out dY1, out dX2, out dY2))
			{ 
				if (dX1 > dX2)
					SetSlopeCursor (2, dX2, dY2, dX1, dY1);
				else
					SetSlopeCursor (2, dX1, dY1, dX2, dY2);
			}
			else
				((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2]).Show = false;
		}

		private void btnNext3CrestSlopeCursors_Click(object sender, System.EventArgs e)
		{
			m_Last3CrestSlopeCursorClicked = lastslopecursorkey.next;
			SetNext3CrestSlopeCursors ();

		}

		/// <summary>
		/// Same drawing as the backward variant, but the forward crests are passed as A then C
		/// without reordering.
		/// </summary>
		private void SetNext3CrestSlopeCursors ()
		{
			InitSlopeCursors();
			SetSlopeCursor (1, m_dNextTa, m_dNextA, m_dNextTc, m_dNextC);
			double dX1, dY1, dX2, dY2;
			if (GetNextParallelSlope (out dX1, out dY1, out dX2, out dY2))
				SetSlopeCursor (2, dX1, dY1, dX2, dY2);
			else
				((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2]).Show = false;
		}

		/// <summary>
		/// Uses two slope cursors for the crest lines and hides the third; colours go in as OLE
		/// colour values.
		/// </summary>
		private void InitSlopeCursors()
		{
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1]).Color = (uint) ColorTranslator.ToOle (Color.FromArgb (255, Color.Lime));
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2]).Color = (uint) ColorTranslator.ToOle (Color.FromArgb (255, Color.Aqua));
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3]).Color = (uint) ColorTranslator.ToOle (Color.FromArgb (255, Color.Magenta));
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1]).Show = true;
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2]).Show = true;
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3]).Show = false;
			RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible = true;
		}

		/// <summary>
		/// Line through crest B, parallel to the line from crest A to crest C (previous crests)
		/// </summary>
		private bool GetPrevParallelSlope(out double dX1, out double dY1, out double dX2, out double dY2)
		{
			dX1 = double.NaN;
			dY1 = double.NaN;
			dX2 = double.NaN;
			dY2 = double.NaN;

			// Any missing crest value (NaN after a failed search) means no line is drawn.
			if (double.IsNaN (m_dPrevTa) || double.IsNaN (m_dPrevTb) || double.IsNaN (m_dPrevTc)
				|| double.IsNaN (m_dPrevA) || double.IsNaN (m_dPrevB) || double.IsNaN (m_dPrevC))
				return false;

			// Equal times would make the slope a division by zero. This is also the case before
			// any calculation, when all the fields are still 0.
			if (m_dPrevTc == m_dPrevTa)
				return false;
			// Line y = m·t + b with m from A to C and b chosen so the line passes through B.
			// Example: A = 10 at 0 s, C = 14 at 0.04 s, B = -8 at 0.02 s gives m = 100 and b =
			// -10. The endpoints are then (0, -10) and (0.04, -6).
			double dLineSlope = (m_dPrevC - m_dPrevA)/(m_dPrevTc - m_dPrevTa);
			double dFactor = m_dPrevB - dLineSlope*m_dPrevTb;
			// The endpoint with the smaller time is always returned as (dX1, dY1).
			if (m_dPrevTa < m_dPrevTc)
			{
				dX1 = m_dPrevTa;
				dY1 = dLineSlope*dX1 + dFactor;
				dX2 = m_dPrevTc;
				dY2 = dLineSlope*dX2 + dFactor;
			}
			else
			{
				dX2 = m_dPrevTa;
				dY2 = dLineSlope*dX2 + dFactor;
				dX1 = m_dPrevTc;
				dY1 = dLineSlope*dX1 + dFactor;
			}
			return true;
		}

		/// <summary>
		/// Line through crest B, parallel to the line from crest A to crest C (next crests)
		/// </summary>
		private bool GetNextParallelSlope(out double dX1, out double dY1, out double dX2, out double dY2)
		{
			dX1 = double.NaN;
			dY1 = double.NaN;
			dX2 = double.NaN;
			dY2 = double.NaN;

			if (double.IsNaN (m_dNextTa) || double.IsNaN (m_dNextTb) || double.IsNaN (m_dNextTc)
				|| double.IsNaN (m_dNextA) || double.IsNaN (m_dNextB) || double.IsNaN (m_dNextC))
				return false;

			if (m_dNextTc == m_dNextTa)
				return false;
			// Same line construction as GetPrevParallelSlope: slope from A to C, intercept through
			// B, endpoints at Ta and Tc.
			double dLineSlope = (m_dNextC - m_dNextA)/(m_dNextTc - m_dNextTa);
			double dFactor = m_dNextB - dLineSlope*m_dNextTb;
			if (m_dNextTa < m_dNextTc)
			{
				dX1 = m_dNextTa;
				dY1 = dLineSlope*dX1 + dFactor;
				dX2 = m_dNextTc;
				dY2 = dLineSlope*dX2 + dFactor;
			}
			else
			{
				dX2 = m_dNextTa;
				dY2 = dLineSlope*dX2 + dFactor;
				dX1 = m_dNextTc;
				dY1 = dLineSlope*dX1 + dFactor;
			}
			return true;
		}

		/// <summary>
		/// Lengthens the segment so it sticks out past the crests. dExtra works out to a quarter of
		/// the time span, so when X1 &lt; X2 each end moves outward by 25 %. Example: (0, 0)-(0.02,
		/// 1) has slope 50 and dExtra = 0.005, dExtraY = 0.25, giving (-0.005, -0.25)-(0.025,
		/// 1.25).
		/// </summary>
		private void SetSlopeCursor (int nCursor, double X1, double Y1, double X2, double Y2)
		{
			if (double.IsNaN (X1) || double.IsNaN (Y1) || double.IsNaN (X2) || double.IsNaN (Y2))
			{
				MessageBox.Show ("Can not set slope cursor because related values are not valid.");
				return;
			}

			double dSlope = (Y2-Y1)/(X2-X1);
			double dDistPos = Math.Sqrt (Math.Pow (X2-X1, 2) + Math.Pow (Y2-Y1, 2));
			// With X1 equal to X2 the slope is 0/0 or infinite and the extended points become NaN,
			// which SetSlopeCursorExact then reports as invalid.
			double dExtra = 0.25*dDistPos/Math.Sqrt (1+Math.Pow (dSlope, 2));
			double dExtraY = dExtra*dSlope;

			X1 = X1 - dExtra;
			Y1 = Y1 - dExtraY;
			X2 = X2 + dExtra;
			Y2 = Y2 + dExtraY;
			SetSlopeCursorExact (nCursor, X1, Y1, X2, Y2);
		}

		private void SetSlopeCursorExact (int nCursor, double X1, double Y1, double X2, double Y2)
		{
			if (double.IsNaN (X1) || double.IsNaN (Y1) || double.IsNaN (X2) || double.IsNaN (Y2))
			{
				MessageBox.Show ("Can not set slope cursor because related values are not valid.");
				return;
			}

			// The slope cursor takes Y as a fraction of the trace range measured from the top: max
			// maps to 0 and min to 1. Example: range -10..10 and Y = 5 gives (5-10)/(-20) = 0.25.
			double dMin, dMax;
			RMSDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.GetRange (out dMin, out dMax);
			double dYPos1 = (Y1 - dMax)/(dMin - dMax);
			double dYPos2 = (Y2 - dMax)/(dMin - dMax);

			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[nCursor]).SetLocation (X1, dYPos1, X2, dYPos2);
		}

		private void btnPrevTrueSlopeCursors_Click(object sender, System.EventArgs e)
		{
			m_LastTrueRMSSlopeCursorClicked = lastslopecursorkey.previous;
			SetPrevTrueSlopeCursors();
		}

		/// <summary>
		/// Marks the used interval with a zero line and two horizontal lines at ±5 % of the range
		/// minimum. With dMin = -10, cursor 2 sits at -0.5 and cursor 3 at +0.5. Horizontal lines
		/// need no extension, so the exact setter is used.
		/// </summary>
		private void SetPrevTrueSlopeCursors()
		{
			Init2SlopeCursors();
			SetSlopeCursorExact (1, m_dPrev_t1, 0, m_dPrev_t2, 0);
			double dMin, dMax;
			RMSDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.GetRange (out dMin, out dMax);
			SetSlopeCursorExact (2, m_dPrev_t1, 0.05*dMin, m_dPrev_t2, 0.05*dMin);
			SetSlopeCursorExact (3, m_dPrev_t1, -0.05*dMin, m_dPrev_t2, -0.05*dMin);
		}

		private void btnNextTrueSlopeCursors_Click(object sender, System.EventArgs e)
		{
			m_LastTrueRMSSlopeCursorClicked = lastslopecursorkey.next;
			SetNextTrueSlopeCursors();
		}

		private void SetNextTrueSlopeCursors()
		{
			// Needs all three slope cursors shown, unlike the 3 crest drawing.
			Init2SlopeCursors();
			SetSlopeCursorExact (1, m_dNext_t1, 0, m_dNext_t2, 0);
			double dMin, dMax;
			RMSDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.GetRange (out dMin, out dMax);
			SetSlopeCursorExact (2, m_dNext_t1, 0.05*dMin, m_dNext_t2, 0.05*dMin);
			SetSlopeCursorExact (3, m_dNext_t1, -0.05*dMin, m_dNext_t2, -0.05*dMin);
		}

		/// <summary>
		/// The bounds are handed to the calculator as (dEnd, dStart), the reverse of the forward
		/// call, together with the backward search direction. On failure the outputs are cleared
		/// and false is returned.
		/// </summary>
		private bool CalculatePrevTrueRMS (RecordingInterface.IDataSrc itfWaveDS, double dStart, double dEnd)
		{
			WavSTLTrueRMS aWavCalcPrevTrueRMS = new WavSTLTrueRMS (itfWaveDS, dEnd, dStart, m_dFreq, WavFindDirection.Prev);
			if (aWavCalcPrevTrueRMS.Exec() != WavCalcResult.NoError)
			{
				MessageBox.Show (this, "Can not do a previous True RMS calculation\n\n" + aWavCalcPrevTrueRMS.ErrorCode, "True RMS");
				ClearPrevTrueRMSOutputs();
				return false;
			}
			if (aWavCalcPrevTrueRMS.Result (ref m_dPrevTrueRMS) != WavCalcResult.NoError)
			{
				MessageBox.Show (this, "Can not do a previous True RMS calculation\n\n" + aWavCalcPrevTrueRMS.ErrorCode, "True RMS");
				ClearPrevTrueRMSOutputs();
				return false;
			}
			// The interval actually used by the search, shown as t1/t2 and used by the cursor and
			// slope buttons.
			aWavCalcPrevTrueRMS.ExtendedResult (ref m_dPrev_t1, ref m_dPrev_t2);

			ShowPrevTrueRMSOutputs();
			return true;
		}

		/// <summary>
		/// Forward True RMS over the cursor interval using the typed frequency m_dFreq.
		/// </summary>
		private bool CalculateNextTrueRMS (RecordingInterface.IDataSrc itfWaveDS, double dStart, double dEnd)
		{
			WavSTLTrueRMS aWavCalcNextTrueRMS = new WavSTLTrueRMS (itfWaveDS, dStart, dEnd, m_dFreq, WavFindDirection.Next);
			if (aWavCalcNextTrueRMS.Exec() != WavCalcResult.NoError)
			{
				MessageBox.Show (this, "Can not do a Next True RMS calculation\n\n" + aWavCalcNextTrueRMS.ErrorCode, "True RMS");
				ClearNextTrueRMSOutputs();
				return false;
			}
			if (aWavCalcNextTrueRMS.Result (ref m_dNextTrueRMS) != WavCalcResult.NoError)
			{
				MessageBox.Show (this, "Can not do a Next True RMS calculation\n\n" + aWavCalcNextTrueRMS.ErrorCode, "True RMS");
				ClearNextTrueRMSOutputs();
				return false;
			}
			aWavCalcNextTrueRMS.ExtendedResult (ref m_dNext_t1, ref m_dNext_t2);

			ShowNextTrueRMSOutputs();
			return true;
		}

		/// <summary>
		/// Standard RMS between the cursors. Of WavStatistics' three outputs only the second (RMS)
		/// is kept; the mean and standard deviation are discarded.
		/// </summary>
		private bool CalculateTransientTrueRMS (RecordingInterface.IDataSrc itfWaveDS, double dStart, double dEnd)
		{
			WavStatistics aWavCalcRMS = new WavStatistics (itfWaveDS, dStart, dEnd);
			if (aWavCalcRMS.Exec() != WavCalcResult.NoError)
			{
				MessageBox.Show (this, "Can not do transient 'True' RMS calculation\n", "'True' RMS");
				ClearTransientTrueRMSOutputs();
				return false;
			}

			double dAvg, dSD;
			aWavCalcRMS.Result (out dAvg, out m_dTransientRMS, out dSD);

			ShowTransientTrueRMSOutputs();
			return true;
		}

		private void ShowTransientTrueRMSOutputs ()
		{
			//format values correctly
			SetTextValue (edtTrueTransientRMS, m_dTransientRMS, m_Units);
		}

		/// <summary>
		/// NaN marks the transient result as missing after a failed calculation.
		/// </summary>
		private void ClearTransientTrueRMSOutputs ()
		{
			//clear values
			edtTrueTransientRMS.Text = "-";
			m_dTransientRMS = double.NaN;
		}

		private void btnCalcTrueRMS_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				try
				{
					// double.Parse follows the current culture, so the decimal separator must
					// match it. On a parse error the handler stops before touching any result.
					m_dFreq = double.Parse(edtFreq.Text);
				}
				catch (Exception E1)
				{
					MessageBox.Show("Enter a correct Frequency!\n\n"+E1.Message);
					return;
				}

				RecordingInterface.IDataSrc itfWaveDS = GetDataSrcActiveTrace (RMSDisplay);
				if (itfWaveDS == null)
				{
					MessageBox.Show (this, "Can not find datasource", "True RMS");
					return;
				}
				m_Units = itfWaveDS.YUnit;
				double dStart = ((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[1]).time;
				double dEnd = ((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[2]).time;
				// Both cursors at 0 is treated as unset: cursor 2 is moved to the end of the
				// signal so the interval covers the recording.
				if (dStart == 0 && dEnd == 0)
				{
					dEnd = GetEndSignal (itfWaveDS);
					((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[2]).time = dEnd;
				}
				// A reversed cursor pair is swapped by re-reading the cursors; the branch above
				// has already written dEnd to cursor 2, so both reads agree.
				if (dStart > dEnd)
				{
					dStart = ((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[2]).time;
					dEnd = ((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[1]).time;
				}
				// The three calculations run independently; their return values are ignored, so
				// one failure only clears its own outputs and the rest still run.
				CalculateNextTrueRMS (itfWaveDS, dStart, dEnd);
				CalculatePrevTrueRMS (itfWaveDS, dStart, dEnd);
				CalculateTransientTrueRMS (itfWaveDS, dStart, dEnd);
				// Redraws the interval markers from the new t1/t2 values if slope cursors are
				// visible.
				UpdateTrueRMS_SlopeCursors();
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

		}

		/// <summary>
		/// End time of the data source's sweeps, or 100 when it has no sweeps object.
		/// </summary>
		private double  GetEndSignal(RecordingInterface.IDataSrc itfWaveDS)
		{ 
			RecordingInterface.IDataSweeps itfWaveSweeps = itfWaveDS.Sweeps;
			if (itfWaveSweeps != null)
				return itfWaveSweeps.EndTime;
			return 100;
		}


		private void ShowPrevTrueRMSOutputs ()
		{
			//format values correctly
			SetTextValue (edtPrevTrueRMS, m_dPrevTrueRMS, m_Units);
			SetTextValue (edtPrevt1, m_dPrev_t1, "s");
			SetTextValue (edtPrevt2, m_dPrev_t2, "s");
		}

		/// <summary>
		/// The text boxes for t1 and t2 keep their old text here, but the fields become NaN, so the
		/// cursor buttons refuse to use them.
		/// </summary>
		private void ClearPrevTrueRMSOutputs ()
		{
			//clear values
			edtPrevTrueRMS.Text = "-";
			m_dPrevTrueRMS = double.NaN;
			m_dPrev_t1 = double.NaN;
			m_dPrev_t2 = double.NaN;
		}

		private void ShowNextTrueRMSOutputs ()
		{
			//format values correctly
			SetTextValue (edtNextTrueRMS, m_dNextTrueRMS, m_Units);
			SetTextValue (edtNextt1, m_dNext_t1, "s");
			SetTextValue (edtNextt2, m_dNext_t2, "s");
		}

		private void ClearNextTrueRMSOutputs ()
		{
			//clear values
			edtNextTrueRMS.Text = "-";
			m_dNextTrueRMS = double.NaN;
			m_dNext_t1 = double.NaN;
			m_dNext_t2 = double.NaN;
		}

		/// <summary>
		/// Moves cursor 1 to the start of the interval used by the backward search; a NaN value
		/// left by a failed calculation is rejected with a message.
		/// </summary>
		private void btnPrevt1_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN (m_dPrev_t1))
			{
				MessageBox.Show ("Can not set cursor because related time is not a valid value.");
				return;
			}
			((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[1]).time = m_dPrev_t1;
			RMSDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
		}

		private void btnPrevt2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN (m_dPrev_t2))
			{
				MessageBox.Show ("Can not set cursor because related time is not a valid value.");
				return;
			}
			((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[2]).time = m_dPrev_t2;
			RMSDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
		}

		private void btnNextt1_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN (m_dNext_t1))
			{
				MessageBox.Show ("Can not set cursor because related time is not a valid value.");
				return;
			}
			((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[1]).time = m_dNext_t1;
			RMSDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
		}

		private void btnNextt2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN (m_dNext_t2))
			{
				MessageBox.Show ("Can not set cursor because related time is not a valid value.");
				return;
			}
			((IDCursor)RMSDisplay.pDisplay.TimeDisplay.Cursors[2]).time = m_dNext_t2;
			RMSDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
		}

		/// <summary>
		/// Mirror of the 3 crest check box handler; both boxes control the same display flag.
		/// </summary>
		private void chkTrueRMS_ShowSlopeCursors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bCheckBoxBusy == false)
			{
				try
				{
					m_bCheckBoxBusy = true;
					RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible = chkTrueRMS_ShowSlopeCursors.Checked;
					UpdateSlopeCursorsStatus();
				}
				finally
				{
					m_bCheckBoxBusy = false;
				}
			}
		}

		/// <summary>
		/// Differs from InitSlopeCursors only in showing the third slope cursor as well.
		/// </summary>
		private void Init2SlopeCursors()
		{
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1]).Color = (uint) ColorTranslator.ToOle (Color.FromArgb (255, Color.Lime));
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2]).Color = (uint) ColorTranslator.ToOle (Color.FromArgb (255, Color.Aqua));
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3]).Color = (uint) ColorTranslator.ToOle (Color.FromArgb (255, Color.Magenta));
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1]).Show = true;
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2]).Show = true;
			((ISlopeCursor)RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3]).Show = true;
			RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible = true;
		}

		/// <summary>
		/// Overrides BaseEntry method. Sets related display active.
		/// </summary>
		/// <param name="bSelected">New selection</param>
		protected override void SetSelected (bool bSelected)
		{
			// Selecting the page makes its display the sheet's active display; deselecting changes
			// nothing here.
			base.SetSelected (bSelected);
			if (bSelected)
			{
				m_ParentSTLSheet.SetActiveDisplay (RMSDisplay.pDisplay);
			}
		}

		/// <summary>
		/// Click follows the CheckedChanged handling, so visibility is already updated. The crest
		/// lines are redrawn only when they are now shown.
		/// </summary>
		private void chk3CrestRMS_ShowSlopeCursors_Click(object sender, System.EventArgs e)
		{
			Update3CrestRMS_SlopeCursors();
		}

		private void Update3CrestRMS_SlopeCursors()
		{
			if (RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible)
			{
				if (m_Last3CrestSlopeCursorClicked == lastslopecursorkey.previous)
					SetPrev3CrestSlopeCursors ();
				else
					SetNext3CrestSlopeCursors ();
			}
		}

		private void chkTrueRMS_ShowSlopeCursors_Click(object sender, System.EventArgs e)
		{
			UpdateTrueRMS_SlopeCursors();
		}

		/// <summary>
		/// A key of "none" falls to the else branch, so the forward interval is drawn by default.
		/// </summary>
		private void UpdateTrueRMS_SlopeCursors()
		{
			if (RMSDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible)
			{
				if (m_LastTrueRMSSlopeCursorClicked == lastslopecursorkey.previous)
					SetPrevTrueSlopeCursors();
				else
					SetNextTrueSlopeCursors();
			}
		}

		private void btnInfoTrueRMS_Click(object sender, System.EventArgs e)
		{
			// Any failure to load or show the RTF info is swallowed and no dialog appears.
			InfoRTFForm aInfoRTFForm = new InfoRTFForm();
			try
			{
				aInfoRTFForm.RTF = Perception.Sheets.STLVerification.Properties.Resources.WavSTLTrueRMS;
				aInfoRTFForm.Text = "Info WavSTLTrueRMS";
				aInfoRTFForm.ShowDialog(this);
			}
			catch
			{
			}
		}

		private void btnInfo3CrestRMS_Click(object sender, System.EventArgs e)
		{
			InfoRTFForm aInfoRTFForm = new InfoRTFForm();
			try
			{
				aInfoRTFForm.RTF = Perception.Sheets.STLVerification.Properties.Resources.WavSTL3CrestRMS;
				aInfoRTFForm.Text = "Info WavSTL3CrestRMS";
				aInfoRTFForm.ShowDialog(this);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Init the RMS table
		/// </summary>
		void InitTable()
		{
			// Three columns hold name, value and units. Formula i from the list goes to row index
			// i+1, so the eight names fill indices 1 to 8 of the nine rows.
			RMSTable.TableRowCount = 9;
			RMSTable.TableColumnCount = 3;
			string[] cStatsFormulas = {"XStartVal", "XEndVal", "Frequency", "Next3CrestRMS", "Prev3CrestRMS", "NextTrueRMS", "PrevTrueRMS", "TransientTrueRMS"};

			//Setting the labels and the units
			for (int i = 0; i<cStatsFormulas.Length; i++)
			{
				// Placeholders are resolved by formula name, so these names must match those set
				// in LoadFormulas.
				RMSTable.UserTable.Columns[1].Cells[i+1].OriginalText = "{" + string.Format ("Formula.{0}!Name", cStatsFormulas[i])+"}";
				RMSTable.UserTable.Columns[2].Cells[i+1].OriginalText = "{" + string.Format ("Formula.{0}!Value,#.###k", cStatsFormulas[i])+"}";
				RMSTable.UserTable.Columns[3].Cells[i+1].OriginalText = "{" + string.Format ("Formula.{0}!Units", cStatsFormulas[i])+"}";
			}
		}


		private void lblTitle_DoubleClick(object sender, System.EventArgs e)
		{
			// Hides the title panel; nothing in this page shows it again.
			pnlTitle.Visible = false;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns the image lists and the tool tip created
			// with it.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RMSPage));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.RMSDisplay = new Perception.Controls.PerceptionDisplay();
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tabControlTDG = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.tabPageTDGInit = new System.Windows.Forms.TabPage();
			this.preparationsControl1 = new Perception.Sheets.STLVerification.PreparationsControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.edtPrev3CrestRMS = new System.Windows.Forms.TextBox();
			this.btnPrev3CrestSlopeCursors = new System.Windows.Forms.Button();
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.edtPrevC = new System.Windows.Forms.TextBox();
			this.edtPrevTC = new System.Windows.Forms.TextBox();
			this.btnPrevC = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.edtPrevB = new System.Windows.Forms.TextBox();
			this.edtPrevTB = new System.Windows.Forms.TextBox();
			this.btnPrevB = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.edtPrevA = new System.Windows.Forms.TextBox();
			this.edtPrevTA = new System.Windows.Forms.TextBox();
			this.btnPrevA = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.chk3CrestRMS_ShowSlopeCursors = new System.Windows.Forms.CheckBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.btnNext3CrestSlopeCursors = new System.Windows.Forms.Button();
			this.edtNext3CrestRMS = new System.Windows.Forms.TextBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.edtNextC = new System.Windows.Forms.TextBox();
			this.edtNextTC = new System.Windows.Forms.TextBox();
			this.btnNextC = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.edtNextB = new System.Windows.Forms.TextBox();
			this.edtNextTB = new System.Windows.Forms.TextBox();
			this.btnNextB = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.edtNextA = new System.Windows.Forms.TextBox();
			this.edtNextTA = new System.Windows.Forms.TextBox();
			this.btnNextA = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox22 = new System.Windows.Forms.GroupBox();
			this.btnInfo3CrestRMS = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.btnCalc3CrestRMS = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label18 = new System.Windows.Forms.Label();
			this.chkTrueRMS_ShowSlopeCursors = new System.Windows.Forms.CheckBox();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.edtPrevt2 = new System.Windows.Forms.TextBox();
			this.btnPrevt2 = new System.Windows.Forms.Button();
			this.btnPrevTrueSlopeCursors = new System.Windows.Forms.Button();
			this.edtPrevTrueRMS = new System.Windows.Forms.TextBox();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.edtPrevt1 = new System.Windows.Forms.TextBox();
			this.btnPrevt1 = new System.Windows.Forms.Button();
			this.groupBox21 = new System.Windows.Forms.GroupBox();
			this.edtTrueTransientRMS = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.btnNextTrueSlopeCursors = new System.Windows.Forms.Button();
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.edtNextt2 = new System.Windows.Forms.TextBox();
			this.btnNextt2 = new System.Windows.Forms.Button();
			this.edtNextTrueRMS = new System.Windows.Forms.TextBox();
			this.groupBox18 = new System.Windows.Forms.GroupBox();
			this.edtNextt1 = new System.Windows.Forms.TextBox();
			this.btnNextt1 = new System.Windows.Forms.Button();
			this.groupBox20 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.edtFreq = new System.Windows.Forms.TextBox();
			this.groupBox19 = new System.Windows.Forms.GroupBox();
			this.btnInfoTrueRMS = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.btnCalcTrueRMS = new System.Windows.Forms.Button();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.RMSTable = new Perception.Components.Table();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList4 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlTitle.SuspendLayout();
			this.tabControlTDG.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPageTDGInit.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox22.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.panel4.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox21.SuspendLayout();
			this.groupBox16.SuspendLayout();
			this.groupBox17.SuspendLayout();
			this.groupBox18.SuspendLayout();
			this.groupBox20.SuspendLayout();
			this.groupBox19.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.tabControlTDG);
			this.splitContainer1.Size = new System.Drawing.Size(1066, 816);
			this.splitContainer1.SplitterDistance = 539;
			this.splitContainer1.TabIndex = 3;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel1Collapsed = true;
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel2.Controls.Add(this.panel2);
			this.splitContainer2.Panel2.Controls.Add(this.pnlTitle);
			this.splitContainer2.Size = new System.Drawing.Size(1066, 539);
			this.splitContainer2.SplitterDistance = 173;
			this.splitContainer2.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.RMSDisplay);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 53);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1066, 486);
			this.panel2.TabIndex = 3;
			// 
			// RMSDisplay
			// 
			this.RMSDisplay.AcquisitionView = TimeView.AcquisitionView.ViewAnalysis4;
			this.RMSDisplay.CursorWindowShowing = false;
			this.RMSDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RMSDisplay.Location = new System.Drawing.Point(0, 0);
			this.RMSDisplay.Name = "RMSDisplay";
			this.RMSDisplay.Restrictions = Perception.RestrictionsType.eRestrictionsNone;
			this.RMSDisplay.ReviewType = TimeView.ReviewModeType.Review;
			this.RMSDisplay.SingleView = false;
			this.RMSDisplay.Size = new System.Drawing.Size(1066, 486);
			this.RMSDisplay.TabIndex = 0;
			this.RMSDisplay.UserName = "RMSDisplay";
			// 
			// pnlTitle
			// 
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(1066, 53);
			this.pnlTitle.TabIndex = 2;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(5, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblTitle.Size = new System.Drawing.Size(1055, 36);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "?";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTitle.DoubleClick += new System.EventHandler(this.lblTitle_DoubleClick);
			// 
			// tabControlTDG
			// 
			this.tabControlTDG.Controls.Add(this.tabPage1);
			this.tabControlTDG.Controls.Add(this.tabPageTDGInit);
			this.tabControlTDG.Controls.Add(this.tabPage2);
			this.tabControlTDG.Controls.Add(this.tabPage5);
			this.tabControlTDG.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlTDG.Location = new System.Drawing.Point(0, 0);
			this.tabControlTDG.Name = "tabControlTDG";
			this.tabControlTDG.SelectedIndex = 0;
			this.tabControlTDG.Size = new System.Drawing.Size(1066, 273);
			this.tabControlTDG.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.AutoScroll = true;
			this.tabPage1.Controls.Add(this.richTextBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(1058, 247);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "Explanation";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Location = new System.Drawing.Point(3, 3);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(1052, 241);
			this.richTextBox1.TabIndex = 24;
			this.richTextBox1.Text = "";
			// 
			// tabPageTDGInit
			// 
			this.tabPageTDGInit.AutoScroll = true;
			this.tabPageTDGInit.Controls.Add(this.preparationsControl1);
			this.tabPageTDGInit.Location = new System.Drawing.Point(4, 22);
			this.tabPageTDGInit.Name = "tabPageTDGInit";
			this.tabPageTDGInit.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTDGInit.Size = new System.Drawing.Size(1058, 247);
			this.tabPageTDGInit.TabIndex = 0;
			this.tabPageTDGInit.Text = "Preparations";
			this.tabPageTDGInit.UseVisualStyleBackColor = true;
			// 
			// preparationsControl1
			// 
			this.preparationsControl1.ActiveTraceName = "";
			this.preparationsControl1.Display = this.RMSDisplay;
			this.preparationsControl1.LastUsedSetting = "LastUsedRMSFile";
			this.preparationsControl1.Location = new System.Drawing.Point(3, 3);
			this.preparationsControl1.Name = "preparationsControl1";
			this.preparationsControl1.SignalName = "RMS";
			this.preparationsControl1.Size = new System.Drawing.Size(634, 241);
			this.preparationsControl1.TabIndex = 2;
			this.preparationsControl1.OnGenerateFormulas += new System.EventHandler(this.btnInitFormulas_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.tabControl1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(1058, 247);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "Output";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1052, 241);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.panel3);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(1044, 215);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "3 Crest RMS";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.Controls.Add(this.label17);
			this.panel3.Controls.Add(this.pictureBox1);
			this.panel3.Controls.Add(this.groupBox3);
			this.panel3.Controls.Add(this.chk3CrestRMS_ShowSlopeCursors);
			this.panel3.Controls.Add(this.groupBox9);
			this.panel3.Controls.Add(this.groupBox22);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1038, 209);
			this.panel3.TabIndex = 1;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(3, 10);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(496, 13);
			this.label17.TabIndex = 6;
			this.label17.Text = "No formulas are used for those calculations, only internal STL calculators are us" +
				"ed via ZENLELIX programming ";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Image = global::Perception.Sheets.STLVerification.Properties.Resources._3CrestRMS;
			this.pictureBox1.Location = new System.Drawing.Point(797, 10);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(175, 179);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.edtPrev3CrestRMS);
			this.groupBox3.Controls.Add(this.btnPrev3CrestSlopeCursors);
			this.groupBox3.Controls.Add(this.groupBox8);
			this.groupBox3.Controls.Add(this.groupBox7);
			this.groupBox3.Controls.Add(this.groupBox6);
			this.groupBox3.Location = new System.Drawing.Point(2, 32);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(271, 157);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Previous 3 Crest RMS";
			// 
			// edtPrev3CrestRMS
			// 
			this.edtPrev3CrestRMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtPrev3CrestRMS.Location = new System.Drawing.Point(6, 37);
			this.edtPrev3CrestRMS.Name = "edtPrev3CrestRMS";
			this.edtPrev3CrestRMS.ReadOnly = true;
			this.edtPrev3CrestRMS.Size = new System.Drawing.Size(96, 22);
			this.edtPrev3CrestRMS.TabIndex = 0;
			// 
			// btnPrev3CrestSlopeCursors
			// 
			this.btnPrev3CrestSlopeCursors.Enabled = false;
			this.btnPrev3CrestSlopeCursors.ImageIndex = 0;
			this.btnPrev3CrestSlopeCursors.ImageList = this.imageList3;
			this.btnPrev3CrestSlopeCursors.Location = new System.Drawing.Point(105, 37);
			this.btnPrev3CrestSlopeCursors.Name = "btnPrev3CrestSlopeCursors";
			this.btnPrev3CrestSlopeCursors.Size = new System.Drawing.Size(27, 22);
			this.btnPrev3CrestSlopeCursors.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPrev3CrestSlopeCursors, "Set slope cursors to show the 3 crests used for getting the \'Previous 3 Crest RMS" +
					"\' value");
			this.btnPrev3CrestSlopeCursors.UseVisualStyleBackColor = true;
			this.btnPrev3CrestSlopeCursors.Click += new System.EventHandler(this.btnPrev3CrestSlopeCursors_Click);
			// 
			// imageList3
			// 
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			this.imageList3.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList3.Images.SetKeyName(0, "SlopeRed.PNG");
			this.imageList3.Images.SetKeyName(1, "SlopeBlue.PNG");
			this.imageList3.Images.SetKeyName(2, "SlopeGreen.PNG");
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.edtPrevC);
			this.groupBox8.Controls.Add(this.edtPrevTC);
			this.groupBox8.Controls.Add(this.btnPrevC);
			this.groupBox8.Controls.Add(this.label3);
			this.groupBox8.Controls.Add(this.label4);
			this.groupBox8.Location = new System.Drawing.Point(138, 83);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(125, 64);
			this.groupBox8.TabIndex = 3;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "C";
			// 
			// edtPrevC
			// 
			this.edtPrevC.Location = new System.Drawing.Point(25, 14);
			this.edtPrevC.Name = "edtPrevC";
			this.edtPrevC.ReadOnly = true;
			this.edtPrevC.Size = new System.Drawing.Size(73, 20);
			this.edtPrevC.TabIndex = 1;
			// 
			// edtPrevTC
			// 
			this.edtPrevTC.Location = new System.Drawing.Point(25, 38);
			this.edtPrevTC.Name = "edtPrevTC";
			this.edtPrevTC.ReadOnly = true;
			this.edtPrevTC.Size = new System.Drawing.Size(73, 20);
			this.edtPrevTC.TabIndex = 4;
			// 
			// btnPrevC
			// 
			this.btnPrevC.BackColor = System.Drawing.Color.Transparent;
			this.btnPrevC.ImageIndex = 0;
			this.btnPrevC.ImageList = this.imageList1;
			this.btnPrevC.Location = new System.Drawing.Point(101, 15);
			this.btnPrevC.Name = "btnPrevC";
			this.btnPrevC.Size = new System.Drawing.Size(18, 43);
			this.btnPrevC.TabIndex = 2;
			this.btnPrevC.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnPrevC, "Set Cursor 2 at Crest C");
			this.btnPrevC.UseVisualStyleBackColor = false;
			this.btnPrevC.Click += new System.EventHandler(this.btnPrevC_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "Cursor2b.PNG");
			this.imageList1.Images.SetKeyName(1, "Cursor1b.PNG");
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(18, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "U:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 38);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(18, 17);
			this.label4.TabIndex = 3;
			this.label4.Text = "t:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.edtPrevB);
			this.groupBox7.Controls.Add(this.edtPrevTB);
			this.groupBox7.Controls.Add(this.btnPrevB);
			this.groupBox7.Controls.Add(this.label1);
			this.groupBox7.Controls.Add(this.label2);
			this.groupBox7.Location = new System.Drawing.Point(6, 84);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(125, 64);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "B";
			// 
			// edtPrevB
			// 
			this.edtPrevB.Location = new System.Drawing.Point(25, 14);
			this.edtPrevB.Name = "edtPrevB";
			this.edtPrevB.ReadOnly = true;
			this.edtPrevB.Size = new System.Drawing.Size(73, 20);
			this.edtPrevB.TabIndex = 1;
			// 
			// edtPrevTB
			// 
			this.edtPrevTB.Location = new System.Drawing.Point(25, 38);
			this.edtPrevTB.Name = "edtPrevTB";
			this.edtPrevTB.ReadOnly = true;
			this.edtPrevTB.Size = new System.Drawing.Size(73, 20);
			this.edtPrevTB.TabIndex = 4;
			// 
			// btnPrevB
			// 
			this.btnPrevB.BackColor = System.Drawing.Color.Transparent;
			this.btnPrevB.ImageIndex = 0;
			this.btnPrevB.ImageList = this.imageList1;
			this.btnPrevB.Location = new System.Drawing.Point(101, 14);
			this.btnPrevB.Name = "btnPrevB";
			this.btnPrevB.Size = new System.Drawing.Size(18, 43);
			this.btnPrevB.TabIndex = 2;
			this.btnPrevB.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnPrevB, "Set Cursor 2 at Crest B");
			this.btnPrevB.UseVisualStyleBackColor = false;
			this.btnPrevB.Click += new System.EventHandler(this.btnPrevB_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(18, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "U:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(18, 17);
			this.label2.TabIndex = 3;
			this.label2.Text = "t:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.edtPrevA);
			this.groupBox6.Controls.Add(this.edtPrevTA);
			this.groupBox6.Controls.Add(this.btnPrevA);
			this.groupBox6.Controls.Add(this.label9);
			this.groupBox6.Controls.Add(this.label8);
			this.groupBox6.Location = new System.Drawing.Point(138, 13);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(125, 64);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "A";
			// 
			// edtPrevA
			// 
			this.edtPrevA.Location = new System.Drawing.Point(25, 14);
			this.edtPrevA.Name = "edtPrevA";
			this.edtPrevA.ReadOnly = true;
			this.edtPrevA.Size = new System.Drawing.Size(73, 20);
			this.edtPrevA.TabIndex = 1;
			// 
			// edtPrevTA
			// 
			this.edtPrevTA.Location = new System.Drawing.Point(25, 38);
			this.edtPrevTA.Name = "edtPrevTA";
			this.edtPrevTA.ReadOnly = true;
			this.edtPrevTA.Size = new System.Drawing.Size(73, 20);
			this.edtPrevTA.TabIndex = 3;
			// 
			// btnPrevA
			// 
			this.btnPrevA.BackColor = System.Drawing.Color.Transparent;
			this.btnPrevA.ImageIndex = 0;
			this.btnPrevA.ImageList = this.imageList1;
			this.btnPrevA.Location = new System.Drawing.Point(101, 15);
			this.btnPrevA.Name = "btnPrevA";
			this.btnPrevA.Size = new System.Drawing.Size(18, 43);
			this.btnPrevA.TabIndex = 4;
			this.btnPrevA.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnPrevA, "Set Cursor 2 at Crest A");
			this.btnPrevA.UseVisualStyleBackColor = false;
			this.btnPrevA.Click += new System.EventHandler(this.btnPrevA_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(6, 15);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(18, 17);
			this.label9.TabIndex = 0;
			this.label9.Text = "U:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(6, 38);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(18, 17);
			this.label8.TabIndex = 2;
			this.label8.Text = "t:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chk3CrestRMS_ShowSlopeCursors
			// 
			this.chk3CrestRMS_ShowSlopeCursors.Location = new System.Drawing.Point(565, 47);
			this.chk3CrestRMS_ShowSlopeCursors.Name = "chk3CrestRMS_ShowSlopeCursors";
			this.chk3CrestRMS_ShowSlopeCursors.Size = new System.Drawing.Size(150, 16);
			this.chk3CrestRMS_ShowSlopeCursors.TabIndex = 2;
			this.chk3CrestRMS_ShowSlopeCursors.Text = "Show Slope Cursors";
			this.chk3CrestRMS_ShowSlopeCursors.UseVisualStyleBackColor = true;
			this.chk3CrestRMS_ShowSlopeCursors.CheckedChanged += new System.EventHandler(this.chk3CrestRMS_ShowSlopeCursors_CheckedChanged);
			this.chk3CrestRMS_ShowSlopeCursors.Click += new System.EventHandler(this.chk3CrestRMS_ShowSlopeCursors_Click);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.btnNext3CrestSlopeCursors);
			this.groupBox9.Controls.Add(this.edtNext3CrestRMS);
			this.groupBox9.Controls.Add(this.groupBox10);
			this.groupBox9.Controls.Add(this.groupBox11);
			this.groupBox9.Controls.Add(this.groupBox12);
			this.groupBox9.Location = new System.Drawing.Point(279, 32);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(271, 157);
			this.groupBox9.TabIndex = 1;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Next 3 Crest RMS";
			// 
			// btnNext3CrestSlopeCursors
			// 
			this.btnNext3CrestSlopeCursors.Enabled = false;
			this.btnNext3CrestSlopeCursors.ImageIndex = 0;
			this.btnNext3CrestSlopeCursors.ImageList = this.imageList3;
			this.btnNext3CrestSlopeCursors.Location = new System.Drawing.Point(105, 37);
			this.btnNext3CrestSlopeCursors.Name = "btnNext3CrestSlopeCursors";
			this.btnNext3CrestSlopeCursors.Size = new System.Drawing.Size(27, 22);
			this.btnNext3CrestSlopeCursors.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnNext3CrestSlopeCursors, "Set slope cursors to show the 3 crests used for getting the \'Next 3 Crest RMS\' va" +
					"lue");
			this.btnNext3CrestSlopeCursors.UseVisualStyleBackColor = true;
			this.btnNext3CrestSlopeCursors.Click += new System.EventHandler(this.btnNext3CrestSlopeCursors_Click);
			// 
			// edtNext3CrestRMS
			// 
			this.edtNext3CrestRMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtNext3CrestRMS.Location = new System.Drawing.Point(6, 37);
			this.edtNext3CrestRMS.Name = "edtNext3CrestRMS";
			this.edtNext3CrestRMS.ReadOnly = true;
			this.edtNext3CrestRMS.Size = new System.Drawing.Size(96, 22);
			this.edtNext3CrestRMS.TabIndex = 0;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.edtNextC);
			this.groupBox10.Controls.Add(this.edtNextTC);
			this.groupBox10.Controls.Add(this.btnNextC);
			this.groupBox10.Controls.Add(this.label5);
			this.groupBox10.Controls.Add(this.label6);
			this.groupBox10.Location = new System.Drawing.Point(138, 83);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(125, 64);
			this.groupBox10.TabIndex = 4;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "C";
			// 
			// edtNextC
			// 
			this.edtNextC.Location = new System.Drawing.Point(25, 14);
			this.edtNextC.Name = "edtNextC";
			this.edtNextC.ReadOnly = true;
			this.edtNextC.Size = new System.Drawing.Size(73, 20);
			this.edtNextC.TabIndex = 1;
			// 
			// edtNextTC
			// 
			this.edtNextTC.Location = new System.Drawing.Point(25, 38);
			this.edtNextTC.Name = "edtNextTC";
			this.edtNextTC.ReadOnly = true;
			this.edtNextTC.Size = new System.Drawing.Size(73, 20);
			this.edtNextTC.TabIndex = 4;
			// 
			// btnNextC
			// 
			this.btnNextC.BackColor = System.Drawing.Color.Transparent;
			this.btnNextC.ImageIndex = 0;
			this.btnNextC.ImageList = this.imageList1;
			this.btnNextC.Location = new System.Drawing.Point(102, 14);
			this.btnNextC.Name = "btnNextC";
			this.btnNextC.Size = new System.Drawing.Size(18, 43);
			this.btnNextC.TabIndex = 2;
			this.btnNextC.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnNextC, "Set Cursor 2 at Crest C");
			this.btnNextC.UseVisualStyleBackColor = false;
			this.btnNextC.Click += new System.EventHandler(this.btnNextC_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 15);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(18, 17);
			this.label5.TabIndex = 0;
			this.label5.Text = "U:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 38);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(18, 17);
			this.label6.TabIndex = 3;
			this.label6.Text = "t:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.edtNextB);
			this.groupBox11.Controls.Add(this.edtNextTB);
			this.groupBox11.Controls.Add(this.btnNextB);
			this.groupBox11.Controls.Add(this.label7);
			this.groupBox11.Controls.Add(this.label10);
			this.groupBox11.Location = new System.Drawing.Point(6, 84);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(125, 64);
			this.groupBox11.TabIndex = 3;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "B";
			// 
			// edtNextB
			// 
			this.edtNextB.Location = new System.Drawing.Point(25, 14);
			this.edtNextB.Name = "edtNextB";
			this.edtNextB.ReadOnly = true;
			this.edtNextB.Size = new System.Drawing.Size(73, 20);
			this.edtNextB.TabIndex = 2;
			// 
			// edtNextTB
			// 
			this.edtNextTB.Location = new System.Drawing.Point(25, 38);
			this.edtNextTB.Name = "edtNextTB";
			this.edtNextTB.ReadOnly = true;
			this.edtNextTB.Size = new System.Drawing.Size(73, 20);
			this.edtNextTB.TabIndex = 3;
			// 
			// btnNextB
			// 
			this.btnNextB.BackColor = System.Drawing.Color.Transparent;
			this.btnNextB.ImageIndex = 0;
			this.btnNextB.ImageList = this.imageList1;
			this.btnNextB.Location = new System.Drawing.Point(101, 14);
			this.btnNextB.Name = "btnNextB";
			this.btnNextB.Size = new System.Drawing.Size(18, 43);
			this.btnNextB.TabIndex = 4;
			this.btnNextB.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnNextB, "Set Cursor 2 at Crest B");
			this.btnNextB.UseVisualStyleBackColor = false;
			this.btnNextB.Click += new System.EventHandler(this.btnNextB_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 15);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(18, 17);
			this.label7.TabIndex = 0;
			this.label7.Text = "U:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(6, 38);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(18, 17);
			this.label10.TabIndex = 1;
			this.label10.Text = "t:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.edtNextA);
			this.groupBox12.Controls.Add(this.edtNextTA);
			this.groupBox12.Controls.Add(this.btnNextA);
			this.groupBox12.Controls.Add(this.label11);
			this.groupBox12.Controls.Add(this.label13);
			this.groupBox12.Location = new System.Drawing.Point(138, 13);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(125, 64);
			this.groupBox12.TabIndex = 2;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "A";
			// 
			// edtNextA
			// 
			this.edtNextA.Location = new System.Drawing.Point(25, 14);
			this.edtNextA.Name = "edtNextA";
			this.edtNextA.ReadOnly = true;
			this.edtNextA.Size = new System.Drawing.Size(73, 20);
			this.edtNextA.TabIndex = 2;
			// 
			// edtNextTA
			// 
			this.edtNextTA.Location = new System.Drawing.Point(25, 38);
			this.edtNextTA.Name = "edtNextTA";
			this.edtNextTA.ReadOnly = true;
			this.edtNextTA.Size = new System.Drawing.Size(73, 20);
			this.edtNextTA.TabIndex = 3;
			// 
			// btnNextA
			// 
			this.btnNextA.BackColor = System.Drawing.Color.Transparent;
			this.btnNextA.ImageIndex = 0;
			this.btnNextA.ImageList = this.imageList1;
			this.btnNextA.Location = new System.Drawing.Point(101, 14);
			this.btnNextA.Name = "btnNextA";
			this.btnNextA.Size = new System.Drawing.Size(18, 43);
			this.btnNextA.TabIndex = 4;
			this.btnNextA.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnNextA, "Set Cursor 2 at Crest A");
			this.btnNextA.UseVisualStyleBackColor = false;
			this.btnNextA.Click += new System.EventHandler(this.btnNextA_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(6, 15);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(18, 17);
			this.label11.TabIndex = 0;
			this.label11.Text = "U:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 38);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(20, 17);
			this.label13.TabIndex = 1;
			this.label13.Text = "t:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox22
			// 
			this.groupBox22.Controls.Add(this.btnInfo3CrestRMS);
			this.groupBox22.Controls.Add(this.label16);
			this.groupBox22.Controls.Add(this.btnCalc3CrestRMS);
			this.groupBox22.Location = new System.Drawing.Point(556, 69);
			this.groupBox22.Name = "groupBox22";
			this.groupBox22.Size = new System.Drawing.Size(235, 120);
			this.groupBox22.TabIndex = 3;
			this.groupBox22.TabStop = false;
			this.groupBox22.Text = "Calculation";
			// 
			// btnInfo3CrestRMS
			// 
			this.btnInfo3CrestRMS.Location = new System.Drawing.Point(128, 87);
			this.btnInfo3CrestRMS.Name = "btnInfo3CrestRMS";
			this.btnInfo3CrestRMS.Size = new System.Drawing.Size(89, 23);
			this.btnInfo3CrestRMS.TabIndex = 2;
			this.btnInfo3CrestRMS.Text = "&Info";
			this.btnInfo3CrestRMS.UseVisualStyleBackColor = true;
			this.btnInfo3CrestRMS.Click += new System.EventHandler(this.btnInfo3CrestRMS_Click);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(223, 65);
			this.label16.TabIndex = 0;
			this.label16.Text = "Set Cursor 1 to position of interest before pressing the \"Calculate\" button.\r\n\r" +
				"\nRMS = [(A+C)/2 - B] /√8";
			// 
			// btnCalc3CrestRMS
			// 
			this.btnCalc3CrestRMS.Location = new System.Drawing.Point(20, 88);
			this.btnCalc3CrestRMS.Name = "btnCalc3CrestRMS";
			this.btnCalc3CrestRMS.Size = new System.Drawing.Size(80, 23);
			this.btnCalc3CrestRMS.TabIndex = 1;
			this.btnCalc3CrestRMS.Text = "Calculate";
			this.btnCalc3CrestRMS.UseVisualStyleBackColor = true;
			this.btnCalc3CrestRMS.Click += new System.EventHandler(this.btnCalc3CrestRMS_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.panel4);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(1044, 215);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "True RMS";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.AutoScroll = true;
			this.panel4.Controls.Add(this.label18);
			this.panel4.Controls.Add(this.chkTrueRMS_ShowSlopeCursors);
			this.panel4.Controls.Add(this.groupBox13);
			this.panel4.Controls.Add(this.groupBox21);
			this.panel4.Controls.Add(this.groupBox16);
			this.panel4.Controls.Add(this.groupBox20);
			this.panel4.Controls.Add(this.groupBox19);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(3, 3);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(1038, 209);
			this.panel4.TabIndex = 1;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(3, 10);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(496, 13);
			this.label18.TabIndex = 7;
			this.label18.Text = "No formulas are used for those calculations, only internal STL calculators are us" +
				"ed via ZENLELIX programming ";
			// 
			// chkTrueRMS_ShowSlopeCursors
			// 
			this.chkTrueRMS_ShowSlopeCursors.Location = new System.Drawing.Point(614, 60);
			this.chkTrueRMS_ShowSlopeCursors.Name = "chkTrueRMS_ShowSlopeCursors";
			this.chkTrueRMS_ShowSlopeCursors.Size = new System.Drawing.Size(170, 16);
			this.chkTrueRMS_ShowSlopeCursors.TabIndex = 4;
			this.chkTrueRMS_ShowSlopeCursors.Text = "Show Slope Cursor";
			this.chkTrueRMS_ShowSlopeCursors.UseVisualStyleBackColor = true;
			this.chkTrueRMS_ShowSlopeCursors.CheckedChanged += new System.EventHandler(this.chkTrueRMS_ShowSlopeCursors_CheckedChanged);
			this.chkTrueRMS_ShowSlopeCursors.Click += new System.EventHandler(this.chkTrueRMS_ShowSlopeCursors_Click);
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.groupBox14);
			this.groupBox13.Controls.Add(this.btnPrevTrueSlopeCursors);
			this.groupBox13.Controls.Add(this.edtPrevTrueRMS);
			this.groupBox13.Controls.Add(this.groupBox15);
			this.groupBox13.Location = new System.Drawing.Point(218, 32);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(129, 166);
			this.groupBox13.TabIndex = 1;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Previous Periodical \'True\' RMS";
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.edtPrevt2);
			this.groupBox14.Controls.Add(this.btnPrevt2);
			this.groupBox14.Location = new System.Drawing.Point(6, 110);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(116, 47);
			this.groupBox14.TabIndex = 3;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "t2";
			// 
			// edtPrevt2
			// 
			this.edtPrevt2.Location = new System.Drawing.Point(6, 19);
			this.edtPrevt2.Name = "edtPrevt2";
			this.edtPrevt2.ReadOnly = true;
			this.edtPrevt2.Size = new System.Drawing.Size(80, 20);
			this.edtPrevt2.TabIndex = 0;
			// 
			// btnPrevt2
			// 
			this.btnPrevt2.BackColor = System.Drawing.Color.Transparent;
			this.btnPrevt2.ImageIndex = 0;
			this.btnPrevt2.ImageList = this.imageList1;
			this.btnPrevt2.Location = new System.Drawing.Point(92, 14);
			this.btnPrevt2.Name = "btnPrevt2";
			this.btnPrevt2.Size = new System.Drawing.Size(18, 30);
			this.btnPrevt2.TabIndex = 1;
			this.btnPrevt2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnPrevt2, "Set cursor 2 at end of used time interval");
			this.btnPrevt2.UseVisualStyleBackColor = false;
			this.btnPrevt2.Click += new System.EventHandler(this.btnPrevt2_Click);
			// 
			// btnPrevTrueSlopeCursors
			// 
			this.btnPrevTrueSlopeCursors.Enabled = false;
			this.btnPrevTrueSlopeCursors.ImageIndex = 0;
			this.btnPrevTrueSlopeCursors.ImageList = this.imageList3;
			this.btnPrevTrueSlopeCursors.Location = new System.Drawing.Point(96, 32);
			this.btnPrevTrueSlopeCursors.Name = "btnPrevTrueSlopeCursors";
			this.btnPrevTrueSlopeCursors.Size = new System.Drawing.Size(27, 22);
			this.btnPrevTrueSlopeCursors.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnPrevTrueSlopeCursors, "Show used time interval using the slope cursors");
			this.btnPrevTrueSlopeCursors.UseVisualStyleBackColor = true;
			this.btnPrevTrueSlopeCursors.Click += new System.EventHandler(this.btnPrevTrueSlopeCursors_Click);
			// 
			// edtPrevTrueRMS
			// 
			this.edtPrevTrueRMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtPrevTrueRMS.Location = new System.Drawing.Point(6, 32);
			this.edtPrevTrueRMS.Name = "edtPrevTrueRMS";
			this.edtPrevTrueRMS.ReadOnly = true;
			this.edtPrevTrueRMS.Size = new System.Drawing.Size(86, 22);
			this.edtPrevTrueRMS.TabIndex = 0;
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.edtPrevt1);
			this.groupBox15.Controls.Add(this.btnPrevt1);
			this.groupBox15.Location = new System.Drawing.Point(6, 60);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(116, 47);
			this.groupBox15.TabIndex = 2;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "t1";
			// 
			// edtPrevt1
			// 
			this.edtPrevt1.Location = new System.Drawing.Point(6, 19);
			this.edtPrevt1.Name = "edtPrevt1";
			this.edtPrevt1.ReadOnly = true;
			this.edtPrevt1.Size = new System.Drawing.Size(80, 20);
			this.edtPrevt1.TabIndex = 0;
			// 
			// btnPrevt1
			// 
			this.btnPrevt1.BackColor = System.Drawing.Color.Transparent;
			this.btnPrevt1.ImageIndex = 1;
			this.btnPrevt1.ImageList = this.imageList1;
			this.btnPrevt1.Location = new System.Drawing.Point(92, 12);
			this.btnPrevt1.Name = "btnPrevt1";
			this.btnPrevt1.Size = new System.Drawing.Size(18, 30);
			this.btnPrevt1.TabIndex = 1;
			this.btnPrevt1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnPrevt1, "Set cursor 1 at begin of used time interval");
			this.btnPrevt1.UseVisualStyleBackColor = false;
			this.btnPrevt1.Click += new System.EventHandler(this.btnPrevt1_Click);
			// 
			// groupBox21
			// 
			this.groupBox21.Controls.Add(this.edtTrueTransientRMS);
			this.groupBox21.Controls.Add(this.label15);
			this.groupBox21.Location = new System.Drawing.Point(2, 32);
			this.groupBox21.Name = "groupBox21";
			this.groupBox21.Size = new System.Drawing.Size(199, 163);
			this.groupBox21.TabIndex = 0;
			this.groupBox21.TabStop = false;
			this.groupBox21.Text = "Standard RMS";
			// 
			// edtTrueTransientRMS
			// 
			this.edtTrueTransientRMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtTrueTransientRMS.Location = new System.Drawing.Point(9, 32);
			this.edtTrueTransientRMS.Name = "edtTrueTransientRMS";
			this.edtTrueTransientRMS.ReadOnly = true;
			this.edtTrueTransientRMS.Size = new System.Drawing.Size(184, 22);
			this.edtTrueTransientRMS.TabIndex = 0;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(6, 63);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(187, 59);
			this.label15.TabIndex = 1;
			this.label15.Text = "This is the result of the standard RMS calculation between the two cursor positio" +
				"ns";
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.btnNextTrueSlopeCursors);
			this.groupBox16.Controls.Add(this.groupBox17);
			this.groupBox16.Controls.Add(this.edtNextTrueRMS);
			this.groupBox16.Controls.Add(this.groupBox18);
			this.groupBox16.Location = new System.Drawing.Point(353, 32);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(129, 166);
			this.groupBox16.TabIndex = 2;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "Next Periodical \'True\' RMS";
			// 
			// btnNextTrueSlopeCursors
			// 
			this.btnNextTrueSlopeCursors.Enabled = false;
			this.btnNextTrueSlopeCursors.ImageIndex = 0;
			this.btnNextTrueSlopeCursors.ImageList = this.imageList3;
			this.btnNextTrueSlopeCursors.Location = new System.Drawing.Point(98, 32);
			this.btnNextTrueSlopeCursors.Name = "btnNextTrueSlopeCursors";
			this.btnNextTrueSlopeCursors.Size = new System.Drawing.Size(27, 22);
			this.btnNextTrueSlopeCursors.TabIndex = 1;
			this.toolTip1.SetToolTip(this.btnNextTrueSlopeCursors, "Show used time interval using the slope cursors");
			this.btnNextTrueSlopeCursors.UseVisualStyleBackColor = true;
			this.btnNextTrueSlopeCursors.Click += new System.EventHandler(this.btnNextTrueSlopeCursors_Click);
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.edtNextt2);
			this.groupBox17.Controls.Add(this.btnNextt2);
			this.groupBox17.Location = new System.Drawing.Point(6, 110);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(116, 47);
			this.groupBox17.TabIndex = 3;
			this.groupBox17.TabStop = false;
			this.groupBox17.Text = "t2";
			// 
			// edtNextt2
			// 
			this.edtNextt2.Location = new System.Drawing.Point(6, 19);
			this.edtNextt2.Name = "edtNextt2";
			this.edtNextt2.ReadOnly = true;
			this.edtNextt2.Size = new System.Drawing.Size(80, 20);
			this.edtNextt2.TabIndex = 0;
			// 
			// btnNextt2
			// 
			this.btnNextt2.BackColor = System.Drawing.Color.Transparent;
			this.btnNextt2.ImageIndex = 0;
			this.btnNextt2.ImageList = this.imageList1;
			this.btnNextt2.Location = new System.Drawing.Point(92, 13);
			this.btnNextt2.Name = "btnNextt2";
			this.btnNextt2.Size = new System.Drawing.Size(18, 30);
			this.btnNextt2.TabIndex = 1;
			this.btnNextt2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnNextt2, "Set cursor 2 at end of used time interval");
			this.btnNextt2.UseVisualStyleBackColor = false;
			this.btnNextt2.Click += new System.EventHandler(this.btnNextt2_Click);
			// 
			// edtNextTrueRMS
			// 
			this.edtNextTrueRMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtNextTrueRMS.Location = new System.Drawing.Point(6, 32);
			this.edtNextTrueRMS.Name = "edtNextTrueRMS";
			this.edtNextTrueRMS.ReadOnly = true;
			this.edtNextTrueRMS.Size = new System.Drawing.Size(86, 22);
			this.edtNextTrueRMS.TabIndex = 0;
			// 
			// groupBox18
			// 
			this.groupBox18.Controls.Add(this.edtNextt1);
			this.groupBox18.Controls.Add(this.btnNextt1);
			this.groupBox18.Location = new System.Drawing.Point(6, 60);
			this.groupBox18.Name = "groupBox18";
			this.groupBox18.Size = new System.Drawing.Size(116, 47);
			this.groupBox18.TabIndex = 2;
			this.groupBox18.TabStop = false;
			this.groupBox18.Text = "t1";
			// 
			// edtNextt1
			// 
			this.edtNextt1.Location = new System.Drawing.Point(6, 19);
			this.edtNextt1.Name = "edtNextt1";
			this.edtNextt1.ReadOnly = true;
			this.edtNextt1.Size = new System.Drawing.Size(80, 20);
			this.edtNextt1.TabIndex = 0;
			// 
			// btnNextt1
			// 
			this.btnNextt1.BackColor = System.Drawing.Color.Transparent;
			this.btnNextt1.ImageIndex = 1;
			this.btnNextt1.ImageList = this.imageList1;
			this.btnNextt1.Location = new System.Drawing.Point(92, 14);
			this.btnNextt1.Name = "btnNextt1";
			this.btnNextt1.Size = new System.Drawing.Size(18, 30);
			this.btnNextt1.TabIndex = 1;
			this.btnNextt1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnNextt1, "Set cursor 1 at begin of used time interval");
			this.btnNextt1.UseVisualStyleBackColor = false;
			this.btnNextt1.Click += new System.EventHandler(this.btnNextt1_Click);
			// 
			// groupBox20
			// 
			this.groupBox20.Controls.Add(this.label14);
			this.groupBox20.Controls.Add(this.edtFreq);
			this.groupBox20.Location = new System.Drawing.Point(488, 32);
			this.groupBox20.Name = "groupBox20";
			this.groupBox20.Size = new System.Drawing.Size(120, 46);
			this.groupBox20.TabIndex = 3;
			this.groupBox20.TabStop = false;
			this.groupBox20.Text = "Frequency";
			this.toolTip1.SetToolTip(this.groupBox20, "Enter frequency of the signal, this value will be used to calculate the \'True\' RM" +
					"S value");
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(64, 18);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(20, 13);
			this.label14.TabIndex = 1;
			this.label14.Text = "Hz";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtFreq
			// 
			this.edtFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtFreq.Location = new System.Drawing.Point(18, 15);
			this.edtFreq.Name = "edtFreq";
			this.edtFreq.Size = new System.Drawing.Size(40, 22);
			this.edtFreq.TabIndex = 0;
			this.edtFreq.Text = "50";
			// 
			// groupBox19
			// 
			this.groupBox19.Controls.Add(this.btnInfoTrueRMS);
			this.groupBox19.Controls.Add(this.label12);
			this.groupBox19.Controls.Add(this.btnCalcTrueRMS);
			this.groupBox19.Location = new System.Drawing.Point(488, 84);
			this.groupBox19.Name = "groupBox19";
			this.groupBox19.Size = new System.Drawing.Size(269, 114);
			this.groupBox19.TabIndex = 5;
			this.groupBox19.TabStop = false;
			this.groupBox19.Text = "Calculation";
			// 
			// btnInfoTrueRMS
			// 
			this.btnInfoTrueRMS.Location = new System.Drawing.Point(157, 71);
			this.btnInfoTrueRMS.Name = "btnInfoTrueRMS";
			this.btnInfoTrueRMS.Size = new System.Drawing.Size(89, 23);
			this.btnInfoTrueRMS.TabIndex = 0;
			this.btnInfoTrueRMS.Text = "&Info";
			this.btnInfoTrueRMS.UseVisualStyleBackColor = true;
			this.btnInfoTrueRMS.Click += new System.EventHandler(this.btnInfoTrueRMS_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(6, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(257, 38);
			this.label12.TabIndex = 1;
			this.label12.Text = "Set Cursor 1 and Cursor 2 to position of interrest before pressing the \"Calculatio" +
				"n\" button";
			// 
			// btnCalcTrueRMS
			// 
			this.btnCalcTrueRMS.Location = new System.Drawing.Point(31, 71);
			this.btnCalcTrueRMS.Name = "btnCalcTrueRMS";
			this.btnCalcTrueRMS.Size = new System.Drawing.Size(89, 23);
			this.btnCalcTrueRMS.TabIndex = 2;
			this.btnCalcTrueRMS.Text = "&Calculate";
			this.btnCalcTrueRMS.UseVisualStyleBackColor = true;
			this.btnCalcTrueRMS.Click += new System.EventHandler(this.btnCalcTrueRMS_Click);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.RMSTable);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(1058, 247);
			this.tabPage5.TabIndex = 3;
			this.tabPage5.Text = "Output from Formulas";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// RMSTable
			// 
			this.RMSTable.BackColor = System.Drawing.SystemColors.Control;
			this.RMSTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RMSTable.Location = new System.Drawing.Point(3, 3);
			this.RMSTable.Name = "RMSTable";
			this.RMSTable.Restrictions = Perception.RestrictionsType.eRestrictionsNone;
			this.RMSTable.RestrictionsID_Callback = null;
			this.RMSTable.Size = new System.Drawing.Size(1052, 241);
			this.RMSTable.TabIndex = 1;
			this.RMSTable.UserName = "RMS Formula results Table";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList2.Images.SetKeyName(0, "Cursor1_2b.PNG");
			this.imageList2.Images.SetKeyName(1, "Cursor1_2t2.PNG");
			this.imageList2.Images.SetKeyName(2, "Cursor1_2t1.PNG");
			// 
			// imageList4
			// 
			this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
			this.imageList4.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList4.Images.SetKeyName(0, "HorCursor1.PNG");
			this.imageList4.Images.SetKeyName(1, "HorCursor2.PNG");
			// 
			// RMSPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "RMSPage";
			this.Size = new System.Drawing.Size(1066, 816);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlTitle.ResumeLayout(false);
			this.tabControlTDG.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPageTDGInit.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox22.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.groupBox21.ResumeLayout(false);
			this.groupBox21.PerformLayout();
			this.groupBox16.ResumeLayout(false);
			this.groupBox16.PerformLayout();
			this.groupBox17.ResumeLayout(false);
			this.groupBox17.PerformLayout();
			this.groupBox18.ResumeLayout(false);
			this.groupBox18.PerformLayout();
			this.groupBox20.ResumeLayout(false);
			this.groupBox20.PerformLayout();
			this.groupBox19.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private data

		/// <summary>
		/// Which slope cursor set (previous or next) should be redrawn after recalculation or
		/// re-showing.
		/// </summary>
		private enum lastslopecursorkey 
		{
			none,
			previous,
			next
		}

		/// <summary>
		/// Crest whose time cursor 2 is moved to; "none" means no crest button has been pressed
		/// yet.
		/// </summary>
		private enum last3crestcursorkey 
		{
			prevA,
			prevB,
			prevC,
			nextA,
			nextB,
			nextC,
			none
		}

		#endregion
	}
}

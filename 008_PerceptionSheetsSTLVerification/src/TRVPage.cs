/*
 * Computes two- and four-parameter transient recovery voltage (TRV) values from the active trace
 * of an embedded display, shows them in read-only boxes, and places time, horizontal and slope
 * cursors on the display at those values. The Calculate handlers run WavCalc STL calculators and
 * store the results in the m_TRV2_* and m_TRV4_* fields, which every cursor handler then reads;
 * after a failed calculation those fields hold NaN. A separate path, raised by the preparations
 * control, rewrites the shared formula database and binds the results table to the new formulas.
 * Initialize and OnCleaningUp register and remove the display and table as a pair, and the
 * visibility checkboxes share one busy flag so that mirroring one box onto another does not
 * recurse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Perception.Core.Conversion;
using Perception.Components;
using Perception.FormulaDatabase;
using Perception.Controls;

namespace Perception.Sheets.STLVerification
{
	/// <summary>
	/// Page of an STL sheet that holds the parent sheet reference in m_ParentSTLSheet (set in the
	/// constructor) and uses base-class helpers such as GetDataSrcActiveTrace, GetDataSrc and
	/// InitDisplay.
	/// </summary>
	public class TRVPage : BaseEntry
	{
		/// <summary>
		/// Two-parameter results, filled by btnCalcTRV2_Click and set to NaN by ClearTRV2Outputs.
		/// tc and ta are used as absolute cursor times, while t3 and td are always added to to
		/// before a cursor is placed.
		/// </summary>
		double m_TRV2_dUc, m_TRV2_dtc;
		double m_TRV2_dUa, m_TRV2_dta;
		double m_TRV2_dUo, m_TRV2_dto, m_TRV2_dt3, m_TRV2_dtd;
		/// <summary>
		/// Four-parameter results: U1, t1, Uc, t2 and td come from Result, and Uo, to, Uc, tc, Ua,
		/// ta and t3 come from ExtendedResult. Uc is passed to both calls.
		/// </summary>
		double m_TRV4_dUc, m_TRV4_dtc;
		double m_TRV4_dUa, m_TRV4_dta;
		double m_TRV4_dUo, m_TRV4_dto, m_TRV4_dt1, m_TRV4_dt2, m_TRV4_dt3, m_TRV4_dtd;
		/// <summary>
		/// m_TRV4_dtu1 is derived rather than returned by the calculator: it is to + t1, an
		/// absolute time.
		/// </summary>
		double m_TRV4_dU1, m_TRV4_dtu1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Panel panel2;
		private PerceptionDisplay TRVDisplay;
		private System.Windows.Forms.Panel pnlTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TabControl tabControlTDG;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.TabPage tabPageTDGInit;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TextBox edtTRV2_td;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox edtTRV2_t3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox edtTRV2_Uc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox edtTRV2_ta;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox edtTRV2_Ua;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox edtTRV2_tc;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox edtTRV2_to;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox edtTRV2_Uo;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnCalcTRV2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnTRV2tcCur2;
		private System.Windows.Forms.Button btnTRV2tcCur1;
		private System.Windows.Forms.Button btnTRV2taCur2;
		private System.Windows.Forms.Button btnTRV2taCur1;
		private System.Windows.Forms.Button btnTRV2toCur2;
		private System.Windows.Forms.Button btnTRV2toCur1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ImageList imageList3;
		private System.Windows.Forms.Button btnTRV2UoHorCur1;
		private System.Windows.Forms.ImageList imageList4;
		private System.Windows.Forms.Button btnTRV2UoHorCur2;
		private System.Windows.Forms.Button btnTRV2UaHorCur2;
		private System.Windows.Forms.Button btnTRV2UaHorCur1;
		private System.Windows.Forms.Button btnTRV2UcHorCur2;
		private System.Windows.Forms.Button btnTRV2UcHorCur1;
		private System.Windows.Forms.Button btnTRV2SetSlopeCursors;
		private System.Windows.Forms.CheckBox chkTRV2_ShowSlopeCursors;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button btnTRV4UcHorCur2;
		private System.Windows.Forms.Button btnTRV4UcHorCur1;
		private System.Windows.Forms.Button btnTRV4tcCur2;
		private System.Windows.Forms.Button btnTRV4tcCur1;
		private System.Windows.Forms.TextBox edtTRV4_tc;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox edtTRV4_Uc;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox chkTRV4_ShowHorizontalCursors;
		private System.Windows.Forms.Button btnTRV4SetSlopeCursors;
		private System.Windows.Forms.CheckBox chkTRV4_ShowSlopeCursors;
		private System.Windows.Forms.Button btnTRV4UaHorCur2;
		private System.Windows.Forms.Button btnTRV4UaHorCur1;
		private System.Windows.Forms.Button btnTRV4U1HorCur2;
		private System.Windows.Forms.Button btnTRV4U1HorCur1;
		private System.Windows.Forms.Button btnTRV4UoHorCur2;
		private System.Windows.Forms.Button btnTRV4UoHorCur1;
		private System.Windows.Forms.Button btnTRV4_t3;
		private System.Windows.Forms.Button btnTRV4taCur2;
		private System.Windows.Forms.Button btnTRV4taCur1;
		private System.Windows.Forms.Button btnTRV4toCur2;
		private System.Windows.Forms.Button btnTRV4toCur1;
		private System.Windows.Forms.Button btnTRV4tu1Cur2;
		private System.Windows.Forms.Button btnTRV4tu1Cur1;
		private System.Windows.Forms.TextBox edtTRV4_td;
		private System.Windows.Forms.TextBox edtTRV4_tu1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnCalcTRV4;
		private System.Windows.Forms.TextBox edtTRV4_t3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox edtTRV4_to;
		private System.Windows.Forms.TextBox edtTRV4_U1;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox edtTRV4_ta;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox edtTRV4_Uo;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox edtTRV4_Ua;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnTRV4_t2;
		private System.Windows.Forms.TextBox edtTRV4_t2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnTRV4_t1;
		private System.Windows.Forms.TextBox edtTRV4_t1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.TextBox txtStartFrom;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnGetStartPosition;
		private System.Windows.Forms.Button btnSignalStart;
		private PreparationsControl preparationsControl1;
		private System.Windows.Forms.TabPage tabPage5;
		private Perception.Components.Table TRVTable;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Button btnInfo;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Number of significant digits that SetTextValue passes to
		/// FloatingPoint.ConvertDoubleToString for every output box.
		/// </summary>
		int m_nSignif = 7;
		/// <summary>
		/// The parent sheet is stored before InitializeComponent. The title is set afterwards
		/// because the designer code sets lblTitle.Text to "?".
		/// </summary>
		public TRVPage(STLSheet aParentSheet)
		{
			m_ParentSTLSheet=aParentSheet;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			lblTitle.Text="TRV Transient Recovery Voltage";
		}

		/// <summary>
		/// Registers the display and the results table with the program's component manager.
		/// OnCleaningUp removes the same two objects, so an addition here needs a matching removal
		/// there.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			m_ParentSTLSheet.ProgramInt.ComponentManager.Add(TRVDisplay.pDisplay);
			m_ParentSTLSheet.ProgramInt.ComponentManager.Add(TRVTable);
			// Failures while loading the explanation RTF or reading slope-cursor visibility are
			// swallowed, so the page still finishes initializing. If setting Checked changes its
			// value, this raises chkTRV2_ShowSlopeCursors_CheckedChanged.
			try
			{
				richTextBox1.Rtf = Perception.Sheets.STLVerification.Properties.Resources.TextSheet3;
				chkTRV2_ShowSlopeCursors.Checked = TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible;
			}
			catch(Exception e)
			{
				e.ToString();
			}
		}
		/// <summary>
		/// Undoes the two registrations made in Initialize after the base cleanup has run.
		/// </summary>
		protected override void OnCleaningUp()
		{
			base.OnCleaningUp();

			// Remove components
			m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(TRVDisplay.pDisplay);
			m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(TRVTable);
			
		}

		/// <summary>
		/// Wired to preparationsControl1.OnGenerateFormulas in InitializeComponent. Answering
		/// anything but Yes leaves the formula database untouched. LoadFormulas runs first so that
		/// the Signal formula names the trace that was active when the button was pressed, and
		/// InitTable runs last so that its cells point at formulas that now exist.
		/// </summary>
		private void btnInitFormulas_Click(object sender, System.EventArgs e)
		{
			string cAsk = "Existing formulas will be removed and replaced by new ones\n\r\n\rAre you sure?";
			if (MessageBox.Show(this, cAsk, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;

			LoadFormulas();
			InitDisplay(TRVDisplay, preparationsControl1.ActiveTraceName);
			UpdateSlopeCursorsStatus(); 
			InitTable();
		}
		/// <summary>
		/// Fills rows 1 to 8 (i+1), leaving row 0 unwritten, with placeholder strings that the
		/// table resolves from the formula database. For example, i = 0 gives a Value cell of
		/// "{Formula.TRV2_t3!Value,#.###k}". Every name in this array must match a Name assigned in
		/// LoadFormulas, or the cell has nothing to resolve.
		/// </summary>
		private void InitTable()
		{
			TRVTable.TableRowCount=8;
			TRVTable.TableColumnCount=3;
			string [] FormulaNames = {
										 "TRV2_t3"
										,"TRV2_td"
										,"TRV2_Uc"
										,"TRV4_t1"
										,"TRV4_t2"
										,"TRV4_td"
										,"TRV4_U1"
										,"TRV4_Uc"
			};
			for (int i=0; i < FormulaNames.Length; i++)
			{
				TRVTable.UserTable.Columns[(int)TableColumns.Name].Cells[i+1].OriginalText = "{"+String.Format("Formula.{0}!Name",FormulaNames[i])+"}";
				TRVTable.UserTable.Columns[(int)TableColumns.Value].Cells[i+1].OriginalText = "{"+String.Format("Formula.{0}!Value,#.###k",FormulaNames[i])+"}";
				TRVTable.UserTable.Columns[(int)TableColumns.Units].Cells[i+1].OriginalText = "{"+String.Format("Formula.{0}!Units",FormulaNames[i])+"}";
			}
		}
		/// <summary>
		/// Replaces the entire contents of the singleton FormulaDB, which affects anything else
		/// that reads it. Formulas chain by name: Signal is the trace, T1 is cursor 1's time, T2 is
		/// the STL signal start searched from T1, TStart is T2 minus 0.0005 s, and every
		/// TRV2_/TRV4_ formula takes Signal and TStart. Renaming an entry breaks each expression
		/// that refers to it.
		/// </summary>
		private void LoadFormulas()
		{
			FormulaDB aFormulas = FormulaDB.Instance;

			aFormulas.Formulas.Clear();
			// Clear runs just before this test. The writes below go up to index 26, so the
			// collection must hold at least 27 entries once this step finishes. Index 0 and
			// entries past 26 are not assigned here.
			if (aFormulas.Formulas.Count < 30)
			{
				// add extra formulas
				aFormulas.Formulas.Insert(aFormulas.Formulas.Count,30);
			}

			// Entries with an empty Name and a "#region"/"#endregion" expression delimit groups.
			// Entries with an empty Name and plain text serve as notes, and entries made of single
			// spaces act as spacer rows.
			aFormulas.Formulas[1].Name="";
			aFormulas.Formulas[1].Expression="#region Define the input voltage signal";
			aFormulas.Formulas[1].Units="";
			
			aFormulas.Formulas[2].Name="Signal";
			// The expression is the bare trace name, so Formula.Signal evaluates to that trace.
			aFormulas.Formulas[2].Expression=preparationsControl1.ActiveTraceName;
			aFormulas.Formulas[2].Units="";
			
			aFormulas.Formulas[3].Name="";
			aFormulas.Formulas[3].Expression="#endregion";
			aFormulas.Formulas[3].Units="";

			aFormulas.Formulas[4].Name=" ";
			aFormulas.Formulas[4].Expression=" ";
			aFormulas.Formulas[4].Units=" ";

			aFormulas.Formulas[5].Name="";
			aFormulas.Formulas[5].Expression="#region Get the start of the TRV";
			aFormulas.Formulas[5].Units="";
			
			aFormulas.Formulas[6].Name="";
			aFormulas.Formulas[6].Expression="Use Cursor 1 position to determine start position";
			aFormulas.Formulas[6].Units="";
			
			aFormulas.Formulas[7].Name="T1";
			aFormulas.Formulas[7].Expression="Display.TRVDisplay.Cursor1.XPosition";
			aFormulas.Formulas[7].Units="s";
			
			aFormulas.Formulas[8].Name="";
			aFormulas.Formulas[8].Expression="Get signal start using STL";
			aFormulas.Formulas[8].Units="";
			
			aFormulas.Formulas[9].Name="T2";
			// T1 is the point where the search for the signal start begins, so moving cursor 1
			// changes where T2 is found.
			aFormulas.Formulas[9].Expression="@STLSignalStart(Formula.Signal; 50; Formula.T1)";
			aFormulas.Formulas[9].Units="";
			
			aFormulas.Formulas[10].Name="";
			aFormulas.Formulas[10].Expression="Go back a little bit, the TRV are using another threshold level (=<1%) for finding the signal start";
			aFormulas.Formulas[10].Units="";
			
			aFormulas.Formulas[11].Name="TStart";
			// Example: T2 = 0.0120 s gives TStart = 0.0115 s. Note that btnCalcTRV2_Click steps
			// back 0.0004 s instead.
			aFormulas.Formulas[11].Expression="Formula.T2 - 0.0005";
			aFormulas.Formulas[11].Units="";
			
			aFormulas.Formulas[12].Name="";
			aFormulas.Formulas[12].Expression="#endregion";
			aFormulas.Formulas[12].Units="";
			
			aFormulas.Formulas[13].Name=" ";
			aFormulas.Formulas[13].Expression=" ";
			aFormulas.Formulas[13].Units=" ";
			
			aFormulas.Formulas[14].Name="";
			aFormulas.Formulas[14].Expression="#region Two parameters TRV";
			aFormulas.Formulas[14].Units="";
			
			aFormulas.Formulas[15].Name="TRV2_t3";
			aFormulas.Formulas[15].Expression="@STL2ParamTRV_t3(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[15].Units="";
			
			aFormulas.Formulas[16].Name="TRV2_td";
			aFormulas.Formulas[16].Expression="@STL2ParamTRV_td(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[16].Units="";
			
			aFormulas.Formulas[17].Name="TRV2_Uc";
			aFormulas.Formulas[17].Expression="@STL2ParamTRV_Uc(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[17].Units="";
			
			aFormulas.Formulas[18].Name="";
			aFormulas.Formulas[18].Expression="#endregion";
			aFormulas.Formulas[18].Units="";

			aFormulas.Formulas[19].Name=" ";
			aFormulas.Formulas[19].Expression=" ";
			aFormulas.Formulas[19].Units=" ";
			
			aFormulas.Formulas[20].Name="";
			aFormulas.Formulas[20].Expression="#region Four parameters TRV";
			aFormulas.Formulas[20].Units="";
			
			aFormulas.Formulas[21].Name="TRV4_t1";
			aFormulas.Formulas[21].Expression="@STL4ParamTRV_t1(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[21].Units="";
			
			aFormulas.Formulas[22].Name="TRV4_t2";
			aFormulas.Formulas[22].Expression="@STL4ParamTRV_t2(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[22].Units="";
			
			aFormulas.Formulas[23].Name="TRV4_td";
			aFormulas.Formulas[23].Expression="@STL4ParamTRV_td(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[23].Units="";
			
			aFormulas.Formulas[24].Name="TRV4_U1";
			aFormulas.Formulas[24].Expression="@STL4ParamTRV_U1(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[24].Units="";
			
			aFormulas.Formulas[25].Name="TRV4_Uc";
			aFormulas.Formulas[25].Expression="@STL4ParamTRV_Uc(Formula.Signal; Formula.TStart)";
			aFormulas.Formulas[25].Units="";
			
			aFormulas.Formulas[26].Name="";
			aFormulas.Formulas[26].Expression="#endregion";
			aFormulas.Formulas[26].Units="";

		}
		private double GetFormulaValue(string cFormulaName)
		{
			if (cFormulaName.IndexOf("Formula.") < 0)
				cFormulaName = "Formula." + cFormulaName;

			RecordingInterface.IDataSrc itfDataSrc = GetDataSrc(cFormulaName);
			if (itfDataSrc == null)
				return double.NaN;

			object obj = itfDataSrc.Value;
			double dRet = double.NaN;
			if (obj != null)
			{
				dRet = Convert.ToDouble(obj);
			}
			return dRet;
		}

		/// <summary>
		/// Finds the signal start at or after the typed start time, steps back 0.0004 s, and runs
		/// the two-parameter calculator up to the end of the record. Either calculator failure
		/// clears the outputs, so the cursor buttons then see NaN. The finally block restores the
		/// wait cursor on every return path, including the early ones.
		/// </summary>
		private void btnCalcTRV2_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				RecordingInterface.IDataSrc itfWaveDS = GetDataSrcActiveTrace(TRVDisplay);
				if (itfWaveDS == null)
				{
					MessageBox.Show(this, "Can not find datasource", "TRV");
					return;
				}
				// MinValue and MaxValue leave the search range open at that end. Text that fails
				// to parse (with the current culture) falls back to searching from the very
				// beginning.
				double dStart = double.MinValue;
				double dvVal = 0;
				if (double.TryParse(txtStartFrom.Text, out dvVal))
					dStart = dvVal;
				double dEnd = double.MaxValue;

				// calculate the STLSignalStart
				double dsignalStart = GetSignalStart(itfWaveDS, dStart, dEnd);
				// GetSignalStart has already shown the error, so this returns quietly and keeps
				// the previous outputs.
				if (double.IsNaN(dsignalStart))
					return;

				// Example: a signal start of 0.0120 s gives a calculation start of 0.0116 s.
				dStart = dsignalStart-0.0004;

				Perception.WavCalc.STL.WavSTL2ParamTRV WavSTLCalc = new Perception.WavCalc.STL.WavSTL2ParamTRV(itfWaveDS, dStart,dEnd);
				if (WavSTLCalc.Exec() != Perception.WavCalc.WavCalcResult.Succeeded)
				{
					MessageBox.Show(this, "Can not do a two parameter TRV\n\n" + WavSTLCalc.ErrorCode, "TRV");
					ClearTRV2Outputs();
					return;
				}

				// The ref arguments are in the order Uo, to, Uc, tc, Ua, ta, t3, td, and each
				// lands in the field of the same suffix.
				if (WavSTLCalc.Result(ref m_TRV2_dUo, ref m_TRV2_dto, ref m_TRV2_dUc, ref m_TRV2_dtc, ref m_TRV2_dUa, ref m_TRV2_dta, ref m_TRV2_dt3, ref m_TRV2_dtd) != Perception.WavCalc.WavCalcResult.Succeeded)
				{
					MessageBox.Show(this, "Can not do a two parameter TRV\n\n" + WavSTLCalc.ErrorCode, "TRV");
					ClearTRV2Outputs();
					return;
				}

				ShowTRV2Outputs();

				// Slope cursors are redrawn only when the TRV2 checkbox is ticked, so they follow
				// the new results without a separate click.
				if (chkTRV2_ShowSlopeCursors.Checked)
					TRV2SetSlopeCursors();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Uses the same start-time parsing as btnCalcTRV2_Click, but only moves cursor 1 to the
		/// found signal start and makes it the active cursor. On failure GetSignalStart has already
		/// reported the problem and no cursor moves.
		/// </summary>
		private void btnSignalStart_Click(object sender, System.EventArgs e)
		{
			RecordingInterface.IDataSrc itfWaveDS = GetDataSrcActiveTrace(TRVDisplay);
			if (itfWaveDS == null)
			{
				MessageBox.Show(this, "Can not find datasource", "TRV");
				return;
			}
			double dStart = double.MinValue;
			double dvVal = 0;
			if (double.TryParse(txtStartFrom.Text, out dvVal))
				dStart = dvVal;
			double dEnd = double.MaxValue;

            // calculate the STLSignalStart
			double dsignalStart = GetSignalStart(itfWaveDS, dStart, dEnd);
			if (!double.IsNaN(dsignalStart))
			{
				TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time=dsignalStart;
				TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
			}
		}

		/// <summary>
		/// Runs WavSTLSignalStartEnd over [dStart, dEnd] with the fixed arguments 60.0 and true,
		/// and returns the time from Result. On failure it shows a message and returns NaN, which
		/// is the signal both callers test for.
		/// </summary>
		private double GetSignalStart(RecordingInterface.IDataSrc itfWaveDS, double dStart, double dEnd)
		{
            Perception.WavCalc.STL.WavSTLSignalStartEnd WavSTLCalc = new Perception.WavCalc.STL.WavSTLSignalStartEnd(itfWaveDS, dStart, dEnd, 60.0, true);
			if (WavSTLCalc.Exec() != Perception.WavCalc.WavCalcResult.Succeeded)
			{
				MessageBox.Show(this, "Can not do a two parameter TRV\n\n" + WavSTLCalc.ErrorCode, "TRV");
				return double.NaN;
			}
			double dTime = 0;
			WavSTLCalc.Result(out dTime);
			return dTime;
		}
		/// <summary>
		/// Formats the value in the given units with m_nSignif significant digits.
		/// </summary>
		private void SetTextValue(System.Windows.Forms.TextBox txtBox, double dVal, string cUnits)
		{
			string cVal = FloatingPoint.ConvertDoubleToString(dVal, m_nSignif, cUnits);
			txtBox.Text = cVal;
		}
		private void ShowTRV2Outputs()
		{
			SetTextValue(edtTRV2_t3, m_TRV2_dt3, "s");
			SetTextValue(edtTRV2_ta, m_TRV2_dta, "s");
			SetTextValue(edtTRV2_tc, m_TRV2_dtc, "s");
			SetTextValue(edtTRV2_td, m_TRV2_dtd, "s");
			SetTextValue(edtTRV2_to, m_TRV2_dto, "s");
			SetTextValue(edtTRV2_Ua, m_TRV2_dUa, "V");
			SetTextValue(edtTRV2_Uc, m_TRV2_dUc, "V");
			SetTextValue(edtTRV2_Uo, m_TRV2_dUo, "V");
		}
		/// <summary>
		/// The "-" text marks an empty box for the user. The NaN values are what the cursor
		/// handlers, SetHorizontalCursor and SetSlopeCursor check before acting.
		/// </summary>
		private void ClearTRV2Outputs()
		{
			edtTRV2_t3.Text="-";
			edtTRV2_ta.Text="-";
			edtTRV2_tc.Text="-";
			edtTRV2_td.Text="-";
			edtTRV2_to.Text="-";
			edtTRV2_Ua.Text="-";
			edtTRV2_Uc.Text="-";
			edtTRV2_Uo.Text="-";

			m_TRV2_dt3 = double.NaN;
			m_TRV2_dta = double.NaN;
			m_TRV2_dtc = double.NaN;
			m_TRV2_dtd = double.NaN;
			m_TRV2_dto = double.NaN;
			m_TRV2_dUa = double.NaN;
			m_TRV2_dUc = double.NaN;
			m_TRV2_dUo = double.NaN;
		}
		/// <summary>
		/// Each TRV2 cursor handler refuses a NaN time and otherwise moves cursor 1 or 2 to the
		/// stored absolute time. They all set ActiveIndex to 1, even when cursor 2 is the one
		/// moved.
		/// </summary>
		private void btnTRV2tcCur1_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dtc))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV2_dtc;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV2tcCur2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dtc))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV2_dtc;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV2toCur1_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV2_dto;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV2toCur2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV2_dto;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV2taCur1_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dta))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV2_dta;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV2taCur2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dta))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV2_dta;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}

		/// <summary>
		/// Marks the t3 interval: cursor 1 goes to to and cursor 2 to to + t3. For example, to =
		/// 0.010 and t3 = 0.002 put cursor 2 at 0.012. If t3 is NaN, cursor 1 has already moved
		/// when the message appears.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV2_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV2_dto;
			if (double.IsNaN(m_TRV2_dt3))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV2_dto + m_TRV2_dt3;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		/// <summary>
		/// Converts a voltage into the cursor's 0..1 location within the active trace's range,
		/// where dMax maps to 0 and dMin to 1. Example: with a range of -10..10, a value of 5 gives
		/// (5-10)/(-10-10) = 0.25. Calling this also switches horizontal cursors on, and cursor 1
		/// becomes the active one.
		/// </summary>
		private void SetHorizontalCursor(int	nCursor, double	dVal)
		{
			if (double.IsNaN(dVal))
			{
				MessageBox.Show("Can not set horizontal cursor because related value is not valid.");
				return;
			}
			double dMin,dMax;

			TRVDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.GetRange(out dMin, out dMax);

			double dScaledVal = (dVal-dMax)/(dMin - dMax);
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible=true;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors[nCursor].Location = dScaledVal;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.ActiveIndex=1;
			
		}
		/// <summary>
		/// Extends the segment beyond each end by a quarter of its length along its own direction,
		/// so the drawn cursor is 1.5 times as long as the segment. Example: (0,0) to (3,4) has
		/// slope 4/3 and length 5, giving dCursorInc = 1.25/(5/3) = 0.75 and a Y increment of 1.0,
		/// so the new ends are (-0.75,-1) and (3.75,5). X stays in time, and Y is mapped to 0..1 as
		/// in SetHorizontalCursor.
		/// </summary>
		private void SetSlopeCursor(int nCursor, double X1, double	Y1, double X2, double	Y2)
		{
			if (double.IsNaN(X1) || double.IsNaN(Y1) || double.IsNaN(X2) || double.IsNaN(Y2))
			{
				MessageBox.Show("Can not set slope cursor because related values are not valid.");
				return;
			}
			double dSlope = (Y2-Y1) / (X2-X1);
			double dLength = Math.Sqrt(Math.Pow(X2 - X1,2) + Math.Pow(Y2 - Y1,2));
			
			// length SlopeCursor = 0.5 * dLength (sqrt-formula)
			double dCursorInc = (dLength * 0.25) / Math.Sqrt(1 + Math.Pow(dSlope, 2)); // Pythagoras
			double dYCursorInc = dCursorInc * dSlope;
			X1 -= dCursorInc;
			Y1 -= dYCursorInc;
			X2 += dCursorInc;
			Y2 += dYCursorInc;
			
			double dYMin, dYMax;
			TRVDisplay.pDisplay.TimeDisplay.ActiveTrace.TraceProp.GetRange(out dYMin, out dYMax);
			
			double dCurLoc1 = (Y1-dYMax)/(dYMin - dYMax);
			double dCurLoc2 = (Y2-dYMax)/(dYMin - dYMax);

			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[nCursor].SetLocation(X1, dCurLoc1, X2, dCurLoc2);
		}
		

		/// <summary>
		/// The horizontal-cursor buttons each pair a cursor number with one stored voltage.
		/// Validation and scaling happen in SetHorizontalCursor.
		/// </summary>
		private void btnTRV2UcHorCur1_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(1, m_TRV2_dUc);
		}

		private void btnTRV2UcHorCur2_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(2, m_TRV2_dUc);
		}

		private void btnTRV2UaHorCur1_Click(object sender, System.EventArgs e)
		{		
			SetHorizontalCursor(1, m_TRV2_dUa);
		}

		private void btnTRV2UaHorCur2_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(2, m_TRV2_dUa);
		}

		private void btnTRV2UoHorCur1_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(1, m_TRV2_dUo);
		}

		private void btnTRV2UoHorCur2_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(2, m_TRV2_dUo);
		}
		/// <summary>
		/// Re-entrancy guard shared by every visibility checkbox handler. The Update* helpers set
		/// Checked on the mirrored boxes, which raises their CheckedChanged events, and this flag
		/// makes those nested calls skip the update.
		/// </summary>
		bool m_bCheckBoxBusy=false;
		private void chkTRV2_ShowSlopeCursors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_bCheckBoxBusy)
			{
				try
				{
					m_bCheckBoxBusy=true;
					TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible=chkTRV2_ShowSlopeCursors.Checked;
					UpdateSlopeCursorsStatus();
				}
				finally
				{
					m_bCheckBoxBusy=false;
				}
			}
			// This test sits outside the guard, so it also runs when the event comes from
			// mirroring. A click on the TRV2 box mirrors chkTRV4, whose handler draws the TRV4 set
			// before this line draws the TRV2 set.
			if (TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible)
				TRV2SetSlopeCursors();
		}
		/// <summary>
		/// Copies the display's slope-cursor visibility to both tabs' checkboxes and enables the
		/// set buttons only while the cursors are visible.
		/// </summary>
		private void UpdateSlopeCursorsStatus()
		{
			btnTRV2SetSlopeCursors.Enabled = (TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible);
			chkTRV2_ShowSlopeCursors.Checked=(TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible);
			chkTRV4_ShowSlopeCursors.Checked=(TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible);
			btnTRV4SetSlopeCursors.Enabled = (TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible);
		}

		private void btnTRV2SetSlopeCursors_Click(object sender, System.EventArgs e)
		{
			TRV2SetSlopeCursors();
		}

		/// <summary>
		/// Slope cursor 1 runs from (to, Uo) to (to+t3, Uc), and cursor 3 is the same segment
		/// shifted by td in time. Cursor 2 is hidden. Example: to = 0.010, t3 = 0.002 and td =
		/// 0.0005 give cursor 1 from 0.010 to 0.012 and cursor 3 from 0.0105 to 0.0125.
		/// </summary>
		private void TRV2SetSlopeCursors()
		{
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1].Color = (uint)ColorTranslator.ToOle(Color.FromArgb(255,Color.Lime));
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2].Color = (uint)ColorTranslator.ToOle(Color.FromArgb(255,Color.Aqua));
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3].Color = (uint)ColorTranslator.ToOle(Color.FromArgb(255,Color.Magenta));
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1].Show = true;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2].Show = false;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3].Show = true;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible=true;
			SetSlopeCursor(1, m_TRV2_dto, m_TRV2_dUo,	m_TRV2_dto+m_TRV2_dt3, m_TRV2_dUc);
			SetSlopeCursor(3, m_TRV2_dto+m_TRV2_dtd, m_TRV2_dUo,	m_TRV2_dto+m_TRV2_dt3+m_TRV2_dtd, m_TRV2_dUc);
		}

		/// <summary>
		/// The two horizontal-cursor checkboxes mirror each other through
		/// UpdateHorizontalCheckBoxes under the same guard. They only toggle visibility and do not
		/// reposition any cursor.
		/// </summary>
		private void chkTRV4_ShowHorizontalCursors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_bCheckBoxBusy)
			{
				try
				{
					m_bCheckBoxBusy=true;
					TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible=chkTRV4_ShowHorizontalCursors.Checked;
					UpdateHorizontalCheckBoxes();
				}
				finally
				{
					m_bCheckBoxBusy=false;
				}
			}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_bCheckBoxBusy)
			{
				try
				{
					m_bCheckBoxBusy=true;
					TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible=checkBox1.Checked;
					UpdateHorizontalCheckBoxes();
				}
				finally
				{
					m_bCheckBoxBusy=false;
				}
			}
		}
		private void UpdateHorizontalCheckBoxes()
		{
			checkBox1.Checked=(TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible);
			chkTRV4_ShowHorizontalCursors.Checked=(TRVDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible);
		}

		/// <summary>
		/// Unlike the two-parameter path, this ignores txtStartFrom and does no signal-start
		/// search, so the calculator always gets the whole record. Both failure checks clear the
		/// outputs to NaN.
		/// </summary>
		private void btnCalcTRV4_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				RecordingInterface.IDataSrc itfWaveDS = GetDataSrcActiveTrace(TRVDisplay);
				if (itfWaveDS == null)
				{
					MessageBox.Show(this, "Can not find datasource", "TRV");
					return;
				}
				double dStart = double.MinValue;
				double dEnd = double.MaxValue;

				Perception.WavCalc.STL.WavSTL4ParamTRV WavSTLCalc = new Perception.WavCalc.STL.WavSTL4ParamTRV(itfWaveDS, dStart,dEnd);
				if (WavSTLCalc.Exec() != Perception.WavCalc.WavCalcResult.Succeeded)
				{
					MessageBox.Show(this, "Can not do a four parameter TRV\n\n" + WavSTLCalc.ErrorCode, "TRV");
					ClearTRV4Outputs();
					return;
				}
				if (WavSTLCalc.Result(ref m_TRV4_dU1, ref m_TRV4_dt1, ref m_TRV4_dUc, ref m_TRV4_dt2, ref m_TRV4_dtd) != Perception.WavCalc.WavCalcResult.Succeeded)
				{
					MessageBox.Show(this, "Can not do a four parameter TRV\n\n" + WavSTLCalc.ErrorCode, "TRV");
					ClearTRV4Outputs();
					return;
				}
				// The return value of ExtendedResult is not checked, so whatever it leaves in
				// these fields is shown.
				WavSTLCalc.ExtendedResult(ref m_TRV4_dUo, ref m_TRV4_dto, 
					ref m_TRV4_dUc, ref m_TRV4_dtc, 
					ref m_TRV4_dUa, ref m_TRV4_dta, 
					ref m_TRV4_dt3);
				// Example: to = 0.010 and t1 = 0.001 give tu1 = 0.011.
				m_TRV4_dtu1 = m_TRV4_dto + m_TRV4_dt1;

				ShowTRV4Outputs();

				if (chkTRV4_ShowSlopeCursors.Checked)
					TRV4SetSlopeCursors();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		private void ShowTRV4Outputs()
		{
			SetTextValue(edtTRV4_t1, m_TRV4_dt1, "s");
			SetTextValue(edtTRV4_t2, m_TRV4_dt2, "s");
			SetTextValue(edtTRV4_t3, m_TRV4_dt3, "s");
			SetTextValue(edtTRV4_ta, m_TRV4_dta, "s");
			SetTextValue(edtTRV4_tc, m_TRV4_dtc, "s");
			SetTextValue(edtTRV4_td, m_TRV4_dtd, "s");
			SetTextValue(edtTRV4_to, m_TRV4_dto, "s");
			SetTextValue(edtTRV4_Ua, m_TRV4_dUa, "V");
			SetTextValue(edtTRV4_Uc, m_TRV4_dUc, "V");
			SetTextValue(edtTRV4_Uo, m_TRV4_dUo, "V");
			SetTextValue(edtTRV4_U1, m_TRV4_dU1, "V");
			SetTextValue(edtTRV4_tu1, m_TRV4_dtu1, "s");

		}
		/// <summary>
		/// Resets all twelve four-parameter boxes and fields, including the derived tu1.
		/// </summary>
		private void ClearTRV4Outputs()
		{
			edtTRV4_t1.Text="-";
			edtTRV4_t2.Text="-";
			edtTRV4_t3.Text="-";
			edtTRV4_ta.Text="-";
			edtTRV4_tc.Text="-";
			edtTRV4_td.Text="-";
			edtTRV4_to.Text="-";
			edtTRV4_Ua.Text="-";
			edtTRV4_Uc.Text="-";
			edtTRV4_Uo.Text="-";
			edtTRV4_U1.Text="-";
			edtTRV4_tu1.Text="-";

			m_TRV4_dt1 = double.NaN;
			m_TRV4_dt2 = double.NaN;
			m_TRV4_dt3 = double.NaN;
			m_TRV4_dta = double.NaN;
			m_TRV4_dtc = double.NaN;
			m_TRV4_dtd = double.NaN;
			m_TRV4_dto = double.NaN;
			m_TRV4_dUa = double.NaN;
			m_TRV4_dUc = double.NaN;
			m_TRV4_dUo = double.NaN;
			m_TRV4_dU1 = double.NaN;
			m_TRV4_dtu1 = double.NaN;
		}
	
	
		/// <summary>
		/// The TRV4 interval buttons place cursor 1 at to and cursor 2 at to + interval, like
		/// button2, but leave ActiveIndex unchanged.
		/// </summary>
		private void btnTRV4_t3_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dto;
			if (double.IsNaN(m_TRV4_dt3))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dto + m_TRV4_dt3;
		}

		private void btnTRV4_t1_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dto;
			if (double.IsNaN(m_TRV4_dt1))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dto + m_TRV4_dt1;
		}
		private void btnTRV4_t2_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dto;
			if (double.IsNaN(m_TRV4_dt2))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dto + m_TRV4_dt2;
		}
		/// <summary>
		/// The TRV4 single-cursor buttons behave like their TRV2 counterparts but read the m_TRV4_*
		/// fields.
		/// </summary>
		private void btnTRV4toCur1_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dto;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV4toCur2_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dto))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dto;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV4taCur1_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dta))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dta;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV4taCur2_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dta))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dta;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV4tu1Cur1_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dtu1))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dtu1;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV4tu1Cur2_Click(object sender, EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dtu1))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dtu1;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}
		private void btnTRV4tcCur1_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dtc))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time = m_TRV4_dtc;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}

		private void btnTRV4tcCur2_Click(object sender, System.EventArgs e)
		{
			if (double.IsNaN(m_TRV4_dtc))
			{
				MessageBox.Show("Can not set cursor because related time is not a valid value.");
				return;
			}
			TRVDisplay.pDisplay.TimeDisplay.Cursors[2].time = m_TRV4_dtc;
			TRVDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex=1;
		}

		private void btnTRV4UoHorCur1_Click(object sender, System.EventArgs e)
		{		
			SetHorizontalCursor(1, m_TRV4_dUo);
		}
		private void btnTRV4UoHorCur2_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(2, m_TRV4_dUo);
		}
		private void btnTRV4UaHorCur1_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(1, m_TRV4_dUa);
		}
		private void btnTRV4UaHorCur2_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(2, m_TRV4_dUa);
		}

		private void btnTRV4U1HorCur1_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(1, m_TRV4_dU1);
		}
		private void btnTRV4U1HorCur2_Click(object sender, System.EventArgs e)
		{
			SetHorizontalCursor(2, m_TRV4_dU1);
		}
		private void btnTRV4UcHorCur1_Click(object sender, System.EventArgs e)
		{		
			SetHorizontalCursor(1, m_TRV4_dUc);
		}
		private void btnTRV4UcHorCur2_Click(object sender, System.EventArgs e)
		{		
			SetHorizontalCursor(2, m_TRV4_dUc);
		}


		/// <summary>
		/// Mirrors the TRV2 handler, but the redraw depends on this box's own Checked value rather
		/// than on the display's visibility.
		/// </summary>
		private void chkTRV4_ShowSlopeCursors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_bCheckBoxBusy)
			{
				try
				{
					m_bCheckBoxBusy=true;
					TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible=chkTRV4_ShowSlopeCursors.Checked;
					UpdateSlopeCursorsStatus();
				}
				finally
				{
					m_bCheckBoxBusy=false;
				}
			}
			if (chkTRV4_ShowSlopeCursors.Checked)
				TRV4SetSlopeCursors();
		}

		private void btnTRV4SetSlopeCursors_Click(object sender, System.EventArgs e)
		{
			TRV4SetSlopeCursors();
		}

		/// <summary>
		/// Draws three segments: cursor 1 from (to, Uo) to (to+t1, U1), cursor 2 from (tu1, U1) to
		/// (to+t2, Uc), and cursor 3, which is cursor 1 shifted by td. Because tu1 = to + t1,
		/// cursor 2 starts where cursor 1 ends. All three are shown.
		/// </summary>
		private void TRV4SetSlopeCursors()
		{
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1].Show = true;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[1].Color = (uint)ColorTranslator.ToOle(Color.FromArgb(255,Color.Lime));
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2].Color = (uint)ColorTranslator.ToOle(Color.FromArgb(255,Color.Aqua));
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3].Color = (uint)ColorTranslator.ToOle(Color.FromArgb(255,Color.Magenta));
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[2].Show = true;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors[3].Show = true;
			TRVDisplay.pDisplay.TimeDisplay.CtlLayout.SlopeCursors.Visible=true;
			SetSlopeCursor(1, m_TRV4_dto, m_TRV4_dUo,	m_TRV4_dto+m_TRV4_dt1, m_TRV4_dU1);
			SetSlopeCursor(2, m_TRV4_dtu1, m_TRV4_dU1,	m_TRV4_dto+m_TRV4_dt2, m_TRV4_dUc);
			SetSlopeCursor(3, m_TRV4_dto+m_TRV4_dtd, m_TRV4_dUo, m_TRV4_dto+m_TRV4_dt1+m_TRV4_dtd, m_TRV4_dU1);
		}

		/// <summary>
		/// When the page becomes selected, its display becomes the sheet's active display.
		/// </summary>
		protected override void SetSelected(bool bSelected)
		{
			base.SetSelected(bSelected);
			if (bSelected)
			{
				m_ParentSTLSheet.SetActiveDisplay(this.TRVDisplay.pDisplay);
			}
		}

		/// <summary>
		/// Copies cursor 1's time into the start box. ToString and the later double.TryParse both
		/// use the current culture, so the text parses back to the same value.
		/// </summary>
		private void btnGetStartPosition_Click(object sender, EventArgs e)
		{
			txtStartFrom.Text = TRVDisplay.pDisplay.TimeDisplay.Cursors[1].time.ToString();
		}

		/// <summary>
		/// Shows the two-parameter calculator's RTF help in a modal dialog. Any exception is
		/// swallowed.
		/// </summary>
		private void btnInfo_Click(object sender, EventArgs e)
		{
			InfoRTFForm info = new InfoRTFForm();
			try
			{
				info.RTF = Properties.Resources.WavSTL2ParamTRV;
				info.Text = "Info Calculators WavSTL2ParamTRV";
				info.ShowDialog(this);
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
		}

		/// <summary>
		/// Double-clicking the title hides the whole title panel.
		/// </summary>
		private void lblTitle_DoubleClick(object sender, EventArgs e)
		{
			pnlTitle.Visible = false;
		}

		/// <summary>
		/// Disposes the designer's component container, which owns the image lists and tooltip,
		/// then lets the base class dispose the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout that also wires every event handler, including
		/// preparationsControl1.OnGenerateFormulas to btnInitFormulas_Click. Panel1 of
		/// splitContainer2 is collapsed, so the display and title fill the top half.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TRVPage));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.TRVDisplay = new PerceptionDisplay();
			this.pnlTitle = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tabControlTDG = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.tabPageTDGInit = new System.Windows.Forms.TabPage();
			this.preparationsControl1 = new PreparationsControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label24 = new System.Windows.Forms.Label();
			this.btnInfo = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.btnSignalStart = new System.Windows.Forms.Button();
			this.btnGetStartPosition = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.txtStartFrom = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.chkTRV2_ShowSlopeCursors = new System.Windows.Forms.CheckBox();
			this.btnTRV2SetSlopeCursors = new System.Windows.Forms.Button();
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.btnTRV2UaHorCur2 = new System.Windows.Forms.Button();
			this.imageList4 = new System.Windows.Forms.ImageList(this.components);
			this.btnTRV2UaHorCur1 = new System.Windows.Forms.Button();
			this.btnTRV2UcHorCur2 = new System.Windows.Forms.Button();
			this.btnTRV2UcHorCur1 = new System.Windows.Forms.Button();
			this.btnTRV2UoHorCur2 = new System.Windows.Forms.Button();
			this.btnTRV2UoHorCur1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.btnTRV2taCur2 = new System.Windows.Forms.Button();
			this.btnTRV2taCur1 = new System.Windows.Forms.Button();
			this.btnTRV2toCur2 = new System.Windows.Forms.Button();
			this.btnTRV2toCur1 = new System.Windows.Forms.Button();
			this.btnTRV2tcCur2 = new System.Windows.Forms.Button();
			this.btnTRV2tcCur1 = new System.Windows.Forms.Button();
			this.edtTRV2_td = new System.Windows.Forms.TextBox();
			this.edtTRV2_tc = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnCalcTRV2 = new System.Windows.Forms.Button();
			this.edtTRV2_t3 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.edtTRV2_to = new System.Windows.Forms.TextBox();
			this.edtTRV2_Uc = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.edtTRV2_ta = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.edtTRV2_Uo = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.edtTRV2_Ua = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.chkTRV4_ShowSlopeCursors = new System.Windows.Forms.CheckBox();
			this.btnTRV4SetSlopeCursors = new System.Windows.Forms.Button();
			this.btnTRV4_t2 = new System.Windows.Forms.Button();
			this.edtTRV4_t2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnTRV4_t1 = new System.Windows.Forms.Button();
			this.edtTRV4_t1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnTRV4UcHorCur2 = new System.Windows.Forms.Button();
			this.btnTRV4UcHorCur1 = new System.Windows.Forms.Button();
			this.btnTRV4tcCur2 = new System.Windows.Forms.Button();
			this.btnTRV4tcCur1 = new System.Windows.Forms.Button();
			this.edtTRV4_tc = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.edtTRV4_Uc = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.chkTRV4_ShowHorizontalCursors = new System.Windows.Forms.CheckBox();
			this.btnTRV4UaHorCur2 = new System.Windows.Forms.Button();
			this.btnTRV4UaHorCur1 = new System.Windows.Forms.Button();
			this.btnTRV4U1HorCur2 = new System.Windows.Forms.Button();
			this.btnTRV4U1HorCur1 = new System.Windows.Forms.Button();
			this.btnTRV4UoHorCur2 = new System.Windows.Forms.Button();
			this.btnTRV4UoHorCur1 = new System.Windows.Forms.Button();
			this.btnTRV4_t3 = new System.Windows.Forms.Button();
			this.btnTRV4taCur2 = new System.Windows.Forms.Button();
			this.btnTRV4taCur1 = new System.Windows.Forms.Button();
			this.btnTRV4toCur2 = new System.Windows.Forms.Button();
			this.btnTRV4toCur1 = new System.Windows.Forms.Button();
			this.btnTRV4tu1Cur2 = new System.Windows.Forms.Button();
			this.btnTRV4tu1Cur1 = new System.Windows.Forms.Button();
			this.edtTRV4_td = new System.Windows.Forms.TextBox();
			this.edtTRV4_tu1 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnCalcTRV4 = new System.Windows.Forms.Button();
			this.edtTRV4_t3 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.edtTRV4_to = new System.Windows.Forms.TextBox();
			this.edtTRV4_U1 = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.edtTRV4_ta = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.edtTRV4_Uo = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.edtTRV4_Ua = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.TRVTable = new Perception.Components.Table();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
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
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.tabControlTDG);
			this.splitContainer1.Size = new System.Drawing.Size(1217, 825);
			this.splitContainer1.SplitterDistance = 460;
			this.splitContainer1.TabIndex = 2;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel1Collapsed = true;
			this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel2.Controls.Add(this.panel2);
			this.splitContainer2.Panel2.Controls.Add(this.pnlTitle);
			this.splitContainer2.Size = new System.Drawing.Size(1217, 460);
			this.splitContainer2.SplitterDistance = 173;
			this.splitContainer2.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.TRVDisplay);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 53);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1217, 407);
			this.panel2.TabIndex = 3;
			// 
			// TRVDisplay
			// 
			this.TRVDisplay.AcquisitionView = TimeView.AcquisitionView.avReview;
			this.TRVDisplay.CursorWindowShowing = false;
			this.TRVDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TRVDisplay.Location = new System.Drawing.Point(0, 0);
			this.TRVDisplay.Name = "TRVDisplay";
			this.TRVDisplay.Restrictions = default(Perception.RestrictionsType);
			this.TRVDisplay.ReviewType = default(TimeView.ReviewModeType);
			this.TRVDisplay.SingleView = false;
			this.TRVDisplay.Size = new System.Drawing.Size(1217, 407);
			this.TRVDisplay.TabIndex = 0;
			this.TRVDisplay.UserName = "TRVDisplay";
			// 
			// pnlTitle
			// 
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTitle.Location = new System.Drawing.Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new System.Drawing.Size(1217, 53);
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
			this.lblTitle.Size = new System.Drawing.Size(1206, 36);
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
			this.tabControlTDG.Size = new System.Drawing.Size(1217, 361);
			this.tabControlTDG.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.AutoScroll = true;
			this.tabPage1.Controls.Add(this.richTextBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(1209, 335);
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
			this.richTextBox1.Size = new System.Drawing.Size(1203, 329);
			this.richTextBox1.TabIndex = 24;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			// 
			// tabPageTDGInit
			// 
			this.tabPageTDGInit.AutoScroll = true;
			this.tabPageTDGInit.Controls.Add(this.preparationsControl1);
			this.tabPageTDGInit.Location = new System.Drawing.Point(4, 22);
			this.tabPageTDGInit.Name = "tabPageTDGInit";
			this.tabPageTDGInit.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTDGInit.Size = new System.Drawing.Size(1209, 335);
			this.tabPageTDGInit.TabIndex = 0;
			this.tabPageTDGInit.Text = "Preparations";
			this.tabPageTDGInit.UseVisualStyleBackColor = true;
			// 
			// preparationsControl1
			// 
			this.preparationsControl1.ActiveTraceName = "";
			this.preparationsControl1.Display = this.TRVDisplay;
			this.preparationsControl1.LastUsedSetting = "LastUsedTRVFile";
			this.preparationsControl1.Location = new System.Drawing.Point(6, 6);
			this.preparationsControl1.Name = "preparationsControl1";
			this.preparationsControl1.SignalName = "TRV";
			this.preparationsControl1.Size = new System.Drawing.Size(700, 236);
			this.preparationsControl1.TabIndex = 10;
			this.preparationsControl1.OnGenerateFormulas += new System.EventHandler(this.btnInitFormulas_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.AutoScroll = true;
			this.tabPage2.Controls.Add(this.tabControl1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(1209, 335);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "Output";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new System.Drawing.Point(6, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1195, 320);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label24);
			this.tabPage3.Controls.Add(this.btnInfo);
			this.tabPage3.Controls.Add(this.groupBox1);
			this.tabPage3.Controls.Add(this.pictureBox1);
			this.tabPage3.Controls.Add(this.chkTRV2_ShowSlopeCursors);
			this.tabPage3.Controls.Add(this.btnTRV2SetSlopeCursors);
			this.tabPage3.Controls.Add(this.checkBox1);
			this.tabPage3.Controls.Add(this.btnTRV2UaHorCur2);
			this.tabPage3.Controls.Add(this.btnTRV2UaHorCur1);
			this.tabPage3.Controls.Add(this.btnTRV2UcHorCur2);
			this.tabPage3.Controls.Add(this.btnTRV2UcHorCur1);
			this.tabPage3.Controls.Add(this.btnTRV2UoHorCur2);
			this.tabPage3.Controls.Add(this.btnTRV2UoHorCur1);
			this.tabPage3.Controls.Add(this.button2);
			this.tabPage3.Controls.Add(this.btnTRV2taCur2);
			this.tabPage3.Controls.Add(this.btnTRV2taCur1);
			this.tabPage3.Controls.Add(this.btnTRV2toCur2);
			this.tabPage3.Controls.Add(this.btnTRV2toCur1);
			this.tabPage3.Controls.Add(this.btnTRV2tcCur2);
			this.tabPage3.Controls.Add(this.btnTRV2tcCur1);
			this.tabPage3.Controls.Add(this.edtTRV2_td);
			this.tabPage3.Controls.Add(this.edtTRV2_tc);
			this.tabPage3.Controls.Add(this.label6);
			this.tabPage3.Controls.Add(this.btnCalcTRV2);
			this.tabPage3.Controls.Add(this.edtTRV2_t3);
			this.tabPage3.Controls.Add(this.label7);
			this.tabPage3.Controls.Add(this.label5);
			this.tabPage3.Controls.Add(this.edtTRV2_to);
			this.tabPage3.Controls.Add(this.edtTRV2_Uc);
			this.tabPage3.Controls.Add(this.label4);
			this.tabPage3.Controls.Add(this.edtTRV2_ta);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.edtTRV2_Uo);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.label11);
			this.tabPage3.Controls.Add(this.edtTRV2_Ua);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(1187, 294);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Two Parameters TRV";
			this.tabPage3.ToolTipText = "Set Slope Cursors";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(6, 3);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(496, 13);
			this.label24.TabIndex = 40;
			this.label24.Text = "No formulas are used for those calculations, only internal STL calculators are used via ZENLELIX programming ";
			// 
			// btnInfo
			// 
			this.btnInfo.Location = new System.Drawing.Point(696, 260);
			this.btnInfo.Name = "btnInfo";
			this.btnInfo.Size = new System.Drawing.Size(75, 23);
			this.btnInfo.TabIndex = 39;
			this.btnInfo.Text = "&Info";
			this.btnInfo.UseVisualStyleBackColor = true;
			this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.btnSignalStart);
			this.groupBox1.Controls.Add(this.btnGetStartPosition);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtStartFrom);
			this.groupBox1.Location = new System.Drawing.Point(216, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(361, 257);
			this.groupBox1.TabIndex = 38;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calculation start position";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(4, 132);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(351, 93);
			this.label16.TabIndex = 38;
			this.label16.Text = resources.GetString("label16.Text");
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(6, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(349, 60);
			this.label14.TabIndex = 37;
			this.label14.Text = resources.GetString("label14.Text");
			// 
			// btnSignalStart
			// 
			this.btnSignalStart.Location = new System.Drawing.Point(98, 228);
			this.btnSignalStart.Name = "btnSignalStart";
			this.btnSignalStart.Size = new System.Drawing.Size(152, 23);
			this.btnSignalStart.TabIndex = 36;
			this.btnSignalStart.Text = "Show signal start position";
			this.toolTip1.SetToolTip(this.btnSignalStart, "Execute the calculations");
			this.btnSignalStart.UseVisualStyleBackColor = true;
			this.btnSignalStart.Click += new System.EventHandler(this.btnSignalStart_Click);
			// 
			// btnGetStartPosition
			// 
			this.btnGetStartPosition.BackColor = System.Drawing.Color.Transparent;
			this.btnGetStartPosition.ImageIndex = 1;
			this.btnGetStartPosition.ImageList = this.imageList1;
			this.btnGetStartPosition.Location = new System.Drawing.Point(256, 79);
			this.btnGetStartPosition.Name = "btnGetStartPosition";
			this.btnGetStartPosition.Size = new System.Drawing.Size(18, 43);
			this.btnGetStartPosition.TabIndex = 35;
			this.btnGetStartPosition.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnGetStartPosition, "Set Cursor 1 at 'to'");
			this.btnGetStartPosition.UseVisualStyleBackColor = false;
			this.btnGetStartPosition.Click += new System.EventHandler(this.btnGetStartPosition_Click);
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
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 94);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(114, 13);
			this.label3.TabIndex = 33;
			this.label3.Text = "Start calculations from:";
			// 
			// txtStartFrom
			// 
			this.txtStartFrom.Location = new System.Drawing.Point(126, 91);
			this.txtStartFrom.Name = "txtStartFrom";
			this.txtStartFrom.Size = new System.Drawing.Size(124, 20);
			this.txtStartFrom.TabIndex = 34;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox1.Image = global::Perception.Sheets.STLVerification.Properties.Resources.TRV2Param;
			this.pictureBox1.Location = new System.Drawing.Point(784, 34);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(365, 223);
			this.pictureBox1.TabIndex = 29;
			this.pictureBox1.TabStop = false;
			// 
			// chkTRV2_ShowSlopeCursors
			// 
			this.chkTRV2_ShowSlopeCursors.Location = new System.Drawing.Point(612, 42);
			this.chkTRV2_ShowSlopeCursors.Name = "chkTRV2_ShowSlopeCursors";
			this.chkTRV2_ShowSlopeCursors.Size = new System.Drawing.Size(123, 16);
			this.chkTRV2_ShowSlopeCursors.TabIndex = 29;
			this.chkTRV2_ShowSlopeCursors.Text = "Show Slope Cursors";
			this.chkTRV2_ShowSlopeCursors.UseVisualStyleBackColor = true;
			this.chkTRV2_ShowSlopeCursors.CheckedChanged += new System.EventHandler(this.chkTRV2_ShowSlopeCursors_CheckedChanged);
			// 
			// btnTRV2SetSlopeCursors
			// 
			this.btnTRV2SetSlopeCursors.ImageIndex = 0;
			this.btnTRV2SetSlopeCursors.ImageList = this.imageList3;
			this.btnTRV2SetSlopeCursors.Location = new System.Drawing.Point(741, 38);
			this.btnTRV2SetSlopeCursors.Name = "btnTRV2SetSlopeCursors";
			this.btnTRV2SetSlopeCursors.Size = new System.Drawing.Size(30, 23);
			this.btnTRV2SetSlopeCursors.TabIndex = 32;
			this.btnTRV2SetSlopeCursors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnTRV2SetSlopeCursors, "Set Slope Cursors");
			this.btnTRV2SetSlopeCursors.UseVisualStyleBackColor = true;
			this.btnTRV2SetSlopeCursors.Click += new System.EventHandler(this.btnTRV2SetSlopeCursors_Click);
			// 
			// imageList3
			// 
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			this.imageList3.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList3.Images.SetKeyName(0, "SlopeRed.PNG");
			this.imageList3.Images.SetKeyName(1, "SlopeBlue.PNG");
			this.imageList3.Images.SetKeyName(2, "SlopeGreen.PNG");
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(612, 64);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(121, 16);
			this.checkBox1.TabIndex = 30;
			this.checkBox1.Text = "Horizontal Cursors";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// btnTRV2UaHorCur2
			// 
			this.btnTRV2UaHorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2UaHorCur2.ImageIndex = 1;
			this.btnTRV2UaHorCur2.ImageList = this.imageList4;
			this.btnTRV2UaHorCur2.Location = new System.Drawing.Point(158, 115);
			this.btnTRV2UaHorCur2.Name = "btnTRV2UaHorCur2";
			this.btnTRV2UaHorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV2UaHorCur2.TabIndex = 15;
			this.btnTRV2UaHorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2UaHorCur2, "Set 2nd horizontal Cursor at 'Ua'");
			this.btnTRV2UaHorCur2.UseVisualStyleBackColor = false;
			this.btnTRV2UaHorCur2.Click += new System.EventHandler(this.btnTRV2UaHorCur2_Click);
			// 
			// imageList4
			// 
			this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
			this.imageList4.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList4.Images.SetKeyName(0, "HorCursor1.PNG");
			this.imageList4.Images.SetKeyName(1, "HorCursor2.PNG");
			// 
			// btnTRV2UaHorCur1
			// 
			this.btnTRV2UaHorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2UaHorCur1.ImageIndex = 0;
			this.btnTRV2UaHorCur1.ImageList = this.imageList4;
			this.btnTRV2UaHorCur1.Location = new System.Drawing.Point(158, 91);
			this.btnTRV2UaHorCur1.Name = "btnTRV2UaHorCur1";
			this.btnTRV2UaHorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV2UaHorCur1.TabIndex = 14;
			this.btnTRV2UaHorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2UaHorCur1, "Set 1st horizontal Cursor at 'Ua'");
			this.btnTRV2UaHorCur1.UseVisualStyleBackColor = false;
			this.btnTRV2UaHorCur1.Click += new System.EventHandler(this.btnTRV2UaHorCur1_Click);
			// 
			// btnTRV2UcHorCur2
			// 
			this.btnTRV2UcHorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2UcHorCur2.ImageIndex = 1;
			this.btnTRV2UcHorCur2.ImageList = this.imageList4;
			this.btnTRV2UcHorCur2.Location = new System.Drawing.Point(157, 173);
			this.btnTRV2UcHorCur2.Name = "btnTRV2UcHorCur2";
			this.btnTRV2UcHorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV2UcHorCur2.TabIndex = 23;
			this.btnTRV2UcHorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2UcHorCur2, "Set 2nd horizontal Cursor at 'Uc'");
			this.btnTRV2UcHorCur2.UseVisualStyleBackColor = false;
			this.btnTRV2UcHorCur2.Click += new System.EventHandler(this.btnTRV2UcHorCur2_Click);
			// 
			// btnTRV2UcHorCur1
			// 
			this.btnTRV2UcHorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2UcHorCur1.ImageIndex = 0;
			this.btnTRV2UcHorCur1.ImageList = this.imageList4;
			this.btnTRV2UcHorCur1.Location = new System.Drawing.Point(157, 149);
			this.btnTRV2UcHorCur1.Name = "btnTRV2UcHorCur1";
			this.btnTRV2UcHorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV2UcHorCur1.TabIndex = 22;
			this.btnTRV2UcHorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2UcHorCur1, "Set 1st horizontal Cursor at 'Uc'");
			this.btnTRV2UcHorCur1.UseVisualStyleBackColor = false;
			this.btnTRV2UcHorCur1.Click += new System.EventHandler(this.btnTRV2UcHorCur1_Click);
			// 
			// btnTRV2UoHorCur2
			// 
			this.btnTRV2UoHorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2UoHorCur2.ImageIndex = 1;
			this.btnTRV2UoHorCur2.ImageList = this.imageList4;
			this.btnTRV2UoHorCur2.Location = new System.Drawing.Point(157, 57);
			this.btnTRV2UoHorCur2.Name = "btnTRV2UoHorCur2";
			this.btnTRV2UoHorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV2UoHorCur2.TabIndex = 7;
			this.btnTRV2UoHorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2UoHorCur2, "Set 2nd horizontal Cursor at 'Uo'");
			this.btnTRV2UoHorCur2.UseVisualStyleBackColor = false;
			this.btnTRV2UoHorCur2.Click += new System.EventHandler(this.btnTRV2UoHorCur2_Click);
			// 
			// btnTRV2UoHorCur1
			// 
			this.btnTRV2UoHorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2UoHorCur1.ImageIndex = 0;
			this.btnTRV2UoHorCur1.ImageList = this.imageList4;
			this.btnTRV2UoHorCur1.Location = new System.Drawing.Point(157, 33);
			this.btnTRV2UoHorCur1.Name = "btnTRV2UoHorCur1";
			this.btnTRV2UoHorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV2UoHorCur1.TabIndex = 6;
			this.btnTRV2UoHorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2UoHorCur1, "Set 1st horizontal Cursor at 'Uo'");
			this.btnTRV2UoHorCur1.UseVisualStyleBackColor = false;
			this.btnTRV2UoHorCur1.Click += new System.EventHandler(this.btnTRV2UoHorCur1_Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.Transparent;
			this.button2.ImageIndex = 0;
			this.button2.ImageList = this.imageList2;
			this.button2.Location = new System.Drawing.Point(118, 210);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(33, 35);
			this.button2.TabIndex = 26;
			this.button2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.button2, "Show time interval t3");
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList2.Images.SetKeyName(0, "Cursor1_2b.PNG");
			this.imageList2.Images.SetKeyName(1, "Cursor1_2t2.PNG");
			this.imageList2.Images.SetKeyName(2, "Cursor1_2t1.PNG");
			// 
			// btnTRV2taCur2
			// 
			this.btnTRV2taCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2taCur2.ImageIndex = 0;
			this.btnTRV2taCur2.ImageList = this.imageList1;
			this.btnTRV2taCur2.Location = new System.Drawing.Point(138, 90);
			this.btnTRV2taCur2.Name = "btnTRV2taCur2";
			this.btnTRV2taCur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV2taCur2.TabIndex = 13;
			this.btnTRV2taCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2taCur2, "Set Cursor 2 at 'ta'");
			this.btnTRV2taCur2.UseVisualStyleBackColor = false;
			this.btnTRV2taCur2.Click += new System.EventHandler(this.btnTRV2taCur2_Click);
			// 
			// btnTRV2taCur1
			// 
			this.btnTRV2taCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2taCur1.ImageIndex = 1;
			this.btnTRV2taCur1.ImageList = this.imageList1;
			this.btnTRV2taCur1.Location = new System.Drawing.Point(118, 90);
			this.btnTRV2taCur1.Name = "btnTRV2taCur1";
			this.btnTRV2taCur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV2taCur1.TabIndex = 12;
			this.btnTRV2taCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2taCur1, "Set Cursor 1 at 'ta'");
			this.btnTRV2taCur1.UseVisualStyleBackColor = false;
			this.btnTRV2taCur1.Click += new System.EventHandler(this.btnTRV2taCur1_Click);
			// 
			// btnTRV2toCur2
			// 
			this.btnTRV2toCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2toCur2.ImageIndex = 0;
			this.btnTRV2toCur2.ImageList = this.imageList1;
			this.btnTRV2toCur2.Location = new System.Drawing.Point(137, 32);
			this.btnTRV2toCur2.Name = "btnTRV2toCur2";
			this.btnTRV2toCur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV2toCur2.TabIndex = 5;
			this.btnTRV2toCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2toCur2, "Set Cursor 2 at 'to'");
			this.btnTRV2toCur2.UseVisualStyleBackColor = false;
			this.btnTRV2toCur2.Click += new System.EventHandler(this.btnTRV2toCur2_Click);
			// 
			// btnTRV2toCur1
			// 
			this.btnTRV2toCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2toCur1.ImageIndex = 1;
			this.btnTRV2toCur1.ImageList = this.imageList1;
			this.btnTRV2toCur1.Location = new System.Drawing.Point(118, 32);
			this.btnTRV2toCur1.Name = "btnTRV2toCur1";
			this.btnTRV2toCur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV2toCur1.TabIndex = 4;
			this.btnTRV2toCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2toCur1, "Set Cursor 1 at 'to'");
			this.btnTRV2toCur1.UseVisualStyleBackColor = false;
			this.btnTRV2toCur1.Click += new System.EventHandler(this.btnTRV2toCur1_Click);
			// 
			// btnTRV2tcCur2
			// 
			this.btnTRV2tcCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2tcCur2.ImageIndex = 0;
			this.btnTRV2tcCur2.ImageList = this.imageList1;
			this.btnTRV2tcCur2.Location = new System.Drawing.Point(137, 149);
			this.btnTRV2tcCur2.Name = "btnTRV2tcCur2";
			this.btnTRV2tcCur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV2tcCur2.TabIndex = 21;
			this.btnTRV2tcCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2tcCur2, "Set Cursor 2 at 'tc'");
			this.btnTRV2tcCur2.UseVisualStyleBackColor = false;
			this.btnTRV2tcCur2.Click += new System.EventHandler(this.btnTRV2tcCur2_Click);
			// 
			// btnTRV2tcCur1
			// 
			this.btnTRV2tcCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV2tcCur1.ImageIndex = 1;
			this.btnTRV2tcCur1.ImageList = this.imageList1;
			this.btnTRV2tcCur1.Location = new System.Drawing.Point(118, 149);
			this.btnTRV2tcCur1.Name = "btnTRV2tcCur1";
			this.btnTRV2tcCur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV2tcCur1.TabIndex = 20;
			this.btnTRV2tcCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV2tcCur1, "Set Cursor 1 at 'tc'");
			this.btnTRV2tcCur1.UseVisualStyleBackColor = false;
			this.btnTRV2tcCur1.Click += new System.EventHandler(this.btnTRV2tcCur1_Click);
			// 
			// edtTRV2_td
			// 
			this.edtTRV2_td.Location = new System.Drawing.Point(32, 248);
			this.edtTRV2_td.Name = "edtTRV2_td";
			this.edtTRV2_td.ReadOnly = true;
			this.edtTRV2_td.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_td.TabIndex = 28;
			// 
			// edtTRV2_tc
			// 
			this.edtTRV2_tc.Location = new System.Drawing.Point(32, 175);
			this.edtTRV2_tc.Name = "edtTRV2_tc";
			this.edtTRV2_tc.ReadOnly = true;
			this.edtTRV2_tc.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_tc.TabIndex = 19;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(5, 250);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 17);
			this.label6.TabIndex = 22;
			this.label6.Text = "td:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCalcTRV2
			// 
			this.btnCalcTRV2.Location = new System.Drawing.Point(593, 260);
			this.btnCalcTRV2.Name = "btnCalcTRV2";
			this.btnCalcTRV2.Size = new System.Drawing.Size(88, 23);
			this.btnCalcTRV2.TabIndex = 31;
			this.btnCalcTRV2.Text = "Calculate";
			this.toolTip1.SetToolTip(this.btnCalcTRV2, "Execute the calculations");
			this.btnCalcTRV2.UseVisualStyleBackColor = true;
			this.btnCalcTRV2.Click += new System.EventHandler(this.btnCalcTRV2_Click);
			// 
			// edtTRV2_t3
			// 
			this.edtTRV2_t3.Location = new System.Drawing.Point(32, 218);
			this.edtTRV2_t3.Name = "edtTRV2_t3";
			this.edtTRV2_t3.ReadOnly = true;
			this.edtTRV2_t3.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_t3.TabIndex = 25;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 177);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(24, 17);
			this.label7.TabIndex = 18;
			this.label7.Text = "tc:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 220);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(24, 17);
			this.label5.TabIndex = 24;
			this.label5.Text = "t3:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV2_to
			// 
			this.edtTRV2_to.Location = new System.Drawing.Point(32, 58);
			this.edtTRV2_to.Name = "edtTRV2_to";
			this.edtTRV2_to.ReadOnly = true;
			this.edtTRV2_to.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_to.TabIndex = 3;
			// 
			// edtTRV2_Uc
			// 
			this.edtTRV2_Uc.Location = new System.Drawing.Point(32, 149);
			this.edtTRV2_Uc.Name = "edtTRV2_Uc";
			this.edtTRV2_Uc.ReadOnly = true;
			this.edtTRV2_Uc.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_Uc.TabIndex = 17;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 151);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 17);
			this.label4.TabIndex = 16;
			this.label4.Text = "Uc:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV2_ta
			// 
			this.edtTRV2_ta.Location = new System.Drawing.Point(32, 116);
			this.edtTRV2_ta.Name = "edtTRV2_ta";
			this.edtTRV2_ta.ReadOnly = true;
			this.edtTRV2_ta.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_ta.TabIndex = 11;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(5, 58);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(24, 17);
			this.label8.TabIndex = 2;
			this.label8.Text = "to:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV2_Uo
			// 
			this.edtTRV2_Uo.Location = new System.Drawing.Point(32, 32);
			this.edtTRV2_Uo.Name = "edtTRV2_Uo";
			this.edtTRV2_Uo.ReadOnly = true;
			this.edtTRV2_Uo.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_Uo.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(5, 34);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(24, 17);
			this.label9.TabIndex = 0;
			this.label9.Text = "Uo:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(5, 118);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(24, 17);
			this.label11.TabIndex = 10;
			this.label11.Text = "ta:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV2_Ua
			// 
			this.edtTRV2_Ua.Location = new System.Drawing.Point(32, 90);
			this.edtTRV2_Ua.Name = "edtTRV2_Ua";
			this.edtTRV2_Ua.ReadOnly = true;
			this.edtTRV2_Ua.Size = new System.Drawing.Size(80, 20);
			this.edtTRV2_Ua.TabIndex = 9;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(5, 92);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(24, 17);
			this.label10.TabIndex = 8;
			this.label10.Text = "Ua:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.pictureBox2);
			this.tabPage4.Controls.Add(this.chkTRV4_ShowSlopeCursors);
			this.tabPage4.Controls.Add(this.btnTRV4SetSlopeCursors);
			this.tabPage4.Controls.Add(this.btnTRV4_t2);
			this.tabPage4.Controls.Add(this.edtTRV4_t2);
			this.tabPage4.Controls.Add(this.label2);
			this.tabPage4.Controls.Add(this.btnTRV4_t1);
			this.tabPage4.Controls.Add(this.edtTRV4_t1);
			this.tabPage4.Controls.Add(this.label1);
			this.tabPage4.Controls.Add(this.btnTRV4UcHorCur2);
			this.tabPage4.Controls.Add(this.btnTRV4UcHorCur1);
			this.tabPage4.Controls.Add(this.btnTRV4tcCur2);
			this.tabPage4.Controls.Add(this.btnTRV4tcCur1);
			this.tabPage4.Controls.Add(this.edtTRV4_tc);
			this.tabPage4.Controls.Add(this.label22);
			this.tabPage4.Controls.Add(this.edtTRV4_Uc);
			this.tabPage4.Controls.Add(this.label23);
			this.tabPage4.Controls.Add(this.chkTRV4_ShowHorizontalCursors);
			this.tabPage4.Controls.Add(this.btnTRV4UaHorCur2);
			this.tabPage4.Controls.Add(this.btnTRV4UaHorCur1);
			this.tabPage4.Controls.Add(this.btnTRV4U1HorCur2);
			this.tabPage4.Controls.Add(this.btnTRV4U1HorCur1);
			this.tabPage4.Controls.Add(this.btnTRV4UoHorCur2);
			this.tabPage4.Controls.Add(this.btnTRV4UoHorCur1);
			this.tabPage4.Controls.Add(this.btnTRV4_t3);
			this.tabPage4.Controls.Add(this.btnTRV4taCur2);
			this.tabPage4.Controls.Add(this.btnTRV4taCur1);
			this.tabPage4.Controls.Add(this.btnTRV4toCur2);
			this.tabPage4.Controls.Add(this.btnTRV4toCur1);
			this.tabPage4.Controls.Add(this.btnTRV4tu1Cur2);
			this.tabPage4.Controls.Add(this.btnTRV4tu1Cur1);
			this.tabPage4.Controls.Add(this.edtTRV4_td);
			this.tabPage4.Controls.Add(this.edtTRV4_tu1);
			this.tabPage4.Controls.Add(this.label12);
			this.tabPage4.Controls.Add(this.btnCalcTRV4);
			this.tabPage4.Controls.Add(this.edtTRV4_t3);
			this.tabPage4.Controls.Add(this.label13);
			this.tabPage4.Controls.Add(this.label15);
			this.tabPage4.Controls.Add(this.edtTRV4_to);
			this.tabPage4.Controls.Add(this.edtTRV4_U1);
			this.tabPage4.Controls.Add(this.label17);
			this.tabPage4.Controls.Add(this.edtTRV4_ta);
			this.tabPage4.Controls.Add(this.label18);
			this.tabPage4.Controls.Add(this.edtTRV4_Uo);
			this.tabPage4.Controls.Add(this.label19);
			this.tabPage4.Controls.Add(this.label20);
			this.tabPage4.Controls.Add(this.edtTRV4_Ua);
			this.tabPage4.Controls.Add(this.label21);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(1187, 294);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "Four Parameters TRV";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox2.Image = global::Perception.Sheets.STLVerification.Properties.Resources.TRV4Param;
			this.pictureBox2.Location = new System.Drawing.Point(524, 8);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(340, 223);
			this.pictureBox2.TabIndex = 72;
			this.pictureBox2.TabStop = false;
			// 
			// chkTRV4_ShowSlopeCursors
			// 
			this.chkTRV4_ShowSlopeCursors.Location = new System.Drawing.Point(205, 184);
			this.chkTRV4_ShowSlopeCursors.Name = "chkTRV4_ShowSlopeCursors";
			this.chkTRV4_ShowSlopeCursors.Size = new System.Drawing.Size(122, 16);
			this.chkTRV4_ShowSlopeCursors.TabIndex = 42;
			this.chkTRV4_ShowSlopeCursors.Text = "Show Slope Cursors";
			this.chkTRV4_ShowSlopeCursors.UseVisualStyleBackColor = true;
			this.chkTRV4_ShowSlopeCursors.CheckedChanged += new System.EventHandler(this.chkTRV4_ShowSlopeCursors_CheckedChanged);
			// 
			// btnTRV4SetSlopeCursors
			// 
			this.btnTRV4SetSlopeCursors.ImageIndex = 0;
			this.btnTRV4SetSlopeCursors.ImageList = this.imageList3;
			this.btnTRV4SetSlopeCursors.Location = new System.Drawing.Point(334, 180);
			this.btnTRV4SetSlopeCursors.Name = "btnTRV4SetSlopeCursors";
			this.btnTRV4SetSlopeCursors.Size = new System.Drawing.Size(30, 23);
			this.btnTRV4SetSlopeCursors.TabIndex = 45;
			this.btnTRV4SetSlopeCursors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip1.SetToolTip(this.btnTRV4SetSlopeCursors, "Set Slope Cursors");
			this.btnTRV4SetSlopeCursors.UseVisualStyleBackColor = true;
			this.btnTRV4SetSlopeCursors.Click += new System.EventHandler(this.btnTRV4SetSlopeCursors_Click);
			// 
			// btnTRV4_t2
			// 
			this.btnTRV4_t2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4_t2.ImageIndex = 1;
			this.btnTRV4_t2.ImageList = this.imageList2;
			this.btnTRV4_t2.Location = new System.Drawing.Point(320, 54);
			this.btnTRV4_t2.Name = "btnTRV4_t2";
			this.btnTRV4_t2.Size = new System.Drawing.Size(33, 35);
			this.btnTRV4_t2.TabIndex = 37;
			this.btnTRV4_t2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4_t2, "Show time interval t2");
			this.btnTRV4_t2.UseVisualStyleBackColor = false;
			this.btnTRV4_t2.Click += new System.EventHandler(this.btnTRV4_t2_Click);
			// 
			// edtTRV4_t2
			// 
			this.edtTRV4_t2.Location = new System.Drawing.Point(234, 62);
			this.edtTRV4_t2.Name = "edtTRV4_t2";
			this.edtTRV4_t2.ReadOnly = true;
			this.edtTRV4_t2.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_t2.TabIndex = 36;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(207, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 17);
			this.label2.TabIndex = 35;
			this.label2.Text = "t2:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnTRV4_t1
			// 
			this.btnTRV4_t1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4_t1.ImageIndex = 2;
			this.btnTRV4_t1.ImageList = this.imageList2;
			this.btnTRV4_t1.Location = new System.Drawing.Point(320, 13);
			this.btnTRV4_t1.Name = "btnTRV4_t1";
			this.btnTRV4_t1.Size = new System.Drawing.Size(33, 35);
			this.btnTRV4_t1.TabIndex = 34;
			this.btnTRV4_t1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4_t1, "Show time interval t1");
			this.btnTRV4_t1.UseVisualStyleBackColor = false;
			this.btnTRV4_t1.Click += new System.EventHandler(this.btnTRV4_t1_Click);
			// 
			// edtTRV4_t1
			// 
			this.edtTRV4_t1.Location = new System.Drawing.Point(234, 21);
			this.edtTRV4_t1.Name = "edtTRV4_t1";
			this.edtTRV4_t1.ReadOnly = true;
			this.edtTRV4_t1.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_t1.TabIndex = 33;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(207, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 17);
			this.label1.TabIndex = 32;
			this.label1.Text = "t1:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnTRV4UcHorCur2
			// 
			this.btnTRV4UcHorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4UcHorCur2.ImageIndex = 1;
			this.btnTRV4UcHorCur2.ImageList = this.imageList4;
			this.btnTRV4UcHorCur2.Location = new System.Drawing.Point(157, 147);
			this.btnTRV4UcHorCur2.Name = "btnTRV4UcHorCur2";
			this.btnTRV4UcHorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4UcHorCur2.TabIndex = 23;
			this.btnTRV4UcHorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4UcHorCur2, "Set 2nd horizontal Cursor at 'Uc'");
			this.btnTRV4UcHorCur2.UseVisualStyleBackColor = false;
			this.btnTRV4UcHorCur2.Click += new System.EventHandler(this.btnTRV4UcHorCur2_Click);
			// 
			// btnTRV4UcHorCur1
			// 
			this.btnTRV4UcHorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4UcHorCur1.ImageIndex = 0;
			this.btnTRV4UcHorCur1.ImageList = this.imageList4;
			this.btnTRV4UcHorCur1.Location = new System.Drawing.Point(157, 123);
			this.btnTRV4UcHorCur1.Name = "btnTRV4UcHorCur1";
			this.btnTRV4UcHorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4UcHorCur1.TabIndex = 22;
			this.btnTRV4UcHorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4UcHorCur1, "Set 1st horizontal Cursor at 'Uc'");
			this.btnTRV4UcHorCur1.UseVisualStyleBackColor = false;
			this.btnTRV4UcHorCur1.Click += new System.EventHandler(this.btnTRV4UcHorCur1_Click);
			// 
			// btnTRV4tcCur2
			// 
			this.btnTRV4tcCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4tcCur2.ImageIndex = 0;
			this.btnTRV4tcCur2.ImageList = this.imageList1;
			this.btnTRV4tcCur2.Location = new System.Drawing.Point(137, 123);
			this.btnTRV4tcCur2.Name = "btnTRV4tcCur2";
			this.btnTRV4tcCur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4tcCur2.TabIndex = 21;
			this.btnTRV4tcCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4tcCur2, "Set Cursor 2 at 'tc'");
			this.btnTRV4tcCur2.UseVisualStyleBackColor = false;
			this.btnTRV4tcCur2.Click += new System.EventHandler(this.btnTRV4tcCur2_Click);
			// 
			// btnTRV4tcCur1
			// 
			this.btnTRV4tcCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4tcCur1.ImageIndex = 1;
			this.btnTRV4tcCur1.ImageList = this.imageList1;
			this.btnTRV4tcCur1.Location = new System.Drawing.Point(118, 123);
			this.btnTRV4tcCur1.Name = "btnTRV4tcCur1";
			this.btnTRV4tcCur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4tcCur1.TabIndex = 20;
			this.btnTRV4tcCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4tcCur1, "Set Cursor 1 at 'tc'");
			this.btnTRV4tcCur1.UseVisualStyleBackColor = false;
			this.btnTRV4tcCur1.Click += new System.EventHandler(this.btnTRV4tcCur1_Click);
			// 
			// edtTRV4_tc
			// 
			this.edtTRV4_tc.Location = new System.Drawing.Point(32, 149);
			this.edtTRV4_tc.Name = "edtTRV4_tc";
			this.edtTRV4_tc.ReadOnly = true;
			this.edtTRV4_tc.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_tc.TabIndex = 19;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(6, 151);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(24, 17);
			this.label22.TabIndex = 18;
			this.label22.Text = "tc:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV4_Uc
			// 
			this.edtTRV4_Uc.Location = new System.Drawing.Point(32, 123);
			this.edtTRV4_Uc.Name = "edtTRV4_Uc";
			this.edtTRV4_Uc.ReadOnly = true;
			this.edtTRV4_Uc.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_Uc.TabIndex = 17;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(6, 125);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(24, 17);
			this.label23.TabIndex = 16;
			this.label23.Text = "Uc:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkTRV4_ShowHorizontalCursors
			// 
			this.chkTRV4_ShowHorizontalCursors.Location = new System.Drawing.Point(205, 206);
			this.chkTRV4_ShowHorizontalCursors.Name = "chkTRV4_ShowHorizontalCursors";
			this.chkTRV4_ShowHorizontalCursors.Size = new System.Drawing.Size(118, 16);
			this.chkTRV4_ShowHorizontalCursors.TabIndex = 43;
			this.chkTRV4_ShowHorizontalCursors.Text = "Horizontal Cursors";
			this.chkTRV4_ShowHorizontalCursors.UseVisualStyleBackColor = true;
			this.chkTRV4_ShowHorizontalCursors.CheckedChanged += new System.EventHandler(this.chkTRV4_ShowHorizontalCursors_CheckedChanged);
			// 
			// btnTRV4UaHorCur2
			// 
			this.btnTRV4UaHorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4UaHorCur2.ImageIndex = 1;
			this.btnTRV4UaHorCur2.ImageList = this.imageList4;
			this.btnTRV4UaHorCur2.Location = new System.Drawing.Point(158, 89);
			this.btnTRV4UaHorCur2.Name = "btnTRV4UaHorCur2";
			this.btnTRV4UaHorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4UaHorCur2.TabIndex = 15;
			this.btnTRV4UaHorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4UaHorCur2, "Set 2nd horizontal Cursor at 'Ua'");
			this.btnTRV4UaHorCur2.UseVisualStyleBackColor = false;
			this.btnTRV4UaHorCur2.Click += new System.EventHandler(this.btnTRV4UaHorCur2_Click);
			// 
			// btnTRV4UaHorCur1
			// 
			this.btnTRV4UaHorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4UaHorCur1.ImageIndex = 0;
			this.btnTRV4UaHorCur1.ImageList = this.imageList4;
			this.btnTRV4UaHorCur1.Location = new System.Drawing.Point(158, 65);
			this.btnTRV4UaHorCur1.Name = "btnTRV4UaHorCur1";
			this.btnTRV4UaHorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4UaHorCur1.TabIndex = 14;
			this.btnTRV4UaHorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4UaHorCur1, "Set 1st horizontal Cursor at 'Ua'");
			this.btnTRV4UaHorCur1.UseVisualStyleBackColor = false;
			this.btnTRV4UaHorCur1.Click += new System.EventHandler(this.btnTRV4UaHorCur1_Click);
			// 
			// btnTRV4U1HorCur2
			// 
			this.btnTRV4U1HorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4U1HorCur2.ImageIndex = 1;
			this.btnTRV4U1HorCur2.ImageList = this.imageList4;
			this.btnTRV4U1HorCur2.Location = new System.Drawing.Point(157, 207);
			this.btnTRV4U1HorCur2.Name = "btnTRV4U1HorCur2";
			this.btnTRV4U1HorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4U1HorCur2.TabIndex = 31;
			this.btnTRV4U1HorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4U1HorCur2, "Set 2nd horizontal Cursor at 'U1'");
			this.btnTRV4U1HorCur2.UseVisualStyleBackColor = false;
			this.btnTRV4U1HorCur2.Click += new System.EventHandler(this.btnTRV4U1HorCur2_Click);
			// 
			// btnTRV4U1HorCur1
			// 
			this.btnTRV4U1HorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4U1HorCur1.ImageIndex = 0;
			this.btnTRV4U1HorCur1.ImageList = this.imageList4;
			this.btnTRV4U1HorCur1.Location = new System.Drawing.Point(157, 183);
			this.btnTRV4U1HorCur1.Name = "btnTRV4U1HorCur1";
			this.btnTRV4U1HorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4U1HorCur1.TabIndex = 30;
			this.btnTRV4U1HorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4U1HorCur1, "Set 1st horizontal Cursor at 'U1'");
			this.btnTRV4U1HorCur1.UseVisualStyleBackColor = false;
			this.btnTRV4U1HorCur1.Click += new System.EventHandler(this.btnTRV4U1HorCur1_Click);
			// 
			// btnTRV4UoHorCur2
			// 
			this.btnTRV4UoHorCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4UoHorCur2.ImageIndex = 1;
			this.btnTRV4UoHorCur2.ImageList = this.imageList4;
			this.btnTRV4UoHorCur2.Location = new System.Drawing.Point(157, 31);
			this.btnTRV4UoHorCur2.Name = "btnTRV4UoHorCur2";
			this.btnTRV4UoHorCur2.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4UoHorCur2.TabIndex = 7;
			this.btnTRV4UoHorCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4UoHorCur2, "Set 2nd horizontal Cursor at 'Uo'");
			this.btnTRV4UoHorCur2.UseVisualStyleBackColor = false;
			this.btnTRV4UoHorCur2.Click += new System.EventHandler(this.btnTRV4UoHorCur2_Click);
			// 
			// btnTRV4UoHorCur1
			// 
			this.btnTRV4UoHorCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4UoHorCur1.ImageIndex = 0;
			this.btnTRV4UoHorCur1.ImageList = this.imageList4;
			this.btnTRV4UoHorCur1.Location = new System.Drawing.Point(157, 7);
			this.btnTRV4UoHorCur1.Name = "btnTRV4UoHorCur1";
			this.btnTRV4UoHorCur1.Size = new System.Drawing.Size(32, 18);
			this.btnTRV4UoHorCur1.TabIndex = 6;
			this.btnTRV4UoHorCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4UoHorCur1, "Set 1st horizontal Cursor at 'Uo'");
			this.btnTRV4UoHorCur1.UseVisualStyleBackColor = false;
			this.btnTRV4UoHorCur1.Click += new System.EventHandler(this.btnTRV4UoHorCur1_Click);
			// 
			// btnTRV4_t3
			// 
			this.btnTRV4_t3.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4_t3.ImageIndex = 0;
			this.btnTRV4_t3.ImageList = this.imageList2;
			this.btnTRV4_t3.Location = new System.Drawing.Point(320, 95);
			this.btnTRV4_t3.Name = "btnTRV4_t3";
			this.btnTRV4_t3.Size = new System.Drawing.Size(33, 35);
			this.btnTRV4_t3.TabIndex = 40;
			this.btnTRV4_t3.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4_t3, "Show time interval t3");
			this.btnTRV4_t3.UseVisualStyleBackColor = false;
			this.btnTRV4_t3.Click += new System.EventHandler(this.btnTRV4_t3_Click);
			// 
			// btnTRV4taCur2
			// 
			this.btnTRV4taCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4taCur2.ImageIndex = 0;
			this.btnTRV4taCur2.ImageList = this.imageList1;
			this.btnTRV4taCur2.Location = new System.Drawing.Point(138, 64);
			this.btnTRV4taCur2.Name = "btnTRV4taCur2";
			this.btnTRV4taCur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4taCur2.TabIndex = 13;
			this.btnTRV4taCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4taCur2, "Set Cursor 2 at 'ta'");
			this.btnTRV4taCur2.UseVisualStyleBackColor = false;
			this.btnTRV4taCur2.Click += new System.EventHandler(this.btnTRV4taCur2_Click);
			// 
			// btnTRV4taCur1
			// 
			this.btnTRV4taCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4taCur1.ImageIndex = 1;
			this.btnTRV4taCur1.ImageList = this.imageList1;
			this.btnTRV4taCur1.Location = new System.Drawing.Point(118, 64);
			this.btnTRV4taCur1.Name = "btnTRV4taCur1";
			this.btnTRV4taCur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4taCur1.TabIndex = 12;
			this.btnTRV4taCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4taCur1, "Set Cursor 1 at 'ta'");
			this.btnTRV4taCur1.UseVisualStyleBackColor = false;
			this.btnTRV4taCur1.Click += new System.EventHandler(this.btnTRV4taCur1_Click);
			// 
			// btnTRV4toCur2
			// 
			this.btnTRV4toCur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4toCur2.ImageIndex = 0;
			this.btnTRV4toCur2.ImageList = this.imageList1;
			this.btnTRV4toCur2.Location = new System.Drawing.Point(137, 6);
			this.btnTRV4toCur2.Name = "btnTRV4toCur2";
			this.btnTRV4toCur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4toCur2.TabIndex = 5;
			this.btnTRV4toCur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4toCur2, "Set Cursor 2 at 'to'");
			this.btnTRV4toCur2.UseVisualStyleBackColor = false;
			this.btnTRV4toCur2.Click += new System.EventHandler(this.btnTRV4toCur2_Click);
			// 
			// btnTRV4toCur1
			// 
			this.btnTRV4toCur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4toCur1.ImageIndex = 1;
			this.btnTRV4toCur1.ImageList = this.imageList1;
			this.btnTRV4toCur1.Location = new System.Drawing.Point(118, 6);
			this.btnTRV4toCur1.Name = "btnTRV4toCur1";
			this.btnTRV4toCur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4toCur1.TabIndex = 4;
			this.btnTRV4toCur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4toCur1, "Set Cursor 1 at 'to'");
			this.btnTRV4toCur1.UseVisualStyleBackColor = false;
			this.btnTRV4toCur1.Click += new System.EventHandler(this.btnTRV4toCur1_Click);
			// 
			// btnTRV4tu1Cur2
			// 
			this.btnTRV4tu1Cur2.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4tu1Cur2.ImageIndex = 0;
			this.btnTRV4tu1Cur2.ImageList = this.imageList1;
			this.btnTRV4tu1Cur2.Location = new System.Drawing.Point(137, 182);
			this.btnTRV4tu1Cur2.Name = "btnTRV4tu1Cur2";
			this.btnTRV4tu1Cur2.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4tu1Cur2.TabIndex = 29;
			this.btnTRV4tu1Cur2.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4tu1Cur2, "Set Cursor 2 at 'tu1'");
			this.btnTRV4tu1Cur2.UseVisualStyleBackColor = false;
			this.btnTRV4tu1Cur2.Click += new System.EventHandler(this.btnTRV4tu1Cur2_Click);
			// 
			// btnTRV4tu1Cur1
			// 
			this.btnTRV4tu1Cur1.BackColor = System.Drawing.Color.Transparent;
			this.btnTRV4tu1Cur1.ImageIndex = 1;
			this.btnTRV4tu1Cur1.ImageList = this.imageList1;
			this.btnTRV4tu1Cur1.Location = new System.Drawing.Point(118, 182);
			this.btnTRV4tu1Cur1.Name = "btnTRV4tu1Cur1";
			this.btnTRV4tu1Cur1.Size = new System.Drawing.Size(18, 43);
			this.btnTRV4tu1Cur1.TabIndex = 28;
			this.btnTRV4tu1Cur1.Tag = "Formula.NextCrestPos";
			this.toolTip1.SetToolTip(this.btnTRV4tu1Cur1, "Set Cursor 1 at 'tu1'");
			this.btnTRV4tu1Cur1.UseVisualStyleBackColor = false;
			this.btnTRV4tu1Cur1.Click += new System.EventHandler(this.btnTRV4tu1Cur1_Click);
			// 
			// edtTRV4_td
			// 
			this.edtTRV4_td.Location = new System.Drawing.Point(234, 145);
			this.edtTRV4_td.Name = "edtTRV4_td";
			this.edtTRV4_td.ReadOnly = true;
			this.edtTRV4_td.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_td.TabIndex = 41;
			// 
			// edtTRV4_tu1
			// 
			this.edtTRV4_tu1.Location = new System.Drawing.Point(32, 208);
			this.edtTRV4_tu1.Name = "edtTRV4_tu1";
			this.edtTRV4_tu1.ReadOnly = true;
			this.edtTRV4_tu1.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_tu1.TabIndex = 27;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(207, 147);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(24, 17);
			this.label12.TabIndex = 35;
			this.label12.Text = "td:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCalcTRV4
			// 
			this.btnCalcTRV4.Location = new System.Drawing.Point(394, 105);
			this.btnCalcTRV4.Name = "btnCalcTRV4";
			this.btnCalcTRV4.Size = new System.Drawing.Size(88, 23);
			this.btnCalcTRV4.TabIndex = 44;
			this.btnCalcTRV4.Text = "Calculate";
			this.toolTip1.SetToolTip(this.btnCalcTRV4, "Execute the calculations");
			this.btnCalcTRV4.UseVisualStyleBackColor = true;
			this.btnCalcTRV4.Click += new System.EventHandler(this.btnCalcTRV4_Click);
			// 
			// edtTRV4_t3
			// 
			this.edtTRV4_t3.Location = new System.Drawing.Point(234, 103);
			this.edtTRV4_t3.Name = "edtTRV4_t3";
			this.edtTRV4_t3.ReadOnly = true;
			this.edtTRV4_t3.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_t3.TabIndex = 39;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 210);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(25, 17);
			this.label13.TabIndex = 26;
			this.label13.Text = "tu1:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(207, 105);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(24, 17);
			this.label15.TabIndex = 38;
			this.label15.Text = "t3:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV4_to
			// 
			this.edtTRV4_to.Location = new System.Drawing.Point(32, 32);
			this.edtTRV4_to.Name = "edtTRV4_to";
			this.edtTRV4_to.ReadOnly = true;
			this.edtTRV4_to.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_to.TabIndex = 3;
			// 
			// edtTRV4_U1
			// 
			this.edtTRV4_U1.Location = new System.Drawing.Point(32, 182);
			this.edtTRV4_U1.Name = "edtTRV4_U1";
			this.edtTRV4_U1.ReadOnly = true;
			this.edtTRV4_U1.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_U1.TabIndex = 25;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(6, 184);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(24, 17);
			this.label17.TabIndex = 24;
			this.label17.Text = "U1:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV4_ta
			// 
			this.edtTRV4_ta.Location = new System.Drawing.Point(32, 90);
			this.edtTRV4_ta.Name = "edtTRV4_ta";
			this.edtTRV4_ta.ReadOnly = true;
			this.edtTRV4_ta.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_ta.TabIndex = 11;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(5, 32);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(24, 17);
			this.label18.TabIndex = 2;
			this.label18.Text = "to:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV4_Uo
			// 
			this.edtTRV4_Uo.Location = new System.Drawing.Point(32, 6);
			this.edtTRV4_Uo.Name = "edtTRV4_Uo";
			this.edtTRV4_Uo.ReadOnly = true;
			this.edtTRV4_Uo.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_Uo.TabIndex = 1;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(5, 8);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(24, 17);
			this.label19.TabIndex = 0;
			this.label19.Text = "Uo:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(5, 92);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(24, 17);
			this.label20.TabIndex = 10;
			this.label20.Text = "ta:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// edtTRV4_Ua
			// 
			this.edtTRV4_Ua.Location = new System.Drawing.Point(32, 64);
			this.edtTRV4_Ua.Name = "edtTRV4_Ua";
			this.edtTRV4_Ua.ReadOnly = true;
			this.edtTRV4_Ua.Size = new System.Drawing.Size(80, 20);
			this.edtTRV4_Ua.TabIndex = 9;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(5, 66);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(24, 17);
			this.label21.TabIndex = 8;
			this.label21.Text = "Ua:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.TRVTable);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(1209, 335);
			this.tabPage5.TabIndex = 3;
			this.tabPage5.Text = "Output from Formulas";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// TRVTable
			// 
			this.TRVTable.BackColor = System.Drawing.SystemColors.Control;
			this.TRVTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TRVTable.Location = new System.Drawing.Point(3, 3);
			this.TRVTable.Name = "TRVTable";
			this.TRVTable.Restrictions = default(Perception.RestrictionsType);
			this.TRVTable.RestrictionsID_Callback = null;
			this.TRVTable.Size = new System.Drawing.Size(1203, 329);
			this.TRVTable.TabIndex = 1;
			this.TRVTable.UserName = "TRV Formula results Table";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// TRVPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "TRVPage";
			this.Size = new System.Drawing.Size(1217, 825);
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
			this.tabPage3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.tabPage5.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The 1-based columns of the results table.
		/// </summary>
		private enum TableColumns
		{
			/// <summary>
			/// The values start at 1 and are used directly as column indices in InitTable, so
			/// column 0 is never written.
			/// </summary>
			Name = 1,
			Value = 2,
			Units = 3
		}
	}
}

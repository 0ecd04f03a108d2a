/*
 * Hosts one page of an STL verification sheet that finds the moments of contact touch (close) and
 * contact separation (open) in a no-load signal and shows them. There are two paths, both started
 * from cursor 1 of the page's display. Generating formulas fills the shared FormulaDB with
 * @STLNoLoadClose/@STLNoLoadOpen expressions whose results the formula table shows. The Calculate
 * button runs WavSTLNoLoadContactTime directly and stores the times and levels in NaN-initialised
 * fields. The text boxes, cursor buttons and horizontal-cursor buttons read those fields, so
 * Calculate has to run first; until then they show "-" or a message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Perception.FormulaDatabase;
using Perception.Core.Conversion;
using RecordingInterface;
using TimeView;
using Perception.WavCalc;
using Perception.WavCalc.STL;

namespace Perception.Sheets.STLVerification
{
	/// <summary>
	/// Sheet page built around a PerceptionDisplay, a formula table and the shared preparations
	/// control. The parent STLSheet supplies the ProgramInt component manager and the
	/// active-display switch.
	/// </summary>
	public class NoLoadPage : Perception.Sheets.STLVerification.BaseEntry
	{
		#region Constructor/destructor

    ///****************************************************************************
    public NoLoadPage(STLSheet aParentSheet)
		{
      // Kept for Initialize, OnCleaningUp and SetSelected, which all reach the parent sheet
      // through it.
      m_ParentSTLSheet = aParentSheet;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
      // Must follow InitializeComponent, because lblTitle only exists after it runs and the
      // designer sets its text to "?".
      lblTitle.Text = "STL No Load functions";
    }
    #endregion

    #region Initialize sheet
    /// <summary>
    /// Registers the display and the table with the program's component manager. OnCleaningUp
    /// removes the same two objects, so every registration made here is undone there.
    /// </summary>
    public override void Initialize()
    {
      // Base initialisation runs before this page adds its own components.
      base.Initialize();

      m_ParentSTLSheet.ProgramInt.ComponentManager.Add(NoLoadDisplay.pDisplay);
      m_ParentSTLSheet.ProgramInt.ComponentManager.Add(NoLoadTable);

      // Load Sheet explanation
      try
      {
        // Any failure while loading the explanation RTF is swallowed, which leaves the Explanation
        // tab empty.
        richTextBox1.Rtf = Perception.Sheets.STLVerification.Properties.Resources.TextSheet6;
      }
      catch
      {}
    }

    ///****************************************************************************
    protected override void OnCleaningUp()
    {
      base.OnCleaningUp();

      m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(NoLoadDisplay.pDisplay);
      m_ParentSTLSheet.ProgramInt.ComponentManager.Remove(NoLoadTable);
    }
    #endregion

    #region Init Formulas
    ///****************************************************************************
    private void btnInitFormulas_Click(object sender, System.EventArgs e)
    {
      // Wired to the preparations control's OnGenerateFormulas event. With no data source for the
      // active trace it returns without any message, unlike the Calculate path.
      if(GetDataSrcActiveTrace(NoLoadDisplay) == null)
        return;

      // Any answer other than Yes returns before the formula database is touched.
      if(MessageBox.Show(this, "Existing formulas will be removed and replaced by new ones\n\r\n\rAre you sure?",
        Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
        return;

      // Clears the offset-correction flag before the formulas and display are rebuilt.
      m_bOffsetCorrection = false;
      // Order matters here: LoadFormulas creates the formula names that the table cells built in
      // InitTable refer to, and the display is set up after the "Signal" formula points at the
      // active trace.
      LoadFormulas();
      InitDisplay(NoLoadDisplay, preparationsControl1.ActiveTraceName);
      ModifyTraceProperties(NoLoadDisplay);
      InitTable();
    }
    #endregion

    #region TDG table

    ///****************************************************************************
    private void InitTable()
    {
      // Three result rows (XStartVal, NoLoadClose, NoLoadOpen) and three columns (name, value,
      // units).
      NoLoadTable.TableRowCount = 3;
      NoLoadTable.TableColumnCount = 3;

      string[] TableColName = new string[] { "XStartVal", "NoLoadClose", "NoLoadOpen" };

      // Cell indices start at 1 here, so formula i goes to row i + 1. Example: for i = 0, row 1,
      // column 2 gets "{Formula.XStartVal!Value,#.###k}".
      for (int i = 0; i < TableColName.Length; ++i)
      {
        // The names in TableColName must match the Name values given in LoadFormulas (formulas 5,
        // 8 and 9), or the placeholders resolve to nothing.
        NoLoadTable.UserTable.Columns[1].Cells[i + 1].OriginalText = "{" + string.Format("Formula.{0}!Name",  TableColName[i]) + "}";
        NoLoadTable.UserTable.Columns[2].Cells[i + 1].OriginalText = "{" + string.Format("Formula.{0}!Value,#.###k", TableColName[i]) + "}";
        NoLoadTable.UserTable.Columns[3].Cells[i + 1].OriginalText = "{" + string.Format("Formula.{0}!Units", TableColName[i]) + "}";
      }
    }
    #endregion

    #region Initialisations
    ///****************************************************************************
    private void LoadData()
    {
      // Formula 1 is a text entry, and formula 2 becomes "Signal", whose expression is the active
      // trace name from the preparations control. Formulas 8 and 9 refer to it as Formula.Signal.
      FormulaDB theFormulaDBase = FormulaDB.Instance;
      // Load data from file
      theFormulaDBase.Formulas[1].Expression = "Get data from ascii file";

      // Signal (Formula 2)
      theFormulaDBase.Formulas[2].Name = "Signal";
      theFormulaDBase.Formulas[2].Expression = preparationsControl1.ActiveTraceName;

      new STL_TDG_Reader();
    }

    ///****************************************************************************
    private void LoadFormulas()
    {
      // Rebuilds the whole formula database from scratch. All existing formulas are lost, which is
      // why the caller asks for confirmation first.
      FormulaDB theFormulaDBase = FormulaDB.Instance;

      // Clear empties the list, so the count check below holds at this point and 30 entries are
      // inserted at the end. That makes indices 1 to 9, used below, addressable.
      theFormulaDBase.Formulas.Clear();
      if (theFormulaDBase.Formulas.Count < 30)
        theFormulaDBase.Formulas.Insert(theFormulaDBase.Formulas.Count, 30);

      // Must run before formulas 8 and 9 are set, because they refer to Formula.Signal by name.
      LoadData();

      // Title no load curve
      theFormulaDBase.Formulas[4].Expression = "Start value";

      // Formula 5 takes the X position of cursor 1 of the display whose UserName is
      // "NoLoadDisplay". This is the same starting point the Calculate button reads directly.
      theFormulaDBase.Formulas[5].Name =       "XStartVal";
      theFormulaDBase.Formulas[5].Expression = "Display.NoLoadDisplay.Cursor1.XPosition";

      // Title no load verification
      theFormulaDBase.Formulas[7].Expression = "No Load";

      // Arguments are separated by semicolons. Both calculations use the signal and the start
      // value, so renaming formula 2 or 5 breaks these expressions.
      theFormulaDBase.Formulas[8].Name =       "NoLoadClose";
      theFormulaDBase.Formulas[8].Expression = "@STLNoLoadClose(Formula.Signal; Formula.XStartVal)";

      theFormulaDBase.Formulas[9].Name =       "NoLoadOpen";
      theFormulaDBase.Formulas[9].Expression = "@STLNoLoadOpen(Formula.Signal; Formula.XStartVal)";

    }
    #endregion

    #region Formulas
    ///****************************************************************************
    private void SetTextValue(TextBox txtBox, double dVal, string cUnits)
    {
      // Formats the value with m_nSignif (7) as the precision argument and appends the given unit,
      // for example "s" for times.
      string strVal = FloatingPoint.ConvertDoubleToString(dVal, m_nSignif, cUnits);
      txtBox.Text = strVal;
    }
    #endregion

    #region No Load
    ///****************************************************************************
    private void NoLoadCloseOpen(IDataSrc itfDataSource, bool bCloseOperation, double dXBegin, double dXEnd)
    {
      // Resets only the fields of the requested operation to NaN. A failed run then shows "-"
      // instead of values left from an earlier calculation, and the other operation's results stay
      // untouched.
      if (bCloseOperation)
      {
        m_dClosePos = double.NaN;
        m_dCloseValue = double.NaN;
        m_dClose25Percent = double.NaN;
        m_dClose50Percent = double.NaN;
        m_dClose75Percent = double.NaN;
        m_dClose25PercentPos = double.NaN;
        m_dClose75PercentPos = double.NaN;
      }
      else
      {
        m_dOpenPos = double.NaN;
        m_dOpenValue = double.NaN;
        m_dOpen25Percent = double.NaN;
        m_dOpen50Percent = double.NaN;
        m_dOpen75Percent = double.NaN;
        m_dOpen25PercentPos = double.NaN;
        m_dOpen75PercentPos = double.NaN;
      }

      // The search for the contact moment starts at dXBegin and uses dXEnd as the end argument.
      WavSTLNoLoadContactTime noLoadContactTimeCalc = new WavSTLNoLoadContactTime(itfDataSource, bCloseOperation, dXBegin, dXEnd);
      // On any result other than OK the fields stay NaN. A message naming the operation and the
      // calculator's error code is shown, and the method returns.
      if (noLoadContactTimeCalc.Exec() != Perception.WavCalc.WavCalcResult.OK)
      {
        if (bCloseOperation)
          MessageBox.Show(this, "Can not detect the moment of contact touch of a no-load signal.\n\n" + noLoadContactTimeCalc.ErrorCode, "STL No Load");
        else
          MessageBox.Show(this, "Can not detect the moment of contact separation of a no-load signal.\n\n" + noLoadContactTimeCalc.ErrorCode, "STL No Load");
        return;
      }

      if (bCloseOperation)
      {
        // Result gives the contact time. The signal level is then read from the data source at
        // that exact time, so the value and the time always belong together.
        noLoadContactTimeCalc.Result(ref m_dClosePos);
        m_dCloseValue = GetDouble(itfDataSource.GetValueAtTime(m_dClosePos));
        // ExtendedResult fills the 25/50/75% levels and the two level-crossing positions for the
        // close operation. The open branch below fills its own separate set of fields.
        noLoadContactTimeCalc.ExtendedResult(ref m_dClose25Percent, ref m_dClose50Percent, ref m_dClose75Percent,
          ref m_dClose25PercentPos, ref m_dClose75PercentPos);
      }
      else
      {
        noLoadContactTimeCalc.Result(ref m_dOpenPos);
        m_dOpenValue = GetDouble(itfDataSource.GetValueAtTime(m_dOpenPos));
        noLoadContactTimeCalc.ExtendedResult(ref m_dOpen25Percent, ref m_dOpen50Percent, ref m_dOpen75Percent,
          ref m_dOpen25PercentPos, ref m_dOpen75PercentPos);
      }
    }
    #endregion

    #region No Load Calculation
    ///*****************************************************************************
    private void btnCalcNoLoadOpenClose_Click(object sender, System.EventArgs e)
    {
      // Get datasource of active trace
      IDataSrc itfDataSource = GetDataSrcActiveTrace(NoLoadDisplay);
      // Without a data source nothing is calculated and the stored results keep their previous
      // values.
      if (itfDataSource == null)
      {
        MessageBox.Show(this, "Can not find datasource", "No Load");
        return;
      }

      // Get units of active trace
      m_Units = itfDataSource.YUnit;

      // Get the position of cursor 1 as the starting point of the calculation
      IDCursor cursor = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[1];
      // Cursor 1 marks the start of the search, as the label on the Output tab tells the user.
      double dXBegin = cursor.time;

      // Calculate the moments of contact touch and contact separation
      NoLoadCloseOpen(itfDataSource, true, dXBegin, double.MaxValue);
      // double.MaxValue is passed as the end, so the search range gets no upper bound from this
      // page.
      NoLoadCloseOpen(itfDataSource, false, dXBegin, double.MaxValue);

      // Show calculated values
      ShowResultsOpenClose();
    }

    ///*****************************************************************************
    private void ShowResultsOpenClose()
    {
      // Open operation
      if (double.IsNaN(m_dOpenPos))
        edtNoLoadOpenTime.Text = "-";
      else
        SetTextValue(edtNoLoadOpenTime, m_dOpenPos, "s");

      // Each value shows "-" while NaN, that is before a calculation or after a failed one. Times
      // are shown in seconds and levels in the trace's Y unit cached in m_Units.
      if (double.IsNaN(m_dOpenValue))
        edtNoLoadOpenLevel.Text = "-";
      else
        SetTextValue(edtNoLoadOpenLevel, m_dOpenValue, m_Units);

      // Close operation
      if (double.IsNaN(m_dClosePos))
        edtNoLoadCloseTime.Text = "-";
      else
        SetTextValue(edtNoLoadCloseTime, m_dClosePos, "s");

      if (double.IsNaN(m_dCloseValue))
        edtNoLoadCloseLevel.Text = "-";
      else
        SetTextValue(edtNoLoadCloseLevel, m_dCloseValue, m_Units);

      // Only the levels that have text boxes are shown: 50% and 75% for open, 25% and 50% for
      // close.
      if (double.IsNaN(m_dOpen50Percent))
        edtNoLoadOpen50p.Text = "-";
      else
        SetTextValue(edtNoLoadOpen50p, m_dOpen50Percent, m_Units);

      if (double.IsNaN(m_dOpen75Percent))
        edtNoLoadOpen75p.Text = "-";
      else
        SetTextValue(edtNoLoadOpen75p, m_dOpen75Percent, m_Units);

      if (double.IsNaN(m_dClose25Percent))
        edtNoLoadClose25p.Text = "-";
      else
        SetTextValue(edtNoLoadClose25p, m_dClose25Percent, m_Units);

      if (double.IsNaN(m_dClose50Percent))
        edtNoLoadClose50p.Text = "-";
      else
        SetTextValue(edtNoLoadClose50p, m_dClose50Percent, m_Units);
    }
    #endregion

    #region No Load cursor buttons
    ///*****************************************************************************
    private void btnNoLoadClose_Click(object sender, System.EventArgs e)
    {
      // Times are NaN until a successful close calculation has run.
      if (double.IsNaN(m_dClosePos))
      {
        MessageBox.Show("Can not set cursor because related time is not a valid value.");
        return;
      }

      // Moves cursor 2 to the contact-touch time. Cursor 1 stays at the search start, so the two
      // cursors bracket the interval from the start to the contact.
      IDCursor cursor = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[2];
      cursor.time = m_dClosePos;
      NoLoadDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
    }

    ///*****************************************************************************
    private void btnNoLoadOpen_Click(object sender, System.EventArgs e)
    {
      // Same as the close button, but for the contact-separation time.
      if (double.IsNaN(m_dOpenPos))
      {
        MessageBox.Show("Can not set cursor because related time is not a valid value.");
        return;
      }

      IDCursor cursor = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[2];
      cursor.time = m_dOpenPos;
      NoLoadDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
    }
    #endregion

    #region No Load horizontal cursors
    ///*****************************************************************************
    private void SetHorizontalCursor(int nCursor, double dVal)
    {
      // A NaN value shows a message and leaves the horizontal cursors where they were.
      if (double.IsNaN(dVal))
      {
        MessageBox.Show("Can not set horizontal cursor because related value is not valid.");
        return;
      }

      // The range comes from the active trace, so results are placed against whichever trace is
      // active at the time of the click, not necessarily the calculated one.
      IDTrace trace = NoLoadDisplay.pDisplay.TimeDisplay.ActiveTrace;
      double dMin;
      double dMax;
      trace.TraceProp.GetRange(out dMin, out dMax);
      // Converts a signal value to a fraction of the active trace's vertical range: dMax gives 0
      // and dMin gives 1. Example: with dMin -10 and dMax 10, a value of 5 gives
      // (5 - 10) / (-10 - 10) = 0.25. Values outside the range give fractions below 0 or above 1.
      double dHorLocation = (dVal - dMax) / (dMin - dMax);

      // Forces the horizontal cursors visible. The checkbox and button states are not refreshed
      // here.
      NoLoadDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible = true;
      NoLoadDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors[nCursor] .Location = dHorLocation;
      NoLoadDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.ActiveIndex = 1;
    }


    ///*****************************************************************************
    private void btnNoLoadCloseHor1_Click(object sender, System.EventArgs e)
    {
      // Horizontal cursor 1 goes to the signal level at contact touch.
      SetHorizontalCursor(1, m_dCloseValue);
    }

    ///*****************************************************************************
    private void btnNoLoadCloseHor2_Click(object sender, System.EventArgs e)
    {
      SetHorizontalCursor(2, m_dCloseValue);
    }

    ///*****************************************************************************
    private void btnNoLoadOpenHor1_Click(object sender, System.EventArgs e)
    {
      SetHorizontalCursor(1, m_dOpenValue);
    }

    ///*****************************************************************************
    private void btnNoLoadOpenHor2_Click(object sender, System.EventArgs e)
    {
      SetHorizontalCursor(2, m_dOpenValue);
    }

    ///*****************************************************************************
    private void btnNoLoadCloseLevels_Click(object sender, System.EventArgs e)
    {
      // Cursor 1 goes to the 50% level and cursor 2 to the 25% level. If the first value is NaN
      // its message appears and the second call still runs.
      SetHorizontalCursor(1, m_dClose50Percent);
      SetHorizontalCursor(2, m_dClose25Percent);
    }

    ///*****************************************************************************
    private void btnNoLoadOpenLevels_Click(object sender, System.EventArgs e)
    {
      // For opening, the 50% and 75% levels are marked instead, matching the rule in the Levels
      // group text.
      SetHorizontalCursor(1, m_dOpen50Percent);
      SetHorizontalCursor(2, m_dOpen75Percent);
    }

    ///*****************************************************************************
    private void chkHorizontalCursors_CheckedChanged(object sender, System.EventArgs e)
    {
      // Guards against re-entry: UpdateHorizontalCheckBoxes sets chkHorizontalCursors.Checked,
      // which can raise this handler again. The finally block releases the guard even if the
      // display call throws.
      if (m_bCheckBoxBusy == false)
      {
        try
        {
          m_bCheckBoxBusy = true;
          NoLoadDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible = chkHorizontalCursors.Checked;
          UpdateHorizontalCheckBoxes();
        }
        finally
        {
          m_bCheckBoxBusy = false;
        }
      }
    }

    ///*****************************************************************************
    private void UpdateHorizontalCheckBoxes()
    {
      // The display's actual visibility is the source of truth. The checkbox and all seven
      // horizontal-cursor buttons are synced to it. The designer starts those buttons disabled.
      bool bCursorsVisible = NoLoadDisplay.pDisplay.TimeDisplay.CtlLayout.HorizontalCursors.Visible;

      // Update checkbox
      chkHorizontalCursors.Checked = bCursorsVisible;

      // Update all buttons
      btnNoLoadOpenHor1.Enabled = bCursorsVisible;
      btnNoLoadCloseHor1.Enabled = bCursorsVisible;
      btnNoLoadOpenHor2.Enabled = bCursorsVisible;
      btnNoLoadCloseHor2.Enabled = bCursorsVisible;
      btnNoLoadOpenLevels.Enabled = bCursorsVisible;
      btnNoLoadCloseLevels.Enabled = bCursorsVisible;
      btnShow0and100Percent.Enabled = bCursorsVisible;
    }
    #endregion

    ///*****************************************************************************
    private void button1_Click(object sender, System.EventArgs e)
    {
      // Puts cursor 1 just after cursor 2, so the next Calculate starts there. Example: cursor 2
      // at 0.0125 s moves cursor 1 to 0.0126 s, which is the 100 µs in the tooltip.
      IDCursor cursor = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[1];
      IDCursor cursor2 = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[2];
      cursor.time = cursor2.time + 0.0001;

      NoLoadDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
    }

    ///****************************************************************************
    private void btnNoLoadBelow25Percent_Click(object sender, System.EventArgs e)
    {
      // The position where the close signal stays below its 25% level. It is filled only by a
      // successful close calculation.
      if (double.IsNaN(m_dClose25PercentPos))
      {
        MessageBox.Show("Can not set cursor because related time is not a valid value.");
        return;
      }

      IDCursor cursor = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[2];
      cursor.time = m_dClose25PercentPos;
      NoLoadDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
    }

    ///****************************************************************************
    private void btnNoLoadAbove75Percent_Click(object sender, System.EventArgs e)
    {
      // The position where the open signal stays above its 75% level. It is filled only by a
      // successful open calculation.
      if (double.IsNaN(m_dOpen75PercentPos))
      {
        MessageBox.Show("Can not set cursor because related time is not a valid value.");
        return;
      }

      IDCursor cursor = (IDCursor)NoLoadDisplay.pDisplay.TimeDisplay.Cursors[2];
      cursor.time = m_dOpen75PercentPos;
      NoLoadDisplay.pDisplay.TimeDisplay.Cursors.ActiveIndex = 1;
    }

    ///*****************************************************************************
    private void btnShow0and100Percent_Click(object sender, System.EventArgs e)
    {
      // Each level prefers the open result and falls back to the close result on its own, so one
      // side can come from the open run and the other from the close run.
      double d25PercentLevel = m_dOpen25Percent;
      if (double.IsNaN(d25PercentLevel))
        d25PercentLevel = m_dClose25Percent;

      double d75PercentLevel = m_dOpen75Percent;
      if (double.IsNaN(d75PercentLevel))
        d75PercentLevel = m_dClose75Percent;

      if ((double.IsNaN(d25PercentLevel)) || (double.IsNaN(d75PercentLevel)))
      {
        MessageBox.Show("Can not set horizontal cursors because related values are not valid.");
        return;
      }

      // The 25% and 75% levels define a straight line. dPct is the signal change per percent, and
      // y_intercept is the 0% level. Example: 25% = 2.5 and 75% = 7.5 give dPct = 5 / 50 = 0.1, 0%
      // = 2.5 − 0.1 × 25 = 0 and 100% = 100 × 0.1 + 0 = 10.
      double dPct = (d75PercentLevel - d25PercentLevel) / 50;
      double y_intercept = d25PercentLevel - dPct * 25;

      double dHor1 = y_intercept;
      double dHor2 = 100 * dPct + y_intercept;
      // Cursor 1 marks 0% and cursor 2 marks 100%. Each call checks its own value again before
      // moving a cursor.
      SetHorizontalCursor(1, dHor1);
      SetHorizontalCursor(2, dHor2);
    }

    ///*****************************************************************************
    protected override void SetSelected(bool bSelected)
    {
      // Only selection changes the parent's active display to this page's display. Deselection
      // leaves it as it is.
      base.SetSelected(bSelected);
      if (bSelected)
        m_ParentSTLSheet.SetActiveDisplay(NoLoadDisplay.pDisplay);
    }

    ///*****************************************************************************
    private void btnInfo_Click(object sender, System.EventArgs e)
    {
      // Shows the calculator's RTF description in a modal dialog. Any failure, including loading
      // the resource, is swallowed.
      InfoRTFForm infForm = new InfoRTFForm();
      try
      {
        infForm.RTF = Perception.Sheets.STLVerification.Properties.Resources.WavSTLNoLoadContactTime;
        infForm.Text = "Info WavSTLNoLoadContactTime";
        infForm.ShowDialog(this);
      }
      catch
      {
      }
    }
    #region DoubleClick events

    /// <summary>
    /// Hide the title when double clicked on it.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lblTitle_DoubleClick(object sender, EventArgs e)
    {
      // pnlTitle is docked to the top and holds the label. Hiding it lets panel2, which is docked
      // to fill, give the display the freed height.
      pnlTitle.Visible = false;
    }
    #endregion

    #region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the image lists and the tooltip, which were created with it in
				// InitializeComponent.
				if (components != null) 
				{
					components.Dispose();
				}
			}

      // The base class is disposed after this page's own components.
      base.Dispose( disposing );
		}
    #endregion

    #region Visual stuff

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoLoadPage));
      this.imageList2 = new System.Windows.Forms.ImageList(this.components);
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.imageList4 = new System.Windows.Forms.ImageList(this.components);
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.btnShow0and100Percent = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.btnNoLoadAbove75Percent = new System.Windows.Forms.Button();
      this.btnNoLoadOpenLevels = new System.Windows.Forms.Button();
      this.btnNoLoadOpenHor2 = new System.Windows.Forms.Button();
      this.btnNoLoadOpenHor1 = new System.Windows.Forms.Button();
      this.btnNoLoadOpen = new System.Windows.Forms.Button();
      this.btnNoLoadBelow25Percent = new System.Windows.Forms.Button();
      this.btnNoLoadCloseLevels = new System.Windows.Forms.Button();
      this.btnNoLoadCloseHor2 = new System.Windows.Forms.Button();
      this.btnNoLoadCloseHor1 = new System.Windows.Forms.Button();
      this.btnNoLoadClose = new System.Windows.Forms.Button();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.panel2 = new System.Windows.Forms.Panel();
      this.NoLoadDisplay = new Perception.Controls.PerceptionDisplay();
      this.pnlTitle = new System.Windows.Forms.Panel();
      this.lblTitle = new System.Windows.Forms.Label();
      this.tabControlTDG = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.tabPageTDGInit = new System.Windows.Forms.TabPage();
      this.preparationsControl1 = new Perception.Sheets.STLVerification.PreparationsControl();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.btnInfo = new System.Windows.Forms.Button();
      this.groupBox8 = new System.Windows.Forms.GroupBox();
      this.label12 = new System.Windows.Forms.Label();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.label11 = new System.Windows.Forms.Label();
      this.chkHorizontalCursors = new System.Windows.Forms.CheckBox();
      this.groupBox22 = new System.Windows.Forms.GroupBox();
      this.label16 = new System.Windows.Forms.Label();
      this.btnCalcNoLoadOpenClose = new System.Windows.Forms.Button();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.label10 = new System.Windows.Forms.Label();
      this.edtNoLoadOpen75p = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.edtNoLoadOpen50p = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.edtNoLoadOpenLevel = new System.Windows.Forms.TextBox();
      this.edtNoLoadOpenTime = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.groupBox7 = new System.Windows.Forms.GroupBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.label9 = new System.Windows.Forms.Label();
      this.edtNoLoadClose50p = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.edtNoLoadClose25p = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.edtNoLoadCloseLevel = new System.Windows.Forms.TextBox();
      this.edtNoLoadCloseTime = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.NoLoadTable = new Perception.Components.Table();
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
      this.groupBox8.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.groupBox22.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBox7.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList2
      // 
      this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
      this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
      this.imageList2.Images.SetKeyName(0, "HorCursor1_2.PNG");
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
      this.imageList1.Images.SetKeyName(0, "Cursor2b.PNG");
      this.imageList1.Images.SetKeyName(1, "Cursor1b.PNG");
      // 
      // imageList4
      // 
      this.imageList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
      this.imageList4.TransparentColor = System.Drawing.Color.Magenta;
      this.imageList4.Images.SetKeyName(0, "HorCursor1.PNG");
      this.imageList4.Images.SetKeyName(1, "HorCursor2.PNG");
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // btnShow0and100Percent
      // 
      this.btnShow0and100Percent.BackColor = System.Drawing.Color.Transparent;
      this.btnShow0and100Percent.Enabled = false;
      this.btnShow0and100Percent.ImageIndex = 0;
      this.btnShow0and100Percent.ImageList = this.imageList2;
      this.btnShow0and100Percent.Location = new System.Drawing.Point(169, 10);
      this.btnShow0and100Percent.Name = "btnShow0and100Percent";
      this.btnShow0and100Percent.Size = new System.Drawing.Size(32, 28);
      this.btnShow0and100Percent.TabIndex = 1;
      this.btnShow0and100Percent.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnShow0and100Percent, "Set Horizontal Cursors at 0% and 100% levels");
      this.btnShow0and100Percent.UseVisualStyleBackColor = false;
      this.btnShow0and100Percent.Click += new System.EventHandler(this.btnShow0and100Percent_Click);
      // 
      // button1
      // 
      this.button1.BackColor = System.Drawing.Color.Transparent;
      this.button1.ImageIndex = 1;
      this.button1.ImageList = this.imageList1;
      this.button1.Location = new System.Drawing.Point(183, 10);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(18, 29);
      this.button1.TabIndex = 1;
      this.button1.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.button1, "Set Cursor 1 at Cursor 2 + 100µsec");
      this.button1.UseVisualStyleBackColor = false;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // btnNoLoadAbove75Percent
      // 
      this.btnNoLoadAbove75Percent.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadAbove75Percent.ImageIndex = 0;
      this.btnNoLoadAbove75Percent.ImageList = this.imageList1;
      this.btnNoLoadAbove75Percent.Location = new System.Drawing.Point(123, 17);
      this.btnNoLoadAbove75Percent.Name = "btnNoLoadAbove75Percent";
      this.btnNoLoadAbove75Percent.Size = new System.Drawing.Size(18, 45);
      this.btnNoLoadAbove75Percent.TabIndex = 4;
      this.btnNoLoadAbove75Percent.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadAbove75Percent, "Set Cursor 2 at Position where signal is for at least 100 µs above 75% level");
      this.btnNoLoadAbove75Percent.UseVisualStyleBackColor = false;
      this.btnNoLoadAbove75Percent.Click += new System.EventHandler(this.btnNoLoadAbove75Percent_Click);
      // 
      // btnNoLoadOpenLevels
      // 
      this.btnNoLoadOpenLevels.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadOpenLevels.Enabled = false;
      this.btnNoLoadOpenLevels.ImageIndex = 0;
      this.btnNoLoadOpenLevels.ImageList = this.imageList2;
      this.btnNoLoadOpenLevels.Location = new System.Drawing.Point(147, 17);
      this.btnNoLoadOpenLevels.Name = "btnNoLoadOpenLevels";
      this.btnNoLoadOpenLevels.Size = new System.Drawing.Size(36, 46);
      this.btnNoLoadOpenLevels.TabIndex = 5;
      this.btnNoLoadOpenLevels.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadOpenLevels, "Set Horizontal Cursors at 50% and 75% levels");
      this.btnNoLoadOpenLevels.UseVisualStyleBackColor = false;
      this.btnNoLoadOpenLevels.Click += new System.EventHandler(this.btnNoLoadOpenLevels_Click);
      // 
      // btnNoLoadOpenHor2
      // 
      this.btnNoLoadOpenHor2.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadOpenHor2.Enabled = false;
      this.btnNoLoadOpenHor2.ImageIndex = 1;
      this.btnNoLoadOpenHor2.ImageList = this.imageList4;
      this.btnNoLoadOpenHor2.Location = new System.Drawing.Point(153, 46);
      this.btnNoLoadOpenHor2.Name = "btnNoLoadOpenHor2";
      this.btnNoLoadOpenHor2.Size = new System.Drawing.Size(32, 18);
      this.btnNoLoadOpenHor2.TabIndex = 6;
      this.btnNoLoadOpenHor2.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadOpenHor2, "Set Horizontal Cursor 2 at output level during Contact Separation");
      this.btnNoLoadOpenHor2.UseVisualStyleBackColor = false;
      this.btnNoLoadOpenHor2.Click += new System.EventHandler(this.btnNoLoadOpenHor2_Click);
      // 
      // btnNoLoadOpenHor1
      // 
      this.btnNoLoadOpenHor1.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadOpenHor1.Enabled = false;
      this.btnNoLoadOpenHor1.ImageIndex = 0;
      this.btnNoLoadOpenHor1.ImageList = this.imageList4;
      this.btnNoLoadOpenHor1.Location = new System.Drawing.Point(153, 22);
      this.btnNoLoadOpenHor1.Name = "btnNoLoadOpenHor1";
      this.btnNoLoadOpenHor1.Size = new System.Drawing.Size(32, 18);
      this.btnNoLoadOpenHor1.TabIndex = 5;
      this.btnNoLoadOpenHor1.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadOpenHor1, "Set Horizontal Cursor 1 at output level during Contact Separation");
      this.btnNoLoadOpenHor1.UseVisualStyleBackColor = false;
      this.btnNoLoadOpenHor1.Click += new System.EventHandler(this.btnNoLoadOpenHor1_Click);
      // 
      // btnNoLoadOpen
      // 
      this.btnNoLoadOpen.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadOpen.ImageIndex = 0;
      this.btnNoLoadOpen.ImageList = this.imageList1;
      this.btnNoLoadOpen.Location = new System.Drawing.Point(129, 19);
      this.btnNoLoadOpen.Name = "btnNoLoadOpen";
      this.btnNoLoadOpen.Size = new System.Drawing.Size(18, 45);
      this.btnNoLoadOpen.TabIndex = 4;
      this.btnNoLoadOpen.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadOpen, "Set Cursor 2 at Contact Separation position");
      this.btnNoLoadOpen.UseVisualStyleBackColor = false;
      this.btnNoLoadOpen.Click += new System.EventHandler(this.btnNoLoadOpen_Click);
      // 
      // btnNoLoadBelow25Percent
      // 
      this.btnNoLoadBelow25Percent.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadBelow25Percent.ImageIndex = 0;
      this.btnNoLoadBelow25Percent.ImageList = this.imageList1;
      this.btnNoLoadBelow25Percent.Location = new System.Drawing.Point(123, 17);
      this.btnNoLoadBelow25Percent.Name = "btnNoLoadBelow25Percent";
      this.btnNoLoadBelow25Percent.Size = new System.Drawing.Size(18, 45);
      this.btnNoLoadBelow25Percent.TabIndex = 4;
      this.btnNoLoadBelow25Percent.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadBelow25Percent, "Set Cursor 2 at Position where signal is for at least 100 µs below 25% level");
      this.btnNoLoadBelow25Percent.UseVisualStyleBackColor = false;
      this.btnNoLoadBelow25Percent.Click += new System.EventHandler(this.btnNoLoadBelow25Percent_Click);
      // 
      // btnNoLoadCloseLevels
      // 
      this.btnNoLoadCloseLevels.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadCloseLevels.Enabled = false;
      this.btnNoLoadCloseLevels.ImageIndex = 0;
      this.btnNoLoadCloseLevels.ImageList = this.imageList2;
      this.btnNoLoadCloseLevels.Location = new System.Drawing.Point(147, 17);
      this.btnNoLoadCloseLevels.Name = "btnNoLoadCloseLevels";
      this.btnNoLoadCloseLevels.Size = new System.Drawing.Size(36, 46);
      this.btnNoLoadCloseLevels.TabIndex = 5;
      this.btnNoLoadCloseLevels.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadCloseLevels, "Set Horizontal Cursors at 50% and 25% levels");
      this.btnNoLoadCloseLevels.UseVisualStyleBackColor = false;
      this.btnNoLoadCloseLevels.Click += new System.EventHandler(this.btnNoLoadCloseLevels_Click);
      // 
      // btnNoLoadCloseHor2
      // 
      this.btnNoLoadCloseHor2.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadCloseHor2.Enabled = false;
      this.btnNoLoadCloseHor2.ImageIndex = 1;
      this.btnNoLoadCloseHor2.ImageList = this.imageList4;
      this.btnNoLoadCloseHor2.Location = new System.Drawing.Point(153, 46);
      this.btnNoLoadCloseHor2.Name = "btnNoLoadCloseHor2";
      this.btnNoLoadCloseHor2.Size = new System.Drawing.Size(32, 18);
      this.btnNoLoadCloseHor2.TabIndex = 6;
      this.btnNoLoadCloseHor2.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadCloseHor2, "Set Horizontal Cursor 2 at output level during Contact Touch");
      this.btnNoLoadCloseHor2.UseVisualStyleBackColor = false;
      this.btnNoLoadCloseHor2.Click += new System.EventHandler(this.btnNoLoadCloseHor2_Click);
      // 
      // btnNoLoadCloseHor1
      // 
      this.btnNoLoadCloseHor1.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadCloseHor1.Enabled = false;
      this.btnNoLoadCloseHor1.ImageIndex = 0;
      this.btnNoLoadCloseHor1.ImageList = this.imageList4;
      this.btnNoLoadCloseHor1.Location = new System.Drawing.Point(153, 22);
      this.btnNoLoadCloseHor1.Name = "btnNoLoadCloseHor1";
      this.btnNoLoadCloseHor1.Size = new System.Drawing.Size(32, 18);
      this.btnNoLoadCloseHor1.TabIndex = 5;
      this.btnNoLoadCloseHor1.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadCloseHor1, "Set Horizontal Cursor 1 at output level during Contact Touch");
      this.btnNoLoadCloseHor1.UseVisualStyleBackColor = false;
      this.btnNoLoadCloseHor1.Click += new System.EventHandler(this.btnNoLoadCloseHor1_Click);
      // 
      // btnNoLoadClose
      // 
      this.btnNoLoadClose.BackColor = System.Drawing.Color.Transparent;
      this.btnNoLoadClose.ImageIndex = 0;
      this.btnNoLoadClose.ImageList = this.imageList1;
      this.btnNoLoadClose.Location = new System.Drawing.Point(129, 19);
      this.btnNoLoadClose.Name = "btnNoLoadClose";
      this.btnNoLoadClose.Size = new System.Drawing.Size(18, 45);
      this.btnNoLoadClose.TabIndex = 4;
      this.btnNoLoadClose.Tag = "Formula.NextCrestPos";
      this.toolTip1.SetToolTip(this.btnNoLoadClose, "Set Cursor 2 at Contact Touch position");
      this.btnNoLoadClose.UseVisualStyleBackColor = false;
      this.btnNoLoadClose.Click += new System.EventHandler(this.btnNoLoadClose_Click);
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
      this.splitContainer1.Size = new System.Drawing.Size(1005, 668);
      this.splitContainer1.SplitterDistance = 388;
      this.splitContainer1.TabIndex = 5;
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
      this.splitContainer2.Size = new System.Drawing.Size(1005, 388);
      this.splitContainer2.SplitterDistance = 173;
      this.splitContainer2.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.NoLoadDisplay);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 53);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(1005, 335);
      this.panel2.TabIndex = 3;
      // 
      // NoLoadDisplay
      // 
      this.NoLoadDisplay.AcquisitionView = TimeView.AcquisitionView.Trace;
      this.NoLoadDisplay.CursorWindowShowing = false;
      this.NoLoadDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.NoLoadDisplay.Location = new System.Drawing.Point(0, 0);
      this.NoLoadDisplay.Name = "NoLoadDisplay";
      this.NoLoadDisplay.Restrictions = Perception.RestrictionsType.None;
      this.NoLoadDisplay.ReviewType = TimeView.ReviewModeType.Normal;
      this.NoLoadDisplay.SingleView = false;
      this.NoLoadDisplay.Size = new System.Drawing.Size(1005, 335);
      this.NoLoadDisplay.TabIndex = 0;
      this.NoLoadDisplay.UserName = "NoLoadDisplay";
      // 
      // pnlTitle
      // 
      this.pnlTitle.Controls.Add(this.lblTitle);
      this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTitle.Location = new System.Drawing.Point(0, 0);
      this.pnlTitle.Name = "pnlTitle";
      this.pnlTitle.Size = new System.Drawing.Size(1005, 53);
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
      this.lblTitle.Size = new System.Drawing.Size(994, 36);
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
      this.tabControlTDG.Controls.Add(this.tabPage3);
      this.tabControlTDG.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlTDG.Location = new System.Drawing.Point(0, 0);
      this.tabControlTDG.Name = "tabControlTDG";
      this.tabControlTDG.SelectedIndex = 0;
      this.tabControlTDG.Size = new System.Drawing.Size(1005, 276);
      this.tabControlTDG.TabIndex = 0;
      // 
      // tabPage1
      // 
      this.tabPage1.AutoScroll = true;
      this.tabPage1.Controls.Add(this.richTextBox1);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(997, 250);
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
      this.richTextBox1.Size = new System.Drawing.Size(991, 244);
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
      this.tabPageTDGInit.Size = new System.Drawing.Size(997, 250);
      this.tabPageTDGInit.TabIndex = 0;
      this.tabPageTDGInit.Text = "Preparations";
      this.tabPageTDGInit.UseVisualStyleBackColor = true;
      // 
      // preparationsControl1
      // 
      this.preparationsControl1.ActiveTraceName = "";
      this.preparationsControl1.Display = this.NoLoadDisplay;
      this.preparationsControl1.LastUsedSetting = "LastUsedNoLoadFile";
      this.preparationsControl1.Location = new System.Drawing.Point(-1, 2);
      this.preparationsControl1.Name = "preparationsControl1";
      this.preparationsControl1.SignalName = "No Load";
      this.preparationsControl1.Size = new System.Drawing.Size(614, 241);
      this.preparationsControl1.TabIndex = 2;
      this.preparationsControl1.OnGenerateFormulas += new System.EventHandler(this.btnInitFormulas_Click);
      // 
      // tabPage2
      // 
      this.tabPage2.AutoScroll = true;
      this.tabPage2.Controls.Add(this.btnInfo);
      this.tabPage2.Controls.Add(this.groupBox8);
      this.tabPage2.Controls.Add(this.groupBox6);
      this.tabPage2.Controls.Add(this.chkHorizontalCursors);
      this.tabPage2.Controls.Add(this.groupBox22);
      this.tabPage2.Controls.Add(this.groupBox4);
      this.tabPage2.Controls.Add(this.groupBox7);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(997, 250);
      this.tabPage2.TabIndex = 2;
      this.tabPage2.Text = "Output";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // btnInfo
      // 
      this.btnInfo.Location = new System.Drawing.Point(651, 199);
      this.btnInfo.Name = "btnInfo";
      this.btnInfo.Size = new System.Drawing.Size(80, 23);
      this.btnInfo.TabIndex = 6;
      this.btnInfo.Text = "&Info";
      this.btnInfo.UseVisualStyleBackColor = true;
      this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
      // 
      // groupBox8
      // 
      this.groupBox8.Controls.Add(this.btnShow0and100Percent);
      this.groupBox8.Controls.Add(this.label12);
      this.groupBox8.Location = new System.Drawing.Point(518, 151);
      this.groupBox8.Name = "groupBox8";
      this.groupBox8.Size = new System.Drawing.Size(213, 42);
      this.groupBox8.TabIndex = 4;
      this.groupBox8.TabStop = false;
      // 
      // label12
      // 
      this.label12.Location = new System.Drawing.Point(9, 10);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(154, 26);
      this.label12.TabIndex = 0;
      this.label12.Text = "Show 0% and 100% levels:";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.label11);
      this.groupBox6.Controls.Add(this.button1);
      this.groupBox6.Location = new System.Drawing.Point(518, 103);
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.Size = new System.Drawing.Size(213, 42);
      this.groupBox6.TabIndex = 3;
      this.groupBox6.TabStop = false;
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(6, 10);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(171, 26);
      this.label11.TabIndex = 0;
      this.label11.Text = "Set Cursor 1 at Cursor 2 + 100µs:";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // chkHorizontalCursors
      // 
      this.chkHorizontalCursors.Location = new System.Drawing.Point(518, 203);
      this.chkHorizontalCursors.Name = "chkHorizontalCursors";
      this.chkHorizontalCursors.Size = new System.Drawing.Size(121, 16);
      this.chkHorizontalCursors.TabIndex = 5;
      this.chkHorizontalCursors.Text = "Horizontal Cursors";
      this.chkHorizontalCursors.UseVisualStyleBackColor = true;
      this.chkHorizontalCursors.CheckedChanged += new System.EventHandler(this.chkHorizontalCursors_CheckedChanged);
      // 
      // groupBox22
      // 
      this.groupBox22.Controls.Add(this.label16);
      this.groupBox22.Controls.Add(this.btnCalcNoLoadOpenClose);
      this.groupBox22.Location = new System.Drawing.Point(518, 12);
      this.groupBox22.Name = "groupBox22";
      this.groupBox22.Size = new System.Drawing.Size(213, 85);
      this.groupBox22.TabIndex = 2;
      this.groupBox22.TabStop = false;
      this.groupBox22.Text = "Calculation";
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(9, 16);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(198, 35);
      this.label16.TabIndex = 0;
      this.label16.Text = "Set Cursor 1 to position of interrest before pressing the \"Calculation\" button.\r" +
          "\n\r\n";
      // 
      // btnCalcNoLoadOpenClose
      // 
      this.btnCalcNoLoadOpenClose.Location = new System.Drawing.Point(66, 54);
      this.btnCalcNoLoadOpenClose.Name = "btnCalcNoLoadOpenClose";
      this.btnCalcNoLoadOpenClose.Size = new System.Drawing.Size(80, 23);
      this.btnCalcNoLoadOpenClose.TabIndex = 1;
      this.btnCalcNoLoadOpenClose.Text = "Calculate";
      this.btnCalcNoLoadOpenClose.UseVisualStyleBackColor = true;
      this.btnCalcNoLoadOpenClose.Click += new System.EventHandler(this.btnCalcNoLoadOpenClose_Click);
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.groupBox5);
      this.groupBox4.Controls.Add(this.btnNoLoadOpenHor2);
      this.groupBox4.Controls.Add(this.btnNoLoadOpenHor1);
      this.groupBox4.Controls.Add(this.edtNoLoadOpenLevel);
      this.groupBox4.Controls.Add(this.edtNoLoadOpenTime);
      this.groupBox4.Controls.Add(this.btnNoLoadOpen);
      this.groupBox4.Controls.Add(this.label7);
      this.groupBox4.Controls.Add(this.label8);
      this.groupBox4.Location = new System.Drawing.Point(262, 12);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(250, 216);
      this.groupBox4.TabIndex = 1;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "No Load Open - Contact Separation";
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.btnNoLoadAbove75Percent);
      this.groupBox5.Controls.Add(this.label10);
      this.groupBox5.Controls.Add(this.edtNoLoadOpen75p);
      this.groupBox5.Controls.Add(this.btnNoLoadOpenLevels);
      this.groupBox5.Controls.Add(this.label5);
      this.groupBox5.Controls.Add(this.edtNoLoadOpen50p);
      this.groupBox5.Controls.Add(this.label6);
      this.groupBox5.Location = new System.Drawing.Point(6, 72);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(236, 131);
      this.groupBox5.TabIndex = 7;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "Levels";
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(6, 74);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(226, 47);
      this.label10.TabIndex = 6;
      this.label10.Text = "For an opening operation the signal should be above 75% level for at least 100µs " +
          "and from there it should be <= 50% for at least 100µs.";
      // 
      // edtNoLoadOpen75p
      // 
      this.edtNoLoadOpen75p.Location = new System.Drawing.Point(44, 17);
      this.edtNoLoadOpen75p.Name = "edtNoLoadOpen75p";
      this.edtNoLoadOpen75p.ReadOnly = true;
      this.edtNoLoadOpen75p.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadOpen75p.TabIndex = 1;
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(6, 18);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(32, 17);
      this.label5.TabIndex = 0;
      this.label5.Text = "75%:";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // edtNoLoadOpen50p
      // 
      this.edtNoLoadOpen50p.Location = new System.Drawing.Point(44, 43);
      this.edtNoLoadOpen50p.Name = "edtNoLoadOpen50p";
      this.edtNoLoadOpen50p.ReadOnly = true;
      this.edtNoLoadOpen50p.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadOpen50p.TabIndex = 3;
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(6, 45);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(32, 17);
      this.label6.TabIndex = 2;
      this.label6.Text = "50%:";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // edtNoLoadOpenLevel
      // 
      this.edtNoLoadOpenLevel.Location = new System.Drawing.Point(50, 20);
      this.edtNoLoadOpenLevel.Name = "edtNoLoadOpenLevel";
      this.edtNoLoadOpenLevel.ReadOnly = true;
      this.edtNoLoadOpenLevel.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadOpenLevel.TabIndex = 1;
      // 
      // edtNoLoadOpenTime
      // 
      this.edtNoLoadOpenTime.Location = new System.Drawing.Point(50, 46);
      this.edtNoLoadOpenTime.Name = "edtNoLoadOpenTime";
      this.edtNoLoadOpenTime.ReadOnly = true;
      this.edtNoLoadOpenTime.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadOpenTime.TabIndex = 3;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(26, 20);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(18, 17);
      this.label7.TabIndex = 0;
      this.label7.Text = "U:";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(26, 43);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(18, 17);
      this.label8.TabIndex = 2;
      this.label8.Text = "t:";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox7
      // 
      this.groupBox7.Controls.Add(this.groupBox3);
      this.groupBox7.Controls.Add(this.btnNoLoadCloseHor2);
      this.groupBox7.Controls.Add(this.btnNoLoadCloseHor1);
      this.groupBox7.Controls.Add(this.edtNoLoadCloseLevel);
      this.groupBox7.Controls.Add(this.edtNoLoadCloseTime);
      this.groupBox7.Controls.Add(this.btnNoLoadClose);
      this.groupBox7.Controls.Add(this.label1);
      this.groupBox7.Controls.Add(this.label2);
      this.groupBox7.Location = new System.Drawing.Point(6, 12);
      this.groupBox7.Name = "groupBox7";
      this.groupBox7.Size = new System.Drawing.Size(250, 216);
      this.groupBox7.TabIndex = 0;
      this.groupBox7.TabStop = false;
      this.groupBox7.Text = "No Load Close - Contact Touch";
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.btnNoLoadBelow25Percent);
      this.groupBox3.Controls.Add(this.label9);
      this.groupBox3.Controls.Add(this.edtNoLoadClose50p);
      this.groupBox3.Controls.Add(this.btnNoLoadCloseLevels);
      this.groupBox3.Controls.Add(this.label3);
      this.groupBox3.Controls.Add(this.edtNoLoadClose25p);
      this.groupBox3.Controls.Add(this.label4);
      this.groupBox3.Location = new System.Drawing.Point(6, 72);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(236, 131);
      this.groupBox3.TabIndex = 7;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Levels";
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(6, 74);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(226, 47);
      this.label9.TabIndex = 6;
      this.label9.Text = "For a closing operation the signal should be below 25% level for at least 100µs a" +
          "nd from there it should be >= 50% for at least 100µs.";
      // 
      // edtNoLoadClose50p
      // 
      this.edtNoLoadClose50p.Location = new System.Drawing.Point(44, 17);
      this.edtNoLoadClose50p.Name = "edtNoLoadClose50p";
      this.edtNoLoadClose50p.ReadOnly = true;
      this.edtNoLoadClose50p.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadClose50p.TabIndex = 1;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(6, 18);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(32, 17);
      this.label3.TabIndex = 0;
      this.label3.Text = "50%:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // edtNoLoadClose25p
      // 
      this.edtNoLoadClose25p.Location = new System.Drawing.Point(44, 43);
      this.edtNoLoadClose25p.Name = "edtNoLoadClose25p";
      this.edtNoLoadClose25p.ReadOnly = true;
      this.edtNoLoadClose25p.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadClose25p.TabIndex = 3;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(6, 44);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(32, 17);
      this.label4.TabIndex = 2;
      this.label4.Text = "25%:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // edtNoLoadCloseLevel
      // 
      this.edtNoLoadCloseLevel.Location = new System.Drawing.Point(50, 20);
      this.edtNoLoadCloseLevel.Name = "edtNoLoadCloseLevel";
      this.edtNoLoadCloseLevel.ReadOnly = true;
      this.edtNoLoadCloseLevel.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadCloseLevel.TabIndex = 1;
      // 
      // edtNoLoadCloseTime
      // 
      this.edtNoLoadCloseTime.Location = new System.Drawing.Point(50, 46);
      this.edtNoLoadCloseTime.Name = "edtNoLoadCloseTime";
      this.edtNoLoadCloseTime.ReadOnly = true;
      this.edtNoLoadCloseTime.Size = new System.Drawing.Size(73, 20);
      this.edtNoLoadCloseTime.TabIndex = 3;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(26, 20);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(18, 17);
      this.label1.TabIndex = 0;
      this.label1.Text = "U:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(26, 43);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(18, 17);
      this.label2.TabIndex = 2;
      this.label2.Text = "t:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.NoLoadTable);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage3.Size = new System.Drawing.Size(997, 250);
      this.tabPage3.TabIndex = 3;
      this.tabPage3.Text = "Output from Formulas";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // NoLoadTable
      // 
      this.NoLoadTable.BackColor = System.Drawing.SystemColors.Control;
      this.NoLoadTable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.NoLoadTable.Location = new System.Drawing.Point(3, 3);
      this.NoLoadTable.Name = "NoLoadTable";
      this.NoLoadTable.Restrictions = Perception.RestrictionsType.None;
      this.NoLoadTable.RestrictionsID_Callback = null;
      this.NoLoadTable.Size = new System.Drawing.Size(991, 244);
      this.NoLoadTable.TabIndex = 1;
      this.NoLoadTable.UserName = "No-Load results Table";
      // 
      // NoLoadPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Name = "NoLoadPage";
      this.Size = new System.Drawing.Size(1005, 668);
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
      this.groupBox8.ResumeLayout(false);
      this.groupBox6.ResumeLayout(false);
      this.groupBox22.ResumeLayout(false);
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBox7.ResumeLayout(false);
      this.groupBox7.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion
    #endregion

    #region Variables
    /// <summary>
    /// Result fields: NaN means not calculated or not found. NoLoadCloseOpen fills one operation's
    /// set per call, and the display, cursor and level handlers read them.
    /// </summary>
    private double m_dOpenPos = double.NaN;
    private double m_dOpenValue = double.NaN;
    private double m_dClosePos = double.NaN;
    private double m_dCloseValue = double.NaN;
    /// <summary>
    /// Open 25% and close 75% have no text box. They are read only by the 0%/100% handler.
    /// </summary>
    private double m_dOpen25Percent = double.NaN;
    private double m_dOpen50Percent = double.NaN;
    private double m_dOpen75Percent = double.NaN;
    private double m_dOpen25PercentPos = double.NaN;
    private double m_dOpen75PercentPos = double.NaN;
    private double m_dClose25Percent = double.NaN;
    private double m_dClose50Percent = double.NaN;
    private double m_dClose75Percent = double.NaN;
    /// <summary>
    /// Read by the "below 25%" cursor button.
    /// </summary>
    private double m_dClose25PercentPos = double.NaN;
    private double m_dClose75PercentPos = double.NaN;
    /// <summary>
    /// Y unit of the active trace, captured on Calculate and used for every displayed level. It is
    /// empty until the first calculation.
    /// </summary>
    private string m_Units = "";
    /// <summary>
    /// Re-entry guard for chkHorizontalCursors_CheckedChanged.
    /// </summary>
    bool m_bCheckBoxBusy = false;
    /// <summary>
    /// Precision argument passed to FloatingPoint.ConvertDoubleToString for every result text box.
    /// </summary>
    private int m_nSignif = 7;
    #endregion

    #region Controls
    /// <summary>
    /// Container for the non-control components, released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.Panel panel2;
    /// <summary>
    /// Its designer UserName "NoLoadDisplay" is the name formula 5 uses in
    /// "Display.NoLoadDisplay.Cursor1.XPosition".
    /// </summary>
    private Perception.Controls.PerceptionDisplay NoLoadDisplay;
    private System.Windows.Forms.Panel pnlTitle;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.TabControl tabControlTDG;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private System.Windows.Forms.TabPage tabPageTDGInit;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ImageList imageList4;
    private System.Windows.Forms.ImageList imageList2;
    private System.Windows.Forms.GroupBox groupBox7;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.TextBox edtNoLoadClose50p;
    private System.Windows.Forms.Button btnNoLoadCloseLevels;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox edtNoLoadClose25p;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnNoLoadCloseHor2;
    private System.Windows.Forms.Button btnNoLoadCloseHor1;
    private System.Windows.Forms.TextBox edtNoLoadCloseLevel;
    private System.Windows.Forms.TextBox edtNoLoadCloseTime;
    private System.Windows.Forms.Button btnNoLoadClose;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.TextBox edtNoLoadOpen75p;
    private System.Windows.Forms.Button btnNoLoadOpenLevels;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox edtNoLoadOpen50p;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Button btnNoLoadOpenHor2;
    private System.Windows.Forms.Button btnNoLoadOpenHor1;
    private System.Windows.Forms.TextBox edtNoLoadOpenLevel;
    private System.Windows.Forms.TextBox edtNoLoadOpenTime;
    private System.Windows.Forms.Button btnNoLoadOpen;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.GroupBox groupBox22;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Button btnCalcNoLoadOpenClose;
    /// <summary>
    /// Toggles horizontal-cursor visibility and, through UpdateHorizontalCheckBoxes, enables or
    /// disables the seven horizontal-cursor buttons.
    /// </summary>
    private System.Windows.Forms.CheckBox chkHorizontalCursors;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.Label label11;
    /// <summary>
    /// Moves cursor 1 to 100 µs after cursor 2.
    /// </summary>
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button btnNoLoadBelow25Percent;
    private System.Windows.Forms.Button btnNoLoadAbove75Percent;
    private System.Windows.Forms.GroupBox groupBox8;
    private System.Windows.Forms.Button btnShow0and100Percent;
    private System.Windows.Forms.Label label12;
    /// <summary>
    /// Supplies ActiveTraceName for the formulas and display, and raises OnGenerateFormulas, which
    /// is handled by btnInitFormulas_Click.
    /// </summary>
    private PreparationsControl preparationsControl1;
    private System.Windows.Forms.TabPage tabPage3;
    /// <summary>
    /// Filled with formula placeholders by InitTable, and registered with and removed from the
    /// component manager together with the display.
    /// </summary>
    private Perception.Components.Table NoLoadTable;
    private System.Windows.Forms.Button btnInfo;
    #endregion

  }
}

/*
 * Gives a modal dialog that edits an XYDisplayContainer live: every control handler writes its
 * value straight into the display as the user changes it, so the graph updates before the dialog
 * closes. The constructor snapshots the display's XML setup string into m_strOriginalSetup, then
 * InitSettings copies the display's properties into the controls. Apply (and OK, which is wired to
 * the same handler) takes a fresh snapshot, while Cancel writes the last snapshot back to undo any
 * live edits. The m_bBusy flag is held while InitSettings fills controls, so that the handlers
 * fired by those assignments do not write the same values back.
 */
using System;
using System.Windows.Forms;
using Perception;
using Perception.Common;
using Perception.Controls.Setup_Controls;

namespace Perception.ZENLELIX.XYDisplay
{
	/// <summary>
	/// Contains useful functions for the properties Form.
	/// </summary>
	public class XYPropertiesForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// XML setup captured at construction and at each Apply or OK; Cancel restores the display
		/// to exactly this string.
		/// </summary>
		private string m_strOriginalSetup;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtDisplayName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkShowTitle;
		/// <summary>
		/// Display being edited; every handler reads from and writes to this instance, so changes
		/// take effect immediately rather than on OK.
		/// </summary>
		private XYDisplayContainer m_Display;
		/// <summary>
		/// True only while InitSettings is loading controls from the display; guarded handlers
		/// return early so programmatic control updates are not treated as user edits.
		/// </summary>
		private bool m_bBusy = false;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkShowZeroYLine;
		private System.Windows.Forms.CheckBox chkShowGridLines;
		private System.Windows.Forms.Label label6;
		private Perception.NavigatorTrees.DataSourceSelector dataSourceSelectorY;
		private System.Windows.Forms.Label label7;
		private Perception.NavigatorTrees.DataSourceSelector dataSourceSelectorX;
		private System.Windows.Forms.CheckBox chkReplaceChannelColor;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtXFrom;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtYFrom;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chkShowControlBar;
		private System.Windows.Forms.TextBox txtYDivisions;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtXDivisions;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtFrom;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox chkUseCompleteSignal;
		private System.Windows.Forms.Button btnAutoYScale;
		private System.Windows.Forms.Button btnAutoXScale;
		private System.Windows.Forms.TextBox txtXToVal;
		private System.Windows.Forms.TextBox txtYToVal;
		private System.Windows.Forms.TextBox txtSubYDivisions;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtSubXDivisions;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox chkYLogScaling;
		private System.Windows.Forms.CheckBox chkXLogScaling;
		private System.Windows.Forms.CheckBox chkSubGrid;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox chkCursorReading;
		private System.Windows.Forms.NumericUpDown nupTraceWidth;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.CheckBox chkReportSubGrid;
		private System.Windows.Forms.CheckBox chkReportGrid;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.RadioButton radioAsIs;
		private System.Windows.Forms.RadioButton radioBlackOnColor;
		private System.Windows.Forms.RadioButton radioBlackOnWhite;
		private System.Windows.Forms.CheckBox chkAutoScale;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.TextBox txtHeaderText;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkShowHeader;
		private System.Windows.Forms.Button btnHeaderDS;
		private System.Windows.Forms.GroupBox grpTraceDrawing;
		private System.Windows.Forms.CheckBox chkConnectPoint;
		private System.Windows.Forms.RadioButton radioCircleShape;
		private System.Windows.Forms.RadioButton radioCrossShape;
		private System.Windows.Forms.RadioButton radioPlusShape;
		private System.Windows.Forms.RadioButton radioDotShape;
		private System.Windows.Forms.CheckBox chkShowZeroXLine;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox grpSize;
		private System.Windows.Forms.TextBox txtReportWidth;
		private System.Windows.Forms.Label lblReportWidth;
		private System.Windows.Forms.TextBox txtReportHeight;
		private System.Windows.Forms.Label lblReportHeight;
		private System.Windows.Forms.CheckBox chkFixedSize;
		private System.Windows.Forms.TabPage tabDataSource;
		private System.Windows.Forms.Panel pnlDataSources;
		private System.Windows.Forms.TextBox txtXFormat;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtYFormat;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label24;
		private ColorPickerTest.perColorComboBox clrBackGroundHeaderColorPicker;
		private ColorPickerTest.perColorComboBox clrForeGroundHeaderColorPicker;
		private ColorPickerTest.perColorComboBox clrFont;
		private ColorPickerTest.perColorComboBox clrSubGrid;
		private ColorPickerTest.perColorComboBox clrGrid;
		private ColorPickerTest.perColorComboBox clrBackGround;
		private ColorPickerTest.perColorComboBox clrTraceColor;
		private ColorPickerTest.perColorComboBox clrBackgroundReporting;
		private System.Windows.Forms.Label lblTraceColor;
		private ColorPickerTest.perColorComboBox clrtraceColorNoDataSource;
		private System.Windows.Forms.GroupBox grpLabelXAxis;
		private System.Windows.Forms.TextBox txtLabelXAxis;
		private System.Windows.Forms.GroupBox grpLabelYAxis;
		private System.Windows.Forms.TextBox txtLabelYAxis;
		private FontSelector fontSelectorHeader;
		private System.Windows.Forms.TabPage tabEnvelopes;
		private System.Windows.Forms.TextBox txtFirstYEnvelopeLevel;
		private System.Windows.Forms.CheckBox chkShowFirstEnvelope;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.GroupBox groupBox11;
		private ColorPickerTest.perColorComboBox perColorEnvelope;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.CheckBox chkShowSecondEnvelope;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtSecondYEnvelopeLevel;
		private System.Windows.Forms.NumericUpDown nupEnvelopeLineWidth;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.CheckBox chkSpectrumView;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtTimeLabel;

		/// <summary>
		/// Removing the page detaches it from the tab control; the page object and its controls
		/// still exist, so InitSettings and the handlers keep working on them.
		/// </summary>
		public void HideEnvelopeTab()
		{
			this.tabControl1.TabPages.Remove(this.tabEnvelopes);
		}

		/// <summary>
		/// Same removal as HideEnvelopeTab; the constructor calls it when the caller asks for no
		/// data-source tab.
		/// </summary>
		public void HideDataSourcesTab()
		{
			tabControl1.TabPages.Remove(tabDataSource);
		}
		/// <summary>
		/// Only hides the group; its radio buttons and checkboxes are still loaded by InitSettings.
		/// </summary>
		public void HideTraceDrawing() {
			this.grpTraceDrawing.Visible = false;

		}

		/// <summary>
		/// The order matters: the controls must exist before the snapshot and InitSettings, and the
		/// snapshot is taken before any control can write to the display, so Cancel can return to
		/// the state the dialog opened with.
		/// </summary>
		public XYPropertiesForm(XYDisplayContainer Display, bool bShowDataSourcesTab)
		{
			InitializeComponent();
			m_Display = Display;
			m_strOriginalSetup = GetDisplaySetup();
			this.Text = string.Format(Properties.Resources.TXT_TITLE_PROPERTIES,
				m_Display.UserName);

			// With the data-source tab shown, the trace color and axis labels are edited there
			// (clrTraceColor, txtTimeLabel); without it, the matching controls on the axis tab are
			// shown instead, so only one of each pair is visible at a time.
			if (!bShowDataSourcesTab)
				this.HideDataSourcesTab();

			this.lblTraceColor.Visible = !bShowDataSourcesTab;
			this.clrtraceColorNoDataSource.Visible = !bShowDataSourcesTab;
			this.grpLabelYAxis.Visible = !bShowDataSourcesTab;
			this.grpLabelXAxis.Visible = !bShowDataSourcesTab;

			// Runs last so the title and visibility changes above are already in place; it sets
			// m_bBusy itself.
			InitSettings();

		}

		/// <summary>
		/// Serialises the display's current settings; used both to take snapshots and, in Cancel,
		/// to detect whether anything changed since the last one.
		/// </summary>
		private string GetDisplaySetup()
		{
			return m_Display.GetXmlSetupString();
		}


		/// <summary>
		/// Also handles the OK button. Because edits are already live, applying only means making
		/// the current state the new baseline for Cancel and asking the display to redraw.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			m_strOriginalSetup = GetDisplaySetup();
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Compares the current setup string with the snapshot and restores it only when they
		/// differ, so a dialog with no edits since the last Apply skips the restore and redraw.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (GetDisplaySetup() != m_strOriginalSetup)
			{
				m_Display.SetXmlSetupString(m_strOriginalSetup);
				m_Display.UpdateDisplayRequest();
			}
		}

		/// <summary>
		/// Checks for a null display but not m_bBusy; the Validated event fires only when focus
		/// leaves the box, so InitSettings setting Text does not trigger it.
		/// </summary>
		private void txtDisplayName_Validated(object sender, System.EventArgs e)
		{
			if (m_Display == null)
				return;
			m_Display.UserName = this.txtDisplayName.Text;

		}

		/// <summary>
		/// Copies every display property into its control. It is also called after auto-scaling to
		/// show the newly computed axis limits. Returns without touching controls when no display
		/// is set.
		/// </summary>
		internal void InitSettings ()
		{
			if (m_Display == null)
				return;
			// The try/finally clears the flag even if a property read or control assignment
			// throws, so the handlers are not left disabled for the rest of the dialog.
			m_bBusy = true;
			try {
				txtDisplayName.Text = m_Display.UserName;
				chkShowTitle.Checked = m_Display.ShowName;
				clrBackGround.SelectedColor = m_Display.GraphBackgroundColor;
				clrBackgroundReporting.SelectedColor = m_Display.BackgroundReportingColor;
				clrFont.SelectedColor = m_Display.LabelColor;
				clrGrid.SelectedColor = m_Display.GridColor;
				clrSubGrid.SelectedColor = m_Display.SubGridLineColor;
				chkShowGridLines.Checked = m_Display.Grid;
				chkSubGrid.Checked = m_Display.SubGrid;
				chkShowZeroYLine.Checked = m_Display.ShowZeroYLine;
				chkShowZeroXLine.Checked = m_Display.ShowZeroXLine;
				dataSourceSelectorY.DataSourceName = m_Display.YDataSourceName;
				dataSourceSelectorX.DataSourceName = m_Display.XDataSourceName;
				chkReplaceChannelColor.Checked = m_Display.ReplaceTraceColor;
				clrTraceColor.SelectedColor = m_Display.TraceColor;
				// Both trace color pickers are loaded from the same TraceColor; whichever one the
				// constructor left visible is the one the user edits.
				clrtraceColorNoDataSource.SelectedColor = m_Display.TraceColor;
				chkShowControlBar.Checked = m_Display.ShowControlBar;
				txtYFrom.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.YAxisFrom, 4, "");
				txtYToVal.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.YAxisTo, 4, "");
				txtXFrom.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.XAxisFrom, 4, "");
				txtXToVal.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.XAxisTo, 4, "");
				txtXFormat.Text = m_Display.XAxisFormat;
				txtYDivisions.Text = m_Display.YLinMainDivisions.ToString();
				txtSubYDivisions.Text = m_Display.YLinSubDivisions.ToString();
				txtYFormat.Text = m_Display.YAxisFormat;
				txtXDivisions.Text = m_Display.XLinMainDivisions.ToString();
				txtSubXDivisions.Text = m_Display.XLinSubDivisions.ToString();
				txtLabelYAxis.Text = m_Display.LabelY;
				txtLabelXAxis.Text = m_Display.LabelX;
				chkYLogScaling.Checked = m_Display.YAxisLogScale;
				chkXLogScaling.Checked = m_Display.XAxisLogScale;
				chkCursorReading.Checked = m_Display.ShowCursorValue;
				// NumericUpDown throws if the value is outside its range, which
				// InitializeComponent sets to 1..9, so a TraceWidth outside that range makes this
				// assignment fail.
				nupTraceWidth.Value = m_Display.TraceWidth;
				chkReportGrid.Checked = m_Display.ReportGrid;
				chkReportSubGrid.Checked = m_Display.ReportSubGrid;
				chkFixedSize.Checked = m_Display.FixedReportSize;
				txtReportHeight.Text = m_Display.ReportHeight.ToString();
				txtReportWidth.Text = m_Display.ReportWidth.ToString();
				chkAutoScale.Checked = m_Display.AutoScaling;
				txtHeaderText.Text = m_Display.HeaderText;
				chkShowHeader.Checked = m_Display.ShowHeader;
				chkSpectrumView.Checked = m_Display.SpectrumView;
				fontSelectorHeader.SelectedFont = m_Display.HeaderFont;
				txtTimeLabel.Text = m_Display.XAxisTimeLabel;
				clrBackGroundHeaderColorPicker.SelectedColor = m_Display.BackHeaderColor;
				clrForeGroundHeaderColorPicker.SelectedColor = m_Display.ForeHeaderColor;
				chkConnectPoint.Checked = m_Display.ConnectPointsFlag;

				// The complete signal is represented by the sentinel pair StartTime =
				// Double.MinValue and EndTime = Double.MaxValue; any other pair counts as an
				// explicit time window. For example, 0 and 1 leaves the box unchecked and fills
				// the From/To boxes.
				chkUseCompleteSignal.Checked = m_Display.StartTime == Double.MinValue && m_Display.EndTime == Double.MaxValue;
				
				// When the whole signal is used, the boxes are emptied rather than filled with the
				// sentinels; an empty box is what chkUseCompleteSignal_CheckedChanged later
				// replaces with its defaults of 0 and 1.
				if(chkUseCompleteSignal.Checked)
				{
					txtFrom.Enabled = false;
					txtFrom.Text = "";
					txtTo.Enabled = false;
					txtTo.Text = "";
				}
				else
				{
					txtFrom.Enabled = true;
					txtFrom.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.StartTime, 4, "");
					txtTo.Enabled = true;
					txtTo.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.EndTime, 4, "");
				}

				// Report Color Settings
				switch (m_Display.ReportColorSetting)
				{
					case ReportColorSetting.BlackOnWhite:
						radioBlackOnWhite.Checked = true;
						break;
					case ReportColorSetting.ColorOnSelectedBackgroundColor:
						radioBlackOnColor.Checked = true;
						break;
					case ReportColorSetting.AsIs:
						radioAsIs.Checked = true;
						break;
				}
				// Tracepoint APie
				switch (m_Display.DotShape)
				{
					case XYGraphControl.dotShape.Dot:
						this.radioDotShape.Checked = true;
						break;
					case XYGraphControl.dotShape.Plus:
						this.radioPlusShape.Checked = true;
						break;
					case XYGraphControl.dotShape.Cross:
						this.radioCrossShape.Checked = true;
						break;
					case XYGraphControl.dotShape.Circle:
						this.radioCircleShape.Checked = true;
						break;
					default:
						break;
				}
				this.chkShowFirstEnvelope.Checked = m_Display.ShowYEnvelopeLine1;
				this.txtFirstYEnvelopeLevel.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.YEnvelopeLevel1, 6, "");
				this.chkShowSecondEnvelope.Checked = m_Display.ShowYEnvelopeLine2;
				this.txtSecondYEnvelopeLevel.Text = Core.Conversion.FloatingPoint.ConvertDoubleToString(m_Display.YEnvelopeLevel2, 6, "");
				this.perColorEnvelope.SelectedColor = m_Display.EnvelopeColor;
				// Same 1..9 range rule as nupTraceWidth above.
				this.nupEnvelopeLineWidth.Value = m_Display.EnvelopeLineWidth;
				// The enabled state of the reporting background picker and of the report size
				// boxes depends on display values, so it is recomputed after loading rather than
				// kept from an earlier state.
				UpdateclrBackgroundColorSetting();
				UpdateReportHeightWidthEntryControls();
			}
			finally {
				m_bBusy = false;
			}

		}

		/// <summary>
		/// Unlike most handlers, this one also guards against a null display before writing.
		/// </summary>
		private void chkShowTitle_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			if (m_Display == null)
				return;
			m_Display.ShowName = this.chkShowTitle.Checked;
		}

		private void clrBackGround_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.GraphBackgroundColor = this.clrBackGround.SelectedColor;
		}

		private void clrGrid_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.GridColor = this.clrGrid.SelectedColor;
		}

		private void clrSubGrid_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.SubGridLineColor = this.clrSubGrid.SelectedColor;
		}

		/// <summary>
		/// The single font color picker drives both LabelColor and LabelTextColor, so the two stay
		/// equal whenever they are set from this dialog.
		/// </summary>
		private void clrFont_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.LabelColor = this.clrFont.SelectedColor;
			m_Display.LabelTextColor = this.clrFont.SelectedColor;
		}

		private void chkShowGridLines_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.Grid = this.chkShowGridLines.Checked;
		}

		private void chkSubGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.SubGrid = this.chkSubGrid.Checked;
		}

		private void chkShowZeroYLine_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ShowZeroYLine = this.chkShowZeroYLine.Checked;
		}

		private void chkShowZeroXLine_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ShowZeroXLine = this.chkShowZeroXLine.Checked;
		}


		/// <summary>
		/// Writes the selector's data source name to the display when focus leaves the selector,
		/// not on each keystroke.
		/// </summary>
		private void dataSourceSelectorY_Validated(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;
			this.m_Display.YDataSourceName = dataSourceSelectorY.DataSourceName;
		}

		private void dataSourceSelectorX_Validated(object sender, EventArgs e)
		{
				if (m_bBusy)
					return;
				this.m_Display.XDataSourceName = dataSourceSelectorX.DataSourceName;
		}

		/// <summary>
		/// Writes the same XAxisTimeLabel property that txtLabelXAxis_Validated sets; the two boxes
		/// sit on different tabs, and the constructor shows only one of them.
		/// </summary>
		private void txtTimeLabel_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			this.m_Display.XAxisTimeLabel = txtTimeLabel.Text;
		}

		/// <summary>
		/// Has no m_bBusy check, so the assignment in InitSettings also runs this line and writes
		/// the loaded value back to the display.
		/// </summary>
		private void chkReplaceChannelColor_CheckedChanged(object sender, System.EventArgs e)
		{
			m_Display.ReplaceTraceColor = this.chkReplaceChannelColor.Checked;
		}

		private void chkShowControlBar_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ShowControlBar = chkShowControlBar.Checked;

		}

		/// <summary>
		/// The text is parsed to a double and then narrowed to float before it reaches the display,
		/// so precision beyond float is dropped.
		/// </summary>
		private void txtYAxisFrom_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.YAxisFrom = (float)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtYFrom.Text);
			m_Display.UpdateDisplayRequest();
		}


		private void txtXAxisFrom_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.XAxisFrom = (float)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtXFrom.Text);
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Sets only the end of the window; the start is committed separately by txtFrom_Validated
		/// when that box loses focus.
		/// </summary>
		private void txtTo_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.EndTime = Core.Conversion.FloatingPoint.ConvertStringToDouble(txtTo.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtFrom_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.StartTime = Core.Conversion.FloatingPoint.ConvertStringToDouble(txtFrom.Text);
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Turning the checkbox on writes the full-signal sentinels. Turning it off re-enables the
		/// boxes and commits their contents, using 0 for an empty From and 1 for an empty To. For
		/// example, unchecking right after a full-signal load (boxes emptied by InitSettings) gives
		/// a window of 0 to 1.
		/// </summary>
		private void chkUseCompleteSignal_CheckedChanged(object sender, System.EventArgs e)
		{

			if (m_bBusy)
				return;
			if(chkUseCompleteSignal.Checked)
			{
				// Use complete signal
				txtFrom.Enabled = false;
				txtTo.Enabled = false;

				m_Display.StartTime = Double.MinValue;
				m_Display.EndTime = Double.MaxValue;
			}
			else
			{
				// Define start time
				txtFrom.Enabled = true;

				if(txtFrom.Text == "")
					m_Display.StartTime = 0;
				else
					m_Display.StartTime = Core.Conversion.FloatingPoint.ConvertStringToDouble(txtFrom.Text);

				// Define end time
				txtTo.Enabled = true;

				if(txtTo.Text == "")
					m_Display.EndTime = 1;
				else
					m_Display.EndTime = Core.Conversion.FloatingPoint.ConvertStringToDouble(txtTo.Text);
				
			}
		}

		/// <summary>
		/// The display computes the new Y limits itself; InitSettings then reloads all controls so
		/// the From/To boxes show the computed values. The reload runs under m_bBusy, so it does
		/// not write them back.
		/// </summary>
		private void btnAutoYScale_Click(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.AutoScaleY();
			InitSettings();
		}

		/// <summary>
		/// Same as the Y button, for the X axis limits.
		/// </summary>
		private void btnAutoXScale_Click(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.AutoScaleX();
			InitSettings();
		}


		private void txtYToVal_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.YAxisTo = (float)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtYToVal.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtXToVal_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.XAxisTo = (float)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtXToVal.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtYDivisions_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			// The parsed double is truncated toward zero by the int cast, so a parsed 4.7 gives 4
			// divisions and -0.5 gives 0.
			m_Display.YLinMainDivisions = (int)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtYDivisions.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtXDivisions_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.XLinMainDivisions = (int)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtXDivisions.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtSubYDivisions_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.YLinSubDivisions = (int)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtSubYDivisions.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtSubXDivisions_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.XLinSubDivisions = (int)Core.Conversion.FloatingPoint.ConvertStringToDouble(txtSubXDivisions.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void chkXLogScaling_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.XAxisLogScale = chkXLogScaling.Checked;
			m_Display.UpdateDisplayRequest();
		}

		private void chkYLogScaling_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.YAxisLogScale = chkYLogScaling.Checked;
			m_Display.UpdateDisplayRequest();
		}

		private void chkCursorReading_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ShowCursorValue = chkCursorReading.Checked;
			m_Display.UpdateDisplayRequest();
		}

		private void nupTraceWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.TraceWidth = (int)nupTraceWidth.Value;
			m_Display.UpdateDisplayRequest();
		}

		private void chkReportGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ReportGrid = chkReportGrid.Checked;
			m_Display.UpdateDisplayRequest();
		}

		private void chkReportSubGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ReportSubGrid = chkReportSubGrid.Checked;
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Shared by all three report color radios. A switch fires CheckedChanged on both the radio
		/// that is cleared and the one that is set, and each call reads whichever radio is checked
		/// at that moment, so the last call decides. When no radio is checked, the final else
		/// branch selects ColorOnSelectedBackgroundColor.
		/// </summary>
		private void ReportColorSelectionChanged(object sender, System.EventArgs e)
		{
			if (this.radioAsIs.Checked)
			{
				m_Display.ReportColorSetting = ReportColorSetting.AsIs;
				this.clrBackgroundReporting.Enabled = false;
			}
			else
			{
				if (this.radioBlackOnWhite.Checked)
				{
					m_Display.ReportColorSetting = ReportColorSetting.BlackOnWhite;
					this.clrBackgroundReporting.Enabled = false;
				}
				else
				{
					m_Display.ReportColorSetting = ReportColorSetting.ColorOnSelectedBackgroundColor;
					this.clrBackgroundReporting.Enabled = true;
				}
			}
			// Recomputes the picker's enabled state from the display value just written, which
			// gives the same result as the branch above.
			UpdateclrBackgroundColorSetting();
		}

		/// <summary>
		/// Shared by the four shape radios; when none of the first three is checked, the final else
		/// picks Circle.
		/// </summary>
		private void TracePointDrawingChanged(object sender, System.EventArgs e)
		{
			if (this.radioDotShape.Checked)
				m_Display.DotShape = XYGraphControl.dotShape.Dot;
			else if (this.radioPlusShape.Checked)
				m_Display.DotShape = XYGraphControl.dotShape.Plus;
			else if (this.radioCrossShape.Checked)
				m_Display.DotShape = XYGraphControl.dotShape.Cross;
			else
				m_Display.DotShape = XYGraphControl.dotShape.Circle;
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Enables the reporting background picker only for ColorOnSelectedBackgroundColor, the one
		/// mode that uses a chosen background color.
		/// </summary>
		private void UpdateclrBackgroundColorSetting()
		{
			this.clrBackgroundReporting.Enabled = (m_Display.ReportColorSetting == ReportColorSetting.ColorOnSelectedBackgroundColor);
		}

		private void chkAutoScale_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.AutoScaling = chkAutoScale.Checked;
			m_Display.UpdateDisplayRequest();
		}

		private void txtHeaderText_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.HeaderText = txtHeaderText.Text;
		}

		private void chkShowHeader_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ShowHeader = chkShowHeader.Checked;
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Opens the data source dialog and then returns focus to the header box. The inserted
		/// placeholder is only written to HeaderText by txtHeaderText_Validated when focus leaves
		/// that box again.
		/// </summary>
		private void btnHeaderDS_Click(object sender, System.EventArgs e)
		{
			ShowProperties();
			this.txtHeaderText.Focus();
		}

		/// <summary>
		/// Looks for a placeholder near the caret in the header text. If one is found, the dialog
		/// opens with it and replaces it; otherwise the new placeholder is inserted at the current
		/// selection.
		/// </summary>
		private void ShowProperties()
		{
			string strPlaceHolder = String.Empty;
			int	position = Perception.Common.Parser.GetPlaceHolder(txtHeaderText, ref strPlaceHolder);

			// The using block disposes the setup dialog on every path, including when the user
			// cancels.
			using (DataSourceSetupForm setupForm = new DataSourceSetupForm())
			{
				if (strPlaceHolder!=null && strPlaceHolder.Length>0)
				{
					setupForm.Setup.PlaceHolder = strPlaceHolder;
					setupForm.Text = "Replace data source";
				}
				else
					setupForm.Text = "Data source properties";

				if (setupForm.ShowDialog(this) == DialogResult.OK)
				{
					// Caret position saved before the edit and restored afterwards, because
					// replacing the selection moves the caret to the end of the inserted text.
					int reinsertPosition = txtHeaderText.SelectionStart;

					// Selecting the old placeholder's span makes the SelectedText assignment below
					// replace it instead of inserting next to it.
					if (strPlaceHolder.Length>0)
						txtHeaderText.Select(position, strPlaceHolder.Length);

					txtHeaderText.SelectedText=setupForm.Setup.PlaceHolder;

					txtHeaderText.SelectionStart= reinsertPosition;
				}//endif
			}//end using
		}

		private void chkConnectPoint_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ConnectPointsFlag = chkConnectPoint.Checked;
		}

		private void chkSpectrumView_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.SpectrumView = chkSpectrumView.Checked;
		}

		/// <summary>
		/// The display value is set before the enable update, because
		/// UpdateReportHeightWidthEntryControls reads FixedReportSize from the display, not from
		/// the checkbox.
		/// </summary>
		private void chkFixedSize_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.FixedReportSize = chkFixedSize.Checked;
			UpdateReportHeightWidthEntryControls();
		}

		/// <summary>
		/// The width and height boxes and their labels are editable only for a fixed report size;
		/// otherwise they stay visible but disabled.
		/// </summary>
		private void UpdateReportHeightWidthEntryControls()
		{
			txtReportHeight.Enabled = m_Display.FixedReportSize;
			txtReportWidth.Enabled = m_Display.FixedReportSize;
			lblReportHeight.Enabled = m_Display.FixedReportSize;
			lblReportWidth.Enabled = m_Display.FixedReportSize;
		}

		/// <summary>
		/// Text that int.TryParse rejects (empty, "12.5", out of int range) leaves ReportHeight
		/// unchanged, while the box keeps showing the rejected text.
		/// </summary>
		private void txtReportHeight_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			int nTempValue = 0;
			if (int.TryParse(txtReportHeight.Text, out nTempValue))
				m_Display.ReportHeight = nTempValue;
		}

		/// <summary>
		/// Same parse rule as the height box: rejected text leaves ReportWidth unchanged.
		/// </summary>
		private void txtReportWidth_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			int nTempValue = 0;
			if (int.TryParse(txtReportWidth.Text, out nTempValue))
				m_Display.ReportWidth = nTempValue;
		}

		private void txtYFormat_Validated(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.YAxisFormat = txtYFormat.Text;
		}

		private void txtXFormat_Validated(object sender, EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.XAxisFormat = txtXFormat.Text;
		}

		private void clrBackGroundHeaderColorPicker_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.BackHeaderColor = this.clrBackGroundHeaderColorPicker.SelectedColor;
		}

		private void clrForeGroundHeaderColorPicker_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.ForeHeaderColor = this.clrForeGroundHeaderColorPicker.SelectedColor;
		}

		/// <summary>
		/// This picker and clrtraceColorNoDataSource both set TraceColor; the constructor makes
		/// only one of them visible.
		/// </summary>
		private void clrTraceColor_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.TraceColor = this.clrTraceColor.SelectedColor;
		}

		private void clrBackgroundReporting_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.BackgroundReportingColor = this.clrBackgroundReporting.SelectedColor;
		}

		private void clrtraceColorNoDataSource_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.TraceColor = this.clrtraceColorNoDataSource.SelectedColor;
		}

		private void txtLabelYAxis_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.LabelY = txtLabelYAxis.Text;
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// The X axis label box also sets XAxisTimeLabel, the property that txtTimeLabel edits on
		/// the data-source tab, so the two labels stay equal when this box is used.
		/// </summary>
		private void txtLabelXAxis_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.LabelX = txtLabelXAxis.Text;
			m_Display.XAxisTimeLabel = txtLabelXAxis.Text;
			m_Display.UpdateDisplayRequest();
		}

		private void fontSelectorHeader_OnFontSelected(object sender, System.EventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.HeaderFont = fontSelectorHeader.SelectedFont;
			m_Display.UpdateDisplayRequest();
		}

		private void perColorEnvelope_ColorSelected(object sender, Perception.ZENLELIX.ColorPicker.ColorSelectedEventArgs e)
		{
			if (m_bBusy)
				return;
			m_Display.EnvelopeColor = perColorEnvelope.SelectedColor;
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// Envelope levels are kept as double, with no float narrowing, unlike the axis limits.
		/// </summary>
		private void txtFirstYEnvelopeLevel_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy) return;
			m_Display.YEnvelopeLevel1 = Core.Conversion.FloatingPoint.ConvertStringToDouble(txtFirstYEnvelopeLevel.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void txtSecondYEnvelopeLevel_Validated(object sender, System.EventArgs e)
		{
			if (m_bBusy) return;
			m_Display.YEnvelopeLevel2 = Core.Conversion.FloatingPoint.ConvertStringToDouble(txtSecondYEnvelopeLevel.Text);
			m_Display.UpdateDisplayRequest();
		}

		private void chkShowFirstEnvelope_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy) return;
			m_Display.ShowYEnvelopeLine1 = chkShowFirstEnvelope.Checked;
			m_Display.UpdateDisplayRequest();
		}

		private void chkShowSecondEnvelope_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy) return;
			m_Display.ShowYEnvelopeLine2 = chkShowSecondEnvelope.Checked;
			m_Display.UpdateDisplayRequest();
		}

		/// <summary>
		/// The spinner is limited to 1..9 by InitializeComponent, so the int cast never meets a
		/// fractional or out-of-range value.
		/// </summary>
		private void nupEnvelopeLineWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if (m_bBusy) return;
			m_Display.EnvelopeLineWidth = (int)this.nupEnvelopeLineWidth.Value;
			m_Display.UpdateDisplayRequest();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call, not during
			// finalization; the base Form then releases its own resources.
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XYPropertiesForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.grpTraceDrawing = new System.Windows.Forms.GroupBox();
			this.chkSpectrumView = new System.Windows.Forms.CheckBox();
			this.label21 = new System.Windows.Forms.Label();
			this.radioCircleShape = new System.Windows.Forms.RadioButton();
			this.radioCrossShape = new System.Windows.Forms.RadioButton();
			this.radioPlusShape = new System.Windows.Forms.RadioButton();
			this.radioDotShape = new System.Windows.Forms.RadioButton();
			this.chkConnectPoint = new System.Windows.Forms.CheckBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.fontSelectorHeader = new FontSelector();
			this.clrForeGroundHeaderColorPicker = new ColorPickerTest.perColorComboBox();
			this.clrBackGroundHeaderColorPicker = new ColorPickerTest.perColorComboBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.btnHeaderDS = new System.Windows.Forms.Button();
			this.txtHeaderText = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.chkShowHeader = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkShowZeroXLine = new System.Windows.Forms.CheckBox();
			this.chkCursorReading = new System.Windows.Forms.CheckBox();
			this.chkSubGrid = new System.Windows.Forms.CheckBox();
			this.chkShowControlBar = new System.Windows.Forms.CheckBox();
			this.chkShowZeroYLine = new System.Windows.Forms.CheckBox();
			this.chkShowGridLines = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.clrFont = new ColorPickerTest.perColorComboBox();
			this.clrSubGrid = new ColorPickerTest.perColorComboBox();
			this.clrGrid = new ColorPickerTest.perColorComboBox();
			this.clrBackGround = new ColorPickerTest.perColorComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtDisplayName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.chkShowTitle = new System.Windows.Forms.CheckBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.grpLabelXAxis = new System.Windows.Forms.GroupBox();
			this.txtLabelXAxis = new System.Windows.Forms.TextBox();
			this.grpLabelYAxis = new System.Windows.Forms.GroupBox();
			this.txtLabelYAxis = new System.Windows.Forms.TextBox();
			this.lblTraceColor = new System.Windows.Forms.Label();
			this.nupTraceWidth = new System.Windows.Forms.NumericUpDown();
			this.label20 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtXFormat = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.chkXLogScaling = new System.Windows.Forms.CheckBox();
			this.txtSubXDivisions = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtXToVal = new System.Windows.Forms.TextBox();
			this.btnAutoXScale = new System.Windows.Forms.Button();
			this.txtXDivisions = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtXFrom = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtYFormat = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.chkYLogScaling = new System.Windows.Forms.CheckBox();
			this.txtSubYDivisions = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.btnAutoYScale = new System.Windows.Forms.Button();
			this.txtYToVal = new System.Windows.Forms.TextBox();
			this.txtYDivisions = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtYFrom = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.clrtraceColorNoDataSource = new ColorPickerTest.perColorComboBox();
			this.tabDataSource = new System.Windows.Forms.TabPage();
			this.pnlDataSources = new System.Windows.Forms.Panel();
			this.label30 = new System.Windows.Forms.Label();
			this.txtTimeLabel = new System.Windows.Forms.TextBox();
			this.clrTraceColor = new ColorPickerTest.perColorComboBox();
			this.dataSourceSelectorY = new Perception.NavigatorTrees.DataSourceSelector();
			this.chkAutoScale = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dataSourceSelectorX = new Perception.NavigatorTrees.DataSourceSelector();
			this.label7 = new System.Windows.Forms.Label();
			this.chkReplaceChannelColor = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.chkUseCompleteSignal = new System.Windows.Forms.CheckBox();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtFrom = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.tabEnvelopes = new System.Windows.Forms.TabPage();
			this.nupEnvelopeLineWidth = new System.Windows.Forms.NumericUpDown();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.chkShowSecondEnvelope = new System.Windows.Forms.CheckBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtSecondYEnvelopeLevel = new System.Windows.Forms.TextBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.chkShowFirstEnvelope = new System.Windows.Forms.CheckBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txtFirstYEnvelopeLevel = new System.Windows.Forms.TextBox();
			this.perColorEnvelope = new ColorPickerTest.perColorComboBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.grpSize = new System.Windows.Forms.GroupBox();
			this.txtReportWidth = new System.Windows.Forms.TextBox();
			this.lblReportWidth = new System.Windows.Forms.Label();
			this.txtReportHeight = new System.Windows.Forms.TextBox();
			this.lblReportHeight = new System.Windows.Forms.Label();
			this.chkFixedSize = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.clrBackgroundReporting = new ColorPickerTest.perColorComboBox();
			this.radioAsIs = new System.Windows.Forms.RadioButton();
			this.radioBlackOnColor = new System.Windows.Forms.RadioButton();
			this.radioBlackOnWhite = new System.Windows.Forms.RadioButton();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.chkReportSubGrid = new System.Windows.Forms.CheckBox();
			this.chkReportGrid = new System.Windows.Forms.CheckBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.grpTraceDrawing.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.grpLabelXAxis.SuspendLayout();
			this.grpLabelYAxis.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupTraceWidth)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabDataSource.SuspendLayout();
			this.pnlDataSources.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabEnvelopes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupEnvelopeLineWidth)).BeginInit();
			this.groupBox12.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.grpSize.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabDataSource);
			this.tabControl1.Controls.Add(this.tabEnvelopes);
			this.tabControl1.Controls.Add(this.tabPage3);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.grpTraceDrawing);
			this.tabPage1.Controls.Add(this.groupBox9);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.groupBox2);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// grpTraceDrawing
			// 
			this.grpTraceDrawing.Controls.Add(this.chkSpectrumView);
			this.grpTraceDrawing.Controls.Add(this.label21);
			this.grpTraceDrawing.Controls.Add(this.radioCircleShape);
			this.grpTraceDrawing.Controls.Add(this.radioCrossShape);
			this.grpTraceDrawing.Controls.Add(this.radioPlusShape);
			this.grpTraceDrawing.Controls.Add(this.radioDotShape);
			this.grpTraceDrawing.Controls.Add(this.chkConnectPoint);
			resources.ApplyResources(this.grpTraceDrawing, "grpTraceDrawing");
			this.grpTraceDrawing.Name = "grpTraceDrawing";
			this.grpTraceDrawing.TabStop = false;
			// 
			// chkSpectrumView
			// 
			resources.ApplyResources(this.chkSpectrumView, "chkSpectrumView");
			this.chkSpectrumView.Name = "chkSpectrumView";
			this.chkSpectrumView.UseVisualStyleBackColor = true;
			this.chkSpectrumView.CheckedChanged += new System.EventHandler(this.chkSpectrumView_CheckedChanged);
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// radioCircleShape
			// 
			resources.ApplyResources(this.radioCircleShape, "radioCircleShape");
			this.radioCircleShape.Name = "radioCircleShape";
			this.radioCircleShape.TabStop = true;
			this.radioCircleShape.UseVisualStyleBackColor = true;
			this.radioCircleShape.CheckedChanged += new System.EventHandler(this.TracePointDrawingChanged);
			// 
			// radioCrossShape
			// 
			resources.ApplyResources(this.radioCrossShape, "radioCrossShape");
			this.radioCrossShape.Name = "radioCrossShape";
			this.radioCrossShape.TabStop = true;
			this.radioCrossShape.UseVisualStyleBackColor = true;
			this.radioCrossShape.CheckedChanged += new System.EventHandler(this.TracePointDrawingChanged);
			// 
			// radioPlusShape
			// 
			resources.ApplyResources(this.radioPlusShape, "radioPlusShape");
			this.radioPlusShape.Name = "radioPlusShape";
			this.radioPlusShape.TabStop = true;
			this.radioPlusShape.UseVisualStyleBackColor = true;
			this.radioPlusShape.CheckedChanged += new System.EventHandler(this.TracePointDrawingChanged);
			// 
			// radioDotShape
			// 
			resources.ApplyResources(this.radioDotShape, "radioDotShape");
			this.radioDotShape.Name = "radioDotShape";
			this.radioDotShape.TabStop = true;
			this.radioDotShape.UseVisualStyleBackColor = true;
			this.radioDotShape.CheckedChanged += new System.EventHandler(this.TracePointDrawingChanged);
			// 
			// chkConnectPoint
			// 
			resources.ApplyResources(this.chkConnectPoint, "chkConnectPoint");
			this.chkConnectPoint.Name = "chkConnectPoint";
			this.chkConnectPoint.UseVisualStyleBackColor = true;
			this.chkConnectPoint.CheckedChanged += new System.EventHandler(this.chkConnectPoint_CheckedChanged);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.fontSelectorHeader);
			this.groupBox9.Controls.Add(this.clrForeGroundHeaderColorPicker);
			this.groupBox9.Controls.Add(this.clrBackGroundHeaderColorPicker);
			this.groupBox9.Controls.Add(this.label25);
			this.groupBox9.Controls.Add(this.label24);
			this.groupBox9.Controls.Add(this.btnHeaderDS);
			this.groupBox9.Controls.Add(this.txtHeaderText);
			this.groupBox9.Controls.Add(this.label3);
			this.groupBox9.Controls.Add(this.chkShowHeader);
			resources.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			// 
			// fontSelectorHeader
			// 
			this.fontSelectorHeader.FontLabel = "Font:";
			this.fontSelectorHeader.LblFontLeftPosition = 81;
			resources.ApplyResources(this.fontSelectorHeader, "fontSelectorHeader");
			this.fontSelectorHeader.Name = "fontSelectorHeader";
			this.fontSelectorHeader.SelectedButtonText = "&Select...";
			this.fontSelectorHeader.SelectedFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fontSelectorHeader.OnFontSelected += new System.EventHandler(this.fontSelectorHeader_OnFontSelected);
			// 
			// clrForeGroundHeaderColorPicker
			// 
			resources.ApplyResources(this.clrForeGroundHeaderColorPicker, "clrForeGroundHeaderColorPicker");
			this.clrForeGroundHeaderColorPicker.Name = "clrForeGroundHeaderColorPicker";
			this.clrForeGroundHeaderColorPicker.SelectedColor = System.Drawing.Color.Black;
			this.clrForeGroundHeaderColorPicker.UseVisualStyleBackColor = true;
			this.clrForeGroundHeaderColorPicker.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrForeGroundHeaderColorPicker_ColorSelected);
			// 
			// clrBackGroundHeaderColorPicker
			// 
			resources.ApplyResources(this.clrBackGroundHeaderColorPicker, "clrBackGroundHeaderColorPicker");
			this.clrBackGroundHeaderColorPicker.Name = "clrBackGroundHeaderColorPicker";
			this.clrBackGroundHeaderColorPicker.SelectedColor = System.Drawing.Color.Black;
			this.clrBackGroundHeaderColorPicker.UseVisualStyleBackColor = true;
			this.clrBackGroundHeaderColorPicker.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrBackGroundHeaderColorPicker_ColorSelected);
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// btnHeaderDS
			// 
			this.btnHeaderDS.Image = global::Perception.ZENLELIX.XYDisplay.Properties.Resources.DataSource_Icon_16x16;
			resources.ApplyResources(this.btnHeaderDS, "btnHeaderDS");
			this.btnHeaderDS.Name = "btnHeaderDS";
			this.btnHeaderDS.UseVisualStyleBackColor = true;
			this.btnHeaderDS.Click += new System.EventHandler(this.btnHeaderDS_Click);
			// 
			// txtHeaderText
			// 
			resources.ApplyResources(this.txtHeaderText, "txtHeaderText");
			this.txtHeaderText.Name = "txtHeaderText";
			this.txtHeaderText.Validated += new System.EventHandler(this.txtHeaderText_Validated);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// chkShowHeader
			// 
			resources.ApplyResources(this.chkShowHeader, "chkShowHeader");
			this.chkShowHeader.Name = "chkShowHeader";
			this.chkShowHeader.UseVisualStyleBackColor = true;
			this.chkShowHeader.CheckedChanged += new System.EventHandler(this.chkShowHeader_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkShowZeroXLine);
			this.groupBox3.Controls.Add(this.chkCursorReading);
			this.groupBox3.Controls.Add(this.chkSubGrid);
			this.groupBox3.Controls.Add(this.chkShowControlBar);
			this.groupBox3.Controls.Add(this.chkShowZeroYLine);
			this.groupBox3.Controls.Add(this.chkShowGridLines);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// chkShowZeroXLine
			// 
			resources.ApplyResources(this.chkShowZeroXLine, "chkShowZeroXLine");
			this.chkShowZeroXLine.Name = "chkShowZeroXLine";
			this.chkShowZeroXLine.UseVisualStyleBackColor = true;
			this.chkShowZeroXLine.CheckedChanged += new System.EventHandler(this.chkShowZeroXLine_CheckedChanged);
			// 
			// chkCursorReading
			// 
			resources.ApplyResources(this.chkCursorReading, "chkCursorReading");
			this.chkCursorReading.Name = "chkCursorReading";
			this.chkCursorReading.UseVisualStyleBackColor = true;
			this.chkCursorReading.CheckedChanged += new System.EventHandler(this.chkCursorReading_CheckedChanged);
			// 
			// chkSubGrid
			// 
			resources.ApplyResources(this.chkSubGrid, "chkSubGrid");
			this.chkSubGrid.Name = "chkSubGrid";
			this.chkSubGrid.UseVisualStyleBackColor = true;
			this.chkSubGrid.CheckedChanged += new System.EventHandler(this.chkSubGrid_CheckedChanged);
			// 
			// chkShowControlBar
			// 
			resources.ApplyResources(this.chkShowControlBar, "chkShowControlBar");
			this.chkShowControlBar.Name = "chkShowControlBar";
			this.chkShowControlBar.UseVisualStyleBackColor = true;
			this.chkShowControlBar.CheckedChanged += new System.EventHandler(this.chkShowControlBar_CheckedChanged);
			// 
			// chkShowZeroYLine
			// 
			resources.ApplyResources(this.chkShowZeroYLine, "chkShowZeroYLine");
			this.chkShowZeroYLine.Name = "chkShowZeroYLine";
			this.chkShowZeroYLine.UseVisualStyleBackColor = true;
			this.chkShowZeroYLine.CheckedChanged += new System.EventHandler(this.chkShowZeroYLine_CheckedChanged);
			// 
			// chkShowGridLines
			// 
			resources.ApplyResources(this.chkShowGridLines, "chkShowGridLines");
			this.chkShowGridLines.Name = "chkShowGridLines";
			this.chkShowGridLines.UseVisualStyleBackColor = true;
			this.chkShowGridLines.CheckedChanged += new System.EventHandler(this.chkShowGridLines_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.clrFont);
			this.groupBox1.Controls.Add(this.clrSubGrid);
			this.groupBox1.Controls.Add(this.clrGrid);
			this.groupBox1.Controls.Add(this.clrBackGround);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label5);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// clrFont
			// 
			resources.ApplyResources(this.clrFont, "clrFont");
			this.clrFont.Name = "clrFont";
			this.clrFont.SelectedColor = System.Drawing.Color.Black;
			this.clrFont.UseVisualStyleBackColor = true;
			this.clrFont.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrFont_ColorSelected);
			// 
			// clrSubGrid
			// 
			resources.ApplyResources(this.clrSubGrid, "clrSubGrid");
			this.clrSubGrid.Name = "clrSubGrid";
			this.clrSubGrid.SelectedColor = System.Drawing.Color.Black;
			this.clrSubGrid.UseVisualStyleBackColor = true;
			this.clrSubGrid.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrSubGrid_ColorSelected);
			// 
			// clrGrid
			// 
			resources.ApplyResources(this.clrGrid, "clrGrid");
			this.clrGrid.Name = "clrGrid";
			this.clrGrid.SelectedColor = System.Drawing.Color.Black;
			this.clrGrid.UseVisualStyleBackColor = true;
			this.clrGrid.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrGrid_ColorSelected);
			// 
			// clrBackGround
			// 
			resources.ApplyResources(this.clrBackGround, "clrBackGround");
			this.clrBackGround.Name = "clrBackGround";
			this.clrBackGround.SelectedColor = System.Drawing.Color.Black;
			this.clrBackGround.UseVisualStyleBackColor = true;
			this.clrBackGround.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrBackGround_ColorSelected);
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtDisplayName);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.chkShowTitle);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// txtDisplayName
			// 
			resources.ApplyResources(this.txtDisplayName, "txtDisplayName");
			this.txtDisplayName.Name = "txtDisplayName";
			this.txtDisplayName.Validated += new System.EventHandler(this.txtDisplayName_Validated);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// chkShowTitle
			// 
			resources.ApplyResources(this.chkShowTitle, "chkShowTitle");
			this.chkShowTitle.Name = "chkShowTitle";
			this.chkShowTitle.UseVisualStyleBackColor = true;
			this.chkShowTitle.CheckedChanged += new System.EventHandler(this.chkShowTitle_CheckedChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.grpLabelXAxis);
			this.tabPage2.Controls.Add(this.grpLabelYAxis);
			this.tabPage2.Controls.Add(this.lblTraceColor);
			this.tabPage2.Controls.Add(this.nupTraceWidth);
			this.tabPage2.Controls.Add(this.label20);
			this.tabPage2.Controls.Add(this.groupBox5);
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.clrtraceColorNoDataSource);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// grpLabelXAxis
			// 
			this.grpLabelXAxis.Controls.Add(this.txtLabelXAxis);
			resources.ApplyResources(this.grpLabelXAxis, "grpLabelXAxis");
			this.grpLabelXAxis.Name = "grpLabelXAxis";
			this.grpLabelXAxis.TabStop = false;
			// 
			// txtLabelXAxis
			// 
			resources.ApplyResources(this.txtLabelXAxis, "txtLabelXAxis");
			this.txtLabelXAxis.Name = "txtLabelXAxis";
			this.txtLabelXAxis.Validated += new System.EventHandler(this.txtLabelXAxis_Validated);
			// 
			// grpLabelYAxis
			// 
			this.grpLabelYAxis.Controls.Add(this.txtLabelYAxis);
			resources.ApplyResources(this.grpLabelYAxis, "grpLabelYAxis");
			this.grpLabelYAxis.Name = "grpLabelYAxis";
			this.grpLabelYAxis.TabStop = false;
			// 
			// txtLabelYAxis
			// 
			resources.ApplyResources(this.txtLabelYAxis, "txtLabelYAxis");
			this.txtLabelYAxis.Name = "txtLabelYAxis";
			this.txtLabelYAxis.Validated += new System.EventHandler(this.txtLabelYAxis_Validated);
			// 
			// lblTraceColor
			// 
			resources.ApplyResources(this.lblTraceColor, "lblTraceColor");
			this.lblTraceColor.Name = "lblTraceColor";
			// 
			// nupTraceWidth
			// 
			resources.ApplyResources(this.nupTraceWidth, "nupTraceWidth");
			this.nupTraceWidth.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
			this.nupTraceWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupTraceWidth.Name = "nupTraceWidth";
			this.nupTraceWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupTraceWidth.ValueChanged += new System.EventHandler(this.nupTraceWidth_ValueChanged);
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.txtXFormat);
			this.groupBox5.Controls.Add(this.label23);
			this.groupBox5.Controls.Add(this.chkXLogScaling);
			this.groupBox5.Controls.Add(this.txtSubXDivisions);
			this.groupBox5.Controls.Add(this.label18);
			this.groupBox5.Controls.Add(this.txtXToVal);
			this.groupBox5.Controls.Add(this.btnAutoXScale);
			this.groupBox5.Controls.Add(this.txtXDivisions);
			this.groupBox5.Controls.Add(this.label13);
			this.groupBox5.Controls.Add(this.label10);
			this.groupBox5.Controls.Add(this.txtXFrom);
			this.groupBox5.Controls.Add(this.label11);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// txtXFormat
			// 
			resources.ApplyResources(this.txtXFormat, "txtXFormat");
			this.txtXFormat.Name = "txtXFormat";
			this.txtXFormat.Validated += new System.EventHandler(this.txtXFormat_Validated);
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// chkXLogScaling
			// 
			resources.ApplyResources(this.chkXLogScaling, "chkXLogScaling");
			this.chkXLogScaling.Name = "chkXLogScaling";
			this.chkXLogScaling.UseVisualStyleBackColor = true;
			this.chkXLogScaling.CheckedChanged += new System.EventHandler(this.chkXLogScaling_CheckedChanged);
			// 
			// txtSubXDivisions
			// 
			resources.ApplyResources(this.txtSubXDivisions, "txtSubXDivisions");
			this.txtSubXDivisions.Name = "txtSubXDivisions";
			this.txtSubXDivisions.Validated += new System.EventHandler(this.txtSubXDivisions_Validated);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// txtXToVal
			// 
			resources.ApplyResources(this.txtXToVal, "txtXToVal");
			this.txtXToVal.Name = "txtXToVal";
			this.txtXToVal.Validated += new System.EventHandler(this.txtXToVal_Validated);
			// 
			// btnAutoXScale
			// 
			resources.ApplyResources(this.btnAutoXScale, "btnAutoXScale");
			this.btnAutoXScale.Name = "btnAutoXScale";
			this.btnAutoXScale.UseVisualStyleBackColor = true;
			this.btnAutoXScale.Click += new System.EventHandler(this.btnAutoXScale_Click);
			// 
			// txtXDivisions
			// 
			resources.ApplyResources(this.txtXDivisions, "txtXDivisions");
			this.txtXDivisions.Name = "txtXDivisions";
			this.txtXDivisions.Validated += new System.EventHandler(this.txtXDivisions_Validated);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// txtXFrom
			// 
			resources.ApplyResources(this.txtXFrom, "txtXFrom");
			this.txtXFrom.Name = "txtXFrom";
			this.txtXFrom.Validated += new System.EventHandler(this.txtXAxisFrom_Validated);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtYFormat);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.chkYLogScaling);
			this.groupBox4.Controls.Add(this.txtSubYDivisions);
			this.groupBox4.Controls.Add(this.label17);
			this.groupBox4.Controls.Add(this.btnAutoYScale);
			this.groupBox4.Controls.Add(this.txtYToVal);
			this.groupBox4.Controls.Add(this.txtYDivisions);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.txtYFrom);
			this.groupBox4.Controls.Add(this.label8);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// txtYFormat
			// 
			resources.ApplyResources(this.txtYFormat, "txtYFormat");
			this.txtYFormat.Name = "txtYFormat";
			this.txtYFormat.Validated += new System.EventHandler(this.txtYFormat_Validated);
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// chkYLogScaling
			// 
			resources.ApplyResources(this.chkYLogScaling, "chkYLogScaling");
			this.chkYLogScaling.Name = "chkYLogScaling";
			this.chkYLogScaling.UseVisualStyleBackColor = true;
			this.chkYLogScaling.CheckedChanged += new System.EventHandler(this.chkYLogScaling_CheckedChanged);
			// 
			// txtSubYDivisions
			// 
			resources.ApplyResources(this.txtSubYDivisions, "txtSubYDivisions");
			this.txtSubYDivisions.Name = "txtSubYDivisions";
			this.txtSubYDivisions.Validated += new System.EventHandler(this.txtSubYDivisions_Validated);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// btnAutoYScale
			// 
			resources.ApplyResources(this.btnAutoYScale, "btnAutoYScale");
			this.btnAutoYScale.Name = "btnAutoYScale";
			this.btnAutoYScale.UseVisualStyleBackColor = true;
			this.btnAutoYScale.Click += new System.EventHandler(this.btnAutoYScale_Click);
			// 
			// txtYToVal
			// 
			resources.ApplyResources(this.txtYToVal, "txtYToVal");
			this.txtYToVal.Name = "txtYToVal";
			this.txtYToVal.Validated += new System.EventHandler(this.txtYToVal_Validated);
			// 
			// txtYDivisions
			// 
			resources.ApplyResources(this.txtYDivisions, "txtYDivisions");
			this.txtYDivisions.Name = "txtYDivisions";
			this.txtYDivisions.Validated += new System.EventHandler(this.txtYDivisions_Validated);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// txtYFrom
			// 
			resources.ApplyResources(this.txtYFrom, "txtYFrom");
			this.txtYFrom.Name = "txtYFrom";
			this.txtYFrom.Validated += new System.EventHandler(this.txtYAxisFrom_Validated);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// clrtraceColorNoDataSource
			// 
			resources.ApplyResources(this.clrtraceColorNoDataSource, "clrtraceColorNoDataSource");
			this.clrtraceColorNoDataSource.Name = "clrtraceColorNoDataSource";
			this.clrtraceColorNoDataSource.SelectedColor = System.Drawing.Color.Black;
			this.clrtraceColorNoDataSource.UseVisualStyleBackColor = true;
			this.clrtraceColorNoDataSource.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrtraceColorNoDataSource_ColorSelected);
			// 
			// tabDataSource
			// 
			this.tabDataSource.Controls.Add(this.pnlDataSources);
			this.tabDataSource.Controls.Add(this.groupBox6);
			resources.ApplyResources(this.tabDataSource, "tabDataSource");
			this.tabDataSource.Name = "tabDataSource";
			this.tabDataSource.UseVisualStyleBackColor = true;
			// 
			// pnlDataSources
			// 
			this.pnlDataSources.Controls.Add(this.label30);
			this.pnlDataSources.Controls.Add(this.txtTimeLabel);
			this.pnlDataSources.Controls.Add(this.clrTraceColor);
			this.pnlDataSources.Controls.Add(this.dataSourceSelectorY);
			this.pnlDataSources.Controls.Add(this.chkAutoScale);
			this.pnlDataSources.Controls.Add(this.label6);
			this.pnlDataSources.Controls.Add(this.dataSourceSelectorX);
			this.pnlDataSources.Controls.Add(this.label7);
			this.pnlDataSources.Controls.Add(this.chkReplaceChannelColor);
			resources.ApplyResources(this.pnlDataSources, "pnlDataSources");
			this.pnlDataSources.Name = "pnlDataSources";
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// txtTimeLabel
			// 
			resources.ApplyResources(this.txtTimeLabel, "txtTimeLabel");
			this.txtTimeLabel.Name = "txtTimeLabel";
			this.txtTimeLabel.Validated += new System.EventHandler(this.txtTimeLabel_Validated);
			// 
			// clrTraceColor
			// 
			resources.ApplyResources(this.clrTraceColor, "clrTraceColor");
			this.clrTraceColor.Name = "clrTraceColor";
			this.clrTraceColor.SelectedColor = System.Drawing.Color.Black;
			this.clrTraceColor.UseVisualStyleBackColor = true;
			this.clrTraceColor.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrTraceColor_ColorSelected);
			// 
			// dataSourceSelectorY
			// 
			this.dataSourceSelectorY.BlockSearchResultListOnNumericalInput = true;
			resources.ApplyResources(this.dataSourceSelectorY, "dataSourceSelectorY");
			this.dataSourceSelectorY.Name = "dataSourceSelectorY";
			this.dataSourceSelectorY.Validated += new System.EventHandler(this.dataSourceSelectorY_Validated);
			// 
			// chkAutoScale
			// 
			resources.ApplyResources(this.chkAutoScale, "chkAutoScale");
			this.chkAutoScale.Name = "chkAutoScale";
			this.chkAutoScale.UseVisualStyleBackColor = true;
			this.chkAutoScale.CheckedChanged += new System.EventHandler(this.chkAutoScale_CheckedChanged);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// dataSourceSelectorX
			// 
			this.dataSourceSelectorX.BlockSearchResultListOnNumericalInput = true;
			resources.ApplyResources(this.dataSourceSelectorX, "dataSourceSelectorX");
			this.dataSourceSelectorX.Name = "dataSourceSelectorX";
			this.dataSourceSelectorX.Validated += new System.EventHandler(this.dataSourceSelectorX_Validated);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// chkReplaceChannelColor
			// 
			resources.ApplyResources(this.chkReplaceChannelColor, "chkReplaceChannelColor");
			this.chkReplaceChannelColor.Name = "chkReplaceChannelColor";
			this.chkReplaceChannelColor.UseVisualStyleBackColor = true;
			this.chkReplaceChannelColor.CheckedChanged += new System.EventHandler(this.chkReplaceChannelColor_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.chkUseCompleteSignal);
			this.groupBox6.Controls.Add(this.txtTo);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.txtFrom);
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.label16);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// chkUseCompleteSignal
			// 
			resources.ApplyResources(this.chkUseCompleteSignal, "chkUseCompleteSignal");
			this.chkUseCompleteSignal.Name = "chkUseCompleteSignal";
			this.chkUseCompleteSignal.UseVisualStyleBackColor = true;
			this.chkUseCompleteSignal.CheckedChanged += new System.EventHandler(this.chkUseCompleteSignal_CheckedChanged);
			// 
			// txtTo
			// 
			resources.ApplyResources(this.txtTo, "txtTo");
			this.txtTo.Name = "txtTo";
			this.txtTo.Validated += new System.EventHandler(this.txtTo_Validated);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// txtFrom
			// 
			resources.ApplyResources(this.txtFrom, "txtFrom");
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Validated += new System.EventHandler(this.txtFrom_Validated);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// tabEnvelopes
			// 
			this.tabEnvelopes.Controls.Add(this.nupEnvelopeLineWidth);
			this.tabEnvelopes.Controls.Add(this.label29);
			this.tabEnvelopes.Controls.Add(this.label28);
			this.tabEnvelopes.Controls.Add(this.groupBox12);
			this.tabEnvelopes.Controls.Add(this.groupBox11);
			this.tabEnvelopes.Controls.Add(this.perColorEnvelope);
			resources.ApplyResources(this.tabEnvelopes, "tabEnvelopes");
			this.tabEnvelopes.Name = "tabEnvelopes";
			this.tabEnvelopes.UseVisualStyleBackColor = true;
			// 
			// nupEnvelopeLineWidth
			// 
			resources.ApplyResources(this.nupEnvelopeLineWidth, "nupEnvelopeLineWidth");
			this.nupEnvelopeLineWidth.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
			this.nupEnvelopeLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupEnvelopeLineWidth.Name = "nupEnvelopeLineWidth";
			this.nupEnvelopeLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupEnvelopeLineWidth.ValueChanged += new System.EventHandler(this.nupEnvelopeLineWidth_ValueChanged);
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.chkShowSecondEnvelope);
			this.groupBox12.Controls.Add(this.label27);
			this.groupBox12.Controls.Add(this.txtSecondYEnvelopeLevel);
			resources.ApplyResources(this.groupBox12, "groupBox12");
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.TabStop = false;
			// 
			// chkShowSecondEnvelope
			// 
			resources.ApplyResources(this.chkShowSecondEnvelope, "chkShowSecondEnvelope");
			this.chkShowSecondEnvelope.Name = "chkShowSecondEnvelope";
			this.chkShowSecondEnvelope.UseVisualStyleBackColor = true;
			this.chkShowSecondEnvelope.CheckedChanged += new System.EventHandler(this.chkShowSecondEnvelope_CheckedChanged);
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// txtSecondYEnvelopeLevel
			// 
			resources.ApplyResources(this.txtSecondYEnvelopeLevel, "txtSecondYEnvelopeLevel");
			this.txtSecondYEnvelopeLevel.Name = "txtSecondYEnvelopeLevel";
			this.txtSecondYEnvelopeLevel.Validated += new System.EventHandler(this.txtSecondYEnvelopeLevel_Validated);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.chkShowFirstEnvelope);
			this.groupBox11.Controls.Add(this.label26);
			this.groupBox11.Controls.Add(this.txtFirstYEnvelopeLevel);
			resources.ApplyResources(this.groupBox11, "groupBox11");
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.TabStop = false;
			// 
			// chkShowFirstEnvelope
			// 
			resources.ApplyResources(this.chkShowFirstEnvelope, "chkShowFirstEnvelope");
			this.chkShowFirstEnvelope.Name = "chkShowFirstEnvelope";
			this.chkShowFirstEnvelope.UseVisualStyleBackColor = true;
			this.chkShowFirstEnvelope.CheckedChanged += new System.EventHandler(this.chkShowFirstEnvelope_CheckedChanged);
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// txtFirstYEnvelopeLevel
			// 
			resources.ApplyResources(this.txtFirstYEnvelopeLevel, "txtFirstYEnvelopeLevel");
			this.txtFirstYEnvelopeLevel.Name = "txtFirstYEnvelopeLevel";
			this.txtFirstYEnvelopeLevel.Validated += new System.EventHandler(this.txtFirstYEnvelopeLevel_Validated);
			// 
			// perColorEnvelope
			// 
			resources.ApplyResources(this.perColorEnvelope, "perColorEnvelope");
			this.perColorEnvelope.Name = "perColorEnvelope";
			this.perColorEnvelope.SelectedColor = System.Drawing.Color.Black;
			this.perColorEnvelope.UseVisualStyleBackColor = true;
			this.perColorEnvelope.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.perColorEnvelope_ColorSelected);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.grpSize);
			this.tabPage3.Controls.Add(this.groupBox8);
			this.tabPage3.Controls.Add(this.groupBox7);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// grpSize
			// 
			this.grpSize.Controls.Add(this.txtReportWidth);
			this.grpSize.Controls.Add(this.lblReportWidth);
			this.grpSize.Controls.Add(this.txtReportHeight);
			this.grpSize.Controls.Add(this.lblReportHeight);
			this.grpSize.Controls.Add(this.chkFixedSize);
			resources.ApplyResources(this.grpSize, "grpSize");
			this.grpSize.Name = "grpSize";
			this.grpSize.TabStop = false;
			// 
			// txtReportWidth
			// 
			resources.ApplyResources(this.txtReportWidth, "txtReportWidth");
			this.txtReportWidth.Name = "txtReportWidth";
			this.txtReportWidth.Validated += new System.EventHandler(this.txtReportWidth_Validated);
			// 
			// lblReportWidth
			// 
			resources.ApplyResources(this.lblReportWidth, "lblReportWidth");
			this.lblReportWidth.Name = "lblReportWidth";
			// 
			// txtReportHeight
			// 
			resources.ApplyResources(this.txtReportHeight, "txtReportHeight");
			this.txtReportHeight.Name = "txtReportHeight";
			this.txtReportHeight.Validated += new System.EventHandler(this.txtReportHeight_Validated);
			// 
			// lblReportHeight
			// 
			resources.ApplyResources(this.lblReportHeight, "lblReportHeight");
			this.lblReportHeight.Name = "lblReportHeight";
			// 
			// chkFixedSize
			// 
			resources.ApplyResources(this.chkFixedSize, "chkFixedSize");
			this.chkFixedSize.Name = "chkFixedSize";
			this.chkFixedSize.UseVisualStyleBackColor = true;
			this.chkFixedSize.CheckedChanged += new System.EventHandler(this.chkFixedSize_CheckedChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.clrBackgroundReporting);
			this.groupBox8.Controls.Add(this.radioAsIs);
			this.groupBox8.Controls.Add(this.radioBlackOnColor);
			this.groupBox8.Controls.Add(this.radioBlackOnWhite);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// clrBackgroundReporting
			// 
			resources.ApplyResources(this.clrBackgroundReporting, "clrBackgroundReporting");
			this.clrBackgroundReporting.Name = "clrBackgroundReporting";
			this.clrBackgroundReporting.SelectedColor = System.Drawing.Color.Black;
			this.clrBackgroundReporting.UseVisualStyleBackColor = true;
			this.clrBackgroundReporting.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.clrBackgroundReporting_ColorSelected);
			// 
			// radioAsIs
			// 
			resources.ApplyResources(this.radioAsIs, "radioAsIs");
			this.radioAsIs.Name = "radioAsIs";
			this.radioAsIs.TabStop = true;
			this.radioAsIs.UseVisualStyleBackColor = true;
			this.radioAsIs.CheckedChanged += new System.EventHandler(this.ReportColorSelectionChanged);
			// 
			// radioBlackOnColor
			// 
			resources.ApplyResources(this.radioBlackOnColor, "radioBlackOnColor");
			this.radioBlackOnColor.Name = "radioBlackOnColor";
			this.radioBlackOnColor.TabStop = true;
			this.radioBlackOnColor.UseVisualStyleBackColor = true;
			this.radioBlackOnColor.CheckedChanged += new System.EventHandler(this.ReportColorSelectionChanged);
			// 
			// radioBlackOnWhite
			// 
			resources.ApplyResources(this.radioBlackOnWhite, "radioBlackOnWhite");
			this.radioBlackOnWhite.Name = "radioBlackOnWhite";
			this.radioBlackOnWhite.TabStop = true;
			this.radioBlackOnWhite.UseVisualStyleBackColor = true;
			this.radioBlackOnWhite.CheckedChanged += new System.EventHandler(this.ReportColorSelectionChanged);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.chkReportSubGrid);
			this.groupBox7.Controls.Add(this.chkReportGrid);
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// chkReportSubGrid
			// 
			resources.ApplyResources(this.chkReportSubGrid, "chkReportSubGrid");
			this.chkReportSubGrid.Name = "chkReportSubGrid";
			this.chkReportSubGrid.UseVisualStyleBackColor = true;
			this.chkReportSubGrid.CheckedChanged += new System.EventHandler(this.chkReportSubGrid_CheckedChanged);
			// 
			// chkReportGrid
			// 
			resources.ApplyResources(this.chkReportGrid, "chkReportGrid");
			this.chkReportGrid.Name = "chkReportGrid";
			this.chkReportGrid.UseVisualStyleBackColor = true;
			this.chkReportGrid.CheckedChanged += new System.EventHandler(this.chkReportGrid_CheckedChanged);
			// 
			// XYPropertiesForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XYPropertiesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.grpTraceDrawing.ResumeLayout(false);
			this.grpTraceDrawing.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.grpLabelXAxis.ResumeLayout(false);
			this.grpLabelXAxis.PerformLayout();
			this.grpLabelYAxis.ResumeLayout(false);
			this.grpLabelYAxis.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupTraceWidth)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabDataSource.ResumeLayout(false);
			this.pnlDataSources.ResumeLayout(false);
			this.pnlDataSources.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabEnvelopes.ResumeLayout(false);
			this.tabEnvelopes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupEnvelopeLineWidth)).EndInit();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.grpSize.ResumeLayout(false);
			this.grpSize.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}

}

/*
 * Builds a dialog that edits a trigger-table Preferences object across four tabs: general display
 * and filter options, the time-marker format, delta-T formatting and up to ten extra columns.
 * InitParams copies each stored value into its control. UpdatePreferences writes the same pairs
 * back. HasParameterBeenChanged compares those pairs to answer IsDirty. The constructor does not
 * call InitParams, so the controls show designer defaults until it runs. UpdateUI keeps the filter
 * controls enabled and the extra-column rows visible to match the filter check box and the column
 * count.
 */
using System;
using Perception.Common;
using Perception.Components;
using System.Windows.Forms;

namespace Perception.TriggerTableEx
{
    public class TriggerTableExProperties : System.Windows.Forms.Form
    {
    #region Components and properties

        /// <summary>
        /// The Preferences instance passed to the constructor. InitParams and
        /// HasParameterBeenChanged read from it, and UpdatePreferences writes back into it.
        /// </summary>
        private Preferences m_Preferences;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private Label label1;
        private CheckBox chkShowEventMarks;
        private CheckBox chkShowTriggers;
        private TabPage tabPage2;
        private Panel panel2;
        private RadioButton radioDateShort;
        private Label label4;
        private RadioButton radioDateLong;
        private RadioButton radioDateNone;
        private Panel panel1;
        private RadioButton radioLocal;
        private Label label3;
        private RadioButton radioUTC;
        private RadioButton radioRelative;
        private NumericUpDown nupDecimals;
        private Label label2;
        private ComboBox cbxDisplays;
        private Label label5;
        private TabPage tabPage3;
        private DeltaTFormatting deltaTFormatting1;
        private TextBox txtFilterTypeString;
        private Label lblFilter;
        private Label label6;
        private CheckBox chkFilterTypeEnabled;
        private Label lblFilterExplained;
        private ComboBox cbxDisplays2;
        private Label label7;
        private TabPage tabPage4;
        private NumericUpDown numNumberOfColumns;
        private Label label8;
        /// <summary>
        /// Holds the ten designer-created column rows in order, so slot i is extraColumnEntry(i+1).
        /// Its length of ten matches the Maximum of 10 on numNumberOfColumns, which keeps every
        /// column loop inside the array.
        /// </summary>
        private Perception.TriggerTableEx.ExtraColumnEntry[] m_ExtraColumns;
        private ExtraColumnEntry extraColumnEntry1;
        private ExtraColumnEntry extraColumnEntry10;
        private ExtraColumnEntry extraColumnEntry9;
        private ExtraColumnEntry extraColumnEntry8;
        private ExtraColumnEntry extraColumnEntry7;
        private ExtraColumnEntry extraColumnEntry6;
        private ExtraColumnEntry extraColumnEntry5;
        private ExtraColumnEntry extraColumnEntry4;
        private ExtraColumnEntry extraColumnEntry3;
        private ExtraColumnEntry extraColumnEntry2;
        private Label lblColumnWaveform;
        private Label lblColumnTitle;
        private Label lblNumberOfColumns;
        private Label lblOutputFormat;
        private TextBox txtTableName;
        private Label label9;
        private Label label10;
        private Label label12;
        private NumericUpDown numExtraDelay;
        private Label label11;
        private Panel panelExtraDelay;
        /// <summary>
        /// Component container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        // Returns whether the contents of the form have been
        // changed by the user.
        public bool IsDirty
        {
            // Computed on each read by comparing the mapped controls with m_Preferences, so it
            // reflects the controls' current state rather than a flag set by events.
            get { return HasParameterBeenChanged(); }
        }

        /// <summary>
        /// Exposes the table-name text box directly. Neither InitParams nor UpdatePreferences
        /// touches it, so the caller sets and reads it itself.
        /// </summary>
        public string TableName
        {
            get { return txtTableName.Text; }
            set { txtTableName.Text = value; }
        }

        /// <summary>
        /// Order matters here. The designer must create the rows before InitExtraColumns stores
        /// them, and UpdateUI indexes that array, so it has to come last.
        /// </summary>
        public TriggerTableExProperties(Preferences preferences)
        {
            m_Preferences = preferences;
            InitializeComponent();
            InitExtraColumns();

            UpdateUI();
        }

        /// <summary>
        /// Slot order decides which rows UpdateUI shows first and which preference column each row
        /// maps to.
        /// </summary>
        private void InitExtraColumns()
        {
            m_ExtraColumns = new ExtraColumnEntry[10];
            m_ExtraColumns[0] = extraColumnEntry1;
            m_ExtraColumns[1] = extraColumnEntry2;
            m_ExtraColumns[2] = extraColumnEntry3;
            m_ExtraColumns[3] = extraColumnEntry4;
            m_ExtraColumns[4] = extraColumnEntry5;
            m_ExtraColumns[5] = extraColumnEntry6;
            m_ExtraColumns[6] = extraColumnEntry7;
            m_ExtraColumns[7] = extraColumnEntry8;
            m_ExtraColumns[8] = extraColumnEntry9;
            m_ExtraColumns[9] = extraColumnEntry10;
        }

    #region Populate from preferences and update preferences

        // Initialises controls based on values passed to form
        internal void InitParams()
        {
            // The stored values must fit the control ranges: TimemarkerDecimals 0–9, ExtraDelay
            // 0–10000 and at most ten extra columns. Assigning a NumericUpDown value outside its
            // range throws ArgumentOutOfRangeException.
            chkShowTriggers.Checked = m_Preferences.ShowTriggers;

            chkShowEventMarks.Checked = m_Preferences.ShowEventMarks;

            nupDecimals.Value = m_Preferences.TimemarkerDecimals;
            // An unrecognised time format falls back to Relative. HasParameterBeenChanged uses the
            // same fallback, so such a stored value does not by itself make the form dirty.
            switch (m_Preferences.TimemarkerTimeFormat)
            {
                case TrigTimeFormat.Relative:
                    radioRelative.Checked = true;
                    break;

                case TrigTimeFormat.Local:
                    radioLocal.Checked = true;
                    break;

                case TrigTimeFormat.UTC:
                    radioUTC.Checked = true;
                    break;
                default:
                    radioRelative.Checked = true;
                    break;
            }

            // Same pattern for dates, with None as the fallback for any unrecognised value.
            switch(m_Preferences.TimemarkerDateFormat)
            {
                case DateFormat.None:
                    radioDateNone.Checked = true;
                    break;
                case DateFormat.Short:
                    radioDateShort.Checked = true;
                    break;
                case DateFormat.Long:
                    radioDateLong.Checked = true;
                    break;
                default:
                    radioDateNone.Checked = true;
                    break;
            }

            // Each box is rebuilt from the displays registered right now, so a stored link to a
            // display that is no longer listed falls back to the first entry.
            ConfigureDisplayComboBox(cbxDisplays, m_Preferences.LinkedDisplay1);
            ConfigureDisplayComboBox(cbxDisplays2, m_Preferences.LinkedDisplay2);
            
            deltaTFormatting1.FormatDeltaT = m_Preferences.DT_Format;
            deltaTFormatting1.AutoThresholdDeltaT = m_Preferences.DT_AutoThreshold;
            deltaTFormatting1.NumberOfDecimals = m_Preferences.DT_Decimals;
            deltaTFormatting1.NumberOfDigits = m_Preferences.DT_NumberOfDigits;
            deltaTFormatting1.SecondsFormat = m_Preferences.DT_TrigSecondsFormat;
            deltaTFormatting1.AfterSeparator = m_Preferences.DT_AfterSeparator;
            deltaTFormatting1.BeforeSeparator = m_Preferences.DT_BeforeSeparator;

            chkFilterTypeEnabled.Checked = m_Preferences.FilterEnabled;
            txtFilterTypeString.Text = m_Preferences.FilterString;

            // Extra Columns
            numNumberOfColumns.Value = m_Preferences.ExtraColumns.Count;
            // If the count differs from the control's previous value, setting it raised
            // ValueChanged and UpdateUI already showed rows 0 to Count-1. Rows beyond the count
            // keep whatever they held.
            for (int ColumnNumber = 0; ColumnNumber < m_Preferences.ExtraColumns.Count; ColumnNumber++)
            {
                m_ExtraColumns[ColumnNumber].ColumnTitle = m_Preferences.ExtraColumns[ColumnNumber].Title;
                m_ExtraColumns[ColumnNumber].ColumnDataSource = m_Preferences.ExtraColumns[ColumnNumber].DataSource;
                m_ExtraColumns[ColumnNumber].FormatString = m_Preferences.ExtraColumns[ColumnNumber].FormatString;
            }

            numExtraDelay.Value = m_Preferences.ExtraDelay;
        }

        /// <summary>
        /// Rebuilds the list as each display's UserName followed by the no-link entry, then selects
        /// by text. A selection already present in the box overrides cSelectedDisplay, so a repeat
        /// call keeps the user's choice. Example: displays A and B with a saved name of B give the
        /// items A, B, no-link and index 1. A saved name of C matches nothing and falls back to
        /// index 0, which is A. A null or empty name also selects index 0.
        /// </summary>
        private void ConfigureDisplayComboBox(
            System.Windows.Forms.ComboBox DisplayComboBox,
            string cSelectedDisplay)
        {
            // Save previous selection if there is one
            if (DisplayComboBox.SelectedItem != null)
            {
                cSelectedDisplay = (string)DisplayComboBox.SelectedItem;
            }

            var iProgram = ProgramProvider.Program;
            DisplayComboBox.Items.Clear();

            var displays = iProgram.ComponentManager.GetAllOfType<IDisplay>();

            // With no display list the box stays cleared with nothing selected, so SelectedItem
            // reads null afterwards and Enabled is left unchanged.
            if (displays == null)
            {
                return;
            }

            foreach (var display in displays)
            {
                DisplayComboBox.Items.Add(display.UserName);
            }

            // The no-link entry goes last, so index 0 is a real display whenever one exists. With
            // no displays it becomes the only item, and both fallbacks select it.
            DisplayComboBox.Items.Add(Perception.TriggerTableEx.Properties.Resources.STR_NO_LINK);

            DisplayComboBox.Enabled = true;
            if ((cSelectedDisplay == null) || (cSelectedDisplay.Length == 0))
            {
                DisplayComboBox.SelectedIndex = 0;
            }
            else
            {
                for (int i = 0; i < DisplayComboBox.Items.Count; i++)
                {
                    if (DisplayComboBox.Items[i].ToString() == cSelectedDisplay)
                    {
                        DisplayComboBox.SelectedIndex = i;
                        break;
                    }
                }

                // Clearing the items reset SelectedIndex to -1, so a value still at -1 here means
                // no item text matched.
                if (-1 == DisplayComboBox.SelectedIndex)
                {
                    DisplayComboBox.SelectedIndex = 0;
                }
            }
        }

        // Checks to see if the user has changed the parameters.
        private bool HasParameterBeenChanged()
        {
            System.Int32 i;

            // Returns on the first difference found, so the order of the checks affects only how
            // soon it stops, not the result. The table name is not part of this comparison.
            if (chkShowTriggers.Checked != m_Preferences.ShowTriggers)
                return true;

            if (chkShowEventMarks.Checked != m_Preferences.ShowEventMarks)
                return true;

            if (nupDecimals.Value != m_Preferences.TimemarkerDecimals)
                return true;

            if ((int)numNumberOfColumns.Value != m_Preferences.ExtraColumns.Count)
                return true;

            // Mirrors the fallbacks in InitParams: a stored value outside the three named cases
            // counts as Relative.
            switch (m_Preferences.TimemarkerTimeFormat)
            {
                case TrigTimeFormat.Relative:
                    if (!radioRelative.Checked)
                        return true;
                    break;
                case TrigTimeFormat.Local:
                    if (!radioLocal.Checked)
                        return true;
                    break;
                case TrigTimeFormat.UTC:
                    if (!radioUTC.Checked)
                        return true;
                    break;
                default:
                    if (!radioRelative.Checked)
                        return true;
                    break;
            }

            switch (m_Preferences.TimemarkerDateFormat)
            {
                case DateFormat.None:
                    if (!radioDateNone.Checked)
                        return true;
                    break;
                case DateFormat.Short:
                    if (!radioDateShort.Checked)
                        return true;
                    break;
                case DateFormat.Long:
                    if (!radioDateLong.Checked)
                        return true;
                    break;
                default:
                    if (!radioDateNone.Checked)
                        return true;
                    break;
            }

            // Compares string contents. When the box has no selection, SelectedItem is null and
            // matches only a null stored name.
            if ((string)cbxDisplays.SelectedItem != m_Preferences.LinkedDisplay1)
                return true;

            if ((string)cbxDisplays2.SelectedItem != m_Preferences.LinkedDisplay2)
                return true;

            if (deltaTFormatting1.AutoThresholdDeltaT != m_Preferences.DT_AutoThreshold)
                return true;
            if (deltaTFormatting1.FormatDeltaT != m_Preferences.DT_Format)
                return true;
            if (deltaTFormatting1.NumberOfDecimals != m_Preferences.DT_Decimals)
                return true;
            if (deltaTFormatting1.NumberOfDigits != m_Preferences.DT_NumberOfDigits)
                return true;
            if (deltaTFormatting1.SecondsFormat != m_Preferences.DT_TrigSecondsFormat)
                return true;
            if (deltaTFormatting1.AfterSeparator != m_Preferences.DT_AfterSeparator)
                return true;
            if (deltaTFormatting1.BeforeSeparator != m_Preferences.DT_BeforeSeparator)
                return true;

            if (chkFilterTypeEnabled.Checked != m_Preferences.FilterEnabled)
                return true;

            if (txtFilterTypeString.Text != m_Preferences.FilterString)
                return true;

            // Extra Columns
            int NumberOfColumns = (int)numNumberOfColumns.Value;
            int NumberOfColumnsPrev = m_Preferences.ExtraColumns.Count;
            if (NumberOfColumns != NumberOfColumnsPrev)
                return true;
            // The counts were just confirmed equal, so NumberOfColumnsPrev also bounds the rows in
            // m_ExtraColumns. Rows and list entries are compared by position.
            for (i = 0; i < NumberOfColumnsPrev; i++)
            {
                if (m_ExtraColumns[i].ColumnTitle != m_Preferences.ExtraColumns[i].Title)
                    return true;
                if (m_ExtraColumns[i].ColumnDataSource != m_Preferences.ExtraColumns[i].DataSource)
                    return true;
                if (m_ExtraColumns[i].FormatString != m_Preferences.ExtraColumns[i].FormatString)
                    return true;
            }

            if (numExtraDelay.Value != m_Preferences.ExtraDelay)
                return true;

            return false;
        }

        // Writes selected parameters from controls back to Preferences object
        internal void UpdatePreferences()
        {
            System.Int32 i;

            m_Preferences.ShowTriggers = chkShowTriggers.Checked;
            m_Preferences.ShowEventMarks = chkShowEventMarks.Checked;

            m_Preferences.TimemarkerDecimals = (int)nupDecimals.Value;

            // Each radio group is read in order, with the last option as the catch-all: if neither
            // Relative nor Local is checked, the result is UTC even when no button in the group is
            // checked.
            if (radioRelative.Checked)
                m_Preferences.TimemarkerTimeFormat = TrigTimeFormat.Relative;
            else if (radioLocal.Checked)
                m_Preferences.TimemarkerTimeFormat = TrigTimeFormat.Local;
            else
                m_Preferences.TimemarkerTimeFormat = TrigTimeFormat.UTC;

            // Same catch-all for dates: anything other than None or Short is stored as Long.
            if (radioDateNone.Checked)
                m_Preferences.TimemarkerDateFormat = DateFormat.None;
            else if (radioDateShort.Checked)
                m_Preferences.TimemarkerDateFormat = DateFormat.Short;
            else
                m_Preferences.TimemarkerDateFormat = DateFormat.Long;

            // Stores the selected item text. That is the no-link resource string when that entry
            // is chosen, or null when the box has no selection.
            m_Preferences.LinkedDisplay1 = (string)cbxDisplays.SelectedItem;

            m_Preferences.LinkedDisplay2 = (string)cbxDisplays2.SelectedItem;

            m_Preferences.DT_Format = deltaTFormatting1.FormatDeltaT;
            m_Preferences.DT_AutoThreshold = deltaTFormatting1.AutoThresholdDeltaT;
            m_Preferences.DT_Decimals = deltaTFormatting1.NumberOfDecimals;
            m_Preferences.DT_NumberOfDigits = deltaTFormatting1.NumberOfDigits;
            m_Preferences.DT_TrigSecondsFormat = deltaTFormatting1.SecondsFormat;
            m_Preferences.DT_AfterSeparator = deltaTFormatting1.AfterSeparator;
            m_Preferences.DT_BeforeSeparator = deltaTFormatting1.BeforeSeparator;

            m_Preferences.FilterEnabled = chkFilterTypeEnabled.Checked;
            m_Preferences.FilterString = txtFilterTypeString.Text;

            // Extra columns
            int NumberOfColumns = (int)numNumberOfColumns.Value;
            int NumberOfColumnsPrev = m_Preferences.ExtraColumns.Count;

            // Adjust the number of extra columns 
            if (NumberOfColumns > NumberOfColumnsPrev)
            {
                // Growing appends placeholder entries titled by their 1-based position. For
                // example, going from 2 to 4 columns adds "Column 3" and "Column 4" with an empty
                // data source and format, and the loop below then overwrites them from rows 2 and
                // 3.
                for (i = NumberOfColumnsPrev; i < NumberOfColumns; i++)
                {
                    ExtraColumn ec = new ExtraColumn("Column " + (i + 1), "", "");
                    m_Preferences.ExtraColumns.Add(ec);
                }
            }
            else if (NumberOfColumns < NumberOfColumnsPrev)
            {
                // Shrinking removes entries from the end, so the first NumberOfColumns entries
                // stay in place. For example, going from 5 to 3 removes index 4 and then index 3.
                while (m_Preferences.ExtraColumns.Count > NumberOfColumns)
                {
                    m_Preferences.ExtraColumns.RemoveAt(m_Preferences.ExtraColumns.Count-1);
                }
            }
            // After the resize the list count equals the control value, so each list entry is
            // refreshed from the row at the same index.
            for (i = 0; i < m_Preferences.ExtraColumns.Count; i++)
            {
                m_Preferences.ExtraColumns[i].Title = m_ExtraColumns[i].ColumnTitle;
                m_Preferences.ExtraColumns[i].DataSource = m_ExtraColumns[i].ColumnDataSource;
                m_Preferences.ExtraColumns[i].FormatString = m_ExtraColumns[i].FormatString;
            }
            m_Preferences.ExtraDelay = (int)numExtraDelay.Value;
        }

        #endregion

        #region UpdateUI

        private void chkFilterTypeEnabled_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Derives enabled and visible state only from the current control values, so it can be
        /// called any number of times with the same effect. With 3 columns, rows 0–2 are shown,
        /// rows 3–9 are hidden, and the headers and extra-delay panel are active. With 0 columns,
        /// all rows and headers are hidden and the delay panel is disabled.
        /// </summary>
        private void UpdateUI()
        {
            if (chkFilterTypeEnabled.Checked)
            {
                txtFilterTypeString.Enabled = true;
                lblFilterExplained.Enabled = true;
                lblFilter.Enabled = true;
            }
            else
            {
                txtFilterTypeString.Enabled = false;
                lblFilterExplained.Enabled = false;
                lblFilter.Enabled = false;
            }

            int NumberOfColumns = (int)numNumberOfColumns.Value;
            bool ShowLabels = (NumberOfColumns > 0);
            lblNumberOfColumns.Visible = ShowLabels;
            lblColumnTitle.Visible = ShowLabels;
            lblColumnWaveform.Visible = ShowLabels;
            lblOutputFormat.Visible = ShowLabels;

            // iterate through all extra column controls
            //  updating visibility according to number of columns
            for (int i = 0; i < m_ExtraColumns.Length; i++)
            {
                m_ExtraColumns[i].Visible = (i < NumberOfColumns);
            }
            panelExtraDelay.Enabled = (NumberOfColumns > 0);
        }

        #endregion

        /// <summary>
        /// Wired to numNumberOfColumns.ValueChanged in InitializeComponent, so changing the column
        /// count re-runs UpdateUI.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Releases the container before the base Form disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout, taking texts and positions from the form's resources. It sets the
        /// defaults seen before InitParams runs: 3 decimals with a maximum of 9, a column count of
        /// 0 to 10, an extra delay of 0 to 10000, and the delta-T defaults. It wires the filter
        /// check box and the column count to UpdateUI. OK and Cancel close the dialog through their
        /// DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerTableExProperties));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbxDisplays2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblFilterExplained = new System.Windows.Forms.Label();
            this.txtFilterTypeString = new System.Windows.Forms.TextBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkFilterTypeEnabled = new System.Windows.Forms.CheckBox();
            this.cbxDisplays = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowEventMarks = new System.Windows.Forms.CheckBox();
            this.chkShowTriggers = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioDateShort = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.radioDateLong = new System.Windows.Forms.RadioButton();
            this.radioDateNone = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioLocal = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.radioUTC = new System.Windows.Forms.RadioButton();
            this.radioRelative = new System.Windows.Forms.RadioButton();
            this.nupDecimals = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.deltaTFormatting1 = new DeltaTFormatting();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.numExtraDelay = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblOutputFormat = new System.Windows.Forms.Label();
            this.lblColumnWaveform = new System.Windows.Forms.Label();
            this.lblColumnTitle = new System.Windows.Forms.Label();
            this.lblNumberOfColumns = new System.Windows.Forms.Label();
            this.numNumberOfColumns = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.extraColumnEntry10 = new ExtraColumnEntry();
            this.extraColumnEntry9 = new ExtraColumnEntry();
            this.extraColumnEntry8 = new ExtraColumnEntry();
            this.extraColumnEntry7 = new ExtraColumnEntry();
            this.extraColumnEntry6 = new ExtraColumnEntry();
            this.extraColumnEntry5 = new ExtraColumnEntry();
            this.extraColumnEntry4 = new ExtraColumnEntry();
            this.extraColumnEntry3 = new ExtraColumnEntry();
            this.extraColumnEntry2 = new ExtraColumnEntry();
            this.extraColumnEntry1 = new ExtraColumnEntry();
            this.panelExtraDelay = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupDecimals)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExtraDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfColumns)).BeginInit();
            this.panelExtraDelay.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtTableName);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.cbxDisplays2);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.lblFilterExplained);
            this.tabPage1.Controls.Add(this.txtFilterTypeString);
            this.tabPage1.Controls.Add(this.lblFilter);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.chkFilterTypeEnabled);
            this.tabPage1.Controls.Add(this.cbxDisplays);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.chkShowEventMarks);
            this.tabPage1.Controls.Add(this.chkShowTriggers);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtTableName
            // 
            resources.ApplyResources(this.txtTableName, "txtTableName");
            this.txtTableName.Name = "txtTableName";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbxDisplays2
            // 
            this.cbxDisplays2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplays2.FormattingEnabled = true;
            resources.ApplyResources(this.cbxDisplays2, "cbxDisplays2");
            this.cbxDisplays2.Name = "cbxDisplays2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblFilterExplained
            // 
            resources.ApplyResources(this.lblFilterExplained, "lblFilterExplained");
            this.lblFilterExplained.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblFilterExplained.Name = "lblFilterExplained";
            // 
            // txtFilterTypeString
            // 
            resources.ApplyResources(this.txtFilterTypeString, "txtFilterTypeString");
            this.txtFilterTypeString.Name = "txtFilterTypeString";
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.Name = "lblFilter";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkFilterTypeEnabled
            // 
            resources.ApplyResources(this.chkFilterTypeEnabled, "chkFilterTypeEnabled");
            this.chkFilterTypeEnabled.Name = "chkFilterTypeEnabled";
            this.chkFilterTypeEnabled.UseVisualStyleBackColor = true;
            this.chkFilterTypeEnabled.CheckedChanged += new System.EventHandler(this.chkFilterTypeEnabled_CheckedChanged);
            // 
            // cbxDisplays
            // 
            this.cbxDisplays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplays.FormattingEnabled = true;
            resources.ApplyResources(this.cbxDisplays, "cbxDisplays");
            this.cbxDisplays.Name = "cbxDisplays";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkShowEventMarks
            // 
            resources.ApplyResources(this.chkShowEventMarks, "chkShowEventMarks");
            this.chkShowEventMarks.Name = "chkShowEventMarks";
            this.chkShowEventMarks.UseVisualStyleBackColor = true;
            // 
            // chkShowTriggers
            // 
            resources.ApplyResources(this.chkShowTriggers, "chkShowTriggers");
            this.chkShowTriggers.Name = "chkShowTriggers";
            this.chkShowTriggers.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel2);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.nupDecimals);
            this.tabPage2.Controls.Add(this.label2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioDateShort);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.radioDateLong);
            this.panel2.Controls.Add(this.radioDateNone);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // radioDateShort
            // 
            resources.ApplyResources(this.radioDateShort, "radioDateShort");
            this.radioDateShort.Name = "radioDateShort";
            this.radioDateShort.TabStop = true;
            this.radioDateShort.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // radioDateLong
            // 
            resources.ApplyResources(this.radioDateLong, "radioDateLong");
            this.radioDateLong.Name = "radioDateLong";
            this.radioDateLong.TabStop = true;
            this.radioDateLong.UseVisualStyleBackColor = true;
            // 
            // radioDateNone
            // 
            resources.ApplyResources(this.radioDateNone, "radioDateNone");
            this.radioDateNone.Name = "radioDateNone";
            this.radioDateNone.TabStop = true;
            this.radioDateNone.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioLocal);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.radioUTC);
            this.panel1.Controls.Add(this.radioRelative);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioLocal
            // 
            resources.ApplyResources(this.radioLocal, "radioLocal");
            this.radioLocal.Name = "radioLocal";
            this.radioLocal.TabStop = true;
            this.radioLocal.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // radioUTC
            // 
            resources.ApplyResources(this.radioUTC, "radioUTC");
            this.radioUTC.Name = "radioUTC";
            this.radioUTC.TabStop = true;
            this.radioUTC.UseVisualStyleBackColor = true;
            // 
            // radioRelative
            // 
            resources.ApplyResources(this.radioRelative, "radioRelative");
            this.radioRelative.Name = "radioRelative";
            this.radioRelative.TabStop = true;
            this.radioRelative.UseVisualStyleBackColor = true;
            // 
            // nupDecimals
            // 
            resources.ApplyResources(this.nupDecimals, "nupDecimals");
            this.nupDecimals.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.nupDecimals.Name = "nupDecimals";
            this.nupDecimals.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.deltaTFormatting1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // deltaTFormatting1
            // 
            this.deltaTFormatting1.AfterSeparator = 3;
            this.deltaTFormatting1.AutoThresholdDeltaT = 60;
            this.deltaTFormatting1.BeforeSeparator = 2;
            resources.ApplyResources(this.deltaTFormatting1, "deltaTFormatting1");
            this.deltaTFormatting1.FormatDeltaT = DeltaTFormat.Auto;
            this.deltaTFormatting1.FormatInSeconds = false;
            this.deltaTFormatting1.Name = "deltaTFormatting1";
            this.deltaTFormatting1.NumberOfDecimals = 3;
            this.deltaTFormatting1.NumberOfDigits = 5;
            this.deltaTFormatting1.SecondsFormat = TrigSecondsFormat.FloatingPoint;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panelExtraDelay);
            this.tabPage4.Controls.Add(this.lblOutputFormat);
            this.tabPage4.Controls.Add(this.lblColumnWaveform);
            this.tabPage4.Controls.Add(this.lblColumnTitle);
            this.tabPage4.Controls.Add(this.lblNumberOfColumns);
            this.tabPage4.Controls.Add(this.numNumberOfColumns);
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.extraColumnEntry10);
            this.tabPage4.Controls.Add(this.extraColumnEntry9);
            this.tabPage4.Controls.Add(this.extraColumnEntry8);
            this.tabPage4.Controls.Add(this.extraColumnEntry7);
            this.tabPage4.Controls.Add(this.extraColumnEntry6);
            this.tabPage4.Controls.Add(this.extraColumnEntry5);
            this.tabPage4.Controls.Add(this.extraColumnEntry4);
            this.tabPage4.Controls.Add(this.extraColumnEntry3);
            this.tabPage4.Controls.Add(this.extraColumnEntry2);
            this.tabPage4.Controls.Add(this.extraColumnEntry1);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numExtraDelay
            // 
            resources.ApplyResources(this.numExtraDelay, "numExtraDelay");
            this.numExtraDelay.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numExtraDelay.Name = "numExtraDelay";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label10.Name = "label10";
            // 
            // lblOutputFormat
            // 
            resources.ApplyResources(this.lblOutputFormat, "lblOutputFormat");
            this.lblOutputFormat.Name = "lblOutputFormat";
            // 
            // lblColumnWaveform
            // 
            resources.ApplyResources(this.lblColumnWaveform, "lblColumnWaveform");
            this.lblColumnWaveform.Name = "lblColumnWaveform";
            // 
            // lblColumnTitle
            // 
            resources.ApplyResources(this.lblColumnTitle, "lblColumnTitle");
            this.lblColumnTitle.Name = "lblColumnTitle";
            // 
            // lblNumberOfColumns
            // 
            resources.ApplyResources(this.lblNumberOfColumns, "lblNumberOfColumns");
            this.lblNumberOfColumns.Name = "lblNumberOfColumns";
            // 
            // numNumberOfColumns
            // 
            resources.ApplyResources(this.numNumberOfColumns, "numNumberOfColumns");
            this.numNumberOfColumns.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numNumberOfColumns.Name = "numNumberOfColumns";
            this.numNumberOfColumns.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // extraColumnEntry10
            // 
            this.extraColumnEntry10.ColumnDataSource = "";
            this.extraColumnEntry10.ColumnNumber = "10";
            this.extraColumnEntry10.ColumnTitle = "";
            this.extraColumnEntry10.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry10, "extraColumnEntry10");
            this.extraColumnEntry10.Name = "extraColumnEntry10";
            // 
            // extraColumnEntry9
            // 
            this.extraColumnEntry9.ColumnDataSource = "";
            this.extraColumnEntry9.ColumnNumber = "9";
            this.extraColumnEntry9.ColumnTitle = "";
            this.extraColumnEntry9.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry9, "extraColumnEntry9");
            this.extraColumnEntry9.Name = "extraColumnEntry9";
            // 
            // extraColumnEntry8
            // 
            this.extraColumnEntry8.ColumnDataSource = "";
            this.extraColumnEntry8.ColumnNumber = "8";
            this.extraColumnEntry8.ColumnTitle = "";
            this.extraColumnEntry8.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry8, "extraColumnEntry8");
            this.extraColumnEntry8.Name = "extraColumnEntry8";
            // 
            // extraColumnEntry7
            // 
            this.extraColumnEntry7.ColumnDataSource = "";
            this.extraColumnEntry7.ColumnNumber = "7";
            this.extraColumnEntry7.ColumnTitle = "";
            this.extraColumnEntry7.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry7, "extraColumnEntry7");
            this.extraColumnEntry7.Name = "extraColumnEntry7";
            // 
            // extraColumnEntry6
            // 
            this.extraColumnEntry6.ColumnDataSource = "";
            this.extraColumnEntry6.ColumnNumber = "6";
            this.extraColumnEntry6.ColumnTitle = "";
            this.extraColumnEntry6.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry6, "extraColumnEntry6");
            this.extraColumnEntry6.Name = "extraColumnEntry6";
            // 
            // extraColumnEntry5
            // 
            this.extraColumnEntry5.ColumnDataSource = "";
            this.extraColumnEntry5.ColumnNumber = "5";
            this.extraColumnEntry5.ColumnTitle = "";
            this.extraColumnEntry5.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry5, "extraColumnEntry5");
            this.extraColumnEntry5.Name = "extraColumnEntry5";
            // 
            // extraColumnEntry4
            // 
            this.extraColumnEntry4.ColumnDataSource = "";
            this.extraColumnEntry4.ColumnNumber = "4";
            this.extraColumnEntry4.ColumnTitle = "";
            this.extraColumnEntry4.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry4, "extraColumnEntry4");
            this.extraColumnEntry4.Name = "extraColumnEntry4";
            // 
            // extraColumnEntry3
            // 
            this.extraColumnEntry3.ColumnDataSource = "";
            this.extraColumnEntry3.ColumnNumber = "3";
            this.extraColumnEntry3.ColumnTitle = "";
            this.extraColumnEntry3.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry3, "extraColumnEntry3");
            this.extraColumnEntry3.Name = "extraColumnEntry3";
            // 
            // extraColumnEntry2
            // 
            this.extraColumnEntry2.ColumnDataSource = "";
            this.extraColumnEntry2.ColumnNumber = "2";
            this.extraColumnEntry2.ColumnTitle = "";
            this.extraColumnEntry2.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry2, "extraColumnEntry2");
            this.extraColumnEntry2.Name = "extraColumnEntry2";
            // 
            // extraColumnEntry1
            // 
            this.extraColumnEntry1.ColumnDataSource = "";
            this.extraColumnEntry1.ColumnNumber = "1";
            this.extraColumnEntry1.ColumnTitle = "";
            this.extraColumnEntry1.FormatString = "#.####k!Units";
            resources.ApplyResources(this.extraColumnEntry1, "extraColumnEntry1");
            this.extraColumnEntry1.Name = "extraColumnEntry1";
            // 
            // panelExtraDelay
            // 
            this.panelExtraDelay.Controls.Add(this.numExtraDelay);
            this.panelExtraDelay.Controls.Add(this.label10);
            this.panelExtraDelay.Controls.Add(this.label12);
            this.panelExtraDelay.Controls.Add(this.label11);
            resources.ApplyResources(this.panelExtraDelay, "panelExtraDelay");
            this.panelExtraDelay.Name = "panelExtraDelay";
            // 
            // TriggerTableExProperties
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerTableExProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupDecimals)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numExtraDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumberOfColumns)).EndInit();
            this.panelExtraDelay.ResumeLayout(false);
            this.panelExtraDelay.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

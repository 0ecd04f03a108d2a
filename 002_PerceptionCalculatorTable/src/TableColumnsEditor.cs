/*
 * Edits the settings of a calculator table in a user control: which calculation columns are
 * visible, which interval the calculations cover, and two sets of statistical peak-to-peak
 * parameters. Setting GridManager copies the manager's column visibility, interval and
 * peak-to-peak values into the controls. It then snapshots the controls so that IsDirty can
 * compare later edits against that snapshot. The interval radio buttons go through
 * RadioSelectionChanged into UpdateCalculatingInterval, which enables only the inputs that belong
 * to the chosen interval. UpdateGridManager writes the edited values back to the manager, so
 * GridManager must hold a non-null manager before IsDirty or UpdateGridManager is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataSrcManager;
using Perception.Controls;
using SrvIfcWrapper;



namespace Perception.CalculatorTable
{
    public partial class TableColumnsEditor : UserControl
    {
        /// <summary>
        /// These are indexes into checkedListBoxColumns and must match the order of the Items.Add
        /// calls in the constructor, because InitCheckBoxes and GetColType both rely on that order.
        /// Reordering the Add calls without renumbering these constants would show or hide the
        /// wrong columns.
        /// </summary>
        private const int COL_RMS                   = 0;
        private const int COL_Mean                  = 1;
        private const int COL_Max                   = 2;
        private const int COL_MaxPos                = 3;
        private const int COL_Min                   = 4;
        private const int COL_MinPos                = 5;
        private const int COL_PeakPeak              = 6;
        private const int COL_Sigma                 = 7;
        private const int COL_AreaUnderCurve        = 8;
        private const int COL_EnergyUnderCurve      = 9;
        private const int COL_Period                = 10;
        private const int COL_Frequency             = 11;
        private const int COL_Cycles                = 12;
        private const int COL_RiseTime              = 13;
        private const int COL_FallTime              = 14;
        private const int COL_PulseTime             = 15;
        private const int COL_PeakPeakA             = 16;
        private const int COL_PeakPeakB             = 17;
        ////////////////////////////////////////////
        //          DATA MEMBERS
        ////////////////////////////////////////////
        private string              m_strOrigStartTimePoolVariable;
        /// <summary>
        /// Together with the start field above, this keeps the selector text as it was at snapshot
        /// time. That text may be a pool variable name, a number formatted with ToString, or the
        /// start or end of recording resource text.
        /// </summary>
        private string              m_strOrigEndTimePoolVariable;
        /// <summary>
        /// This holds one entry per list item, in item order, filled by RememberState. IsDirty
        /// indexes it by item position, so it must have as many entries as the list has items.
        /// </summary>
        private List<bool>          m_OriginalCheckState           = new List<bool>();
        private string              m_strOrigDisplayName1;
        private string              m_strOrigDisplayName2;
        private string              m_strOrigStatPeak2PeakPercentageA;
        private string              m_strOrigStatPeak2PeakBinsA;
        private string              m_strOrigStatPeak2PeakPercentageB;
        private string              m_strOrigStatPeak2PeakBinsB;
        /// <summary>
        /// This is the interval type read from the manager at snapshot time, not from the radio
        /// buttons. It matches the buttons because InitTimeInterval has already set them from the
        /// same value.
        /// </summary>
        private calcIntervalType    m_OrgCalcIntervalType;
        /// <summary>
        /// This guards against re-entry. Setting a radio button's Checked raises CheckedChanged,
        /// which calls RadioSelectionChanged and from there UpdateCalculatingInterval again.
        /// </summary>
        private bool                m_bUpdateBusy                            = false;
        /// <summary>
        /// This stays null until the GridManager setter runs. UpdateGridManager dereferences it
        /// without a check.
        /// </summary>
        private CalcGridManager     m_GridManager                            = null;

        /// <summary>
        /// The setter does all of the initialisation. Assigning null only clears the reference and
        /// leaves the controls and the snapshot untouched.
        /// </summary>
        public CalcGridManager GridManager
        {
            set
            {
                m_GridManager = value;
                if (m_GridManager == null)
                    return;

                // The order matters. The check boxes and the interval and peak-to-peak controls
                // must be filled first, because RememberState snapshots what the controls show at
                // that moment.
                InitCheckBoxes();
                InitTimeInterval();
                InitStatPeak2Peak();
                RememberState();
            }
            get
            { return m_GridManager; }
        }

        /// <summary>
        /// The header text, percentage and bin count for A and B are copied from the manager. The
        /// percentages are formatted as text with the current culture, and UpdateGridManager parses
        /// them back the same way.
        /// </summary>
        private void InitStatPeak2Peak()
        {
            txtHeaderStatA.Text = m_GridManager.StatPeak2PeakHeaderA;
            txtPeak2PeakAPercentage.Text = m_GridManager.StatPeak2PeakPercentageA.ToString();
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside the Designer range of
            // 10 to 10000. A manager value outside that range would therefore make the GridManager
            // setter fail here.
            nupPeak2PeakABins.Value      = m_GridManager.StatPeak2PeakBinsA;
            txtHeaderStatB.Text = m_GridManager.StatPeak2PeakHeaderB;
            txtPeak2PeakBPercentage.Text = m_GridManager.StatPeak2PeakPercentageB.ToString();
            nupPeak2PeakBBins.Value      = m_GridManager.StatPeak2PeakBinsB;
        }
        /// <summary>
        /// This sets the radio buttons, fills both time selectors and selects the stored display
        /// names in the two combo boxes. For complete recording both selectors show the start and
        /// end of recording texts. For the other three interval types the same rules fill them from
        /// the manager.
        /// </summary>
        private void InitTimeInterval()
        {
            UpdateCalculatingInterval(m_GridManager.CalcIntervalType);
            if (m_GridManager.CalcIntervalType == calcIntervalType.CompleteRecording)
            {
                dssStartTime.DataSourceName = Properties.Resources.TXT_START_OF_RECORDING;
                dssEndTime.DataSourceName = Properties.Resources.TXT_END_OF_RECORDING;
            }
            else
            {
                // Start time priority: a stored pool variable name comes first. Without one,
                // double.MinValue means start of recording, and any other value is shown as a
                // number. For example, StartTime 2.5 with no pool variable displays "2.5" in the
                // current culture.
                if (string.IsNullOrEmpty(m_GridManager.StartTimePoolVariable) == true)
                {
                    if (m_GridManager.StartTime == double.MinValue)
                    {
                        dssStartTime.DataSourceName = Properties.Resources.TXT_START_OF_RECORDING;
                    }
                    else
                    {
                        dssStartTime.DataSourceName = m_GridManager.StartTime.ToString();
                    }
                }
                else
                {
                    dssStartTime.DataSourceName = m_GridManager.StartTimePoolVariable;
                }

                if (string.IsNullOrEmpty(m_GridManager.EndTimePoolVariable) == true)
                {
                    // double.MaxValue is the marker for end of recording. UpdateGridManager writes
                    // this same value for complete recording.
                    if (m_GridManager.EndTime == double.MaxValue)
                    {
                        dssEndTime.DataSourceName = Properties.Resources.TXT_END_OF_RECORDING;
                    }
                    else
                    {
                        dssEndTime.DataSourceName = m_GridManager.EndTime.ToString();
                    }
                }
                else
                {
                    dssEndTime.DataSourceName = m_GridManager.EndTimePoolVariable;
                }
            }

            // The names are matched by exact string equality against the combo items. If no item
            // matches, or the stored name is empty, the selection stays at index 0 as set in the
            // constructor.
            if (string.IsNullOrEmpty(m_GridManager.CalcIntervalDisplayName1) == false)
            {
                for (int i = 0; i < cbxDisplays1.Items.Count; i++)
                {
                    if ((cbxDisplays1.Items[i].ToString()) == (m_GridManager.CalcIntervalDisplayName1))
                    {
                        cbxDisplays1.SelectedIndex = i;
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(m_GridManager.CalcIntervalDisplayName2) == false)
            {
                for (int i = 0; i < cbxDisplays2.Items.Count; i++)
                {
                    if ((cbxDisplays2.Items[i].ToString()) == (m_GridManager.CalcIntervalDisplayName2))
                    {
                        cbxDisplays2.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This drives the four radio buttons and their dependent inputs from one interval type. It
        /// sets exactly one button checked, enables only the combo box or time selectors that
        /// belong to it, and disables the rest. A type not listed in the switch changes nothing.
        /// </summary>
        private void UpdateCalculatingInterval(calcIntervalType CalcIntervalType)
        {
            // This happens when the Checked assignments below raise CheckedChanged, which comes
            // back here through RadioSelectionChanged. Returning at once stops the nested calls
            // from overwriting the states being set.
            if (m_bUpdateBusy == true)
                return;

            // The finally block clears the flag even if a control throws, so later radio clicks
            // still update the controls.
            try
            {
                m_bUpdateBusy = true;
                switch (CalcIntervalType)
                {
                    case calcIntervalType.CompleteRecording:
                        {
                            rbCompleteRecording.Checked = true;

                            rbDisplayedDataDisplay.Checked = false;
                            cbxDisplays1.Enabled = false;

                            rbDataBetweenCursors.Checked = false;
                            cbxDisplays2.Enabled = false;

                            rbTimeInterval.Checked = false;
                            // The time labels and selectors are only usable for the time interval
                            // type.
                            EnableTimeIntervalControls(false);
                            break;
                        }
                    case calcIntervalType.Displayed:
                        {
                            rbCompleteRecording.Checked = false;

                            rbDisplayedDataDisplay.Checked = true;
                            cbxDisplays1.Enabled = true;

                            rbDataBetweenCursors.Checked = false;
                            cbxDisplays2.Enabled = false;

                            rbTimeInterval.Checked = false;
                            EnableTimeIntervalControls(false);
                            break;
                        }
                    case calcIntervalType.BetweenCursors:
                        {
                            rbCompleteRecording.Checked = false;

                            rbDisplayedDataDisplay.Checked = false;
                            cbxDisplays1.Enabled = false;

                            rbDataBetweenCursors.Checked = true;
                            cbxDisplays2.Enabled = true;

                            rbTimeInterval.Checked = false;
                            EnableTimeIntervalControls(false);
                            break;
                        }
                    case calcIntervalType.TimeInterval:
                        {
                            rbCompleteRecording.Checked = false;

                            rbDisplayedDataDisplay.Checked = false;
                            cbxDisplays1.Enabled = false;
                            rbDataBetweenCursors.Checked = false;
                            cbxDisplays2.Enabled = false;
                            rbTimeInterval.Checked = true;
                            EnableTimeIntervalControls(true);
                            break;
                        }
                }
            }
            finally
            {
                m_bUpdateBusy = false;
            }

        }

        /// <summary>
        /// The labels are switched together with their selectors, so they grey out along with them.
        /// </summary>
        private void EnableTimeIntervalControls(bool bEnabled)
        {
            lblStartTime.Enabled = bEnabled;
            dssStartTime.Enabled = bEnabled;

            lblEndTime.Enabled = bEnabled;
            dssEndTime.Enabled = bEnabled;
        }



        /// <summary>
        /// This snapshots the values the controls show right now, and IsDirty compares against this
        /// snapshot. The bin counts are stored as decimal.ToString text and compared as text later.
        /// The header texts are not stored here.
        /// </summary>
        private void RememberState()
        {
            m_OriginalCheckState.Clear();
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                m_OriginalCheckState.Add(checkedListBoxColumns.GetItemChecked(i));
            }
            
            m_OrgCalcIntervalType          = m_GridManager.CalcIntervalType;
            m_strOrigStartTimePoolVariable = dssStartTime.DataSourceName;
            m_strOrigEndTimePoolVariable   = dssEndTime.DataSourceName;
            m_strOrigDisplayName1          = cbxDisplays1.Text;
            m_strOrigDisplayName2          = cbxDisplays2.Text;

            m_strOrigStatPeak2PeakPercentageA = txtPeak2PeakAPercentage.Text;
            m_strOrigStatPeak2PeakBinsA       = nupPeak2PeakABins.Value.ToString();
            m_strOrigStatPeak2PeakPercentageB = txtPeak2PeakBPercentage.Text;
            m_strOrigStatPeak2PeakBinsB       = nupPeak2PeakBBins.Value.ToString();
        }




        ////////////////////////////////////////////
        //          METHODS
        ////////////////////////////////////////////
        public TableColumnsEditor()
        {
            // The sequence is layout first, then DPI scaling, and only after that the right
            // alignment, so the panel position uses the scaled widths.
            InitializeComponent();

            Scale(AutoScaleFactor);

            // This places the interval panel 10 pixels from the right edge. With the Designer
            // sizes that gives 530 − 336 − 10 = 184. TableColumnsEditor_Resize repeats the same
            // formula.
            pnlCalculationInterval.Left = this.Width - pnlCalculationInterval.Width - 10;

            pnlStatPeak2Peak.Left = pnlCalculationInterval.Left;



            // Both time selectors offer only pool entries of the double array type.
            dssStartTime.Filter = DataSrcManager.PoolEntryType.peDoubleArray ;
            dssEndTime.Filter = DataSrcManager.PoolEntryType.peDoubleArray;
            
           

            // The same display list fills both combo boxes. The first entry is preselected so each
            // box has a selection even if InitTimeInterval finds no stored name.
            string[] cAllDisplays = GetAvailbleDisplays();
            cbxDisplays1.Items.Clear();
            cbxDisplays2.Items.Clear();
            for (int i = 0; i < cAllDisplays.Length; i++)
            {
                cbxDisplays1.Items.Add(cAllDisplays[i]);
                cbxDisplays2.Items.Add(cAllDisplays[i]);
            }
            if (cbxDisplays1.Items.Count > 0)
            {
                cbxDisplays1.SelectedIndex = 0;
            }
            if (cbxDisplays2.Items.Count > 0)
            {
                cbxDisplays2.SelectedIndex = 0;
            }

            // The list is cleared and then filled in the order that the COL_ constants index.
            // Index 0 is RMS and index 17 is statistical peak-to-peak B.
            checkedListBoxColumns.Items.Clear();
            //First add one by one in the preferred order
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_RMS);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_MEAN);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_MAX);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_MAX_POS);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_MIN);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_MIN_POS);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_PEAK_PEAK);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_SIGMA);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_AREA_UNDER_CURVE);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_ENERGY_UNDER_CURVE);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_PERIOD);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_FREQUENCY);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_CYCLES);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_RISE_TIME);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_FALL_TIME);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_PULSE_TIME);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_PEAK_PEAK_STAT_A);
            checkedListBoxColumns.Items.Add(Properties.Resources.COL_PEAK_PEAK_STAT_B);

        }
        /// <summary>
        /// This builds a list of display names without duplicates. It reads every pool entry of the
        /// real type whose name matches the wildcard filter and takes the second dot-separated part
        /// of each name. The names keep the order in which GetNames returns them.
        /// </summary>
        private string[] GetAvailbleDisplays()
        {
            DataSrcManager.DataManager DataMgr = new DataSrcManager.DataManagerClass();
            if (DataMgr == null)
                return null;

            List<string> Displays = new List<string>();
            string cDisplayName;

            string cNameFilter = "Display*";
            Array pVariableNames;
            DataMgr.PoolEntries.GetNames(cNameFilter, PoolEntryType.peReal, out pVariableNames);
            // The loop runs over the array's own bounds, so it works whatever lower bound the
            // returned Array has.
            for (int i = pVariableNames.GetLowerBound(0); i <= pVariableNames.GetUpperBound(0); i++)
            {
                string cPoolName = (string)pVariableNames.GetValue(i);

                cDisplayName = GetDisplayName(cPoolName);
                // Several pool entries can belong to one display, so each name is kept once. A
                // name without a dot yields "", which is also added only once.
                if (Displays.Contains(cDisplayName) == false)
                {
                    Displays.Add(cDisplayName);
                }
            }
            string[] cDisplayNames = new string[Displays.Count];
            for (int i = 0; i < Displays.Count; i++)
            {
                cDisplayNames[i] = Displays[i];
            }
            return cDisplayNames;
        }
        /// <summary>
        /// This splits on '.' and returns the second part. For example, "X.Y.Z" gives "Y", and a
        /// name without a dot gives "".
        /// </summary>
        private string GetDisplayName(string cStr)
        {
            string[] cNameParts = cStr.Split(new char[] { '.' });
            if (cNameParts.Length > 1)
            {
                return cNameParts[1];
            }
            return "";
        }

        /// <summary>
        /// First every item is unchecked, then each manager column with a known type sets its item
        /// to that column's Visible flag. Manager columns are numbered from 1 to ColCount. If two
        /// columns share a type, the later one decides the check state. Items with no matching
        /// column stay unchecked.
        /// </summary>
        private void InitCheckBoxes()
        {
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                checkedListBoxColumns.SetItemChecked(i, false);
            }

            // Even with no manager, the list is left fully unchecked.
            if (m_GridManager == null)
                return;

            for (int i = 1; i <= m_GridManager.ColCount; i++)
            {
                CalcColumn col = m_GridManager.GetColumn(i);
                switch (col.ColType)
                {
                    case colType.RMS:
                        checkedListBoxColumns.SetItemChecked(COL_RMS, col.Visible);
                        break;
                    case colType.Mean:
                        checkedListBoxColumns.SetItemChecked(COL_Mean, col.Visible);
                        break;
                    case colType.Max:
                        checkedListBoxColumns.SetItemChecked(COL_Max, col.Visible);
                        break;
                    case colType.MaxPos:
                        checkedListBoxColumns.SetItemChecked(COL_MaxPos, col.Visible);
                        break;
                    case colType.Min:
                        checkedListBoxColumns.SetItemChecked(COL_Min, col.Visible);
                        break;
                    case colType.MinPos:
                        checkedListBoxColumns.SetItemChecked(COL_MinPos, col.Visible);
                        break;
                    case colType.PeakPeak:
                        checkedListBoxColumns.SetItemChecked(COL_PeakPeak, col.Visible);
                        break;
                    case colType.Sigma:
                        checkedListBoxColumns.SetItemChecked(COL_Sigma, col.Visible);
                        break;
                    case colType.AreaUnderCurve:
                        checkedListBoxColumns.SetItemChecked(COL_AreaUnderCurve, col.Visible);
                        break;
                    case colType.EnergyUnderCurve:
                        checkedListBoxColumns.SetItemChecked(COL_EnergyUnderCurve, col.Visible);
                        break;
                    case colType.Period:
                        checkedListBoxColumns.SetItemChecked(COL_Period, col.Visible);
                        break;
                    case colType.Frequency:
                        checkedListBoxColumns.SetItemChecked(COL_Frequency, col.Visible);
                        break;
                    case colType.Cycles:
                        checkedListBoxColumns.SetItemChecked(COL_Cycles, col.Visible);
                        break;
                    case colType.RiseTime:
                        checkedListBoxColumns.SetItemChecked(COL_RiseTime, col.Visible);
                        break;
                    case colType.FallTime:
                        checkedListBoxColumns.SetItemChecked(COL_FallTime, col.Visible);
                        break;
                    case colType.PulseTime:
                        checkedListBoxColumns.SetItemChecked(COL_PulseTime, col.Visible);
                        break;
                    case colType.PeakPeakA:
                        checkedListBoxColumns.SetItemChecked(COL_PeakPeakA, col.Visible);
                        break;
                    case colType.PeakPeakB:
                        checkedListBoxColumns.SetItemChecked(COL_PeakPeakB, col.Visible);
                        break;
                    // Column types outside the editable set have no item in the list and are
                    // skipped.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// This compares every control against the RememberState snapshot and returns true at the
        /// first difference. It needs RememberState to have run, otherwise indexing
        /// m_OriginalCheckState fails. The interval type is taken from the radio buttons through
        /// GetCalculationIntervalType.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
                {
                    if (checkedListBoxColumns.GetItemChecked(i) != m_OriginalCheckState[i])
                    {
                        return true;
                    }
                }

                if (m_OrgCalcIntervalType != GetCalculationIntervalType())
                {
                    return true;
                }
                if (m_strOrigStartTimePoolVariable != dssStartTime.DataSourceName)
                {
                    return true;
                }
                if (m_strOrigEndTimePoolVariable != dssEndTime.DataSourceName)
                {
                    return true;
                }
                if (m_strOrigDisplayName1 != cbxDisplays1.Text)
                {
                    return true;
                }
                if (m_strOrigDisplayName2 != cbxDisplays2.Text)
                {
                    return true;
                }
                if (m_strOrigStatPeak2PeakPercentageA != txtPeak2PeakAPercentage.Text)
                {
                    return true;
                }
                // Value.ToString is compared with the text stored in RememberState, so an
                // unchanged value produces the same string and does not count as a change.
                if (m_strOrigStatPeak2PeakBinsA != nupPeak2PeakABins.Value.ToString())
                {
                    return true;
                }
                if (m_strOrigStatPeak2PeakPercentageB != txtPeak2PeakBPercentage.Text)
                {
                    return true;
                }
                if (m_strOrigStatPeak2PeakBinsB != nupPeak2PeakBBins.Value.ToString())
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// This writes every edit back to m_GridManager. It sets column visibility, the interval
        /// type and its start and end source, and the peak-to-peak percentages, headers and bin
        /// counts. The manager must be set before this is called.
        /// </summary>
        internal void UpdateGridManager()
        {
            //First set all colums visible off          
            for(int i = 1 ; i <= m_GridManager.ColCount ; i++)
            {
                // Every column is hidden first, so a manager column whose type has no list item
                // ends up hidden after this method.
                CalcColumn col = m_GridManager.GetColumn(i);
                col.Visible = false;
            }

            //Now update the minus one who was checked
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                // Each list item updates only the first manager column of its type; see
                // UpdateColumn.
                UpdateColumn(i, checkedListBoxColumns.GetItemChecked(i));
            }

            //Update start and end times
            calcIntervalType CalcIntervalType = GetCalculationIntervalType();
            // The interval type is stored before the type-specific start and end values are
            // written.
            m_GridManager.CalcIntervalType = CalcIntervalType;
            switch (CalcIntervalType)
            {
                case calcIntervalType.CompleteRecording:
                    {
                        // These are the markers that InitTimeInterval reads back as the start and
                        // end of recording.
                        m_GridManager.StartTime = double.MinValue;
                        m_GridManager.EndTime = double.MaxValue;

                        break;
                    }
                case calcIntervalType.TimeInterval:
                    {
                        // The selector texts go to the manager as they are. They may be pool
                        // variable names, numbers or the start and end of recording texts.
                        m_GridManager.UpdateStartEndPoolVariables(dssStartTime.DataSourceName, dssEndTime.DataSourceName);
                        break;
                    }
                case calcIntervalType.Displayed:
                    {
                        // If no display is selected, for example because no displays were found,
                        // the manager's start and end sources stay unchanged for this interval
                        // type.
                        if (cbxDisplays1.SelectedIndex > -1)
                        {
                            string cDisplayName = cbxDisplays1.SelectedItem.ToString();
                            m_GridManager.UpdateStartEndPoolVariablesDisplayed(cDisplayName);
                        }
                        break;
                    }
                case calcIntervalType.BetweenCursors:
                    {
                        if (cbxDisplays2.SelectedIndex > -1)
                        {
                            string cDisplayName = cbxDisplays2.SelectedItem.ToString();
                            m_GridManager.UpdateStartEndPoolVariablesBetweenCursors(cDisplayName);
                        }
                        break;
                    }
            }
                //Statistical Peak 2 Peak
                double nValA = 95.0;
                // TryParse uses the current culture and sets its out value to 0 when it fails.
                // That is why 95 is assigned again afterwards. Text that cannot be parsed, such as
                // "abc", is also replaced in the box by "95", so the user sees the value that was
                // stored.
                string cText    = txtPeak2PeakAPercentage.Text;
                if(double.TryParse(cText, out nValA ) == false)
                {
                    nValA = 95.0;
                    txtPeak2PeakAPercentage.Text = "95";
                }
            m_GridManager.StatPeak2PeakPercentageA = nValA;

                // Same fallback for B, with 97 as the default.
                double nValB = 97.0;
                cText    = txtPeak2PeakBPercentage.Text;
                if(double.TryParse(cText, out nValB ) == false)
                {
                    nValB = 97.0;
                    txtPeak2PeakBPercentage.Text = "97";
                }
            m_GridManager.StatPeak2PeakPercentageB = nValB;

            m_GridManager.StatPeak2PeakHeaderA = txtHeaderStatA.Text;

            m_GridManager.StatPeak2PeakHeaderB = txtHeaderStatB.Text;

            // The cast to int is exact, because the NumericUpDown has no decimal places and limits
            // the value to between 10 and 10000.
            m_GridManager.StatPeak2PeakBinsA = (int)nupPeak2PeakABins.Value;

            m_GridManager.StatPeak2PeakBinsB = (int)nupPeak2PeakBBins.Value;
        }

        /// <summary>
        /// This finds the column type for the list item and sets Visible on the first manager
        /// column of that type. If the manager has no such column, nothing changes.
        /// </summary>
        private void UpdateColumn(int nCheckBoxIndex, bool bEnabled)
        {
            colType colType = GetColType(nCheckBoxIndex);
            for (int i = 1; i <= m_GridManager.ColCount; i++)
            {
                CalcColumn col = m_GridManager.GetColumn(i);
                if (col.ColType == colType)
                {
                    col.Visible = bEnabled;
                    break;
                }
            }
        }

        /// <summary>
        /// This maps a list index to its column type using the COL_ constants, so the mapping in
        /// InitCheckBoxes is reversed here. An index outside 0 to 17 returns colType.Max.
        /// </summary>
        private colType GetColType(int nCheckBoxIndex)
        {
            switch(nCheckBoxIndex)
            {
                case COL_RMS:
                    return colType.RMS;
                case COL_Mean:
                    return colType.Mean;
                case COL_Max:
                    return colType.Max;
                case COL_MaxPos:
                    return colType.MaxPos;
                case COL_Min:
                    return colType.Min;
                case COL_MinPos:
                    return colType.MinPos;
                case COL_PeakPeak:
                    return colType.PeakPeak;
                case COL_Sigma:
                    return colType.Sigma;
                case COL_AreaUnderCurve:
                    return colType.AreaUnderCurve;
                case COL_EnergyUnderCurve:
                    return colType.EnergyUnderCurve;
                case COL_Period:
                    return colType.Period;
                case COL_Frequency:
                    return colType.Frequency;
                case COL_Cycles:
                    return colType.Cycles;
                case COL_RiseTime:
                    return colType.RiseTime;
                case COL_FallTime:
                    return colType.FallTime;
                case COL_PulseTime:
                    return colType.PulseTime;
                case COL_PeakPeakA:
                    return colType.PeakPeakA;
                case COL_PeakPeakB:
                    return colType.PeakPeakB;
            }
            return colType.Max;
        }

        /// <summary>
        /// This selects complete recording, resets both selectors to the recording start and end
        /// texts, and checks every column. Setting Checked raises CheckedChanged, so
        /// UpdateCalculatingInterval also disables the time and display inputs. No new snapshot is
        /// taken, so IsDirty still compares against the previous one.
        /// </summary>
        internal void SetDefaults()
        {
            rbCompleteRecording.Checked = true;
            dssStartTime.DataSourceName = Properties.Resources.TXT_START_OF_RECORDING;
            dssEndTime.DataSourceName = Properties.Resources.TXT_END_OF_RECORDING;
            for (int i = 0; i < checkedListBoxColumns.Items.Count; i++)
            {
                checkedListBoxColumns.SetItemChecked(i, true);
            }
        }
       

        /// <summary>
        /// Both the button that was cleared and the one that was set can raise this event, so one
        /// click may call it twice. Each call takes the type from the current Checked states, which
        /// makes the second call harmless.
        /// </summary>
        private void RadioSelectionChanged(object sender, EventArgs e)
        {           
            calcIntervalType CalcIntervalType = GetCalculationIntervalType();
            UpdateCalculatingInterval(CalcIntervalType);
        }

        /// <summary>
        /// The check order is cursors, then displayed data, then time interval. Anything else,
        /// including no button checked, counts as complete recording.
        /// </summary>
        private calcIntervalType GetCalculationIntervalType()
        {
            calcIntervalType CalcIntervalType;

            if (rbDataBetweenCursors.Checked == true)
            {
                CalcIntervalType = calcIntervalType.BetweenCursors;
            }
            else if (rbDisplayedDataDisplay.Checked == true)
            {
                CalcIntervalType = calcIntervalType.Displayed;
            }
            else if (rbTimeInterval.Checked == true)
            {
                CalcIntervalType = calcIntervalType.TimeInterval;
            }
            else
            {
                CalcIntervalType = calcIntervalType.CompleteRecording;
            }
            return CalcIntervalType;
        }

        private void TableColumnsEditor_Load(object sender, EventArgs e)
        {
            //In order to make the datasource selector redraw the contents (bug)
            dssStartTime.Left = dssStartTime.Left + 1;
            dssStartTime.Left = dssStartTime.Left - 1;

            // The net position does not change. The move in both directions is only there to
            // trigger the redraw.
            dssEndTime.Left = dssEndTime.Left + 1;
            dssEndTime.Left = dssEndTime.Left - 1;
        }

        /// <summary>
        /// This uses the constructor's formula, so both panels stay right-aligned with a 10-pixel
        /// margin and share one left edge at every width.
        /// </summary>
        private void TableColumnsEditor_Resize(object sender, EventArgs e)
        {
            pnlCalculationInterval.Left = this.Width - pnlCalculationInterval.Width - 10;

            pnlStatPeak2Peak.Left = pnlCalculationInterval.Left;
        }



    }
}

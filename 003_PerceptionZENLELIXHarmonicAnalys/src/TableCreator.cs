using Perception.Components;
using System;
using System.Collections.Generic;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Class that encapsulate data for one header line in a trace data block
    /// </summary>
    public class HeaderLineData
    {
        /// <summary>
        /// Label text
        /// </summary>
        public string Label;

        /// <summary>
        /// The data source string
        /// </summary>
        public string DataSourceString;

        /// <summary>
        /// Constructor that initialize the header line accordingly the specified enumeration
        /// </summary>
        /// <param name="cTraceName"></param>
        /// <param name="aHeadersField"></param>

        public HeaderLineData(string cTraceName, HeadersFields aHeadersField)
        {
            // Every data source string is a placeholder opened with "{" that the table resolves
            // against a computed variable; the prefix plus either the active-trace marker or
            // "TraceName." picks the variable set.
            string cWildChardForUserVariables = "{" + HarmonicAnalyserManager.PREFIX;
            // The localized active-trace label is compared against the trace name, so a real trace
            // with that exact name would be treated as the active trace.
            if (cTraceName == Resources.IDS_ACTIVE_TRACE)
            {
                cWildChardForUserVariables += HarmonicAnalyserManager.ACTIVE;
            }
            else
            {
                cWildChardForUserVariables += cTraceName + ".";
            }

            string cPatternForUnits = "####.";
            string cPatternForUnitK = "#.###k";
            switch (aHeadersField)
            {
                case HeadersFields.HEADER_TRACE_NAME:
                    Label = Resources.HEADER_TRACE_NAME;
                    // The doubled braces in the format string produce one literal "}" that closes
                    // the placeholder opened in the prefix; TraceName has no "!Units" suffix,
                    // unlike the other header fields.
                    DataSourceString = string.Format("{0}TraceName!Value,{1}}}", cWildChardForUserVariables, cPatternForUnits);
                    break;

                case HeadersFields.HEADER_F:
                    Label = Resources.HEADER_F;
                    DataSourceString = string.Format("{0}Frequency.F01!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnits);
                    break;

                case HeadersFields.HEADER_DC:
                    Label = Resources.HEADER_DC;
                    DataSourceString = string.Format("{0}Period.DC!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnits);
                    break;

                case HeadersFields.HEADER_RMS:
                    Label = Resources.HEADER_RMS;
                    DataSourceString = string.Format("{0}Period.RMS!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnits);
                    break;

                case HeadersFields.HEADER_THD:
                    Label = Resources.HEADER_THD;
                    DataSourceString = string.Format("{0}Period.THD!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnits);
                    break;

                case HeadersFields.HEADER_THC:
                    Label = Resources.HEADER_THC;
                    DataSourceString = string.Format("{0}Period.THC!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnits);
                    break;

                case HeadersFields.HEADER_t1:
                    Label = Resources.HEADER_T1;
                    // t1 and t2 use the "#.###k" pattern, while every other header field uses
                    // "####.".
                    DataSourceString = string.Format("{0}Period.t1!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnitK);
                    break;

                case HeadersFields.HEADER_t2:
                    Label = Resources.HEADER_T2;
                    DataSourceString = string.Format("{0}Period.t2!Value,{1}!Units}}", cWildChardForUserVariables, cPatternForUnitK);
                    break;

                // An empty field yields an empty label and source, so it still occupies a header
                // row and acts as a spacer.
                case HeadersFields.HEADER_Empty:
                    Label = "";
                    DataSourceString = "";
                    break;
                
            }

        }
    }

    /// <summary>
    /// Class that encapsulate data for the header lines blocks in a trace data block
    /// </summary>
    public class HeaderLinesData
    {
        /// <summary>
        /// list of single header line
        /// </summary>
        public List<HeaderLineData> HeaderLines = new List<HeaderLineData>();

        /// <summary>
        /// trace name, must be present in all the instances of the TableTraceData, HeaderLinesData, etc.
        /// </summary>
        private string m_strTraceName;

        /// <summary>
        /// Constructor that initialize the Headers lines accordingly the specified parameters
        /// </summary>
        /// <param name="cTraceName"></param>
        /// <param name="aHeaderFields"></param>
        public HeaderLinesData(string cTraceName, HeadersFields[] aHeaderFields)
        {
            m_strTraceName = cTraceName;

            for (int i = 0; i < aHeaderFields.Length; i++)
            {
                HeaderLineData oHeaderLineData = new HeaderLineData(cTraceName, aHeaderFields[i]);
                HeaderLines.Add(oHeaderLineData);
            }
        }
    }

    /// <summary>
    /// Class that encapsulate data for one column line in a trace data block
    /// </summary>
    public class ColumnLineData
    {
        /// <summary>
        /// list of column cell
        /// </summary>
        public List<string> ColumnsCells = new List<string>();

        /// <summary>
        /// Default constructor, it does nothing constructs
        /// </summary>
        public ColumnLineData()
        { }
    }

    /// <summary>
    /// Class that encapsulate data for the colum lines blocks in a trace data block
    /// </summary>
    public class ColumnLinesData
    {
        /// <summary>
        /// list of single column line
        /// </summary>
        public List<ColumnLineData> ColumnsLineData = new List<ColumnLineData>();

        /// <summary>
        /// Constructor that initialize the Column lines accordingly the specified parameters
        /// </summary>
        /// <param name="cTraceName"></param>
        /// <param name="aColumnFields"></param>
        /// <param name="nOrder"></param>
        public ColumnLinesData(string cTraceName, ColumnsFields[] aColumnFields, int nOrder)
        {

            // Row 0 of ColumnsLineData is always the title row; harmonic rows follow at index 1 to
            // nOrder, and FillTableTraceBlock depends on that layout.
            ColumnLineData oColumnLineDataTitle = new ColumnLineData();
            for (int i = 0; i < aColumnFields.Length; i++)
            {
                string cColumnCell = GetTitleStingValue(aColumnFields[i]);
                oColumnLineDataTitle.ColumnsCells.Add(cColumnCell);
            }
            ColumnsLineData.Add(oColumnLineDataTitle);

            // Orders are 1-based; with nOrder of zero or less only the title row is produced.
            for (int iRepeat = 1; iRepeat <= nOrder; iRepeat++)
            {
                ColumnLineData oColumnLineData = new ColumnLineData();
                for (int i = 0; i < aColumnFields.Length; i++)
                {
                    string cColumnCell = GetColumnDataStingValue(iRepeat, cTraceName, aColumnFields[i]);

                    oColumnLineData.ColumnsCells.Add(cColumnCell);
                }

                ColumnsLineData.Add(oColumnLineData);
            }

        }

        /// <summary>
        /// Returns the repeat data value in a string format
        /// </summary>
        /// <param name="nOrder"></param>
        /// <param name="cTraceName"></param>
        /// <param name="columnsFields"></param>
        /// <returns></returns>
        private string GetColumnDataStingValue(int nOrder, string cTraceName, ColumnsFields columnsFields)
        {
            string cWildChard = "{" + HarmonicAnalyserManager.PREFIX;
            if (cTraceName == Resources.IDS_ACTIVE_TRACE)
            {
                cWildChard += HarmonicAnalyserManager.ACTIVE;
            }
            else
            {
                cWildChard += cTraceName + ".";
            }

            string cPatternLeadingZero = "####.";
            string cPatternLeadingZero_3 = "####.";
            string cPatternLeadingZero_6 = "######.";
            string cPatternLeadingZero_5 = "#####.";
            string cPatternLeadingZero_6K = "#####.";

            // The variable names carry a two-digit order, so order 3 gives "03" and a name such as
            // "AB03" or "F03", while the visible order column shows the plain "3". Orders above 99
            // produce three digits.
            string cNumberFormat = String.Format("{0:00}", nOrder);
            string cOrdersFormat = nOrder.ToString();
            switch (columnsFields)
            {
                case ColumnsFields.COL_Order:
                    {
                        return cOrdersFormat;
                    }
                case ColumnsFields.COL_Amplitude:
                    {
                        return string.Format("{0}Value.Peak.AB{1}!Value,{2}}}", cWildChard, cNumberFormat, cPatternLeadingZero);
                    }

                case ColumnsFields.COL_AmplitudeRMS:
                    {
                        return string.Format("{0}Value.RMS.AB{1}!Value,{2}}}", cWildChard, cNumberFormat, cPatternLeadingZero);
                    }

                case ColumnsFields.COL_Percentage:
                    {
                        return string.Format("{0}Value.Percentage.AB{1}!Value,{2}}}", cWildChard, cNumberFormat, cPatternLeadingZero_3);
                    }

                case ColumnsFields.COL_Frequency:
                    {
                        return string.Format("{0}Frequency.F{1}!Value,{2}}}", cWildChard, cNumberFormat, cPatternLeadingZero_6);
                    }

                case ColumnsFields.COL_COSφ_Rad:
                    {
                        // The angle variables use an underscore before the order ("φr_03"), unlike
                        // the amplitude and frequency names, which append it directly.
                        return string.Format("{0}Value.Peak.φr_{1}!Value,{2}}}", cWildChard, cNumberFormat, cPatternLeadingZero_6K);
                    }

                case ColumnsFields.COL_COSφ_Degrees:
                    {
                        return string.Format("{0}Value.Peak.φd_{1}!Value,{2}}}", cWildChard, cNumberFormat, cPatternLeadingZero_5);
                    }

                case ColumnsFields.COL_Empty:
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }
        }

        /// <summary>
        /// Returns the column title in a string format
        /// </summary>
        /// <param name="columnsFields"></param>
        /// <returns></returns>
        private string GetTitleStingValue(ColumnsFields columnsFields)
        {

            switch (columnsFields)
            {
                case ColumnsFields.COL_Order:
                    {
                        return Resources.COL_Order;
                    }

                case ColumnsFields.COL_Amplitude:
                    {
                        // The amplitude column titles take their unit from the active trace's DC
                        // variable, not from each block's own trace, so every block shows the
                        // active trace's unit.
                        return Resources.COL_Amplitude + " [{" + HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE+ "Period.DC!Units}]"; 
                    }

                case ColumnsFields.COL_AmplitudeRMS:
                    {
                        return Resources.COL_AmplitudeRMS + " [{" + HarmonicAnalyserManager.PREFIX + HarmonicAnalyserManager.ACTIVE + "Period.DC!Units}]";
                    }

                case ColumnsFields.COL_Percentage:
                    {
                        return Resources.COL_Percentage + " [%]";
                    }

                case ColumnsFields.COL_Frequency:
                    {
                        return Resources.COL_Frequency + " [Hz]";
                    }

                case ColumnsFields.COL_COSφ_Rad:
                    {
                        return Resources.COL_COSFI + " [Rad]";
                    }

                case ColumnsFields.COL_COSφ_Degrees:
                    {
                        return Resources.COL_COSFI + " [°]";
                    }

                case ColumnsFields.COL_Empty:
                    {
                        return "";
                    }
                default:
                    {
                        return "";
                    }
            }

        }

    }

    /// <summary>
    /// Class that encapsulate data for a specific trace in a trace data block
    /// </summary>
    public class TableTraceData
    {
        /// <summary>
        /// Headers data for this trace table in a block
        /// </summary>
        public HeaderLinesData HeaderData;

        /// <summary>
        /// Columns data for this trace table in a block
        /// </summary>
        public ColumnLinesData ColumnsData;

        /// <summary>
        /// number of order that had been requested
        /// </summary>
        private int m_nOrder;

        /// <summary>
        /// name of the trace
        /// </summary>
        private string m_TraceName;

        /// <summary>
        /// Constructor that initialize the header and colums information
        /// </summary>
        /// <param name="cTraceName"></param>
        /// <param name="aHeaderFields"></param>
        /// <param name="aColumnFields"></param>
        /// <param name="nOrder"></param>
        public TableTraceData(string cTraceName, HeadersFields[] aHeaderFields, ColumnsFields[] aColumnFields, int nOrder)
        {
            m_TraceName = cTraceName;
            m_nOrder = nOrder;
            HeaderData = new HeaderLinesData(cTraceName, aHeaderFields);
            ColumnsData = new ColumnLinesData(cTraceName, aColumnFields, nOrder);
        }

    }

    /// <summary>
    /// Lays the trace blocks out on a grid of aHorizonal by aVertical blocks in row-major order,
    /// each block separated from the next by one spare row and one spare column.
    /// </summary>
    public class TableCreator
    {
        /// <summary>
        /// number of the blocks in a horizontal level that had been requested to be created
        /// </summary>
        private int m_nHorizonal;

        /// <summary>
        /// number of the blocks in a vertical level that had been requested to be created
        /// </summary>
        private int m_nVertical;


        /// <summary>
        /// Gets / Sets the parent sheet, that is used only for user interface purposes.
        /// </summary>
        public SheetControl ParentSheet
        {
            get;
            set;
        }
        /// <summary>
        /// Width of 1 block (number of the columns)
        /// </summary>
        private int m_nTraceBlockWidth = 3;

        /// <summary>
        /// Height of 1 block (number of the rows)
        /// </summary>
        private int m_nTraceBlockHeight = 3;

        /// <summary>
        /// list of all the single trace data at a level.
        /// </summary>
        public List<TableTraceData> TableTraceDataBlock = new List<TableTraceData>();

        public TableCreator(SheetControl aParentSheet)
        {
            ParentSheet = aParentSheet;
        }

        /// <summary>
        /// generates all the data, derived from the parameters into the internal data structures
        /// </summary>
        /// <param name="aTraces"></param>
        /// <param name="aHeaderFields"></param>
        /// <param name="aColumnFields"></param>
        /// <param name="nOrder"></param>
        /// <param name="aHorizonal"></param>
        /// <param name="aVertical"></param>
        /// <returns></returns>
        public bool GenerateTableData(string[] aTraces, HeadersFields[] aHeaderFields, ColumnsFields[] aColumnFields, int nOrder, int aHorizonal, int aVertical)
        {
            m_nHorizonal = aHorizonal;
            m_nVertical = aVertical;

            // The block width follows the number of columns but is at least 2 whenever headers
            // exist, because each header line needs a label cell and a value cell.
            m_nTraceBlockWidth = aColumnFields.Length;

            if (aHeaderFields.Length > 0)
            {
                if (m_nTraceBlockWidth < 2)
                    m_nTraceBlockWidth = 2;
            }

            // Height is headers + 1 spacer + 1 title row + nOrder rows; for example, 3 headers and
            // order 10 give 3 + 1 + 1 + 10 = 15 rows.
            m_nTraceBlockHeight = (aHeaderFields.Length) + 1;
            m_nTraceBlockHeight = m_nTraceBlockHeight + 1 + nOrder;

            // Blocks accumulate across calls, since TableTraceDataBlock is never cleared here;
            // calling this twice appends the traces a second time.
            for (int i = 0; i < aTraces.Length; i++)
            {
                TableTraceData oTableTraceData = new TableTraceData(aTraces[i], aHeaderFields, aColumnFields, nOrder);
                TableTraceDataBlock.Add(oTableTraceData);
            }

            return true;
        }

        /// <summary>
        /// Convert the data into the user visible table
        /// </summary>
        /// <param name="aUserTable"></param>
        /// <returns></returns>
        public bool FillTable(Perception.Components.Table aUserTable)
        {
            // Each block gets one extra row and one extra column for the gap; for example, 2×2
            // blocks of 15 by 4 give 32 rows by 10 columns.
            aUserTable.TableRowCount = m_nVertical * (m_nTraceBlockHeight + 1);
            aUserTable.TableColumnCount = m_nHorizonal * (m_nTraceBlockWidth + 1);

            ((ITable)aUserTable)?.UserTable.ClearTable();

            int nCounter = 0;
            for (int iRow = 0; iRow < m_nVertical; iRow++)
            {
                for (int iCol = 0; iCol < m_nHorizonal; iCol++)
                {
                    int nOffsetRow = iRow * (m_nTraceBlockHeight + 1);
                    int nOffsetCol = iCol * (m_nTraceBlockWidth + 1);
                    // When there are more grid slots than traces, the spare slots stay empty.
                    if (nCounter < TableTraceDataBlock.Count)
                    {
                        FillTableTraceBlock(aUserTable, TableTraceDataBlock[nCounter], nOffsetRow, nOffsetCol);
                        nCounter++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            aUserTable.Tag = "Wizard";
            // ParentSheet must be set by this point.
            ParentSheet.ResetAutoConfigConfirmFlags();
            return true;
        }
        
        private bool FontsEqual(Font f1, Font f2)
        {
            if (f1.Name != f2.Name)
            {
                return false;            
            }

            if (f1.Style != f2.Style)
            {
                return false;            
            }

            return true;
        }

        /// <summary>
        /// Convert a 1 trace block data into the user visible table
        /// </summary>
        /// <param name="aUserTable"></param>
        /// <param name="aTableTraceData"></param>
        /// <param name="nRowOffset"></param>
        /// <param name="nCollOffset"></param>
        private void FillTableTraceBlock(Perception.Components.Table aUserTable, TableTraceData aTableTraceData, int nRowOffset, int nCollOffset)
        {
            int indexRows = nRowOffset;
            int indexCols = nCollOffset;

            // The cell at column 1, row 1 provides the base font, so the table must have at least
            // that cell before any block is filled.
            var defaultFont = aUserTable.UserTable.Columns[1].Cells[1].Font;

            // Two fonts are derived from the base: one with bold removed and one with bold added.
            // These are then used to compare against and set each cell.
            var fontDefault = new Font(defaultFont, defaultFont.Style & ~FontStyle.Bold);
            var fontBold = new Font(defaultFont, defaultFont.Style | FontStyle.Bold);

            // Cells are 1-based within the block; the offset row and column hold the gap. Header
            // labels go in the first column and values in the second.
            for (int i = 0; i < aTableTraceData.HeaderData.HeaderLines.Count; i++)
            {
            
                indexRows = 1 + nRowOffset + i;

                indexCols = 1 + nCollOffset;
                // The font is assigned only when the name or style differs, since size is not
                // compared; this avoids needless reassignment on cells that already match.
                if (!FontsEqual(aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font, fontBold))
                {
                    aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font = fontBold;
                }
                aUserTable.UserTable.Columns[indexCols].Cells[indexRows].OriginalText = aTableTraceData.HeaderData.HeaderLines[i].Label;

                if (!FontsEqual(aUserTable.UserTable.Columns[indexCols + 1].Cells[indexRows].Font, fontDefault))
                {
                    aUserTable.UserTable.Columns[indexCols + 1].Cells[indexRows].Font = fontDefault;
                }
                aUserTable.UserTable.Columns[indexCols + 1].Cells[indexRows].OriginalText = aTableTraceData.HeaderData.HeaderLines[i].DataSourceString;
            }

            // After the last header this skips one spacer row to the title row. With no headers,
            // indexRows starts at the offset, so the title lands two rows down.
            indexRows += 2;

            for (int i = 0; i < aTableTraceData.ColumnsData.ColumnsLineData.Count; i++)
            {
                if (i == 0)
                {
                    for (int j = 0; j < aTableTraceData.ColumnsData.ColumnsLineData[i].ColumnsCells.Count; j++)
                    {
                        indexCols = 1 + nCollOffset + j;
                        if (!FontsEqual(aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font, fontBold))
                        {
                            aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font = fontBold;
                        }
                        aUserTable.UserTable.Columns[indexCols].Cells[indexRows].OriginalText = aTableTraceData.ColumnsData.ColumnsLineData[i].ColumnsCells[j];
                    }
                    indexRows++;
                }
                else
                {
                    for (int j = 0; j < aTableTraceData.ColumnsData.ColumnsLineData[i].ColumnsCells.Count; j++)
                    {
                        indexCols = 1 + nCollOffset + j;
                        // In data rows only the first column is bold, so the order number stands
                        // out; all other cells use the non-bold font.
                        if (j == 0)
                        {
                            if (!FontsEqual(aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font, fontBold))
                            {
                                aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font = fontBold;
                            }
                        }                        
                        else
                        {
                            if (!FontsEqual(aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font, fontDefault))
                            {
                                aUserTable.UserTable.Columns[indexCols].Cells[indexRows].Font = fontDefault;
                            }
                        }
                        
                        aUserTable.UserTable.Columns[indexCols].Cells[indexRows].OriginalText = aTableTraceData.ColumnsData.ColumnsLineData[i].ColumnsCells[j];
                    }
                    indexRows++;
                }

            }
        }


    }
}

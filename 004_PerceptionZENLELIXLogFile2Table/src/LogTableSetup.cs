/*
 * Builds, stores and reloads a table layout for log data made of header cells, template rows of
 * cells and column widths. A default layout can be derived from the fields that LogFileHelper
 * reports for a log file, giving one column per field. Saving walks down from LogTableSetup to
 * RowSetup to CellSetup: each level creates child nodes through XmlHelper and passes them to the
 * level below, and loading follows the same path. Cells own their Font, so clearing or disposing a
 * setup disposes every cell it holds, including cells inside rows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO; 

using Perception.Common;
using Perception.XmlTools;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace Perception.ZENLELIX.LogFile2Table
{
    /// <summary>
    /// Layout of a log table: header cells, template rows and per-column widths, with XML
    /// persistence and disposal of the cells it owns.
    /// </summary>
    public class LogTableSetup :IDisposable
    {
    
        /// <summary>
        /// Header cells, one per column; after Dispose this field is null.
        /// </summary>
        private List<CellSetup> m_Headers;
        private List<RowSetup> m_Rows;
        /// <summary>
        /// Column widths in column order, stored in XML as one semicolon-separated string.
        /// </summary>
        private List<int> m_ColumnsWidths;
        private bool m_bDisposed = false;
        private string m_Filename;

        public List<CellSetup> Headers { get => m_Headers; set => m_Headers = value; }
        internal List<RowSetup> Rows { get => m_Rows; set => m_Rows = value; }
        public List<int> ColumnsWidths { get => m_ColumnsWidths; set => m_ColumnsWidths = value; }

        public LogTableSetup()
        {
            this.m_Headers = new List<CellSetup>();
            this.m_Rows = new List<RowSetup>();
            this.m_ColumnsWidths = new List<int>();
        }

        ~LogTableSetup()
        {
            this.Dispose(false);

        }

        /// <summary>
        /// Runs CreateDefaultSetupMethod on a new thread and joins it, so the caller is blocked
        /// until the setup is rebuilt. The file name is handed over through m_Filename, which must
        /// be set before the thread starts.
        /// </summary>
        public void CreateDefaultSetup(string aFileName)
        {
            m_Filename = aFileName;
          Thread thr  = new Thread(CreateDefaultSetupMethod);

            thr.Start();
            thr.Join();
        }

        /// <summary>
        /// Rebuilds the layout from the fields available in m_Filename. If reading the fields
        /// fails, the current headers, rows and widths stay unchanged.
        /// </summary>
        public void CreateDefaultSetupMethod()
        {
            string[] allFields ;
            int numTotalRecord;
            bool result = LogFileHelper.ReadAvailableLogFields(m_Filename, out allFields, out numTotalRecord);
            if (result == true)
            {
                // Old headers and rows are disposed through the Clear helpers before new cells are
                // added, so no stale columns remain.
                this.ColumnsWidths.Clear();
                this.ClearHeaderCells();
                this.ClearRows();

                RowSetup rowCells;
                rowCells = new RowSetup();
               
                // For each field this adds a width of 100, a header cell and one cell of the
                // single template row, keeping all three lists the same length.
                for (int i = 0; i< allFields.Length; i++)
                {
                    this.ColumnsWidths.Add(100);
                    CellSetup header = new CellSetup() ;
                    header.LogField = LogFileHelper.LogFieldName(allFields[i]);
                    header.LogFieldUnits = LogFileHelper.LogFieldUnits(allFields[i]);
                    header.FixedText = LogFileHelper.LogFieldName(allFields[i]) ;
                    header.Font = null;

                    if (m_Headers == null)
                    {
                        m_Headers = new List<CellSetup>();
                    }
                    m_Headers.Add(header);

                    CellSetup rowCell = new CellSetup();
                    rowCell.LogField = LogFileHelper.LogFieldName(allFields[i]);
                    rowCell.LogFieldUnits = LogFileHelper.LogFieldUnits(allFields[i]);
                    // The row cell holds a brace-wrapped placeholder instead of a literal title.
                    // If LogFieldName returns Speed, the header shows Speed and the row cell's
                    // FixedText is {Speed}.
                    rowCell.FixedText = "{" + rowCell.LogField + "}";
                    rowCell.Font = null;

                    rowCells.Cells.Add(rowCell);
                }

                if (Rows == null)
                {
                    Rows = new List<RowSetup>();
                }
                // Exactly one template row is added, and it holds every field's cell.
                Rows.Add(rowCells);
            }
        }
        /// <summary>
        /// Returns the text after the last dot, so "a.b.Speed" gives "Speed" and a name without
        /// dots is returned as is.
        /// </summary>
        private string GetFieldHeaderName(string cFieldName)
        {
            string[] pieces = cFieldName.Split('.');
            if (pieces != null && pieces.Length != 0)
            {
                return pieces[pieces.Length - 1];
            }
            else
            {
                return cFieldName;
            }
        }
        /// <summary>
        /// Disposes the header cells from last to first, then empties the list. An exception from
        /// any cell is swallowed, and the list is then not cleared.
        /// </summary>
        internal void ClearHeaderCells()
        {
            if (m_Headers != null)
            {
                try
                {
                    for (int index = m_Headers.Count; index > 0; index--)
                    {
                        CellSetup cell = m_Headers[index - 1];
                        cell.Dispose();
                        cell = null;
                        m_Headers.Remove(cell);
                    }
                    m_Headers.Clear();
                }
                catch
                {
                }
            }
        }
        internal void ClearRows()
        {
            if (m_Rows != null)
            {
                try
                {
                    for (int index = m_Rows.Count; index > 0; index--)
                    {
                        RowSetup row = m_Rows[index - 1];
                        row.Dispose();
                        row = null;
                        m_Rows.Remove(row);
                    }
                    m_Rows.Clear();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Overwrites cFileName with a fresh document whose root element is RootNodeName, then
        /// writes the setup under that root. Returns false if the old file cannot be deleted, the
        /// new one is missing after creation, or SaveToXml fails.
        /// </summary>
        public bool SaveToXMLFile(string cFileName, string RootNodeName = "LogTableSetup")
        {
            if (File.Exists(cFileName))
            {
                try
                {
                    File.Delete(cFileName);
                }
                catch
                {
                    return false;
                }
            }
            // The file is always recreated from scratch, so sections from an earlier save never
            // survive.
            if (!File.Exists(cFileName))
            {
                XmlHelper.CreateEmptyXmlFile(cFileName, RootNodeName);
            }

            XmlDocument xmDoc = new XmlDocument();

            if (File.Exists(cFileName))
            {
                xmDoc.Load(cFileName);
            }
            else
            {
                return false;
            }
            // The root is looked up by the same name the empty file was created with; a different
            // RootNodeName here would not match.
            XmlNode seqNode = xmDoc.SelectSingleNode(RootNodeName);
            if (this.SaveToXml(xmDoc, seqNode))
            {
                xmDoc.Save(cFileName);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false when the file does not exist. A missing root element reaches LoadFromXml
        /// as null, which returns true and changes nothing.
        /// </summary>
        public bool LoadFromXmlFile(string cFileName, string RootNodeName = "LogTableSetup")
        {
            XmlDocument xmDoc = new XmlDocument();

            if (File.Exists(cFileName))
            {
                xmDoc.Load(cFileName);
            }
            else
            {
                return false;
            }
            XmlNode seqNode = xmDoc.SelectSingleNode(RootNodeName);
            return this.LoadFromXml(seqNode);
        }
        /// <summary>
        /// Serializes into a detached element, so the document itself stays empty.
        /// </summary>
        public string GetAsXMLString()
        {
            XmlDocument xmDoc = new XmlDocument();

            XmlNode seqNode = xmDoc.CreateNode(XmlNodeType.Element, "RootNode", null);
            if (this.SaveToXml(xmDoc, seqNode))
            {
                // Only the inner XML is returned, meaning the Headers, Rows and ColWidths elements
                // without the RootNode wrapper.
                return seqNode.InnerXml;
            }

            return string.Empty;
        }


        /// <summary>
        /// Writes the Headers, Rows and ColWidths sections in that order under xmlParent. Returns
        /// false if any section node cannot be created or an exception escapes, and sections
        /// written before that point remain in the document.
        /// </summary>
        public bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                XmlNode nodeHeaders = XmlHelper.CreateNode(xmlDoc, xmlParent, "Headers");
                if (nodeHeaders == null)
                {
                    return false;
                }
                HeadersSaveToXml(xmlDoc, nodeHeaders);

                XmlNode nodeRows = XmlHelper.CreateNode(xmlDoc, xmlParent, "Rows");
                if (nodeRows == null)
                {
                    return false;
                }
                RowsSaveToXml(xmlDoc, nodeRows);
              
                XmlNode nodeCellWidths = XmlHelper.CreateNode(xmlDoc, xmlParent, "ColWidths");
                if (nodeCellWidths == null)
                {
                    return false;
                }
                ColWidthsSaveToXml(xmlDoc, nodeCellWidths);

            }
            catch
            {

                return false;
            }
            return true;
        }

        /// <summary>
        /// Each section is optional. A missing section leaves the matching list as it was, while a
        /// present section replaces it.
        /// </summary>
        public bool LoadFromXml(XmlNode xmlParent)
        {
            try
            {
                if (xmlParent != null)
                {
                    XmlNode nodeHeaders = XmlHelper.GetNode(xmlParent, "Headers");
                    if (nodeHeaders != null)
                    {
                        this.HeadersLoadFromXml(nodeHeaders);
                    }
                    
                    XmlNode nodeRows = XmlHelper.GetNode(xmlParent, "Rows");
                    if (nodeRows != null)
                    {
                        this.RowsLoadFromXml(nodeRows);
                    }

                    XmlNode nodeCellWidths = XmlHelper.GetNode(xmlParent, "ColWidths");
                    if (nodeCellWidths != null)
                    {
                        this.ColWidthsLoadFromXml(nodeCellWidths);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void HeadersSaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                if (this.m_Headers != null)
                {
                    for (int index = 0; index < m_Headers.Count; index++)
                    {
                        XmlNode nodeHeader = XmlHelper.CreateNode(xmlDoc, xmlParent, "Cell");
                        if (nodeHeader != null)
                        {
                            this.m_Headers[index].SaveToXml(xmlDoc, nodeHeader);
                        }
                    }
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Replaces the headers with one new cell per Cell child. Old cells are disposed first
        /// through ClearHeaderCells.
        /// </summary>
        public bool HeadersLoadFromXml(XmlNode xmlNode)
        {
            try
            {
                XmlNodeList xmCells = xmlNode.SelectNodes("Cell");
                this.ClearHeaderCells();
                foreach (XmlNode xmlHeader in xmCells)
                {
                    CellSetup cell = new CellSetup();
                    cell.LoadFromXml(xmlHeader);
                    m_Headers.Add(cell);
                }
            }
            catch
            {
                return false;
            }
           
            return true;
        } 
        
        private void RowsSaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                if (this.m_Rows != null)
                {
                    for (int index = 0; index < m_Rows.Count; index++)
                    {
                        XmlNode nodeRow = XmlHelper.CreateNode(xmlDoc, xmlParent, "Row");
                        if (nodeRow != null)
                        {
                            this.m_Rows[index].SaveToXml(xmlDoc, nodeRow);
                        }
                    }
                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Replaces the rows with one RowSetup per Row child. Each row loads its own Cell children.
        /// </summary>
        public bool RowsLoadFromXml(XmlNode xmlNode)
        {
            try
            {
                XmlNodeList xmRows = xmlNode.SelectNodes("Row");
                this.m_Rows.Clear();
                foreach (XmlNode xmlRow in xmRows)
                {
                    RowSetup rowSetup = new RowSetup();
                    rowSetup.LoadFromXml(xmlRow);
                    m_Rows.Add(rowSetup);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Joins the widths with semicolons, so [100, 80, 120] becomes "100;80;120" inside a Widths
        /// element. A null or empty list writes no Widths element.
        /// </summary>
        private void ColWidthsSaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            try
            {
                if (m_ColumnsWidths == null)
                {
                    return;
                }
                
                if (m_ColumnsWidths.Count < 1)
                {
                    return;
                }

                string s = m_ColumnsWidths[0].ToString();

                for (int index = 1; index < m_ColumnsWidths.Count; index++)
                {
                    s = s + ";" + m_ColumnsWidths[index].ToString();
                }

                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "Widths", (object)s);
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// The widths are cleared before parsing, so a missing or empty Widths element yields an
        /// empty list and returns true.
        /// </summary>
        public bool ColWidthsLoadFromXml(XmlNode xmlNode)
        {
            m_ColumnsWidths.Clear();
            try
            {
                string s = XmlHelper.GetElement(xmlNode, "Widths", "");
                if (string.IsNullOrEmpty(s) == true)
                {
                    return true;
                }
                // Entries that do not parse as integers are skipped, so "100;x;120" gives [100,
                // 120] and shifts later widths to earlier columns.
                string[] split = s.Split(';');

                for (int index = 0; index < split.Length; index++)
                {
                    int value = 0;
                    if (int.TryParse(split[index], out value))
                    {
                        m_ColumnsWidths.Add(value);
                    }
                }

            }
            catch
            {
                return false;
            }
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs the same cleanup whether it is called from Dispose or from the finalizer. It clears
        /// the widths, disposes the header and row cells and nulls both lists, so the setup is
        /// unusable afterwards. The m_bDisposed flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(Boolean isDisposing)
        {
            if (this.m_bDisposed)
            {
                return;
            }

            this.m_ColumnsWidths.Clear();
            
            if (m_Headers != null)
            {
                this.ClearHeaderCells();
                m_Headers = null;
            }

            this.ClearRows();

            if (m_Rows != null)
            {
                m_Rows = null;
            }

            this.m_bDisposed = true;
        }
    }

    /// <summary>
    /// One row of the table layout, owning its cells and disposing them when it is disposed.
    /// </summary>
    class RowSetup : IDisposable
    {
        private List<CellSetup> m_Cells;
        private bool m_bDisposed = false;

        internal List<CellSetup> Cells { get => m_Cells; set => m_Cells = value; }


        public RowSetup()
        {
            m_Cells = new List<CellSetup>();
        }
        ~RowSetup()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Disposes the cells from last to first, then empties the list. An exception from any cell
        /// is swallowed, and the list is then not cleared.
        /// </summary>
        internal void CleanCells()
        {
            if (m_Cells != null)
            {
                try
                {
                    for (int index = m_Cells.Count; index > 0; index--)
                    {
                        CellSetup cell = m_Cells[index - 1];
                        cell.Dispose();
                        cell = null;
                        m_Cells.Remove(cell);
                    }
                    m_Cells.Clear();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes one Cell element per cell, in list order, under the Row node supplied by the
        /// caller.
        /// </summary>
        internal void SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {
            for (int index = 0; index < m_Cells.Count; index++)
            {
                XmlNode nodeCell = XmlHelper.CreateNode(xmlDoc, xmlParent, "Cell");
                if (nodeCell != null)
                {
                    this.m_Cells[index].SaveToXml(xmlDoc, nodeCell);
                }
            }
        }

        /// <summary>
        /// Clears the current cells without disposing them, then adds one new cell per Cell child.
        /// Returns false if an exception occurs, keeping the cells added so far.
        /// </summary>
        internal bool LoadFromXml(XmlNode xmlNode)
        {
            try
            {
                XmlNodeList xmCells = xmlNode.SelectNodes("Cell");
                this.m_Cells.Clear();
                foreach (XmlNode xmlCell in xmCells)
                {
                    CellSetup cell = new CellSetup();
                    cell.LoadFromXml(xmlCell);
                    m_Cells.Add(cell);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(Boolean isDisposing)
        {
            if (this.m_bDisposed)
            {
                return;
            }

            if (this.m_Cells != null)
            {
                this.CleanCells();
                m_Cells = null;

            }

            this.m_bDisposed = true;
        }
    }
    /// <summary>
    /// Describes one cell: the log field it refers to, its units, fixed text, formatting and font.
    /// The cell owns the font.
    /// </summary>
    public class CellSetup : IDisposable
    {
        private string m_LogField;
        private string m_LogFieldUnits;
        private string m_Formatting;
        private string m_FixedText;
        private Font m_Font;
        private bool m_bDisposed = false;

        public Font Font { get => m_Font; set => m_Font = value; }
        public string LogField { get => m_LogField; set => m_LogField = value; }
        public string LogFieldUnits { get => m_LogFieldUnits; set => m_LogFieldUnits = value; }
        public string Formatting { get => m_Formatting; set => m_Formatting = value; }
        public string FixedText { get => m_FixedText; set => m_FixedText = value; }

        public CellSetup()
        {

        }

        ~CellSetup()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Only non-empty strings and a non-null font are written, so empty values leave no element
        /// in the XML.
        /// </summary>
        internal void SaveToXml(XmlDocument xmlDoc, XmlNode xmlParent)
        {            
            if (string.IsNullOrEmpty(LogField) == false)
            {
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "LogField", (object)LogField);
            }
            if (string.IsNullOrEmpty(LogFieldUnits) == false)
            {
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "LogFieldUnits", (object)LogFieldUnits);
            }
            if (string.IsNullOrEmpty(FixedText) == false)
            {
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "FixedText", (object)FixedText);
            }
            if (string.IsNullOrEmpty(Formatting) == false)
            {
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "Formatting", (object)Formatting);
            }
            if (Font != null)
            {
                XmlHelper.CreateAndFillElement(xmlDoc, xmlParent, "CellFont", Font);
            }
        }

        /// <summary>
        /// Each current value is passed as the default to GetElement, so an element missing from
        /// the XML leaves that property unchanged rather than clearing it.
        /// </summary>
        internal bool LoadFromXml(XmlNode xmlNode)
        {
            try
            {
                LogField = XmlHelper.GetElement(xmlNode, "LogField", LogField);
                LogFieldUnits = XmlHelper.GetElement(xmlNode, "LogFieldUnits", LogFieldUnits);
                FixedText = XmlHelper.GetElement(xmlNode, "FixedText", FixedText);
                Formatting = XmlHelper.GetElement(xmlNode, "Formatting", Formatting);
                Font = XmlHelper.GetElement(xmlNode, "CellFont", Font);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Disposes the owned Font and nulls it. Any Font assigned to a cell must therefore not be
        /// shared with code that still uses it after the cell is disposed.
        /// </summary>
        protected virtual void Dispose(Boolean isDisposing)
        {
            if (this.m_bDisposed)
            {
                return;
            }

            if (this.m_Font != null)
            {
                this.m_Font.Dispose();
                m_Font = null;

            }

            this.m_bDisposed = true;
        }



    }
}

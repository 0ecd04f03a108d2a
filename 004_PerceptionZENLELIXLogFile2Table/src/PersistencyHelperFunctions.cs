/*
 * Saves and restores Display, Meter and Table components as XML, and can create an XML file
 * holding only a root element. For Display and Meter, the object behind ComInterface writes itself
 * through IPersistStreamInit into an in-memory PersistStream. Those bytes are decoded as UTF-16
 * and placed as the inner markup of a named element. Loading encodes the markup back into a stream
 * and hands it to IPersistStreamInit.Load. Tables are written as plain elements: their settings
 * first, then one Column element per column holding one Cell element per row. Loading matches
 * these elements by position, so their document order has to stay as written.
 */
using System.Windows.Forms;
using System.Xml;
using Perception.Components;
using Perception.Common;
using Perception.Interfaces;
using System;
using System.Text;

namespace Perception.ZENLELIX.LogFile2Table
{
    public static class PersistencyHelperFunctions
    {
        /// <summary>
        /// Creates an element named DisplayNodeName in no namespace, fills it with the display's
        /// saved state and appends it under node; if the component is not IPersistStreamInit the
        /// save returns false unchecked and the element stays empty.
        /// </summary>
        public static void AddDisplayToXmlDoc(string DisplayNodeName, Display aDisplay, XmlDocument xmlDoc, XmlNode node)
        {
            // xmlDoc must be the document that owns node, since AppendChild rejects a node created
            // by another document.
            XmlNode DisplayNode = xmlDoc.CreateNode(XmlNodeType.Element, DisplayNodeName, "");

            string XmlString;
            SaveDisplayCmpToXMLString(aDisplay, out XmlString);
            // Setting InnerXml parses the string, so the saved stream content must be well-formed
            // markup; an empty string gives an empty element.
            DisplayNode.InnerXml = XmlString;
            node.AppendChild(DisplayNode);
        }
        /// <summary>
        /// Returns false only when the named child is missing; it still returns true when the
        /// component cannot load from a stream and nothing is restored.
        /// </summary>
        public static bool LoadDisplayFromXmlNode(string DisplayNodeName, Display aDisplay, XmlNode node)
        {
            XmlNode DisplayNode = XmlHelper.GetNode(node, DisplayNodeName);
            if (DisplayNode == null) return false;

            string XmlString = DisplayNode.InnerXml;
            LoadDisplayCmpFromXMLString(aDisplay, XmlString);
            return true;
        }

        public static bool SaveDisplayCmpToXMLString(Display aDisplay, out string XmlString)
        {
            return SaveObjectToXMLString(aDisplay.ComInterface, out XmlString);
        }


        /// <summary>
        /// Same steps as AddDisplayToXmlDoc, applied to a meter's ComInterface.
        /// </summary>
        public static void AddMeterToXmlDoc(string MeterNodeName, Meter aMeter, XmlDocument xmlDoc, XmlNode node)
        {
            XmlNode MeterNode = xmlDoc.CreateNode(XmlNodeType.Element, MeterNodeName, "");

            string XmlString;
            SaveMeterCmpToXMLString(aMeter, out XmlString);
            MeterNode.InnerXml = XmlString;
            node.AppendChild(MeterNode);
        }
        /// <summary>
        /// Returns false only when the named child element is absent.
        /// </summary>
        public static bool LoadMeterFromXmlNode(string MeterNodeName, Meter aMeter, XmlNode node)
        {
            XmlNode MeterNode = XmlHelper.GetNode(node, MeterNodeName);
            if (MeterNode == null) return false;

            string XmlString = MeterNode.InnerXml;
            LoadMeterCmpFromXMLString(aMeter, XmlString);
            return true;
        }

        public static bool SaveMeterCmpToXMLString(Meter aMeter, out string XmlString)
        {
            return SaveObjectToXMLString(aMeter.ComInterface, out XmlString);
        }

        /// <summary>
        /// Returns false with XmlString left as "" when the object does not implement
        /// IPersistStreamInit; otherwise it returns the object's whole persisted stream as text.
        /// </summary>
        public static bool SaveObjectToXMLString(object aOcx, out string XmlString)
        {
            XmlString = "";
            if (aOcx is IPersistStreamInit)
            {
                PersistStream pStream = new Perception.Common.PersistStream();
                (aOcx as IPersistStreamInit).Save(pStream, false);
                // Save leaves the position at the end; without rewinding, the Read below would get
                // no data.
                pStream.Position = 0;
                byte[] buffer = new byte[pStream.Length];
                IntPtr ptr = new System.IntPtr(0);
                // A zero pointer for the bytes-read output means no count is reported back; the
                // buffer already spans the full stream length.
                pStream.Read(buffer, buffer.Length, ptr);
                // Encoding.Unicode is UTF-16 little-endian, two bytes per character, so a 10-byte
                // stream gives 5 characters; both load paths encode with the same encoding to get
                // the bytes back.
                XmlString = Encoding.Unicode.GetString(buffer);
                return true;
            }

            return false;
        }

        public static void LoadMeterCmpFromXMLString(Meter aMeter, string XmlString)
        {
            LoadObjectFromXMLString(aMeter.ComInterface, XmlString);
        }

        /// <summary>
        /// Reverse of SaveObjectToXMLString; objects that do not implement IPersistStreamInit are
        /// silently left unchanged.
        /// </summary>
        public static void LoadObjectFromXMLString(object myOcx, string XmlString)
        {
            if (myOcx is IPersistStreamInit)
            {
                PersistStream pStream = new PersistStream();
                IPersistStreamInit ipstrm = (myOcx as IPersistStreamInit);
                byte[] p = Encoding.Unicode.GetBytes(XmlString);
                IntPtr ptr = new IntPtr(0);
                pStream.Write(p, p.Length, ptr);
                // Write leaves the position after the data; Load must start reading from byte 0.
                pStream.Position = 0;
                ipstrm.Load(pStream);
            }
        }

        /// <summary>
        /// Repeats the steps of LoadObjectFromXMLString on the display's ComInterface.
        /// </summary>
        public static void LoadDisplayCmpFromXMLString(Display aDisplay, string XmlString)
        {
            object aOcx = aDisplay.ComInterface;
            if (aOcx is IPersistStreamInit)
            {
                PersistStream pStream = new PersistStream();
                IPersistStreamInit ipstrm = (aOcx as IPersistStreamInit);
                byte[] p = Encoding.Unicode.GetBytes(XmlString);
                IntPtr ptr = new IntPtr(0);
                pStream.Write(p, p.Length, ptr);
                pStream.Position = 0;
                ipstrm.Load(pStream);
            }
        }
        

        
        /// <summary>
        /// Creates the TableNodeName node through XmlHelper under node and writes the table into
        /// it.
        /// </summary>
        public static void AddTableToXmlDoc(string TableNodeName, Table aTable, XmlDocument xmlDoc, XmlNode node)
        {
            XmlNode TableNode = XmlHelper.CreateNode(xmlDoc, node, TableNodeName);
            AddTableToXmlNode(aTable, xmlDoc, TableNode);
        }

        public static void AddTableToXmlNode(Table aUserTable, XmlDocument xmlDoc, XmlNode TableNode)
        {
            // A null target node writes nothing.
            if (TableNode == null) return;
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "UserName", aUserTable.UserName);
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "Locked", aUserTable.TableLocked);
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "ShowControlName", aUserTable.ShowControlName);
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "ShowLineNumbers", aUserTable.ShowLineNumbers);
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "ShowRowHeader", aUserTable.ShowRowHeader);

            // Sizes and counts are written as doubles; LoadTableFromXml reads them back using the
            // current property values as defaults.
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "Width", (double)aUserTable.Width);
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "Height", (double)aUserTable.Height);

            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "ColCount", (double)aUserTable.TableColumnCount);
            XmlHelper.CreateAndFillElement(xmlDoc, TableNode, "RowCount", (double)aUserTable.TableRowCount);

            // IUserTable columns and cells are 1-based while dataGridView columns are 0-based, so
            // column 1 reads its pixel width from grid column 0.
            IUserTable userTable = aUserTable.UserTable;
            {
                for (int colInd = 1; colInd <= userTable.ColumnCount; colInd++)
                {
                    IColumn col = userTable.Columns[colInd];
                    XmlNode ColumnNode = XmlHelper.CreateNode(xmlDoc, TableNode, "Column");

                    int WidthInPixels = aUserTable.dataGridView.Columns[colInd - 1].Width;
                    XmlHelper.CreateAndFillElement(xmlDoc, ColumnNode, "WidthInPixels", (double)WidthInPixels);

                    // Alignment is stored as the enum's text form and parsed back with the same
                    // converter on load.
                    string cAlignment = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Forms.VisualStyles.HorizontalAlign)).ConvertToString(col.Alignment);
                    XmlHelper.CreateAndFillElement(xmlDoc, ColumnNode, "Alignment", cAlignment);

                    // Cells are written column by column; on load, the nth Cell under a Column
                    // goes to row n+1.
                    for (int rowInd = 1; rowInd <= userTable.RowCount; rowInd++)
                    {
                        ICell cell = col.Cells[rowInd];
                        XmlNode cellNode = XmlHelper.CreateNode(xmlDoc, ColumnNode, "Cell");

                        XmlHelper.CreateAndFillElement(xmlDoc, cellNode, "OriginalText", cell.OriginalText);

                        string cFont = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToString(cell.Font);
                        XmlHelper.CreateAndFillElement(xmlDoc, cellNode, "Font", cFont);
                    }
                }
            }
        }


        /// <summary>
        /// False when the named child is missing; otherwise the result of LoadTableFromXml.
        /// </summary>
        public static bool LoadTableFromXmlNode(string TableNodeName, Table aUserTable, XmlNode node)
        {
            XmlNode userTableNode = XmlHelper.GetNode(node, TableNodeName);
            if (userTableNode == null) return false;
            return LoadTableFromXml(aUserTable, userTableNode);
        }

        /// <summary>
        /// Each setting falls back to the table's current value when its element is absent. Any
        /// exception returns false, but settings, widths and cells assigned before the failure are
        /// kept.
        /// </summary>
        public static bool LoadTableFromXml(Table aUserTable, XmlNode TableNode)
        {
            try
            {
                aUserTable.UserName = XmlHelper.GetElement(TableNode, "UserName", aUserTable.UserName);
                aUserTable.TableLocked = XmlHelper.GetElement(TableNode, "Locked", aUserTable.TableLocked);
                aUserTable.ShowControlName = XmlHelper.GetElement(TableNode, "ShowControlName", aUserTable.ShowControlName);
                aUserTable.ShowLineNumbers = XmlHelper.GetElement(TableNode, "ShowLineNumbers", aUserTable.ShowLineNumbers);
                aUserTable.ShowRowHeader = XmlHelper.GetElement(TableNode, "ShowRowHeader", aUserTable.ShowRowHeader);

                aUserTable.Width = XmlHelper.GetElement(TableNode, "Width", aUserTable.Width);
                aUserTable.Height = XmlHelper.GetElement(TableNode, "Height", aUserTable.Height);

                // Counts are assigned before the column loop, which indexes columns and cells by
                // position.
                aUserTable.TableColumnCount = XmlHelper.GetElement(TableNode, "ColCount", aUserTable.TableColumnCount);
                aUserTable.TableRowCount = XmlHelper.GetElement(TableNode, "RowCount", aUserTable.TableRowCount);

                // The font of cell (1,1) becomes the reference; cells saved with that font are not
                // reassigned. It is read only when both counts exceed 1, so for a 1×5 table
                // strFont stays "" and every saved font except "(none)" is applied.
                string strFont = "";
                if (aUserTable.TableColumnCount > 1 && aUserTable.TableRowCount > 1)
                {
                    System.Drawing.Font font = aUserTable.UserTable.Columns[1].Cells[1].Font;
                    strFont = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToString(font);
                }

                IUserTable userTable = aUserTable.UserTable;
                // Only direct Column children are selected, in document order.
                XmlNodeList ColumnNodeList = TableNode.SelectNodes("Column");
                try
                {

                    // EndColumnWidthUpdate runs in finally so the pairing holds even when a step
                    // throws; the exception still reaches the outer catch.
                    aUserTable.BeginColumnWidthUpdate();
                    for (int colInd = 0; colInd < ColumnNodeList.Count; colInd++)
                    {
                        IColumn col = userTable.Columns[colInd + 1];
                        XmlNode ColumnNode = ColumnNodeList[colInd];

                        // -99 marks a missing WidthInPixels. Then a legacy Width element (-100 if
                        // missing) is applied to the IColumn and the grid is left alone. If
                        // neither exists, the grid's current width is written back unchanged. For
                        // example, WidthInPixels 120 sets grid column colInd to 120.
                        int WidthInPixels = XmlHelper.GetElement(ColumnNode, "WidthInPixels", -99);
                        bool bWidthFromLegacyElement = false;
                        if (WidthInPixels == -99)
                        {
                            int nWidth = XmlHelper.GetElement(ColumnNode, "Width", -100);
                            if (nWidth != -100)
                            {
                                col.Width = nWidth;
                                bWidthFromLegacyElement = true;
                            }
                            else
                            {
                                WidthInPixels = aUserTable.dataGridView.Columns[colInd].Width;
                            }
                        }
                        if (!bWidthFromLegacyElement)
                        {
                            aUserTable.dataGridView.Columns[colInd].Width = WidthInPixels;
                        }

                        string cAlignment = XmlHelper.GetElement(ColumnNode, "Alignment", "");
                        System.ComponentModel.TypeConverter myConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Forms.VisualStyles.HorizontalAlign));
                        col.Alignment = (System.Windows.Forms.VisualStyles.HorizontalAlign)myConverter.ConvertFromString(cAlignment);


                        XmlNodeList CellNodeList = ColumnNode.SelectNodes("Cell");
                        for (int rowInd = 0; rowInd < CellNodeList.Count; rowInd++)
                        {
                            XmlNode cellNode = CellNodeList[rowInd];
                            ICell cell = col.Cells[rowInd + 1];

                            // A missing OriginalText element clears the cell to "".
                            cell.OriginalText = XmlHelper.GetElement(cellNode, "OriginalText", "");

                            string cFont = XmlHelper.GetElement(cellNode, "Font", "");
                            // "(none)" is skipped, and fonts equal to the reference font are
                            // skipped, so those cells keep their current font.
                            if (cFont != "(none)" && !FontStringsAreEqual(strFont, cFont))
                            {
                                System.ComponentModel.TypeConverter myFontConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
                                cell.Font = (System.Drawing.Font)myFontConverter.ConvertFromString(cFont);
                            }
                        }
                    }
                }
                finally
                {
                    aUserTable.EndColumnWidthUpdate();
                }
            }
            catch   //if the file version doesn't support the requested element
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares only name, style and size; other Font properties are not checked.
        /// </summary>
        public static bool FontsEqual(System.Drawing.Font f1, System.Drawing.Font f2)
        {
            if (f1.Name != f2.Name) return false;
            if (f1.Style != f2.Style) return false;
            if (f1.Size != f2.Size) return false;
            return true;
        }

        /// <summary>
        /// Treats "8.25pt" and "8pt" as the same size, so a saved "8.25pt" font and an "8pt"
        /// reference font compare equal and the cell keeps its current font.
        /// </summary>
        private static bool FontStringsAreEqual(string strFont1, string strFont2)
        {
            strFont1 = strFont1.Replace("8.25pt", "8pt");
            strFont2 = strFont2.Replace("8.25pt", "8pt");
            return strFont1 == strFont2;
        }



        /// <summary>
        /// The root node must be the outermost node (e.g: if root node is "Perception", outermost node should also be "Perception").
        /// </summary>
        /// <param name="cFileName">The full path to the location in which the file will be created.</param>
        /// <param name="cRootNode">The name of the root node of this XML Document.</param>
        public static void CreateEmptyXmlFile(string cFileName, string cRootNode)
        {
            // Creates or overwrites the file as UTF-8; for root "Perception" the file holds an XML
            // declaration followed by an empty <Perception /> element.
            XmlTextWriter textWriter = new XmlTextWriter(cFileName, System.Text.Encoding.UTF8);
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement(cRootNode);
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            // Close flushes the written content and releases the file.
            textWriter.Close();
        }
    }
}

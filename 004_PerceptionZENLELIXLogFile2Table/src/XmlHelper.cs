using System;
using System.Drawing;
using System.Xml;

namespace Perception.ZENLELIX.LogFile2Table
{
    /// <summary>
    /// Reads and writes settings values as child elements of a given node. Element names go to
    /// SelectSingleNode, so they are XPath expressions and only the first match is used.
    /// </summary>
    internal static class XmlHelper
    {
        #region Create Nodes

        /// <summary>
        /// This method creates a new node in the XmlDocument.
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="xmlParent">Xml node parent</param>
        /// <param name="strName">Node name</param>
        /// <returns>Node XmlNode created</returns>
        public static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode xmlParent, string strName)
        {
            // The element gets an empty namespace and is appended as the last child of xmlParent.
            XmlNode xmlNodeTemp = xmlDoc.CreateNode(XmlNodeType.Element, strName, "");
            if (xmlNodeTemp != null)
                xmlParent.AppendChild(xmlNodeTemp);

            return xmlNodeTemp;
        }

        /// <summary>
        /// This method extracts an existent node from the XmlDocument.
        /// </summary>
        /// <param name="xmlParent">XmlNode parent</param>
        /// <param name="strName">Node name</param>
        /// <returns>Node XmlNode selected</returns>
        public static XmlNode GetNode(XmlNode xmlParent, string strName)
        {
            // A null or empty name returns null without running a query. Otherwise the first XPath
            // match is returned, or null if nothing matches.
            if (string.IsNullOrEmpty(strName))
                return null;
            return xmlParent.SelectSingleNode(strName);
        }
        #endregion
        #region Create and Fill Elements

        /// <summary>
        /// This method creates a fill an element in the XmlDocument.
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="xmlNodeParent">Xml node parent</param>
        /// <param name="ElementName">Node name</param>
        /// <param name="ElementValue">Node value</param>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            // Every call appends a new element, so two calls with the same name leave two siblings
            // and readers see only the first. CreateOrReplaceElement overwrites instead.
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            // The element is appended before ToString runs, so a null ElementValue throws and
            // leaves an empty element behind. Int, float and other numeric arguments bind to the
            // double overload; bool and enum values are written by name, e.g. "True".
            element.InnerText = ElementValue.ToString();
        }

        /// <summary>
        /// This method creates a fill an element in the XmlDocument.
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="xmlNodeParent">Xml node parent</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="ElementValue"> XmlNode value</param>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            element.InnerText = XmlConvert.ToString(ElementValue);
        }

        /// <summary>
        /// This method creates a fill an element in the XmlDocument.
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="xmlNodeParent">Xml node parent</param>
        /// <param name="ElementName">Node name</param>
        /// <param name="ElementFont">Font to store</param>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, Font ElementFont)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            FontStyle style = ElementFont.Style;
            // Style bits are 2 bold, 4 italic, 8 underline and 16 strikeout. GetElement decodes
            // the same bits.
            int styleBits = 0;
            if ((style & FontStyle.Bold) != FontStyle.Regular)
                styleBits += 2;
            if ((style & FontStyle.Italic) != FontStyle.Regular)
                styleBits += 4;
            if ((style & FontStyle.Underline) != FontStyle.Regular)
                styleBits += 8;
            if ((style & FontStyle.Strikeout) != FontStyle.Regular)
                styleBits += 16;
            // Bold 9-point Arial gives "[Font: Name=Arial, Size=9, Style=2, GraphicsUnit=Point]".
            // GetPropValue cuts each value at the next comma or closing bracket, so values must
            // contain neither.
            element.InnerText = "[Font: Name=" + ElementFont.FontFamily.Name + ", Size=" + XmlConvert.ToString(ElementFont.Size) + ", Style=" + styleBits.ToString() + ", GraphicsUnit=" + ElementFont.Unit.ToString() + "]";
        }
        #endregion
        #region Create and Replace Elements

        /// <summary>
        /// This method creates or replaces an element in the XmlDocument.
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="xmlNodeParent">Xml node parent</param>
        /// <param name="ElementName">Xml node name</param>
        /// <param name="ElementValue">Xml node value</param>
        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            // Only the first match is overwritten, and setting InnerText replaces any child nodes
            // it had.
            XmlNode xmlNode = xmlNodeParent.SelectSingleNode(ElementName);
            if (xmlNode == null)
            {
                xmlNode = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlNode);
            }
            xmlNode.InnerText = ElementValue.ToString();
        }

        /// <summary>
        /// This method creates or replaces an element in the XmlDocument.
        /// </summary>
        /// <param name="xmlDoc">Xml document</param>
        /// <param name="xmlNodeParent">Xml node parent</param>
        /// <param name="ElementName">Xml node name</param>
        /// <param name="ElementValue">Xml node value</param>
        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlNode xmlNode = xmlNodeParent.SelectSingleNode(ElementName);
            if (xmlNode == null)
            {
                xmlNode = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlNode);
            }
            xmlNode.InnerText = XmlConvert.ToString(ElementValue);
        }
        #endregion
        #region Get Elements

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="bElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
        public static bool GetElement(XmlNode xmlNode, string ElementName, bool bElementValue)
        {
            // Only a missing element yields the default. Present text that Convert.ToBoolean
            // cannot read ("True" or "False", any case) throws FormatException.
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return bElementValue;
            return Convert.ToBoolean(element.InnerText);
        }

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="cElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
        public static char GetElement(XmlNode xmlNode, string ElementName, char cElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return cElementValue;
            // Convert.ToChar needs exactly one character; empty or longer text throws.
            return Convert.ToChar(element.InnerText);
        }

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="sElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
        public static short GetElement(XmlNode xmlNode, string ElementName, short sElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return sElementValue;
            // Text outside -32768..32767, e.g. "40000", throws OverflowException.
            return Convert.ToInt16(element.InnerText);
        }

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="iElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
        public static int GetElement(XmlNode xmlNode, string ElementName, int iElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return iElementValue;
            return Convert.ToInt32(element.InnerText);
        }

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="dElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
		public static double GetElement(XmlNode xmlNode, string ElementName, double dElementValue)
		{
			var element = xmlNode.SelectSingleNode(ElementName);

			return element == null ? dElementValue : XmlConvert.ToDouble(element.InnerText);
		}

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="strElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
        public static string GetElement(XmlNode xmlNode, string ElementName, string strElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return strElementValue;
            // An empty element returns "" rather than the default.
            return element.InnerText;
        }

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the XmlNode doesn't exist.
        /// </summary>
        /// <param name="xmlNode">Xml node</param>
        /// <param name="ElementName">XmlNode name</param>
        /// <param name="dElementValue">Default value to use if xmlnode isn't found</param>
        /// <returns>Xml node value</returns>
        public static Font GetElement(XmlNode xmlNode, string ElementName, Font dElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return dElementValue;
            // A missing Name, Size, Style or GraphicsUnit, or an unreadable Size, returns the
            // default font. An unknown GraphicsUnit falls back to Point instead.
            string cString = element.InnerText;
            FontStyle fontStyle = FontStyle.Regular;
            string fontName;
            if (!GetPropValue(cString, "Font", "Name", out fontName))
                return dElementValue;
            string value;
            if (!GetPropValue(cString, "Font", "Size", out value))
                return dElementValue;
            float sizeInPoints;
            try
            {
                // XmlConvert reads the culture-independent form that is written for Size.
                sizeInPoints = XmlConvert.ToSingle(value);
            }
            catch
            {
                return dElementValue;
            }
            if (!GetPropValue(cString, "Font", "Style", out value))
                return dElementValue;
            // A non-numeric Style is not caught and throws FormatException.
            int styleBits = int.Parse(value);
            if ((styleBits & 1) != 0)
                fontStyle |= FontStyle.Regular;
            if ((styleBits & 2) != 0)
                fontStyle |= FontStyle.Bold;
            if ((styleBits & 4) != 0)
                fontStyle |= FontStyle.Italic;
            if ((styleBits & 8) != 0)
                fontStyle |= FontStyle.Underline;
            if ((styleBits & 16) != 0)
                fontStyle |= FontStyle.Strikeout;
            GraphicsUnit unit;
            if (!GetPropValue(cString, "Font", "GraphicsUnit", out value))
                return dElementValue;
            try
            {
                // Enum.Parse takes the name written by Unit.ToString, e.g. "Point", and also a
                // numeric string.
                unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), value);
            }
            catch
            {
                unit = GraphicsUnit.Point;
            }
            // sizeInPoints is in the parsed unit, which need not be points.
            return new Font(fontName, sizeInPoints, fontStyle, unit);
        }
        #endregion
        #region Private methods
        private static bool GetPropValue(string cString, string cClass, string cProperty, out string cOutVal)
        {
            cOutVal = "";
            // cClass only has to appear somewhere in cString; it does not bound the search for
            // cProperty.
            if (string.IsNullOrEmpty(cString) || string.IsNullOrEmpty(cClass) || !cString.Contains(cClass))
                return false;
            if (string.IsNullOrEmpty(cProperty))
            {
                int openBracketIndex = cString.IndexOf(" [");
                if (openBracketIndex < 1)
                    return false;
                int index = cString.IndexOf("]");
                if (openBracketIndex < 1)
                    return false;
                cOutVal = cString.Substring(openBracketIndex + 2, index - openBracketIndex - 2);
                return true;
            }
            string key = cProperty + "=";
            // The first occurrence of "Name=" is used, and a match at index 0 counts as not found.
            // Written strings always start with "[Font:", so no property sits at index 0.
            int keyIndex = cString.IndexOf(key);
            if (keyIndex < 1)
                return false;
            // For "Size=9, Style=2" this yields "9". The last property has no comma after it and
            // ends at "]" instead.
            int commaIndex = cString.IndexOf(",", keyIndex + 1);
            if (commaIndex > keyIndex)
            {
                int valueStart = keyIndex + key.Length;
                cOutVal = cString.Substring(valueStart, commaIndex - valueStart);
                return true;
            }
            int closeBracketIndex = cString.IndexOf("]", keyIndex + 1);
            if (closeBracketIndex <= keyIndex)
                return false;
            int lastValueStart = keyIndex + key.Length;
            cOutVal = cString.Substring(lastValueStart, closeBracketIndex - lastValueStart);
            return true;
        }
        #endregion
        #region Initialization

        public static void CreateEmptyXmlFile(string cFileName,  string cRootNode)
        {
            // Overwrites any existing file with an XML declaration and an empty root element.
            // Encoding.UTF8 writes a byte order mark.
            var xmlFileWriter = new XmlTextWriter(cFileName, System.Text.Encoding.UTF8);
            xmlFileWriter.WriteStartDocument();
            xmlFileWriter.WriteStartElement(cRootNode);
            xmlFileWriter.WriteEndElement();
            xmlFileWriter.WriteEndDocument();
            xmlFileWriter.Close();
        }
        #endregion
    }
}

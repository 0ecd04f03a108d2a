using System.Xml;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace Perception.CalculatorTable
{
    /// <summary>
    /// Various functions to handle xml data
    /// </summary>
    public static class XmlStorage
    {
        public static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode xmlParent, string strName)
        {
            // Element created with an empty namespace URI. It is appended only if creation
            // returned a node.
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, strName, "");
            if (xmlNode != null) xmlParent.AppendChild(xmlNode);
            return xmlNode;
        }
        public static XmlNode GetNode(XmlNode xmlParent, string strName)
        {
            return xmlParent.SelectSingleNode(strName);
        }
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            XmlElement xmlWork = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(xmlWork);
            // The text is whatever the value's own ToString returns.
            xmlWork.InnerText = ElementValue.ToString();
        }

        /// <summary>
        /// Creates a element and sets a double value to it
        /// </summary>
        /// <param name="xmlDoc">xml document</param>
        /// <param name="xmlNodeParent">parent node for the new element</param>
        /// <param name="ElementName">name of the new element</param>
        /// <param name="ElementValue">value of the new element</param>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlElement xmlWork = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(xmlWork);
            xmlWork.InnerText = XmlConvert.ToString(ElementValue);
        }

        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            // Only the first matching child is reused and overwritten. Any further children with
            // the same name stay untouched.
            XmlNode xmlWork = xmlNodeParent.SelectSingleNode(ElementName);
            if (xmlWork == null)
            {
                xmlWork = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlWork);
            }
            xmlWork.InnerText = ElementValue.ToString();
        }

        /// <summary>
        /// Creates a element and sets a double value to it
        /// </summary>
        /// <param name="xmlDoc">xml document</param>
        /// <param name="xmlNodeParent">parent node for the new element</param>
        /// <param name="ElementName">name of the new element</param>
        /// <param name="ElementValue">value of the new element</param>
        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlNode xmlWork = xmlNodeParent.SelectSingleNode(ElementName);
            if (xmlWork == null)
            {
                xmlWork = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlWork);
            }
            xmlWork.InnerText = XmlConvert.ToString(ElementValue);
        }

        /// <summary>
        /// Writes a font to a xml element. Here it is written as a string.
        /// </summary>
        /// <param name="xmlDoc">xml document</param>
        /// <param name="xmlNodeParent">parent node for the new element</param>
        /// <param name="ElementName">name of the new element</param>
        /// <param name="ElementFont">value of the new element</param>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, Font ElementFont)
        {
            XmlElement xmlWork = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(xmlWork);

            // Font style is a bit confusing. 
            FontStyle fs = ElementFont.Style;
            // Style is written as its own bit sum: bold 2, italic 4, underline 8, strikeout 16. A
            // plain font gives 0, and bold plus italic gives 6. GetElement for Font decodes the
            // same bits.
            int ifont = (int)FontStyle.Regular;
            if ((fs & FontStyle.Bold) != 0) ifont += 2;
            if ((fs & FontStyle.Italic) != 0) ifont += 4;
            if ((fs & FontStyle.Underline) != 0) ifont += 8;
            if ((fs & FontStyle.Strikeout) != 0) ifont += 16;
            // Produces text like "[Font: Name=Arial, Size=9, Style=2, GraphicsUnit=Point]".
            // GetPropValue parses this layout, so the field names and separators must not change.
            String cFont = "[Font: Name=" + ElementFont.FontFamily.Name + ", Size=" + XmlConvert.ToString(ElementFont.Size) + ", Style=" + ifont.ToString() + ", GraphicsUnit=" + ElementFont.Unit.ToString() + "]";
            xmlWork.InnerText = cFont;
        }

        /// <summary>
        /// Get value bElementName from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="bElementValue">return value if there is any error</param>
        /// <returns>bool value of the element</returns>
        public static bool GetElement(XmlNode xmlNode, string ElementName, bool bElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            // The default is returned only when the element is missing. Text that is present but
            // malformed goes to Convert, which throws.
            if (wWork == null) return bElementValue;
            return Convert.ToBoolean(wWork.InnerText);
        }

        /// <summary>
        /// Get value cElementValue from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="cElementValue">return value if there is any error</param>
        /// <returns>char value of the element</returns>
        public static char GetElement(XmlNode xmlNode, string ElementName, char cElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return cElementValue;
            return Convert.ToChar(wWork.InnerText);
        }

        /// <summary>
        /// Get value sElementValue from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="sElementValue">return value if there is any error</param>
        /// <returns>short value of the element</returns>
        public static short GetElement(XmlNode xmlNode, string ElementName, short sElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return sElementValue;
            return Convert.ToInt16(wWork.InnerText);
        }

        /// <summary>
        /// Get value iElementValue from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="iElementValue">return value if there is any error</param>
        /// <returns>int value of the element</returns>
        public static int GetElement(XmlNode xmlNode, string ElementName, int iElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return iElementValue;
            return Convert.ToInt32(wWork.InnerText);
        }

        /// <summary>
        /// Get value dElementValue from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="dElementValue">return value if there is any error</param>
        /// <returns>double value of the element</returns>
        public static double GetElement(XmlNode xmlNode, string ElementName, double dElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return dElementValue;
            // Reads the culture-independent text written by the double overload of
            // CreateAndFillElement or CreateOrReplaceElement.
            return XmlConvert.ToDouble(wWork.InnerText);
        }

        /// <summary>
        /// Get value dElementFont from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="dElementValue">return value if there is any error</param>
        /// <returns>Font value of the element</returns>
        public static Font GetElement(XmlNode xmlNode, string ElementName, Font dElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return dElementValue;
            String cFont = wWork.InnerText;
            string cFontname;
            float nFontSize;
            FontStyle nStyle = FontStyle.Regular;
            // Any missing property in the stored text makes the whole font fall back to the
            // supplied default.
            if (!GetPropValue(cFont, "Font", "Name", out cFontname)) return dElementValue;
            if (!GetPropValue(cFont, "Font", "Size", out string cPropValue)) return dElementValue;
            try
            {
                // Size was written with XmlConvert.ToString, so it is parsed with the matching
                // culture-independent XmlConvert.ToSingle.
                nFontSize = XmlConvert.ToSingle(cPropValue);
            }
            catch
            {
                return dElementValue;
            }
            if (!GetPropValue(cFont, "Font", "Style", out cPropValue)) return dElementValue;
            int iStyle = int.Parse(cPropValue);
            if ((iStyle & 1) != 0) nStyle |= FontStyle.Regular;
            if ((iStyle & 2) != 0) nStyle |= FontStyle.Bold;
            if ((iStyle & 4) != 0) nStyle |= FontStyle.Italic;
            if ((iStyle & 8) != 0) nStyle |= FontStyle.Underline;
            if ((iStyle & 16) != 0) nStyle |= FontStyle.Strikeout;
            if (!GetPropValue(cFont, "Font", "GraphicsUnit", out cPropValue)) return dElementValue;
            GraphicsUnit nUnit;
            try
            {
                // An unrecognized unit name falls back to Point rather than rejecting the font.
                nUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), cPropValue);
            }
            catch
            {
                nUnit = GraphicsUnit.Point;
            }
            return new Font(cFontname, nFontSize, nStyle, nUnit);
        }
        /// <summary>
        /// Extracts the text after "Property=" up to the next comma, or up to "]" if no comma
        /// follows. Example: "Size=9," gives "9". The property must not start at position 0 of the
        /// string, and cClass must occur somewhere in it.
        /// </summary>
        static bool GetPropValue(string cString, string cClass, string cProperty, out string cOutVal)
        {
            cOutVal = "";
            if (string.IsNullOrEmpty(cString)) return false;
            if (string.IsNullOrEmpty(cClass)) return false;
            if (!cString.Contains(cClass)) return false;
            int nPos, nEndPos;
            // With no property name, the text between " [" and "]" is returned.
            if (string.IsNullOrEmpty(cProperty))
            {
                nPos = cString.IndexOf(" [");
                if (nPos < 1) return false;
                nEndPos = cString.IndexOf("]");
                if (nPos < 1) return false;
                cOutVal = cString.Substring(nPos + 2, nEndPos - nPos - 2);
                return true;
            }
            cProperty += "=";
            nPos = cString.IndexOf(cProperty);
            if (nPos < 1) return false;
            nEndPos = cString.IndexOf(",", nPos + 1);
            if (nEndPos > nPos)
            {
                nPos += cProperty.Length;
                cOutVal = cString.Substring(nPos, nEndPos - nPos);
                return true;
            }
            nEndPos = cString.IndexOf("]", nPos + 1);
            if (nEndPos > nPos)
            {
                nPos += cProperty.Length;
                cOutVal = cString.Substring(nPos, nEndPos - nPos);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get color from XmlNode
        /// </summary>
        /// <param name="xmlNode">xmlNode that contains the color stored</param>
        /// <param name="ElementName">Name of the element</param>
        /// <param name="dElementColor">Default color if the element cannot be read</param>
        public static Color GetElement(XmlNode xmlNode, string ElementName, Color dElementColor)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return dElementColor;
            String cColor = wWork.InnerText;
            // Form written by Color.ToString for a non-named color: "Color [A=255, R=10, G=20,
            // B=30]". The two-character prefix ("A=", " R=" after trimming) is cut from each part.
            // A part that fails to parse leaves that channel at 0.
            if(cColor.Contains("Color [A="))
            {
                byte r, g, b, alpha;
                int nPos = cColor.IndexOf("[A=");
                string cWork = cColor.Substring(nPos + 1);
                if (cWork.LastIndexOf(']') == cWork.Length - 1) cWork = cWork.Remove(cWork.Length - 1);
				string[] aColorParts = cWork.Split(',');
                byte.TryParse(aColorParts[0].Trim().Substring(2), out alpha);
                byte.TryParse(aColorParts[1].Trim().Substring(2), out r);
                byte.TryParse(aColorParts[2].Trim().Substring(2), out g);
                byte.TryParse(aColorParts[3].Trim().Substring(2), out b);

                return Color.FromArgb(alpha, r, g, b);
            }
            // Named form, for example "Color [Red]", which yields "Red" for Color.FromName.
            int n1 = cColor.IndexOf("Color [") + 7;
            int n2 = cColor.IndexOf("]");
            return Color.FromName(cColor.Substring(n1, n2 - n1));
        }

        /// <summary>
        /// Get value strElementValue from xml node
        /// </summary>
        /// <param name="xmlNode">input node to get the element value from</param>
        /// <param name="ElementName">name of the element to retrieve</param>
        /// <param name="strElementValue">return value if there is any error</param>
        /// <returns>string value of the element</returns>
        public static string GetElement(XmlNode xmlNode, string ElementName, string strElementValue)
        {
            XmlNode wWork = xmlNode.SelectSingleNode(ElementName);
            if (wWork == null) return strElementValue;
            return wWork.InnerText;
        }
    }
}

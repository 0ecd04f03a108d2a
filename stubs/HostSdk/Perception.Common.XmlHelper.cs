// Stand-in for the host's SDK: the XML settings helper (Perception.Common.XmlHelper), taken from
// the fullest private copy in the parts (004's XmlHelper.cs) with float, int and Color added.
// Numbers are written so that they read back exactly; colours are stored as their ARGB value.
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Perception.Common
{
    /// <summary>
    /// Reads and writes settings values as child elements of a given node. Element names go to
    /// SelectSingleNode, so they are XPath expressions and only the first match is used.
    /// </summary>
    public static class XmlHelper
    {
        #region Create Nodes

        /// <summary>
        /// This method creates a new node in the XmlDocument.
        /// </summary>
        public static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode xmlParent, string strName)
        {
            XmlNode xmlNodeTemp = xmlDoc.CreateNode(XmlNodeType.Element, strName, "");
            if (xmlNodeTemp != null)
                xmlParent.AppendChild(xmlNodeTemp);

            return xmlNodeTemp;
        }

        /// <summary>
        /// This method extracts an existent node from the XmlDocument.
        /// </summary>
        public static XmlNode GetNode(XmlNode xmlParent, string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return null;
            return xmlParent.SelectSingleNode(strName);
        }
        #endregion
        #region Create and Fill Elements

        /// <summary>
        /// This method creates a fill an element in the XmlDocument. Bool and enum values are
        /// written by name, e.g. "True".
        /// </summary>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            element.InnerText = ElementValue.ToString();
        }

        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            element.InnerText = XmlConvert.ToString(ElementValue);
        }

        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, float ElementValue)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            element.InnerText = XmlConvert.ToString(ElementValue);
        }

        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, int ElementValue)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            element.InnerText = XmlConvert.ToString(ElementValue);
        }

        /// <summary>
        /// The colour is stored as its ARGB value.
        /// </summary>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, Color ElementValue)
        {
            CreateAndFillElement(xmlDoc, xmlNodeParent, ElementName, ElementValue.ToArgb());
        }

        /// <summary>
        /// Bold 9-point Arial gives "[Font: Name=Arial, Size=9, Style=2, GraphicsUnit=Point]".
        /// Style bits are 2 bold, 4 italic, 8 underline and 16 strikeout.
        /// </summary>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, Font ElementFont)
        {
            XmlElement element = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(element);
            FontStyle style = ElementFont.Style;
            int styleBits = 0;
            if ((style & FontStyle.Bold) != FontStyle.Regular)
                styleBits += 2;
            if ((style & FontStyle.Italic) != FontStyle.Regular)
                styleBits += 4;
            if ((style & FontStyle.Underline) != FontStyle.Regular)
                styleBits += 8;
            if ((style & FontStyle.Strikeout) != FontStyle.Regular)
                styleBits += 16;
            element.InnerText = "[Font: Name=" + ElementFont.FontFamily.Name + ", Size=" + ElementFont.Size.ToString("R", CultureInfo.InvariantCulture) + ", Style=" + styleBits.ToString() + ", GraphicsUnit=" + ElementFont.Unit.ToString() + "]";
        }
        #endregion
        #region Get Elements

        /// <summary>
        /// This method returns the XmlNode value of a given element and the default value if the
        /// XmlNode doesn't exist. The same holds for the overloads below.
        /// </summary>
        public static bool GetElement(XmlNode xmlNode, string ElementName, bool bElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return bElementValue;
            return Convert.ToBoolean(element.InnerText);
        }

        public static int GetElement(XmlNode xmlNode, string ElementName, int iElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return iElementValue;
            return Convert.ToInt32(element.InnerText);
        }

        public static double GetElement(XmlNode xmlNode, string ElementName, double dElementValue)
        {
            var element = xmlNode.SelectSingleNode(ElementName);

            return element == null ? dElementValue : XmlConvert.ToDouble(element.InnerText);
        }

        public static float GetElement(XmlNode xmlNode, string ElementName, float fElementValue)
        {
            var element = xmlNode.SelectSingleNode(ElementName);

            return element == null ? fElementValue : XmlConvert.ToSingle(element.InnerText);
        }

        public static string GetElement(XmlNode xmlNode, string ElementName, string strElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return strElementValue;
            return element.InnerText;
        }

        public static Color GetElement(XmlNode xmlNode, string ElementName, Color cElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return cElementValue;
            return Color.FromArgb(XmlConvert.ToInt32(element.InnerText));
        }

        /// <summary>
        /// A missing Name, Size, Style or GraphicsUnit, or an unreadable Size, returns the
        /// default font. An unknown GraphicsUnit falls back to Point instead.
        /// </summary>
        public static Font GetElement(XmlNode xmlNode, string ElementName, Font dElementValue)
        {
            XmlNode element = xmlNode.SelectSingleNode(ElementName);
            if (element == null)
                return dElementValue;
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
                sizeInPoints = float.Parse(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return dElementValue;
            }
            if (!GetPropValue(cString, "Font", "Style", out value))
                return dElementValue;
            int styleBits = int.Parse(value);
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
                unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), value);
            }
            catch
            {
                unit = GraphicsUnit.Point;
            }
            return new Font(fontName, sizeInPoints, fontStyle, unit);
        }
        #endregion
        #region Private methods
        /// <summary>
        /// For "Size=9, Style=2" and property Size this yields "9"; the last property ends at "]".
        /// </summary>
        private static bool GetPropValue(string cString, string cClass, string cProperty, out string cOutVal)
        {
            cOutVal = "";
            if (string.IsNullOrEmpty(cString) || string.IsNullOrEmpty(cClass) || !cString.Contains(cClass))
                return false;
            string key = cProperty + "=";
            int keyIndex = cString.IndexOf(key);
            if (keyIndex < 1)
                return false;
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
    }
}

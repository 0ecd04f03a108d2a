/*
 * Wraps XmlDocument calls that write and read child elements by name. Writers either append a new
 * element or reuse the first matching child, and double values go through XmlConvert so the text
 * does not depend on the current culture. Readers return the caller's default when no matching
 * child exists and otherwise convert the element text, which can throw on malformed text.
 */
using System;
using System.Xml;

namespace Perception.Sheets.Calculator
{
    static class XmlHelper
    {
        public static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode xmlParent, string strName)
        {
            // An empty namespace URI makes an element with no namespace; the node is appended to
            // the parent and also returned.
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, strName, "");

            if (node != null) xmlParent.AppendChild(node);

            return node;
        }

        public static XmlNode GetNode(XmlNode xmlParent, string strName)
        {
            // strName is an XPath expression relative to the parent, so a plain name finds the
            // first child of that name, or null if none.
            return xmlParent.SelectSingleNode(strName);
        }
        //Writing Values
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            // Appends a new element on every call, so two calls with the same name give duplicate
            // siblings; ToString is called on ElementValue, so it must not be null.
            XmlElement elem = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(elem);
            elem.InnerText = ElementValue.ToString();
        }

        //Writing Values
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlElement elem = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(elem);
            // XmlConvert writes invariant text, e.g. 1.5 as "1.5" even where the culture uses a
            // comma, so the double reader can parse it back.
            elem.InnerText = XmlConvert.ToString(ElementValue);
        }

        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue)
        {
            // Reusing the first matching child lets repeated saves overwrite the value instead of
            // adding duplicates.
            XmlNode elem = xmlNodeParent.SelectSingleNode(ElementName);
            if (elem == null)
            {
                elem = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(elem);
            }
            elem.InnerText = ElementValue.ToString();
        }

        //Writing Values
        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue)
        {
            XmlNode elem = xmlNodeParent.SelectSingleNode(ElementName);
            if (elem == null)
            {
                elem = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(elem);
            }
            elem.InnerText = XmlConvert.ToString(ElementValue);
        }

        //Reading Values
        public static bool GetElement(XmlNode xmlNode, string ElementName, bool bElementValue)
        {
            XmlNode elem = xmlNode.SelectSingleNode(ElementName);
            // Convert.ToBoolean accepts only "true" or "false" in any case; other text throws
            // FormatException.
            return elem == null ? bElementValue : Convert.ToBoolean(elem.InnerText);

        }

        //Reading Values
        public static char GetElement(XmlNode xmlNode, string ElementName, char cElementValue)
        {
            XmlNode elem = xmlNode.SelectSingleNode(ElementName);
            // The text must be exactly one character long, otherwise Convert.ToChar throws.
            return elem == null ? cElementValue : Convert.ToChar(elem.InnerText);

        }

        //Reading Values
        public static short GetElement(XmlNode xmlNode, string ElementName, short sElementValue)
        {
            XmlNode elem = xmlNode.SelectSingleNode(ElementName);
            // Out-of-range text such as "40000" throws OverflowException.
            return elem == null ? sElementValue : Convert.ToInt16(elem.InnerText);

        }

        //Reading Values
        public static int GetElement(XmlNode xmlNode, string ElementName, int iElementValue)
        {
            XmlNode elem = xmlNode.SelectSingleNode(ElementName);
            return elem == null ? iElementValue : Convert.ToInt32(elem.InnerText);

        }

        //Reading Values
        public static double GetElement(XmlNode xmlNode, string ElementName, double dElementValue)
        {
            XmlNode elem = xmlNode.SelectSingleNode(ElementName);
            return elem == null ? dElementValue : XmlConvert.ToDouble(elem.InnerText);

        }

        //Reading Values
        public static string GetElement(XmlNode xmlNode, string ElementName, string strElementValue)
        {
            XmlNode elem = xmlNode.SelectSingleNode(ElementName);
            // A present but empty element returns an empty string, not the default.
            return elem == null ? strElementValue : elem.InnerText;

        }
    }
}

/*
 * Reads and writes values as child elements of a parent node, with the value stored as the
 * element's text. Writers either always append a new element or reuse the first matching child.
 * Readers fall back to a caller-given default when no child matches. Doubles go through
 * XmlConvert, so their text does not depend on the current culture.
 */
using System;
using System.Xml;

namespace Perception.TriggerTableEx
{
    internal static class XmlHelper
    {
        /// <summary>
        /// Creates an element with no namespace and appends it as the last child of xmlParent,
        /// returning it so callers can nest further elements under it.
        /// </summary>
        public static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode xmlParent, string strName)
        {
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, strName, "");
            if (xmlNode != null)
                xmlParent.AppendChild(xmlNode);
            return xmlNode;
        }

        /// <summary>
        /// The name is evaluated as an XPath relative to xmlParent, so only the first match is
        /// returned, or null if there is none.
        /// </summary>
        public static XmlNode GetNode(XmlNode xmlParent, string strName)
        {
            return xmlParent.SelectSingleNode(strName);
        }

        /// <summary>
        /// Appends unconditionally, so calling twice with one name leaves two sibling elements; the
        /// text comes from ToString, which for numbers follows the current culture.
        /// </summary>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent,
            string ElementName, Object ElementValue)
        {
            XmlElement xmlElement = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(xmlElement);
            xmlElement.InnerText = ElementValue.ToString();
        }



        /// <summary>
        /// XmlConvert writes 1.5 as "1.5" in every culture and infinity as "INF", which is the form
        /// the double GetElement reads back.
        /// </summary>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent,
           string ElementName, double ElementValue)
        {
            XmlElement xmlElement = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(xmlElement);
#pragma warning restore
            xmlElement.InnerText = System.Xml.XmlConvert.ToString(ElementValue);
#pragma warning restore
        }

        /// <summary>
        /// Only the first child matching ElementName is overwritten, and a new one is appended only
        /// when none exists, so repeated saves keep a single element.
        /// </summary>
        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent,
            string ElementName, Object ElementValue)
        {
            XmlNode xmlElement = xmlNodeParent.SelectSingleNode(ElementName);

            if (xmlElement == null)
            {
                xmlElement = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlElement);
            }

            xmlElement.InnerText = ElementValue.ToString();

        }

        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent,
            string ElementName, double ElementValue)
        {
            XmlNode xmlElement = xmlNodeParent.SelectSingleNode(ElementName);

            if (xmlElement == null)
            {
                xmlElement = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlElement);
            }
#pragma warning restore
            xmlElement.InnerText = System.Xml.XmlConvert.ToString(ElementValue);
#pragma warning restore
        }

        /// <summary>
        /// Each GetElement overload returns the passed default only when the element is absent. An
        /// element that is present but empty or malformed goes to the conversion, which throws
        /// instead of falling back. Convert.ToBoolean accepts "True" or "false" in any case.
        /// </summary>
        public static bool GetElement(XmlNode xmlNode, string ElementName, bool bElementValue)
        {
            XmlNode xmlResult = xmlNode.SelectSingleNode(ElementName);

            if (xmlResult == null)
                return bElementValue;

            return Convert.ToBoolean(xmlResult.InnerText);
        }

        /// <summary>
        /// Convert.ToChar requires the text to be exactly one character long.
        /// </summary>
        public static char GetElement(XmlNode xmlNode, string ElementName, char cElementValue)
        {
            XmlNode xmlResult = xmlNode.SelectSingleNode(ElementName);
            if (xmlResult == null)
                return cElementValue;

            return Convert.ToChar(xmlResult.InnerText);
        }

        public static short GetElement(XmlNode xmlNode, string ElementName, short sElementValue)
        {
            XmlNode xmlResult = xmlNode.SelectSingleNode(ElementName);
            if (xmlResult == null)
                return sElementValue;

            return Convert.ToInt16(xmlResult.InnerText);
        }

        public static int GetElement(XmlNode xmlNode, string ElementName, int iElementValue)
        {
            XmlNode xmlResult = xmlNode.SelectSingleNode(ElementName);

            if (xmlResult == null)
                return iElementValue;

            return Convert.ToInt32(xmlResult.InnerText);
        }

        public static double GetElement(XmlNode xmlNode, string ElementName, double dElementValue)
        {
            XmlNode xmlResult = xmlNode.SelectSingleNode(ElementName);

            if (xmlResult == null)
                return dElementValue;
#pragma warning restore
            // Reads the culture-invariant text written by the double writers, including "INF" and
            // "NaN".
            return XmlConvert.ToDouble(xmlResult.InnerText);
#pragma warning restore
        }

        /// <summary>
        /// An empty element yields an empty string here, not the default.
        /// </summary>
        public static string GetElement(XmlNode xmlNode, string ElementName, string strElementValue)
        {
            XmlNode xmlResult = xmlNode.SelectSingleNode(ElementName);

            if (xmlResult == null)
                return strElementValue;

            return xmlResult.InnerText;
        }

    }
}

/*
 * Static helpers that write and read named child elements of an XML node. Writers either always
 * append a new child or update the first child that matches. Readers return the caller's default
 * when the child is absent, and otherwise parse its inner text. The double overloads use
 * XmlConvert, so numbers are written and read in culture-invariant form. The other types go
 * through ToString and Convert, which follow the current culture.
 */
using System;

using System.Xml;				// Required for XmlHelper

namespace Perception.TriggerTable {
    static class XmlHelper {
        public static XmlNode CreateNode(XmlDocument xmlDoc, XmlNode xmlParent, string strName) {
            // The element is created with an empty namespace URI. It is appended to the parent
            // before it is returned, so the caller gets a node that is already attached.
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, strName, "");
            if (xmlNode != null) xmlParent.AppendChild(xmlNode);
            return xmlNode;
        }

        public static XmlNode GetNode(XmlNode xmlParent, string strName) {
            // strName is evaluated as an XPath expression, so only the first match is returned, or
            // null when there is none.
            return xmlParent.SelectSingleNode(strName);
        }

        /// <summary>
        /// A new child is appended on every call, so writing the same name twice leaves two
        /// elements. A null ElementValue throws NullReferenceException after the empty element has
        /// already been appended.
        /// </summary>
        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue) {
            XmlElement objXmlElement;

            objXmlElement = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(objXmlElement);
            objXmlElement.InnerText = ElementValue.ToString();

        }

        public static void CreateAndFillElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue) {
            XmlElement objXmlElement;

            objXmlElement = xmlDoc.CreateElement(ElementName);
            xmlNodeParent.AppendChild(objXmlElement);
            // XmlConvert writes 0.5 as "0.5" in any culture and writes infinity as "INF", which
            // the double reader below accepts.
            objXmlElement.InnerText = System.Xml.XmlConvert.ToString(ElementValue);

        }

        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, object ElementValue) {

            // Only the first matching child is reused. Setting InnerText replaces all of that
            // child's existing content.
            XmlNode xmlNode = xmlNodeParent.SelectSingleNode(ElementName);
            if (xmlNode == null) {
                xmlNode = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlNode);
            }
            xmlNode.InnerText = ElementValue.ToString();
        }

        public static void CreateOrReplaceElement(XmlDocument xmlDoc, XmlNode xmlNodeParent, string ElementName, double ElementValue) {

            XmlNode xmlNode = xmlNodeParent.SelectSingleNode(ElementName);
            if (xmlNode == null) {
                xmlNode = xmlDoc.CreateElement(ElementName);
                xmlNodeParent.AppendChild(xmlNode);
            }
            xmlNode.InnerText = System.Xml.XmlConvert.ToString(ElementValue);
        }

        public static bool GetElement(XmlNode xmlNode, string ElementName, bool bElementValue) {
            XmlNode xmlNodeChild = xmlNode.SelectSingleNode(ElementName);
            if (xmlNodeChild == null)
                return bElementValue;
            else
                return Convert.ToBoolean(xmlNodeChild.InnerText);
        }

        public static Char GetElement(XmlNode xmlNode, string ElementName, Char cElementValue) {
            XmlNode xmlNodeChild = xmlNode.SelectSingleNode(ElementName);
            if (xmlNodeChild == null)
                return cElementValue;
            else
                return Convert.ToChar(xmlNodeChild.InnerText);
        }

        public static Int16 GetElement(XmlNode xmlNode, string ElementName, Int16 sElementValue) {
            XmlNode xmlNodeChild = xmlNode.SelectSingleNode(ElementName);
            if (xmlNodeChild == null)
                return sElementValue;
            else
                return Convert.ToInt16(xmlNodeChild.InnerText);
        }

        public static Int32 GetElement(XmlNode xmlNode, string ElementName, Int32 iElementValue) {
            XmlNode xmlNodeChild = xmlNode.SelectSingleNode(ElementName);
            if (xmlNodeChild == null)
                return iElementValue;
            else
                return Convert.ToInt32(xmlNodeChild.InnerText);
        }

        public static double GetElement(XmlNode xmlNode, string ElementName, double dElementValue) {
            XmlNode xmlNodeChild = xmlNode.SelectSingleNode(ElementName);
            if (xmlNodeChild == null)
                return dElementValue;
            else {
                // Parsing accepts "INF", "-INF" and "NaN", the forms that XmlConvert writes.
                return System.Xml.XmlConvert.ToDouble(xmlNodeChild.InnerText);
            }
        }

        public static string GetElement(XmlNode xmlNode, string ElementName, string strElementValue) {
            XmlNode xmlNodeChild = xmlNode.SelectSingleNode(ElementName);
            if (xmlNodeChild == null)
                return strElementValue;
            else
                return xmlNodeChild.InnerText;
        }

    }
}

/*
 * Keeps two spinners for the number of trace blocks across and down, and grows the down number
 * whenever across times down is too small for the trace count. Fit runs when the trace count is
 * set, when the across value changes and after loading; a change to the down value alone does not
 * trigger it. Both values are saved to and loaded from a TableLayout XML node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using XmlHelper = Perception.Common.XmlHelper;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Wizard page content choosing how many trace blocks lie side by side (horizontal) and below
    /// each other (vertical); the vertical number grows so that all selected traces fit.
    /// </summary>
    public class TableLayoutSelection : UserControl
    {
        private readonly NumericUpDown m_Horizontal = new NumericUpDown { Location = new Point(200, 15), Width = 60, Minimum = 1, Maximum = 20, Value = 1 };
        private readonly NumericUpDown m_Vertical = new NumericUpDown { Location = new Point(200, 45), Width = 60, Minimum = 1, Maximum = 100, Value = 1 };
        private int m_nTraces;

        public TableLayoutSelection()
        {
            Controls.Add(new Label { Text = "Blocks side by side:", Location = new Point(18, 17), AutoSize = true });
            Controls.Add(new Label { Text = "Blocks below each other:", Location = new Point(18, 47), AutoSize = true });
            Controls.Add(m_Horizontal);
            Controls.Add(m_Vertical);
            m_Horizontal.ValueChanged += (s, e) => Fit();
        }

        public int HorizontalNumber
        {
            get { return (int)m_Horizontal.Value; }
            // Out-of-range values are clamped to the spinner limits instead of making
            // NumericUpDown throw.
            set { m_Horizontal.Value = Math.Max(m_Horizontal.Minimum, Math.Min(m_Horizontal.Maximum, value)); }
        }

        public int VerticalNumber
        {
            get { return (int)m_Vertical.Value; }
            set { m_Vertical.Value = Math.Max(m_Vertical.Minimum, Math.Min(m_Vertical.Maximum, value)); }
        }

        /// <summary>The number of selected traces; the vertical number grows to hold them all.</summary>
        public int NumberOfTraces
        {
            get { return m_nTraces; }
            set { m_nTraces = value; Fit(); }
        }

        private void Fit()
        {
            // Ceiling division that only ever grows the value: 7 traces with 3 across give (7 + 2)
            // / 3 = 3 rows, and the setter caps the result at 100.
            if (HorizontalNumber * VerticalNumber < m_nTraces)
                VerticalNumber = (m_nTraces + HorizontalNumber - 1) / HorizontalNumber;
        }

        internal bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParentNode)
        {
            XmlNode xmlNode = XmlHelper.CreateNode(xmlDoc, xmlParentNode, "TableLayout");
            if (xmlNode == null)
                return false;
            XmlHelper.CreateAndFillElement(xmlDoc, xmlNode, "Horizontal", HorizontalNumber);
            XmlHelper.CreateAndFillElement(xmlDoc, xmlNode, "Vertical", VerticalNumber);
            return true;
        }

        internal bool LoadFromXml(XmlNode xmlParentNode)
        {
            XmlNode xmlNode = XmlHelper.GetNode(xmlParentNode, "TableLayout");
            if (xmlNode == null)
                return false;
            // Each value falls back to the current one when its element is absent; setting
            // Horizontal already runs Fit before Vertical is loaded.
            HorizontalNumber = XmlHelper.GetElement(xmlNode, "Horizontal", HorizontalNumber);
            VerticalNumber = XmlHelper.GetElement(xmlNode, "Vertical", VerticalNumber);
            // Fit runs again because a stored Vertical too small for the traces would otherwise
            // stay.
            Fit();
            return true;
        }
    }
}

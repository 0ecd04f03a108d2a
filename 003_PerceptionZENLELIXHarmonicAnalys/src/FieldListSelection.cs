/*
 * Lets the user build an ordered list of field indices: a count spinner sets how many drop-downs
 * exist, each listing all field names, and the list is written to and read from XML as one node
 * with a Field element per entry. The spinner, InitList and LoadFromXml all go through SetCount,
 * which keeps the drop-down list, the panel and the spinner in step. Subclasses pass the field
 * names and node name and cast the chosen indices to their own enum, so position i in the name
 * array becomes enum value i.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Perception.ZENLELIX.HarmonicAnalysis.Properties;
using XmlHelper = Perception.Common.XmlHelper;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Wizard page content choosing a list of fields: a count and one drop-down per entry, entry i
    /// preset to field i. Saved as one node holding an element per entry.
    /// </summary>
    public abstract class FieldListSelection : UserControl
    {
        private readonly NumericUpDown m_Count = new NumericUpDown { Location = new Point(180, 15), Width = 60, Minimum = 0 };
        private readonly FlowLayoutPanel m_List = new FlowLayoutPanel { Location = new Point(18, 48), Size = new Size(260, 290), FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly List<ComboBox> m_Combos = new List<ComboBox>();
        private readonly string[] m_FieldNames;
        private readonly string m_NodeName;

        protected FieldListSelection(string countText, string[] fieldNames, string nodeName)
        {
            m_FieldNames = fieldNames;
            m_NodeName = nodeName;
            // The spinner cannot go above the number of field names, the same cap SetCount
            // applies.
            m_Count.Maximum = fieldNames.Length;
            Controls.Add(new Label { Text = countText, Location = new Point(18, 17), AutoSize = true });
            Controls.Add(m_Count);
            Controls.Add(m_List);
            // Typing or spinning the count adds or drops entries at the end only, so the entries
            // that stay keep their selections.
            m_Count.ValueChanged += (s, e) => SetCount((int)m_Count.Value);
        }

        /// <summary>The number of entries.</summary>
        protected int Count
        {
            get { return m_Combos.Count; }
            set { InitList(value); }
        }

        /// <summary>Sets up n entries, entry i showing field i (the last field once they run out).</summary>
        protected void InitList(int n)
        {
            // Clearing first makes every entry new, so each one gets its preset again instead of
            // keeping an earlier choice; setting Count goes through here too.
            SetCount(0);
            SetCount(n);
        }

        /// <summary>The field index of each entry.</summary>
        protected int[] Selected
        {
            // An entry with no selection (index -1) is reported as field 0.
            get { return m_Combos.ConvertAll(c => Math.Max(0, c.SelectedIndex)).ToArray(); }
        }

        private void SetCount(int n)
        {
            // Clamped to 0..number of field names; for example 12 with 9 names gives 9 entries.
            n = Math.Max(0, Math.Min(n, m_FieldNames.Length));
            while (m_Combos.Count > n)
            {
                m_List.Controls.Remove(m_Combos[m_Combos.Count - 1]);
                m_Combos.RemoveAt(m_Combos.Count - 1);
            }
            while (m_Combos.Count < n)
            {
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
                combo.Items.AddRange(m_FieldNames);
                // Entry i is preset to field i, so the third entry added gets field 2.
                combo.SelectedIndex = Math.Min(m_Combos.Count, m_FieldNames.Length - 1);
                m_Combos.Add(combo);
                m_List.Controls.Add(combo);
            }
            // Writing the spinner raises ValueChanged, which calls SetCount again with the same n;
            // that call finds the list already at n and changes nothing.
            if (m_Count.Value != n)
                m_Count.Value = n;
        }

        internal bool SaveToXml(XmlDocument xmlDoc, XmlNode xmlParentNode)
        {
            XmlNode xmlNode = XmlHelper.CreateNode(xmlDoc, xmlParentNode, m_NodeName);
            if (xmlNode == null)
                return false;
            // Each entry is stored as its field index, not its name.
            foreach (int field in Selected)
                XmlHelper.CreateAndFillElement(xmlDoc, xmlNode, "Field", field);
            return true;
        }

        internal bool LoadFromXml(XmlNode xmlParentNode)
        {
            XmlNode xmlNode = XmlHelper.GetNode(xmlParentNode, m_NodeName);
            if (xmlNode == null)
                return false;
            XmlNodeList fields = xmlNode.SelectNodes("Field");
            // The entry count is capped at the number of field names, so surplus Field elements
            // are ignored and the loop below stays inside the node list.
            InitList(fields.Count);
            for (int i = 0; i < m_Combos.Count; i++)
            {
                int field;
                // Text that is not an integer or lies outside the field range leaves that entry at
                // its preset.
                if (int.TryParse(fields[i].InnerText, out field) && field >= 0 && field < m_FieldNames.Length)
                    m_Combos[i].SelectedIndex = field;
            }
            return true;
        }
    }

    /// <summary>
    /// The header lines above each trace block.
    /// </summary>
    public class HeaderLinesSelection : FieldListSelection
    {
        public HeaderLinesSelection()
            : base("Number of header lines:", new[] { Resources.HEADER_TRACE_NAME, Resources.HEADER_F, Resources.HEADER_DC, Resources.HEADER_RMS,
                Resources.HEADER_THD, Resources.HEADER_THC, Resources.HEADER_T1, Resources.HEADER_T2, "(empty)" }, "HeaderLines")
        {
        }

        public int NumberofHeaderLines
        {
            get { return Count; }
            set { Count = value; }
        }

        public void InitHeaderLinesSelection(int nHeaderLines)
        {
            InitList(nHeaderLines);
        }

        public HeadersFields[] SelectedHeaders
        {
            get { return Array.ConvertAll(Selected, i => (HeadersFields)i); }
        }
    }

    /// <summary>
    /// The columns of each trace block.
    /// </summary>
    public class ColumnsPerTraceSelection : FieldListSelection
    {
        public ColumnsPerTraceSelection()
            : base("Number of columns:", new[] { Resources.COL_Order, Resources.COL_Amplitude, Resources.COL_AmplitudeRMS, Resources.COL_Percentage,
                Resources.COL_Frequency, Resources.COL_COSFI + " [Rad]", Resources.COL_COSFI + " [°]", "(empty)" }, "Columns")
        {
        }

        public int NumberofColumns
        {
            get { return Count; }
            set { Count = value; }
        }

        public void InitColumnsPerTraceSelection(int nColumns)
        {
            InitList(nColumns);
        }

        public ColumnsFields[] DataColumnsFields
        {
            get { return Array.ConvertAll(Selected, i => (ColumnsFields)i); }
        }
    }
}

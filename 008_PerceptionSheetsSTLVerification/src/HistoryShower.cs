using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Sheets.STLVerification
{
    /// <summary>One remembered value of the Data Sources Inspector: the variable, its shown text and value.</summary>
    public class HistoryItem : Panel
    {
        public Label LblTitle = new Label();
        public Label lblValue = new Label();
        public object oValue;
        public DataPoolTextBox.pooltype PoolType;
        public string DataPoolVariableName;
        public string Units;

        public HistoryItem()
        {
            Height = 34;
            Dock = DockStyle.Top;
            LblTitle.Dock = DockStyle.Top;
            LblTitle.Height = 16;
            lblValue.Dock = DockStyle.Fill;
            lblValue.Font = new Font(lblValue.Font, FontStyle.Bold);
            Controls.Add(lblValue);
            Controls.Add(LblTitle);
        }

        /// <summary>Shows the item as selected or not.</summary>
        internal void SetSelected(bool bSelected)
        {
            BackColor = bSelected ? SystemColors.Highlight : SystemColors.Control;
            ForeColor = bSelected ? SystemColors.HighlightText : SystemColors.ControlText;
        }
    }

    /// <summary>
    /// The history list of the Data Sources Inspector, newest first. Clicking an item selects it
    /// and takes the focus, so the inspector acts on that item.
    /// </summary>
    public class HistoryShower : UserControl
    {
        private HistoryItem m_LastSelectedHistoryItem;

        public HistoryShower()
        {
            AutoScroll = true;
            BorderStyle = BorderStyle.FixedSingle;
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>The item clicked last, or null.</summary>
        public HistoryItem LastSelectedHistoryItem
        {
            get { return m_LastSelectedHistoryItem; }
        }

        public void AddItem(string cName, string cText, object oValue, string cUnits, DataPoolTextBox.pooltype aPoolType)
        {
            HistoryItem aItem = new HistoryItem();
            aItem.LblTitle.Text = cName;
            aItem.lblValue.Text = cText;
            aItem.oValue = oValue;
            aItem.Units = cUnits;
            aItem.PoolType = aPoolType;
            aItem.DataPoolVariableName = cName;
            EventHandler click = (s, e) => OnItemClick(aItem);
            aItem.Click += click;
            aItem.LblTitle.Click += click;
            aItem.lblValue.Click += click;
            Controls.Add(aItem);
        }

        private void OnItemClick(HistoryItem aItem)
        {
            m_LastSelectedHistoryItem = aItem;
            DeSelectHistoryItems();
            aItem.SetSelected(true);
            Select();
        }

        /// <summary>Shows no item as selected; LastSelectedHistoryItem stays.</summary>
        public void DeSelectHistoryItems()
        {
            foreach (Control c in Controls)
                (c as HistoryItem)?.SetSelected(false);
        }

        /// <summary>Shows LastSelectedHistoryItem as selected again.</summary>
        public void SelectLastHistoryItem()
        {
            DeSelectHistoryItems();
            m_LastSelectedHistoryItem?.SetSelected(true);
        }
    }
}

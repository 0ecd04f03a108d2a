using System;
using System.Collections;
using System.Windows.Forms;

namespace Perception.ZENLELIX.WordOrganizer
{
    /// <summary>
    /// Sorts list view rows by the text of one column, case-insensitively or as dates.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// The column whose sub item text is compared; 0 is the name column.
        /// </summary>
        public int SortColumn { get; set; }

        /// <summary>
        /// None compares every pair as equal, so rows keep the order they were added in.
        /// </summary>
        public SortOrder Order { get; set; } = SortOrder.None;

        /// <summary>
        /// Compares the texts as dates; a text that is no date sorts first.
        /// </summary>
        public bool UseDateCompare { get; set; }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return 0;

            string cTextX = GetText((ListViewItem)x);
            string cTextY = GetText((ListViewItem)y);
            int iResult;
            if (UseDateCompare)
            {
                DateTime dateX, dateY;
                bool bDateX = DateTime.TryParse(cTextX, out dateX);
                bool bDateY = DateTime.TryParse(cTextY, out dateY);
                if (bDateX && bDateY)
                    iResult = DateTime.Compare(dateX, dateY);
                else
                    iResult = bDateX.CompareTo(bDateY);
            }
            else
            {
                iResult = string.Compare(cTextX, cTextY, StringComparison.CurrentCultureIgnoreCase);
            }

            return Order == SortOrder.Descending ? -iResult : iResult;
        }

        private string GetText(ListViewItem item)
        {
            if (SortColumn < item.SubItems.Count)
                return item.SubItems[SortColumn].Text;
            return string.Empty;
        }
    }
}

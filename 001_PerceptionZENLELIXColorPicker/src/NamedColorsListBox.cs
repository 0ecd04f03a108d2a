/*
 * Lists named colors, loaded from ColorsProvider.GetSortedNamedColors in the chosen sort order.
 * Each assignment to SortOrder rebuilds the whole list.
 */
using System.Windows.Forms;

namespace Perception.ZENLELIX.ColorPicker
{
    public class NamedColorsListBox : ColorsListBox
    {
        private System.ComponentModel.IContainer components;
        public NamedColorsListBox()
        {
            InitializeComponent();

            // Assigning through the property fills the list during construction.
            SortOrder = ColorsSortOrder.HSB;
        }

        private ColorsSortOrder m_sortOrder;
        public ColorsSortOrder SortOrder
        {
            get { return m_sortOrder; }
            // Clears and reloads even when the value is unchanged, so any current selection is
            // lost. Invalidate then repaints the reloaded items.
            set
            {
                m_sortOrder = value;
                Items.Clear();
                Items.AddRange(ColorsProvider.GetSortedNamedColors(value));
                this.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

using System.Windows.Forms;
using System.ComponentModel;


namespace Perception.ZENLELIX.ColorPicker
{
    /// <summary>
    /// List of system colours, filled once in the constructor in the order ColorsProvider returns.
    /// The picker's SelectedColor setter searches this list first.
    /// </summary>
    public class SystemColorListBox : ColorsListBox
    {
        private System.ComponentModel.IContainer components;

        public SystemColorListBox()
        {
            InitializeComponent();
            Items.AddRange(ColorsProvider.GetSystemColors());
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

/*
 * Works as a borderless popup that is kept out of the taskbar and hosts a perColorPicker. It hides
 * rather than closes when a color is chosen, when Escape is pressed or when it loses activation,
 * so the same instance can be shown again. m_bHideOndeactivate is turned off while the picker's
 * extra ColorDialog is open. The modal dialog deactivates this form, and the flag stops that
 * deactivation from hiding it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.ColorPicker
{

	public class perColorPickerForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private perColorPicker perColorPicker1;

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Event fired when user selects a color")]
        public event ColorSelectedEventHandler ColorSelected;

		public perColorPickerForm()
		{
			InitializeComponent();
            // ColorSelected is wired here rather than in InitializeComponent.
            this.perColorPicker1.ColorSelected += new ColorSelectedEventHandler(OnColorSelected);
		}

		/// <summary>
		/// Hides first, so handlers already see the form hidden when ColorSelected fires.
		/// </summary>
		protected virtual void OnColorSelected(object sender, ColorSelectedEventArgs e)
		{
			this.Hide();
			if ( this.ColorSelected != null )
				this.ColorSelected( sender, e );
		}

		/// <summary>
		/// Write-only; the picker selects the matching tab and entry for the value.
		/// </summary>
		public Color Color
		{
			set
			{
                this.perColorPicker1.SelectedColor = value;
			}
		}

        public event EventHandler OnShowExtraColorDialog;

        public event EventHandler OnHideExtraColorDialog;

        /// <summary>
        /// Stays true except between the show and hide events of the extra dialog.
        /// </summary>
        private bool m_bHideOndeactivate = true;
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (m_bHideOndeactivate)
                this.Hide();
        }

        /// <summary>
        /// Returning true marks Escape as handled; other keys go to the base processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Hide();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Restores hiding on deactivation before notifying subscribers.
        /// </summary>
        private void perColorPicker1_OnHideExtraColorDialog(object sender, EventArgs e)
        {
            m_bHideOndeactivate = true;
            if (OnHideExtraColorDialog != null)
                this.OnHideExtraColorDialog(sender, e);
        }

        /// <summary>
        /// CustomColorsPanel raises this event before calling ShowDialog, so the flag is cleared
        /// before the dialog takes activation.
        /// </summary>
        private void perColorPicker1_OnShowExtraColorDialog(object sender, EventArgs e)
        {
            m_bHideOndeactivate = false;
            if (OnShowExtraColorDialog != null)
                OnShowExtraColorDialog(sender, e);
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
            this.perColorPicker1 = new Perception.ZENLELIX.ColorPicker.perColorPicker();
            this.SuspendLayout();
            // 
            // perColorPicker1
            // 
            this.perColorPicker1.Location = new System.Drawing.Point(0, 0);
            this.perColorPicker1.Name = "perColorPicker1";
            this.perColorPicker1.Size = new System.Drawing.Size(148, 186);
            this.perColorPicker1.TabIndex = 0;
            this.perColorPicker1.OnShowExtraColorDialog += new System.EventHandler(this.perColorPicker1_OnShowExtraColorDialog);
            this.perColorPicker1.OnHideExtraColorDialog += new System.EventHandler(this.perColorPicker1_OnHideExtraColorDialog);
            // 
            // perColorPickerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(146, 184);
            this.Controls.Add(this.perColorPicker1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "perColorPickerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "perColorPickerForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}

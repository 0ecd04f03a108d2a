/*
 * Combines a ColorPanel of sixteen preset colors with a single color button and a "More..." button
 * that opens a ColorDialog. Picking a preset or clicking the color button raises ColorSelected
 * with that color. The More button raises OnShowExtraColorDialog before the modal dialog and
 * OnHideExtraColorDialog after it, so a host can react while the dialog is open. SelectedColor
 * depends on keyboard focus: the setter focuses whichever child holds the value, and the getter
 * reads the button only while it has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.ColorPicker
{
    public class CustomColorsPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private ColorPanel colorPanel1;
        private Button btnMore;
        private Button btnColor;

        public event ColorSelectedEventHandler ColorSelected;

        public CustomColorsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-raises the panel's change as ColorSelected, with this control as the sender.
        /// </summary>
        private void colorPanel1_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this.ColorSelected != null)
            {
                this.ColorSelected(
                    this, new ColorSelectedEventArgs(e.Color));
            }
        }

        public event EventHandler OnShowExtraColorDialog;

        public event EventHandler OnHideExtraColorDialog;

        private void btnMore_Click(object sender, EventArgs e)
        {
            if (OnShowExtraColorDialog != null)
                OnShowExtraColorDialog(this, new EventArgs());

            // Seeds the dialog with the button's current color, so cancelling leaves that color
            // unchanged.
            colorDialog1.Color = btnColor.BackColor;
            // OK only recolors the button and raises no ColorSelected; the user must click the
            // button to select it. The hide event below fires whether the dialog returned OK or
            // not.
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                btnColor.BackColor = colorDialog1.Color;

            if (OnHideExtraColorDialog != null)
                OnHideExtraColorDialog(this, new EventArgs());
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (this.ColorSelected != null)
            {
                this.ColorSelected(
                    this, new ColorSelectedEventArgs(btnColor.BackColor));
            }
        }

        /// <summary>
        /// If neither child has focus, the getter returns colorPanel1.Color.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                if (btnColor.Focused)
                    return btnColor.BackColor;
                else
                    return colorPanel1.Color;
            }
            set
            {
                // A preset matches only under Color equality, which also compares name state:
                // Color.FromArgb(255, 0, 0) does not equal Color.Red, so it goes to the button.
                for (int i = 0; i < colorPanel1.CustomColors.Length; i++)
                {
                    if (value == colorPanel1.CustomColors[i])
                    {
                        colorPanel1.Color = value;
                        colorPanel1.Focus();
                        return;
                    }
                }

                // Focusing the button makes a later read of the getter return the button's color.
                btnColor.Focus();
                btnColor.BackColor = value;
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
        private void InitializeComponent()
        {
            colorDialog1 = new System.Windows.Forms.ColorDialog();
            btnMore = new System.Windows.Forms.Button();
            colorPanel1 = new ColorPanel();
            btnColor = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnMore
            // 
            btnMore.Location = new System.Drawing.Point(3, 113);
            btnMore.Name = "btnMore";
            btnMore.Size = new System.Drawing.Size(73, 23);
            btnMore.TabIndex = 1;
            btnMore.Text = "More...";
            btnMore.UseVisualStyleBackColor = true;
            btnMore.Click += new System.EventHandler(btnMore_Click);
            // 
            // colorPanel1
            // 
            colorPanel1.ColorSortOrder = ColorSortOrder.Unsorted;
            colorPanel1.ColorWellSize = new System.Drawing.Size(25, 25);
            colorPanel1.CustomColors = new Color[]
            {
                Color.White,
                Color.Black,
                Color.Silver,
                Color.Gray,
                Color.Red,
                Color.DarkRed,
                Color.Yellow,
                Color.Olive,
                Color.Lime,
                Color.Green,
                Color.Cyan,
                Color.DarkCyan,
                Color.Blue,
                Color.DarkBlue,
                Color.Magenta,
                Color.DarkMagenta
            };
            colorPanel1.Location = new System.Drawing.Point(3, 3);
            colorPanel1.Name = "colorPanel1";
            colorPanel1.Size = new System.Drawing.Size(104, 104);
            colorPanel1.TabIndex = 0;
            colorPanel1.ColorChanged += new ColorChangedEventHandler(colorPanel1_ColorChanged);
            // 
            // btnColor
            // 
            btnColor.Location = new System.Drawing.Point(82, 113);
            btnColor.Name = "btnColor";
            btnColor.Size = new System.Drawing.Size(25, 23);
            btnColor.TabIndex = 2;
            btnColor.UseVisualStyleBackColor = true;
            btnColor.Click += new System.EventHandler(btnColor_Click);
            // 
            // CustomColorsPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(btnColor);
            Controls.Add(btnMore);
            Controls.Add(colorPanel1);
            Name = "CustomColorsPanel";
            Size = new System.Drawing.Size(120, 150);
            ResumeLayout(false);

        }
    }
}

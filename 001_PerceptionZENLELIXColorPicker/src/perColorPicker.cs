/*
 * Hosts three tab pages, Custom, Named and System, each holding a picker control. The
 * ColorSelected events of all three children feed OnColorSelected, which re-raises ColorSelected
 * with the child as the sender. The custom panel's events for showing and hiding the extra dialog
 * are forwarded unchanged. SelectedColor maps between a color and a tab. The getter reads from
 * whichever tab is active. The setter searches the system list, then the named list, and falls
 * back to the custom panel, switching to the tab where the color landed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.ColorPicker
{

    public class perColorPicker : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlColors;
        private System.Windows.Forms.TabPage m_tabPageCustom;
        private System.Windows.Forms.TabPage m_tabPageNamed;
        private System.Windows.Forms.TabPage m_tabPageSystem;
        private NamedColorsListBox namedColorsListBox1;
        private SystemColorListBox systemColorListBox1;
        private CustomColorsPanel customColorsPanel1;

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Event fired when user selects a color")]
        public event ColorSelectedEventHandler ColorSelected;

        public perColorPicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves focus forward from the tab control to the next tab stop, including nested controls
        /// and wrapping around, so the keyboard lands in the content.
        /// </summary>
        private void tabControlColors_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectNextControl((Control)sender, true, true, true, true);
        }

        /// <summary>
        /// The sender passed on is the child control that raised the event, not this picker.
        /// </summary>
        protected virtual void OnColorSelected(object sender, ColorSelectedEventArgs e)
        {
            if (this.ColorSelected != null)
                this.ColorSelected(sender, e);
        }

        public event EventHandler OnShowExtraColorDialog;

        public event EventHandler OnHideExtraColorDialog;

        /// <summary>
        /// Passes the original sender through, so subscribers receive the CustomColorsPanel rather
        /// than this picker.
        /// </summary>
        private void customColorsPanel1_OnShowExtraColorDialog(object sender, EventArgs e)
        {
            if (OnShowExtraColorDialog != null)
                OnShowExtraColorDialog(sender, e);
        }

        private void customColorsPanel1_OnHideExtraColorDialog(object sender, EventArgs e)
        {
            if (OnHideExtraColorDialog != null)
                OnHideExtraColorDialog(sender, e);
        }

        public Color SelectedColor
        {
            get
            {
                // On the Custom tab the panel always supplies a color. On the Named and System
                // tabs, a list with no selection falls through to Color.Black.
                if (tabControlColors.SelectedTab == m_tabPageCustom)
                    return customColorsPanel1.SelectedColor;
                else if (tabControlColors.SelectedTab == m_tabPageNamed)
                {
                    if (namedColorsListBox1.SelectedItem != null)
                        return (Color)namedColorsListBox1.SelectedItem;
                }
                else
                {
                    if (systemColorListBox1.SelectedItem != null)
                        return (Color)systemColorListBox1.SelectedItem;
                }
                return Color.Black;
            }
            set
            {
                // The system list is searched first, so a color that both lists hold equally
                // selects the System tab. Each item is cast to Color.
                for (int i = 0; i < systemColorListBox1.Items.Count; i++)
                {
                    if (value == (Color)systemColorListBox1.Items[i])
                    {
                        systemColorListBox1.SelectedIndex = i;
                        // Changing the tab raises SelectedIndexChanged, which moves focus.
                        tabControlColors.SelectedTab = m_tabPageSystem;
                        return;
                    }
                }

                for (int i = 0; i < namedColorsListBox1.Items.Count; i++)
                {
                    if (value == (Color)namedColorsListBox1.Items[i])
                    {
                        namedColorsListBox1.SelectedIndex = i;
                        tabControlColors.SelectedTab = m_tabPageNamed;
                        return;
                    }
                }

                // No list held the value, so the custom panel decides between its preset grid and
                // its single button.
                customColorsPanel1.SelectedColor = value;
                tabControlColors.SelectedTab = m_tabPageCustom;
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
            this.tabControlColors = new System.Windows.Forms.TabControl();
            this.m_tabPageCustom = new System.Windows.Forms.TabPage();
            this.customColorsPanel1 = new Perception.ZENLELIX.ColorPicker.CustomColorsPanel();
            this.m_tabPageNamed = new System.Windows.Forms.TabPage();
            this.namedColorsListBox1 = new Perception.ZENLELIX.ColorPicker.NamedColorsListBox();
            this.m_tabPageSystem = new System.Windows.Forms.TabPage();
            this.systemColorListBox1 = new Perception.ZENLELIX.ColorPicker.SystemColorListBox();
            this.tabControlColors.SuspendLayout();
            this.m_tabPageCustom.SuspendLayout();
            this.m_tabPageNamed.SuspendLayout();
            this.m_tabPageSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlColors
            // 
            this.tabControlColors.Controls.Add(this.m_tabPageCustom);
            this.tabControlColors.Controls.Add(this.m_tabPageNamed);
            this.tabControlColors.Controls.Add(this.m_tabPageSystem);
            this.tabControlColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlColors.Location = new System.Drawing.Point(0, 0);
            this.tabControlColors.Name = "tabControlColors";
            this.tabControlColors.SelectedIndex = 0;
            this.tabControlColors.Size = new System.Drawing.Size(148, 186);
            this.tabControlColors.TabIndex = 0;
            this.tabControlColors.SelectedIndexChanged += new System.EventHandler(this.tabControlColors_SelectedIndexChanged);
            // 
            // m_tabPageCustom
            // 
            this.m_tabPageCustom.Controls.Add(this.customColorsPanel1);
            this.m_tabPageCustom.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageCustom.Name = "m_tabPageCustom";
            this.m_tabPageCustom.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageCustom.Size = new System.Drawing.Size(140, 160);
            this.m_tabPageCustom.TabIndex = 0;
            this.m_tabPageCustom.Text = "Custom";
            this.m_tabPageCustom.UseVisualStyleBackColor = true;
            // 
            // customColorsPanel1
            // 
            this.customColorsPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customColorsPanel1.Location = new System.Drawing.Point(14, 8);
            this.customColorsPanel1.Name = "customColorsPanel1";
            this.customColorsPanel1.Size = new System.Drawing.Size(113, 142);
            this.customColorsPanel1.TabIndex = 0;
            this.customColorsPanel1.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.OnColorSelected);
            this.customColorsPanel1.OnShowExtraColorDialog += new System.EventHandler(this.customColorsPanel1_OnShowExtraColorDialog);
            this.customColorsPanel1.OnHideExtraColorDialog += new System.EventHandler(this.customColorsPanel1_OnHideExtraColorDialog);
            // 
            // m_tabPageNamed
            // 
            this.m_tabPageNamed.Controls.Add(this.namedColorsListBox1);
            this.m_tabPageNamed.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageNamed.Name = "m_tabPageNamed";
            this.m_tabPageNamed.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageNamed.Size = new System.Drawing.Size(140, 160);
            this.m_tabPageNamed.TabIndex = 1;
            this.m_tabPageNamed.Text = "Named";
            this.m_tabPageNamed.UseVisualStyleBackColor = true;
            // 
            // namedColorsListBox1
            // 
            this.namedColorsListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.namedColorsListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.namedColorsListBox1.FormattingEnabled = true;
            this.namedColorsListBox1.Location = new System.Drawing.Point(3, 3);
            this.namedColorsListBox1.Name = "namedColorsListBox1";
            this.namedColorsListBox1.Size = new System.Drawing.Size(134, 154);
            this.namedColorsListBox1.SortOrder = Perception.ZENLELIX.ColorPicker.ColorsSortOrder.HSB;
            this.namedColorsListBox1.TabIndex = 0;
            this.namedColorsListBox1.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.OnColorSelected);
            // 
            // m_tabPageSystem
            // 
            this.m_tabPageSystem.Controls.Add(this.systemColorListBox1);
            this.m_tabPageSystem.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageSystem.Name = "m_tabPageSystem";
            this.m_tabPageSystem.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabPageSystem.Size = new System.Drawing.Size(140, 160);
            this.m_tabPageSystem.TabIndex = 2;
            this.m_tabPageSystem.Text = "System";
            this.m_tabPageSystem.UseVisualStyleBackColor = true;
            // 
            // systemColorListBox1
            // 
            this.systemColorListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemColorListBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.systemColorListBox1.FormattingEnabled = true;
            this.systemColorListBox1.Location = new System.Drawing.Point(3, 3);
            this.systemColorListBox1.Name = "systemColorListBox1";
            this.systemColorListBox1.Size = new System.Drawing.Size(134, 154);
            this.systemColorListBox1.TabIndex = 0;
            this.systemColorListBox1.ColorSelected += new Perception.ZENLELIX.ColorPicker.ColorSelectedEventHandler(this.OnColorSelected);
            // 
            // perColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControlColors);
            this.Name = "perColorPicker";
            this.Size = new System.Drawing.Size(148, 186);
            this.tabControlColors.ResumeLayout(false);
            this.m_tabPageCustom.ResumeLayout(false);
            this.m_tabPageNamed.ResumeLayout(false);
            this.m_tabPageSystem.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    partial class MenuPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MenuGradientPanel menuGradientPanel1;
        private TransparentLinedLabel tllFunctions;
        private ImageButton btnSettingsparams;
        private System.Windows.Forms.ToolTip toolTip1;
        private TransparentLinedLabel transparentLinedLabel1;
        private ImageButton btnCreateExtraTable;
        private ImageButton btnWizard;
        internal ImageButton btnBlockAutoCalculate;
        internal ImageButton btnReCalculate;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Perception.ZENLELIX.HarmonicAnalysis.MenuPanel));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCreateExtraTable = new Perception.ZENLELIX.HarmonicAnalysis.ImageButton();
            this.btnWizard = new Perception.ZENLELIX.HarmonicAnalysis.ImageButton();
            this.btnSettingsparams = new Perception.ZENLELIX.HarmonicAnalysis.ImageButton();
            this.btnReCalculate = new Perception.ZENLELIX.HarmonicAnalysis.ImageButton();
            this.btnBlockAutoCalculate = new Perception.ZENLELIX.HarmonicAnalysis.ImageButton();
            this.menuGradientPanel1 = new Perception.ZENLELIX.HarmonicAnalysis.MenuGradientPanel();
            this.transparentLinedLabel1 = new Perception.ZENLELIX.HarmonicAnalysis.TransparentLinedLabel();
            this.tllFunctions = new Perception.ZENLELIX.HarmonicAnalysis.TransparentLinedLabel();
            this.menuGradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCreateExtraTable
            // 
            this.btnCreateExtraTable.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnCreateExtraTable.BackgroundImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_normal;
            this.btnCreateExtraTable.DisabledButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_disabled;
            this.btnCreateExtraTable.DisabledOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_TableWizzard_disabled;
            this.btnCreateExtraTable.HotButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_hover;
            this.btnCreateExtraTable.ImagePadding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.btnCreateExtraTable.Location = new System.Drawing.Point(125, 152);
            this.btnCreateExtraTable.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnCreateExtraTable.Name = "btnCreateExtraTable";
            this.btnCreateExtraTable.NormalButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_normal;
            this.btnCreateExtraTable.NormalOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_TableWizzard;
            this.btnCreateExtraTable.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnCreateExtraTable.PressedButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_pressed;
            this.btnCreateExtraTable.PressedOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_TableWizzard_white;
            this.btnCreateExtraTable.Size = new System.Drawing.Size(48, 72);
            this.btnCreateExtraTable.TabIndex = 6;
            this.btnCreateExtraTable.Text = "Create table";
            this.btnCreateExtraTable.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnCreateExtraTable, "Use this wizard to add Harmonic Analysis results to a new or existing user table");
            this.btnCreateExtraTable.UseVisualStyleBackColor = false;
            this.btnCreateExtraTable.Click += new System.EventHandler(this.btnCreateExtraTable_Click);
            // 
            // btnWizard
            // 
            this.btnWizard.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnWizard.BackgroundImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_normal;
            this.btnWizard.DisabledButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_disabled;
            this.btnWizard.DisabledOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_Wizzard_disabled;
            this.btnWizard.HotButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_hover;
            this.btnWizard.ImagePadding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.btnWizard.Location = new System.Drawing.Point(71, 152);
            this.btnWizard.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnWizard.Name = "btnWizard";
            this.btnWizard.NormalButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_normal;
            this.btnWizard.NormalOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_Wizzard;
            this.btnWizard.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnWizard.PressedButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_pressed;
            this.btnWizard.PressedOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_Wizzard_white;
            this.btnWizard.Size = new System.Drawing.Size(48, 72);
            this.btnWizard.TabIndex = 5;
            this.btnWizard.Text = "Configure Wizard";
            this.btnWizard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnWizard, "Use this wizard to interactively configure your Harmonic Analysis application");
            this.btnWizard.UseVisualStyleBackColor = false;
            this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
            // 
            // btnSettingsparams
            // 
            this.btnSettingsparams.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnSettingsparams.BackgroundImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_normal;
            this.btnSettingsparams.DisabledButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_disabled;
            this.btnSettingsparams.DisabledOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_setup_disabled;
            this.btnSettingsparams.HotButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_hover;
            this.btnSettingsparams.ImagePadding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.btnSettingsparams.Location = new System.Drawing.Point(17, 152);
            this.btnSettingsparams.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnSettingsparams.Name = "btnSettingsparams";
            this.btnSettingsparams.NormalButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_normal;
            this.btnSettingsparams.NormalOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_setup;
            this.btnSettingsparams.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnSettingsparams.PressedButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_48x72_pressed;
            this.btnSettingsparams.PressedOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.button_icon_setup_white;
            this.btnSettingsparams.Size = new System.Drawing.Size(48, 72);
            this.btnSettingsparams.TabIndex = 4;
            this.btnSettingsparams.Text = "Proper -ties";
            this.btnSettingsparams.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSettingsparams, "Modify the properties of the Harmonic Analysis sheet");
            this.btnSettingsparams.UseVisualStyleBackColor = false;
            this.btnSettingsparams.Click += new System.EventHandler(this.btnSettingsparams_Click);
            // 
            // btnReCalculate
            // 
            this.btnReCalculate.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnReCalculate.BackgroundImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_normal;
            this.btnReCalculate.DisabledButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_disabled;
            this.btnReCalculate.DisabledOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Calculate_disabled_39x38;
            this.btnReCalculate.Enabled = false;
            this.btnReCalculate.HotButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_hover;
            this.btnReCalculate.ImagePadding = new System.Windows.Forms.Padding(0, 0, 0, 26);
            this.btnReCalculate.Location = new System.Drawing.Point(107, 37);
            this.btnReCalculate.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnReCalculate.Name = "btnReCalculate";
            this.btnReCalculate.NormalButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_normal;
            this.btnReCalculate.NormalOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Calculate_39x38;
            this.btnReCalculate.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnReCalculate.PressedButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_pressed;
            this.btnReCalculate.PressedOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Calculate_white_39x38;
            this.btnReCalculate.Size = new System.Drawing.Size(66, 72);
            this.btnReCalculate.TabIndex = 2;
            this.btnReCalculate.Text = "Re-Calculate";
            this.btnReCalculate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnReCalculate, "Do a re-calculation");
            this.btnReCalculate.UseVisualStyleBackColor = false;
            this.btnReCalculate.Click += new System.EventHandler(this.btnReCalculate_Click);
            // 
            // btnBlockAutoCalculate
            // 
            this.btnBlockAutoCalculate.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnBlockAutoCalculate.BackgroundImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_normal;
            this.btnBlockAutoCalculate.DisabledButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_disabled;
            this.btnBlockAutoCalculate.DisabledOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_UnBlocked_disabled_39x38;
            this.btnBlockAutoCalculate.HotButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_hover;
            this.btnBlockAutoCalculate.ImagePadding = new System.Windows.Forms.Padding(0, 0, 0, 26);
            this.btnBlockAutoCalculate.Location = new System.Drawing.Point(17, 37);
            this.btnBlockAutoCalculate.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.btnBlockAutoCalculate.Name = "btnBlockAutoCalculate";
            this.btnBlockAutoCalculate.NormalButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_normal;
            this.btnBlockAutoCalculate.NormalOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_UnBlocked_39x38;
            this.btnBlockAutoCalculate.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnBlockAutoCalculate.PressedButtonImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.generic_button_66x72_pressed;
            this.btnBlockAutoCalculate.PressedOverlayImage = global::Perception.ZENLELIX.HarmonicAnalysis.Properties.Resources.Block_Calc_UnBlocked_white_39x38;
            this.btnBlockAutoCalculate.Size = new System.Drawing.Size(66, 72);
            this.btnBlockAutoCalculate.TabIndex = 0;
            this.btnBlockAutoCalculate.Text = "Block Auto Calculations";
            this.btnBlockAutoCalculate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnBlockAutoCalculate, "En- or disable the auto start of the calculations after moving the 1st cursor");
            this.btnBlockAutoCalculate.UseVisualStyleBackColor = false;
            this.btnBlockAutoCalculate.Click += new System.EventHandler(this.btnBlockAutoCalculate_Click);
            // 
            // menuGradientPanel1
            // 
            this.menuGradientPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuGradientPanel1.BackgroundImage")));
            this.menuGradientPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuGradientPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.menuGradientPanel1.Controls.Add(this.btnCreateExtraTable);
            this.menuGradientPanel1.Controls.Add(this.btnWizard);
            this.menuGradientPanel1.Controls.Add(this.btnSettingsparams);
            this.menuGradientPanel1.Controls.Add(this.transparentLinedLabel1);
            this.menuGradientPanel1.Controls.Add(this.btnReCalculate);
            this.menuGradientPanel1.Controls.Add(this.tllFunctions);
            this.menuGradientPanel1.Controls.Add(this.btnBlockAutoCalculate);
            this.menuGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuGradientPanel1.GradientBorderStyle = Perception.ZENLELIX.HarmonicAnalysis.GradientBorderStyle.Solid;
            this.menuGradientPanel1.GradientStyle = Perception.ZENLELIX.HarmonicAnalysis.eGradientPanelStyle.Eliptical;
            this.menuGradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.menuGradientPanel1.Name = "menuGradientPanel1";
            this.menuGradientPanel1.PageEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(101)))), ((int)(((byte)(149)))));
            this.menuGradientPanel1.PageStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(137)))), ((int)(((byte)(201)))));
            this.menuGradientPanel1.ReadOnly = false;
            this.menuGradientPanel1.Size = new System.Drawing.Size(195, 455);
            this.menuGradientPanel1.TabIndex = 0;
            // 
            // transparentLinedLabel1
            // 
            this.transparentLinedLabel1.ForeColor = System.Drawing.Color.White;
            this.transparentLinedLabel1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.transparentLinedLabel1.LineShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(137)))), ((int)(((byte)(201)))));
            this.transparentLinedLabel1.Location = new System.Drawing.Point(14, 123);
            this.transparentLinedLabel1.Name = "transparentLinedLabel1";
            this.transparentLinedLabel1.Size = new System.Drawing.Size(166, 23);
            this.transparentLinedLabel1.TabIndex = 3;
            this.transparentLinedLabel1.Text = "Configuration";
            // 
            // tllFunctions
            // 
            this.tllFunctions.ForeColor = System.Drawing.Color.White;
            this.tllFunctions.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(50)))), ((int)(((byte)(95)))));
            this.tllFunctions.LineShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(137)))), ((int)(((byte)(201)))));
            this.tllFunctions.Location = new System.Drawing.Point(14, 8);
            this.tllFunctions.Name = "tllFunctions";
            this.tllFunctions.Size = new System.Drawing.Size(166, 23);
            this.tllFunctions.TabIndex = 1;
            this.tllFunctions.Text = "Calculations";
            // 
            // MenuPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.menuGradientPanel1);
            this.Name = "MenuPanel";
            this.Size = new System.Drawing.Size(195, 455);
            this.menuGradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

namespace Perception.Sheets.STLVerification
{
    partial class STLSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonSTLBaseFunction;
        private System.Windows.Forms.ToolStripButton toolStripButtonTRV;
        private System.Windows.Forms.ToolStripButton toolStripButtonRMS;
        private System.Windows.Forms.ToolStripButton toolStripButtonNoLoad;
        private System.Windows.Forms.ToolStripButton toolStripButtonPowerFactor;
        private System.Windows.Forms.ToolStripButton toolStripButtonSTC;
        private System.Windows.Forms.ToolStripButton toolStripButtonIntro;
        private System.Windows.Forms.ToolStripButton toolStripButtonContactSpeed;
        private System.Windows.Forms.ToolStripButton toolStripButtonSTLFunctionInfo;
        private System.Windows.Forms.ToolStripButton toolStripButtonZENLELIXExample;
        private System.Windows.Forms.ToolStripButton toolStripButtonShortCircuitTimeConstant;
        private System.Windows.Forms.Button btnMenu9;
        private System.Windows.Forms.Button btnMenu8;
        private System.Windows.Forms.Button btnMenu7;
        private System.Windows.Forms.Button btnMenu6;
        private System.Windows.Forms.Button btnMenu5;
        private System.Windows.Forms.Button btnMenu4;
        private System.Windows.Forms.Button btnMenu3;
        private System.Windows.Forms.Button btnMenu2;
        private System.Windows.Forms.Button btnMenu1;
        private System.Windows.Forms.Button btnMenu10;
        private System.Windows.Forms.Button btnMenu11;
        private System.Windows.Forms.ContextMenuStrip STLcontextMenuStrip;
        private DataSourcesInspector DataSourcesInspector1;
        private System.Windows.Forms.Panel MenuPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button btnMenu12;
        private System.Windows.Forms.ToolStripButton toolStripButtonFormulaSearch;
        private System.Windows.Forms.Button btnMenu13;
        private System.Windows.Forms.ToolStripButton toolStripButtonActionTime;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.btnMenu11 = new System.Windows.Forms.Button();
            this.btnMenu10 = new System.Windows.Forms.Button();
            this.btnMenu8 = new System.Windows.Forms.Button();
            this.btnMenu9 = new System.Windows.Forms.Button();
            this.btnMenu1 = new System.Windows.Forms.Button();
            this.btnMenu2 = new System.Windows.Forms.Button();
            this.btnMenu7 = new System.Windows.Forms.Button();
            this.btnMenu3 = new System.Windows.Forms.Button();
            this.btnMenu6 = new System.Windows.Forms.Button();
            this.btnMenu4 = new System.Windows.Forms.Button();
            this.btnMenu5 = new System.Windows.Forms.Button();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonIntro = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSTLBaseFunction = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRMS = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSTC = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNoLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonContactSpeed = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTRV = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPowerFactor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShortCircuitTimeConstant = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZENLELIXExample = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSTLFunctionInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFormulaSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonActionTime = new System.Windows.Forms.ToolStripButton();
            this.STLcontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPanel = new System.Windows.Forms.Panel();
            this.DataSourcesInspector1 = new DataSourcesInspector();
            this.btnMenu13 = new System.Windows.Forms.Button();
            this.btnMenu12 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip.SuspendLayout();
            this.STLcontextMenuStrip.SuspendLayout();
            this.MenuPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMenu11
            // 
            this.btnMenu11.Location = new System.Drawing.Point(30, 305);
            this.btnMenu11.Name = "btnMenu11";
            this.btnMenu11.Size = new System.Drawing.Size(137, 23);
            this.btnMenu11.TabIndex = 10;
            this.btnMenu11.Text = "button11";
            this.btnMenu11.UseVisualStyleBackColor = true;
            this.btnMenu11.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu10
            // 
            this.btnMenu10.Location = new System.Drawing.Point(30, 276);
            this.btnMenu10.Name = "btnMenu10";
            this.btnMenu10.Size = new System.Drawing.Size(137, 23);
            this.btnMenu10.TabIndex = 9;
            this.btnMenu10.Text = "button10";
            this.btnMenu10.UseVisualStyleBackColor = true;
            this.btnMenu10.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu8
            // 
            this.btnMenu8.Location = new System.Drawing.Point(30, 218);
            this.btnMenu8.Name = "btnMenu8";
            this.btnMenu8.Size = new System.Drawing.Size(137, 23);
            this.btnMenu8.TabIndex = 7;
            this.btnMenu8.Text = "button8";
            this.btnMenu8.UseVisualStyleBackColor = true;
            this.btnMenu8.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu9
            // 
            this.btnMenu9.Location = new System.Drawing.Point(30, 247);
            this.btnMenu9.Name = "btnMenu9";
            this.btnMenu9.Size = new System.Drawing.Size(137, 23);
            this.btnMenu9.TabIndex = 8;
            this.btnMenu9.Text = "button9";
            this.btnMenu9.UseVisualStyleBackColor = true;
            this.btnMenu9.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu1
            // 
            this.btnMenu1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMenu1.Location = new System.Drawing.Point(30, 15);
            this.btnMenu1.Name = "btnMenu1";
            this.btnMenu1.Size = new System.Drawing.Size(137, 23);
            this.btnMenu1.TabIndex = 0;
            this.btnMenu1.Text = "button1";
            this.btnMenu1.UseVisualStyleBackColor = true;
            this.btnMenu1.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu2
            // 
            this.btnMenu2.Location = new System.Drawing.Point(30, 44);
            this.btnMenu2.Name = "btnMenu2";
            this.btnMenu2.Size = new System.Drawing.Size(137, 23);
            this.btnMenu2.TabIndex = 1;
            this.btnMenu2.Text = "button2";
            this.btnMenu2.UseVisualStyleBackColor = true;
            this.btnMenu2.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu7
            // 
            this.btnMenu7.Location = new System.Drawing.Point(30, 189);
            this.btnMenu7.Name = "btnMenu7";
            this.btnMenu7.Size = new System.Drawing.Size(137, 23);
            this.btnMenu7.TabIndex = 6;
            this.btnMenu7.Text = "button7";
            this.btnMenu7.UseVisualStyleBackColor = true;
            this.btnMenu7.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu3
            // 
            this.btnMenu3.Location = new System.Drawing.Point(30, 73);
            this.btnMenu3.Name = "btnMenu3";
            this.btnMenu3.Size = new System.Drawing.Size(137, 23);
            this.btnMenu3.TabIndex = 2;
            this.btnMenu3.Text = "button3";
            this.btnMenu3.UseVisualStyleBackColor = true;
            this.btnMenu3.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu6
            // 
            this.btnMenu6.Location = new System.Drawing.Point(30, 160);
            this.btnMenu6.Name = "btnMenu6";
            this.btnMenu6.Size = new System.Drawing.Size(137, 23);
            this.btnMenu6.TabIndex = 5;
            this.btnMenu6.Text = "button6";
            this.btnMenu6.UseVisualStyleBackColor = true;
            this.btnMenu6.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu4
            // 
            this.btnMenu4.Location = new System.Drawing.Point(30, 102);
            this.btnMenu4.Name = "btnMenu4";
            this.btnMenu4.Size = new System.Drawing.Size(137, 23);
            this.btnMenu4.TabIndex = 3;
            this.btnMenu4.Text = "button4";
            this.btnMenu4.UseVisualStyleBackColor = true;
            this.btnMenu4.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu5
            // 
            this.btnMenu5.Location = new System.Drawing.Point(30, 131);
            this.btnMenu5.Name = "btnMenu5";
            this.btnMenu5.Size = new System.Drawing.Size(137, 23);
            this.btnMenu5.TabIndex = 4;
            this.btnMenu5.Text = "button5";
            this.btnMenu5.UseVisualStyleBackColor = true;
            this.btnMenu5.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonIntro,
            this.toolStripButtonSTLBaseFunction,
            this.toolStripButtonRMS,
            this.toolStripButtonSTC,
            this.toolStripButtonNoLoad,
            this.toolStripButtonContactSpeed,
            this.toolStripButtonTRV,
            this.toolStripButtonPowerFactor,
            this.toolStripButtonShortCircuitTimeConstant,
            this.toolStripButtonZENLELIXExample,
            this.toolStripButtonSTLFunctionInfo,
            this.toolStripButtonFormulaSearch,
            this.toolStripButtonActionTime});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(979, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.Visible = false;
            // 
            // toolStripButtonIntro
            // 
            this.toolStripButtonIntro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonIntro.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men1));
            this.toolStripButtonIntro.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonIntro.Name = "toolStripButtonIntro";
            this.toolStripButtonIntro.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonIntro.Tag = "0";
            this.toolStripButtonIntro.Text = "Introduction";
            this.toolStripButtonIntro.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonSTLBaseFunction
            // 
            this.toolStripButtonSTLBaseFunction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSTLBaseFunction.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men2));
            this.toolStripButtonSTLBaseFunction.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSTLBaseFunction.Name = "toolStripButtonSTLBaseFunction";
            this.toolStripButtonSTLBaseFunction.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSTLBaseFunction.Tag = "1";
            this.toolStripButtonSTLBaseFunction.Text = "STL Base function";
            this.toolStripButtonSTLBaseFunction.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonRMS
            // 
            this.toolStripButtonRMS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRMS.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men3));
            this.toolStripButtonRMS.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonRMS.Name = "toolStripButtonRMS";
            this.toolStripButtonRMS.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRMS.Tag = "3";
            this.toolStripButtonRMS.Text = "RMS functions";
            this.toolStripButtonRMS.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonSTC
            // 
            this.toolStripButtonSTC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSTC.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men4));
            this.toolStripButtonSTC.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonSTC.Name = "toolStripButtonSTC";
            this.toolStripButtonSTC.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSTC.Tag = "4";
            this.toolStripButtonSTC.Text = "STC";
            this.toolStripButtonSTC.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonNoLoad
            // 
            this.toolStripButtonNoLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNoLoad.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men5));
            this.toolStripButtonNoLoad.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonNoLoad.Name = "toolStripButtonNoLoad";
            this.toolStripButtonNoLoad.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNoLoad.Tag = "5";
            this.toolStripButtonNoLoad.Text = "No Load";
            this.toolStripButtonNoLoad.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonContactSpeed
            // 
            this.toolStripButtonContactSpeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonContactSpeed.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men6));
            this.toolStripButtonContactSpeed.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonContactSpeed.Name = "toolStripButtonContactSpeed";
            this.toolStripButtonContactSpeed.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonContactSpeed.Tag = "6";
            this.toolStripButtonContactSpeed.Text = "Contact Speed";
            this.toolStripButtonContactSpeed.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonTRV
            // 
            this.toolStripButtonTRV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTRV.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men7));
            this.toolStripButtonTRV.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButtonTRV.Name = "toolStripButtonTRV";
            this.toolStripButtonTRV.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTRV.Tag = "2";
            this.toolStripButtonTRV.Text = "TRV";
            this.toolStripButtonTRV.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonPowerFactor
            // 
            this.toolStripButtonPowerFactor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPowerFactor.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men8));
            this.toolStripButtonPowerFactor.Name = "toolStripButtonPowerFactor";
            this.toolStripButtonPowerFactor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPowerFactor.Tag = "8";
            this.toolStripButtonPowerFactor.Text = "Power Factor";
            this.toolStripButtonPowerFactor.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonShortCircuitTimeConstant
            // 
            this.toolStripButtonShortCircuitTimeConstant.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShortCircuitTimeConstant.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men9));
            this.toolStripButtonShortCircuitTimeConstant.Name = "toolStripButtonShortCircuitTimeConstant";
            this.toolStripButtonShortCircuitTimeConstant.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShortCircuitTimeConstant.Tag = "10";
            this.toolStripButtonShortCircuitTimeConstant.Text = "Short Circuit Time Constant";
            this.toolStripButtonShortCircuitTimeConstant.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonZENLELIXExample
            // 
            this.toolStripButtonZENLELIXExample.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZENLELIXExample.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men10));
            this.toolStripButtonZENLELIXExample.Name = "toolStripButtonZENLELIXExample";
            this.toolStripButtonZENLELIXExample.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonZENLELIXExample.Tag = "9";
            this.toolStripButtonZENLELIXExample.Text = "ZENLELIX Example";
            this.toolStripButtonZENLELIXExample.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonSTLFunctionInfo
            // 
            this.toolStripButtonSTLFunctionInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSTLFunctionInfo.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men11));
            this.toolStripButtonSTLFunctionInfo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSTLFunctionInfo.Name = "toolStripButtonSTLFunctionInfo";
            this.toolStripButtonSTLFunctionInfo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSTLFunctionInfo.Tag = "7";
            this.toolStripButtonSTLFunctionInfo.Text = "STL Info";
            this.toolStripButtonSTLFunctionInfo.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonFormulaSearch
            // 
            this.toolStripButtonFormulaSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFormulaSearch.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men12));
            this.toolStripButtonFormulaSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFormulaSearch.Name = "toolStripButtonFormulaSearch";
            this.toolStripButtonFormulaSearch.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFormulaSearch.Text = "Formula Search";
            this.toolStripButtonFormulaSearch.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // toolStripButtonActionTime
            // 
            this.toolStripButtonActionTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonActionTime.Image = ((System.Drawing.Image)(Perception.Sheets.STLVerification.Properties.Resources.Men13));
            this.toolStripButtonActionTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonActionTime.Name = "toolStripButtonActionTime";
            this.toolStripButtonActionTime.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonActionTime.Text = "Action time";
            this.toolStripButtonActionTime.Click += new System.EventHandler(this.OnToolButtonClick);
            // 
            // STLcontextMenuStrip
            // 
            this.STLcontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.STLcontextMenuStrip.Name = "STLcontextMenuStrip";
            this.STLcontextMenuStrip.Size = new System.Drawing.Size(108, 26);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // MenuPanel
            // 
            this.MenuPanel.Controls.Add(this.DataSourcesInspector1);
            this.MenuPanel.Controls.Add(this.btnMenu13);
            this.MenuPanel.Controls.Add(this.btnMenu12);
            this.MenuPanel.Controls.Add(this.btnMenu1);
            this.MenuPanel.Controls.Add(this.btnMenu11);
            this.MenuPanel.Controls.Add(this.btnMenu5);
            this.MenuPanel.Controls.Add(this.btnMenu10);
            this.MenuPanel.Controls.Add(this.btnMenu4);
            this.MenuPanel.Controls.Add(this.btnMenu8);
            this.MenuPanel.Controls.Add(this.btnMenu6);
            this.MenuPanel.Controls.Add(this.btnMenu9);
            this.MenuPanel.Controls.Add(this.btnMenu3);
            this.MenuPanel.Controls.Add(this.btnMenu7);
            this.MenuPanel.Controls.Add(this.btnMenu2);
            this.MenuPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.MenuPanel.Location = new System.Drawing.Point(0, 25);
            this.MenuPanel.Name = "MenuPanel";
            this.MenuPanel.Size = new System.Drawing.Size(197, 614);
            this.MenuPanel.TabIndex = 0;
            // 
            // DataSourcesInspector1
            // 
            this.DataSourcesInspector1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DataSourcesInspector1.Location = new System.Drawing.Point(3, 384);
            this.DataSourcesInspector1.Name = "DataSourcesInspector1";
            this.DataSourcesInspector1.Size = new System.Drawing.Size(191, 227);
            this.DataSourcesInspector1.SizeSmall = true;
            this.DataSourcesInspector1.TabIndex = 12;
            this.DataSourcesInspector1.OnMoreLessResize += new System.EventHandler(this.DataSourcesInspector1_OnMoreLessResize);
            // 
            // btnMenu13
            // 
            this.btnMenu13.Location = new System.Drawing.Point(30, 363);
            this.btnMenu13.Name = "btnMenu13";
            this.btnMenu13.Size = new System.Drawing.Size(137, 23);
            this.btnMenu13.TabIndex = 13;
            this.btnMenu13.Text = "button13";
            this.btnMenu13.UseVisualStyleBackColor = true;
            this.btnMenu13.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // btnMenu12
            // 
            this.btnMenu12.Location = new System.Drawing.Point(30, 334);
            this.btnMenu12.Name = "btnMenu12";
            this.btnMenu12.Size = new System.Drawing.Size(137, 23);
            this.btnMenu12.TabIndex = 11;
            this.btnMenu12.Text = "button12";
            this.btnMenu12.UseVisualStyleBackColor = true;
            this.btnMenu12.Click += new System.EventHandler(this.btnMenuClick);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(197, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(782, 614);
            this.panel2.TabIndex = 1;
            // 
            // STLSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.MenuPanel);
            this.Controls.Add(this.toolStrip);
            this.Name = "STLSheet";
            this.Size = new System.Drawing.Size(979, 639);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.STLcontextMenuStrip.ResumeLayout(false);
            this.MenuPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

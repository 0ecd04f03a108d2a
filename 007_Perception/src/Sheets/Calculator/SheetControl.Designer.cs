#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Perception.CalculatorTable;
using TimeView;
#endregion Using Directives

namespace Perception.Sheets.Calculator
{
	/// <summary>
	/// This is the designer code for the ZENLELIX
	/// You should edit the ZENLELIX.cs and not this file
	/// </summary>
	partial class SheetControl
	{
		

		#region Windows Form Designer generated methods

		/// <summary>
		/// Required method for DesignerSupport 
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miLoadCalculatorSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveCalculatorSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.tssBeginActive = new System.Windows.Forms.ToolStripSeparator();
            this.addDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miAboutCalculatorTableSheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openZENLELIXFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveZENLELIXFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.pnlDemoApplication = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.calculatorTable1 = new Perception.CalculatorTable.CalculatorTable();
            this.deleteDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripTable.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlDemoApplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripTable
            // 
            this.contextMenuStripTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLoadCalculatorSheet,
            this.miSaveCalculatorSheet,
            this.tssBeginActive,
            this.addDisplayToolStripMenuItem,
            this.deleteDisplayToolStripMenuItem,
            this.miAboutCalculatorTableSheetToolStripMenuItem});
            this.contextMenuStripTable.Name = "contextMenuStripTable";
            this.contextMenuStripTable.Size = new System.Drawing.Size(229, 142);
            // 
            // miLoadCalculatorSheet
            // 
            this.miLoadCalculatorSheet.Image = global::Perception.Sheets.Calculator.Properties.Resources.LoadCalcTable;
            this.miLoadCalculatorSheet.Name = "miLoadCalculatorSheet";
            this.miLoadCalculatorSheet.Size = new System.Drawing.Size(228, 22);
            this.miLoadCalculatorSheet.Text = "&Load Calculator Table...";
            this.miLoadCalculatorSheet.Click += new System.EventHandler(this.miLoadCalculatorSheet_Click);
            // 
            // miSaveCalculatorSheet
            // 
            this.miSaveCalculatorSheet.Image = global::Perception.Sheets.Calculator.Properties.Resources.SaveCalcTable;
            this.miSaveCalculatorSheet.Name = "miSaveCalculatorSheet";
            this.miSaveCalculatorSheet.Size = new System.Drawing.Size(228, 22);
            this.miSaveCalculatorSheet.Text = "&Save Calculator Table As...";
            this.miSaveCalculatorSheet.Click += new System.EventHandler(this.miSaveCalculatorSheet_Click);
            // 
            // tssBeginActive
            // 
            this.tssBeginActive.Name = "tssBeginActive";
            this.tssBeginActive.Size = new System.Drawing.Size(225, 6);
            // 
            // addDisplayToolStripMenuItem
            // 
            this.addDisplayToolStripMenuItem.Name = "addDisplayToolStripMenuItem";
            this.addDisplayToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.addDisplayToolStripMenuItem.Text = "Add &Display";
            this.addDisplayToolStripMenuItem.Click += new System.EventHandler(this.addDisplayToolStripMenuItem_Click);
            // 
            // miAboutCalculatorTableSheetToolStripMenuItem
            // 
            this.miAboutCalculatorTableSheetToolStripMenuItem.Name = "miAboutCalculatorTableSheetToolStripMenuItem";
            this.miAboutCalculatorTableSheetToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.miAboutCalculatorTableSheetToolStripMenuItem.Text = "&About Calculator Table Sheet";
            this.miAboutCalculatorTableSheetToolStripMenuItem.Click += new System.EventHandler(this.miAboutCalculatorTableSheetToolStripMenuItem_Click);
            // 
            // openZENLELIXFileDialog
            // 
            this.openZENLELIXFileDialog.DefaultExt = "CalcSheet";
            this.openZENLELIXFileDialog.Title = "Load Calculator Table";
            // 
            // saveZENLELIXFileDialog
            // 
            this.saveZENLELIXFileDialog.DefaultExt = "CalcSheet";
            this.saveZENLELIXFileDialog.OverwritePrompt = false;
            this.saveZENLELIXFileDialog.Title = "Save Calculator Table As";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLoad,
            this.toolStripButtonSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(456, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripButtonLoad
            // 
            this.toolStripButtonLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoad.Image = global::Perception.Sheets.Calculator.Properties.Resources.LoadCalcTable;
            this.toolStripButtonLoad.Name = "toolStripButtonLoad";
            this.toolStripButtonLoad.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLoad.Text = "&Load Calculator Table";
            this.toolStripButtonLoad.Click += new System.EventHandler(this.miLoadCalculatorSheet_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = global::Perception.Sheets.Calculator.Properties.Resources.SaveCalcTable;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSave.Text = "Save Calculator Table As..";
            this.toolStripButtonSave.Click += new System.EventHandler(this.miSaveCalculatorSheet_Click);
            // 
            // pnlDemoApplication
            // 
            this.pnlDemoApplication.Controls.Add(this.label1);
            this.pnlDemoApplication.Location = new System.Drawing.Point(293, 15);
            this.pnlDemoApplication.Name = "pnlDemoApplication";
            this.pnlDemoApplication.Size = new System.Drawing.Size(255, 249);
            this.pnlDemoApplication.TabIndex = 2;
            this.pnlDemoApplication.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The demo of the \'Time Markers Sheet\' has been expired!";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.calculatorTable1);
            this.splitContainer1.Size = new System.Drawing.Size(887, 426);
            this.splitContainer1.SplitterDistance = 157;
            this.splitContainer1.TabIndex = 3;
            // 
            // calculatorTable1
            // 
            this.calculatorTable1.BackColor = System.Drawing.SystemColors.Control;
            this.calculatorTable1.CalculatorTableEnabled = true;
            this.calculatorTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calculatorTable1.Location = new System.Drawing.Point(0, 0);
            this.calculatorTable1.Name = "calculatorTable1";
            this.calculatorTable1.ShowDeleteMenuItem = false;
            this.calculatorTable1.ShowLineNumbers = false;
            this.calculatorTable1.ShowRowHeader = false;
            this.calculatorTable1.Size = new System.Drawing.Size(887, 426);
            this.calculatorTable1.TabIndex = 0;
            this.calculatorTable1.TableColumnCount = 17;
            this.calculatorTable1.TableRowCount = 1;
            this.calculatorTable1.UserName = "CalculatorTable";
            this.calculatorTable1.RebuildDynamicMenuRequested += new System.EventHandler(this.calculatorTable1_RebuildDynamicMenuRequested);
            this.calculatorTable1.Enter += new System.EventHandler(this.ComponentEnter);
            // 
            // deleteDisplayToolStripMenuItem
            // 
            this.deleteDisplayToolStripMenuItem.Name = "deleteDisplayToolStripMenuItem";
            this.deleteDisplayToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.deleteDisplayToolStripMenuItem.Text = "&Delete Display";
            this.deleteDisplayToolStripMenuItem.Click += new System.EventHandler(this.deleteDisplayToolStripMenuItem_Click);
            // 
            // SheetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDemoApplication);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SheetControl";
            this.Size = new System.Drawing.Size(887, 426);
            this.contextMenuStripTable.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlDemoApplication.ResumeLayout(false);
            this.pnlDemoApplication.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Designer fields

        /// <summary>
        /// Required field for DesignerSupport
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Perception.CalculatorTable.CalculatorTable calculatorTable1;
        private ContextMenuStrip contextMenuStripTable;
        private ToolStripMenuItem miLoadCalculatorSheet;
        private ToolStripMenuItem miSaveCalculatorSheet;
        private OpenFileDialog openZENLELIXFileDialog;
        private SaveFileDialog saveZENLELIXFileDialog;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonLoad;
        private ToolStripButton toolStripButtonSave;
        private ToolStripSeparator tssBeginActive;
        private ToolStripMenuItem miAboutCalculatorTableSheetToolStripMenuItem;
        private Panel pnlDemoApplication;
        private Label label1;
        private ToolStripMenuItem addDisplayToolStripMenuItem;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem deleteDisplayToolStripMenuItem;
        #endregion

    }
}

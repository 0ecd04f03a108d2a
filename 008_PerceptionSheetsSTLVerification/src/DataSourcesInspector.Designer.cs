namespace Perception.Sheets.STLVerification
{
    partial class DataSourcesInspector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            CleanUp();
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
            this.grpBoxDisplayLabels = new System.Windows.Forms.GroupBox();
            this.pnlValue = new System.Windows.Forms.Panel();
            this.btnSetHorizontalCursor2 = new System.Windows.Forms.Button();
            this.btnSetHorizontalCursor1 = new System.Windows.Forms.Button();
            this.btnSetCursor2 = new System.Windows.Forms.Button();
            this.btnSetCursor1 = new System.Windows.Forms.Button();
            this.btnAddTraceMarker = new System.Windows.Forms.Button();
            this.btnAddTimeMarker = new System.Windows.Forms.Button();
            this.btnAddToHistory = new System.Windows.Forms.Button();
            this.btnClearLastAddedMarker = new System.Windows.Forms.Button();
            this.btnLessMore = new System.Windows.Forms.Button();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.btnClearMarkers = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cbxSelectedDataSource = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataPoolTextBox1 = new DataPoolTextBox();
            this.historyShower1 = new HistoryShower();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyValue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyAllValue = new System.Windows.Forms.ToolStripMenuItem();
            this.grpBoxDisplayLabels.SuspendLayout();
            this.pnlValue.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxDisplayLabels
            // 
            this.grpBoxDisplayLabels.Controls.Add(this.pnlValue);
            this.grpBoxDisplayLabels.Controls.Add(this.btnSetHorizontalCursor2);
            this.grpBoxDisplayLabels.Controls.Add(this.btnSetHorizontalCursor1);
            this.grpBoxDisplayLabels.Controls.Add(this.btnSetCursor2);
            this.grpBoxDisplayLabels.Controls.Add(this.btnSetCursor1);
            this.grpBoxDisplayLabels.Controls.Add(this.btnAddTraceMarker);
            this.grpBoxDisplayLabels.Controls.Add(this.btnAddTimeMarker);
            this.grpBoxDisplayLabels.Controls.Add(this.btnAddToHistory);
            this.grpBoxDisplayLabels.Controls.Add(this.historyShower1);
            this.grpBoxDisplayLabels.Controls.Add(this.btnClearLastAddedMarker);
            this.grpBoxDisplayLabels.Controls.Add(this.btnLessMore);
            this.grpBoxDisplayLabels.Controls.Add(this.lblDisplay);
            this.grpBoxDisplayLabels.Controls.Add(this.btnClearMarkers);
            this.grpBoxDisplayLabels.Controls.Add(this.btnRefresh);
            this.grpBoxDisplayLabels.Controls.Add(this.cbxSelectedDataSource);
            this.grpBoxDisplayLabels.Controls.Add(this.label1);
            this.grpBoxDisplayLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxDisplayLabels.Location = new System.Drawing.Point(0, 0);
            this.grpBoxDisplayLabels.Name = "grpBoxDisplayLabels";
            this.grpBoxDisplayLabels.Size = new System.Drawing.Size(185, 449);
            this.grpBoxDisplayLabels.TabIndex = 0;
            this.grpBoxDisplayLabels.TabStop = false;
            this.grpBoxDisplayLabels.Text = "Data Sources Inspector";
            // 
            // pnlValue
            // 
            this.pnlValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlValue.Controls.Add(this.dataPoolTextBox1);
            this.pnlValue.Location = new System.Drawing.Point(6, 96);
            this.pnlValue.Name = "pnlValue";
            this.pnlValue.Size = new System.Drawing.Size(151, 24);
            this.pnlValue.TabIndex = 16;
            // 
            // btnSetHorizontalCursor2
            // 
            this.btnSetHorizontalCursor2.Image = global::Perception.Sheets.STLVerification.Properties.Resources.HorCursor2;
            this.btnSetHorizontalCursor2.Location = new System.Drawing.Point(126, 166);
            this.btnSetHorizontalCursor2.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetHorizontalCursor2.Name = "btnSetHorizontalCursor2";
            this.btnSetHorizontalCursor2.Size = new System.Drawing.Size(36, 36);
            this.btnSetHorizontalCursor2.TabIndex = 15;
            this.toolTip1.SetToolTip(this.btnSetHorizontalCursor2, "Set horizontal cursor 2");
            this.btnSetHorizontalCursor2.UseVisualStyleBackColor = true;
            this.btnSetHorizontalCursor2.Click += new System.EventHandler(this.btnSetHorizontalCursor2_Click);
            // 
            // btnSetHorizontalCursor1
            // 
            this.btnSetHorizontalCursor1.Image = global::Perception.Sheets.STLVerification.Properties.Resources.HorCursor1;
            this.btnSetHorizontalCursor1.Location = new System.Drawing.Point(86, 166);
            this.btnSetHorizontalCursor1.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetHorizontalCursor1.Name = "btnSetHorizontalCursor1";
            this.btnSetHorizontalCursor1.Size = new System.Drawing.Size(36, 36);
            this.btnSetHorizontalCursor1.TabIndex = 14;
            this.toolTip1.SetToolTip(this.btnSetHorizontalCursor1, "Set horizontal cursor 1");
            this.btnSetHorizontalCursor1.UseVisualStyleBackColor = true;
            this.btnSetHorizontalCursor1.Click += new System.EventHandler(this.btnSetHorizontalCursor1_Click);
            // 
            // btnSetCursor2
            // 
            this.btnSetCursor2.Image = global::Perception.Sheets.STLVerification.Properties.Resources.Cursor2b;
            this.btnSetCursor2.Location = new System.Drawing.Point(46, 166);
            this.btnSetCursor2.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetCursor2.Name = "btnSetCursor2";
            this.btnSetCursor2.Size = new System.Drawing.Size(36, 36);
            this.btnSetCursor2.TabIndex = 13;
            this.toolTip1.SetToolTip(this.btnSetCursor2, "Set vertical Cursor 2");
            this.btnSetCursor2.UseVisualStyleBackColor = true;
            this.btnSetCursor2.Click += new System.EventHandler(this.btnSetCursor2_Click);
            // 
            // btnSetCursor1
            // 
            this.btnSetCursor1.Image = global::Perception.Sheets.STLVerification.Properties.Resources.Cursor1b;
            this.btnSetCursor1.Location = new System.Drawing.Point(6, 166);
            this.btnSetCursor1.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetCursor1.Name = "btnSetCursor1";
            this.btnSetCursor1.Size = new System.Drawing.Size(36, 36);
            this.btnSetCursor1.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnSetCursor1, "Set vertical Cursor 1");
            this.btnSetCursor1.UseVisualStyleBackColor = true;
            this.btnSetCursor1.Click += new System.EventHandler(this.btnSetCursor1_Click);
            // 
            // btnAddTraceMarker
            // 
            this.btnAddTraceMarker.Image = global::Perception.Sheets.STLVerification.Properties.Resources.DisplayMarkers_TraceMarker_wo_16x16;
            this.btnAddTraceMarker.Location = new System.Drawing.Point(46, 126);
            this.btnAddTraceMarker.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddTraceMarker.Name = "btnAddTraceMarker";
            this.btnAddTraceMarker.Size = new System.Drawing.Size(36, 36);
            this.btnAddTraceMarker.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnAddTraceMarker, "Add trace marker");
            this.btnAddTraceMarker.UseVisualStyleBackColor = true;
            this.btnAddTraceMarker.Click += new System.EventHandler(this.btnAddTraceMarker_Click);
            // 
            // btnAddTimeMarker
            // 
            this.btnAddTimeMarker.Image = global::Perception.Sheets.STLVerification.Properties.Resources.DisplayMarkers_TimeMarker_wo_16x16;
            this.btnAddTimeMarker.Location = new System.Drawing.Point(6, 126);
            this.btnAddTimeMarker.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddTimeMarker.Name = "btnAddTimeMarker";
            this.btnAddTimeMarker.Size = new System.Drawing.Size(36, 36);
            this.btnAddTimeMarker.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnAddTimeMarker, "Add time marker");
            this.btnAddTimeMarker.UseVisualStyleBackColor = true;
            this.btnAddTimeMarker.Click += new System.EventHandler(this.btnSetMarker_Click);
            // 
            // btnAddToHistory
            // 
            this.btnAddToHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddToHistory.Image = global::Perception.Sheets.STLVerification.Properties.Resources.Plus;
            this.btnAddToHistory.Location = new System.Drawing.Point(158, 97);
            this.btnAddToHistory.Name = "btnAddToHistory";
            this.btnAddToHistory.Size = new System.Drawing.Size(23, 23);
            this.btnAddToHistory.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnAddToHistory, "Add current value to history list");
            this.btnAddToHistory.UseVisualStyleBackColor = true;
            this.btnAddToHistory.Click += new System.EventHandler(this.btnAddToHistory_Click);
            // 
            // btnClearLastAddedMarker
            // 
            this.btnClearLastAddedMarker.Image = global::Perception.Sheets.STLVerification.Properties.Resources.DisplayMarkers_RemoveLast_16x16;
            this.btnClearLastAddedMarker.Location = new System.Drawing.Point(86, 126);
            this.btnClearLastAddedMarker.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearLastAddedMarker.Name = "btnClearLastAddedMarker";
            this.btnClearLastAddedMarker.Size = new System.Drawing.Size(36, 36);
            this.btnClearLastAddedMarker.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btnClearLastAddedMarker, "Remove last added marker");
            this.btnClearLastAddedMarker.UseVisualStyleBackColor = true;
            this.btnClearLastAddedMarker.Click += new System.EventHandler(this.btnClearLastAddedMarker_Click);
            // 
            // btnLessMore
            // 
            this.btnLessMore.Image = global::Perception.Sheets.STLVerification.Properties.Resources.more;
            this.btnLessMore.Location = new System.Drawing.Point(8, 207);
            this.btnLessMore.Name = "btnLessMore";
            this.btnLessMore.Size = new System.Drawing.Size(22, 14);
            this.btnLessMore.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnLessMore, "More");
            this.btnLessMore.UseVisualStyleBackColor = true;
            this.btnLessMore.Click += new System.EventHandler(this.btnLessMore_Click);
            // 
            // lblDisplay
            // 
            this.lblDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplay.AutoEllipsis = true;
            this.lblDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(101)))), ((int)(((byte)(149)))));
            this.lblDisplay.ForeColor = System.Drawing.Color.White;
            this.lblDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDisplay.Location = new System.Drawing.Point(5, 22);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(174, 18);
            this.lblDisplay.TabIndex = 0;
            this.lblDisplay.Text = "---";
            this.lblDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.lblDisplay, "Active display");
            // 
            // btnClearMarkers
            // 
            this.btnClearMarkers.Image = global::Perception.Sheets.STLVerification.Properties.Resources.DisplayMarkers_RemoveAll_16x16;
            this.btnClearMarkers.Location = new System.Drawing.Point(126, 126);
            this.btnClearMarkers.Margin = new System.Windows.Forms.Padding(2);
            this.btnClearMarkers.Name = "btnClearMarkers";
            this.btnClearMarkers.Size = new System.Drawing.Size(36, 36);
            this.btnClearMarkers.TabIndex = 9;
            this.toolTip1.SetToolTip(this.btnClearMarkers, "Remove all markers");
            this.btnClearMarkers.UseVisualStyleBackColor = true;
            this.btnClearMarkers.Click += new System.EventHandler(this.btnClearMarkers_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Image = global::Perception.Sheets.STLVerification.Properties.Resources.Refresh;
            this.btnRefresh.Location = new System.Drawing.Point(158, 67);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 23);
            this.btnRefresh.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnRefresh, "Refresh selection box");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cbxSelectedDataSource
            // 
            this.cbxSelectedDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSelectedDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSelectedDataSource.FormattingEnabled = true;
            this.cbxSelectedDataSource.Location = new System.Drawing.Point(6, 69);
            this.cbxSelectedDataSource.Name = "cbxSelectedDataSource";
            this.cbxSelectedDataSource.Size = new System.Drawing.Size(150, 21);
            this.cbxSelectedDataSource.TabIndex = 2;
            this.cbxSelectedDataSource.SelectedIndexChanged += new System.EventHandler(this.cbxSelectedDataSource_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select data source:";
            // 
            // dataPoolTextBox1
            // 
            this.dataPoolTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataPoolTextBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataPoolTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataPoolTextBox1.Location = new System.Drawing.Point(1, 1);
            this.dataPoolTextBox1.Name = "dataPoolTextBox1";
            this.dataPoolTextBox1.ReadOnly = true;
            this.dataPoolTextBox1.Size = new System.Drawing.Size(149, 22);
            this.dataPoolTextBox1.TabIndex = 4;
            this.dataPoolTextBox1.Enter += new System.EventHandler(this.dataPoolTextBox1_Enter);
            this.dataPoolTextBox1.Leave += new System.EventHandler(this.dataPoolTextBox1_Leave);
            // 
            // historyShower1
            // 
            this.historyShower1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.historyShower1.Location = new System.Drawing.Point(2, 225);
            this.historyShower1.Margin = new System.Windows.Forms.Padding(1);
            this.historyShower1.Name = "historyShower1";
            this.historyShower1.Size = new System.Drawing.Size(180, 218);
            this.historyShower1.TabIndex = 11;
            this.historyShower1.Enter += new System.EventHandler(this.historyShower1_Enter);
            this.historyShower1.Leave += new System.EventHandler(this.historyShower1_Leave);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemCopyValue,
            this.toolStripMenuItemCopyAllValue});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 92);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCopy.Text = "&Copy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // toolStripMenuItemCopyValue
            // 
            this.toolStripMenuItemCopyValue.Name = "toolStripMenuItemCopyValue";
            this.toolStripMenuItemCopyValue.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCopyValue.Text = "Copy &value";
            this.toolStripMenuItemCopyValue.Click += new System.EventHandler(this.toolStripMenuItemCopyValue_Click);
            // 
            // toolStripMenuItemCopyAllValue
            // 
            this.toolStripMenuItemCopyAllValue.Name = "toolStripMenuItemCopyAllValue";
            this.toolStripMenuItemCopyAllValue.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemCopyAllValue.Text = "Cop&y all";
            this.toolStripMenuItemCopyAllValue.Click += new System.EventHandler(this.toolStripMenuItemCopyAllValue_Click);
            // 
            // DataSourcesInspector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxDisplayLabels);
            this.Name = "DataSourcesInspector";
            this.Size = new System.Drawing.Size(185, 449);
            this.grpBoxDisplayLabels.ResumeLayout(false);
            this.grpBoxDisplayLabels.PerformLayout();
            this.pnlValue.ResumeLayout(false);
            this.pnlValue.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBoxDisplayLabels;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ComboBox cbxSelectedDataSource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClearMarkers;
        private System.Windows.Forms.Label lblDisplay;
        private DataPoolTextBox dataPoolTextBox1;
        private System.Windows.Forms.Button btnLessMore;
        private System.Windows.Forms.Button btnClearLastAddedMarker;
        private HistoryShower historyShower1;
        private System.Windows.Forms.Button btnAddToHistory;
        private System.Windows.Forms.Button btnAddTraceMarker;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnAddTimeMarker;
        private System.Windows.Forms.Button btnSetHorizontalCursor2;
        private System.Windows.Forms.Button btnSetHorizontalCursor1;
        private System.Windows.Forms.Button btnSetCursor2;
        private System.Windows.Forms.Button btnSetCursor1;
        private System.Windows.Forms.Panel pnlValue;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyValue;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyAllValue;
    }
}

using Perception.ZENLELIX.LogFile2Table.Properties;

namespace Perception.ZENLELIX.LogFile2Table
{
  partial class LogFileTableProperties
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.nupRows = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.nupColumns = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.miAddLogField = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.miAddRowBeforeSelectedCell = new System.Windows.Forms.ToolStripMenuItem();
      this.miAddRowAfterSelectedCell = new System.Windows.Forms.ToolStripMenuItem();
      this.miAddColumnBeforeSelectedCell = new System.Windows.Forms.ToolStripMenuItem();
      this.miAddColumnAfterSelectedCell = new System.Windows.Forms.ToolStripMenuItem();
      this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.miDeleteCurrentRow = new System.Windows.Forms.ToolStripMenuItem();
      this.miDeleteCurrentColumn = new System.Windows.Forms.ToolStripMenuItem();
      this.miClear = new System.Windows.Forms.ToolStripMenuItem();
      this.miClearCells = new System.Windows.Forms.ToolStripMenuItem();
      this.miClearCurrentRow = new System.Windows.Forms.ToolStripMenuItem();
      this.miClearCurrentColumn = new System.Windows.Forms.ToolStripMenuItem();
      this.miClearUserTable = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
      this.setColumnwidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.miCellAlignment = new System.Windows.Forms.ToolStripMenuItem();
      this.miCellAlignmentLeft = new System.Windows.Forms.ToolStripMenuItem();
      this.miCellAlignmentCenter = new System.Windows.Forms.ToolStripMenuItem();
      this.miCellAlignmentRight = new System.Windows.Forms.ToolStripMenuItem();
      this.miText = new System.Windows.Forms.ToolStripMenuItem();
      this.miTextBold = new System.Windows.Forms.ToolStripMenuItem();
      this.miTextItalic = new System.Windows.Forms.ToolStripMenuItem();
      this.miTextUnderline = new System.Windows.Forms.ToolStripMenuItem();
      this.miChooseFont = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.lblListBoxFields = new System.Windows.Forms.Label();
      this.listboxAvailableFields = new System.Windows.Forms.ListBox();
      this.btnDefaultSetup = new System.Windows.Forms.Button();
      this.btnSaveSetup = new System.Windows.Forms.Button();
      this.btnLoadSetup = new System.Windows.Forms.Button();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.nupRows)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nupColumns)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.contextMenuStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnOK.Location = new System.Drawing.Point(994, 611);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "OK";
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.CausesValidation = false;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnCancel.Location = new System.Drawing.Point(1075, 611);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "Cancel";
      // 
      // nupRows
      // 
      this.nupRows.Location = new System.Drawing.Point(286, 8);
      this.nupRows.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nupRows.Name = "nupRows";
      this.nupRows.Size = new System.Drawing.Size(53, 20);
      this.nupRows.TabIndex = 6;
      this.nupRows.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.nupRows.ValueChanged += new System.EventHandler(this.nupRows_ValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(196, 10);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(84, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Number of &rows:";
      // 
      // nupColumns
      // 
      this.nupColumns.Location = new System.Drawing.Point(120, 8);
      this.nupColumns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nupColumns.Name = "nupColumns";
      this.nupColumns.Size = new System.Drawing.Size(53, 20);
      this.nupColumns.TabIndex = 4;
      this.nupColumns.Value = new decimal(new int[] { 6, 0, 0, 0 });
      this.nupColumns.ValueChanged += new System.EventHandler(this.nupColumns_ValueChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(13, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(101, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Number of &columns:";
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowDrop = true;
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.ColumnHeadersVisible = false;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
      this.dataGridView1.ContextMenuStrip = this.contextMenuStrip;
      this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridView1.Location = new System.Drawing.Point(0, 35);
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.Size = new System.Drawing.Size(906, 556);
      this.dataGridView1.TabIndex = 2;
      this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
      this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CellMouseDown);
      this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
      this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragEnter);
      // 
      // Column1
      // 
      this.Column1.HeaderText = "1";
      this.Column1.Name = "Column1";
      // 
      // Column2
      // 
      this.Column2.HeaderText = "2";
      this.Column2.Name = "Column2";
      // 
      // Column3
      // 
      this.Column3.HeaderText = "3";
      this.Column3.Name = "Column3";
      // 
      // Column4
      // 
      this.Column4.HeaderText = "4";
      this.Column4.Name = "Column4";
      // 
      // Column5
      // 
      this.Column5.HeaderText = "5";
      this.Column5.Name = "Column5";
      // 
      // Column6
      // 
      this.Column6.HeaderText = "6";
      this.Column6.Name = "Column6";
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddLogField,
            this.toolStripMenuItem2,
            this.miAdd,
            this.miDelete,
            this.miClear,
            this.toolStripMenuItem4,
            this.setColumnwidthToolStripMenuItem,
            this.toolStripMenuItem1,
            this.miCellAlignment,
            this.miText,
            this.miChooseFont,
            this.toolStripMenuItem3});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Size = new System.Drawing.Size(181, 204);
      this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
      // 
      // miAddLogField
      // 
      this.miAddLogField.Name = "miAddLogField";
      this.miAddLogField.Size = new System.Drawing.Size(180, 22);
      this.miAddLogField.Text = "&Insert Log Field";
      this.miAddLogField.Click += new System.EventHandler(this.miAddLogField_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
      // 
      // miAdd
      // 
      this.miAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddRowBeforeSelectedCell,
            this.miAddRowAfterSelectedCell,
            this.miAddColumnBeforeSelectedCell,
            this.miAddColumnAfterSelectedCell});
      this.miAdd.Name = "miAdd";
      this.miAdd.Size = new System.Drawing.Size(180, 22);
      this.miAdd.Text = "&Add";
      // 
      // miAddRowBeforeSelectedCell
      // 
      this.miAddRowBeforeSelectedCell.Image = Resources.RowAbove16x16;
      this.miAddRowBeforeSelectedCell.Name = "miAddRowBeforeSelectedCell";
      this.miAddRowBeforeSelectedCell.Size = new System.Drawing.Size(182, 22);
      this.miAddRowBeforeSelectedCell.Text = "Row &Above";
      this.miAddRowBeforeSelectedCell.Click += new System.EventHandler(this.miAddRowBeforeSelectedCell_Click);
      // 
      // miAddRowAfterSelectedCell
      // 
      this.miAddRowAfterSelectedCell.Image = Resources.RowBelow16x16;
      this.miAddRowAfterSelectedCell.Name = "miAddRowAfterSelectedCell";
      this.miAddRowAfterSelectedCell.Size = new System.Drawing.Size(182, 22);
      this.miAddRowAfterSelectedCell.Text = "Row &Below";
      this.miAddRowAfterSelectedCell.Click += new System.EventHandler(this.miAddRowAfterSelectedCell_Click);
      // 
      // miAddColumnBeforeSelectedCell
      // 
      this.miAddColumnBeforeSelectedCell.Image = Resources.ColumnToTheLeft16x16;
      this.miAddColumnBeforeSelectedCell.Name = "miAddColumnBeforeSelectedCell";
      this.miAddColumnBeforeSelectedCell.Size = new System.Drawing.Size(182, 22);
      this.miAddColumnBeforeSelectedCell.Text = "Column to the &Left";
      this.miAddColumnBeforeSelectedCell.Click += new System.EventHandler(this.miAddColumnBeforeSelectedCell_Click);
      // 
      // miAddColumnAfterSelectedCell
      // 
      this.miAddColumnAfterSelectedCell.Image = Resources.ColumnToTheRigt16x16;
      this.miAddColumnAfterSelectedCell.Name = "miAddColumnAfterSelectedCell";
      this.miAddColumnAfterSelectedCell.Size = new System.Drawing.Size(182, 22);
      this.miAddColumnAfterSelectedCell.Text = "Column to the &Right";
      this.miAddColumnAfterSelectedCell.Click += new System.EventHandler(this.miAddColumnAfterSelectedCell_Click);
      // 
      // miDelete
      // 
      this.miDelete.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDeleteCurrentRow,
            this.miDeleteCurrentColumn});
      this.miDelete.Name = "miDelete";
      this.miDelete.Size = new System.Drawing.Size(180, 22);
      this.miDelete.Text = "&Delete";
      // 
      // miDeleteCurrentRow
      // 
      this.miDeleteCurrentRow.Image = Resources.DeleteRows16x16;
      this.miDeleteCurrentRow.Name = "miDeleteCurrentRow";
      this.miDeleteCurrentRow.Size = new System.Drawing.Size(130, 22);
      this.miDeleteCurrentRow.Text = "&Row(s)";
      this.miDeleteCurrentRow.Click += new System.EventHandler(this.miDeleteCurrentRow_Click);
      // 
      // miDeleteCurrentColumn
      // 
      this.miDeleteCurrentColumn.Image = Resources.DeleteColums16x16;
      this.miDeleteCurrentColumn.Name = "miDeleteCurrentColumn";
      this.miDeleteCurrentColumn.Size = new System.Drawing.Size(130, 22);
      this.miDeleteCurrentColumn.Text = "&Column(s)";
      this.miDeleteCurrentColumn.Click += new System.EventHandler(this.miDeleteCurrentColumn_Click);
      // 
      // miClear
      // 
      this.miClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miClearCells,
            this.miClearCurrentRow,
            this.miClearCurrentColumn,
            this.miClearUserTable});
      this.miClear.Name = "miClear";
      this.miClear.Size = new System.Drawing.Size(180, 22);
      this.miClear.Text = "&Clear";
      // 
      // miClearCells
      // 
      this.miClearCells.Image = Resources.UserTable_ClearCell_Icon16x16;
      this.miClearCells.Name = "miClearCells";
      this.miClearCells.Size = new System.Drawing.Size(130, 22);
      this.miClearCells.Text = "C&ell(s)";
      this.miClearCells.Click += new System.EventHandler(this.miClearCells_Click);
      // 
      // miClearCurrentRow
      // 
      this.miClearCurrentRow.Image = Resources.UserTable_ClearRow_Icon16x16;
      this.miClearCurrentRow.Name = "miClearCurrentRow";
      this.miClearCurrentRow.Size = new System.Drawing.Size(130, 22);
      this.miClearCurrentRow.Text = "&Row(s)";
      this.miClearCurrentRow.Click += new System.EventHandler(this.miClearCurrentRow_Click);
      // 
      // miClearCurrentColumn
      // 
      this.miClearCurrentColumn.Image = Resources.UserTable_ClearColumn_Icon16x16;
      this.miClearCurrentColumn.Name = "miClearCurrentColumn";
      this.miClearCurrentColumn.Size = new System.Drawing.Size(130, 22);
      this.miClearCurrentColumn.Text = "&Column(s)";
      this.miClearCurrentColumn.Click += new System.EventHandler(this.miClearCurrentColumn_Click);
      // 
      // miClearUserTable
      // 
      this.miClearUserTable.Image = Resources.UserTable_ClearAll_Icon16x16;
      this.miClearUserTable.Name = "miClearUserTable";
      this.miClearUserTable.Size = new System.Drawing.Size(130, 22);
      this.miClearUserTable.Text = "&Table";
      this.miClearUserTable.Click += new System.EventHandler(this.miClearUserTable_Click);
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Size = new System.Drawing.Size(177, 6);
      // 
      // setColumnwidthToolStripMenuItem
      // 
      this.setColumnwidthToolStripMenuItem.Name = "setColumnwidthToolStripMenuItem";
      this.setColumnwidthToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
      this.setColumnwidthToolStripMenuItem.Text = "Set Column &Width...";
      this.setColumnwidthToolStripMenuItem.Click += new System.EventHandler(this.setColumnwidthToolStripMenuItem_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
      // 
      // miCellAlignment
      // 
      this.miCellAlignment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCellAlignmentLeft,
            this.miCellAlignmentCenter,
            this.miCellAlignmentRight});
      this.miCellAlignment.Name = "miCellAlignment";
      this.miCellAlignment.Size = new System.Drawing.Size(180, 22);
      this.miCellAlignment.Text = "Cell Alig&nment";
      this.miCellAlignment.Visible = false;
      // 
      // miCellAlignmentLeft
      // 
      this.miCellAlignmentLeft.Image = Resources.LeftAlign16x16;
      this.miCellAlignmentLeft.Name = "miCellAlignmentLeft";
      this.miCellAlignmentLeft.Size = new System.Drawing.Size(109, 22);
      this.miCellAlignmentLeft.Text = "&Left";
      this.miCellAlignmentLeft.Click += new System.EventHandler(this.LeftAlign_Click);
      // 
      // miCellAlignmentCenter
      // 
      this.miCellAlignmentCenter.Image = Resources.CenterAlign16x16;
      this.miCellAlignmentCenter.Name = "miCellAlignmentCenter";
      this.miCellAlignmentCenter.Size = new System.Drawing.Size(109, 22);
      this.miCellAlignmentCenter.Text = "&Center";
      this.miCellAlignmentCenter.Click += new System.EventHandler(this.CenterAlign_Click);
      // 
      // miCellAlignmentRight
      // 
      this.miCellAlignmentRight.Image = Resources.RightAlign16x16;
      this.miCellAlignmentRight.Name = "miCellAlignmentRight";
      this.miCellAlignmentRight.Size = new System.Drawing.Size(109, 22);
      this.miCellAlignmentRight.Text = "&Right";
      this.miCellAlignmentRight.Click += new System.EventHandler(this.RightAlign_Click);
      // 
      // miText
      // 
      this.miText.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTextBold,
            this.miTextItalic,
            this.miTextUnderline});
      this.miText.Name = "miText";
      this.miText.Size = new System.Drawing.Size(180, 22);
      this.miText.Text = "Te&xt";
      // 
      // miTextBold
      // 
      this.miTextBold.Image = Resources.Bold16x16;
      this.miTextBold.Name = "miTextBold";
      this.miTextBold.Size = new System.Drawing.Size(125, 22);
      this.miTextBold.Text = "&Bold";
      this.miTextBold.Click += new System.EventHandler(this.Bold_Click);
      // 
      // miTextItalic
      // 
      this.miTextItalic.Image = Resources.Italic16x16;
      this.miTextItalic.Name = "miTextItalic";
      this.miTextItalic.Size = new System.Drawing.Size(125, 22);
      this.miTextItalic.Text = "&Italic";
      this.miTextItalic.Click += new System.EventHandler(this.Italic_Click);
      // 
      // miTextUnderline
      // 
      this.miTextUnderline.Image = Resources.Underline16x16;
      this.miTextUnderline.Name = "miTextUnderline";
      this.miTextUnderline.Size = new System.Drawing.Size(125, 22);
      this.miTextUnderline.Text = "&Underline";
      this.miTextUnderline.Click += new System.EventHandler(this.Underlined_Click);
      // 
      // miChooseFont
      // 
      this.miChooseFont.Name = "miChooseFont";
      this.miChooseFont.Size = new System.Drawing.Size(180, 22);
      this.miChooseFont.Text = "Choose &Font...";
      this.miChooseFont.Click += new System.EventHandler(this.miChooseFont_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(177, 6);
      // 
      // lblListBoxFields
      // 
      this.lblListBoxFields.AutoSize = true;
      this.lblListBoxFields.Location = new System.Drawing.Point(14, 10);
      this.lblListBoxFields.Name = "lblListBoxFields";
      this.lblListBoxFields.Size = new System.Drawing.Size(137, 13);
      this.lblListBoxFields.TabIndex = 1;
      this.lblListBoxFields.Text = "Available log-file data fields:";
      // 
      // listboxAvailableFields
      // 
      this.listboxAvailableFields.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listboxAvailableFields.FormattingEnabled = true;
      this.listboxAvailableFields.Location = new System.Drawing.Point(0, 35);
      this.listboxAvailableFields.Name = "listboxAvailableFields";
      this.listboxAvailableFields.Size = new System.Drawing.Size(228, 556);
      this.listboxAvailableFields.TabIndex = 0;
      this.listboxAvailableFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listboxAvailableFields_MouseDown);
      // 
      // btnDefaultSetup
      // 
      this.btnDefaultSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnDefaultSetup.Location = new System.Drawing.Point(12, 614);
      this.btnDefaultSetup.Name = "btnDefaultSetup";
      this.btnDefaultSetup.Size = new System.Drawing.Size(86, 23);
      this.btnDefaultSetup.TabIndex = 8;
      this.btnDefaultSetup.Text = "&Default setup";
      this.btnDefaultSetup.UseVisualStyleBackColor = true;
      this.btnDefaultSetup.Click += new System.EventHandler(this.btnDefaultSetup_Click);
      // 
      // btnSaveSetup
      // 
      this.btnSaveSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnSaveSetup.Location = new System.Drawing.Point(143, 614);
      this.btnSaveSetup.Name = "btnSaveSetup";
      this.btnSaveSetup.Size = new System.Drawing.Size(75, 23);
      this.btnSaveSetup.TabIndex = 9;
      this.btnSaveSetup.Text = "&Save ";
      this.btnSaveSetup.UseVisualStyleBackColor = true;
      this.btnSaveSetup.Click += new System.EventHandler(this.btnSaveSetup_Click);
      // 
      // btnLoadSetup
      // 
      this.btnLoadSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnLoadSetup.Location = new System.Drawing.Point(225, 614);
      this.btnLoadSetup.Name = "btnLoadSetup";
      this.btnLoadSetup.Size = new System.Drawing.Size(75, 23);
      this.btnLoadSetup.TabIndex = 10;
      this.btnLoadSetup.Text = "&Load";
      this.btnLoadSetup.UseVisualStyleBackColor = true;
      this.btnLoadSetup.Click += new System.EventHandler(this.btnLoadSetup_Click);
      // 
      // splitContainer1
      // 
      this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.splitContainer1.Location = new System.Drawing.Point(12, 14);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.listboxAvailableFields);
      this.splitContainer1.Panel1.Controls.Add(this.panel2);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
      this.splitContainer1.Panel2.Controls.Add(this.panel1);
      this.splitContainer1.Size = new System.Drawing.Size(1138, 591);
      this.splitContainer1.SplitterDistance = 228;
      this.splitContainer1.TabIndex = 11;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.lblListBoxFields);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(228, 35);
      this.panel2.TabIndex = 2;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.nupRows);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.nupColumns);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(906, 35);
      this.panel1.TabIndex = 7;
      // 
      // LogFileTableProperties
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(1162, 646);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.btnLoadSetup);
      this.Controls.Add(this.btnSaveSetup);
      this.Controls.Add(this.btnDefaultSetup);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LogFileTableProperties";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Table Layout";
      ((System.ComponentModel.ISupportInitialize)(this.nupRows)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nupColumns)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.contextMenuStrip.ResumeLayout(false);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblListBoxFields;
    private System.Windows.Forms.ListBox listboxAvailableFields;
    private System.Windows.Forms.NumericUpDown nupRows;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown nupColumns;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    private System.Windows.Forms.Button btnDefaultSetup;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem miAddLogField;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem miCellAlignment;
    private System.Windows.Forms.ToolStripMenuItem miCellAlignmentLeft;
    private System.Windows.Forms.ToolStripMenuItem miCellAlignmentCenter;
    private System.Windows.Forms.ToolStripMenuItem miCellAlignmentRight;
    private System.Windows.Forms.ToolStripMenuItem miText;
    private System.Windows.Forms.ToolStripMenuItem miTextBold;
    private System.Windows.Forms.ToolStripMenuItem miTextItalic;
    private System.Windows.Forms.ToolStripMenuItem miTextUnderline;
    private System.Windows.Forms.ToolStripMenuItem miChooseFont;
    private System.Windows.Forms.Button btnSaveSetup;
    private System.Windows.Forms.Button btnLoadSetup;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem miAdd;
    private System.Windows.Forms.ToolStripMenuItem miAddRowBeforeSelectedCell;
    private System.Windows.Forms.ToolStripMenuItem miAddRowAfterSelectedCell;
    private System.Windows.Forms.ToolStripMenuItem miAddColumnBeforeSelectedCell;
    private System.Windows.Forms.ToolStripMenuItem miAddColumnAfterSelectedCell;
    private System.Windows.Forms.ToolStripMenuItem miDelete;
    private System.Windows.Forms.ToolStripMenuItem miDeleteCurrentRow;
    private System.Windows.Forms.ToolStripMenuItem miDeleteCurrentColumn;
    private System.Windows.Forms.ToolStripMenuItem miClear;
    private System.Windows.Forms.ToolStripMenuItem miClearCells;
    private System.Windows.Forms.ToolStripMenuItem miClearCurrentRow;
    private System.Windows.Forms.ToolStripMenuItem miClearCurrentColumn;
    private System.Windows.Forms.ToolStripMenuItem miClearUserTable;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem setColumnwidthToolStripMenuItem;
  }
}

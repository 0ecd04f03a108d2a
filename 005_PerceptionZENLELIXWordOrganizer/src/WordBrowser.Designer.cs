using System.ComponentModel;
namespace Perception.ZENLELIX.WordOrganizer
{
    partial class WordBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
			  CleanUp();

			  if (disposing && (components != null)) {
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
			  components = new Container();
			  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordBrowser));
			  this.txtPath = new System.Windows.Forms.TextBox();
			  this.label1 = new System.Windows.Forms.Label();
			  this.listView1 = new System.Windows.Forms.ListView();
			  this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			  this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			  this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			  this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			  this.btnRefresh = new System.Windows.Forms.Button();
			  this.btnFolderBrowser = new System.Windows.Forms.Button();
			  this.btnFolderUp = new System.Windows.Forms.Button();
			  this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			  this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			  this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			  this.openInWordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			  this.openContainingFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			  this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			  this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			  this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			  this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			  this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			  this.chkShowAllFields = new System.Windows.Forms.CheckBox();
			  this.contextMenuStrip1.SuspendLayout();
			  this.SuspendLayout();
			  // 
			  // txtPath
			  // 
			  this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			  this.txtPath.Location = new System.Drawing.Point(98, 1);
			  this.txtPath.Name = "txtPath";
			  this.txtPath.Size = new System.Drawing.Size(459, 20);
			  this.txtPath.TabIndex = 1;
			  this.txtPath.Text = @"c:\";
			  // 
			  // label1
			  // 
			  this.label1.AutoSize = true;
			  this.label1.Location = new System.Drawing.Point(0, 4);
			  this.label1.Name = "label1";
			  this.label1.Size = new System.Drawing.Size(39, 13);
			  this.label1.TabIndex = 0;
			  this.label1.Text = "&Folder:";
			  // 
			  // listView1
			  // 
			  this.listView1.AllowColumnReorder = true;
			  this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			  this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			  this.listView1.FullRowSelect = true;
			  this.listView1.HideSelection = false;
			  this.listView1.Location = new System.Drawing.Point(0, 32);
			  this.listView1.Name = "listView1";
			  this.listView1.Size = new System.Drawing.Size(641, 236);
			  this.listView1.TabIndex = 5;
			  this.listView1.UseCompatibleStateImageBehavior = false;
			  this.listView1.View = System.Windows.Forms.View.Details;
			  this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			  this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
			  this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
			  this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			  this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			  this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			  this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
			  // 
			  // columnHeader1
			  // 
			  this.columnHeader1.Text = "Name";
			  this.columnHeader1.Width = 251;
			  // 
			  // columnHeader2
			  // 
			  this.columnHeader2.Text = "Creation Date";
			  this.columnHeader2.Width = 131;
			  // 
			  // folderBrowserDialog1
			  // 
			  this.folderBrowserDialog1.ShowNewFolderButton = false;
			  // 
			  // btnRefresh
			  // 
			  this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			  this.btnRefresh.Image = global::Perception.ZENLELIX.WordOrganizer.Properties.Resources.Refresh16x16;
			  this.btnRefresh.Location = new System.Drawing.Point(619, 0);
			  this.btnRefresh.Name = "btnRefresh";
			  this.btnRefresh.Size = new System.Drawing.Size(22, 22);
			  this.btnRefresh.TabIndex = 4;
			  this.toolTip1.SetToolTip(this.btnRefresh, "Refresh");
			  this.btnRefresh.UseVisualStyleBackColor = true;
			  this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			  // 
			  // btnFolderBrowser
			  // 
			  this.btnFolderBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			  this.btnFolderBrowser.Image = global::Perception.ZENLELIX.WordOrganizer.Properties.Resources.Open16x16;
			  this.btnFolderBrowser.Location = new System.Drawing.Point(563, 0);
			  this.btnFolderBrowser.Name = "btnFolderBrowser";
			  this.btnFolderBrowser.Size = new System.Drawing.Size(22, 22);
			  this.btnFolderBrowser.TabIndex = 2;
			  this.toolTip1.SetToolTip(this.btnFolderBrowser, "Open folder browser");
			  this.btnFolderBrowser.UseVisualStyleBackColor = true;
			  this.btnFolderBrowser.Click += new System.EventHandler(this.btnFolderBrowser_Click);
			  // 
			  // btnFolderUp
			  // 
			  this.btnFolderUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			  this.btnFolderUp.Image = global::Perception.ZENLELIX.WordOrganizer.Properties.Resources.Up16x16;
			  this.btnFolderUp.Location = new System.Drawing.Point(591, 0);
			  this.btnFolderUp.Name = "btnFolderUp";
			  this.btnFolderUp.Size = new System.Drawing.Size(22, 22);
			  this.btnFolderUp.TabIndex = 3;
			  this.toolTip1.SetToolTip(this.btnFolderUp, "One folder Up");
			  this.btnFolderUp.UseVisualStyleBackColor = true;
			  this.btnFolderUp.Click += new System.EventHandler(this.btnFolderUp_Click);
			  // 
			  // imageList1
			  // 
			  this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			  this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			  this.imageList1.Images.SetKeyName(0, "Folder16x16.png");
			  // 
			  // contextMenuStrip1
			  // 
			  this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previewToolStripMenuItem,
            this.openInWordToolStripMenuItem,
            this.openContainingFolderToolStripMenuItem,
            this.toolStripMenuItem1,
            this.selectToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.propertiesToolStripMenuItem});
			  this.contextMenuStrip1.Name = "contextMenuStrip1";
			  this.contextMenuStrip1.Size = new System.Drawing.Size(202, 148);
			  // 
			  // previewToolStripMenuItem
			  // 
			  this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
			  this.previewToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			  this.previewToolStripMenuItem.Text = "&Preview";
			  this.previewToolStripMenuItem.Click += new System.EventHandler(this.previewToolStripMenuItem_Click);
			  // 
			  // openInWordToolStripMenuItem
			  // 
			  this.openInWordToolStripMenuItem.Name = "openInWordToolStripMenuItem";
			  this.openInWordToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			  this.openInWordToolStripMenuItem.Text = "Open in &Word";
			  this.openInWordToolStripMenuItem.Click += new System.EventHandler(this.openInWordToolStripMenuItem_Click);
			  // 
			  // openContainingFolderToolStripMenuItem
			  // 
			  this.openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
			  this.openContainingFolderToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			  this.openContainingFolderToolStripMenuItem.Text = "&Open Containing Folder";
			  this.openContainingFolderToolStripMenuItem.Click += new System.EventHandler(this.openContainingFolderToolStripMenuItem_Click);
			  // 
			  // toolStripMenuItem1
			  // 
			  this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			  this.toolStripMenuItem1.Size = new System.Drawing.Size(198, 6);
			  // 
			  // selectToolStripMenuItem
			  // 
			  this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
			  this.selectToolStripMenuItem.ShortcutKeyDisplayString = "Right Arrow";
			  this.selectToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			  this.selectToolStripMenuItem.Text = "&Select ";
			  this.selectToolStripMenuItem.Click += new System.EventHandler(this.selectToolStripMenuItem_Click);
			  // 
			  // deleteToolStripMenuItem
			  // 
			  this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			  this.deleteToolStripMenuItem.ShortcutKeyDisplayString = "Del";
			  this.deleteToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			  this.deleteToolStripMenuItem.Text = "&Delete ";
			  this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			  // 
			  // toolStripMenuItem2
			  // 
			  this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			  this.toolStripMenuItem2.Size = new System.Drawing.Size(198, 6);
			  // 
			  // propertiesToolStripMenuItem
			  // 
			  this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			  this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
			  this.propertiesToolStripMenuItem.Text = "P&roperties";
			  this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			  // 
			  // chkShowAllFields
			  // 
			  this.chkShowAllFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			  this.chkShowAllFields.AutoSize = true;
			  this.chkShowAllFields.Location = new System.Drawing.Point(12, 274);
			  this.chkShowAllFields.Name = "chkShowAllFields";
			  this.chkShowAllFields.Size = new System.Drawing.Size(170, 17);
			  this.chkShowAllFields.TabIndex = 6;
			  this.chkShowAllFields.Text = "&Show extra properties columns";
			  this.chkShowAllFields.UseVisualStyleBackColor = true;
			  this.chkShowAllFields.CheckedChanged += new System.EventHandler(this.chkShowAllFields_CheckedChanged);
			  // 
			  // WordBrowser
			  // 
			  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			  this.Controls.Add(this.chkShowAllFields);
			  this.Controls.Add(this.btnFolderUp);
			  this.Controls.Add(this.btnRefresh);
			  this.Controls.Add(this.listView1);
			  this.Controls.Add(this.btnFolderBrowser);
			  this.Controls.Add(this.label1);
			  this.Controls.Add(this.txtPath);
			  this.Name = "WordBrowser";
			  this.Size = new System.Drawing.Size(644, 302);
			  this.Resize += new System.EventHandler(this.WordBrowser_Resize);
			  this.contextMenuStrip1.ResumeLayout(false);
			  this.ResumeLayout(false);
			  this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFolderBrowser;
        internal System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem previewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openInWordToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.Button btnFolderUp;
        private System.Windows.Forms.ToolStripMenuItem openContainingFolderToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkShowAllFields;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
    }
}

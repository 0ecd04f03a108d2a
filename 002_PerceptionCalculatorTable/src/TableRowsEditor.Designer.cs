namespace Perception.CalculatorTable
{
	partial class TableRowsEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataSourceExplorer = new Perception.NavigatorTrees.DataSourceExplorer();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.listBoxSelectedDatasources = new System.Windows.Forms.ListBox();
			this.lblSelected = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// DataSourceExplorer
			// 
			this.DataSourceExplorer.AllowDrop = true;
			this.DataSourceExplorer.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left ) ) );
			this.DataSourceExplorer.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.DataSourceExplorer.Location = new System.Drawing.Point( 6, 16 );
			this.DataSourceExplorer.Name = "DataSourceExplorer";
			this.DataSourceExplorer.PathSeparator = ".";
			this.DataSourceExplorer.Size = new System.Drawing.Size( 204, 343 );
			this.DataSourceExplorer.TabIndex = 1;
			this.DataSourceExplorer.SelectionChanged += new System.Windows.Forms.TreeViewEventHandler( this.DataSourceExplorer_SelectionChanged );
			// 
			// lblAvailable
			// 
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new System.Drawing.Point( 3, 0 );
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size( 163, 13 );
			this.lblAvailable.TabIndex = 0;
			this.lblAvailable.Text = "Available waveform datasources:";
			// 
			// btnDown
			// 
			this.btnDown.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnDown.Image = global::Perception.CalculatorTable.Properties.Resources.ButtonDown_24x24;
			this.btnDown.Location = new System.Drawing.Point( 561, 54 );
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size( 32, 32 );
			this.btnDown.TabIndex = 7;
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler( this.btnDown_Click );
			// 
			// btnUp
			// 
			this.btnUp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnUp.Image = global::Perception.CalculatorTable.Properties.Resources.DownUp_24x24;
			this.btnUp.Location = new System.Drawing.Point( 561, 16 );
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size( 32, 32 );
			this.btnUp.TabIndex = 6;
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler( this.btnUp_Click );
			// 
			// btnRemove
			// 
			this.btnRemove.Image = global::Perception.CalculatorTable.Properties.Resources.ButtonDelete_24x24;
			this.btnRemove.Location = new System.Drawing.Point( 216, 54 );
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size( 32, 32 );
			this.btnRemove.TabIndex = 3;
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler( this.btnRemove_Click );
			// 
			// btnAdd
			// 
			this.btnAdd.Image = global::Perception.CalculatorTable.Properties.Resources.ButtonRight_24x24;
			this.btnAdd.Location = new System.Drawing.Point( 216, 16 );
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size( 32, 32 );
			this.btnAdd.TabIndex = 2;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler( this.btnAdd_Click );
			// 
			// listBoxSelectedDatasources
			// 
			this.listBoxSelectedDatasources.AllowDrop = true;
			this.listBoxSelectedDatasources.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.listBoxSelectedDatasources.FormattingEnabled = true;
			this.listBoxSelectedDatasources.Location = new System.Drawing.Point( 254, 16 );
			this.listBoxSelectedDatasources.Name = "listBoxSelectedDatasources";
			this.listBoxSelectedDatasources.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxSelectedDatasources.Size = new System.Drawing.Size( 301, 342 );
			this.listBoxSelectedDatasources.TabIndex = 5;
			this.listBoxSelectedDatasources.DragEnter += new System.Windows.Forms.DragEventHandler( this.listBoxSelectedDatasources_DragEnter );
			this.listBoxSelectedDatasources.DragDrop += new System.Windows.Forms.DragEventHandler( this.listBoxSelectedDatasources_DragDrop );
			this.listBoxSelectedDatasources.SelectedIndexChanged += new System.EventHandler( this.listBoxSelectedDatasources_SelectedIndexChanged );
			// 
			// lblSelected
			// 
			this.lblSelected.AutoSize = true;
			this.lblSelected.Location = new System.Drawing.Point( 251, 0 );
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new System.Drawing.Size( 116, 13 );
			this.lblSelected.TabIndex = 4;
			this.lblSelected.Text = "Selected data sources:";
			// 
			// TableRowsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.btnDown );
			this.Controls.Add( this.btnUp );
			this.Controls.Add( this.btnRemove );
			this.Controls.Add( this.btnAdd );
			this.Controls.Add( this.listBoxSelectedDatasources );
			this.Controls.Add( this.lblSelected );
			this.Controls.Add( this.lblAvailable );
			this.Controls.Add( this.DataSourceExplorer );
			this.Name = "TableRowsEditor";
			this.Size = new System.Drawing.Size( 606, 368 );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private Perception.NavigatorTrees.DataSourceExplorer DataSourceExplorer;
        private System.Windows.Forms.Label lblAvailable;
        internal System.Windows.Forms.Button btnDown;
        internal System.Windows.Forms.Button btnUp;
        internal System.Windows.Forms.Button btnRemove;
        internal System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox listBoxSelectedDatasources;
        private System.Windows.Forms.Label lblSelected;
	}
}

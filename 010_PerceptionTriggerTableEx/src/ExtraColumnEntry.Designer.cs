namespace Perception.TriggerTableEx
{
	partial class ExtraColumnEntry
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtraColumnEntry));
			this.tblNumber = new System.Windows.Forms.Label();
			this.txtColumnTitle = new System.Windows.Forms.TextBox();
			this.dssColumnDataSource = new Perception.NavigatorTrees.DataSourceSelector();
			this.txtFormatString = new System.Windows.Forms.TextBox();
			this.btnFormatString = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tblNumber
			// 
			resources.ApplyResources(this.tblNumber, "tblNumber");
			this.tblNumber.Name = "tblNumber";
			// 
			// txtColumnTitle
			// 
			resources.ApplyResources(this.txtColumnTitle, "txtColumnTitle");
			this.txtColumnTitle.Name = "txtColumnTitle";
			// 
			// dssColumnDataSource
			// 
			resources.ApplyResources(this.dssColumnDataSource, "dssColumnDataSource");
			this.dssColumnDataSource.BlockSearchResultListOnNumericalInput = true;
			this.dssColumnDataSource.Name = "dssColumnDataSource";
			this.dssColumnDataSource.DataSourceTextChanged += new System.EventHandler(this.dssColumnDataSource_DataSourceTextChanged);
			// 
			// txtFormatString
			// 
			resources.ApplyResources(this.txtFormatString, "txtFormatString");
			this.txtFormatString.Name = "txtFormatString";
			// 
			// btnFormatString
			// 
			resources.ApplyResources(this.btnFormatString, "btnFormatString");
			this.btnFormatString.Name = "btnFormatString";
			this.btnFormatString.UseVisualStyleBackColor = true;
			this.btnFormatString.Click += new System.EventHandler(this.btnFormatString_Click);
			// 
			// ExtraColumnEntry
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnFormatString);
			this.Controls.Add(this.txtFormatString);
			this.Controls.Add(this.dssColumnDataSource);
			this.Controls.Add(this.txtColumnTitle);
			this.Controls.Add(this.tblNumber);
			this.Name = "ExtraColumnEntry";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label tblNumber;
		private System.Windows.Forms.TextBox txtColumnTitle;
		private Perception.NavigatorTrees.DataSourceSelector dssColumnDataSource;
		private System.Windows.Forms.TextBox txtFormatString;
		private System.Windows.Forms.Button btnFormatString;
	}
}

namespace Perception.TriggerTableEx
{
	partial class FormatEditDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatEditDialog));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dataSourceFormatSetup1 = new Perception.Controls.Setup_Controls.DataSourceFormatSetup();
			this.chkUnits = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// dataSourceFormatSetup1
			// 
			resources.ApplyResources(this.dataSourceFormatSetup1, "dataSourceFormatSetup1");
			this.dataSourceFormatSetup1.DataSource = "";
			this.dataSourceFormatSetup1.Name = "dataSourceFormatSetup1";
			this.dataSourceFormatSetup1.PlaceHolder = "{}";
			this.dataSourceFormatSetup1.ShowDatasourceProperties = false;
			this.dataSourceFormatSetup1.ShowExample = false;
			// 
			// chkUnits
			// 
			resources.ApplyResources(this.chkUnits, "chkUnits");
			this.chkUnits.Name = "chkUnits";
			this.chkUnits.UseVisualStyleBackColor = true;
			// 
			// FormatEditDialog
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.chkUnits);
			this.Controls.Add(this.dataSourceFormatSetup1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormatEditDialog";
			this.ShowIcon = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private Perception.Controls.Setup_Controls.DataSourceFormatSetup dataSourceFormatSetup1;
		private System.Windows.Forms.CheckBox chkUnits;
	}
}

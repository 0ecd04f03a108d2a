/*
 * Hosts a columns editor and a rows editor on two tabs and passes every call through to them. The
 * form keeps no settings of its own, so the manager changes only when UpdateGridManager is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.CalculatorTable
{
	/// <summary>
	/// OK/Cancel dialog for the whole calculator table: the columns, calculation interval and
	/// statistical peak-to-peak settings on one tab, the rows (pool channels) on the other.
	/// </summary>
	public class CalculatorTablePropertiesForm : Form
	{
		#region Members
		private TabControl			tabControl;
		private TabPage				tabColumns;
		private TabPage				tabRows;
		private TableColumnsEditor	tableColumnsEditor;
		private TableRowsEditor		tableRowsEditor;
		private FlowLayoutPanel		pnlButtons;
		private Button				btnOK;
		private Button				btnCancel;
		#endregion

		#region Construction
		public CalculatorTablePropertiesForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// The manager both editors show and update.
		/// </summary>
		public CalcGridManager GridManager
		{
			// Only the columns editor is read, which is enough because the setter always gives
			// both editors the same manager.
			get { return tableColumnsEditor.GridManager; }
			set
			{
				tableColumnsEditor.GridManager = value;
				tableRowsEditor.GridManager = value;
			}
		}

		/// <summary>
		/// True when either editor holds a change.
		/// </summary>
		public bool IsDirty
		{
			// A change in either editor makes the whole dialog dirty.
			get { return tableColumnsEditor.IsDirty || tableRowsEditor.IsDirty; }
		}
		#endregion

		/// <summary>
		/// Writes the columns, interval and rows into the grid manager.
		/// </summary>
		public void UpdateGridManager()
		{
			// The columns editor writes first, then the rows editor.
			tableColumnsEditor.UpdateGridManager();
			tableRowsEditor.UpdateGridManager();
		}

		#region Designer
		private void InitializeComponent()
		{
			this.tabControl = new TabControl();
			this.tabColumns = new TabPage();
			this.tabRows = new TabPage();
			this.tableColumnsEditor = new TableColumnsEditor();
			this.tableRowsEditor = new TableRowsEditor();
			this.pnlButtons = new FlowLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabColumns);
			this.tabControl.Controls.Add(this.tabRows);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Name = "tabControl";
			// 
			// tabColumns
			// 
			this.tabColumns.Controls.Add(this.tableColumnsEditor);
			this.tabColumns.Name = "tabColumns";
			this.tabColumns.Text = "Columns";
			this.tableColumnsEditor.Dock = DockStyle.Fill;
			this.tableColumnsEditor.Name = "tableColumnsEditor";
			// 
			// tabRows
			// 
			this.tabRows.Controls.Add(this.tableRowsEditor);
			this.tabRows.Name = "tabRows";
			this.tabRows.Text = "Rows";
			this.tableRowsEditor.Dock = DockStyle.Fill;
			this.tableRowsEditor.Name = "tableRowsEditor";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Controls.Add(this.btnOK);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			this.pnlButtons.Height = 36;
			this.pnlButtons.Name = "pnlButtons";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			// 
			// CalculatorTablePropertiesForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(630, 540);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "CalculatorTablePropertiesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Calculator Table Properties";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

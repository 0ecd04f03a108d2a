/*
 * Edits cell settings by copying. Setting GridCells loads the first cell's values into the
 * controls, and UpdateGridCell writes the controls back to every cell. No cell changes before that
 * call, because each colour sits in its button's BackColor and the font sits in m_Font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.CalculatorTable
{
	/// <summary>
	/// OK/Cancel dialog for the selected cells: number format, units, level checking with its
	/// limits, the normal and level colours and the font. It shows the first cell's settings and
	/// writes them to every cell.
	/// </summary>
	public class CalculatorCellPropertiesForm : Form
	{
		#region Members
		private CalcCell[]		m_GridCells;
		/// <summary>
		/// Stays null until GridCells receives a cell or a font is picked; while it is null,
		/// UpdateGridCell leaves each cell's font alone. When set, the same Font object goes to
		/// every cell.
		/// </summary>
		private Font			m_Font;

		private TableLayoutPanel	tlpMain;
		private TextBox			txtFormat;
		private CheckBox		chkShowUnits;
		private CheckBox		chkLevelChecking;
		private TextBox			txtHighLevel;
		private TextBox			txtLowLevel;
		private Button			btnFontColorNormal;
		private Button			btnBackgroundColorNormal;
		private Button			btnLevelFontColorNormal;
		private Button			btnLevelFontColorHigh;
		private Button			btnLevelFontColorLow;
		private Button			btnLevelBackgroundColorNormal;
		private Button			btnLevelBackgroundColorHigh;
		private Button			btnLevelBackgroundColorLow;
		private Button			btnFont;
		private FlowLayoutPanel	pnlButtons;
		private Button			btnOK;
		private Button			btnCancel;
		#endregion

		#region Construction
		public CalculatorCellPropertiesForm()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// The cells to edit; the controls show the settings of the first one.
		/// </summary>
		public CalcCell[] GridCells
		{
			get { return m_GridCells; }
			set
			{
				m_GridCells = value;
				// A null or empty array is still stored, but the controls keep whatever they
				// showed before.
				if ((m_GridCells == null) || (m_GridCells.Length < 1))
					return;

				CalcCell cell = m_GridCells[0];
				txtFormat.Text = cell.Format;
				chkShowUnits.Checked = cell.ShowUnits;
				chkLevelChecking.Checked = cell.LevelChecking;
				txtHighLevel.Text = cell.HighLevel.ToString();
				txtLowLevel.Text = cell.LowLevel.ToString();
				btnFontColorNormal.BackColor = cell.FontColorNormal;
				btnBackgroundColorNormal.BackColor = cell.BackgroundColorNormal;
				btnLevelFontColorNormal.BackColor = cell.LevelFontColorNormal;
				btnLevelFontColorHigh.BackColor = cell.LevelFontColorHigh;
				btnLevelFontColorLow.BackColor = cell.LevelFontColorLow;
				btnLevelBackgroundColorNormal.BackColor = cell.LevelBackgroundColorNormal;
				btnLevelBackgroundColorHigh.BackColor = cell.LevelBackgroundColorHigh;
				btnLevelBackgroundColorLow.BackColor = cell.LevelBackgroundColorLow;
				m_Font = cell.Font;
				btnFont.Text = m_Font.Name + ", " + m_Font.SizeInPoints.ToString() + " pt";
			}
		}

		/// <summary>
		/// Writes the dialog's settings to every cell. A limit that does not parse keeps each
		/// cell's own value; level checking is set last so the level colours follow the new limits.
		/// </summary>
		public void UpdateGridCell()
		{
			if (m_GridCells == null)
				return;

			// Each limit is parsed once, before the loop, so every cell gets the same value; when
			// a parse fails, its out value is not used.
			double dHigh, dLow;
			bool bHigh = double.TryParse(txtHighLevel.Text, out dHigh);
			bool bLow = double.TryParse(txtLowLevel.Text, out dLow);
			foreach (CalcCell cell in m_GridCells)
			{
				if (cell == null)
					continue;
				cell.Format = txtFormat.Text;
				cell.ShowUnits = chkShowUnits.Checked;
				cell.FontColorNormal = btnFontColorNormal.BackColor;
				cell.BackgroundColorNormal = btnBackgroundColorNormal.BackColor;
				cell.LevelFontColorNormal = btnLevelFontColorNormal.BackColor;
				cell.LevelFontColorHigh = btnLevelFontColorHigh.BackColor;
				cell.LevelFontColorLow = btnLevelFontColorLow.BackColor;
				cell.LevelBackgroundColorNormal = btnLevelBackgroundColorNormal.BackColor;
				cell.LevelBackgroundColorHigh = btnLevelBackgroundColorHigh.BackColor;
				cell.LevelBackgroundColorLow = btnLevelBackgroundColorLow.BackColor;
				if (m_Font != null)
					cell.Font = m_Font;
				if (bHigh)
					cell.HighLevel = dHigh;
				if (bLow)
					cell.LowLevel = dLow;
				cell.LevelChecking = chkLevelChecking.Checked;
			}
		}

		#region Event handlers
		/// <summary>
		/// Shared by every colour button. The dialog opens on the button's BackColor, and on OK it
		/// writes the pick back there, which is where UpdateGridCell reads it; Cancel leaves the
		/// colour as it was.
		/// </summary>
		private void ColorButton_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = button.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					button.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// On OK the new font replaces m_Font, and the caption is rebuilt the same way as in the
		/// GridCells setter.
		/// </summary>
		private void btnFont_Click(object sender, EventArgs e)
		{
			using (FontDialog dlg = new FontDialog())
			{
				if (m_Font != null)
					dlg.Font = m_Font;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					m_Font = dlg.Font;
					btnFont.Text = m_Font.Name + ", " + m_Font.SizeInPoints.ToString() + " pt";
				}
			}
		}
		#endregion

		#region Designer
		/// <summary>
		/// The returned button must be stored in its field, because the GridCells setter and
		/// UpdateGridCell reach each colour only through that field.
		/// </summary>
		private Button AddColorRow(string strLabel, string strName)
		{
			Button button = new Button();
			button.Name = strName;
			button.FlatStyle = FlatStyle.Flat;
			button.Size = new Size(60, 20);
			button.Click += new EventHandler(ColorButton_Click);
			AddRow(strLabel, button);
			return button;
		}

		/// <summary>
		/// With two columns the layout panel fills cells in the order controls are added, so each
		/// call makes one row: the label on the left and the control on the right.
		/// </summary>
		private void AddRow(string strLabel, Control control)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Anchor = AnchorStyles.Left;
			label.Text = strLabel;
			tlpMain.Controls.Add(label);
			tlpMain.Controls.Add(control);
		}

		/// <summary>
		/// Rows appear in the order of the AddRow and AddColorRow calls below, so moving a call
		/// moves its row.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpMain = new TableLayoutPanel();
			this.txtFormat = new TextBox();
			this.chkShowUnits = new CheckBox();
			this.chkLevelChecking = new CheckBox();
			this.txtHighLevel = new TextBox();
			this.txtLowLevel = new TextBox();
			this.btnFont = new Button();
			this.pnlButtons = new FlowLayoutPanel();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.AutoSize = true;
			this.tlpMain.ColumnCount = 2;
			this.tlpMain.Dock = DockStyle.Top;
			this.tlpMain.Padding = new Padding(8);
			this.tlpMain.Name = "tlpMain";
			this.txtFormat.Name = "txtFormat";
			this.txtFormat.Width = 120;
			AddRow("Format:", this.txtFormat);
			this.chkShowUnits.Name = "chkShowUnits";
			this.chkShowUnits.Text = "Show units";
			AddRow("", this.chkShowUnits);
			this.btnFontColorNormal = AddColorRow("Font colour:", "btnFontColorNormal");
			this.btnBackgroundColorNormal = AddColorRow("Background colour:", "btnBackgroundColorNormal");
			this.btnFont.Name = "btnFont";
			this.btnFont.AutoSize = true;
			this.btnFont.Click += new EventHandler(btnFont_Click);
			AddRow("Font:", this.btnFont);
			this.chkLevelChecking.Name = "chkLevelChecking";
			this.chkLevelChecking.Text = "Level checking";
			this.chkLevelChecking.AutoSize = true;
			AddRow("", this.chkLevelChecking);
			this.txtHighLevel.Name = "txtHighLevel";
			this.txtHighLevel.Width = 120;
			AddRow("High level:", this.txtHighLevel);
			this.txtLowLevel.Name = "txtLowLevel";
			this.txtLowLevel.Width = 120;
			AddRow("Low level:", this.txtLowLevel);
			this.btnLevelFontColorNormal = AddColorRow("Normal font colour:", "btnLevelFontColorNormal");
			this.btnLevelBackgroundColorNormal = AddColorRow("Normal background colour:", "btnLevelBackgroundColorNormal");
			this.btnLevelFontColorHigh = AddColorRow("High font colour:", "btnLevelFontColorHigh");
			this.btnLevelBackgroundColorHigh = AddColorRow("High background colour:", "btnLevelBackgroundColorHigh");
			this.btnLevelFontColorLow = AddColorRow("Low font colour:", "btnLevelFontColorLow");
			this.btnLevelBackgroundColorLow = AddColorRow("Low background colour:", "btnLevelBackgroundColorLow");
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
			// CalculatorCellPropertiesForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(340, 430);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.pnlButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "CalculatorCellPropertiesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cell Properties";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

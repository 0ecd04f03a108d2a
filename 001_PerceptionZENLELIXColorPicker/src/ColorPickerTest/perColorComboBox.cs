/*
 * A check box drawn as a button that shows a swatch of the selected color beside a drop-down
 * arrow, and opens a picker form below itself when clicked. One picker form is created in the
 * constructor and reused on every click. A color picked there is stored, re-raised through this
 * control's ColorSelected event, and the button is unchecked and repainted; the picker's
 * Deactivate event also unchecks it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Perception.ZENLELIX.ColorPicker;

namespace ColorPickerTest
{
	/// <summary>
	/// Summary description for perColorComboBox.
	/// </summary>
	public class perColorComboBox : CheckBox
	{
		private Color m_SelectedColor = Color.Black;
		private perColorPickerForm m_ColorPicker;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public perColorComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.SuspendLayout();

			// Default size; with these numbers the swatch is 51 by 12 pixels at (5,5) and the
			// arrow strip spans x 57 to 75.
			this.ClientSize = new System.Drawing.Size(75, 23);
			this.Appearance = System.Windows.Forms.Appearance.Button;
			this.AutoSize = false;
			this.Paint += new PaintEventHandler(this.ColorCombo_Paint);
			this.Click += new EventHandler(this.ColorCombo_Click);
			
			m_ColorPicker = new perColorPickerForm();
			m_ColorPicker.ColorSelected += new ColorSelectedEventHandler(OnColorSelected);
			m_ColorPicker.Deactivate += new EventHandler(m_ColorPicker_Deactivate);
			this.ResumeLayout(false);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			this.AutoSize = false;
		}

		public override string Text
		{
			get
			{
				// Always empty, so no caption is drawn over the swatch.
				return "";
			}
		}

		private void m_ColorPicker_Deactivate(object sender, EventArgs e)
		{
			Checked = false;
		}

		private void ColorCombo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draw the dropdown button with arrow
			Rectangle rect = new Rectangle(this.ClientRectangle.Right - 18, this.ClientRectangle.Top, 18, this.ClientRectangle.Height);
			DrawArrow(e.Graphics, rect);

			// Draw sample with selected color
			rect = new Rectangle(this.ClientRectangle.Left + 5, this.ClientRectangle.Top + 5, this.ClientRectangle.Width - (18 + 5 + 1), this.ClientRectangle.Height - 11);
			// The swatch leaves 18 pixels for the arrow, 5 of inset and 1 of gap on the right, and
			// 5 pixels top and 6 bottom.
			DrawColor(e.Graphics, rect, m_SelectedColor);
		}

		private void DrawArrow(Graphics dc, Rectangle rect)
		{
			Point[] points = new Point[3];
			// Triangle 8 pixels wide and 4 tall, centred in rect; for rect x 57 to 75 and y 0 to
			// 23 the points are (62,9), (70,9) and (66,13).
			int middleX = rect.Left + (rect.Right - rect.Left) / 2;
			int middleY = rect.Top + (rect.Bottom - rect.Top) / 2;
			points[0].X = middleX - 4;
			points[0].Y = middleY - 2;
			points[1].X = middleX + 4;
			points[1].Y = middleY - 2;
			points[2].X = middleX;
			points[2].Y = middleY + 2;
			SolidBrush br = new SolidBrush(Color.FromArgb(this.Enabled ? 255 : 100, Color.Black));
			dc.FillPolygon(br, points);
		}

		private void DrawColor(Graphics dc, Rectangle rect, Color color)
		{
			// FromArgb keeps the color's RGB and replaces only its alpha, with 100 when disabled
			// so the swatch looks dimmed.
			SolidBrush br = new SolidBrush(Color.FromArgb(this.Enabled ? 255 : 100, color));
			dc.FillRectangle(br, rect);
			Pen pen = new Pen(Color.Black);
			dc.DrawRectangle(pen, rect);
		}

		private void OnColorSelected(object sender, ColorSelectedEventArgs e)
		{
			// Stored first so handlers reading SelectedColor see the new value; the event is
			// forwarded with the picker as sender.
			m_SelectedColor = e.ColorSelected;
			if(ColorSelected != null)
				ColorSelected(sender, e);
			Checked = false;
			this.Invalidate();
		}

		private void ColorCombo_Click(object sender, System.EventArgs e)
		{
			// Seeds the picker with the current color, then places it under the control's
			// lower-left corner; Bounds is in the parent's coordinates, so the parent converts it
			// to screen coordinates.
			m_ColorPicker.Color = m_SelectedColor;
			Rectangle rect = this.Bounds;
			rect = this.Parent.RectangleToScreen(rect);
			Point loc = new Point(rect.Left, rect.Bottom);
			m_ColorPicker.Location = loc;

			if (!m_ColorPicker.Visible)
			{
				m_ColorPicker.Show();
			}
		}

		[Category("Behavior")]
		[Description("Event fired when user selects a color")]
		public event ColorSelectedEventHandler ColorSelected;
		
		public Color SelectedColor
		{
			get
			{
				return m_SelectedColor;
			}
			set
			{
				// Setting the color from code repaints but does not raise ColorSelected.
				m_SelectedColor = value;
				this.Invalidate();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}

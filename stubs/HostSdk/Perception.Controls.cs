// Stand-in for the host's SDK: shared controls (Perception.Controls). Plain: a component's side
// title bar, the editor of a "{source!Value,format}" placeholder (a text box) and its dialog, and
// a font selector.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Controls.Extended_Controls
{
    /// <summary>The bar at a component's side showing its name (the control's Name) upright.</summary>
    public class TitleBarPanel : Panel
    {
        public bool ShowControlName { get; set; } = true;
        public bool ControlLocked { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowControlName || string.IsNullOrEmpty(Name)) return;
            e.Graphics.TranslateTransform(0, Height);
            e.Graphics.RotateTransform(-90);
            TextRenderer.DrawText(e.Graphics, Name, Font, new Point(4, 4), SystemColors.ActiveCaptionText);
        }
    }

    /// <summary>A label with a one-pixel border in BorderColor.</summary>
    public class BorderedLabel : Label
    {
        public Color BorderColor { get; set; } = Color.Black;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(BorderColor)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>A panel that paints double-buffered.</summary>
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel() { DoubleBuffered = true; }
    }
}

namespace Perception.Controls.Setup_Controls
{
    /// <summary>A label, the selected font's name and a button opening the font dialog.</summary>
    public class FontSelector : UserControl
    {
        private readonly Label m_Label = new Label { AutoSize = true, Location = new Point(0, 6) };
        private readonly Label m_FontName = new Label { AutoEllipsis = true, Location = new Point(40, 6) };
        private readonly Button m_Button = new Button { Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private Font m_Font = Control.DefaultFont;

        public event EventHandler OnFontSelected;

        public FontSelector()
        {
            Size = new Size(300, 28);
            m_Button.Bounds = new Rectangle(Width - 80, 2, 78, 23);
            m_FontName.Size = new Size(m_Button.Left - m_FontName.Left - 4, 16);
            m_FontName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_Button.Click += (s, e) => SelectFont();
            Controls.AddRange(new Control[] { m_Label, m_FontName, m_Button });
            ShowFont();
        }

        public string FontLabel { get { return m_Label.Text; } set { m_Label.Text = value; } }

        public int LblFontLeftPosition
        {
            get { return m_FontName.Left; }
            set { m_FontName.Width += m_FontName.Left - value; m_FontName.Left = value; }
        }

        public string SelectedButtonText { get { return m_Button.Text; } set { m_Button.Text = value; } }

        public Font SelectedFont
        {
            get { return m_Font; }
            set { m_Font = value ?? Control.DefaultFont; ShowFont(); }
        }

        private void ShowFont()
        {
            m_FontName.Text = m_Font.Name + ", " + m_Font.SizeInPoints + " pt" + (m_Font.Style != FontStyle.Regular ? ", " + m_Font.Style : "");
        }

        private void SelectFont()
        {
            using (FontDialog dlg = new FontDialog { Font = m_Font })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                SelectedFont = dlg.Font;
                OnFontSelected?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Edits a placeholder such as "{Channel!Value,#.###k}" as plain text.</summary>
    public class DataSourceFormatSetup : UserControl
    {
        private readonly TextBox m_Text = new TextBox { Dock = DockStyle.Top };

        public DataSourceFormatSetup()
        {
            Controls.Add(m_Text);
        }

        public string DataSource { get; set; } = "";
        public bool ShowDatasourceProperties { get; set; }
        public bool ShowExample { get; set; }

        public string PlaceHolder
        {
            get { return m_Text.Text; }
            set { m_Text.Text = value ?? ""; }
        }
    }

    /// <summary>A dialog around a <see cref="DataSourceFormatSetup"/>.</summary>
    public class DataSourceSetupForm : Form
    {
        public DataSourceSetupForm()
        {
            Setup = new DataSourceFormatSetup { Bounds = new Rectangle(8, 28, 320, 24) };
            Label label = new Label { Text = "Placeholder {source!Value[,format][!Units]}:", Location = new Point(8, 8), AutoSize = true };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(172, 60) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(253, 60) };
            Controls.AddRange(new Control[] { label, Setup, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(336, 92);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public DataSourceFormatSetup Setup { get; }
    }
}

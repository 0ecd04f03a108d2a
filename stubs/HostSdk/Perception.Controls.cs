// Stand-in for the host's SDK: shared controls (Perception.Controls). Plain: a component's side
// title bar, and the editor of a "{source!Value,format}" placeholder (a text box).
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

    /// <summary>A panel that paints double-buffered.</summary>
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel() { DoubleBuffered = true; }
    }
}

namespace Perception.Controls.Setup_Controls
{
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
}

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Panel painted with a gradient from PageStartColor to PageEndColor in GradientStyle, framed by
    /// a border in GradientBorderStyle (BorderColor for the flat styles).
    /// </summary>
    public class MenuGradientPanel : Panel
    {
        private Color m_PageStartColor = Color.White;
        private Color m_PageEndColor = Color.Gray;
        private Color m_BorderColor = Color.Black;
        private eGradientPanelStyle m_GradientStyle = eGradientPanelStyle.Vertical;
        private GradientBorderStyle m_GradientBorderStyle = GradientBorderStyle.Solid;

        public MenuGradientPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }

        public Color PageStartColor { get { return m_PageStartColor; } set { m_PageStartColor = value; Invalidate(); } }

        public Color PageEndColor { get { return m_PageEndColor; } set { m_PageEndColor = value; Invalidate(); } }

        public Color BorderColor { get { return m_BorderColor; } set { m_BorderColor = value; Invalidate(); } }

        public eGradientPanelStyle GradientStyle { get { return m_GradientStyle; } set { m_GradientStyle = value; Invalidate(); } }

        public GradientBorderStyle GradientBorderStyle { get { return m_GradientBorderStyle; } set { m_GradientBorderStyle = value; Invalidate(); } }

        /// <summary>Set by the owner when its sheet is read-only; the look does not change.</summary>
        public bool ReadOnly { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rc = ClientRectangle;
            if (rc.Width < 1 || rc.Height < 1)
                return;

            if (m_GradientStyle == eGradientPanelStyle.Eliptical)
            {
                // The start colour sits in the middle of an ellipse round the panel, the end colour
                // at its rim and in the corners outside it.
                using (var path = new GraphicsPath())
                {
                    path.AddEllipse(rc.X - rc.Width / 4, rc.Y - rc.Height / 4, rc.Width * 3 / 2, rc.Height * 3 / 2);
                    using (var back = new SolidBrush(m_PageEndColor))
                        e.Graphics.FillRectangle(back, rc);
                    using (var brush = new PathGradientBrush(path) { CenterColor = m_PageStartColor, SurroundColors = new[] { m_PageEndColor } })
                        e.Graphics.FillRectangle(brush, rc);
                }
            }
            else
            {
                LinearGradientMode mode = m_GradientStyle == eGradientPanelStyle.Horizontal ? LinearGradientMode.Horizontal
                    : m_GradientStyle == eGradientPanelStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal
                    : m_GradientStyle == eGradientPanelStyle.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal
                    : LinearGradientMode.Vertical;
                using (var brush = new LinearGradientBrush(rc, m_PageStartColor, m_PageEndColor, mode))
                    e.Graphics.FillRectangle(brush, rc);
            }

            if (BackgroundImage != null)
                e.Graphics.DrawImage(BackgroundImage, rc);

            // Values from 100 on are the flat button border styles, the others Border3DStyle values.
            if ((int)m_GradientBorderStyle >= 100)
                ControlPaint.DrawBorder(e.Graphics, rc, m_BorderColor, (ButtonBorderStyle)((int)m_GradientBorderStyle - 100));
            else
                ControlPaint.DrawBorder3D(e.Graphics, rc, (Border3DStyle)m_GradientBorderStyle);
        }
    }
}

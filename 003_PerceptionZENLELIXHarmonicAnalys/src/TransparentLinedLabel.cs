using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Transparent label underlined along its bottom edge by a line in LineColor with a shadow line
    /// in LineShadowColor below it.
    /// </summary>
    public class TransparentLinedLabel : Perception.ZENLELIX.WordOrganizer.TransparentLabel
    {
        private Color m_LineColor = Color.Black;
        private Color m_LineShadowColor = Color.White;

        public Color LineColor { get { return m_LineColor; } set { m_LineColor = value; Invalidate(); } }

        public Color LineShadowColor { get { return m_LineShadowColor; } set { m_LineShadowColor = value; Invalidate(); } }

        /// <summary>
        /// Paints what the parent shows under the label, so it stays see-through also where the
        /// window system does not compose transparent windows (Mono).
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent == null)
                return;
            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            InvokePaintBackground(Parent, new PaintEventArgs(e.Graphics, new Rectangle(Location, Size)));
            e.Graphics.Restore(state);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var line = new Pen(m_LineColor))
                e.Graphics.DrawLine(line, 0, Height - 2, Width - 1, Height - 2);
            using (var shadow = new Pen(m_LineShadowColor))
                e.Graphics.DrawLine(shadow, 0, Height - 1, Width - 1, Height - 1);
        }
    }
}

/*
 * A Label that lets its parent's drawing show through: it sets the transparent extended window
 * style, skips painting its own background, and turns off optimized double buffering.
 */
using System.Windows.Forms;

namespace Perception.ZENLELIX.WordOrganizer
{
    public class TransparentLabel : Label
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x20; /*WS_EX_TRANSPARENT*/
                return createParams;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Do Nothing for avoinding Flickering
        }

        protected void InvalidateEx()
        {
            if (Parent == null)
                return;
            var rc = new System.Drawing.Rectangle(Location, Size);
            // Repaints the parent's area under the label, including child controls, since the
            // label draws no background of its own.
            Parent.Invalidate(rc, true);
        }

        public TransparentLabel() : base()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
        }
    }
}

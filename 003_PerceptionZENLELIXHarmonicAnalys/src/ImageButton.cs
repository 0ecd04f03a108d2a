/*
 * Swaps the button's background image as the mouse enters, leaves, presses and releases and as the
 * button is enabled or disabled. It also paints a state-dependent overlay image centred in the
 * padded area on top of the normal drawing. The mouse overrides update two flags and call
 * UpdateButtonImage, which picks the background, and OnPaint reads the same flags to pick the
 * overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Button showing a button image for its state (normal, hot, pressed, disabled) as background and
    /// an overlay image for its state centred in the area left by ImagePadding; the text is drawn
    /// as usual.
    /// </summary>
    public class ImageButton : Button
    {
        private bool m_bHot;
        private bool m_bPressed;

        public Image NormalButtonImage { get; set; }
        public Image HotButtonImage { get; set; }
        public Image PressedButtonImage { get; set; }
        public Image DisabledButtonImage { get; set; }

        public Image NormalOverlayImage { get { return m_NormalOverlayImage; } set { m_NormalOverlayImage = value; Invalidate(); } }
        private Image m_NormalOverlayImage;

        public Image PressedOverlayImage { get; set; }

        public Image DisabledOverlayImage { get; set; }

        /// <summary>Space kept free round the overlay image (e.g. at the bottom for the text).</summary>
        public Padding ImagePadding { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bHot = true;
            UpdateButtonImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bHot = false;
            // Leaving also ends a press, so dragging off the button drops back to the normal
            // image.
            m_bPressed = false;
            UpdateButtonImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only the left button counts as a press; any other button clears the pressed state.
            m_bPressed = mevent.Button == MouseButtons.Left;
            UpdateButtonImage();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            m_bPressed = false;
            UpdateButtonImage();
            base.OnMouseUp(mevent);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            UpdateButtonImage();
            base.OnEnabledChanged(e);
        }

        private void UpdateButtonImage()
        {
            // Disabled wins over pressed, pressed over hot, and hot over normal.
            Image image = !Enabled ? DisabledButtonImage : m_bPressed ? PressedButtonImage : m_bHot ? HotButtonImage : NormalButtonImage;
            // A missing image for the state leaves the previous background in place.
            if (image != null)
                BackgroundImage = image;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // There is no hot overlay: a hovered, enabled, unpressed button shows the normal
            // overlay.
            Image overlay = !Enabled ? DisabledOverlayImage : m_bPressed ? PressedOverlayImage : NormalOverlayImage;
            if (overlay == null)
                return;
            Rectangle area = new Rectangle(ImagePadding.Left, ImagePadding.Top,
                Width - ImagePadding.Horizontal, Height - ImagePadding.Vertical);
            // With Width 100 and left and right padding 10, the area is 80 wide from x 10, so a
            // 32-wide overlay is drawn at x 10 + 24 = 34.
            pevent.Graphics.DrawImage(overlay, area.X + (area.Width - overlay.Width) / 2, area.Y + (area.Height - overlay.Height) / 2, overlay.Width, overlay.Height);
        }
    }
}

/*
 * Lays out an info page from three docked controls and exposes their image, title and text as
 * properties.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Wizard page content with an image at the left and a title above a text at the right.
    /// </summary>
    public class InfoPage : UserControl
    {
        private readonly PictureBox m_Image = new PictureBox { Dock = DockStyle.Left, Width = 164 };
        private readonly Label m_Title = new Label { Dock = DockStyle.Top, Height = 48, Font = new Font("Arial", 14F, FontStyle.Bold), Padding = new Padding(12, 12, 0, 0) };
        private readonly Label m_Text = new Label { Dock = DockStyle.Fill, Padding = new Padding(12, 8, 12, 0) };

        public InfoPage()
        {
            // Docking runs from the last added control back to the first, so the image takes the
            // full-height left strip, the title the top of what remains and the text fills the
            // rest; changing the add order changes the layout.
            Controls.Add(m_Text);
            Controls.Add(m_Title);
            Controls.Add(m_Image);
        }

        public Image Image
        {
            get { return m_Image.Image; }
            set { m_Image.Image = value; }
        }

        public ImageLayout ImageLayout
        {
            // Only Stretch maps to StretchImage; every other ImageLayout value is stored as Normal
            // and read back as None.
            get { return m_Image.SizeMode == PictureBoxSizeMode.StretchImage ? ImageLayout.Stretch : ImageLayout.None; }
            set { m_Image.SizeMode = value == ImageLayout.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal; }
        }

        public string PageTitle
        {
            get { return m_Title.Text; }
            set { m_Title.Text = value; }
        }

        public string PageText
        {
            get { return m_Text.Text; }
            set { m_Text.Text = value; }
        }
    }
}

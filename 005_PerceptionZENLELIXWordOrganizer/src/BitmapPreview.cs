using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Perception.ZENLELIX.WordOrganizer
{
    /// <summary>
    /// Shows a picture file, scaled to the window.
    /// </summary>
    public class BitmapPreview : Form
    {
        private PictureBox m_PictureBox;

        public BitmapPreview()
        {
            m_PictureBox = new PictureBox();
            m_PictureBox.Dock = DockStyle.Fill;
            m_PictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(m_PictureBox);
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Loads the picture; false when the file is no readable image.
        /// </summary>
        public bool LoadFromFile(string cFileName)
        {
            try
            {
                // A copy is shown, so the file itself is not kept locked.
                using (Image image = Image.FromFile(cFileName))
                    m_PictureBox.Image = new Bitmap(image);
            }
            catch
            {
                return false;
            }
            Text = Path.GetFileName(cFileName);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_PictureBox.Image != null)
                m_PictureBox.Image.Dispose();
            base.Dispose(disposing);
        }
    }
}

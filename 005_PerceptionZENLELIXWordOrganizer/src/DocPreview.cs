/*
 * A read-only preview window for a document. The file extension picks the reader: rich text goes
 * straight into the box, and the Open XML extensions are read by ReadParagraphs. An unhandled
 * extension, or any exception while reading, falls through to a single message line. PreviewText
 * gives internal code the text that ended up in the box.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Perception.ZENLELIX.WordOrganizer
{
    /// <summary>
    /// Shows the text of a Word document read-only.
    /// </summary>
    public class DocPreview : Form
    {
        /// <summary>
        /// The element names "p" and "t" are matched only in this namespace.
        /// </summary>
        private const string WORD_NAMESPACE = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private RichTextBox m_RichTextBox;

        public DocPreview()
        {
            m_RichTextBox = new RichTextBox();
            m_RichTextBox.Dock = DockStyle.Fill;
            m_RichTextBox.ReadOnly = true;
            Controls.Add(m_RichTextBox);
            Text = Properties.Resources.IDS_TITLE_PREVIEW_WORD;
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
        }

        internal string PreviewText
        {
            get { return m_RichTextBox.Text; }
        }

        /// <summary>
        /// Rich text is loaded as it is, Open XML documents show their paragraph text; for any
        /// other file a line says that Word is needed.
        /// </summary>
        public void OpenWordDocumentForPreview(string cFileName)
        {
            // Lowercasing lets ".DOCX" and ".docx" take the same path.
            string cExtension = Path.GetExtension(cFileName).ToLowerInvariant();
            // Every exception is swallowed, so a failed load ends in the message line below.
            try
            {
                if (cExtension == ".rtf")
                {
                    m_RichTextBox.LoadFile(cFileName, RichTextBoxStreamType.RichText);
                    return;
                }
                if (cExtension == ".docx" || cExtension == ".docm" || cExtension == ".dotx")
                {
                    m_RichTextBox.Text = ReadParagraphs(cFileName);
                    return;
                }
            }
            catch
            {
            }
            // Reached for unlisted extensions and after any failure; it replaces whatever text the
            // box held.
            m_RichTextBox.Text = string.Format("The preview of '{0}' needs Word.", Path.GetFileName(cFileName));
        }

        private static string ReadParagraphs(string cFileName)
        {
            StringBuilder text = new StringBuilder();
            using (Package package = Package.Open(cFileName, FileMode.Open, FileAccess.Read))
            {
                // This throws when the package has no such part, and the caller's catch turns that
                // into the message line.
                PackagePart part = package.GetPart(new Uri("/word/document.xml", UriKind.Relative));
                XmlDocument document = new XmlDocument();
                using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
                    document.Load(stream);
                // Each paragraph becomes one line made of its "t" texts joined with no separator.
                // For example, texts "Hel" and "lo" give "Hello" followed by a newline, and an
                // empty paragraph gives an empty line.
                foreach (XmlElement paragraph in document.GetElementsByTagName("p", WORD_NAMESPACE))
                {
                    foreach (XmlElement run in paragraph.GetElementsByTagName("t", WORD_NAMESPACE))
                        text.Append(run.InnerText);
                    text.AppendLine();
                }
            }
            return text.ToString();
        }
    }
}

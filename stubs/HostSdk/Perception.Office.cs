// Stand-in for the host's SDK: the Office area. The picture and Office-object interfaces a
// component implements to be posted to Word, and the Word controller. Word itself is a host
// program; this controller writes what it would post into the folder named by HOST_OFFICE_DIR
// (default: the temp folder): pictures as PNG files, text appended to word_text.txt. Documents it
// opens or creates are kept as an ordered list of parts and saved as readable UTF-8 text at the
// path given; document properties are read from .docx packages (System.IO.Packaging).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Text;
using System.Threading;
using System.Xml;
using Perception.Components;
using Perception.Interfaces;

namespace Perception.Components
{
    /// <summary>A component that can hand out its picture.</summary>
    public interface IImage
    {
        Bitmap GetBitmap();
    }
}

namespace Perception.Interfaces
{
    /// <summary>What kind of object a component posts to Office.</summary>
    public enum OfficeObjectType { Picture }

    public interface IOfficeObject
    {
        OfficeObjectType Type { get; }
    }

    public interface IOfficeImage : IOfficeObject
    {
        Bitmap GetBitmap();
        SizeF SizeInMM { get; }
    }

    public interface IOfficeMetaFile : IOfficeObject
    {
        bool RenderMetafile(RectangleF ImageRectangle, Metafile metafile);
        SizeF SizeInMM { get; }
    }

    /// <summary>The file format a Word document is saved in.</summary>
    public enum WdSaveFormat { wdFormatDocumentDefault }

    /// <summary>The kind of break inserted into a Word document.</summary>
    public enum WdBreakStyle { wdPageBreak }
}

namespace Perception.Common.Office_Controllers
{
    /// <summary>The Word automation a component posts through.</summary>
    public interface IWordEngine
    {
        object StartWord(bool bVisible);
        object GetActiveDocument();
        object CreateBlankDocument();
        void InsertBitmap(object image);
        void InsertText(string text);
        void StopWord();
    }

    /// <summary>What one part of a stand-in Word document is.</summary>
    public enum WordPartKind { Text, SubDocument, Image, Break, Note }

    /// <summary>One part of a stand-in Word document, optionally placed at a bookmark.</summary>
    public class WordPart
    {
        public WordPartKind Kind { get; set; }
        public string Value { get; set; }
        public string Bookmark { get; set; }
    }

    /// <summary>A document of the stand-in: the file it came from and its parts in order.</summary>
    public class WordDocument
    {
        public WordDocument(string path) { Path = path; }

        /// <summary>The file opened, or the template a new document was based on.</summary>
        public string Path { get; }
        public List<WordPart> Parts { get; } = new List<WordPart>();
        public bool Unlinked { get; set; }
        public bool Expanded { get; set; }
    }

    /// <summary>The host's Word controller; see the file comment for where its output goes.</summary>
    public class WordController : IWordEngine
    {
        private static int s_Count;
        private static readonly string[] s_BuiltInNames = { "Title", "Subject", "Author", "Keywords", "Comments", "Category", "Last author", "Revision number" };
        private WordDocument m_ActiveDocument;

        /// <summary>The folder the Office stand-ins write to: HOST_OFFICE_DIR, else the temp folder.</summary>
        public static string OutputFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("HOST_OFFICE_DIR");
                return string.IsNullOrEmpty(dir) ? Path.GetTempPath() : dir;
            }
        }

        public bool Visible { get; set; }

        public bool ShowNotifications { get; set; }

        public object StartWord(bool bVisible)
        {
            Visible = bVisible;
            Directory.CreateDirectory(OutputFolder);
            return this;
        }

        /// <summary>The document opened or created last; null when none is open.</summary>
        public object GetActiveDocument()
        {
            return m_ActiveDocument;
        }

        public object CreateBlankDocument()
        {
            return new object();
        }

        /// <summary>Writes the picture of an <see cref="IImage"/> as a new PNG file.</summary>
        public void InsertBitmap(object image)
        {
            using (Bitmap bitmap = ((IImage)image).GetBitmap())
            {
                if (bitmap == null)
                    return;
                string name = string.Format("word_{0:yyyyMMdd_HHmmss}_{1}.png", DateTime.Now, Interlocked.Increment(ref s_Count));
                bitmap.Save(Path.Combine(OutputFolder, name), ImageFormat.Png);
            }
        }

        /// <summary>Appends to the active document; without one, to word_text.txt.</summary>
        public void InsertText(string text)
        {
            if (m_ActiveDocument != null)
                Append(m_ActiveDocument, WordPartKind.Text, text, null);
            else
                File.AppendAllText(Path.Combine(OutputFolder, "word_text.txt"), text);
        }

        #region Documents

        /// <summary>Opens the file as the active document; null for a missing file.</summary>
        public object OpenDocument(string path, bool readOnly = true)
        {
            if (!File.Exists(path))
                return null;
            return m_ActiveDocument = new WordDocument(path);
        }

        /// <summary>A new active document based on the template; null for a missing template.</summary>
        public object CreateNewDocument(string template)
        {
            return OpenDocument(template);
        }

        /// <summary>Closes the document (saving it to its file when asked); null is ignored.</summary>
        public void CloseDocument(object doc, bool saveChanges = false)
        {
            var document = doc as WordDocument;
            if (document == null)
                return;
            if (saveChanges)
                SaveDocument(document, document.Path, WdSaveFormat.wdFormatDocumentDefault);
            if (m_ActiveDocument == document)
                m_ActiveDocument = null;
        }

        public void AddSubDocument(string path)
        {
            Append(m_ActiveDocument, WordPartKind.SubDocument, path, null);
        }

        public void InsertImageFromFile(string path)
        {
            Append(m_ActiveDocument, WordPartKind.Image, path, null);
        }

        public void InsertImageFromFile(object doc, string path, string bookmark)
        {
            Append(doc as WordDocument, WordPartKind.Image, path, bookmark);
        }

        public void InsertText(object doc, string text, string bookmark)
        {
            Append(doc as WordDocument, WordPartKind.Text, text, bookmark);
        }

        public void InsertBreak(object doc, WdBreakStyle style)
        {
            Append(doc as WordDocument, WordPartKind.Break, style.ToString(), null);
        }

        public void UnLink()
        {
            if (m_ActiveDocument != null)
                m_ActiveDocument.Unlinked = true;
        }

        public void ExpandSubDocuments(bool expand)
        {
            if (m_ActiveDocument != null)
                m_ActiveDocument.Expanded = expand;
        }

        /// <summary>Only Word can update a table of contents; a note says so.</summary>
        public void UpdateTOC()
        {
            Append(m_ActiveDocument, WordPartKind.Note, "table of contents not updated: needs Word", null);
        }

        public void GoToTheEnd() { }

        public void SetOutlineView() { }

        public void SetNormalView() { }

        public void RemoveAllBookMarks(string path) { }

        public void SafeInvokeSetProperty(string name, object target, params object[] args) { }

        /// <summary>Writes the document as readable text: its file, its parts, its flags.</summary>
        public void SaveDocument(object doc, string path, WdSaveFormat format)
        {
            var document = doc as WordDocument;
            if (document != null)
                File.WriteAllText(path, Describe(document), Encoding.UTF8);
        }

        /// <summary>Writes the active document's text after a line saying it is no PDF.</summary>
        public void SaveAsPdf(string path)
        {
            if (m_ActiveDocument != null)
                File.WriteAllText(path, "Not a PDF: PDF output needs Word" + Environment.NewLine + Describe(m_ActiveDocument), Encoding.UTF8);
        }

        public static WdSaveFormat GetWordFileFormat(string path)
        {
            return WdSaveFormat.wdFormatDocumentDefault;
        }

        private static void Append(WordDocument document, WordPartKind kind, string value, string bookmark)
        {
            if (document != null)
                document.Parts.Add(new WordPart { Kind = kind, Value = value, Bookmark = bookmark });
        }

        private static string Describe(WordDocument document)
        {
            var text = new StringBuilder();
            text.AppendLine("Document: " + document.Path);
            foreach (WordPart part in document.Parts)
            {
                string value = (part.Value ?? "").Replace("\r", "\\r").Replace("\n", "\\n");
                text.AppendLine(part.Kind + ": " + value + (part.Bookmark != null ? " (bookmark " + part.Bookmark + ")" : ""));
            }
            text.AppendLine("Unlinked: " + (document.Unlinked ? "yes" : "no"));
            text.AppendLine("Expanded: " + (document.Expanded ? "yes" : "no"));
            return text.ToString();
        }

        #endregion

        #region Document properties

        /// <summary>A built-in or custom property of the document's file; null when it has none.</summary>
        public object ReadWordProperty(object doc, bool custom, string name)
        {
            string[] names, values;
            if (!ReadAllWordProperties(doc, custom, out names, out values))
                return null;
            int index = Array.IndexOf(names, name);
            return index < 0 ? null : values[index];
        }

        /// <summary>
        /// All built-in properties ("" when unset) or all custom ones of the document's .docx file;
        /// false when the file is no package.
        /// </summary>
        public bool ReadAllWordProperties(object doc, bool custom, out string[] names, out string[] values)
        {
            names = values = null;
            var document = doc as WordDocument;
            if (document == null)
                return false;
            try
            {
                using (Package package = Package.Open(document.Path, FileMode.Open, FileAccess.Read))
                {
                    if (!custom)
                    {
                        PackageProperties p = package.PackageProperties;
                        names = s_BuiltInNames;
                        values = new[] { p.Title, p.Subject, p.Creator, p.Keywords, p.Description, p.Category, p.LastModifiedBy, p.Revision };
                        for (int i = 0; i < values.Length; i++)
                            values[i] = values[i] ?? "";
                        return true;
                    }
                    var nameList = new List<string>();
                    var valueList = new List<string>();
                    Uri uri = new Uri("/docProps/custom.xml", UriKind.Relative);
                    if (package.PartExists(uri))
                    {
                        var xml = new XmlDocument();
                        using (Stream stream = package.GetPart(uri).GetStream(FileMode.Open, FileAccess.Read))
                            xml.Load(stream);
                        foreach (XmlElement property in xml.GetElementsByTagName("property", "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties"))
                        {
                            nameList.Add(property.GetAttribute("name"));
                            valueList.Add(property.InnerText);
                        }
                    }
                    names = nameList.ToArray();
                    values = valueList.ToArray();
                    return true;
                }
            }
            catch (Exception)
            {
                names = values = null;
                return false;
            }
        }

        #endregion

        public void ReleaseAppObject(ref object obj)
        {
            obj = null;
        }

        public void StopWord()
        {
        }
    }
}

// Stand-in for the host's SDK: the Office area. The picture and Office-object interfaces a
// component implements to be posted to Word, and the Word controller. Word itself is a host
// program; this controller writes what it would post into the folder named by HOST_OFFICE_DIR
// (default: the temp folder): pictures as PNG files, text appended to word_text.txt.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Perception.Components;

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

    /// <summary>The host's Word controller; see the file comment for where its output goes.</summary>
    public class WordController : IWordEngine
    {
        private static int s_Count;

        /// <summary>The folder the stand-in writes to: HOST_OFFICE_DIR, else the temp folder.</summary>
        public static string OutputFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("HOST_OFFICE_DIR");
                return string.IsNullOrEmpty(dir) ? Path.GetTempPath() : dir;
            }
        }

        public bool Visible { get; set; }

        public object StartWord(bool bVisible)
        {
            Visible = bVisible;
            Directory.CreateDirectory(OutputFolder);
            return this;
        }

        /// <summary>No document is open in the stand-in.</summary>
        public object GetActiveDocument()
        {
            return null;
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

        public void InsertText(string text)
        {
            File.AppendAllText(Path.Combine(OutputFolder, "word_text.txt"), text);
        }

        public void ReleaseAppObject(ref object obj)
        {
            obj = null;
        }

        public void StopWord()
        {
        }
    }
}

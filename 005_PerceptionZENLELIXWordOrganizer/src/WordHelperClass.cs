using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Perception.ZENLELIX.WordOrganizer
{
  public class WordHelperClass
  {
    /// <summary>
    /// Checks for supported word file extension.
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static bool IsWordFile(string filename)
    {
      // The extension keeps its leading dot and is lowercased first, so ".DOCX" matches; a name
      // with no extension returns false.
      string filter = "*.docx; *.doc; *.docm; *.dotx; *.rtf";
      string ext = Path.GetExtension(filename);
      if (!string.IsNullOrEmpty(ext) && filter.Contains(ext.ToLowerInvariant()))
        return true;
      return false;
    }

    /// <summary>
    /// Checks for supported image file extensions.
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static bool IsImageFile(string filename)
    {
      string filter = "*.bmp; *.jpg; *.png";
      string ext = Path.GetExtension(filename);
      // The match is a text search within the filter string, and an extension is lowercased first,
      // so ".PNG" counts as an image.
      if (!string.IsNullOrEmpty(ext) && filter.Contains(ext.ToLowerInvariant()))
        return true;
      return false;
    }

    /// <summary>
    /// Determines if the top left corner of the form is on a screen.
    /// </summary>
    /// <param name="form"></param>
    /// <returns></returns>
    public static bool IsOnScreen(Form form)
    {
      // The form must not be null; its current bounds are passed to the overload below.
      return IsOnScreen(form.Left, form.Top, form.Width, form.Height);
    }

    /// <summary>
    /// Determines if the top left corner of the form is on a screen.
    /// </summary>
    /// <param name="left"></param>
    /// <param name="top"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static bool IsOnScreen(int left, int top, int width, int height)
    {
      // Only the top-left corner is tested against each screen's working area, which leaves out
      // taskbars and docked bars.
      foreach (Screen screen in Screen.AllScreens)
      {
        Point formTopLeft = new Point(left, top);
        if (screen.WorkingArea.Contains(formTopLeft))
        {
          return true;
        }
      }

      // Also reached when no screen's working area holds the corner, for example after a monitor
      // was removed.
      return false;
    }
  }
}

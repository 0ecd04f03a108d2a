// Stand-in for the host's SDK: the host's message box, progress notices and user notifications
// (Perception.Common, Perception.Common.EventArgs). Plain: the box is a WinForms MessageBox that
// tests can script; notices go to the trace.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Perception.Common.EventArgs;

namespace Perception.Common
{
    public enum PerceptionMessageBoxButtons { OK, OKCancel, AbortRetryIgnore, YesNoCancel, YesNo, RetryCancel }

    public enum PerceptionMessageBoxIcon { None = 0, Error = 16, Question = 32, Warning = 48, Information = 64 }

    public static class PerceptionMessageBox
    {
        /// <summary>When set (tests), answers in place of the box; gets the text and the caption.</summary>
        public static Func<string, string, DialogResult> Script { get; set; }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, PerceptionMessageBoxButtons buttons, PerceptionMessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(owner, text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Func<string, string, DialogResult> script = Script;
            if (script != null) return script(text, caption);
            return owner == null ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                                 : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }

    /// <summary>The host's progress notices (workbench loading); written to the trace.</summary>
    public static class ProgressNotifier
    {
        public static void Notify(string key, ProgressNotifierEventArgs e)
        {
            Trace.WriteLine(key + ": " + e.Percent + "% " + e.Status);
        }
    }

    public enum NotificationType { Information, Warning, Error }

    /// <summary>The host's user notifications; written to the trace.</summary>
    public static class NotificationManager
    {
        public static void NotifyUser(NotificationType type, bool popup, string source, string message, string details)
        {
            Trace.WriteLine(type + " " + source + ": " + message);
        }
    }
}

namespace Perception.Common.EventArgs
{
    public class ProgressNotifierEventArgs : System.EventArgs
    {
        public ProgressNotifierEventArgs(int percent, string info, string status, string category, Perception.XmlTools.Enumerations.EntryType type)
        {
            Percent = percent;
            Info = info;
            Status = status;
            Category = category;
            Type = type;
        }

        public int Percent { get; }
        public string Info { get; }
        public string Status { get; }
        public string Category { get; }
        public Perception.XmlTools.Enumerations.EntryType Type { get; }
    }
}

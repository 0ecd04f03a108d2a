// The host stand-in program: it does the host application's part for the plug-ins (see README).
using System;
using System.Windows.Forms;

namespace Perception.Host
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)); // as on Windows, where it always exists
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.ToString(), "Host", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Run(new MainForm(args));
        }
    }
}

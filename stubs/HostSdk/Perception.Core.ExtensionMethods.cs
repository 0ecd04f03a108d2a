// Stand-in for the host's SDK: extension methods (Perception.Core.ExtensionMethods).
using System;
using System.Windows.Forms;

namespace Perception.Core.ExtensionMethods
{
    public static class ControlExtensions
    {
        /// <summary>Runs the action on the control's thread (waiting for it), or here if this is that thread.</summary>
        public static void InvokeOnUI(this Control control, Action action)
        {
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }
    }
}

// Stand-in for the host's SDK: the script-action contract (Perception.Interfaces). The host's
// script runner creates an action, may let the user configure it (IConfigurable) and runs it with
// a context that owns its dialogs and tells the user of failures. Plain declarations.
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Interfaces
{
    public enum ScriptActionResult { Success, Failure, Abort }

    public interface IScriptContext
    {
        IWin32Window OwnerWindow { get; }
        /// <summary>Tells the user of a failed action; the answer is the result the script goes on with.</summary>
        ScriptActionResult NotifyUser(IScriptAction action, string message, ScriptActionResult result);
    }

    public interface IScriptAction
    {
        ScriptActionResult RunAction(IScriptContext context);
    }

    /// <summary>What the script editor shows of an action.</summary>
    public interface IScriptActionInfo
    {
        Image Image { get; }
        string Text { get; }
        string HelpText { get; }
        string Category { get; }
    }

    public interface IConfigurable
    {
        DialogResult Configure(IWin32Window owner);
    }
}

// Stand-in for the host's SDK: component restrictions and drag events, the meter component, the
// host's shared dialogs (Perception.Components.AboutBox, Perception.Controls.EditSheetName). Plain.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Perception.Sheets;

namespace Perception
{
    /// <summary>How far a component may be changed by the user.</summary>
    public enum RestrictionsType { None, Full = None, eRestrictionsNone = None, ReadOnly, Read = ReadOnly }

    /// <summary>A sheet or component whose restrictions the host sets (e.g. read-only).</summary>
    public interface IRestrictions
    {
        RestrictionsType Restrictions { get; set; }
    }

    /// <summary>Mouse and drag events a component passes on to its host.</summary>
    public interface ISheetComponentDragDrop
    {
        event MouseEventHandler ComponentMouseDown;
        event MouseEventHandler ComponentMouseMove;
        event DragEventHandler ComponentDragEnter;
        event DragEventHandler ComponentDragDrop;
        event DragEventHandler ComponentDragOver;
        event EventHandler ComponentDragLeave;
    }
}

namespace Perception.Components
{
    /// <summary>The host's About box: the program's name and an OK button.</summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(235, 75) };
            Controls.Add(new Label { Text = "Perception host (stand-in)", AutoSize = true, Location = new Point(15, 20) });
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }
    }
}

namespace Perception.Controls
{
    /// <summary>The host's rename dialog for a sheet: a name box, OK and Cancel.</summary>
    public class EditSheetName : Form
    {
        private readonly TextBox m_Name = new TextBox { Location = new Point(12, 12), Width = 290 };
        private readonly ISheet m_Sheet;
        private readonly IProgram m_Program;

        public EditSheetName(ISheet sheet, IProgram program)
        {
            m_Sheet = sheet;
            m_Program = program;
            Text = "Sheet name";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(315, 75);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(146, 42) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(227, 42) };
            Controls.AddRange(new Control[] { m_Name, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string SheetName
        {
            get { return m_Name.Text; }
            set { m_Name.Text = value; }
        }

        /// <summary>True when no other sheet of the program has this name.</summary>
        public bool IsUniqueSheetName(string name)
        {
            if (m_Program == null) return true;
            return !m_Program.SheetManager.GetAllOfType<ISheet>().Any(s => s != m_Sheet && string.Equals(s.UserName, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Perception.Components.Helpers
{
    public static class SheetComponentSerializationHelper
    {
        /// <summary>The component's layout: what its GetObjectData stores, binary-serialized.</summary>
        public static System.IO.Stream GetSheetComponentLayoutStream(ISheetComponent component)
        {
            var info = new System.Runtime.Serialization.SerializationInfo(component.GetType(), new System.Runtime.Serialization.FormatterConverter());
            (component as System.Runtime.Serialization.ISerializable)?.GetObjectData(info, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Other));
            var values = new System.Collections.Hashtable();
            foreach (System.Runtime.Serialization.SerializationEntry e in info)
                if (e.Value == null || e.Value.GetType().IsSerializable) values[e.Name] = e.Value;
            var stream = new System.IO.MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, values);
            stream.Position = 0;
            return stream;
        }
    }
}

namespace Perception.Components
{
    /// <summary>The host's meter component; <see cref="ComInterface"/> is its ActiveX object.</summary>
    public class Meter : UserControl
    {
        public object ComInterface { get; set; }
    }
}

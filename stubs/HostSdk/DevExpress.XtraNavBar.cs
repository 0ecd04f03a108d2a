// Stand-in for the DevExpress navigation bar (DevExpress.XtraNavBar), an outside control library,
// and the host's helper that puts a control into a bar group (Perception.DXperience). Plain: the bar
// is a panel that stacks its groups, each a caption over its control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public enum NavBarDragDrop { None, AllowDrag, AllowDrop }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>A group of the bar: a caption over one control.</summary>
    public class NavBarGroup : Panel
    {
        private readonly Label m_Caption = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Control.DefaultFont, FontStyle.Bold) };

        public NavBarGroup(string caption, Control control)
        {
            m_Caption.Text = caption;
            Dock = DockStyle.Top;
            control.Dock = DockStyle.Top;
            Controls.Add(control);
            Controls.Add(m_Caption);
            Height = m_Caption.Height + control.Height;
        }

        public string Caption
        {
            get { return m_Caption.Text; }
            set { m_Caption.Text = value; }
        }
    }

    /// <summary>The navigation bar: its groups stacked from the top.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public int ExplorerBarGroupInterval { get; set; }
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public ViewInfo.XPExplorerBarViewInfoRegistrator View { get; set; }
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>The explorer-bar look; the stand-in has one look only.</summary>
    public class XPExplorerBarViewInfoRegistrator { }
}

namespace Perception.DXperience
{
    using DevExpress.XtraNavBar;

    public static class NavBarSupport
    {
        /// <summary>Adds a group showing <paramref name="caption"/> over <paramref name="control"/>.</summary>
        public static NavBarGroup CreateControlGroup(NavBarControl bar, string caption, Control control)
        {
            var group = new NavBarGroup(caption, control);
            bar.Groups.Add(group);
            bar.Controls.Add(group);
            group.BringToFront();
            bar.ActiveGroup = group;
            return group;
        }
    }
}

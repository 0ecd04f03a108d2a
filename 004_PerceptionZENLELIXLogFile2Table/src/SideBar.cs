/*
 * Hosts a LogFileControl inside a DevExpress NavBarControl and republishes its five events under
 * the same names, so a form only has to deal with SideBar. The inner control is created and wired
 * in the constructor. The nav bar is built, and the control placed in a group of it, only when
 * Load fires outside design mode. LogFileName and ReadOnly pass straight through to the inner
 * control, so they work even before Load.
 */
using System;
using System.Windows.Forms;

using Perception.ZENLELIX.LogFile2Table.Properties;
using Perception.DXperience;

namespace Perception.ZENLELIX.LogFile2Table
{
    public class SideBar : UserControl
    {
	    /// <summary>
	    /// Created once in the constructor and kept for the sidebar's lifetime; the nav bar group
	    /// only hosts it.
	    /// </summary>
	    readonly LogFileControl		m_LogFileControl;

        #region Construction
        public SideBar()
        {
            InitializeComponent();

            m_LogFileControl = new LogFileControl();
            m_LogFileControl.OnLogFileSelect += LogFileControl_OnLogFileSelect;
            m_LogFileControl.OnReadLogFileClick += LogFileControl_OnReadLogFileClick;
            m_LogFileControl.OnTableLayoutClick += LogFileControl_OnTableLayoutClick;
            // The handler's name differs, but it still raises OnRecordingSelectionClick.
            m_LogFileControl.OnRecordingSelectionClick += LogFileControl_OnRecorderSelectionClick;
            m_LogFileControl.OnDataSelectionClick += LogFileControl_OnDataSelectionClick;
        }

        public string LogFileName
        {
            get => m_LogFileControl.LogFileName;
	        set => m_LogFileControl.LogFileName = value;
        }

        public bool ReadOnly
        {
            get => m_LogFileControl.ReadOnly;
	        set => m_LogFileControl.ReadOnly = value;
        }

        #endregion

        #region Event handling

        void LogFileControl_OnRecorderSelectionClick(object sender, EventArgs e)
        {
            // Forwarding keeps the original sender, which is the inner button rather than this
            // SideBar.
            OnRecordingSelectionClick?.Invoke(sender, e);
        }

        void LogFileControl_OnDataSelectionClick(object sender, EventArgs e)
        {
            OnDataSelectionClick?.Invoke(sender, e);
        }

        void LogFileControl_OnTableLayoutClick(object sender, EventArgs e)
        {
            OnTableLayoutClick?.Invoke(sender, e);
        }

        void LogFileControl_OnReadLogFileClick(object sender, EventArgs e)
        {
            OnReadLogFileClick?.Invoke(sender, e);
        }

        void LogFileControl_OnLogFileSelect(object sender, EventArgs e)
        {
            OnLogFileSelect?.Invoke(sender, e);
        }

        public event EventHandler OnLogFileSelect;
        public event EventHandler OnReadLogFileClick;
        public event EventHandler OnTableLayoutClick;
        public event EventHandler OnDataSelectionClick;
        public event EventHandler OnRecordingSelectionClick;

        #endregion

        #region UI initialization
        void SideBar_Load(object sender, EventArgs e)
        {
            // In the designer the nav bar and its group are not built, so the design surface shows
            // only the bare user control.
            if (DesignMode)
                return;

            // InitNavBar must run first, because CreateSideBar places the group into navSideBar,
            // which is null until then.
            InitNavBar();
            CreateSideBar();
        }

        void InitNavBar()
        {
            navSideBar = new DevExpress.XtraNavBar.NavBarControl();
            ((System.ComponentModel.ISupportInitialize)(navSideBar)).BeginInit();
            // Layout is suspended while the nav bar is configured and added, then resumed without
            // forcing an immediate layout pass.
            SuspendLayout();

            //
            // navSideBar
            //
            navSideBar.ActiveGroup = null;
            navSideBar.ContentButtonHint = null;
            // Dock Fill makes the nav bar cover the whole sidebar, so docking overrides the fixed
            // Location and Size set below.
            navSideBar.Dock = DockStyle.Fill;
            // Turns off drag-and-drop in the nav bar.
            navSideBar.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            navSideBar.ExplorerBarGroupInterval = 15;
            navSideBar.Location = new System.Drawing.Point(0, 0);
            navSideBar.Name = "navSideBar";
            navSideBar.OptionsNavPane.ExpandedWidth = 195;
            navSideBar.Size = new System.Drawing.Size(227, 591);
            navSideBar.TabIndex = 2;
            navSideBar.Text = "navBarControl1";
            navSideBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            Controls.Add(navSideBar);
            ((System.ComponentModel.ISupportInitialize)(navSideBar)).EndInit();
            ResumeLayout(false);
        }

        void CreateSideBar()
        {
            // Transparent, so the group's background shows behind the inner control.
            m_LogFileControl.BackColor = System.Drawing.Color.Transparent;

            // The group's caption comes from the IDS_LOGFILE resource, and the returned group is
            // kept in m_nbgLogFileControl.
            m_nbgLogFileControl = NavBarSupport.CreateControlGroup(navSideBar, Properties.Resources.IDS_LOGFILE, m_LogFileControl);
        }



        #endregion

        #region Sidebar UI Stuff

        DevExpress.XtraNavBar.NavBarGroup m_nbgLogFileControl;

        #endregion

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Sidebar UI Stuff

        /// <summary>
        /// Stays null until Load runs InitNavBar outside design mode.
        /// </summary>
        DevExpress.XtraNavBar.NavBarControl navSideBar;

        #endregion


        #region Auto-generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets only the base appearance and hooks Load; the nav bar and the log control are added
        /// later, in SideBar_Load.
        /// </summary>
        void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            Name = "SideBar";
            Size = new System.Drawing.Size(298, 601);
            Load += new EventHandler(SideBar_Load);
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}

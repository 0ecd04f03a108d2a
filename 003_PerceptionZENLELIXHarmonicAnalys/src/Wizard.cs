using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Data of a wizard page event: the page it concerns.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; }
    }

    /// <summary>
    /// One step of a <see cref="Wizard"/>: its controls, a header title and description, and the
    /// page the Finish button leads to.
    /// </summary>
    public class WizardPage : Panel
    {
        public string Title { get; set; } = "";

        public string Description { get; set; } = "";

        /// <summary>The page Finish jumps to from this page.</summary>
        public WizardPage FinishPage { get; set; }

        /// <summary>On this page Finish ends the wizard (raises StepsDone).</summary>
        public bool IsFinishPage { get; set; }

        public bool ShowPageHeader { get; set; } = true;

        public int ID { get; set; }
    }

    /// <summary>
    /// Shows one of its Pages at a time under a header (title, description, image) with Back, Next,
    /// Finish and Cancel. Back and Next walk Pages in order; Finish jumps to the page's FinishPage
    /// or, on a finish page, raises StepsDone.
    /// </summary>
    public class Wizard : UserControl
    {
        private readonly Panel m_Header = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = Color.White };
        private readonly Label m_Title = new Label { Location = new Point(12, 8), AutoSize = true, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label m_Description = new Label { Location = new Point(24, 28), Size = new Size(600, 34) };
        private readonly PictureBox m_Image = new PictureBox { Dock = DockStyle.Right, Width = 64, SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly Panel m_Buttons = new Panel { Dock = DockStyle.Bottom, Height = 48 };
        private readonly Button m_Back = new Button { Text = "< &Back", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button m_Next = new Button { Text = "&Next >", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button m_Finish = new Button { Text = "&Finish", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button m_Cancel = new Button { Text = "Cancel", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private WizardPage m_Current;

        public event PageEventHandler StepsDone;

        public Wizard()
        {
            m_Header.Controls.AddRange(new Control[] { m_Image, m_Title, m_Description });
            Button[] buttons = { m_Back, m_Next, m_Finish, m_Cancel };
            for (int i = 0; i < buttons.Length; i++)
                buttons[i].Bounds = new Rectangle(m_Buttons.Width - 4 - 84 * (buttons.Length - i), 12, 78, 24);
            m_Buttons.Controls.AddRange(buttons);
            Controls.Add(m_Header);
            Controls.Add(m_Buttons);
            m_Back.Click += (s, e) => ShowPage(Step(-1));
            m_Next.Click += (s, e) => ShowPage(Step(1));
            m_Finish.Click += (s, e) => Finish();
            m_Cancel.Click += (s, e) => { Form form = FindForm(); if (form != null) { form.DialogResult = DialogResult.Cancel; form.Close(); } };
        }

        /// <summary>The pages in the order Back and Next walk them.</summary>
        public List<WizardPage> Pages { get; } = new List<WizardPage>();

        public Image Image
        {
            get { return m_Image.Image; }
            set { m_Image.Image = value; }
        }

        public WizardPage CurrentPage => m_Current;

        /// <summary>Pages fill the space between header and buttons.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is WizardPage)
            {
                e.Control.BringToFront();
                e.Control.Visible = e.Control == m_Current;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (m_Current == null && Pages.Count > 0)
                ShowPage(Pages[0]);
        }

        private WizardPage Step(int delta)
        {
            int i = Pages.IndexOf(m_Current) + delta;
            return i >= 0 && i < Pages.Count ? Pages[i] : m_Current;
        }

        /// <summary>Finish: ends the wizard on a finish page, else goes to the page's FinishPage.</summary>
        public void Finish()
        {
            if (m_Current == null)
                return;
            if (m_Current.IsFinishPage)
                StepsDone?.Invoke(this, new PageEventArgs(m_Current));
            else if (m_Current.FinishPage != null)
                ShowPage(m_Current.FinishPage);
        }

        public void ShowPage(WizardPage page)
        {
            if (page == null)
                return;
            m_Current = page;
            foreach (WizardPage p in Pages)
                p.Visible = p == page;
            m_Header.Visible = page.ShowPageHeader;
            m_Title.Text = page.Title;
            m_Description.Text = page.Description;
            int index = Pages.IndexOf(page);
            m_Back.Enabled = index > 0;
            m_Next.Enabled = index >= 0 && index < Pages.Count - 1;
            m_Finish.Enabled = page.IsFinishPage || page.FinishPage != null;
        }
    }
}

using System;
using System.Windows.Forms;
using Perception.Components;

namespace Perception.ZENLELIX.HarmonicAnalysis
{
    /// <summary>
    /// Wizard page content with an example table; Preview asks the wizard to fill it
    /// (OnCreateTableRequest).
    /// </summary>
    public class FinishWizardPage : UserControl
    {
        private readonly Button m_Preview = new Button { Text = "&Preview", Dock = DockStyle.Top, Height = 28 };

        public event EventHandler OnCreateTableRequest;

        public FinishWizardPage()
        {
            UserTable = new Table { Dock = DockStyle.Fill, UserName = "Preview" };
            Controls.Add(UserTable);
            Controls.Add(m_Preview);
            m_Preview.Click += (s, e) => OnCreateTableRequest?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The example table the preview fills.</summary>
        public Table UserTable { get; }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Perception.Sheets.STLVerification
{
    /// <summary>
    /// Common layout of the text pages: a title, the page's explanation, its picture and one Info
    /// button per help text. The pages do no calculations.
    /// </summary>
    public class TextPage : BaseEntry
    {
        private readonly string m_strTextName;
        protected readonly Label lblTitle = new Label();
        protected readonly RichTextBox richTextBox1 = new RichTextBox();
        protected readonly PictureBox pictureBox1 = new PictureBox();
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel();

        /// <param name="aParentSheet">Parent STL sheet</param>
        /// <param name="cTitle">Title shown at the top</param>
        /// <param name="cTextName">Resource name of the page's RTF text; null for a title only</param>
        /// <param name="aPicture">Picture shown beside the text, or null</param>
        /// <param name="aInfoNames">Resource names of the RTF help texts, one Info button each</param>
        protected TextPage(STLSheet aParentSheet, string cTitle, string cTextName, Image aPicture, params string[] aInfoNames)
        {
            m_ParentSTLSheet = aParentSheet;
            m_strTextName = cTextName;

            lblTitle.Text = cTitle;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 36;
            lblTitle.BorderStyle = BorderStyle.Fixed3D;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);

            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 32;
            foreach (string cInfoName in aInfoNames)
            {
                Button btnInfo = new Button();
                btnInfo.Text = "Info " + cInfoName;
                btnInfo.AutoSize = true;
                btnInfo.Tag = cInfoName;
                btnInfo.Click += new EventHandler(btnInfo_Click);
                pnlButtons.Controls.Add(btnInfo);
            }

            pictureBox1.Image = aPicture;
            pictureBox1.Dock = DockStyle.Right;
            pictureBox1.Width = aPicture == null ? 0 : Math.Max(aPicture.Width, 200);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

            richTextBox1.ReadOnly = true;
            richTextBox1.Dock = DockStyle.Fill;
            richTextBox1.Visible = cTextName != null;

            Controls.Add(richTextBox1);
            Controls.Add(pictureBox1);
            Controls.Add(pnlButtons);
            Controls.Add(lblTitle);
        }

        /// <summary>
        /// Loads the page's text. If the resource cannot be loaded, the text box stays empty.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            try
            {
                if (m_strTextName != null)
                    richTextBox1.Rtf = Properties.Resources.ResourceManager.GetString(m_strTextName, Properties.Resources.Culture);
            }
            catch
            {
            }
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            string cInfoName = (string)((Button)sender).Tag;
            InfoRTFForm aInfoRTFForm = new InfoRTFForm();
            // Errors while showing the info text are ignored.
            try
            {
                aInfoRTFForm.RTF = Properties.Resources.ResourceManager.GetString(cInfoName, Properties.Resources.Culture);
                aInfoRTFForm.Text = "Info " + cInfoName;
                aInfoRTFForm.ShowDialog(this);
            }
            catch
            {
            }
        }
    }

    /// <summary>Page 1: introduction.</summary>
    public class IntroPage : TextPage
    {
        public IntroPage(STLSheet aParentSheet)
            : base(aParentSheet, Properties.Resources.MEN_Intro, "IntroTextSheet", null)
        {
        }
    }

    /// <summary>Page 2: the STL base functions.</summary>
    public class STLBasePage : TextPage
    {
        public STLBasePage(STLSheet aParentSheet)
            : base(aParentSheet, Properties.Resources.MEN_STLBASE, "TextSheet2", Properties.Resources._3CrestDC,
                   "WavSTLSignalStartEnd", "WavSTLX_SignalStartEnd", "WavSTLZeroCrossing", "WavSTLCrestValue")
        {
        }
    }

    /// <summary>Page 5: short time current (STC).</summary>
    public class STCPage : TextPage
    {
        public STCPage(STLSheet aParentSheet)
            : base(aParentSheet, Properties.Resources.MEN_STC, "TextSheet5", Properties.Resources.STC_DC,
                   "WavSTL_STC_Duration", "WavSTLExpCrestDC")
        {
        }
    }

    /// <summary>Page 7: contact speed.</summary>
    public class ContactSpeedPage : TextPage
    {
        public ContactSpeedPage(STLSheet aParentSheet)
            : base(aParentSheet, Properties.Resources.MEN_SPEED, "TextSheet7", Properties.Resources.ContactSpeed)
        {
        }
    }

    /// <summary>Page 11: short-circuit time constant.</summary>
    public class ShortCircuitTimeConstant : TextPage
    {
        public ShortCircuitTimeConstant(STLSheet aParentSheet)
            : base(aParentSheet, Properties.Resources.MEN_SHORT_CIRCUIT_TIME_CONSTANT, "TextSheet11", Properties.Resources.ShortCircuitTimeConstant,
                   "STLX_ShortCircuitTimeConstant")
        {
        }
    }

    /// <summary>Page 12: formula search (title only).</summary>
    public class FormulaSearchPage : TextPage
    {
        public FormulaSearchPage(STLSheet aParentSheet)
            : base(aParentSheet, "Formula Search", null, null)
        {
        }
    }

    /// <summary>Page 13: action time.</summary>
    public class ActionTimePage : TextPage
    {
        public ActionTimePage(STLSheet aParentSheet)
            : base(aParentSheet, "Action time", "TextSheet13", null, "WavSTLXGetActionTime")
        {
        }
    }
}

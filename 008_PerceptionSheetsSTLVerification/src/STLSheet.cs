/*
 * Hosts a sheet that switches among thirteen pages inside panel2. A page is chosen either from the
 * column of numbered buttons on the left or from the hidden toolStrip, whose items
 * GetDynamicToolBar hands to the host. Each page ID from the MEN_ID constants indexes three
 * parallel arrays: the left-hand button, the page and its toolbar button. Construct builds the
 * controls, fills and labels the button array, then creates every page; Initialize later
 * initializes the pages and selects the introduction. Both kinds of button read the page ID from
 * their Tag and pass it to SelectMenuUserControl, which marks one page Selected and clears the
 * rest. Most IUserSheet members give fixed answers or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;

using Perception.Components;

namespace Perception.Sheets.STLVerification
{
    [SheetInfoRetrieverAttribute(typeof(SheetControlInfoRetriever))]
    [SheetInformationProviderAttribute(typeof(SheetControlInfoProvider))]
    public partial class STLSheet : SheetBase, IUserSheet
    {
        // consts for MenuID's
        private const int MEN_ID_INTRO = 0;
        private const int MEN_ID_STL_BASE = 1;
        private const int MEN_ID_RMS = 2;
        private const int MEN_ID_STC = 3;
        private const int MEN_ID_NOLOAD = 4;
        private const int MEN_ID_SPEED = 5;
        private const int MEN_ID_TRV = 6;
        private const int MEN_ID_POWER_FACTOR = 7;
        private const int MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT = 8;
        private const int MEN_ID_ZENLELIX_EXAMPLE = 9;
        private const int MEN_ID_STL_INFO = 10;
        private const int MEN_ID_FORMULA_SEARCH = 11;
        private const int MEN_ID_ACTION_TIME = 12;

        /// <summary>
        /// Number of page IDs and the length of all three arrays below; IDs run from 0 to 12, and
        /// SelectMenuUserControl ignores anything outside that range.
        /// </summary>
        private const int MEN_IDS = 13;

        /// <summary>
        /// Left-hand menu buttons indexed by page ID; Construct puts btnMenu(n+1) in slot n, so ID
        /// 6 (TRV) is btnMenu7.
        /// </summary>
        private System.Windows.Forms.Button[] m_aMenuButtons = new Button[MEN_IDS];

        /// <summary>
        /// Pages indexed by page ID, filled by the Create methods; a slot whose Create method never
        /// ran stays null, and every loop here skips null slots.
        /// </summary>
        private BaseEntry[] m_Entry_Forms = new BaseEntry[MEN_IDS];

        /// <summary>
        /// Toolbar buttons indexed by page ID, filled alongside m_Entry_Forms by each Create method
        /// and read by EnabletaskPanelGroupMenu.
        /// </summary>
        private ToolStripButton[] m_Buttons = new ToolStripButton[MEN_IDS];

        /// <summary>
        /// Assigned only in Initialize, and only when the base reports a program; otherwise it
        /// stays null.
        /// </summary>
        private DataSrcManager.DataManager m_DataManager;
        private IntroPage m_IntroPage;

        private STLBasePage m_STLBasePage;
        private TRVPage m_TRVPage;
        private RMSPage m_RMSPage;
        private STCPage m_STCPage;
        private FormulaSearchPage m_FormulaSearchPage;
        private ActionTimePage m_ActionTimePage;

        private NoLoadPage m_NoLoadPage;
        private ContactSpeedPage m_ContactSpeedPage;
        private STLFunctionInfoPage m_STLFunctionInfoPage;
        private PowerFactorPage m_PowerFactorPage;
        /// <summary>
        /// Written only by SetActiveDisplay and read only by ActiveDisplay.
        /// </summary>
        private Display m_ActiveDisplay = null;
        private ZENLELIXDemoPage m_ZENLELIXDemoPage;
        private ShortCircuitTimeConstant m_ShortCircuitTimeConstant;

        /// <summary>
        /// Backing field shared by both Icon properties; only the explicit IUserSheet setter
        /// replaces it.
        /// </summary>
        private System.Drawing.Icon _sheetIcon = Perception.Sheets.STLVerification.Properties.Resources.SheetIcon;

        /// <summary>
        /// All setup lives in Construct, which the serialization constructor also calls.
        /// </summary>
        public STLSheet()
        {
            Construct();
        }
        /// <summary>
        /// Called by the serialization constructor after Construct; it reads nothing from info, so
        /// a restored sheet starts in the same state as a new one.
        /// </summary>
        protected void Deserialize(SerializationInfo info, StreamingContext c)
        {
        }

        /// <summary>
        /// Every Create method follows the same steps. It builds the page with this sheet as owner,
        /// docks it to fill panel2 and stores it under its ID. It then starts the page unselected,
        /// records its toolbar button and gives that button a text and an int Tag. The int Tag
        /// replaces the designer's string Tag, so toolbar Tags equal page IDs even where the
        /// designer values differ; for example the TRV button's designer Tag "2" becomes 6.
        /// </summary>
        private void CreateContactSpeedPage()
        {
            this.m_ContactSpeedPage = new ContactSpeedPage(this);
            this.panel2.Controls.Add(this.m_ContactSpeedPage);
            this.m_ContactSpeedPage.Location = new System.Drawing.Point(2, 3);
            this.m_ContactSpeedPage.Name = "ContactSpeedpage";
            this.m_ContactSpeedPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_SPEED] = m_ContactSpeedPage;

            this.m_ContactSpeedPage.Selected = false;

            m_Buttons[MEN_ID_SPEED] = this.toolStripButtonContactSpeed;

            this.toolStripButtonContactSpeed.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_SPEED;
            this.toolStripButtonContactSpeed.Tag = MEN_ID_SPEED;
        }
        private void CreateNoLoadPage()
        {
            this.m_NoLoadPage = new NoLoadPage(this);
            this.panel2.Controls.Add(this.m_NoLoadPage);
            this.m_NoLoadPage.Location = new System.Drawing.Point(2, 3);
            this.m_NoLoadPage.Name = "NoLoadpage";
            this.m_NoLoadPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_NOLOAD] = m_NoLoadPage;

            this.m_NoLoadPage.Selected = false;

            m_Buttons[MEN_ID_NOLOAD] = this.toolStripButtonNoLoad;

            this.toolStripButtonNoLoad.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_NOLOAD;
            this.toolStripButtonNoLoad.Tag = MEN_ID_NOLOAD;
            //END OF create NoLoadPage
        }


        private void CreateIntroPage()
        {
            this.m_IntroPage = new IntroPage(this);
            this.panel2.Controls.Add(this.m_IntroPage);
            this.m_IntroPage.Location = new System.Drawing.Point(2, 3);
            this.m_IntroPage.Name = "Intropage";
            this.m_IntroPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_INTRO] = m_IntroPage;

            this.m_IntroPage.Selected = false;

            m_Buttons[MEN_ID_INTRO] = this.toolStripButtonIntro;

            this.toolStripButtonIntro.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_Intro;
            this.toolStripButtonIntro.Tag = MEN_ID_INTRO;
        }

        /// <summary>
        /// Besides Construct, SelectMenuUserControl also calls this when the ZENLELIX slot of
        /// m_Entry_Forms is empty.
        /// </summary>
        private void CreateZENLELIXExamplePage()
        {
            this.m_ZENLELIXDemoPage = new ZENLELIXDemoPage(this);
            this.panel2.Controls.Add(this.m_ZENLELIXDemoPage);
            this.m_ZENLELIXDemoPage.Location = new System.Drawing.Point(2, 3);
            this.m_ZENLELIXDemoPage.Name = "ZENLELIXExamplepage";
            this.m_ZENLELIXDemoPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_ZENLELIX_EXAMPLE] = m_ZENLELIXDemoPage;

            this.m_ZENLELIXDemoPage.Selected = false;

            m_Buttons[MEN_ID_ZENLELIX_EXAMPLE] = this.toolStripButtonZENLELIXExample;

            this.toolStripButtonZENLELIXExample.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_ZENLELIX_EXAMPLE;
            this.toolStripButtonZENLELIXExample.Tag = MEN_ID_ZENLELIX_EXAMPLE;
        }

        private void CreateShortCircuitTimeConstantPage()
        {
            this.m_ShortCircuitTimeConstant = new ShortCircuitTimeConstant(this);
            this.panel2.Controls.Add(this.m_ShortCircuitTimeConstant);
            this.m_ShortCircuitTimeConstant.Location = new System.Drawing.Point(2, 3);
            this.m_ShortCircuitTimeConstant.Name = "ShortCircuitTimeConstantpage";
            this.m_ShortCircuitTimeConstant.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT] = m_ShortCircuitTimeConstant;

            this.m_ShortCircuitTimeConstant.Selected = false;

            m_Buttons[MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT] = this.toolStripButtonShortCircuitTimeConstant;

            this.toolStripButtonShortCircuitTimeConstant.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_SHORT_CIRCUIT_TIME_CONSTANT;
            this.toolStripButtonShortCircuitTimeConstant.Tag = MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT;
        }

        private void CreateSTLBasePage()
        {
            this.m_STLBasePage = new STLBasePage(this);
            this.panel2.Controls.Add(this.m_STLBasePage);
            this.m_STLBasePage.Location = new System.Drawing.Point(2, 3);
            this.m_STLBasePage.Name = "TSTLBasePage";
            this.m_STLBasePage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_STL_BASE] = m_STLBasePage;

            this.m_STLBasePage.Selected = false;

            m_Buttons[MEN_ID_STL_BASE] = this.toolStripButtonSTLBaseFunction;
            this.toolStripButtonSTLBaseFunction.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_STLBASE;
            this.toolStripButtonSTLBaseFunction.Tag = MEN_ID_STL_BASE;
        }

        private void CreateSTLInfoPage()
        {
            this.m_STLFunctionInfoPage = new STLFunctionInfoPage(this);
            this.panel2.Controls.Add(this.m_STLFunctionInfoPage);
            this.m_STLFunctionInfoPage.Location = new System.Drawing.Point(2, 3);
            this.m_STLFunctionInfoPage.Name = "TSTLFunctionInfoPage";
            this.m_STLFunctionInfoPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_STL_INFO] = m_STLFunctionInfoPage;

            this.m_STLFunctionInfoPage.Selected = false;

            m_Buttons[MEN_ID_STL_INFO] = this.toolStripButtonSTLFunctionInfo;
            this.toolStripButtonSTLFunctionInfo.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_STLINFO;
            this.toolStripButtonSTLFunctionInfo.Tag = MEN_ID_STL_INFO;
        }

        private void CreatePowerfactorPage()
        {
            this.m_PowerFactorPage = new PowerFactorPage(this);
            this.panel2.Controls.Add(this.m_PowerFactorPage);
            this.m_PowerFactorPage.Location = new System.Drawing.Point(2, 3);
            this.m_PowerFactorPage.Name = "TPowerFactorFunctionInfoPage";
            this.m_PowerFactorPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_POWER_FACTOR] = m_PowerFactorPage;

            this.m_PowerFactorPage.Selected = false;

            m_Buttons[MEN_ID_POWER_FACTOR] = this.toolStripButtonPowerFactor;
            // Unlike most pages, the toolbar text here is a literal instead of a resource string.
            this.toolStripButtonPowerFactor.Text = "Power Factor";
            this.toolStripButtonPowerFactor.Tag = MEN_ID_POWER_FACTOR;
        }

        private void CreateTRVPage()
        {
            this.m_TRVPage = new TRVPage(this);
            this.panel2.Controls.Add(this.m_TRVPage);
            this.m_TRVPage.Location = new System.Drawing.Point(2, 3);
            this.m_TRVPage.Name = "TTRVPage";
            this.m_TRVPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_TRV] = m_TRVPage;

            this.m_TRVPage.Selected = false;

            m_Buttons[MEN_ID_TRV] = this.toolStripButtonTRV;
            this.toolStripButtonTRV.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_TRV;
            this.toolStripButtonTRV.Tag = MEN_ID_TRV;
        }

        /// <summary>
        /// The formula search button has no Tag in the designer, so the int Tag set here is the
        /// only one OnToolButtonClick can parse for it.
        /// </summary>
        private void CreatFormulaSearchPage()
        {
            this.m_FormulaSearchPage = new FormulaSearchPage(this);
            this.panel2.Controls.Add(this.m_FormulaSearchPage);
            this.m_FormulaSearchPage.Location = new System.Drawing.Point(2, 3);
            this.m_FormulaSearchPage.Name = "FormulaSearchPage";
            this.m_FormulaSearchPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_FORMULA_SEARCH] = m_FormulaSearchPage;

            this.m_FormulaSearchPage.Selected = false;

            m_Buttons[MEN_ID_FORMULA_SEARCH] = this.toolStripButtonFormulaSearch;
            this.toolStripButtonFormulaSearch.Text = "Formula Search";
            this.toolStripButtonFormulaSearch.Tag = MEN_ID_FORMULA_SEARCH;
        }

        /// <summary>
        /// As with formula search, the action time button gets its only Tag here.
        /// </summary>
        private void CreatActionTimePage()
        {
            this.m_ActionTimePage = new ActionTimePage(this);
            this.panel2.Controls.Add(this.m_ActionTimePage);
            this.m_ActionTimePage.Location = new System.Drawing.Point(2, 3);
            this.m_ActionTimePage.Name = "ActionTimePage";
            this.m_ActionTimePage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_ACTION_TIME] = m_ActionTimePage;

            this.m_ActionTimePage.Selected = false;

            m_Buttons[MEN_ID_ACTION_TIME] = this.toolStripButtonActionTime;
            this.toolStripButtonActionTime.Text = "Action time";
            this.toolStripButtonActionTime.Tag = MEN_ID_ACTION_TIME;
        }

        private void CreateSTCPage()
        {
            this.m_STCPage = new STCPage(this);
            this.panel2.Controls.Add(this.m_STCPage);
            this.m_STCPage.Location = new System.Drawing.Point(2, 3);
            this.m_STCPage.Name = "TSTCPage";
            this.m_STCPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_STC] = m_STCPage;

            this.m_STCPage.Selected = false;

            m_Buttons[MEN_ID_STC] = this.toolStripButtonSTC;
            this.toolStripButtonSTC.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_STC;
            this.toolStripButtonSTC.Tag = MEN_ID_STC;
        }

        private void CreateRMSPage()
        {
            this.m_RMSPage = new RMSPage(this);
            this.panel2.Controls.Add(this.m_RMSPage);
            this.m_RMSPage.Location = new System.Drawing.Point(2, 3);
            this.m_RMSPage.Name = "TRMSPage";
            this.m_RMSPage.Dock = System.Windows.Forms.DockStyle.Fill;

            m_Entry_Forms[MEN_ID_RMS] = m_RMSPage;

            this.m_RMSPage.Selected = false;

            m_Buttons[MEN_ID_RMS] = this.toolStripButtonRMS;
            this.toolStripButtonRMS.Text = Perception.Sheets.STLVerification.Properties.Resources.MEN_RMS;
            this.toolStripButtonRMS.Tag = MEN_ID_RMS;
        }
        /// <summary>
        /// Order matters here. InitializeComponent must first create the buttons. The array must be
        /// filled before InitMenuButtons, which labels, tags and bolds through m_aMenuButtons. The
        /// pages are created last.
        /// </summary>
        private void Construct()
        {
            this.InitializeComponent();


            this.m_aMenuButtons[0] = btnMenu1;
            this.m_aMenuButtons[1] = btnMenu2;
            this.m_aMenuButtons[2] = btnMenu3;
            this.m_aMenuButtons[3] = btnMenu4;
            this.m_aMenuButtons[4] = btnMenu5;
            this.m_aMenuButtons[5] = btnMenu6;
            this.m_aMenuButtons[6] = btnMenu7;
            this.m_aMenuButtons[7] = btnMenu8;
            this.m_aMenuButtons[8] = btnMenu9;
            this.m_aMenuButtons[9] = btnMenu10;
            this.m_aMenuButtons[10] = btnMenu11;
            this.m_aMenuButtons[11] = btnMenu12;
            this.m_aMenuButtons[12] = btnMenu13;


            // Must follow the array fill, because it indexes m_aMenuButtons by page ID and its
            // closing selection sets the font on all thirteen entries.
            InitMenuButtons();


            // set the user name
            this.UserName = Perception.Sheets.STLVerification.Properties.Resources.IDS_USERNAME;

            // An exception from any Create method ends the sequence and is caught below. Pages
            // after the failing one then keep null slots in both m_Entry_Forms and m_Buttons.
            try
            {

                this.CreateIntroPage();
                this.CreateSTLBasePage();
                this.CreateTRVPage();
                this.CreateRMSPage();
                this.CreateSTCPage();
                this.CreateNoLoadPage();
                this.CreateContactSpeedPage();
                this.CreateSTLInfoPage();
                this.CreatePowerfactorPage();
                this.CreateZENLELIXExamplePage();
                this.CreateShortCircuitTimeConstantPage();
                this.CreatFormulaSearchPage();
                this.CreatActionTimePage();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Initializes the base with the host program, then each existing page, then shows the
        /// intro page. Success is both stored in InitializeState and returned. Any exception skips
        /// the remaining steps and returns Failed without storing it.
        /// </summary>
        public override InitializeState Initialize(Perception.IProgram iProgram)
        {
            try
            {
                base.Initialize(iProgram);

                // IProgram is read after base.Initialize, so the data manager depends on what the
                // base kept from iProgram.
                if (this.IProgram != null)
                {
                    this.m_DataManager = new DataSrcManager.DataManagerClass();
                }

                // --------------------------------------------
                // INITIALIZE ALL SHEET-CONTROLS
                foreach (STLVerification.BaseEntry oForm in this.m_Entry_Forms)
                    if (oForm != null)
                        oForm.Initialize();

                // Repeats the selection made in InitMenuButtons, now after every page has been
                // initialized.
                SelectMenuUserControl(MEN_ID_INTRO);

                // Set only once all pages have initialized without an exception.
                this.InitializeState = Perception.Sheets.InitializeState.Success;
                return InitializeState;
            }
            catch (System.Exception exception)
            {
            }
            return Perception.Sheets.InitializeState.Failed;
        }

        /// <summary>
        /// Enables or disables all left-hand and toolbar buttons together, then notifies the host.
        /// Every slot of both arrays must hold a button; all thirteen are filled once Construct has
        /// run each Create method.
        /// </summary>
        public void EnabletaskPanelGroupMenu(bool bEnabled)
        {
            // set all menu buttons to enabled
            foreach (System.Windows.Forms.Button oButton in m_aMenuButtons)
                oButton.Enabled = bEnabled;

            // set all toolstripbuttons to enabled
            foreach (System.Windows.Forms.ToolStripButton oButton2 in m_Buttons)
                oButton2.Enabled = bEnabled;

            // #################################################
            // # fire event to update the sheet toolbar
            OnToolItemsUpdated(new EventArgs());
        }

        /// <summary>
        /// Read-only public view of the base class's IProgram.
        /// </summary>
        public Perception.IProgram ProgramInt
        {
            get { return this.IProgram; }
        }

        /// <summary>
        /// Labels each left-hand button "n. text", where n is the page ID plus 1, and stores the ID
        /// as a boxed int in Tag for btnMenuClick. The numbers follow the buttons' top-to-bottom
        /// order. For example, MEN_ID_TRV is 6, so btnMenu7 at y = 189 reads "7. " followed by the
        /// TRV resource text. Action time uses MEN_IDS for its number, which is 13 = 12 + 1.
        /// </summary>
        private void InitMenuButtons()
        {
            this.m_aMenuButtons[MEN_ID_INTRO].Text = string.Format("{0}. {1}", 1, Properties.Resources.MEN_Intro);
            this.m_aMenuButtons[MEN_ID_INTRO].Tag = MEN_ID_INTRO;

            this.m_aMenuButtons[MEN_ID_STL_BASE].Text = string.Format("{0}. {1}", 2, Properties.Resources.MEN_STLBASE);
            this.m_aMenuButtons[MEN_ID_STL_BASE].Tag = MEN_ID_STL_BASE;

            this.m_aMenuButtons[MEN_ID_TRV].Text = string.Format("{0}. {1}", 7, Properties.Resources.MEN_TRV);
            this.m_aMenuButtons[MEN_ID_TRV].Tag = MEN_ID_TRV;

            this.m_aMenuButtons[MEN_ID_RMS].Text = string.Format("{0}. {1}", 3, Properties.Resources.MEN_RMS);
            this.m_aMenuButtons[MEN_ID_RMS].Tag = MEN_ID_RMS;

            this.m_aMenuButtons[MEN_ID_STC].Text = string.Format("{0}. {1}", 4, Properties.Resources.MEN_STC);
            this.m_aMenuButtons[MEN_ID_STC].Tag = MEN_ID_STC;

            this.m_aMenuButtons[MEN_ID_NOLOAD].Text = string.Format("{0}. {1}", 5, Properties.Resources.MEN_NOLOAD);
            this.m_aMenuButtons[MEN_ID_NOLOAD].Tag = MEN_ID_NOLOAD;


            this.m_aMenuButtons[MEN_ID_SPEED].Text = string.Format("{0}. {1}", 6, Properties.Resources.MEN_SPEED);
            this.m_aMenuButtons[MEN_ID_SPEED].Tag = MEN_ID_SPEED;

            this.m_aMenuButtons[MEN_ID_STL_INFO].Text = string.Format("{0}. {1}", 11, Properties.Resources.MEN_STLINFO);
            this.m_aMenuButtons[MEN_ID_STL_INFO].Tag = MEN_ID_STL_INFO;

            // Power factor uses literal text here, matching its toolbar button.
            this.m_aMenuButtons[MEN_ID_POWER_FACTOR].Text = string.Format("{0}. {1}", 8, "Power Factor");
            this.m_aMenuButtons[MEN_ID_POWER_FACTOR].Tag = MEN_ID_POWER_FACTOR;

            this.m_aMenuButtons[MEN_ID_ZENLELIX_EXAMPLE].Text = string.Format("{0}. {1}", 10, Properties.Resources.MEN_ZENLELIX_EXAMPLE);
            this.m_aMenuButtons[MEN_ID_ZENLELIX_EXAMPLE].Tag = MEN_ID_ZENLELIX_EXAMPLE;

            this.m_aMenuButtons[MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT].Text = string.Format("{0}. {1}", 9, Properties.Resources.MEN_SHORT_CIRCUIT_TIME_CONSTANT);
            this.m_aMenuButtons[MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT].Tag = MEN_ID_SHORT_CIRCUIT_TIME_CONSTANT;


            this.m_aMenuButtons[MEN_ID_FORMULA_SEARCH].Text = string.Format("{0}. {1}", 12, "Fomula Search");
            this.m_aMenuButtons[MEN_ID_FORMULA_SEARCH].Tag = MEN_ID_FORMULA_SEARCH;

            this.m_aMenuButtons[MEN_ID_ACTION_TIME].Text = string.Format("{0}. {1}", MEN_IDS, "Action time");
            this.m_aMenuButtons[MEN_ID_ACTION_TIME].Tag = MEN_ID_ACTION_TIME;


            // Selecting here makes the intro button bold before Construct creates the pages;
            // Initialize selects the intro page again later.
            SelectMenuUserControl(MEN_ID_INTRO);
            this.MenuPanel.BackColor = System.Drawing.SystemColors.ControlDark;
        }

        /**
        * @fn SelectMenuUserControl
        * @param - [in] aMenuID - id for the select user control (menu page)
        * @brief Selects the user control for the selected menu item
        **/
        private void SelectMenuUserControl(int aMenuID)
        {
            // IDs outside 0..12 are ignored, so a stray Tag value leaves the current selection and
            // fonts unchanged.
            if (aMenuID >= 0 && aMenuID < MEN_IDS)
            {
                //------------------------------------
                // make the selected items bold
                MakeSelectedItemBold(aMenuID);

                // Walks every slot so that at most one page ends up Selected, namely the one at
                // aMenuID if it exists; empty slots are skipped.
                for (int ii = 0; ii < MEN_IDS; ii++)
                {
                    if (ii == aMenuID)
                    {
                        // create the ZENLELIX example page on demand if it does not exist yet
                        if ((m_Entry_Forms[MEN_ID_ZENLELIX_EXAMPLE]) == null)
                        {
                            CreateZENLELIXExamplePage();
                        }

                        // Still checked, because the requested slot may be null if its Create
                        // method has not run.
                        if (this.m_Entry_Forms[ii] != null)
                            this.m_Entry_Forms[ii].Selected = true;
                    }
                    else
                    {
                        if (this.m_Entry_Forms[ii] != null)
                            this.m_Entry_Forms[ii].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every left-hand button to the regular font, then sets only nIndex bold. nIndex
        /// must be a valid page ID, which SelectMenuUserControl checks before calling. Every slot
        /// of m_aMenuButtons must hold a button.
        /// </summary>
        private void MakeSelectedItemBold(int nIndex)
        {
            System.Drawing.Font oNormalFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font oBoldFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            foreach (System.Windows.Forms.Button oButton in m_aMenuButtons)
                oButton.Font = oNormalFont;
            m_aMenuButtons[nIndex].Font = oBoldFont;
        }

        /// <summary>
        /// Name of the sheet shown in the menu; falls back to the default
        /// user name if none is set.
        /// </summary>
        public override string MenuName
        {
            get
            {

                if (string.IsNullOrEmpty(this.UserName))
                    return Perception.Sheets.STLVerification.Properties.Resources.IDS_USERNAME;

                return this.UserName;
            }
        }



        /// <summary>
        /// Returns the same field as the explicit IUserSheet.Icon getter, so both report any icon
        /// set through that interface.
        /// </summary>
        public override Icon Icon
        {
            get { return this._sheetIcon; }
        }

        /// <summary>
        /// Runs the base restore, then builds controls and pages exactly as the public constructor
        /// does, then calls Deserialize.
        /// </summary>
        protected STLSheet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Construct();

            this.Deserialize(info, context);
        }

        /// <summary>
        /// Writes nothing into info, matching Deserialize, which reads nothing back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {

        }

        /// <summary>
        /// Handles every toolbar button. The Tag is turned into text and parsed, so both the int
        /// Tags set by the Create methods and any remaining designer string Tags work. For example,
        /// Tag 6 gives "6", which parses to 6 and selects the TRV page. A missing or non-numeric
        /// Tag does nothing.
        /// </summary>
        private void OnToolButtonClick(object sender, EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                var btn = sender as ToolStripButton;
                if (btn.Tag != null)
                {
                    string tag = btn.Tag.ToString();
                    int aID;
                    if (int.TryParse(tag, out aID))
                    {
                        SelectMenuUserControl(aID);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new array holding the context menu's single About item for the host's menu.
        /// </summary>
        public override ToolStripItem[] GetDynamicMenu()
        {
            ToolStripItem[] arTSI = new ToolStripItem[this.STLcontextMenuStrip.Items.Count];
            this.STLcontextMenuStrip.Items.CopyTo(arTSI, 0);
            return arTSI;
        }

        /// <summary>
        /// Returns a new array that holds the hidden toolStrip's items in designer order. The items
        /// themselves are the same objects whose Enabled state EnabletaskPanelGroupMenu changes.
        /// </summary>
        public override ToolStripItem[] GetDynamicToolBar()
        {
            ToolStripItem[] arTSI = null;
            arTSI = new ToolStripItem[this.toolStrip.Items.Count];
            this.toolStrip.Items.CopyTo(arTSI, 0);
            return arTSI;
        }

        /// <summary>
        /// This sheet keeps no percentages: GetPercentages leaves the list unchanged and
        /// SetPercentages ignores it.
        /// </summary>
        public void GetPercentages(List<double> percentages)
        {
        }

        /// <summary>
        /// Always reports the sheet as read-only to the host.
        /// </summary>
        public bool IsReadWrite()
        {
            return false;
        }

        public void SetPercentages(List<double> percentages)
        {
        }

        /// <summary>
        /// Clearing has no effect; pages keep their state.
        /// </summary>
        public void ClearSheet()
        {
        }

        public void SetActiveDisplay(Display ADisplay)
        {
            m_ActiveDisplay = ADisplay;
        }

        public IDisplay ActiveDisplay
        {
            get { return m_ActiveDisplay; }
        }

        /// <summary>
        /// No components can be added; every call returns null for any E.
        /// </summary>
        public E AddComponent<E>() where E : class, ISheetComponent
        {
            return null;
        }

        /// <summary>
        /// Always reports split mode 0 and discards any assigned value.
        /// </summary>
        public int SplitMode
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// The setter stores the new icon and then raises OnUserNameChanged with EventArgs.Empty.
        /// The public Icon override reads the same field, so both properties return the new icon.
        /// </summary>
        Icon IUserSheet.Icon
        {
            get
            {
                return _sheetIcon;
            }
            set
            {
                this._sheetIcon = value;
                this.OnUserNameChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles all thirteen left-hand buttons. Tag must be the boxed int stored by
        /// InitMenuButtons, because it is cast directly here instead of being parsed like toolbar
        /// Tags.
        /// </summary>
        private void btnMenuClick(object sender, EventArgs e)
        {
            var btn = sender as Button;
            int id = (int)btn.Tag;
            SelectMenuUserControl(id);
        }

        /// <summary>
        /// Both splitter getters report 0 for both values, and the two setters below ignore their
        /// arguments.
        /// </summary>
        public void GetPercentageHorSplitters(out int PercentageMain, out int PercentageXtra)
        {
            PercentageMain = 0;
            PercentageXtra = 0;
        }

        public void GetPercentageVerSplitters(out int PercentageMain, out int PercentageXtra)
        {
            PercentageMain = 0;
            PercentageXtra = 0;
        }

        public void SetPercentageHorSplitters(int PercentageMain, int PercentageXtra)
        {
        }

        public void SetPercentageVerSplitters(int PercentageMain, int PercentageXtra)
        {
        }

        /// <summary>
        /// Runs when the inspector switches between small and large. Small keeps the inspector 228
        /// pixels high and pins it 3 pixels above the panel bottom. Large starts it 5 pixels below
        /// btnMenu13 and stretches it to 5 pixels above the bottom. Example with a MenuPanel 800
        /// high: small gives Top 800 - 228 - 3 = 569; large gives Top 363 + 23 + 5 = 391 and Height
        /// 800 - 391 - 5 = 404.
        /// </summary>
        private void DataSourcesInspector1_OnMoreLessResize(object sender, EventArgs e)
        {
            if (this.DataSourcesInspector1.SizeSmall)
            {
                //small size
                this.DataSourcesInspector1.Height = 228;
                // Height is set first because Top is computed from it.
                this.DataSourcesInspector1.Top = this.MenuPanel.Height - this.DataSourcesInspector1.Height - 3;
            }
            else
            {
                //large size
                this.DataSourcesInspector1.Top = this.btnMenu13.Top + this.btnMenu13.Height + 5;
                // Top was set on the line above, so the height fills the space left down to 5
                // pixels from the panel bottom.
                this.DataSourcesInspector1.Height = this.MenuPanel.Height - this.DataSourcesInspector1.Top - 5;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally with this sheet as owner; the handler returns only after the box
            // closes.
            var oAbout = new AboutBox();
            oAbout.ShowDialog(this);
        }
    }
}

using Perception.Controls;

namespace Perception.Sheets.STLVerification
{
    partial class PowerFactorPage
    {
        private System.Windows.Forms.ImageList imageList1;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Perception.Sheets.STLVerification.PowerFactorPage));
            imageList1 = new System.Windows.Forms.ImageList(components);
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            panel2 = new System.Windows.Forms.Panel();
            PowerFactorDisplay = new PerceptionDisplay();
            pnlTitle = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            tabControlTDG = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            richTextBox1 = new System.Windows.Forms.RichTextBox();
            tabPreparationsPowerFactor = new System.Windows.Forms.TabPage();
            btnInitFormulas = new System.Windows.Forms.Button();
            dssVoltage = new Perception.NavigatorTrees.DataSourceSelector();
            dssCurrent = new Perception.NavigatorTrees.DataSourceSelector();
            label37 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label41 = new System.Windows.Forms.Label();
            btnRecordingOpener = new System.Windows.Forms.Button();
            tabPage2 = new System.Windows.Forms.TabPage();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage4 = new System.Windows.Forms.TabPage();
            groupBox1 = new System.Windows.Forms.GroupBox();
            panel3 = new System.Windows.Forms.Panel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            btnStartOfCalculations2 = new System.Windows.Forms.Button();
            tabControl2 = new System.Windows.Forms.TabControl();
            tabPage6 = new System.Windows.Forms.TabPage();
            label9 = new System.Windows.Forms.Label();
            edtPowerfactor = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            edtMainsFreq = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            edtAsymmetry = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            edtPhaseShift1 = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            edtPhaseShift2 = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            edtAveragePhaseShift = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            tabPage7 = new System.Windows.Forms.TabPage();
            label69 = new System.Windows.Forms.Label();
            txtITrueRMS = new System.Windows.Forms.TextBox();
            label70 = new System.Windows.Forms.Label();
            label65 = new System.Windows.Forms.Label();
            txtIRMS3Crest = new System.Windows.Forms.TextBox();
            label67 = new System.Windows.Forms.Label();
            label63 = new System.Windows.Forms.Label();
            txtURMSClose = new System.Windows.Forms.TextBox();
            label64 = new System.Windows.Forms.Label();
            label60 = new System.Windows.Forms.Label();
            txtURMSOpen = new System.Windows.Forms.TextBox();
            label61 = new System.Windows.Forms.Label();
            btnStartOfCalculations1 = new System.Windows.Forms.Button();
            btnCrestPosCheck = new System.Windows.Forms.Button();
            label71 = new System.Windows.Forms.Label();
            btnInfoSymmetricalPowerfactor = new System.Windows.Forms.Button();
            edtStartofCalculations = new System.Windows.Forms.TextBox();
            button1 = new System.Windows.Forms.Button();
            label72 = new System.Windows.Forms.Label();
            edtFirstZeroVoltage = new System.Windows.Forms.TextBox();
            btnSecondLastVoltageZeroCursor2 = new System.Windows.Forms.Button();
            label6 = new System.Windows.Forms.Label();
            btnSecondLastVoltageZeroCursor1 = new System.Windows.Forms.Button();
            edtStartofCurrent = new System.Windows.Forms.TextBox();
            btnStartOfCurrentCursor2 = new System.Windows.Forms.Button();
            label7 = new System.Windows.Forms.Label();
            btnStartOfCurrentCursor1 = new System.Windows.Forms.Button();
            edtFirstCrestCurrent = new System.Windows.Forms.TextBox();
            btnSecondZeroVoltageCursor2 = new System.Windows.Forms.Button();
            label8 = new System.Windows.Forms.Label();
            btnSecondZeroVoltageCursor1 = new System.Windows.Forms.Button();
            edtFirstCrestCurrentValue = new System.Windows.Forms.TextBox();
            btnFirstZeroVoltageCursor2 = new System.Windows.Forms.Button();
            label10 = new System.Windows.Forms.Label();
            btnFirstZeroVoltageCursor1 = new System.Windows.Forms.Button();
            edtSecondCrestCurrent = new System.Windows.Forms.TextBox();
            btnSecondZeroCurrentCursor2 = new System.Windows.Forms.Button();
            label11 = new System.Windows.Forms.Label();
            btnSecondZeroCurrentCursor1 = new System.Windows.Forms.Button();
            edtSecondCrestCurrentValue = new System.Windows.Forms.TextBox();
            btnFirstZeroCurrentCursor2 = new System.Windows.Forms.Button();
            label15 = new System.Windows.Forms.Label();
            btnFirstZeroCurrentCursor1 = new System.Windows.Forms.Button();
            edtLastVoltageZero = new System.Windows.Forms.TextBox();
            label32 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            edtSecondZeroVoltage = new System.Windows.Forms.TextBox();
            edtSecondLastVoltageZero = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            edtSecondZeroCurrent = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            btnFirstCrestCurrentCursor1 = new System.Windows.Forms.Button();
            label28 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            edtFirstZeroCurrent = new System.Windows.Forms.TextBox();
            btnFirstCrestCurrentCursor2 = new System.Windows.Forms.Button();
            label29 = new System.Windows.Forms.Label();
            btnSecondCrestCurrentCursor1 = new System.Windows.Forms.Button();
            btnLastVoltageZeroCursor2 = new System.Windows.Forms.Button();
            btnSecondCrestCurrentCursor2 = new System.Windows.Forms.Button();
            btnLastVoltageZeroCursor1 = new System.Windows.Forms.Button();
            panel4 = new System.Windows.Forms.Panel();
            grpPowerFacorCalculations = new System.Windows.Forms.GroupBox();
            txtBoxFrequencySymmetrical = new System.Windows.Forms.TextBox();
            label73 = new System.Windows.Forms.Label();
            label76 = new System.Windows.Forms.Label();
            chkAutoSkipInvalidCrestPos = new System.Windows.Forms.CheckBox();
            chkAutoSkip = new System.Windows.Forms.CheckBox();
            nupSkip = new System.Windows.Forms.NumericUpDown();
            label59 = new System.Windows.Forms.Label();
            chkUseCursor2AsEnd = new System.Windows.Forms.CheckBox();
            chkUseCursor1AsStart = new System.Windows.Forms.CheckBox();
            chkEnableAsymmetryCheck = new System.Windows.Forms.CheckBox();
            label16 = new System.Windows.Forms.Label();
            btnStartPowerfactorCalc = new System.Windows.Forms.Button();
            tabPage5 = new System.Windows.Forms.TabPage();
            panel6 = new System.Windows.Forms.Panel();
            groupBox3 = new System.Windows.Forms.GroupBox();
            txtAsymmetricalPowerfactor2 = new System.Windows.Forms.TextBox();
            label58 = new System.Windows.Forms.Label();
            txtAsymmetricalPowerfactorDecimals = new System.Windows.Forms.TextBox();
            GrpBoxPredefinedPositions = new System.Windows.Forms.GroupBox();
            txtFirstTimingPoint = new System.Windows.Forms.TextBox();
            label68 = new System.Windows.Forms.Label();
            label66 = new System.Windows.Forms.Label();
            txtSecondTimingPoint = new System.Windows.Forms.TextBox();
            label55 = new System.Windows.Forms.Label();
            label54 = new System.Windows.Forms.Label();
            btnSetFirstTimingPoint1 = new System.Windows.Forms.Button();
            btnSetFirstTimingPoint2 = new System.Windows.Forms.Button();
            btnSetSecondTimingPoint1 = new System.Windows.Forms.Button();
            btnSetSecondTimingPoint2 = new System.Windows.Forms.Button();
            label53 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            txtACRMS = new System.Windows.Forms.TextBox();
            label52 = new System.Windows.Forms.Label();
            label50 = new System.Windows.Forms.Label();
            txtAsymmetricalRMS = new System.Windows.Forms.TextBox();
            label51 = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            txtDirectComponent = new System.Windows.Forms.TextBox();
            label44 = new System.Windows.Forms.Label();
            txtA1 = new System.Windows.Forms.TextBox();
            label45 = new System.Windows.Forms.Label();
            label46 = new System.Windows.Forms.Label();
            txtBap = new System.Windows.Forms.TextBox();
            label47 = new System.Windows.Forms.Label();
            label48 = new System.Windows.Forms.Label();
            txtAap = new System.Windows.Forms.TextBox();
            label49 = new System.Windows.Forms.Label();
            label62 = new System.Windows.Forms.Label();
            txtAsymmetricalRatio = new System.Windows.Forms.TextBox();
            label74 = new System.Windows.Forms.Label();
            txtAsymmetricalPowerfactor = new System.Windows.Forms.TextBox();
            label75 = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            Display = new System.Windows.Forms.GroupBox();
            label57 = new System.Windows.Forms.Label();
            chkShowRatio = new System.Windows.Forms.CheckBox();
            chkShowDirectComponent = new System.Windows.Forms.CheckBox();
            chkShowAsymmetricalRMS = new System.Windows.Forms.CheckBox();
            chkShowEnvelopes = new System.Windows.Forms.CheckBox();
            panel5 = new System.Windows.Forms.Panel();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnInfoAsymmetricalPowerFactor = new System.Windows.Forms.Button();
            label56 = new System.Windows.Forms.Label();
            radioUseCursor1TimePosition = new System.Windows.Forms.RadioButton();
            radioUsePredefinedPosition = new System.Windows.Forms.RadioButton();
            txtFrequency = new System.Windows.Forms.TextBox();
            label39 = new System.Windows.Forms.Label();
            label40 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            btnCalculateAsymmetricalPowerFactor = new System.Windows.Forms.Button();
            tabPage3 = new System.Windows.Forms.TabPage();
            PowerFactorTable = new Perception.Components.Table();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            panel2.SuspendLayout();
            pnlTitle.SuspendLayout();
            tabControlTDG.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPreparationsPowerFactor.SuspendLayout();
            tabPage2.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage4.SuspendLayout();
            groupBox1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            tabControl2.SuspendLayout();
            tabPage6.SuspendLayout();
            tabPage7.SuspendLayout();
            panel4.SuspendLayout();
            grpPowerFacorCalculations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nupSkip).BeginInit();
            tabPage5.SuspendLayout();
            panel6.SuspendLayout();
            groupBox3.SuspendLayout();
            GrpBoxPredefinedPositions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            Display.SuspendLayout();
            panel5.SuspendLayout();
            groupBox2.SuspendLayout();
            tabPage3.SuspendLayout();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Magenta;
            imageList1.Images.SetKeyName(0, "Cursor2b.PNG");
            imageList1.Images.SetKeyName(1, "Cursor1b.PNG");
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            splitContainer1.Panel2.Controls.Add(tabControlTDG);
            splitContainer1.Size = new System.Drawing.Size(1412, 762);
            splitContainer1.SplitterDistance = 400;
            splitContainer1.TabIndex = 5;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            splitContainer2.Panel1Collapsed = true;
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            splitContainer2.Panel2.Controls.Add(panel2);
            splitContainer2.Panel2.Controls.Add(pnlTitle);
            splitContainer2.Size = new System.Drawing.Size(1412, 400);
            splitContainer2.SplitterDistance = 160;
            splitContainer2.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(PowerFactorDisplay);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 53);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1412, 347);
            panel2.TabIndex = 3;
            // 
            // PowerFactorDisplay
            // 
            PowerFactorDisplay.AcquisitionView = TimeView.AcquisitionView.Over;
            PowerFactorDisplay.CursorWindowShowing = false;
            PowerFactorDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            PowerFactorDisplay.Location = new System.Drawing.Point(0, 0);
            PowerFactorDisplay.Name = "PowerFactorDisplay";
            PowerFactorDisplay.Restrictions = Perception.RestrictionsType.None;
            PowerFactorDisplay.ReviewType = TimeView.ReviewModeType.None;
            PowerFactorDisplay.SingleView = false;
            PowerFactorDisplay.Size = new System.Drawing.Size(1412, 347);
            PowerFactorDisplay.TabIndex = 0;
            PowerFactorDisplay.UserName = "PowerfactorDisplay";
            // 
            // pnlTitle
            // 
            pnlTitle.Controls.Add(lblTitle);
            pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTitle.Location = new System.Drawing.Point(0, 0);
            pnlTitle.Name = "pnlTitle";
            pnlTitle.Size = new System.Drawing.Size(1412, 53);
            pnlTitle.TabIndex = 2;
            // 
            // lblTitle
            // 
            lblTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitle.Location = new System.Drawing.Point(5, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblTitle.Size = new System.Drawing.Size(1401, 36);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "?";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTitle.DoubleClick += lblTitle_DoubleClick;
            // 
            // tabControlTDG
            // 
            tabControlTDG.Controls.Add(tabPage1);
            tabControlTDG.Controls.Add(tabPreparationsPowerFactor);
            tabControlTDG.Controls.Add(tabPage2);
            tabControlTDG.Controls.Add(tabPage3);
            tabControlTDG.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlTDG.Location = new System.Drawing.Point(0, 0);
            tabControlTDG.Name = "tabControlTDG";
            tabControlTDG.SelectedIndex = 0;
            tabControlTDG.Size = new System.Drawing.Size(1412, 358);
            tabControlTDG.TabIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.AutoScroll = true;
            tabPage1.Controls.Add(richTextBox1);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(1404, 332);
            tabPage1.TabIndex = 1;
            tabPage1.Text = "Explanation";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // richTextBox1
            // 
            richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            richTextBox1.Location = new System.Drawing.Point(3, 3);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.ReadOnly = true;
            richTextBox1.Size = new System.Drawing.Size(1398, 326);
            richTextBox1.TabIndex = 24;
            richTextBox1.Text = "";
            richTextBox1.WordWrap = false;
            // 
            // tabPreparationsPowerFactor
            // 
            tabPreparationsPowerFactor.AutoScroll = true;
            tabPreparationsPowerFactor.Controls.Add(btnInitFormulas);
            tabPreparationsPowerFactor.Controls.Add(dssVoltage);
            tabPreparationsPowerFactor.Controls.Add(dssCurrent);
            tabPreparationsPowerFactor.Controls.Add(label37);
            tabPreparationsPowerFactor.Controls.Add(label36);
            tabPreparationsPowerFactor.Controls.Add(label41);
            tabPreparationsPowerFactor.Controls.Add(btnRecordingOpener);
            tabPreparationsPowerFactor.Location = new System.Drawing.Point(4, 22);
            tabPreparationsPowerFactor.Name = "tabPreparationsPowerFactor";
            tabPreparationsPowerFactor.Padding = new System.Windows.Forms.Padding(3);
            tabPreparationsPowerFactor.Size = new System.Drawing.Size(1404, 332);
            tabPreparationsPowerFactor.TabIndex = 3;
            tabPreparationsPowerFactor.Text = "Preparations";
            tabPreparationsPowerFactor.UseVisualStyleBackColor = true;
            // 
            // btnInitFormulas
            // 
            btnInitFormulas.Location = new System.Drawing.Point(104, 166);
            btnInitFormulas.Name = "btnInitFormulas";
            btnInitFormulas.Size = new System.Drawing.Size(344, 23);
            btnInitFormulas.TabIndex = 19;
            btnInitFormulas.Text = "Generate power factor calculating Formulas";
            btnInitFormulas.UseVisualStyleBackColor = true;
            btnInitFormulas.Click += btnInitFormulas_Click;
            // 
            // dssVoltage
            // 
            dssVoltage.BlockSearchResultListOnNumericalInput = true;
            dssVoltage.Location = new System.Drawing.Point(104, 96);
            dssVoltage.MaximumSize = new System.Drawing.Size(1000, 24);
            dssVoltage.MinimumSize = new System.Drawing.Size(50, 24);
            dssVoltage.Name = "dssVoltage";
            dssVoltage.Size = new System.Drawing.Size(344, 24);
            dssVoltage.TabIndex = 18;
            // 
            // dssCurrent
            // 
            dssCurrent.BlockSearchResultListOnNumericalInput = true;
            dssCurrent.Location = new System.Drawing.Point(104, 66);
            dssCurrent.MaximumSize = new System.Drawing.Size(1000, 24);
            dssCurrent.MinimumSize = new System.Drawing.Size(50, 24);
            dssCurrent.Name = "dssCurrent";
            dssCurrent.Size = new System.Drawing.Size(344, 24);
            dssCurrent.TabIndex = 17;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(20, 102);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(78, 13);
            label37.TabIndex = 16;
            label37.Text = "Voltage Signal:";
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(22, 72);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(76, 13);
            label36.TabIndex = 15;
            label36.Text = "Current Signal:";
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Location = new System.Drawing.Point(10, 20);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(464, 13);
            label41.TabIndex = 14;
            label41.Text = "If you do not have opened a recording yet you can do this quickly via this Open recording button.";
            // 
            // btnRecordingOpener
            // 
            btnRecordingOpener.Location = new System.Drawing.Point(474, 15);
            btnRecordingOpener.Name = "btnRecordingOpener";
            btnRecordingOpener.Size = new System.Drawing.Size(118, 23);
            btnRecordingOpener.TabIndex = 13;
            btnRecordingOpener.Text = "&Open recording";
            btnRecordingOpener.UseVisualStyleBackColor = true;
            btnRecordingOpener.Click += btnRecordingOpener_Click;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(tabControl1);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(1404, 332);
            tabPage2.TabIndex = 2;
            tabPage2.Text = "Output";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Location = new System.Drawing.Point(3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(1398, 326);
            tabControl1.TabIndex = 3;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(groupBox1);
            tabPage4.Controls.Add(panel4);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new System.Windows.Forms.Padding(3);
            tabPage4.Size = new System.Drawing.Size(1390, 300);
            tabPage4.TabIndex = 0;
            tabPage4.Text = "Symmetrical";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(panel3);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(178, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1209, 294);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            // 
            // panel3
            // 
            panel3.AutoScroll = true;
            panel3.Controls.Add(pictureBox2);
            panel3.Controls.Add(btnStartOfCalculations2);
            panel3.Controls.Add(tabControl2);
            panel3.Controls.Add(btnStartOfCalculations1);
            panel3.Controls.Add(btnCrestPosCheck);
            panel3.Controls.Add(label71);
            panel3.Controls.Add(btnInfoSymmetricalPowerfactor);
            panel3.Controls.Add(edtStartofCalculations);
            panel3.Controls.Add(button1);
            panel3.Controls.Add(label72);
            panel3.Controls.Add(edtFirstZeroVoltage);
            panel3.Controls.Add(btnSecondLastVoltageZeroCursor2);
            panel3.Controls.Add(label6);
            panel3.Controls.Add(btnSecondLastVoltageZeroCursor1);
            panel3.Controls.Add(edtStartofCurrent);
            panel3.Controls.Add(btnStartOfCurrentCursor2);
            panel3.Controls.Add(label7);
            panel3.Controls.Add(btnStartOfCurrentCursor1);
            panel3.Controls.Add(edtFirstCrestCurrent);
            panel3.Controls.Add(btnSecondZeroVoltageCursor2);
            panel3.Controls.Add(label8);
            panel3.Controls.Add(btnSecondZeroVoltageCursor1);
            panel3.Controls.Add(edtFirstCrestCurrentValue);
            panel3.Controls.Add(btnFirstZeroVoltageCursor2);
            panel3.Controls.Add(label10);
            panel3.Controls.Add(btnFirstZeroVoltageCursor1);
            panel3.Controls.Add(edtSecondCrestCurrent);
            panel3.Controls.Add(btnSecondZeroCurrentCursor2);
            panel3.Controls.Add(label11);
            panel3.Controls.Add(btnSecondZeroCurrentCursor1);
            panel3.Controls.Add(edtSecondCrestCurrentValue);
            panel3.Controls.Add(btnFirstZeroCurrentCursor2);
            panel3.Controls.Add(label15);
            panel3.Controls.Add(btnFirstZeroCurrentCursor1);
            panel3.Controls.Add(edtLastVoltageZero);
            panel3.Controls.Add(label32);
            panel3.Controls.Add(label14);
            panel3.Controls.Add(edtSecondZeroVoltage);
            panel3.Controls.Add(edtSecondLastVoltageZero);
            panel3.Controls.Add(label33);
            panel3.Controls.Add(label21);
            panel3.Controls.Add(label34);
            panel3.Controls.Add(label22);
            panel3.Controls.Add(label23);
            panel3.Controls.Add(label35);
            panel3.Controls.Add(label24);
            panel3.Controls.Add(label30);
            panel3.Controls.Add(label25);
            panel3.Controls.Add(edtSecondZeroCurrent);
            panel3.Controls.Add(label26);
            panel3.Controls.Add(label31);
            panel3.Controls.Add(btnFirstCrestCurrentCursor1);
            panel3.Controls.Add(label28);
            panel3.Controls.Add(label27);
            panel3.Controls.Add(edtFirstZeroCurrent);
            panel3.Controls.Add(btnFirstCrestCurrentCursor2);
            panel3.Controls.Add(label29);
            panel3.Controls.Add(btnSecondCrestCurrentCursor1);
            panel3.Controls.Add(btnLastVoltageZeroCursor2);
            panel3.Controls.Add(btnSecondCrestCurrentCursor2);
            panel3.Controls.Add(btnLastVoltageZeroCursor1);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(3, 16);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1203, 275);
            panel3.TabIndex = 1;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            pictureBox2.Image = Perception.Sheets.STLVerification.Properties.Resources.SymmetricalPowerFactor;
            pictureBox2.Location = new System.Drawing.Point(865, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(338, 275);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 3;
            pictureBox2.TabStop = false;
            // 
            // btnStartOfCalculations2
            // 
            btnStartOfCalculations2.BackColor = System.Drawing.Color.Transparent;
            btnStartOfCalculations2.ImageIndex = 0;
            btnStartOfCalculations2.ImageList = imageList1;
            btnStartOfCalculations2.Location = new System.Drawing.Point(783, 205);
            btnStartOfCalculations2.Name = "btnStartOfCalculations2";
            btnStartOfCalculations2.Size = new System.Drawing.Size(18, 34);
            btnStartOfCalculations2.TabIndex = 75;
            btnStartOfCalculations2.Tag = "";
            btnStartOfCalculations2.UseVisualStyleBackColor = false;
            btnStartOfCalculations2.Click += btnStartOfCalculations2_Click;
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage6);
            tabControl2.Controls.Add(tabPage7);
            tabControl2.Location = new System.Drawing.Point(3, 5);
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            tabControl2.Size = new System.Drawing.Size(247, 202);
            tabControl2.TabIndex = 70;
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(label9);
            tabPage6.Controls.Add(edtPowerfactor);
            tabPage6.Controls.Add(label1);
            tabPage6.Controls.Add(edtMainsFreq);
            tabPage6.Controls.Add(label2);
            tabPage6.Controls.Add(edtAsymmetry);
            tabPage6.Controls.Add(label3);
            tabPage6.Controls.Add(edtPhaseShift1);
            tabPage6.Controls.Add(label4);
            tabPage6.Controls.Add(edtPhaseShift2);
            tabPage6.Controls.Add(label5);
            tabPage6.Controls.Add(edtAveragePhaseShift);
            tabPage6.Controls.Add(label12);
            tabPage6.Controls.Add(label13);
            tabPage6.Controls.Add(label17);
            tabPage6.Controls.Add(label18);
            tabPage6.Controls.Add(label19);
            tabPage6.Controls.Add(label20);
            tabPage6.Location = new System.Drawing.Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Padding = new System.Windows.Forms.Padding(3);
            tabPage6.Size = new System.Drawing.Size(239, 176);
            tabPage6.TabIndex = 0;
            tabPage6.Text = "Power factor";
            tabPage6.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 16);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(112, 13);
            label9.TabIndex = 3;
            label9.Text = "Power factor average:";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtPowerfactor
            // 
            edtPowerfactor.Location = new System.Drawing.Point(124, 13);
            edtPowerfactor.Name = "edtPowerfactor";
            edtPowerfactor.ReadOnly = true;
            edtPowerfactor.Size = new System.Drawing.Size(73, 20);
            edtPowerfactor.TabIndex = 4;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 42);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(91, 13);
            label1.TabIndex = 5;
            label1.Text = "Mains Frequency:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtMainsFreq
            // 
            edtMainsFreq.Location = new System.Drawing.Point(124, 39);
            edtMainsFreq.Name = "edtMainsFreq";
            edtMainsFreq.ReadOnly = true;
            edtMainsFreq.Size = new System.Drawing.Size(73, 20);
            edtMainsFreq.TabIndex = 6;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 68);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(60, 13);
            label2.TabIndex = 7;
            label2.Text = "Asymmetry:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtAsymmetry
            // 
            edtAsymmetry.Location = new System.Drawing.Point(124, 65);
            edtAsymmetry.Name = "edtAsymmetry";
            edtAsymmetry.ReadOnly = true;
            edtAsymmetry.Size = new System.Drawing.Size(73, 20);
            edtAsymmetry.TabIndex = 8;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 94);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(71, 13);
            label3.TabIndex = 9;
            label3.Text = "Phase shift 1:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtPhaseShift1
            // 
            edtPhaseShift1.Location = new System.Drawing.Point(124, 91);
            edtPhaseShift1.Name = "edtPhaseShift1";
            edtPhaseShift1.ReadOnly = true;
            edtPhaseShift1.Size = new System.Drawing.Size(73, 20);
            edtPhaseShift1.TabIndex = 10;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 120);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(71, 13);
            label4.TabIndex = 11;
            label4.Text = "Phase shift 2:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtPhaseShift2
            // 
            edtPhaseShift2.Location = new System.Drawing.Point(124, 117);
            edtPhaseShift2.Name = "edtPhaseShift2";
            edtPhaseShift2.ReadOnly = true;
            edtPhaseShift2.Size = new System.Drawing.Size(73, 20);
            edtPhaseShift2.TabIndex = 12;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 146);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(105, 13);
            label5.TabIndex = 13;
            label5.Text = "Average Phase shift:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtAveragePhaseShift
            // 
            edtAveragePhaseShift.Location = new System.Drawing.Point(124, 143);
            edtAveragePhaseShift.Name = "edtAveragePhaseShift";
            edtAveragePhaseShift.ReadOnly = true;
            edtAveragePhaseShift.Size = new System.Drawing.Size(73, 20);
            edtAveragePhaseShift.TabIndex = 14;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(203, 16);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(15, 13);
            label12.TabIndex = 0;
            label12.Text = "%";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(203, 68);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(15, 13);
            label13.TabIndex = 30;
            label13.Text = "%";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(203, 42);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(20, 13);
            label17.TabIndex = 1;
            label17.Text = "Hz";
            label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(203, 94);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(25, 13);
            label18.TabIndex = 32;
            label18.Text = "deg";
            label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(203, 120);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(25, 13);
            label19.TabIndex = 33;
            label19.Text = "deg";
            label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(203, 146);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(25, 13);
            label20.TabIndex = 34;
            label20.Text = "deg";
            label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(label69);
            tabPage7.Controls.Add(txtITrueRMS);
            tabPage7.Controls.Add(label70);
            tabPage7.Controls.Add(label65);
            tabPage7.Controls.Add(txtIRMS3Crest);
            tabPage7.Controls.Add(label67);
            tabPage7.Controls.Add(label63);
            tabPage7.Controls.Add(txtURMSClose);
            tabPage7.Controls.Add(label64);
            tabPage7.Controls.Add(label60);
            tabPage7.Controls.Add(txtURMSOpen);
            tabPage7.Controls.Add(label61);
            tabPage7.Location = new System.Drawing.Point(4, 22);
            tabPage7.Name = "tabPage7";
            tabPage7.Padding = new System.Windows.Forms.Padding(3);
            tabPage7.Size = new System.Drawing.Size(239, 176);
            tabPage7.TabIndex = 1;
            tabPage7.Text = "RMS";
            tabPage7.UseVisualStyleBackColor = true;
            // 
            // label69
            // 
            label69.AutoSize = true;
            label69.Location = new System.Drawing.Point(6, 94);
            label69.Name = "label69";
            label69.Size = new System.Drawing.Size(65, 13);
            label69.TabIndex = 39;
            label69.Text = "I True RMS:";
            label69.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtITrueRMS
            // 
            txtITrueRMS.Location = new System.Drawing.Point(124, 91);
            txtITrueRMS.Name = "txtITrueRMS";
            txtITrueRMS.ReadOnly = true;
            txtITrueRMS.Size = new System.Drawing.Size(73, 20);
            txtITrueRMS.TabIndex = 40;
            // 
            // label70
            // 
            label70.AutoSize = true;
            label70.Location = new System.Drawing.Point(203, 94);
            label70.Name = "label70";
            label70.Size = new System.Drawing.Size(14, 13);
            label70.TabIndex = 41;
            label70.Text = "A";
            label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label65
            // 
            label65.AutoSize = true;
            label65.Location = new System.Drawing.Point(6, 68);
            label65.Name = "label65";
            label65.Size = new System.Drawing.Size(76, 13);
            label65.TabIndex = 36;
            label65.Text = "I RMS 3 Crest:";
            label65.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtIRMS3Crest
            // 
            txtIRMS3Crest.Location = new System.Drawing.Point(124, 65);
            txtIRMS3Crest.Name = "txtIRMS3Crest";
            txtIRMS3Crest.ReadOnly = true;
            txtIRMS3Crest.Size = new System.Drawing.Size(73, 20);
            txtIRMS3Crest.TabIndex = 37;
            // 
            // label67
            // 
            label67.AutoSize = true;
            label67.Location = new System.Drawing.Point(203, 68);
            label67.Name = "label67";
            label67.Size = new System.Drawing.Size(14, 13);
            label67.TabIndex = 38;
            label67.Text = "A";
            label67.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label63
            // 
            label63.AutoSize = true;
            label63.Location = new System.Drawing.Point(6, 42);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(73, 13);
            label63.TabIndex = 33;
            label63.Text = "U RMS close:";
            label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtURMSClose
            // 
            txtURMSClose.Location = new System.Drawing.Point(124, 39);
            txtURMSClose.Name = "txtURMSClose";
            txtURMSClose.ReadOnly = true;
            txtURMSClose.Size = new System.Drawing.Size(73, 20);
            txtURMSClose.TabIndex = 34;
            // 
            // label64
            // 
            label64.AutoSize = true;
            label64.Location = new System.Drawing.Point(203, 42);
            label64.Name = "label64";
            label64.Size = new System.Drawing.Size(14, 13);
            label64.TabIndex = 35;
            label64.Text = "V";
            label64.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Location = new System.Drawing.Point(6, 16);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(72, 13);
            label60.TabIndex = 30;
            label60.Text = "U RMS open:";
            label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtURMSOpen
            // 
            txtURMSOpen.Location = new System.Drawing.Point(124, 13);
            txtURMSOpen.Name = "txtURMSOpen";
            txtURMSOpen.ReadOnly = true;
            txtURMSOpen.Size = new System.Drawing.Size(73, 20);
            txtURMSOpen.TabIndex = 31;
            // 
            // label61
            // 
            label61.AutoSize = true;
            label61.Location = new System.Drawing.Point(203, 16);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(14, 13);
            label61.TabIndex = 32;
            label61.Text = "V";
            label61.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStartOfCalculations1
            // 
            btnStartOfCalculations1.BackColor = System.Drawing.Color.Transparent;
            btnStartOfCalculations1.ImageIndex = 1;
            btnStartOfCalculations1.ImageList = imageList1;
            btnStartOfCalculations1.Location = new System.Drawing.Point(764, 205);
            btnStartOfCalculations1.Name = "btnStartOfCalculations1";
            btnStartOfCalculations1.Size = new System.Drawing.Size(18, 34);
            btnStartOfCalculations1.TabIndex = 74;
            btnStartOfCalculations1.Tag = "";
            btnStartOfCalculations1.UseVisualStyleBackColor = false;
            btnStartOfCalculations1.Click += btnStartOfCalculations1_Click;
            // 
            // btnCrestPosCheck
            // 
            btnCrestPosCheck.Location = new System.Drawing.Point(167, 214);
            btnCrestPosCheck.Name = "btnCrestPosCheck";
            btnCrestPosCheck.Size = new System.Drawing.Size(114, 23);
            btnCrestPosCheck.TabIndex = 10;
            btnCrestPosCheck.Text = "Find start of current";
            toolTip1.SetToolTip(btnCrestPosCheck, "Calculate start of current, from beginning or if set from cursor 1 position");
            btnCrestPosCheck.UseVisualStyleBackColor = true;
            btnCrestPosCheck.Click += btnCrestPosCheck_Click;
            // 
            // label71
            // 
            label71.AutoSize = true;
            label71.Location = new System.Drawing.Point(746, 215);
            label71.Name = "label71";
            label71.Size = new System.Drawing.Size(12, 13);
            label71.TabIndex = 73;
            label71.Text = "s";
            label71.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnInfoSymmetricalPowerfactor
            // 
            btnInfoSymmetricalPowerfactor.Location = new System.Drawing.Point(7, 214);
            btnInfoSymmetricalPowerfactor.Name = "btnInfoSymmetricalPowerfactor";
            btnInfoSymmetricalPowerfactor.Size = new System.Drawing.Size(74, 23);
            btnInfoSymmetricalPowerfactor.TabIndex = 9;
            btnInfoSymmetricalPowerfactor.Text = "&Info";
            btnInfoSymmetricalPowerfactor.UseVisualStyleBackColor = true;
            btnInfoSymmetricalPowerfactor.Click += btnInfoSymmetricalPowerfactor_Click;
            // 
            // edtStartofCalculations
            // 
            edtStartofCalculations.Location = new System.Drawing.Point(667, 212);
            edtStartofCalculations.Name = "edtStartofCalculations";
            edtStartofCalculations.ReadOnly = true;
            edtStartofCalculations.Size = new System.Drawing.Size(73, 20);
            edtStartofCalculations.TabIndex = 72;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(87, 214);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(74, 23);
            button1.TabIndex = 8;
            button1.Text = "Asymmetry";
            toolTip1.SetToolTip(button1, "Calculate Asymmetry the used cycle if the first one from the start or the first cycle after cursor 1 if this setting is enabled");
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label72
            // 
            label72.AutoSize = true;
            label72.Location = new System.Drawing.Point(561, 216);
            label72.Name = "label72";
            label72.Size = new System.Drawing.Size(104, 13);
            label72.TabIndex = 71;
            label72.Text = "Start of Calculations:";
            label72.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtFirstZeroVoltage
            // 
            edtFirstZeroVoltage.Location = new System.Drawing.Point(667, 92);
            edtFirstZeroVoltage.Name = "edtFirstZeroVoltage";
            edtFirstZeroVoltage.ReadOnly = true;
            edtFirstZeroVoltage.Size = new System.Drawing.Size(73, 20);
            edtFirstZeroVoltage.TabIndex = 53;
            // 
            // btnSecondLastVoltageZeroCursor2
            // 
            btnSecondLastVoltageZeroCursor2.BackColor = System.Drawing.Color.Transparent;
            btnSecondLastVoltageZeroCursor2.ImageIndex = 0;
            btnSecondLastVoltageZeroCursor2.ImageList = imageList1;
            btnSecondLastVoltageZeroCursor2.Location = new System.Drawing.Point(521, 115);
            btnSecondLastVoltageZeroCursor2.Name = "btnSecondLastVoltageZeroCursor2";
            btnSecondLastVoltageZeroCursor2.Size = new System.Drawing.Size(18, 43);
            btnSecondLastVoltageZeroCursor2.TabIndex = 16;
            btnSecondLastVoltageZeroCursor2.Tag = "";
            btnSecondLastVoltageZeroCursor2.UseVisualStyleBackColor = false;
            btnSecondLastVoltageZeroCursor2.Click += btnSecondLastVoltageZeroCursor2_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(561, 176);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(97, 13);
            label6.TabIndex = 15;
            label6.Text = "Start of Current (C):";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSecondLastVoltageZeroCursor1
            // 
            btnSecondLastVoltageZeroCursor1.BackColor = System.Drawing.Color.Transparent;
            btnSecondLastVoltageZeroCursor1.ImageIndex = 1;
            btnSecondLastVoltageZeroCursor1.ImageList = imageList1;
            btnSecondLastVoltageZeroCursor1.Location = new System.Drawing.Point(502, 115);
            btnSecondLastVoltageZeroCursor1.Name = "btnSecondLastVoltageZeroCursor1";
            btnSecondLastVoltageZeroCursor1.Size = new System.Drawing.Size(18, 43);
            btnSecondLastVoltageZeroCursor1.TabIndex = 15;
            btnSecondLastVoltageZeroCursor1.Tag = "";
            btnSecondLastVoltageZeroCursor1.UseVisualStyleBackColor = false;
            btnSecondLastVoltageZeroCursor1.Click += btnSecondLastVoltageZeroCursor1_Click;
            // 
            // edtStartofCurrent
            // 
            edtStartofCurrent.Location = new System.Drawing.Point(667, 172);
            edtStartofCurrent.Name = "edtStartofCurrent";
            edtStartofCurrent.ReadOnly = true;
            edtStartofCurrent.Size = new System.Drawing.Size(73, 20);
            edtStartofCurrent.TabIndex = 16;
            // 
            // btnStartOfCurrentCursor2
            // 
            btnStartOfCurrentCursor2.BackColor = System.Drawing.Color.Transparent;
            btnStartOfCurrentCursor2.ImageIndex = 0;
            btnStartOfCurrentCursor2.ImageList = imageList1;
            btnStartOfCurrentCursor2.Location = new System.Drawing.Point(783, 165);
            btnStartOfCurrentCursor2.Name = "btnStartOfCurrentCursor2";
            btnStartOfCurrentCursor2.Size = new System.Drawing.Size(18, 34);
            btnStartOfCurrentCursor2.TabIndex = 67;
            btnStartOfCurrentCursor2.Tag = "";
            btnStartOfCurrentCursor2.UseVisualStyleBackColor = false;
            btnStartOfCurrentCursor2.Click += btnStartOfCurrentCursor2_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(256, 15);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(93, 13);
            label7.TabIndex = 0;
            label7.Text = "First Crest Current:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStartOfCurrentCursor1
            // 
            btnStartOfCurrentCursor1.BackColor = System.Drawing.Color.Transparent;
            btnStartOfCurrentCursor1.ImageIndex = 1;
            btnStartOfCurrentCursor1.ImageList = imageList1;
            btnStartOfCurrentCursor1.Location = new System.Drawing.Point(764, 165);
            btnStartOfCurrentCursor1.Name = "btnStartOfCurrentCursor1";
            btnStartOfCurrentCursor1.Size = new System.Drawing.Size(18, 34);
            btnStartOfCurrentCursor1.TabIndex = 66;
            btnStartOfCurrentCursor1.Tag = "";
            btnStartOfCurrentCursor1.UseVisualStyleBackColor = false;
            btnStartOfCurrentCursor1.Click += btnStartOfCurrentCursor1_Click;
            // 
            // edtFirstCrestCurrent
            // 
            edtFirstCrestCurrent.Location = new System.Drawing.Point(403, 12);
            edtFirstCrestCurrent.Name = "edtFirstCrestCurrent";
            edtFirstCrestCurrent.ReadOnly = true;
            edtFirstCrestCurrent.Size = new System.Drawing.Size(73, 20);
            edtFirstCrestCurrent.TabIndex = 1;
            // 
            // btnSecondZeroVoltageCursor2
            // 
            btnSecondZeroVoltageCursor2.BackColor = System.Drawing.Color.Transparent;
            btnSecondZeroVoltageCursor2.ImageIndex = 0;
            btnSecondZeroVoltageCursor2.ImageList = imageList1;
            btnSecondZeroVoltageCursor2.Location = new System.Drawing.Point(783, 125);
            btnSecondZeroVoltageCursor2.Name = "btnSecondZeroVoltageCursor2";
            btnSecondZeroVoltageCursor2.Size = new System.Drawing.Size(18, 34);
            btnSecondZeroVoltageCursor2.TabIndex = 65;
            btnSecondZeroVoltageCursor2.Tag = "";
            btnSecondZeroVoltageCursor2.UseVisualStyleBackColor = false;
            btnSecondZeroVoltageCursor2.Click += btnSecondZeroVoltageCursor2_Click;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(256, 41);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(123, 13);
            label8.TabIndex = 2;
            label8.Text = "First Crest Current Value:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSecondZeroVoltageCursor1
            // 
            btnSecondZeroVoltageCursor1.BackColor = System.Drawing.Color.Transparent;
            btnSecondZeroVoltageCursor1.ImageIndex = 1;
            btnSecondZeroVoltageCursor1.ImageList = imageList1;
            btnSecondZeroVoltageCursor1.Location = new System.Drawing.Point(764, 125);
            btnSecondZeroVoltageCursor1.Name = "btnSecondZeroVoltageCursor1";
            btnSecondZeroVoltageCursor1.Size = new System.Drawing.Size(18, 34);
            btnSecondZeroVoltageCursor1.TabIndex = 64;
            btnSecondZeroVoltageCursor1.Tag = "";
            btnSecondZeroVoltageCursor1.UseVisualStyleBackColor = false;
            btnSecondZeroVoltageCursor1.Click += btnSecondZeroVoltageCursor1_Click;
            // 
            // edtFirstCrestCurrentValue
            // 
            edtFirstCrestCurrentValue.Location = new System.Drawing.Point(403, 38);
            edtFirstCrestCurrentValue.Name = "edtFirstCrestCurrentValue";
            edtFirstCrestCurrentValue.ReadOnly = true;
            edtFirstCrestCurrentValue.Size = new System.Drawing.Size(73, 20);
            edtFirstCrestCurrentValue.TabIndex = 3;
            // 
            // btnFirstZeroVoltageCursor2
            // 
            btnFirstZeroVoltageCursor2.BackColor = System.Drawing.Color.Transparent;
            btnFirstZeroVoltageCursor2.ImageIndex = 0;
            btnFirstZeroVoltageCursor2.ImageList = imageList1;
            btnFirstZeroVoltageCursor2.Location = new System.Drawing.Point(783, 85);
            btnFirstZeroVoltageCursor2.Name = "btnFirstZeroVoltageCursor2";
            btnFirstZeroVoltageCursor2.Size = new System.Drawing.Size(18, 34);
            btnFirstZeroVoltageCursor2.TabIndex = 63;
            btnFirstZeroVoltageCursor2.Tag = "";
            btnFirstZeroVoltageCursor2.UseVisualStyleBackColor = false;
            btnFirstZeroVoltageCursor2.Click += btnFirstZeroVoltageCursor2_Click;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(256, 67);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(111, 13);
            label10.TabIndex = 5;
            label10.Text = "Second Crest Current:";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFirstZeroVoltageCursor1
            // 
            btnFirstZeroVoltageCursor1.BackColor = System.Drawing.Color.Transparent;
            btnFirstZeroVoltageCursor1.ImageIndex = 1;
            btnFirstZeroVoltageCursor1.ImageList = imageList1;
            btnFirstZeroVoltageCursor1.Location = new System.Drawing.Point(764, 85);
            btnFirstZeroVoltageCursor1.Name = "btnFirstZeroVoltageCursor1";
            btnFirstZeroVoltageCursor1.Size = new System.Drawing.Size(18, 34);
            btnFirstZeroVoltageCursor1.TabIndex = 62;
            btnFirstZeroVoltageCursor1.Tag = "";
            btnFirstZeroVoltageCursor1.UseVisualStyleBackColor = false;
            btnFirstZeroVoltageCursor1.Click += btnFirstZeroVoltageCursor1_Click;
            // 
            // edtSecondCrestCurrent
            // 
            edtSecondCrestCurrent.Location = new System.Drawing.Point(403, 64);
            edtSecondCrestCurrent.Name = "edtSecondCrestCurrent";
            edtSecondCrestCurrent.ReadOnly = true;
            edtSecondCrestCurrent.Size = new System.Drawing.Size(73, 20);
            edtSecondCrestCurrent.TabIndex = 6;
            // 
            // btnSecondZeroCurrentCursor2
            // 
            btnSecondZeroCurrentCursor2.BackColor = System.Drawing.Color.Transparent;
            btnSecondZeroCurrentCursor2.ImageIndex = 0;
            btnSecondZeroCurrentCursor2.ImageList = imageList1;
            btnSecondZeroCurrentCursor2.Location = new System.Drawing.Point(783, 45);
            btnSecondZeroCurrentCursor2.Name = "btnSecondZeroCurrentCursor2";
            btnSecondZeroCurrentCursor2.Size = new System.Drawing.Size(18, 34);
            btnSecondZeroCurrentCursor2.TabIndex = 61;
            btnSecondZeroCurrentCursor2.Tag = "";
            btnSecondZeroCurrentCursor2.UseVisualStyleBackColor = false;
            btnSecondZeroCurrentCursor2.Click += btnSecondZeroCurrentCursor2_Click;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(256, 93);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(141, 13);
            label11.TabIndex = 9;
            label11.Text = "Second Crest Current Value:";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSecondZeroCurrentCursor1
            // 
            btnSecondZeroCurrentCursor1.BackColor = System.Drawing.Color.Transparent;
            btnSecondZeroCurrentCursor1.ImageIndex = 1;
            btnSecondZeroCurrentCursor1.ImageList = imageList1;
            btnSecondZeroCurrentCursor1.Location = new System.Drawing.Point(764, 45);
            btnSecondZeroCurrentCursor1.Name = "btnSecondZeroCurrentCursor1";
            btnSecondZeroCurrentCursor1.Size = new System.Drawing.Size(18, 34);
            btnSecondZeroCurrentCursor1.TabIndex = 60;
            btnSecondZeroCurrentCursor1.Tag = "";
            btnSecondZeroCurrentCursor1.UseVisualStyleBackColor = false;
            btnSecondZeroCurrentCursor1.Click += btnSecondZeroCurrentCursor1_Click;
            // 
            // edtSecondCrestCurrentValue
            // 
            edtSecondCrestCurrentValue.Location = new System.Drawing.Point(403, 90);
            edtSecondCrestCurrentValue.Name = "edtSecondCrestCurrentValue";
            edtSecondCrestCurrentValue.ReadOnly = true;
            edtSecondCrestCurrentValue.Size = new System.Drawing.Size(73, 20);
            edtSecondCrestCurrentValue.TabIndex = 10;
            // 
            // btnFirstZeroCurrentCursor2
            // 
            btnFirstZeroCurrentCursor2.BackColor = System.Drawing.Color.Transparent;
            btnFirstZeroCurrentCursor2.ImageIndex = 0;
            btnFirstZeroCurrentCursor2.ImageList = imageList1;
            btnFirstZeroCurrentCursor2.Location = new System.Drawing.Point(783, 5);
            btnFirstZeroCurrentCursor2.Name = "btnFirstZeroCurrentCursor2";
            btnFirstZeroCurrentCursor2.Size = new System.Drawing.Size(18, 34);
            btnFirstZeroCurrentCursor2.TabIndex = 59;
            btnFirstZeroCurrentCursor2.Tag = "";
            btnFirstZeroCurrentCursor2.UseVisualStyleBackColor = false;
            btnFirstZeroCurrentCursor2.Click += btnFirstZeroCurrentCursor2_Click;
            // 
            // label15
            // 
            label15.Location = new System.Drawing.Point(256, 170);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(141, 39);
            label15.TabIndex = 17;
            label15.Text = "Voltage open Zero  2 (B): (Last zero before close)";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFirstZeroCurrentCursor1
            // 
            btnFirstZeroCurrentCursor1.BackColor = System.Drawing.Color.Transparent;
            btnFirstZeroCurrentCursor1.ImageIndex = 1;
            btnFirstZeroCurrentCursor1.ImageList = imageList1;
            btnFirstZeroCurrentCursor1.Location = new System.Drawing.Point(764, 5);
            btnFirstZeroCurrentCursor1.Name = "btnFirstZeroCurrentCursor1";
            btnFirstZeroCurrentCursor1.Size = new System.Drawing.Size(18, 34);
            btnFirstZeroCurrentCursor1.TabIndex = 58;
            btnFirstZeroCurrentCursor1.Tag = "";
            btnFirstZeroCurrentCursor1.UseVisualStyleBackColor = false;
            btnFirstZeroCurrentCursor1.Click += btnFirstZeroCurrentCursor1_Click;
            // 
            // edtLastVoltageZero
            // 
            edtLastVoltageZero.Location = new System.Drawing.Point(403, 176);
            edtLastVoltageZero.Name = "edtLastVoltageZero";
            edtLastVoltageZero.ReadOnly = true;
            edtLastVoltageZero.Size = new System.Drawing.Size(73, 20);
            edtLastVoltageZero.TabIndex = 18;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(746, 135);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(12, 13);
            label32.TabIndex = 57;
            label32.Text = "s";
            label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(256, 130);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(123, 13);
            label14.TabIndex = 12;
            label14.Text = "Voltage open Zero 1 (A):";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtSecondZeroVoltage
            // 
            edtSecondZeroVoltage.Location = new System.Drawing.Point(667, 132);
            edtSecondZeroVoltage.Name = "edtSecondZeroVoltage";
            edtSecondZeroVoltage.ReadOnly = true;
            edtSecondZeroVoltage.Size = new System.Drawing.Size(73, 20);
            edtSecondZeroVoltage.TabIndex = 56;
            // 
            // edtSecondLastVoltageZero
            // 
            edtSecondLastVoltageZero.Location = new System.Drawing.Point(403, 127);
            edtSecondLastVoltageZero.Name = "edtSecondLastVoltageZero";
            edtSecondLastVoltageZero.ReadOnly = true;
            edtSecondLastVoltageZero.Size = new System.Drawing.Size(73, 20);
            edtSecondLastVoltageZero.TabIndex = 13;
            // 
            // label33
            // 
            label33.Location = new System.Drawing.Point(561, 128);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(128, 29);
            label33.TabIndex = 55;
            label33.Text = "Second Zero closed voltage (G):";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(746, 175);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(12, 13);
            label21.TabIndex = 35;
            label21.Text = "s";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(746, 95);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(12, 13);
            label34.TabIndex = 54;
            label34.Text = "s";
            label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(482, 15);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(12, 13);
            label22.TabIndex = 2;
            label22.Text = "s";
            label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(482, 67);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(12, 13);
            label23.TabIndex = 7;
            label23.Text = "s";
            label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            label35.Location = new System.Drawing.Point(561, 84);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(108, 36);
            label35.TabIndex = 52;
            label35.Text = "First Zero closed voltage (F):";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(482, 179);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(12, 13);
            label24.TabIndex = 19;
            label24.Text = "s";
            label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(746, 55);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(12, 13);
            label30.TabIndex = 51;
            label30.Text = "s";
            label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(482, 130);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(12, 13);
            label25.TabIndex = 14;
            label25.Text = "s";
            label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtSecondZeroCurrent
            // 
            edtSecondZeroCurrent.Location = new System.Drawing.Point(667, 52);
            edtSecondZeroCurrent.Name = "edtSecondZeroCurrent";
            edtSecondZeroCurrent.ReadOnly = true;
            edtSecondZeroCurrent.Size = new System.Drawing.Size(73, 20);
            edtSecondZeroCurrent.TabIndex = 50;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(482, 41);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(14, 13);
            label26.TabIndex = 4;
            label26.Text = "A";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(561, 49);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(69, 26);
            label31.TabIndex = 49;
            label31.Text = "Second Zero\r\nCurrent (E):";
            // 
            // btnFirstCrestCurrentCursor1
            // 
            btnFirstCrestCurrentCursor1.BackColor = System.Drawing.Color.Transparent;
            btnFirstCrestCurrentCursor1.ImageIndex = 1;
            btnFirstCrestCurrentCursor1.ImageList = imageList1;
            btnFirstCrestCurrentCursor1.Location = new System.Drawing.Point(502, 15);
            btnFirstCrestCurrentCursor1.Name = "btnFirstCrestCurrentCursor1";
            btnFirstCrestCurrentCursor1.Size = new System.Drawing.Size(18, 43);
            btnFirstCrestCurrentCursor1.TabIndex = 3;
            btnFirstCrestCurrentCursor1.Tag = "";
            btnFirstCrestCurrentCursor1.UseVisualStyleBackColor = false;
            btnFirstCrestCurrentCursor1.Click += btnFirstCrestCurrentCursor1_Click;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(746, 15);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(12, 13);
            label28.TabIndex = 48;
            label28.Text = "s";
            label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(482, 93);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(14, 13);
            label27.TabIndex = 11;
            label27.Text = "A";
            label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtFirstZeroCurrent
            // 
            edtFirstZeroCurrent.Location = new System.Drawing.Point(667, 12);
            edtFirstZeroCurrent.Name = "edtFirstZeroCurrent";
            edtFirstZeroCurrent.ReadOnly = true;
            edtFirstZeroCurrent.Size = new System.Drawing.Size(73, 20);
            edtFirstZeroCurrent.TabIndex = 47;
            // 
            // btnFirstCrestCurrentCursor2
            // 
            btnFirstCrestCurrentCursor2.BackColor = System.Drawing.Color.Transparent;
            btnFirstCrestCurrentCursor2.ImageIndex = 0;
            btnFirstCrestCurrentCursor2.ImageList = imageList1;
            btnFirstCrestCurrentCursor2.Location = new System.Drawing.Point(521, 15);
            btnFirstCrestCurrentCursor2.Name = "btnFirstCrestCurrentCursor2";
            btnFirstCrestCurrentCursor2.Size = new System.Drawing.Size(18, 43);
            btnFirstCrestCurrentCursor2.TabIndex = 4;
            btnFirstCrestCurrentCursor2.Tag = "";
            btnFirstCrestCurrentCursor2.UseVisualStyleBackColor = false;
            btnFirstCrestCurrentCursor2.Click += btnFirstCrestCurrentCursor2_Click;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(561, 9);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(61, 26);
            label29.TabIndex = 5;
            label29.Text = "First Zero\r\nCurrent (D):";
            // 
            // btnSecondCrestCurrentCursor1
            // 
            btnSecondCrestCurrentCursor1.BackColor = System.Drawing.Color.Transparent;
            btnSecondCrestCurrentCursor1.ImageIndex = 1;
            btnSecondCrestCurrentCursor1.ImageList = imageList1;
            btnSecondCrestCurrentCursor1.Location = new System.Drawing.Point(502, 67);
            btnSecondCrestCurrentCursor1.Name = "btnSecondCrestCurrentCursor1";
            btnSecondCrestCurrentCursor1.Size = new System.Drawing.Size(18, 43);
            btnSecondCrestCurrentCursor1.TabIndex = 8;
            btnSecondCrestCurrentCursor1.Tag = "";
            btnSecondCrestCurrentCursor1.UseVisualStyleBackColor = false;
            btnSecondCrestCurrentCursor1.Click += btnSecondCrestCurrentCursor1_Click;
            // 
            // btnLastVoltageZeroCursor2
            // 
            btnLastVoltageZeroCursor2.BackColor = System.Drawing.Color.Transparent;
            btnLastVoltageZeroCursor2.ImageIndex = 0;
            btnLastVoltageZeroCursor2.ImageList = imageList1;
            btnLastVoltageZeroCursor2.Location = new System.Drawing.Point(521, 164);
            btnLastVoltageZeroCursor2.Name = "btnLastVoltageZeroCursor2";
            btnLastVoltageZeroCursor2.Size = new System.Drawing.Size(18, 43);
            btnLastVoltageZeroCursor2.TabIndex = 21;
            btnLastVoltageZeroCursor2.Tag = "";
            btnLastVoltageZeroCursor2.UseVisualStyleBackColor = false;
            btnLastVoltageZeroCursor2.Click += btnLastVoltageZeroCursor2_Click;
            // 
            // btnSecondCrestCurrentCursor2
            // 
            btnSecondCrestCurrentCursor2.BackColor = System.Drawing.Color.Transparent;
            btnSecondCrestCurrentCursor2.ImageIndex = 0;
            btnSecondCrestCurrentCursor2.ImageList = imageList1;
            btnSecondCrestCurrentCursor2.Location = new System.Drawing.Point(521, 67);
            btnSecondCrestCurrentCursor2.Name = "btnSecondCrestCurrentCursor2";
            btnSecondCrestCurrentCursor2.Size = new System.Drawing.Size(18, 43);
            btnSecondCrestCurrentCursor2.TabIndex = 13;
            btnSecondCrestCurrentCursor2.Tag = "Formula.NextCrestPos";
            btnSecondCrestCurrentCursor2.UseVisualStyleBackColor = false;
            btnSecondCrestCurrentCursor2.Click += btnSecondCrestCurrentCursor2_Click;
            // 
            // btnLastVoltageZeroCursor1
            // 
            btnLastVoltageZeroCursor1.BackColor = System.Drawing.Color.Transparent;
            btnLastVoltageZeroCursor1.ImageIndex = 1;
            btnLastVoltageZeroCursor1.ImageList = imageList1;
            btnLastVoltageZeroCursor1.Location = new System.Drawing.Point(502, 164);
            btnLastVoltageZeroCursor1.Name = "btnLastVoltageZeroCursor1";
            btnLastVoltageZeroCursor1.Size = new System.Drawing.Size(18, 43);
            btnLastVoltageZeroCursor1.TabIndex = 20;
            btnLastVoltageZeroCursor1.Tag = "";
            btnLastVoltageZeroCursor1.UseVisualStyleBackColor = false;
            btnLastVoltageZeroCursor1.Click += btnLastVoltageZeroCursor1_Click;
            // 
            // panel4
            // 
            panel4.AutoScroll = true;
            panel4.Controls.Add(grpPowerFacorCalculations);
            panel4.Dock = System.Windows.Forms.DockStyle.Left;
            panel4.Location = new System.Drawing.Point(3, 3);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(175, 294);
            panel4.TabIndex = 3;
            // 
            // grpPowerFacorCalculations
            // 
            grpPowerFacorCalculations.Controls.Add(txtBoxFrequencySymmetrical);
            grpPowerFacorCalculations.Controls.Add(label73);
            grpPowerFacorCalculations.Controls.Add(label76);
            grpPowerFacorCalculations.Controls.Add(chkAutoSkipInvalidCrestPos);
            grpPowerFacorCalculations.Controls.Add(chkAutoSkip);
            grpPowerFacorCalculations.Controls.Add(nupSkip);
            grpPowerFacorCalculations.Controls.Add(label59);
            grpPowerFacorCalculations.Controls.Add(chkUseCursor2AsEnd);
            grpPowerFacorCalculations.Controls.Add(chkUseCursor1AsStart);
            grpPowerFacorCalculations.Controls.Add(chkEnableAsymmetryCheck);
            grpPowerFacorCalculations.Controls.Add(label16);
            grpPowerFacorCalculations.Controls.Add(btnStartPowerfactorCalc);
            grpPowerFacorCalculations.Location = new System.Drawing.Point(6, 6);
            grpPowerFacorCalculations.Name = "grpPowerFacorCalculations";
            grpPowerFacorCalculations.Size = new System.Drawing.Size(165, 285);
            grpPowerFacorCalculations.TabIndex = 0;
            grpPowerFacorCalculations.TabStop = false;
            grpPowerFacorCalculations.Text = "Calculation";
            // 
            // txtBoxFrequencySymmetrical
            // 
            txtBoxFrequencySymmetrical.Location = new System.Drawing.Point(73, 50);
            txtBoxFrequencySymmetrical.Name = "txtBoxFrequencySymmetrical";
            txtBoxFrequencySymmetrical.Size = new System.Drawing.Size(46, 20);
            txtBoxFrequencySymmetrical.TabIndex = 19;
            txtBoxFrequencySymmetrical.Text = "50";
            // 
            // label73
            // 
            label73.AutoSize = true;
            label73.Location = new System.Drawing.Point(125, 53);
            label73.Name = "label73";
            label73.Size = new System.Drawing.Size(20, 13);
            label73.TabIndex = 20;
            label73.Text = "Hz";
            // 
            // label76
            // 
            label76.AutoSize = true;
            label76.Location = new System.Drawing.Point(7, 53);
            label76.Name = "label76";
            label76.Size = new System.Drawing.Size(60, 13);
            label76.TabIndex = 18;
            label76.Text = "Frequency:";
            // 
            // chkAutoSkipInvalidCrestPos
            // 
            chkAutoSkipInvalidCrestPos.Location = new System.Drawing.Point(6, 187);
            chkAutoSkipInvalidCrestPos.Name = "chkAutoSkipInvalidCrestPos";
            chkAutoSkipInvalidCrestPos.Size = new System.Drawing.Size(130, 33);
            chkAutoSkipInvalidCrestPos.TabIndex = 11;
            chkAutoSkipInvalidCrestPos.Text = "Auto skip invalid crest position Crests";
            chkAutoSkipInvalidCrestPos.UseVisualStyleBackColor = true;
            // 
            // chkAutoSkip
            // 
            chkAutoSkip.Location = new System.Drawing.Point(9, 148);
            chkAutoSkip.Name = "chkAutoSkip";
            chkAutoSkip.Size = new System.Drawing.Size(130, 33);
            chkAutoSkip.TabIndex = 4;
            chkAutoSkip.Text = "Auto skip asymmetrical Crests";
            chkAutoSkip.UseVisualStyleBackColor = true;
            // 
            // nupSkip
            // 
            nupSkip.Location = new System.Drawing.Point(119, 226);
            nupSkip.Name = "nupSkip";
            nupSkip.Size = new System.Drawing.Size(37, 20);
            nupSkip.TabIndex = 6;
            // 
            // label59
            // 
            label59.AutoSize = true;
            label59.Location = new System.Drawing.Point(0, 228);
            label59.Name = "label59";
            label59.Size = new System.Drawing.Size(119, 13);
            label59.TabIndex = 5;
            label59.Text = "Skipped zero crossings:";
            // 
            // chkUseCursor2AsEnd
            // 
            chkUseCursor2AsEnd.AutoSize = true;
            chkUseCursor2AsEnd.Location = new System.Drawing.Point(9, 127);
            chkUseCursor2AsEnd.Name = "chkUseCursor2AsEnd";
            chkUseCursor2AsEnd.Size = new System.Drawing.Size(122, 17);
            chkUseCursor2AsEnd.TabIndex = 3;
            chkUseCursor2AsEnd.Text = "Use Cursor 2 as end";
            chkUseCursor2AsEnd.UseVisualStyleBackColor = true;
            // 
            // chkUseCursor1AsStart
            // 
            chkUseCursor1AsStart.AutoSize = true;
            chkUseCursor1AsStart.Location = new System.Drawing.Point(9, 104);
            chkUseCursor1AsStart.Name = "chkUseCursor1AsStart";
            chkUseCursor1AsStart.Size = new System.Drawing.Size(124, 17);
            chkUseCursor1AsStart.TabIndex = 2;
            chkUseCursor1AsStart.Text = "Use Cursor 1 as start";
            chkUseCursor1AsStart.UseVisualStyleBackColor = true;
            // 
            // chkEnableAsymmetryCheck
            // 
            chkEnableAsymmetryCheck.AutoSize = true;
            chkEnableAsymmetryCheck.Checked = true;
            chkEnableAsymmetryCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            chkEnableAsymmetryCheck.Location = new System.Drawing.Point(9, 81);
            chkEnableAsymmetryCheck.Name = "chkEnableAsymmetryCheck";
            chkEnableAsymmetryCheck.Size = new System.Drawing.Size(144, 17);
            chkEnableAsymmetryCheck.TabIndex = 1;
            chkEnableAsymmetryCheck.Text = "Enable asymmetry check";
            chkEnableAsymmetryCheck.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            label16.Location = new System.Drawing.Point(6, 16);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(150, 38);
            label16.TabIndex = 0;
            label16.Text = "Calculates the power factor of a symmetrical current";
            // 
            // btnStartPowerfactorCalc
            // 
            btnStartPowerfactorCalc.Location = new System.Drawing.Point(32, 252);
            btnStartPowerfactorCalc.Name = "btnStartPowerfactorCalc";
            btnStartPowerfactorCalc.Size = new System.Drawing.Size(101, 23);
            btnStartPowerfactorCalc.TabIndex = 7;
            btnStartPowerfactorCalc.Text = "Calculate";
            btnStartPowerfactorCalc.UseVisualStyleBackColor = true;
            btnStartPowerfactorCalc.Click += btnStartPowerfactorCalc_Click;
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(panel6);
            tabPage5.Controls.Add(panel5);
            tabPage5.Location = new System.Drawing.Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Padding = new System.Windows.Forms.Padding(3);
            tabPage5.Size = new System.Drawing.Size(1390, 300);
            tabPage5.TabIndex = 1;
            tabPage5.Text = "Asymmetrical";
            tabPage5.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            panel6.AutoScroll = true;
            panel6.Controls.Add(groupBox3);
            panel6.Controls.Add(pictureBox1);
            panel6.Controls.Add(Display);
            panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(177, 3);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(1210, 294);
            panel6.TabIndex = 1;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(txtAsymmetricalPowerfactor2);
            groupBox3.Controls.Add(label58);
            groupBox3.Controls.Add(txtAsymmetricalPowerfactorDecimals);
            groupBox3.Controls.Add(GrpBoxPredefinedPositions);
            groupBox3.Controls.Add(label53);
            groupBox3.Controls.Add(label43);
            groupBox3.Controls.Add(txtACRMS);
            groupBox3.Controls.Add(label52);
            groupBox3.Controls.Add(label50);
            groupBox3.Controls.Add(txtAsymmetricalRMS);
            groupBox3.Controls.Add(label51);
            groupBox3.Controls.Add(label42);
            groupBox3.Controls.Add(txtDirectComponent);
            groupBox3.Controls.Add(label44);
            groupBox3.Controls.Add(txtA1);
            groupBox3.Controls.Add(label45);
            groupBox3.Controls.Add(label46);
            groupBox3.Controls.Add(txtBap);
            groupBox3.Controls.Add(label47);
            groupBox3.Controls.Add(label48);
            groupBox3.Controls.Add(txtAap);
            groupBox3.Controls.Add(label49);
            groupBox3.Controls.Add(label62);
            groupBox3.Controls.Add(txtAsymmetricalRatio);
            groupBox3.Controls.Add(label74);
            groupBox3.Controls.Add(txtAsymmetricalPowerfactor);
            groupBox3.Controls.Add(label75);
            groupBox3.Location = new System.Drawing.Point(6, 4);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(497, 261);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Power Factor";
            // 
            // txtAsymmetricalPowerfactor2
            // 
            txtAsymmetricalPowerfactor2.Location = new System.Drawing.Point(124, 71);
            txtAsymmetricalPowerfactor2.Name = "txtAsymmetricalPowerfactor2";
            txtAsymmetricalPowerfactor2.ReadOnly = true;
            txtAsymmetricalPowerfactor2.Size = new System.Drawing.Size(73, 20);
            txtAsymmetricalPowerfactor2.TabIndex = 67;
            toolTip1.SetToolTip(txtAsymmetricalPowerfactor2, "@Cosine(@ATan(4 * @ATan(1) / @Ln(@Sqrt(2) / @Sqrt(2.25 * Formula.Ratio * Formula.Ratio - 2.5 + 0.25 / (Formula.Ratio * Formula.Ratio)))))");
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Location = new System.Drawing.Point(203, 48);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(15, 13);
            label58.TabIndex = 66;
            label58.Text = "%";
            label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAsymmetricalPowerfactorDecimals
            // 
            txtAsymmetricalPowerfactorDecimals.Location = new System.Drawing.Point(124, 45);
            txtAsymmetricalPowerfactorDecimals.Name = "txtAsymmetricalPowerfactorDecimals";
            txtAsymmetricalPowerfactorDecimals.ReadOnly = true;
            txtAsymmetricalPowerfactorDecimals.Size = new System.Drawing.Size(73, 20);
            txtAsymmetricalPowerfactorDecimals.TabIndex = 65;
            toolTip1.SetToolTip(txtAsymmetricalPowerfactorDecimals, "Power factor using Ratio and Lookup table and linear interpolation to get more accurate number");
            // 
            // GrpBoxPredefinedPositions
            // 
            GrpBoxPredefinedPositions.Controls.Add(txtFirstTimingPoint);
            GrpBoxPredefinedPositions.Controls.Add(label68);
            GrpBoxPredefinedPositions.Controls.Add(label66);
            GrpBoxPredefinedPositions.Controls.Add(txtSecondTimingPoint);
            GrpBoxPredefinedPositions.Controls.Add(label55);
            GrpBoxPredefinedPositions.Controls.Add(label54);
            GrpBoxPredefinedPositions.Controls.Add(btnSetFirstTimingPoint1);
            GrpBoxPredefinedPositions.Controls.Add(btnSetFirstTimingPoint2);
            GrpBoxPredefinedPositions.Controls.Add(btnSetSecondTimingPoint1);
            GrpBoxPredefinedPositions.Controls.Add(btnSetSecondTimingPoint2);
            GrpBoxPredefinedPositions.Location = new System.Drawing.Point(6, 123);
            GrpBoxPredefinedPositions.Name = "GrpBoxPredefinedPositions";
            GrpBoxPredefinedPositions.Size = new System.Drawing.Size(266, 119);
            GrpBoxPredefinedPositions.TabIndex = 64;
            GrpBoxPredefinedPositions.TabStop = false;
            GrpBoxPredefinedPositions.Text = "Predefined positions";
            // 
            // txtFirstTimingPoint
            // 
            txtFirstTimingPoint.Location = new System.Drawing.Point(121, 30);
            txtFirstTimingPoint.Name = "txtFirstTimingPoint";
            txtFirstTimingPoint.ReadOnly = true;
            txtFirstTimingPoint.Size = new System.Drawing.Size(73, 20);
            txtFirstTimingPoint.TabIndex = 18;
            // 
            // label68
            // 
            label68.AutoSize = true;
            label68.Location = new System.Drawing.Point(7, 34);
            label68.Name = "label68";
            label68.Size = new System.Drawing.Size(85, 13);
            label68.TabIndex = 17;
            label68.Text = "First timing point:";
            label68.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label66
            // 
            label66.AutoSize = true;
            label66.Location = new System.Drawing.Point(7, 86);
            label66.Name = "label66";
            label66.Size = new System.Drawing.Size(103, 13);
            label66.TabIndex = 21;
            label66.Text = "Second timing point:";
            label66.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(label66, "1/2 cycle after first timing point");
            // 
            // txtSecondTimingPoint
            // 
            txtSecondTimingPoint.Location = new System.Drawing.Point(121, 82);
            txtSecondTimingPoint.Name = "txtSecondTimingPoint";
            txtSecondTimingPoint.ReadOnly = true;
            txtSecondTimingPoint.Size = new System.Drawing.Size(73, 20);
            txtSecondTimingPoint.TabIndex = 22;
            toolTip1.SetToolTip(txtSecondTimingPoint, "1/2 cycle after first timing point");
            // 
            // label55
            // 
            label55.AutoSize = true;
            label55.Location = new System.Drawing.Point(200, 34);
            label55.Name = "label55";
            label55.Size = new System.Drawing.Size(12, 13);
            label55.TabIndex = 36;
            label55.Text = "s";
            label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label54
            // 
            label54.AutoSize = true;
            label54.Location = new System.Drawing.Point(201, 86);
            label54.Name = "label54";
            label54.Size = new System.Drawing.Size(12, 13);
            label54.TabIndex = 37;
            label54.Text = "s";
            label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSetFirstTimingPoint1
            // 
            btnSetFirstTimingPoint1.BackColor = System.Drawing.Color.Transparent;
            btnSetFirstTimingPoint1.ImageIndex = 1;
            btnSetFirstTimingPoint1.ImageList = imageList1;
            btnSetFirstTimingPoint1.Location = new System.Drawing.Point(218, 19);
            btnSetFirstTimingPoint1.Name = "btnSetFirstTimingPoint1";
            btnSetFirstTimingPoint1.Size = new System.Drawing.Size(18, 43);
            btnSetFirstTimingPoint1.TabIndex = 6;
            btnSetFirstTimingPoint1.Tag = "";
            btnSetFirstTimingPoint1.UseVisualStyleBackColor = false;
            btnSetFirstTimingPoint1.Click += btnSetFirstTimingPoint1_Click;
            // 
            // btnSetFirstTimingPoint2
            // 
            btnSetFirstTimingPoint2.BackColor = System.Drawing.Color.Transparent;
            btnSetFirstTimingPoint2.ImageIndex = 0;
            btnSetFirstTimingPoint2.ImageList = imageList1;
            btnSetFirstTimingPoint2.Location = new System.Drawing.Point(242, 19);
            btnSetFirstTimingPoint2.Name = "btnSetFirstTimingPoint2";
            btnSetFirstTimingPoint2.Size = new System.Drawing.Size(18, 43);
            btnSetFirstTimingPoint2.TabIndex = 7;
            btnSetFirstTimingPoint2.Tag = "";
            btnSetFirstTimingPoint2.UseVisualStyleBackColor = false;
            btnSetFirstTimingPoint2.Click += btnSetFirstTimingPoint2_Click;
            // 
            // btnSetSecondTimingPoint1
            // 
            btnSetSecondTimingPoint1.BackColor = System.Drawing.Color.Transparent;
            btnSetSecondTimingPoint1.ImageIndex = 1;
            btnSetSecondTimingPoint1.ImageList = imageList1;
            btnSetSecondTimingPoint1.Location = new System.Drawing.Point(218, 71);
            btnSetSecondTimingPoint1.Name = "btnSetSecondTimingPoint1";
            btnSetSecondTimingPoint1.Size = new System.Drawing.Size(18, 43);
            btnSetSecondTimingPoint1.TabIndex = 42;
            btnSetSecondTimingPoint1.Tag = "";
            btnSetSecondTimingPoint1.UseVisualStyleBackColor = false;
            btnSetSecondTimingPoint1.Click += btnSetSecondTimingPoint1_Click;
            // 
            // btnSetSecondTimingPoint2
            // 
            btnSetSecondTimingPoint2.BackColor = System.Drawing.Color.Transparent;
            btnSetSecondTimingPoint2.ImageIndex = 0;
            btnSetSecondTimingPoint2.ImageList = imageList1;
            btnSetSecondTimingPoint2.Location = new System.Drawing.Point(242, 71);
            btnSetSecondTimingPoint2.Name = "btnSetSecondTimingPoint2";
            btnSetSecondTimingPoint2.Size = new System.Drawing.Size(18, 43);
            btnSetSecondTimingPoint2.TabIndex = 43;
            btnSetSecondTimingPoint2.Tag = "Formula.NextCrestPos";
            btnSetSecondTimingPoint2.UseVisualStyleBackColor = false;
            btnSetSecondTimingPoint2.Click += btnSetSecondTimingPoint2_Click;
            // 
            // label53
            // 
            label53.AutoSize = true;
            label53.Location = new System.Drawing.Point(471, 153);
            label53.Name = "label53";
            label53.Size = new System.Drawing.Size(14, 13);
            label53.TabIndex = 63;
            label53.Text = "A";
            label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Location = new System.Drawing.Point(288, 100);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(105, 13);
            label43.TabIndex = 55;
            label43.Text = "D = (A'-B')/2 (Direct):";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtACRMS
            // 
            txtACRMS.Location = new System.Drawing.Point(398, 149);
            txtACRMS.Name = "txtACRMS";
            txtACRMS.ReadOnly = true;
            txtACRMS.Size = new System.Drawing.Size(67, 20);
            txtACRMS.TabIndex = 62;
            // 
            // label52
            // 
            label52.AutoSize = true;
            label52.Location = new System.Drawing.Point(288, 153);
            label52.Name = "label52";
            label52.Size = new System.Drawing.Size(96, 13);
            label52.TabIndex = 61;
            label52.Text = "AC RMS (= A/2√2)";
            label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label50
            // 
            label50.AutoSize = true;
            label50.Location = new System.Drawing.Point(471, 127);
            label50.Name = "label50";
            label50.Size = new System.Drawing.Size(14, 13);
            label50.TabIndex = 60;
            label50.Text = "A";
            label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAsymmetricalRMS
            // 
            txtAsymmetricalRMS.Location = new System.Drawing.Point(398, 123);
            txtAsymmetricalRMS.Name = "txtAsymmetricalRMS";
            txtAsymmetricalRMS.ReadOnly = true;
            txtAsymmetricalRMS.Size = new System.Drawing.Size(67, 20);
            txtAsymmetricalRMS.TabIndex = 59;
            // 
            // label51
            // 
            label51.AutoSize = true;
            label51.Location = new System.Drawing.Point(288, 127);
            label51.Name = "label51";
            label51.Size = new System.Drawing.Size(93, 13);
            label51.TabIndex = 58;
            label51.Text = "B = (Asym. RMS ):";
            label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Location = new System.Drawing.Point(471, 101);
            label42.Name = "label42";
            label42.Size = new System.Drawing.Size(14, 13);
            label42.TabIndex = 57;
            label42.Text = "A";
            label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDirectComponent
            // 
            txtDirectComponent.Location = new System.Drawing.Point(398, 97);
            txtDirectComponent.Name = "txtDirectComponent";
            txtDirectComponent.ReadOnly = true;
            txtDirectComponent.Size = new System.Drawing.Size(67, 20);
            txtDirectComponent.TabIndex = 56;
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Location = new System.Drawing.Point(471, 75);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(14, 13);
            label44.TabIndex = 54;
            label44.Text = "A";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtA1
            // 
            txtA1.Location = new System.Drawing.Point(398, 71);
            txtA1.Name = "txtA1";
            txtA1.ReadOnly = true;
            txtA1.Size = new System.Drawing.Size(67, 20);
            txtA1.TabIndex = 53;
            // 
            // label45
            // 
            label45.AutoSize = true;
            label45.Location = new System.Drawing.Point(288, 75);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(59, 13);
            label45.TabIndex = 52;
            label45.Text = "A = A' + B':";
            label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label46
            // 
            label46.AutoSize = true;
            label46.Location = new System.Drawing.Point(471, 48);
            label46.Name = "label46";
            label46.Size = new System.Drawing.Size(14, 13);
            label46.TabIndex = 51;
            label46.Text = "A";
            label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBap
            // 
            txtBap.Location = new System.Drawing.Point(398, 45);
            txtBap.Name = "txtBap";
            txtBap.ReadOnly = true;
            txtBap.Size = new System.Drawing.Size(67, 20);
            txtBap.TabIndex = 50;
            // 
            // label47
            // 
            label47.AutoSize = true;
            label47.Location = new System.Drawing.Point(288, 48);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(92, 13);
            label47.TabIndex = 49;
            label47.Text = "B' (Minor ordinate:";
            label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.Location = new System.Drawing.Point(471, 22);
            label48.Name = "label48";
            label48.Size = new System.Drawing.Size(14, 13);
            label48.TabIndex = 48;
            label48.Text = "A";
            label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAap
            // 
            txtAap.Location = new System.Drawing.Point(398, 19);
            txtAap.Name = "txtAap";
            txtAap.ReadOnly = true;
            txtAap.Size = new System.Drawing.Size(67, 20);
            txtAap.TabIndex = 47;
            // 
            // label49
            // 
            label49.AutoSize = true;
            label49.Location = new System.Drawing.Point(288, 22);
            label49.Name = "label49";
            label49.Size = new System.Drawing.Size(95, 13);
            label49.TabIndex = 46;
            label49.Text = "A' (Major ordinate):";
            label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label62
            // 
            label62.AutoSize = true;
            label62.Location = new System.Drawing.Point(203, 22);
            label62.Name = "label62";
            label62.Size = new System.Drawing.Size(15, 13);
            label62.TabIndex = 29;
            label62.Text = "%";
            label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAsymmetricalRatio
            // 
            txtAsymmetricalRatio.Location = new System.Drawing.Point(124, 97);
            txtAsymmetricalRatio.Name = "txtAsymmetricalRatio";
            txtAsymmetricalRatio.ReadOnly = true;
            txtAsymmetricalRatio.Size = new System.Drawing.Size(73, 20);
            txtAsymmetricalRatio.TabIndex = 6;
            toolTip1.SetToolTip(txtAsymmetricalRatio, "Ratio = B / AC RMS (This is for single phase measurements)");
            // 
            // label74
            // 
            label74.AutoSize = true;
            label74.Location = new System.Drawing.Point(13, 98);
            label74.Name = "label74";
            label74.Size = new System.Drawing.Size(35, 13);
            label74.TabIndex = 5;
            label74.Text = "Ratio:";
            label74.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            toolTip1.SetToolTip(label74, "Ratio = B / AC RMS ");
            // 
            // txtAsymmetricalPowerfactor
            // 
            txtAsymmetricalPowerfactor.Location = new System.Drawing.Point(124, 19);
            txtAsymmetricalPowerfactor.Name = "txtAsymmetricalPowerfactor";
            txtAsymmetricalPowerfactor.ReadOnly = true;
            txtAsymmetricalPowerfactor.Size = new System.Drawing.Size(73, 20);
            txtAsymmetricalPowerfactor.TabIndex = 4;
            toolTip1.SetToolTip(txtAsymmetricalPowerfactor, "Power factor using Ratio and Lookup table");
            // 
            // label75
            // 
            label75.AutoSize = true;
            label75.Location = new System.Drawing.Point(10, 22);
            label75.Name = "label75";
            label75.Size = new System.Drawing.Size(112, 13);
            label75.TabIndex = 3;
            label75.Text = "Power factor average:";
            label75.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Perception.Sheets.STLVerification.Properties.Resources.AsymmetricalPowerFactor;
            pictureBox1.Location = new System.Drawing.Point(699, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(514, 260);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 58;
            pictureBox1.TabStop = false;
            // 
            // Display
            // 
            Display.Controls.Add(label57);
            Display.Controls.Add(chkShowRatio);
            Display.Controls.Add(chkShowDirectComponent);
            Display.Controls.Add(chkShowAsymmetricalRMS);
            Display.Controls.Add(chkShowEnvelopes);
            Display.Location = new System.Drawing.Point(509, 5);
            Display.Name = "Display";
            Display.Size = new System.Drawing.Size(174, 260);
            Display.TabIndex = 69;
            Display.TabStop = false;
            Display.Text = "Calculated Traces";
            // 
            // label57
            // 
            label57.Location = new System.Drawing.Point(3, 146);
            label57.Name = "label57";
            label57.Size = new System.Drawing.Size(165, 95);
            label57.TabIndex = 69;
            label57.Text = "If nothing happens when you click on a checkbox then try again after generating formulas at the Preparations tab.";
            // 
            // chkShowRatio
            // 
            chkShowRatio.AutoSize = true;
            chkShowRatio.Location = new System.Drawing.Point(6, 109);
            chkShowRatio.Name = "chkShowRatio";
            chkShowRatio.Size = new System.Drawing.Size(81, 17);
            chkShowRatio.TabIndex = 68;
            chkShowRatio.Text = "Show Ratio";
            chkShowRatio.UseVisualStyleBackColor = true;
            chkShowRatio.CheckedChanged += chkShowRatio_CheckedChanged;
            // 
            // chkShowDirectComponent
            // 
            chkShowDirectComponent.AutoSize = true;
            chkShowDirectComponent.Location = new System.Drawing.Point(6, 86);
            chkShowDirectComponent.Name = "chkShowDirectComponent";
            chkShowDirectComponent.Size = new System.Drawing.Size(140, 17);
            chkShowDirectComponent.TabIndex = 67;
            chkShowDirectComponent.Text = "Show Direct component";
            chkShowDirectComponent.UseVisualStyleBackColor = true;
            chkShowDirectComponent.CheckedChanged += chkShowDirectComponent_CheckedChanged;
            // 
            // chkShowAsymmetricalRMS
            // 
            chkShowAsymmetricalRMS.AutoSize = true;
            chkShowAsymmetricalRMS.Location = new System.Drawing.Point(6, 63);
            chkShowAsymmetricalRMS.Name = "chkShowAsymmetricalRMS";
            chkShowAsymmetricalRMS.Size = new System.Drawing.Size(143, 17);
            chkShowAsymmetricalRMS.TabIndex = 66;
            chkShowAsymmetricalRMS.Text = "Show asymmetrical RMS";
            chkShowAsymmetricalRMS.UseVisualStyleBackColor = true;
            chkShowAsymmetricalRMS.CheckedChanged += chkShowAsymmetricalRMS_CheckedChanged;
            // 
            // chkShowEnvelopes
            // 
            chkShowEnvelopes.AutoSize = true;
            chkShowEnvelopes.Location = new System.Drawing.Point(6, 40);
            chkShowEnvelopes.Name = "chkShowEnvelopes";
            chkShowEnvelopes.Size = new System.Drawing.Size(106, 17);
            chkShowEnvelopes.TabIndex = 65;
            chkShowEnvelopes.Text = "Show Envelopes";
            chkShowEnvelopes.UseVisualStyleBackColor = true;
            chkShowEnvelopes.CheckedChanged += chkShowEnvelopes_CheckedChanged;
            // 
            // panel5
            // 
            panel5.AutoScroll = true;
            panel5.Controls.Add(groupBox2);
            panel5.Dock = System.Windows.Forms.DockStyle.Left;
            panel5.Location = new System.Drawing.Point(3, 3);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(174, 294);
            panel5.TabIndex = 70;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(btnInfoAsymmetricalPowerFactor);
            groupBox2.Controls.Add(label56);
            groupBox2.Controls.Add(radioUseCursor1TimePosition);
            groupBox2.Controls.Add(radioUsePredefinedPosition);
            groupBox2.Controls.Add(txtFrequency);
            groupBox2.Controls.Add(label39);
            groupBox2.Controls.Add(label40);
            groupBox2.Controls.Add(label38);
            groupBox2.Controls.Add(btnCalculateAsymmetricalPowerFactor);
            groupBox2.Location = new System.Drawing.Point(3, 5);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(165, 264);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Calculation";
            // 
            // btnInfoAsymmetricalPowerFactor
            // 
            btnInfoAsymmetricalPowerFactor.Location = new System.Drawing.Point(24, 232);
            btnInfoAsymmetricalPowerFactor.Name = "btnInfoAsymmetricalPowerFactor";
            btnInfoAsymmetricalPowerFactor.Size = new System.Drawing.Size(102, 23);
            btnInfoAsymmetricalPowerFactor.TabIndex = 21;
            btnInfoAsymmetricalPowerFactor.Text = "&Info";
            btnInfoAsymmetricalPowerFactor.UseVisualStyleBackColor = true;
            btnInfoAsymmetricalPowerFactor.Click += btnInfoAsymmetricalPowerFactor_Click;
            // 
            // label56
            // 
            label56.Location = new System.Drawing.Point(21, 117);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(140, 54);
            label56.TabIndex = 20;
            label56.Text = "This position is around half a period of the frequency after the start of the current";
            // 
            // radioUseCursor1TimePosition
            // 
            radioUseCursor1TimePosition.AutoSize = true;
            radioUseCursor1TimePosition.Location = new System.Drawing.Point(6, 169);
            radioUseCursor1TimePosition.Name = "radioUseCursor1TimePosition";
            radioUseCursor1TimePosition.Size = new System.Drawing.Size(125, 17);
            radioUseCursor1TimePosition.TabIndex = 19;
            radioUseCursor1TimePosition.Text = "Use position Cursor 1";
            radioUseCursor1TimePosition.UseVisualStyleBackColor = true;
            // 
            // radioUsePredefinedPosition
            // 
            radioUsePredefinedPosition.AutoSize = true;
            radioUsePredefinedPosition.Checked = true;
            radioUsePredefinedPosition.Location = new System.Drawing.Point(6, 97);
            radioUsePredefinedPosition.Name = "radioUsePredefinedPosition";
            radioUsePredefinedPosition.Size = new System.Drawing.Size(136, 17);
            radioUsePredefinedPosition.TabIndex = 18;
            radioUsePredefinedPosition.TabStop = true;
            radioUsePredefinedPosition.Text = "Use predefined position";
            radioUsePredefinedPosition.UseVisualStyleBackColor = true;
            radioUsePredefinedPosition.CheckedChanged += radioUsePredefinedPosition_CheckedChanged;
            // 
            // txtFrequency
            // 
            txtFrequency.Location = new System.Drawing.Point(72, 57);
            txtFrequency.Name = "txtFrequency";
            txtFrequency.Size = new System.Drawing.Size(46, 20);
            txtFrequency.TabIndex = 16;
            txtFrequency.Text = "50";
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(124, 60);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(20, 13);
            label39.TabIndex = 17;
            label39.Text = "Hz";
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new System.Drawing.Point(6, 60);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(60, 13);
            label40.TabIndex = 15;
            label40.Text = "Frequency:";
            // 
            // label38
            // 
            label38.Location = new System.Drawing.Point(6, 16);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(150, 33);
            label38.TabIndex = 1;
            label38.Text = "Calculates the power factor of a asymmetrical current";
            // 
            // btnCalculateAsymmetricalPowerFactor
            // 
            btnCalculateAsymmetricalPowerFactor.Location = new System.Drawing.Point(24, 203);
            btnCalculateAsymmetricalPowerFactor.Name = "btnCalculateAsymmetricalPowerFactor";
            btnCalculateAsymmetricalPowerFactor.Size = new System.Drawing.Size(102, 23);
            btnCalculateAsymmetricalPowerFactor.TabIndex = 0;
            btnCalculateAsymmetricalPowerFactor.Text = "Calculate";
            btnCalculateAsymmetricalPowerFactor.UseVisualStyleBackColor = true;
            btnCalculateAsymmetricalPowerFactor.Click += btnCalculateAsymmetricalPowerFactor_Click;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(PowerFactorTable);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(1404, 332);
            tabPage3.TabIndex = 4;
            tabPage3.Text = "Output from Formulas";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // PowerFactorTable
            // 
            PowerFactorTable.BackColor = System.Drawing.SystemColors.Control;
            PowerFactorTable.Dock = System.Windows.Forms.DockStyle.Fill;
            PowerFactorTable.Location = new System.Drawing.Point(3, 3);
            PowerFactorTable.Name = "PowerFactorTable";
            PowerFactorTable.Restrictions = Perception.RestrictionsType.None;
            PowerFactorTable.RestrictionsID_Callback = null;
            PowerFactorTable.Size = new System.Drawing.Size(1398, 326);
            PowerFactorTable.TabIndex = 2;
            PowerFactorTable.UserName = "PF Formula results Table";
            // 
            // PowerFactorPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(splitContainer1);
            Name = "PowerFactorPage";
            Size = new System.Drawing.Size(1412, 762);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            panel2.ResumeLayout(false);
            pnlTitle.ResumeLayout(false);
            tabControlTDG.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPreparationsPowerFactor.ResumeLayout(false);
            tabPreparationsPowerFactor.PerformLayout();
            tabPage2.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            tabControl2.ResumeLayout(false);
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            tabPage7.ResumeLayout(false);
            tabPage7.PerformLayout();
            panel4.ResumeLayout(false);
            grpPowerFacorCalculations.ResumeLayout(false);
            grpPowerFacorCalculations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nupSkip).EndInit();
            tabPage5.ResumeLayout(false);
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            GrpBoxPredefinedPositions.ResumeLayout(false);
            GrpBoxPredefinedPositions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            Display.ResumeLayout(false);
            Display.PerformLayout();
            panel5.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            tabPage3.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel2;
        private PerceptionDisplay PowerFactorDisplay;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TabControl tabControlTDG;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.TabPage tabPreparationsPowerFactor;
        private System.Windows.Forms.Button btnInitFormulas;
        private Perception.NavigatorTrees.DataSourceSelector dssVoltage;
        private Perception.NavigatorTrees.DataSourceSelector dssCurrent;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Button btnRecordingOpener;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnStartOfCalculations2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox edtPowerfactor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtMainsFreq;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtAsymmetry;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtPhaseShift1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtPhaseShift2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox edtAveragePhaseShift;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox txtITrueRMS;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtIRMS3Crest;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtURMSClose;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox txtURMSOpen;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button btnStartOfCalculations1;
        private System.Windows.Forms.Button btnCrestPosCheck;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Button btnInfoSymmetricalPowerfactor;
        private System.Windows.Forms.TextBox edtStartofCalculations;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox edtFirstZeroVoltage;
        private System.Windows.Forms.Button btnSecondLastVoltageZeroCursor2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnSecondLastVoltageZeroCursor1;
        private System.Windows.Forms.TextBox edtStartofCurrent;
        private System.Windows.Forms.Button btnStartOfCurrentCursor2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnStartOfCurrentCursor1;
        private System.Windows.Forms.TextBox edtFirstCrestCurrent;
        private System.Windows.Forms.Button btnSecondZeroVoltageCursor2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSecondZeroVoltageCursor1;
        private System.Windows.Forms.TextBox edtFirstCrestCurrentValue;
        private System.Windows.Forms.Button btnFirstZeroVoltageCursor2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnFirstZeroVoltageCursor1;
        private System.Windows.Forms.TextBox edtSecondCrestCurrent;
        private System.Windows.Forms.Button btnSecondZeroCurrentCursor2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSecondZeroCurrentCursor1;
        private System.Windows.Forms.TextBox edtSecondCrestCurrentValue;
        private System.Windows.Forms.Button btnFirstZeroCurrentCursor2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnFirstZeroCurrentCursor1;
        private System.Windows.Forms.TextBox edtLastVoltageZero;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox edtSecondZeroVoltage;
        private System.Windows.Forms.TextBox edtSecondLastVoltageZero;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox edtSecondZeroCurrent;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnFirstCrestCurrentCursor1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox edtFirstZeroCurrent;
        private System.Windows.Forms.Button btnFirstCrestCurrentCursor2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btnSecondCrestCurrentCursor1;
        private System.Windows.Forms.Button btnLastVoltageZeroCursor2;
        private System.Windows.Forms.Button btnSecondCrestCurrentCursor2;
        private System.Windows.Forms.Button btnLastVoltageZeroCursor1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox grpPowerFacorCalculations;
        private System.Windows.Forms.TextBox txtBoxFrequencySymmetrical;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.CheckBox chkAutoSkipInvalidCrestPos;
        private System.Windows.Forms.CheckBox chkAutoSkip;
        private System.Windows.Forms.NumericUpDown nupSkip;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.CheckBox chkUseCursor2AsEnd;
        private System.Windows.Forms.CheckBox chkUseCursor1AsStart;
        private System.Windows.Forms.CheckBox chkEnableAsymmetryCheck;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnStartPowerfactorCalc;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtAsymmetricalPowerfactor2;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txtAsymmetricalPowerfactorDecimals;
        private System.Windows.Forms.GroupBox GrpBoxPredefinedPositions;
        private System.Windows.Forms.TextBox txtFirstTimingPoint;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox txtSecondTimingPoint;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Button btnSetFirstTimingPoint1;
        private System.Windows.Forms.Button btnSetFirstTimingPoint2;
        private System.Windows.Forms.Button btnSetSecondTimingPoint1;
        private System.Windows.Forms.Button btnSetSecondTimingPoint2;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtACRMS;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtAsymmetricalRMS;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtDirectComponent;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox txtA1;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtBap;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtAap;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox txtAsymmetricalRatio;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox txtAsymmetricalPowerfactor;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox Display;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.CheckBox chkShowRatio;
        private System.Windows.Forms.CheckBox chkShowDirectComponent;
        private System.Windows.Forms.CheckBox chkShowAsymmetricalRMS;
        private System.Windows.Forms.CheckBox chkShowEnvelopes;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnInfoAsymmetricalPowerFactor;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.RadioButton radioUseCursor1TimePosition;
        private System.Windows.Forms.RadioButton radioUsePredefinedPosition;
        private System.Windows.Forms.TextBox txtFrequency;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Button btnCalculateAsymmetricalPowerFactor;
        private System.Windows.Forms.TabPage tabPage3;
        private Perception.Components.Table PowerFactorTable;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}

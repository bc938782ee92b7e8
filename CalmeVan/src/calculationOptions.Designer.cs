namespace CalmeVan
{
    partial class calculationOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(calculationOptions));
            this.doApplyNCalculateButton = new System.Windows.Forms.Button();
            this.doCancelButton = new System.Windows.Forms.Button();
            this.optionsMenuStrip = new System.Windows.Forms.MenuStrip();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toCurrentConfigFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toDefaultConfigFileOnThisPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.asToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toCameraToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openConfigFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveConfigFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.configFileValue = new System.Windows.Forms.TextBox();
            this.calibFileValue = new System.Windows.Forms.TextBox();
            this.configFileLabel = new System.Windows.Forms.Label();
            this.calibFileLabel = new System.Windows.Forms.Label();
            this.checkBoxAutoUpdate = new System.Windows.Forms.CheckBox();
            this.camInfoGroupBox1 = new System.Windows.Forms.GroupBox();
            this.labelCalibDateVal = new System.Windows.Forms.Label();
            this.labelCalibDate = new System.Windows.Forms.Label();
            this.labelResYVal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCalibVer = new System.Windows.Forms.Label();
            this.labelCalibVerVal = new System.Windows.Forms.Label();
            this.cameraTypeContentLabel = new System.Windows.Forms.Label();
            this.labelSerialVal = new System.Windows.Forms.Label();
            this.cameraTypeLabel = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelResMm = new System.Windows.Forms.Label();
            this.labelResXVal = new System.Windows.Forms.Label();
            this.labelResX = new System.Windows.Forms.Label();
            this.labelNumCamsValue = new System.Windows.Forms.Label();
            this.labelHeightValue = new System.Windows.Forms.Label();
            this.labelWidthValue = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelNumCams = new System.Windows.Forms.Label();
            this.tabPageVisPara = new System.Windows.Forms.TabPage();
            this.groupBox_areaMeasurement = new System.Windows.Forms.GroupBox();
            this.lbl_formRoi = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.comboBox_roiSize = new System.Windows.Forms.ComboBox();
            this.lbl_roiSize = new System.Windows.Forms.Label();
            this.radioButton_circle = new System.Windows.Forms.RadioButton();
            this.radioButton_square = new System.Windows.Forms.RadioButton();
            this.groupBox_pseudoColorDisplay = new System.Windows.Forms.GroupBox();
            this.label_newLine = new System.Windows.Forms.Label();
            this.checkBoxUseAbsoluteDStartDEnd = new System.Windows.Forms.CheckBox();
            this.label_distanceToFWD = new System.Windows.Forms.Label();
            this.numericUpDownZMinToZeroMm = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownZMaxToZeroMm = new System.Windows.Forms.NumericUpDown();
            this.label_mm02 = new System.Windows.Forms.Label();
            this.label_mm01 = new System.Windows.Forms.Label();
            this.trackBarRangeEnd = new System.Windows.Forms.TrackBar();
            this.trackBarRangeStart = new System.Windows.Forms.TrackBar();
            this.label_pcmRangeStart = new System.Windows.Forms.Label();
            this.label_pcmRangeEnd = new System.Windows.Forms.Label();
            this.groupBox3DDisplayOption = new System.Windows.Forms.GroupBox();
            this.doSmoothCheckBox = new System.Windows.Forms.CheckBox();
            this.numericUpDown3dRes = new System.Windows.Forms.NumericUpDown();
            this.checkBox_hideAxis = new System.Windows.Forms.CheckBox();
            this.label3DResolution = new System.Windows.Forms.Label();
            this.axisWithoutScale = new System.Windows.Forms.CheckBox();
            this.groupBoxGraphicalRep = new System.Windows.Forms.GroupBox();
            this.label_GrahpicsOption01 = new System.Windows.Forms.Label();
            this.useCorrectionPlane = new System.Windows.Forms.CheckBox();
            this.label_PercentSignMax = new System.Windows.Forms.Label();
            this.label_PercentSignMin = new System.Windows.Forms.Label();
            this.label_OuterFilterMax = new System.Windows.Forms.Label();
            this.label_OuterFilterMin = new System.Windows.Forms.Label();
            this.numericUpDown_OuterFilterMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_OuterFilterMin = new System.Windows.Forms.NumericUpDown();
            this.tabPageAdPar = new System.Windows.Forms.TabPage();
            this.groupBox_generalPara = new System.Windows.Forms.GroupBox();
            this.grayValueRangeLabel = new System.Windows.Forms.Label();
            this.grayValueRangeMaxLabel = new System.Windows.Forms.Label();
            this.maxGrayValUD = new System.Windows.Forms.NumericUpDown();
            this.minGrayValUD = new System.Windows.Forms.NumericUpDown();
            this.grayValueRangeMinLabel = new System.Windows.Forms.Label();
            this.selectedInputChannelLabel = new System.Windows.Forms.Label();
            this.selectedColorChannelComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_legBlockMatching = new System.Windows.Forms.RadioButton();
            this.radioButton_sgmMode = new System.Windows.Forms.RadioButton();
            this.radioButton_blockMatching = new System.Windows.Forms.RadioButton();
            this.groupBox_sgmPara = new System.Windows.Forms.GroupBox();
            this.checkBox_sgmHeightRangeMode = new System.Windows.Forms.CheckBox();
            this.comboBox_sgmP2 = new System.Windows.Forms.ComboBox();
            this.comboBox_sgmP1 = new System.Windows.Forms.ComboBox();
            this.label_sgmP2 = new System.Windows.Forms.Label();
            this.label_sgmP1 = new System.Windows.Forms.Label();
            this.groupBox_blockMatchingPara = new System.Windows.Forms.GroupBox();
            this.windowSizeLabel = new System.Windows.Forms.Label();
            this.windowSizeComboBox = new System.Windows.Forms.ComboBox();
            this.minContrastUD = new System.Windows.Forms.NumericUpDown();
            this.minContrastLabel = new System.Windows.Forms.Label();
            this.LRConsUD = new System.Windows.Forms.NumericUpDown();
            this.lrConsistancyLabel = new System.Windows.Forms.Label();
            this.minCorrelationFactorLabel = new System.Windows.Forms.Label();
            this.minCorrUD = new System.Windows.Forms.NumericUpDown();
            this.tabPageCalcPara = new System.Windows.Forms.TabPage();
            this.groupBox_Extras = new System.Windows.Forms.GroupBox();
            this.checkBoxDoCalcHeightMap = new System.Windows.Forms.CheckBox();
            this.checkBoxDoCalcRectImgB = new System.Windows.Forms.CheckBox();
            this.checkBoxDoCalcRectImgA = new System.Windows.Forms.CheckBox();
            this.groupBox_scanDirection = new System.Windows.Forms.GroupBox();
            this.scanDirectionRadioButton02 = new System.Windows.Forms.RadioButton();
            this.scanDirectionRadioButton01 = new System.Windows.Forms.RadioButton();
            this.checkBoxEnableHRL = new System.Windows.Forms.CheckBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.timeoutUD = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEnableCombinedView = new System.Windows.Forms.CheckBox();
            this.timeoutSecLabel = new System.Windows.Forms.Label();
            this.checkBoxDo3DCalc = new System.Windows.Forms.CheckBox();
            this.checkBoxDoCalcConfMap = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.executeDisparityWizard = new System.Windows.Forms.Button();
            this.relativeDistRangeRadioButton = new System.Windows.Forms.RadioButton();
            this.dispRangeRadioButton = new System.Windows.Forms.RadioButton();
            this.absDistEndInMm = new System.Windows.Forms.Label();
            this.absDistStartInMm = new System.Windows.Forms.Label();
            this.absoluteDistLable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mmLabel01 = new System.Windows.Forms.Label();
            this.pxLabel01 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mmLabel02 = new System.Windows.Forms.Label();
            this.pxLabel02 = new System.Windows.Forms.Label();
            this.relativeDistEndUD = new System.Windows.Forms.NumericUpDown();
            this.dispEndUD = new System.Windows.Forms.NumericUpDown();
            this.relativeDistRangeMaxLabel = new System.Windows.Forms.Label();
            this.dispRangeMaxLabel = new System.Windows.Forms.Label();
            this.relativeDistRangeMinLabel = new System.Windows.Forms.Label();
            this.dispRangeMinLabel = new System.Windows.Forms.Label();
            this.relativeDistStartUD = new System.Windows.Forms.NumericUpDown();
            this.dispStartUD = new System.Windows.Forms.NumericUpDown();
            this.tabsCalcOptions = new System.Windows.Forms.TabControl();
            this.optionsMenuStrip.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.camInfoGroupBox1.SuspendLayout();
            this.tabPageVisPara.SuspendLayout();
            this.groupBox_areaMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.groupBox_pseudoColorDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMinToZeroMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMaxToZeroMm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeStart)).BeginInit();
            this.groupBox3DDisplayOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3dRes)).BeginInit();
            this.groupBoxGraphicalRep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OuterFilterMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OuterFilterMin)).BeginInit();
            this.tabPageAdPar.SuspendLayout();
            this.groupBox_generalPara.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxGrayValUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minGrayValUD)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox_sgmPara.SuspendLayout();
            this.groupBox_blockMatchingPara.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minContrastUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LRConsUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minCorrUD)).BeginInit();
            this.tabPageCalcPara.SuspendLayout();
            this.groupBox_Extras.SuspendLayout();
            this.groupBox_scanDirection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutUD)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relativeDistEndUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dispEndUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeDistStartUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dispStartUD)).BeginInit();
            this.tabsCalcOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // doApplyNCalculateButton
            // 
            this.doApplyNCalculateButton.Location = new System.Drawing.Point(295, 536);
            this.doApplyNCalculateButton.Name = "doApplyNCalculateButton";
            this.doApplyNCalculateButton.Size = new System.Drawing.Size(125, 23);
            this.doApplyNCalculateButton.TabIndex = 0;
            this.doApplyNCalculateButton.Text = "Apply";
            this.doApplyNCalculateButton.UseVisualStyleBackColor = true;
            this.doApplyNCalculateButton.Click += new System.EventHandler(this.doApplyNCalculateButton_Click);
            // 
            // doCancelButton
            // 
            this.doCancelButton.Location = new System.Drawing.Point(426, 536);
            this.doCancelButton.Name = "doCancelButton";
            this.doCancelButton.Size = new System.Drawing.Size(125, 23);
            this.doCancelButton.TabIndex = 1;
            this.doCancelButton.Text = "Cancel";
            this.doCancelButton.UseVisualStyleBackColor = true;
            this.doCancelButton.Click += new System.EventHandler(this.doCancelButton_Click);
            // 
            // optionsMenuStrip
            // 
            this.optionsMenuStrip.BackColor = System.Drawing.Color.Gainsboro;
            this.optionsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem});
            this.optionsMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.optionsMenuStrip.Name = "optionsMenuStrip";
            this.optionsMenuStrip.ShowItemToolTips = true;
            this.optionsMenuStrip.Size = new System.Drawing.Size(564, 24);
            this.optionsMenuStrip.TabIndex = 0;
            this.optionsMenuStrip.Text = "menuStrip1";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.BackColor = System.Drawing.Color.Gainsboro;
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(131, 20);
            this.settingsToolStripMenuItem.Text = "Load/Save Settings ...";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFileToolStripMenuItem,
            this.fromCameraToolStripMenuItem});
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.loadToolStripMenuItem.Text = "Load config";
            // 
            // fromFileToolStripMenuItem
            // 
            this.fromFileToolStripMenuItem.Name = "fromFileToolStripMenuItem";
            this.fromFileToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.fromFileToolStripMenuItem.Text = "from file";
            this.fromFileToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // fromCameraToolStripMenuItem
            // 
            this.fromCameraToolStripMenuItem.Name = "fromCameraToolStripMenuItem";
            this.fromCameraToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.fromCameraToolStripMenuItem.Text = "from camera";
            this.fromCameraToolStripMenuItem.Click += new System.EventHandler(this.fromCameraToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(134, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toFileToolStripMenuItem1,
            this.toCameraToolStripMenuItem1});
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.saveToolStripMenuItem.Text = "Save config";
            // 
            // toFileToolStripMenuItem1
            // 
            this.toFileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toCurrentConfigFileToolStripMenuItem,
            this.toDefaultConfigFileOnThisPCToolStripMenuItem,
            this.asToolStripMenuItem});
            this.toFileToolStripMenuItem1.Name = "toFileToolStripMenuItem1";
            this.toFileToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.toFileToolStripMenuItem1.Text = "to file";
            // 
            // toCurrentConfigFileToolStripMenuItem
            // 
            this.toCurrentConfigFileToolStripMenuItem.Name = "toCurrentConfigFileToolStripMenuItem";
            this.toCurrentConfigFileToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.toCurrentConfigFileToolStripMenuItem.Text = "to current config file";
            this.toCurrentConfigFileToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toDefaultConfigFileOnThisPCToolStripMenuItem
            // 
            this.toDefaultConfigFileOnThisPCToolStripMenuItem.Name = "toDefaultConfigFileOnThisPCToolStripMenuItem";
            this.toDefaultConfigFileOnThisPCToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.toDefaultConfigFileOnThisPCToolStripMenuItem.Text = "to default config file on this PC";
            this.toDefaultConfigFileOnThisPCToolStripMenuItem.Click += new System.EventHandler(this.saveConfigAsDefault_Click);
            // 
            // asToolStripMenuItem
            // 
            this.asToolStripMenuItem.Name = "asToolStripMenuItem";
            this.asToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.asToolStripMenuItem.Text = "as ...";
            this.asToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toCameraToolStripMenuItem1
            // 
            this.toCameraToolStripMenuItem1.Name = "toCameraToolStripMenuItem1";
            this.toCameraToolStripMenuItem1.Size = new System.Drawing.Size(127, 22);
            this.toCameraToolStripMenuItem1.Text = "to camera";
            this.toCameraToolStripMenuItem1.Click += new System.EventHandler(this.toCameraToolStripMenuItem1_Click);
            // 
            // openConfigFileDialog1
            // 
            this.openConfigFileDialog1.Filter = "CS-3D-Config file|*.ini";
            // 
            // saveConfigFileDialog1
            // 
            this.saveConfigFileDialog1.Filter = "CS-3D-Config file|*.ini";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.configFileValue);
            this.tabPageInfo.Controls.Add(this.calibFileValue);
            this.tabPageInfo.Controls.Add(this.configFileLabel);
            this.tabPageInfo.Controls.Add(this.calibFileLabel);
            this.tabPageInfo.Controls.Add(this.checkBoxAutoUpdate);
            this.tabPageInfo.Controls.Add(this.camInfoGroupBox1);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Size = new System.Drawing.Size(547, 477);
            this.tabPageInfo.TabIndex = 3;
            this.tabPageInfo.Text = "Info";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // configFileValue
            // 
            this.configFileValue.Location = new System.Drawing.Point(104, 412);
            this.configFileValue.Name = "configFileValue";
            this.configFileValue.ReadOnly = true;
            this.configFileValue.Size = new System.Drawing.Size(423, 20);
            this.configFileValue.TabIndex = 49;
            this.configFileValue.Text = "[ not loaded ]";
            this.configFileValue.WordWrap = false;
            this.configFileValue.Enter += new System.EventHandler(this.SelectAllInTextBox);
            // 
            // calibFileValue
            // 
            this.calibFileValue.Location = new System.Drawing.Point(104, 443);
            this.calibFileValue.Name = "calibFileValue";
            this.calibFileValue.ReadOnly = true;
            this.calibFileValue.Size = new System.Drawing.Size(423, 20);
            this.calibFileValue.TabIndex = 50;
            this.calibFileValue.Text = "[ not loaded ]";
            this.calibFileValue.WordWrap = false;
            this.calibFileValue.Enter += new System.EventHandler(this.SelectAllInTextBox);
            // 
            // configFileLabel
            // 
            this.configFileLabel.AutoSize = true;
            this.configFileLabel.Location = new System.Drawing.Point(19, 415);
            this.configFileLabel.Name = "configFileLabel";
            this.configFileLabel.Size = new System.Drawing.Size(59, 13);
            this.configFileLabel.TabIndex = 47;
            this.configFileLabel.Text = "Config File:";
            // 
            // calibFileLabel
            // 
            this.calibFileLabel.AutoSize = true;
            this.calibFileLabel.Location = new System.Drawing.Point(19, 446);
            this.calibFileLabel.Name = "calibFileLabel";
            this.calibFileLabel.Size = new System.Drawing.Size(78, 13);
            this.calibFileLabel.TabIndex = 48;
            this.calibFileLabel.Text = "Calibration File:";
            // 
            // checkBoxAutoUpdate
            // 
            this.checkBoxAutoUpdate.AutoSize = true;
            this.checkBoxAutoUpdate.Location = new System.Drawing.Point(305, 32);
            this.checkBoxAutoUpdate.Name = "checkBoxAutoUpdate";
            this.checkBoxAutoUpdate.Size = new System.Drawing.Size(180, 17);
            this.checkBoxAutoUpdate.TabIndex = 46;
            this.checkBoxAutoUpdate.Text = "Automatically Check for Updates";
            this.checkBoxAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // camInfoGroupBox1
            // 
            this.camInfoGroupBox1.Controls.Add(this.labelCalibDateVal);
            this.camInfoGroupBox1.Controls.Add(this.labelCalibDate);
            this.camInfoGroupBox1.Controls.Add(this.labelResYVal);
            this.camInfoGroupBox1.Controls.Add(this.label2);
            this.camInfoGroupBox1.Controls.Add(this.labelCalibVer);
            this.camInfoGroupBox1.Controls.Add(this.labelCalibVerVal);
            this.camInfoGroupBox1.Controls.Add(this.cameraTypeContentLabel);
            this.camInfoGroupBox1.Controls.Add(this.labelSerialVal);
            this.camInfoGroupBox1.Controls.Add(this.cameraTypeLabel);
            this.camInfoGroupBox1.Controls.Add(this.labelSerial);
            this.camInfoGroupBox1.Controls.Add(this.label1);
            this.camInfoGroupBox1.Controls.Add(this.labelResMm);
            this.camInfoGroupBox1.Controls.Add(this.labelResXVal);
            this.camInfoGroupBox1.Controls.Add(this.labelResX);
            this.camInfoGroupBox1.Controls.Add(this.labelNumCamsValue);
            this.camInfoGroupBox1.Controls.Add(this.labelHeightValue);
            this.camInfoGroupBox1.Controls.Add(this.labelWidthValue);
            this.camInfoGroupBox1.Controls.Add(this.labelWidth);
            this.camInfoGroupBox1.Controls.Add(this.labelHeight);
            this.camInfoGroupBox1.Controls.Add(this.labelNumCams);
            this.camInfoGroupBox1.Location = new System.Drawing.Point(16, 6);
            this.camInfoGroupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.camInfoGroupBox1.Name = "camInfoGroupBox1";
            this.camInfoGroupBox1.Size = new System.Drawing.Size(272, 317);
            this.camInfoGroupBox1.TabIndex = 41;
            this.camInfoGroupBox1.TabStop = false;
            this.camInfoGroupBox1.Text = "3DPIXA Information";
            // 
            // labelCalibDateVal
            // 
            this.labelCalibDateVal.AutoSize = true;
            this.labelCalibDateVal.Location = new System.Drawing.Point(113, 270);
            this.labelCalibDateVal.Name = "labelCalibDateVal";
            this.labelCalibDateVal.Size = new System.Drawing.Size(13, 13);
            this.labelCalibDateVal.TabIndex = 40;
            this.labelCalibDateVal.Text = "0";
            // 
            // labelCalibDate
            // 
            this.labelCalibDate.AutoSize = true;
            this.labelCalibDate.Location = new System.Drawing.Point(14, 270);
            this.labelCalibDate.Name = "labelCalibDate";
            this.labelCalibDate.Size = new System.Drawing.Size(85, 13);
            this.labelCalibDate.TabIndex = 39;
            this.labelCalibDate.Text = "Calibration Date:";
            // 
            // labelResYVal
            // 
            this.labelResYVal.AutoSize = true;
            this.labelResYVal.Location = new System.Drawing.Point(113, 150);
            this.labelResYVal.Name = "labelResYVal";
            this.labelResYVal.Size = new System.Drawing.Size(13, 13);
            this.labelResYVal.TabIndex = 38;
            this.labelResYVal.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 150);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Resolution Y:";
            // 
            // labelCalibVer
            // 
            this.labelCalibVer.AutoSize = true;
            this.labelCalibVer.Location = new System.Drawing.Point(14, 240);
            this.labelCalibVer.Name = "labelCalibVer";
            this.labelCalibVer.Size = new System.Drawing.Size(97, 13);
            this.labelCalibVer.TabIndex = 36;
            this.labelCalibVer.Text = "Calibration Version:";
            // 
            // labelCalibVerVal
            // 
            this.labelCalibVerVal.AutoSize = true;
            this.labelCalibVerVal.Location = new System.Drawing.Point(113, 240);
            this.labelCalibVerVal.Name = "labelCalibVerVal";
            this.labelCalibVerVal.Size = new System.Drawing.Size(13, 13);
            this.labelCalibVerVal.TabIndex = 35;
            this.labelCalibVerVal.Text = "0";
            // 
            // cameraTypeContentLabel
            // 
            this.cameraTypeContentLabel.AutoSize = true;
            this.cameraTypeContentLabel.Location = new System.Drawing.Point(113, 210);
            this.cameraTypeContentLabel.Name = "cameraTypeContentLabel";
            this.cameraTypeContentLabel.Size = new System.Drawing.Size(13, 13);
            this.cameraTypeContentLabel.TabIndex = 35;
            this.cameraTypeContentLabel.Text = "0";
            // 
            // labelSerialVal
            // 
            this.labelSerialVal.AutoSize = true;
            this.labelSerialVal.Location = new System.Drawing.Point(113, 180);
            this.labelSerialVal.Name = "labelSerialVal";
            this.labelSerialVal.Size = new System.Drawing.Size(13, 13);
            this.labelSerialVal.TabIndex = 35;
            this.labelSerialVal.Text = "0";
            // 
            // cameraTypeLabel
            // 
            this.cameraTypeLabel.AutoSize = true;
            this.cameraTypeLabel.Location = new System.Drawing.Point(14, 210);
            this.cameraTypeLabel.Name = "cameraTypeLabel";
            this.cameraTypeLabel.Size = new System.Drawing.Size(34, 13);
            this.cameraTypeLabel.TabIndex = 35;
            this.cameraTypeLabel.Text = "Type:";
            // 
            // labelSerial
            // 
            this.labelSerial.AutoSize = true;
            this.labelSerial.Location = new System.Drawing.Point(14, 180);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(76, 13);
            this.labelSerial.TabIndex = 35;
            this.labelSerial.Text = "Serial Number:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(205, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "[mm]";
            // 
            // labelResMm
            // 
            this.labelResMm.AutoSize = true;
            this.labelResMm.Location = new System.Drawing.Point(206, 120);
            this.labelResMm.Name = "labelResMm";
            this.labelResMm.Size = new System.Drawing.Size(29, 13);
            this.labelResMm.TabIndex = 35;
            this.labelResMm.Text = "[mm]";
            // 
            // labelResXVal
            // 
            this.labelResXVal.AutoSize = true;
            this.labelResXVal.Location = new System.Drawing.Point(113, 120);
            this.labelResXVal.Name = "labelResXVal";
            this.labelResXVal.Size = new System.Drawing.Size(13, 13);
            this.labelResXVal.TabIndex = 35;
            this.labelResXVal.Text = "0";
            // 
            // labelResX
            // 
            this.labelResX.AutoSize = true;
            this.labelResX.Location = new System.Drawing.Point(14, 120);
            this.labelResX.Name = "labelResX";
            this.labelResX.Size = new System.Drawing.Size(70, 13);
            this.labelResX.TabIndex = 6;
            this.labelResX.Text = "Resolution X:";
            // 
            // labelNumCamsValue
            // 
            this.labelNumCamsValue.AutoSize = true;
            this.labelNumCamsValue.Location = new System.Drawing.Point(114, 30);
            this.labelNumCamsValue.Name = "labelNumCamsValue";
            this.labelNumCamsValue.Size = new System.Drawing.Size(13, 13);
            this.labelNumCamsValue.TabIndex = 5;
            this.labelNumCamsValue.Text = "0";
            // 
            // labelHeightValue
            // 
            this.labelHeightValue.AutoSize = true;
            this.labelHeightValue.Location = new System.Drawing.Point(114, 60);
            this.labelHeightValue.Name = "labelHeightValue";
            this.labelHeightValue.Size = new System.Drawing.Size(13, 13);
            this.labelHeightValue.TabIndex = 4;
            this.labelHeightValue.Text = "0";
            // 
            // labelWidthValue
            // 
            this.labelWidthValue.AutoSize = true;
            this.labelWidthValue.Location = new System.Drawing.Point(114, 90);
            this.labelWidthValue.Name = "labelWidthValue";
            this.labelWidthValue.Size = new System.Drawing.Size(13, 13);
            this.labelWidthValue.TabIndex = 3;
            this.labelWidthValue.Text = "0";
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(14, 90);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(70, 13);
            this.labelWidth.TabIndex = 2;
            this.labelWidth.Text = "Image Width:";
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(14, 60);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(73, 13);
            this.labelHeight.TabIndex = 1;
            this.labelHeight.Text = "Image Height:";
            // 
            // labelNumCams
            // 
            this.labelNumCams.AutoSize = true;
            this.labelNumCams.Location = new System.Drawing.Point(14, 30);
            this.labelNumCams.Name = "labelNumCams";
            this.labelNumCams.Size = new System.Drawing.Size(43, 13);
            this.labelNumCams.TabIndex = 0;
            this.labelNumCams.Text = "Sensor:";
            // 
            // tabPageVisPara
            // 
            this.tabPageVisPara.Controls.Add(this.groupBox_areaMeasurement);
            this.tabPageVisPara.Controls.Add(this.groupBox_pseudoColorDisplay);
            this.tabPageVisPara.Controls.Add(this.groupBox3DDisplayOption);
            this.tabPageVisPara.Controls.Add(this.groupBoxGraphicalRep);
            this.tabPageVisPara.Location = new System.Drawing.Point(4, 22);
            this.tabPageVisPara.Name = "tabPageVisPara";
            this.tabPageVisPara.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVisPara.Size = new System.Drawing.Size(547, 477);
            this.tabPageVisPara.TabIndex = 2;
            this.tabPageVisPara.Text = "Visualization Parameters";
            this.tabPageVisPara.UseVisualStyleBackColor = true;
            // 
            // groupBox_areaMeasurement
            // 
            this.groupBox_areaMeasurement.Controls.Add(this.lbl_formRoi);
            this.groupBox_areaMeasurement.Controls.Add(this.label5);
            this.groupBox_areaMeasurement.Controls.Add(this.label6);
            this.groupBox_areaMeasurement.Controls.Add(this.trackBar1);
            this.groupBox_areaMeasurement.Controls.Add(this.comboBox_roiSize);
            this.groupBox_areaMeasurement.Controls.Add(this.lbl_roiSize);
            this.groupBox_areaMeasurement.Controls.Add(this.radioButton_circle);
            this.groupBox_areaMeasurement.Controls.Add(this.radioButton_square);
            this.groupBox_areaMeasurement.Location = new System.Drawing.Point(16, 312);
            this.groupBox_areaMeasurement.Name = "groupBox_areaMeasurement";
            this.groupBox_areaMeasurement.Size = new System.Drawing.Size(513, 143);
            this.groupBox_areaMeasurement.TabIndex = 2;
            this.groupBox_areaMeasurement.TabStop = false;
            this.groupBox_areaMeasurement.Text = "Area Measurement Parameters";
            // 
            // lbl_formRoi
            // 
            this.lbl_formRoi.AutoSize = true;
            this.lbl_formRoi.Location = new System.Drawing.Point(342, 33);
            this.lbl_formRoi.Name = "lbl_formRoi";
            this.lbl_formRoi.Size = new System.Drawing.Size(74, 13);
            this.lbl_formRoi.TabIndex = 15;
            this.lbl_formRoi.Text = "Shape of area";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(419, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "199 x 199";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 125);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "1 x 1";
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = System.Drawing.SystemColors.Window;
            this.trackBar1.Location = new System.Drawing.Point(23, 77);
            this.trackBar1.Maximum = 99;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(469, 45);
            this.trackBar1.TabIndex = 12;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // comboBox_roiSize
            // 
            this.comboBox_roiSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_roiSize.FormattingEnabled = true;
            this.comboBox_roiSize.Location = new System.Drawing.Point(148, 30);
            this.comboBox_roiSize.Name = "comboBox_roiSize";
            this.comboBox_roiSize.Size = new System.Drawing.Size(118, 21);
            this.comboBox_roiSize.TabIndex = 11;
            this.comboBox_roiSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_roiSize_SelectedIndexChanged);
            this.comboBox_roiSize.Enter += new System.EventHandler(this.SelectAllInComboBox);
            this.comboBox_roiSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.forbidComboBox_KeyPress);
            // 
            // lbl_roiSize
            // 
            this.lbl_roiSize.AutoSize = true;
            this.lbl_roiSize.Location = new System.Drawing.Point(20, 33);
            this.lbl_roiSize.Name = "lbl_roiSize";
            this.lbl_roiSize.Size = new System.Drawing.Size(93, 13);
            this.lbl_roiSize.TabIndex = 10;
            this.lbl_roiSize.Text = "Size of area (pixel)";
            // 
            // radioButton_circle
            // 
            this.radioButton_circle.AutoSize = true;
            this.radioButton_circle.Location = new System.Drawing.Point(435, 46);
            this.radioButton_circle.Name = "radioButton_circle";
            this.radioButton_circle.Size = new System.Drawing.Size(51, 17);
            this.radioButton_circle.TabIndex = 8;
            this.radioButton_circle.TabStop = true;
            this.radioButton_circle.Text = "Circle";
            this.radioButton_circle.UseVisualStyleBackColor = true;
            // 
            // radioButton_square
            // 
            this.radioButton_square.AutoSize = true;
            this.radioButton_square.Location = new System.Drawing.Point(435, 19);
            this.radioButton_square.Name = "radioButton_square";
            this.radioButton_square.Size = new System.Drawing.Size(59, 17);
            this.radioButton_square.TabIndex = 9;
            this.radioButton_square.TabStop = true;
            this.radioButton_square.Text = "Square";
            this.radioButton_square.UseVisualStyleBackColor = true;
            // 
            // groupBox_pseudoColorDisplay
            // 
            this.groupBox_pseudoColorDisplay.Controls.Add(this.label_newLine);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.checkBoxUseAbsoluteDStartDEnd);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.label_distanceToFWD);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.numericUpDownZMinToZeroMm);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.numericUpDownZMaxToZeroMm);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.label_mm02);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.label_mm01);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.trackBarRangeEnd);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.trackBarRangeStart);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.label_pcmRangeStart);
            this.groupBox_pseudoColorDisplay.Controls.Add(this.label_pcmRangeEnd);
            this.groupBox_pseudoColorDisplay.Location = new System.Drawing.Point(16, 161);
            this.groupBox_pseudoColorDisplay.Name = "groupBox_pseudoColorDisplay";
            this.groupBox_pseudoColorDisplay.Size = new System.Drawing.Size(513, 145);
            this.groupBox_pseudoColorDisplay.TabIndex = 2;
            this.groupBox_pseudoColorDisplay.TabStop = false;
            this.groupBox_pseudoColorDisplay.Text = "Pseudo Color Display Range";
            // 
            // label_newLine
            // 
            this.label_newLine.AutoSize = true;
            this.label_newLine.Location = new System.Drawing.Point(23, 55);
            this.label_newLine.Name = "label_newLine";
            this.label_newLine.Size = new System.Drawing.Size(105, 13);
            this.label_newLine.TabIndex = 15;
            this.label_newLine.Text = "height value as color";
            // 
            // checkBoxUseAbsoluteDStartDEnd
            // 
            this.checkBoxUseAbsoluteDStartDEnd.AutoSize = true;
            this.checkBoxUseAbsoluteDStartDEnd.Location = new System.Drawing.Point(8, 34);
            this.checkBoxUseAbsoluteDStartDEnd.Name = "checkBoxUseAbsoluteDStartDEnd";
            this.checkBoxUseAbsoluteDStartDEnd.Size = new System.Drawing.Size(106, 17);
            this.checkBoxUseAbsoluteDStartDEnd.TabIndex = 14;
            this.checkBoxUseAbsoluteDStartDEnd.Text = "Manual selection";
            this.checkBoxUseAbsoluteDStartDEnd.UseVisualStyleBackColor = true;
            this.checkBoxUseAbsoluteDStartDEnd.CheckedChanged += new System.EventHandler(this.checkBoxUseAbsoluteDStartDEnd_CheckedChanged);
            this.checkBoxUseAbsoluteDStartDEnd.Click += new System.EventHandler(this.checkBoxUseAbsoluteDStartDEnd_Click);
            // 
            // label_distanceToFWD
            // 
            this.label_distanceToFWD.AutoSize = true;
            this.label_distanceToFWD.Location = new System.Drawing.Point(7, 116);
            this.label_distanceToFWD.Name = "label_distanceToFWD";
            this.label_distanceToFWD.Size = new System.Drawing.Size(111, 13);
            this.label_distanceToFWD.TabIndex = 13;
            this.label_distanceToFWD.Text = "distance to zero plane";
            // 
            // numericUpDownZMinToZeroMm
            // 
            this.numericUpDownZMinToZeroMm.DecimalPlaces = 3;
            this.numericUpDownZMinToZeroMm.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownZMinToZeroMm.Location = new System.Drawing.Point(148, 116);
            this.numericUpDownZMinToZeroMm.Name = "numericUpDownZMinToZeroMm";
            this.numericUpDownZMinToZeroMm.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownZMinToZeroMm.TabIndex = 9;
            this.numericUpDownZMinToZeroMm.ValueChanged += new System.EventHandler(this.numericUpDownZMinToZeroMm_ValueChanged);
            this.numericUpDownZMinToZeroMm.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // numericUpDownZMaxToZeroMm
            // 
            this.numericUpDownZMaxToZeroMm.DecimalPlaces = 3;
            this.numericUpDownZMaxToZeroMm.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownZMaxToZeroMm.Location = new System.Drawing.Point(345, 116);
            this.numericUpDownZMaxToZeroMm.Name = "numericUpDownZMaxToZeroMm";
            this.numericUpDownZMaxToZeroMm.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownZMaxToZeroMm.TabIndex = 10;
            this.numericUpDownZMaxToZeroMm.ValueChanged += new System.EventHandler(this.numericUpDownZMaxToZeroMm_ValueChanged);
            this.numericUpDownZMaxToZeroMm.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // label_mm02
            // 
            this.label_mm02.AutoSize = true;
            this.label_mm02.Location = new System.Drawing.Point(477, 118);
            this.label_mm02.Name = "label_mm02";
            this.label_mm02.Size = new System.Drawing.Size(23, 13);
            this.label_mm02.TabIndex = 11;
            this.label_mm02.Text = "mm";
            // 
            // label_mm01
            // 
            this.label_mm01.AutoSize = true;
            this.label_mm01.Location = new System.Drawing.Point(275, 118);
            this.label_mm01.Name = "label_mm01";
            this.label_mm01.Size = new System.Drawing.Size(23, 13);
            this.label_mm01.TabIndex = 12;
            this.label_mm01.Text = "mm";
            // 
            // trackBarRangeEnd
            // 
            this.trackBarRangeEnd.BackColor = System.Drawing.SystemColors.Window;
            this.trackBarRangeEnd.Location = new System.Drawing.Point(342, 58);
            this.trackBarRangeEnd.Name = "trackBarRangeEnd";
            this.trackBarRangeEnd.Size = new System.Drawing.Size(165, 45);
            this.trackBarRangeEnd.TabIndex = 5;
            this.trackBarRangeEnd.ValueChanged += new System.EventHandler(this.trackBarRangeEnd_ValueChanged);
            // 
            // trackBarRangeStart
            // 
            this.trackBarRangeStart.BackColor = System.Drawing.SystemColors.Window;
            this.trackBarRangeStart.Location = new System.Drawing.Point(148, 58);
            this.trackBarRangeStart.Name = "trackBarRangeStart";
            this.trackBarRangeStart.Size = new System.Drawing.Size(158, 45);
            this.trackBarRangeStart.TabIndex = 6;
            this.trackBarRangeStart.ValueChanged += new System.EventHandler(this.trackBarRangeStart_ValueChanged);
            // 
            // label_pcmRangeStart
            // 
            this.label_pcmRangeStart.AutoSize = true;
            this.label_pcmRangeStart.Location = new System.Drawing.Point(162, 34);
            this.label_pcmRangeStart.Name = "label_pcmRangeStart";
            this.label_pcmRangeStart.Size = new System.Drawing.Size(121, 13);
            this.label_pcmRangeStart.TabIndex = 7;
            this.label_pcmRangeStart.Text = "display range start (blue)";
            // 
            // label_pcmRangeEnd
            // 
            this.label_pcmRangeEnd.AutoSize = true;
            this.label_pcmRangeEnd.Location = new System.Drawing.Point(342, 34);
            this.label_pcmRangeEnd.Name = "label_pcmRangeEnd";
            this.label_pcmRangeEnd.Size = new System.Drawing.Size(114, 13);
            this.label_pcmRangeEnd.TabIndex = 8;
            this.label_pcmRangeEnd.Text = "display range end (red)";
            // 
            // groupBox3DDisplayOption
            // 
            this.groupBox3DDisplayOption.Controls.Add(this.doSmoothCheckBox);
            this.groupBox3DDisplayOption.Controls.Add(this.numericUpDown3dRes);
            this.groupBox3DDisplayOption.Controls.Add(this.checkBox_hideAxis);
            this.groupBox3DDisplayOption.Controls.Add(this.label3DResolution);
            this.groupBox3DDisplayOption.Controls.Add(this.axisWithoutScale);
            this.groupBox3DDisplayOption.Location = new System.Drawing.Point(278, 6);
            this.groupBox3DDisplayOption.Name = "groupBox3DDisplayOption";
            this.groupBox3DDisplayOption.Size = new System.Drawing.Size(251, 149);
            this.groupBox3DDisplayOption.TabIndex = 1;
            this.groupBox3DDisplayOption.TabStop = false;
            this.groupBox3DDisplayOption.Text = "3D Display";
            // 
            // doSmoothCheckBox
            // 
            this.doSmoothCheckBox.AutoSize = true;
            this.doSmoothCheckBox.Location = new System.Drawing.Point(8, 60);
            this.doSmoothCheckBox.Name = "doSmoothCheckBox";
            this.doSmoothCheckBox.Size = new System.Drawing.Size(93, 17);
            this.doSmoothCheckBox.TabIndex = 1;
            this.doSmoothCheckBox.Text = "Do Smoothing";
            this.doSmoothCheckBox.UseVisualStyleBackColor = true;
            // 
            // numericUpDown3dRes
            // 
            this.numericUpDown3dRes.Location = new System.Drawing.Point(140, 28);
            this.numericUpDown3dRes.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown3dRes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown3dRes.Name = "numericUpDown3dRes";
            this.numericUpDown3dRes.Size = new System.Drawing.Size(63, 20);
            this.numericUpDown3dRes.TabIndex = 0;
            this.numericUpDown3dRes.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown3dRes.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // checkBox_hideAxis
            // 
            this.checkBox_hideAxis.AutoSize = true;
            this.checkBox_hideAxis.Location = new System.Drawing.Point(8, 120);
            this.checkBox_hideAxis.Name = "checkBox_hideAxis";
            this.checkBox_hideAxis.Size = new System.Drawing.Size(119, 17);
            this.checkBox_hideAxis.TabIndex = 3;
            this.checkBox_hideAxis.Text = "Display without Axis";
            this.checkBox_hideAxis.UseVisualStyleBackColor = true;
            // 
            // label3DResolution
            // 
            this.label3DResolution.AutoSize = true;
            this.label3DResolution.Location = new System.Drawing.Point(5, 30);
            this.label3DResolution.Name = "label3DResolution";
            this.label3DResolution.Size = new System.Drawing.Size(134, 13);
            this.label3DResolution.TabIndex = 34;
            this.label3DResolution.Text = "Point Cloud Resolution: 1 /";
            // 
            // axisWithoutScale
            // 
            this.axisWithoutScale.AutoSize = true;
            this.axisWithoutScale.Location = new System.Drawing.Point(8, 90);
            this.axisWithoutScale.Name = "axisWithoutScale";
            this.axisWithoutScale.Size = new System.Drawing.Size(163, 17);
            this.axisWithoutScale.TabIndex = 2;
            this.axisWithoutScale.Text = "Display Absolute Coordinates";
            this.axisWithoutScale.UseVisualStyleBackColor = true;
            // 
            // groupBoxGraphicalRep
            // 
            this.groupBoxGraphicalRep.Controls.Add(this.label_GrahpicsOption01);
            this.groupBoxGraphicalRep.Controls.Add(this.useCorrectionPlane);
            this.groupBoxGraphicalRep.Controls.Add(this.label_PercentSignMax);
            this.groupBoxGraphicalRep.Controls.Add(this.label_PercentSignMin);
            this.groupBoxGraphicalRep.Controls.Add(this.label_OuterFilterMax);
            this.groupBoxGraphicalRep.Controls.Add(this.label_OuterFilterMin);
            this.groupBoxGraphicalRep.Controls.Add(this.numericUpDown_OuterFilterMax);
            this.groupBoxGraphicalRep.Controls.Add(this.numericUpDown_OuterFilterMin);
            this.groupBoxGraphicalRep.Location = new System.Drawing.Point(16, 6);
            this.groupBoxGraphicalRep.Name = "groupBoxGraphicalRep";
            this.groupBoxGraphicalRep.Size = new System.Drawing.Size(256, 149);
            this.groupBoxGraphicalRep.TabIndex = 0;
            this.groupBoxGraphicalRep.TabStop = false;
            this.groupBoxGraphicalRep.Text = "Pseudo Color Map";
            // 
            // label_GrahpicsOption01
            // 
            this.label_GrahpicsOption01.AutoSize = true;
            this.label_GrahpicsOption01.Location = new System.Drawing.Point(5, 26);
            this.label_GrahpicsOption01.Name = "label_GrahpicsOption01";
            this.label_GrahpicsOption01.Size = new System.Drawing.Size(188, 13);
            this.label_GrahpicsOption01.TabIndex = 0;
            this.label_GrahpicsOption01.Text = "Mark out Outliers in Pseudo Color Map";
            // 
            // useCorrectionPlane
            // 
            this.useCorrectionPlane.AutoSize = true;
            this.useCorrectionPlane.Location = new System.Drawing.Point(8, 116);
            this.useCorrectionPlane.Name = "useCorrectionPlane";
            this.useCorrectionPlane.Size = new System.Drawing.Size(126, 17);
            this.useCorrectionPlane.TabIndex = 3;
            this.useCorrectionPlane.Text = "Use Correction Plane";
            this.useCorrectionPlane.UseVisualStyleBackColor = true;
            // 
            // label_PercentSignMax
            // 
            this.label_PercentSignMax.AutoSize = true;
            this.label_PercentSignMax.Location = new System.Drawing.Point(217, 86);
            this.label_PercentSignMax.Name = "label_PercentSignMax";
            this.label_PercentSignMax.Size = new System.Drawing.Size(15, 13);
            this.label_PercentSignMax.TabIndex = 8;
            this.label_PercentSignMax.Text = "%";
            // 
            // label_PercentSignMin
            // 
            this.label_PercentSignMin.AutoSize = true;
            this.label_PercentSignMin.Location = new System.Drawing.Point(217, 56);
            this.label_PercentSignMin.Name = "label_PercentSignMin";
            this.label_PercentSignMin.Size = new System.Drawing.Size(15, 13);
            this.label_PercentSignMin.TabIndex = 8;
            this.label_PercentSignMin.Text = "%";
            // 
            // label_OuterFilterMax
            // 
            this.label_OuterFilterMax.AutoSize = true;
            this.label_OuterFilterMax.Location = new System.Drawing.Point(25, 86);
            this.label_OuterFilterMax.Name = "label_OuterFilterMax";
            this.label_OuterFilterMax.Size = new System.Drawing.Size(91, 13);
            this.label_OuterFilterMax.TabIndex = 8;
            this.label_OuterFilterMax.Text = "Valid Range Max:";
            // 
            // label_OuterFilterMin
            // 
            this.label_OuterFilterMin.AutoSize = true;
            this.label_OuterFilterMin.Location = new System.Drawing.Point(25, 56);
            this.label_OuterFilterMin.Name = "label_OuterFilterMin";
            this.label_OuterFilterMin.Size = new System.Drawing.Size(88, 13);
            this.label_OuterFilterMin.TabIndex = 8;
            this.label_OuterFilterMin.Text = "Valid Range Min:";
            // 
            // numericUpDown_OuterFilterMax
            // 
            this.numericUpDown_OuterFilterMax.DecimalPlaces = 1;
            this.numericUpDown_OuterFilterMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_OuterFilterMax.Location = new System.Drawing.Point(148, 84);
            this.numericUpDown_OuterFilterMax.Minimum = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDown_OuterFilterMax.Name = "numericUpDown_OuterFilterMax";
            this.numericUpDown_OuterFilterMax.Size = new System.Drawing.Size(63, 20);
            this.numericUpDown_OuterFilterMax.TabIndex = 2;
            this.numericUpDown_OuterFilterMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_OuterFilterMax.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // numericUpDown_OuterFilterMin
            // 
            this.numericUpDown_OuterFilterMin.DecimalPlaces = 1;
            this.numericUpDown_OuterFilterMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_OuterFilterMin.Location = new System.Drawing.Point(148, 54);
            this.numericUpDown_OuterFilterMin.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDown_OuterFilterMin.Name = "numericUpDown_OuterFilterMin";
            this.numericUpDown_OuterFilterMin.Size = new System.Drawing.Size(63, 20);
            this.numericUpDown_OuterFilterMin.TabIndex = 1;
            this.numericUpDown_OuterFilterMin.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // tabPageAdPar
            // 
            this.tabPageAdPar.Controls.Add(this.groupBox_generalPara);
            this.tabPageAdPar.Controls.Add(this.groupBox1);
            this.tabPageAdPar.Controls.Add(this.groupBox_sgmPara);
            this.tabPageAdPar.Controls.Add(this.groupBox_blockMatchingPara);
            this.tabPageAdPar.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdPar.Name = "tabPageAdPar";
            this.tabPageAdPar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdPar.Size = new System.Drawing.Size(547, 477);
            this.tabPageAdPar.TabIndex = 0;
            this.tabPageAdPar.Text = "Matching Method Parameters";
            this.tabPageAdPar.UseVisualStyleBackColor = true;
            // 
            // groupBox_generalPara
            // 
            this.groupBox_generalPara.Controls.Add(this.grayValueRangeLabel);
            this.groupBox_generalPara.Controls.Add(this.grayValueRangeMaxLabel);
            this.groupBox_generalPara.Controls.Add(this.maxGrayValUD);
            this.groupBox_generalPara.Controls.Add(this.minGrayValUD);
            this.groupBox_generalPara.Controls.Add(this.grayValueRangeMinLabel);
            this.groupBox_generalPara.Controls.Add(this.selectedInputChannelLabel);
            this.groupBox_generalPara.Controls.Add(this.selectedColorChannelComboBox);
            this.groupBox_generalPara.Location = new System.Drawing.Point(17, 73);
            this.groupBox_generalPara.Name = "groupBox_generalPara";
            this.groupBox_generalPara.Size = new System.Drawing.Size(511, 99);
            this.groupBox_generalPara.TabIndex = 6;
            this.groupBox_generalPara.TabStop = false;
            this.groupBox_generalPara.Text = "General Parameters";
            // 
            // grayValueRangeLabel
            // 
            this.grayValueRangeLabel.AutoSize = true;
            this.grayValueRangeLabel.Location = new System.Drawing.Point(16, 33);
            this.grayValueRangeLabel.Name = "grayValueRangeLabel";
            this.grayValueRangeLabel.Size = new System.Drawing.Size(94, 13);
            this.grayValueRangeLabel.TabIndex = 30;
            this.grayValueRangeLabel.Text = "Gray Value Range";
            // 
            // grayValueRangeMaxLabel
            // 
            this.grayValueRangeMaxLabel.AutoSize = true;
            this.grayValueRangeMaxLabel.Location = new System.Drawing.Point(326, 33);
            this.grayValueRangeMaxLabel.Name = "grayValueRangeMaxLabel";
            this.grayValueRangeMaxLabel.Size = new System.Drawing.Size(30, 13);
            this.grayValueRangeMaxLabel.TabIndex = 4;
            this.grayValueRangeMaxLabel.Text = "Max:";
            // 
            // maxGrayValUD
            // 
            this.maxGrayValUD.Location = new System.Drawing.Point(362, 33);
            this.maxGrayValUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.maxGrayValUD.Name = "maxGrayValUD";
            this.maxGrayValUD.Size = new System.Drawing.Size(80, 20);
            this.maxGrayValUD.TabIndex = 1;
            this.maxGrayValUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // minGrayValUD
            // 
            this.minGrayValUD.Location = new System.Drawing.Point(204, 33);
            this.minGrayValUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.minGrayValUD.Name = "minGrayValUD";
            this.minGrayValUD.Size = new System.Drawing.Size(80, 20);
            this.minGrayValUD.TabIndex = 0;
            this.minGrayValUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // grayValueRangeMinLabel
            // 
            this.grayValueRangeMinLabel.AutoSize = true;
            this.grayValueRangeMinLabel.Location = new System.Drawing.Point(171, 33);
            this.grayValueRangeMinLabel.Name = "grayValueRangeMinLabel";
            this.grayValueRangeMinLabel.Size = new System.Drawing.Size(27, 13);
            this.grayValueRangeMinLabel.TabIndex = 0;
            this.grayValueRangeMinLabel.Text = "Min:";
            // 
            // selectedInputChannelLabel
            // 
            this.selectedInputChannelLabel.AutoSize = true;
            this.selectedInputChannelLabel.Location = new System.Drawing.Point(16, 66);
            this.selectedInputChannelLabel.Name = "selectedInputChannelLabel";
            this.selectedInputChannelLabel.Size = new System.Drawing.Size(109, 13);
            this.selectedInputChannelLabel.TabIndex = 32;
            this.selectedInputChannelLabel.Text = "Used Color Channels:";
            // 
            // selectedColorChannelComboBox
            // 
            this.selectedColorChannelComboBox.FormattingEnabled = true;
            this.selectedColorChannelComboBox.Items.AddRange(new object[] {
            "Blue",
            "Green",
            "Red",
            "All"});
            this.selectedColorChannelComboBox.Location = new System.Drawing.Point(203, 66);
            this.selectedColorChannelComboBox.Name = "selectedColorChannelComboBox";
            this.selectedColorChannelComboBox.Size = new System.Drawing.Size(81, 21);
            this.selectedColorChannelComboBox.TabIndex = 5;
            this.selectedColorChannelComboBox.Enter += new System.EventHandler(this.SelectAllInComboBox);
            this.selectedColorChannelComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.forbidComboBox_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_legBlockMatching);
            this.groupBox1.Controls.Add(this.radioButton_sgmMode);
            this.groupBox1.Controls.Add(this.radioButton_blockMatching);
            this.groupBox1.Location = new System.Drawing.Point(16, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(512, 61);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Matching Method";
            // 
            // radioButton_legBlockMatching
            // 
            this.radioButton_legBlockMatching.AutoSize = true;
            this.radioButton_legBlockMatching.Location = new System.Drawing.Point(203, 28);
            this.radioButton_legBlockMatching.Name = "radioButton_legBlockMatching";
            this.radioButton_legBlockMatching.Size = new System.Drawing.Size(121, 17);
            this.radioButton_legBlockMatching.TabIndex = 5;
            this.radioButton_legBlockMatching.TabStop = true;
            this.radioButton_legBlockMatching.Text = "Use Block Matching";
            this.radioButton_legBlockMatching.UseVisualStyleBackColor = true;
            this.radioButton_legBlockMatching.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton_sgmMode
            // 
            this.radioButton_sgmMode.AutoSize = true;
            this.radioButton_sgmMode.Location = new System.Drawing.Point(14, 28);
            this.radioButton_sgmMode.Name = "radioButton_sgmMode";
            this.radioButton_sgmMode.Size = new System.Drawing.Size(183, 17);
            this.radioButton_sgmMode.TabIndex = 4;
            this.radioButton_sgmMode.Text = "Use SGM (Semi Global Matching)";
            this.radioButton_sgmMode.UseVisualStyleBackColor = true;
            this.radioButton_sgmMode.CheckedChanged += new System.EventHandler(this.radioButton_sgmMode_CheckedChanged);
            // 
            // radioButton_blockMatching
            // 
            this.radioButton_blockMatching.AutoSize = true;
            this.radioButton_blockMatching.Checked = true;
            this.radioButton_blockMatching.Location = new System.Drawing.Point(354, 28);
            this.radioButton_blockMatching.Name = "radioButton_blockMatching";
            this.radioButton_blockMatching.Size = new System.Drawing.Size(152, 17);
            this.radioButton_blockMatching.TabIndex = 4;
            this.radioButton_blockMatching.TabStop = true;
            this.radioButton_blockMatching.Text = "Use Block Matching (Next)";
            this.radioButton_blockMatching.UseVisualStyleBackColor = true;
            this.radioButton_blockMatching.Visible = false;
            this.radioButton_blockMatching.CheckedChanged += new System.EventHandler(this.radioButton_blockMatching_CheckedChanged);
            // 
            // groupBox_sgmPara
            // 
            this.groupBox_sgmPara.BackColor = System.Drawing.Color.White;
            this.groupBox_sgmPara.Controls.Add(this.checkBox_sgmHeightRangeMode);
            this.groupBox_sgmPara.Controls.Add(this.comboBox_sgmP2);
            this.groupBox_sgmPara.Controls.Add(this.comboBox_sgmP1);
            this.groupBox_sgmPara.Controls.Add(this.label_sgmP2);
            this.groupBox_sgmPara.Controls.Add(this.label_sgmP1);
            this.groupBox_sgmPara.Location = new System.Drawing.Point(17, 181);
            this.groupBox_sgmPara.Name = "groupBox_sgmPara";
            this.groupBox_sgmPara.Size = new System.Drawing.Size(511, 92);
            this.groupBox_sgmPara.TabIndex = 2;
            this.groupBox_sgmPara.TabStop = false;
            this.groupBox_sgmPara.Text = "Paramters for SGM";
            // 
            // checkBox_sgmHeightRangeMode
            // 
            this.checkBox_sgmHeightRangeMode.AutoSize = true;
            this.checkBox_sgmHeightRangeMode.Location = new System.Drawing.Point(18, 22);
            this.checkBox_sgmHeightRangeMode.Name = "checkBox_sgmHeightRangeMode";
            this.checkBox_sgmHeightRangeMode.Size = new System.Drawing.Size(125, 30);
            this.checkBox_sgmHeightRangeMode.TabIndex = 18;
            this.checkBox_sgmHeightRangeMode.Text = "Use Fixed \r\nHeight Range of 128\r\n";
            this.checkBox_sgmHeightRangeMode.UseVisualStyleBackColor = true;
            this.checkBox_sgmHeightRangeMode.CheckedChanged += new System.EventHandler(this.checkBox_sgmHeightRangeMode_CheckedChanged);
            // 
            // comboBox_sgmP2
            // 
            this.comboBox_sgmP2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sgmP2.FormattingEnabled = true;
            this.comboBox_sgmP2.Location = new System.Drawing.Point(204, 61);
            this.comboBox_sgmP2.Name = "comboBox_sgmP2";
            this.comboBox_sgmP2.Size = new System.Drawing.Size(81, 21);
            this.comboBox_sgmP2.TabIndex = 17;
            this.comboBox_sgmP2.SelectedIndexChanged += new System.EventHandler(this.comboBox_sgmP2_SelectedIndexChanged);
            this.comboBox_sgmP2.Enter += new System.EventHandler(this.SelectAllInComboBox);
            this.comboBox_sgmP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.forbidComboBox_KeyPress);
            // 
            // comboBox_sgmP1
            // 
            this.comboBox_sgmP1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sgmP1.FormattingEnabled = true;
            this.comboBox_sgmP1.Location = new System.Drawing.Point(204, 28);
            this.comboBox_sgmP1.Name = "comboBox_sgmP1";
            this.comboBox_sgmP1.Size = new System.Drawing.Size(81, 21);
            this.comboBox_sgmP1.TabIndex = 17;
            this.comboBox_sgmP1.SelectedIndexChanged += new System.EventHandler(this.comboBox_sgmP1_SelectedIndexChanged);
            this.comboBox_sgmP1.Enter += new System.EventHandler(this.SelectAllInComboBox);
            this.comboBox_sgmP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.forbidComboBox_KeyPress);
            // 
            // label_sgmP2
            // 
            this.label_sgmP2.AutoSize = true;
            this.label_sgmP2.Location = new System.Drawing.Point(169, 61);
            this.label_sgmP2.Name = "label_sgmP2";
            this.label_sgmP2.Size = new System.Drawing.Size(20, 13);
            this.label_sgmP2.TabIndex = 16;
            this.label_sgmP2.Text = "P2";
            // 
            // label_sgmP1
            // 
            this.label_sgmP1.AutoSize = true;
            this.label_sgmP1.Location = new System.Drawing.Point(171, 28);
            this.label_sgmP1.Name = "label_sgmP1";
            this.label_sgmP1.Size = new System.Drawing.Size(20, 13);
            this.label_sgmP1.TabIndex = 16;
            this.label_sgmP1.Text = "P1";
            // 
            // groupBox_blockMatchingPara
            // 
            this.groupBox_blockMatchingPara.Controls.Add(this.windowSizeLabel);
            this.groupBox_blockMatchingPara.Controls.Add(this.windowSizeComboBox);
            this.groupBox_blockMatchingPara.Controls.Add(this.minContrastUD);
            this.groupBox_blockMatchingPara.Controls.Add(this.minContrastLabel);
            this.groupBox_blockMatchingPara.Controls.Add(this.LRConsUD);
            this.groupBox_blockMatchingPara.Controls.Add(this.lrConsistancyLabel);
            this.groupBox_blockMatchingPara.Controls.Add(this.minCorrelationFactorLabel);
            this.groupBox_blockMatchingPara.Controls.Add(this.minCorrUD);
            this.groupBox_blockMatchingPara.Location = new System.Drawing.Point(16, 288);
            this.groupBox_blockMatchingPara.Name = "groupBox_blockMatchingPara";
            this.groupBox_blockMatchingPara.Size = new System.Drawing.Size(512, 173);
            this.groupBox_blockMatchingPara.TabIndex = 3;
            this.groupBox_blockMatchingPara.TabStop = false;
            this.groupBox_blockMatchingPara.Text = "Refinement Parameters for Block Matching";
            // 
            // windowSizeLabel
            // 
            this.windowSizeLabel.AutoSize = true;
            this.windowSizeLabel.Location = new System.Drawing.Point(16, 32);
            this.windowSizeLabel.Name = "windowSizeLabel";
            this.windowSizeLabel.Size = new System.Drawing.Size(125, 13);
            this.windowSizeLabel.TabIndex = 16;
            this.windowSizeLabel.Text = "Correlation Window Size:";
            // 
            // windowSizeComboBox
            // 
            this.windowSizeComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.windowSizeComboBox.FormattingEnabled = true;
            this.windowSizeComboBox.Location = new System.Drawing.Point(204, 32);
            this.windowSizeComboBox.Name = "windowSizeComboBox";
            this.windowSizeComboBox.Size = new System.Drawing.Size(79, 21);
            this.windowSizeComboBox.TabIndex = 0;
            this.windowSizeComboBox.Enter += new System.EventHandler(this.SelectAllInComboBox);
            this.windowSizeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.forbidComboBox_KeyPress);
            // 
            // minContrastUD
            // 
            this.minContrastUD.DecimalPlaces = 2;
            this.minContrastUD.Location = new System.Drawing.Point(204, 131);
            this.minContrastUD.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.minContrastUD.Name = "minContrastUD";
            this.minContrastUD.Size = new System.Drawing.Size(80, 20);
            this.minContrastUD.TabIndex = 4;
            this.minContrastUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // minContrastLabel
            // 
            this.minContrastLabel.AutoSize = true;
            this.minContrastLabel.Location = new System.Drawing.Point(15, 131);
            this.minContrastLabel.Name = "minContrastLabel";
            this.minContrastLabel.Size = new System.Drawing.Size(93, 13);
            this.minContrastLabel.TabIndex = 17;
            this.minContrastLabel.Text = "Minimum Contrast:";
            // 
            // LRConsUD
            // 
            this.LRConsUD.Location = new System.Drawing.Point(204, 98);
            this.LRConsUD.Name = "LRConsUD";
            this.LRConsUD.Size = new System.Drawing.Size(80, 20);
            this.LRConsUD.TabIndex = 3;
            this.LRConsUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // lrConsistancyLabel
            // 
            this.lrConsistancyLabel.AutoSize = true;
            this.lrConsistancyLabel.Location = new System.Drawing.Point(15, 98);
            this.lrConsistancyLabel.Name = "lrConsistancyLabel";
            this.lrConsistancyLabel.Size = new System.Drawing.Size(118, 13);
            this.lrConsistancyLabel.TabIndex = 9;
            this.lrConsistancyLabel.Text = "Left/Right Consistency:";
            // 
            // minCorrelationFactorLabel
            // 
            this.minCorrelationFactorLabel.AutoSize = true;
            this.minCorrelationFactorLabel.Location = new System.Drawing.Point(15, 65);
            this.minCorrelationFactorLabel.Name = "minCorrelationFactorLabel";
            this.minCorrelationFactorLabel.Size = new System.Drawing.Size(143, 13);
            this.minCorrelationFactorLabel.TabIndex = 8;
            this.minCorrelationFactorLabel.Text = "Mininmum Correlation Factor:";
            // 
            // minCorrUD
            // 
            this.minCorrUD.DecimalPlaces = 2;
            this.minCorrUD.Location = new System.Drawing.Point(204, 65);
            this.minCorrUD.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.minCorrUD.Name = "minCorrUD";
            this.minCorrUD.Size = new System.Drawing.Size(80, 20);
            this.minCorrUD.TabIndex = 2;
            this.minCorrUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // tabPageCalcPara
            // 
            this.tabPageCalcPara.Controls.Add(this.groupBox_Extras);
            this.tabPageCalcPara.Controls.Add(this.groupBox3);
            this.tabPageCalcPara.Location = new System.Drawing.Point(4, 22);
            this.tabPageCalcPara.Name = "tabPageCalcPara";
            this.tabPageCalcPara.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCalcPara.Size = new System.Drawing.Size(547, 477);
            this.tabPageCalcPara.TabIndex = 1;
            this.tabPageCalcPara.Text = "Calculation Parameters";
            this.tabPageCalcPara.UseVisualStyleBackColor = true;
            // 
            // groupBox_Extras
            // 
            this.groupBox_Extras.Controls.Add(this.checkBoxDoCalcHeightMap);
            this.groupBox_Extras.Controls.Add(this.checkBoxDoCalcRectImgB);
            this.groupBox_Extras.Controls.Add(this.checkBoxDoCalcRectImgA);
            this.groupBox_Extras.Controls.Add(this.groupBox_scanDirection);
            this.groupBox_Extras.Controls.Add(this.checkBoxEnableHRL);
            this.groupBox_Extras.Controls.Add(this.timeoutLabel);
            this.groupBox_Extras.Controls.Add(this.timeoutUD);
            this.groupBox_Extras.Controls.Add(this.checkBoxEnableCombinedView);
            this.groupBox_Extras.Controls.Add(this.timeoutSecLabel);
            this.groupBox_Extras.Controls.Add(this.checkBoxDo3DCalc);
            this.groupBox_Extras.Controls.Add(this.checkBoxDoCalcConfMap);
            this.groupBox_Extras.Location = new System.Drawing.Point(16, 184);
            this.groupBox_Extras.Name = "groupBox_Extras";
            this.groupBox_Extras.Size = new System.Drawing.Size(512, 258);
            this.groupBox_Extras.TabIndex = 1;
            this.groupBox_Extras.TabStop = false;
            this.groupBox_Extras.Text = "Advanced Parameters";
            // 
            // checkBoxDoCalcHeightMap
            // 
            this.checkBoxDoCalcHeightMap.AutoSize = true;
            this.checkBoxDoCalcHeightMap.Location = new System.Drawing.Point(24, 72);
            this.checkBoxDoCalcHeightMap.Name = "checkBoxDoCalcHeightMap";
            this.checkBoxDoCalcHeightMap.Size = new System.Drawing.Size(128, 17);
            this.checkBoxDoCalcHeightMap.TabIndex = 1;
            this.checkBoxDoCalcHeightMap.Text = "Calculate Height Map";
            this.checkBoxDoCalcHeightMap.UseVisualStyleBackColor = true;
            this.checkBoxDoCalcHeightMap.CheckedChanged += new System.EventHandler(this.checkBoxDoCalcHeightMap_CheckedChanged);
            // 
            // checkBoxDoCalcRectImgB
            // 
            this.checkBoxDoCalcRectImgB.AutoSize = true;
            this.checkBoxDoCalcRectImgB.Location = new System.Drawing.Point(24, 132);
            this.checkBoxDoCalcRectImgB.Name = "checkBoxDoCalcRectImgB";
            this.checkBoxDoCalcRectImgB.Size = new System.Drawing.Size(163, 17);
            this.checkBoxDoCalcRectImgB.TabIndex = 3;
            this.checkBoxDoCalcRectImgB.Text = "Calculate Rectified Image (B)";
            this.checkBoxDoCalcRectImgB.UseVisualStyleBackColor = true;
            // 
            // checkBoxDoCalcRectImgA
            // 
            this.checkBoxDoCalcRectImgA.AutoSize = true;
            this.checkBoxDoCalcRectImgA.Location = new System.Drawing.Point(24, 102);
            this.checkBoxDoCalcRectImgA.Name = "checkBoxDoCalcRectImgA";
            this.checkBoxDoCalcRectImgA.Size = new System.Drawing.Size(163, 17);
            this.checkBoxDoCalcRectImgA.TabIndex = 2;
            this.checkBoxDoCalcRectImgA.Text = "Calculate Rectified Image (A)";
            this.checkBoxDoCalcRectImgA.UseVisualStyleBackColor = true;
            this.checkBoxDoCalcRectImgA.CheckedChanged += new System.EventHandler(this.checkBoxDoCalcRectImgA_CheckedChanged);
            // 
            // groupBox_scanDirection
            // 
            this.groupBox_scanDirection.Controls.Add(this.scanDirectionRadioButton02);
            this.groupBox_scanDirection.Controls.Add(this.scanDirectionRadioButton01);
            this.groupBox_scanDirection.Location = new System.Drawing.Point(281, 31);
            this.groupBox_scanDirection.Name = "groupBox_scanDirection";
            this.groupBox_scanDirection.Size = new System.Drawing.Size(202, 56);
            this.groupBox_scanDirection.TabIndex = 7;
            this.groupBox_scanDirection.TabStop = false;
            this.groupBox_scanDirection.Text = "Scan Direction";
            // 
            // scanDirectionRadioButton02
            // 
            this.scanDirectionRadioButton02.AutoSize = true;
            this.scanDirectionRadioButton02.Location = new System.Drawing.Point(103, 24);
            this.scanDirectionRadioButton02.Name = "scanDirectionRadioButton02";
            this.scanDirectionRadioButton02.Size = new System.Drawing.Size(73, 17);
            this.scanDirectionRadioButton02.TabIndex = 1;
            this.scanDirectionRadioButton02.TabStop = true;
            this.scanDirectionRadioButton02.Text = "Backward";
            this.scanDirectionRadioButton02.UseVisualStyleBackColor = true;
            // 
            // scanDirectionRadioButton01
            // 
            this.scanDirectionRadioButton01.AutoSize = true;
            this.scanDirectionRadioButton01.Location = new System.Drawing.Point(17, 24);
            this.scanDirectionRadioButton01.Name = "scanDirectionRadioButton01";
            this.scanDirectionRadioButton01.Size = new System.Drawing.Size(63, 17);
            this.scanDirectionRadioButton01.TabIndex = 0;
            this.scanDirectionRadioButton01.TabStop = true;
            this.scanDirectionRadioButton01.Text = "Forward";
            this.scanDirectionRadioButton01.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableHRL
            // 
            this.checkBoxEnableHRL.AutoSize = true;
            this.checkBoxEnableHRL.Location = new System.Drawing.Point(24, 222);
            this.checkBoxEnableHRL.Name = "checkBoxEnableHRL";
            this.checkBoxEnableHRL.Size = new System.Drawing.Size(167, 17);
            this.checkBoxEnableHRL.TabIndex = 6;
            this.checkBoxEnableHRL.Text = "Limit to High Accuracy Range";
            this.checkBoxEnableHRL.UseVisualStyleBackColor = true;
            this.checkBoxEnableHRL.Click += new System.EventHandler(this.checkBoxEnableHRL_Click);
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(278, 192);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(118, 13);
            this.timeoutLabel.TabIndex = 30;
            this.timeoutLabel.Text = "Timeout for Calculation:";
            // 
            // timeoutUD
            // 
            this.timeoutUD.Location = new System.Drawing.Point(402, 192);
            this.timeoutUD.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.timeoutUD.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.timeoutUD.Name = "timeoutUD";
            this.timeoutUD.Size = new System.Drawing.Size(51, 20);
            this.timeoutUD.TabIndex = 8;
            this.timeoutUD.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.timeoutUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // checkBoxEnableCombinedView
            // 
            this.checkBoxEnableCombinedView.AutoSize = true;
            this.checkBoxEnableCombinedView.Location = new System.Drawing.Point(24, 192);
            this.checkBoxEnableCombinedView.Name = "checkBoxEnableCombinedView";
            this.checkBoxEnableCombinedView.Size = new System.Drawing.Size(121, 17);
            this.checkBoxEnableCombinedView.TabIndex = 5;
            this.checkBoxEnableCombinedView.Text = "Enable Central View";
            this.checkBoxEnableCombinedView.UseVisualStyleBackColor = true;
            // 
            // timeoutSecLabel
            // 
            this.timeoutSecLabel.AutoSize = true;
            this.timeoutSecLabel.Location = new System.Drawing.Point(459, 192);
            this.timeoutSecLabel.Name = "timeoutSecLabel";
            this.timeoutSecLabel.Size = new System.Drawing.Size(24, 13);
            this.timeoutSecLabel.TabIndex = 31;
            this.timeoutSecLabel.Text = "sec";
            // 
            // checkBoxDo3DCalc
            // 
            this.checkBoxDo3DCalc.AutoSize = true;
            this.checkBoxDo3DCalc.Location = new System.Drawing.Point(24, 42);
            this.checkBoxDo3DCalc.Name = "checkBoxDo3DCalc";
            this.checkBoxDo3DCalc.Size = new System.Drawing.Size(144, 17);
            this.checkBoxDo3DCalc.TabIndex = 0;
            this.checkBoxDo3DCalc.Text = "Calculate 3D Point Cloud";
            this.checkBoxDo3DCalc.UseVisualStyleBackColor = true;
            this.checkBoxDo3DCalc.CheckedChanged += new System.EventHandler(this.checkBoxDo3DCalc_CheckedChanged);
            // 
            // checkBoxDoCalcConfMap
            // 
            this.checkBoxDoCalcConfMap.AutoSize = true;
            this.checkBoxDoCalcConfMap.Location = new System.Drawing.Point(24, 162);
            this.checkBoxDoCalcConfMap.Name = "checkBoxDoCalcConfMap";
            this.checkBoxDoCalcConfMap.Size = new System.Drawing.Size(151, 17);
            this.checkBoxDoCalcConfMap.TabIndex = 4;
            this.checkBoxDoCalcConfMap.Text = "Calculate Confidence Map";
            this.checkBoxDoCalcConfMap.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.executeDisparityWizard);
            this.groupBox3.Controls.Add(this.relativeDistRangeRadioButton);
            this.groupBox3.Controls.Add(this.dispRangeRadioButton);
            this.groupBox3.Controls.Add(this.absDistEndInMm);
            this.groupBox3.Controls.Add(this.absDistStartInMm);
            this.groupBox3.Controls.Add(this.absoluteDistLable);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.mmLabel01);
            this.groupBox3.Controls.Add(this.pxLabel01);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.mmLabel02);
            this.groupBox3.Controls.Add(this.pxLabel02);
            this.groupBox3.Controls.Add(this.relativeDistEndUD);
            this.groupBox3.Controls.Add(this.dispEndUD);
            this.groupBox3.Controls.Add(this.relativeDistRangeMaxLabel);
            this.groupBox3.Controls.Add(this.dispRangeMaxLabel);
            this.groupBox3.Controls.Add(this.relativeDistRangeMinLabel);
            this.groupBox3.Controls.Add(this.dispRangeMinLabel);
            this.groupBox3.Controls.Add(this.relativeDistStartUD);
            this.groupBox3.Controls.Add(this.dispStartUD);
            this.groupBox3.Location = new System.Drawing.Point(16, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(512, 172);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Height Range Selection";
            // 
            // executeDisparityWizard
            // 
            this.executeDisparityWizard.Location = new System.Drawing.Point(331, 134);
            this.executeDisparityWizard.Name = "executeDisparityWizard";
            this.executeDisparityWizard.Size = new System.Drawing.Size(166, 24);
            this.executeDisparityWizard.TabIndex = 6;
            this.executeDisparityWizard.Text = "Height Range Wizard";
            this.executeDisparityWizard.UseVisualStyleBackColor = true;
            this.executeDisparityWizard.Click += new System.EventHandler(this.executeHeightRangeWizard_Click);
            // 
            // relativeDistRangeRadioButton
            // 
            this.relativeDistRangeRadioButton.AutoSize = true;
            this.relativeDistRangeRadioButton.Location = new System.Drawing.Point(18, 61);
            this.relativeDistRangeRadioButton.Name = "relativeDistRangeRadioButton";
            this.relativeDistRangeRadioButton.Size = new System.Drawing.Size(118, 17);
            this.relativeDistRangeRadioButton.TabIndex = 3;
            this.relativeDistRangeRadioButton.TabStop = true;
            this.relativeDistRangeRadioButton.Text = "Distance to 0 Plane";
            this.relativeDistRangeRadioButton.UseVisualStyleBackColor = true;
            this.relativeDistRangeRadioButton.CheckedChanged += new System.EventHandler(this.DistanceRangeRadioButton_CheckedChanged);
            // 
            // dispRangeRadioButton
            // 
            this.dispRangeRadioButton.AutoSize = true;
            this.dispRangeRadioButton.Location = new System.Drawing.Point(19, 35);
            this.dispRangeRadioButton.Name = "dispRangeRadioButton";
            this.dispRangeRadioButton.Size = new System.Drawing.Size(91, 17);
            this.dispRangeRadioButton.TabIndex = 0;
            this.dispRangeRadioButton.TabStop = true;
            this.dispRangeRadioButton.Text = "Height Range";
            this.dispRangeRadioButton.UseVisualStyleBackColor = true;
            this.dispRangeRadioButton.CheckedChanged += new System.EventHandler(this.DistanceRangeRadioButton_CheckedChanged);
            // 
            // absDistEndInMm
            // 
            this.absDistEndInMm.AutoSize = true;
            this.absDistEndInMm.Location = new System.Drawing.Point(364, 103);
            this.absDistEndInMm.Name = "absDistEndInMm";
            this.absDistEndInMm.Size = new System.Drawing.Size(23, 13);
            this.absDistEndInMm.TabIndex = 36;
            this.absDistEndInMm.Text = "~ 0";
            // 
            // absDistStartInMm
            // 
            this.absDistStartInMm.AutoSize = true;
            this.absDistStartInMm.Location = new System.Drawing.Point(197, 103);
            this.absDistStartInMm.Name = "absDistStartInMm";
            this.absDistStartInMm.Size = new System.Drawing.Size(23, 13);
            this.absDistStartInMm.TabIndex = 35;
            this.absDistStartInMm.Text = "~ 0";
            // 
            // absoluteDistLable
            // 
            this.absoluteDistLable.AutoSize = true;
            this.absoluteDistLable.Location = new System.Drawing.Point(16, 98);
            this.absoluteDistLable.MaximumSize = new System.Drawing.Size(129, 0);
            this.absoluteDistLable.Name = "absoluteDistLable";
            this.absoluteDistLable.Size = new System.Drawing.Size(118, 26);
            this.absoluteDistLable.TabIndex = 31;
            this.absoluteDistLable.Text = "Distance to the Bottom Edge of the Camera";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(283, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "mm";
            // 
            // mmLabel01
            // 
            this.mmLabel01.AutoSize = true;
            this.mmLabel01.Location = new System.Drawing.Point(283, 63);
            this.mmLabel01.Name = "mmLabel01";
            this.mmLabel01.Size = new System.Drawing.Size(23, 13);
            this.mmLabel01.TabIndex = 31;
            this.mmLabel01.Text = "mm";
            // 
            // pxLabel01
            // 
            this.pxLabel01.AutoSize = true;
            this.pxLabel01.Location = new System.Drawing.Point(283, 34);
            this.pxLabel01.Name = "pxLabel01";
            this.pxLabel01.Size = new System.Drawing.Size(18, 13);
            this.pxLabel01.TabIndex = 31;
            this.pxLabel01.Text = "px";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(465, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 31;
            this.label4.Text = "mm";
            // 
            // mmLabel02
            // 
            this.mmLabel02.AutoSize = true;
            this.mmLabel02.Location = new System.Drawing.Point(465, 63);
            this.mmLabel02.Name = "mmLabel02";
            this.mmLabel02.Size = new System.Drawing.Size(23, 13);
            this.mmLabel02.TabIndex = 31;
            this.mmLabel02.Text = "mm";
            // 
            // pxLabel02
            // 
            this.pxLabel02.AutoSize = true;
            this.pxLabel02.Location = new System.Drawing.Point(465, 34);
            this.pxLabel02.Name = "pxLabel02";
            this.pxLabel02.Size = new System.Drawing.Size(18, 13);
            this.pxLabel02.TabIndex = 31;
            this.pxLabel02.Text = "px";
            // 
            // relativeDistEndUD
            // 
            this.relativeDistEndUD.DecimalPlaces = 1;
            this.relativeDistEndUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.relativeDistEndUD.Location = new System.Drawing.Point(364, 61);
            this.relativeDistEndUD.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.relativeDistEndUD.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.relativeDistEndUD.Name = "relativeDistEndUD";
            this.relativeDistEndUD.Size = new System.Drawing.Size(80, 20);
            this.relativeDistEndUD.TabIndex = 5;
            this.relativeDistEndUD.ValueChanged += new System.EventHandler(this.relativeDistEndUD_ValueChanged);
            this.relativeDistEndUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // dispEndUD
            // 
            this.dispEndUD.Location = new System.Drawing.Point(364, 32);
            this.dispEndUD.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.dispEndUD.Minimum = new decimal(new int[] {
            600,
            0,
            0,
            -2147483648});
            this.dispEndUD.Name = "dispEndUD";
            this.dispEndUD.Size = new System.Drawing.Size(80, 20);
            this.dispEndUD.TabIndex = 2;
            this.dispEndUD.ValueChanged += new System.EventHandler(this.dispEndUD_ValueChanged);
            this.dispEndUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // relativeDistRangeMaxLabel
            // 
            this.relativeDistRangeMaxLabel.AutoSize = true;
            this.relativeDistRangeMaxLabel.Location = new System.Drawing.Point(328, 65);
            this.relativeDistRangeMaxLabel.Name = "relativeDistRangeMaxLabel";
            this.relativeDistRangeMaxLabel.Size = new System.Drawing.Size(30, 13);
            this.relativeDistRangeMaxLabel.TabIndex = 13;
            this.relativeDistRangeMaxLabel.Text = "Max:";
            // 
            // dispRangeMaxLabel
            // 
            this.dispRangeMaxLabel.AutoSize = true;
            this.dispRangeMaxLabel.Location = new System.Drawing.Point(328, 34);
            this.dispRangeMaxLabel.Name = "dispRangeMaxLabel";
            this.dispRangeMaxLabel.Size = new System.Drawing.Size(30, 13);
            this.dispRangeMaxLabel.TabIndex = 13;
            this.dispRangeMaxLabel.Text = "Max:";
            // 
            // relativeDistRangeMinLabel
            // 
            this.relativeDistRangeMinLabel.AutoSize = true;
            this.relativeDistRangeMinLabel.Location = new System.Drawing.Point(164, 63);
            this.relativeDistRangeMinLabel.Name = "relativeDistRangeMinLabel";
            this.relativeDistRangeMinLabel.Size = new System.Drawing.Size(27, 13);
            this.relativeDistRangeMinLabel.TabIndex = 12;
            this.relativeDistRangeMinLabel.Text = "Min:";
            // 
            // dispRangeMinLabel
            // 
            this.dispRangeMinLabel.AutoSize = true;
            this.dispRangeMinLabel.Location = new System.Drawing.Point(164, 34);
            this.dispRangeMinLabel.Name = "dispRangeMinLabel";
            this.dispRangeMinLabel.Size = new System.Drawing.Size(27, 13);
            this.dispRangeMinLabel.TabIndex = 12;
            this.dispRangeMinLabel.Text = "Min:";
            // 
            // relativeDistStartUD
            // 
            this.relativeDistStartUD.DecimalPlaces = 1;
            this.relativeDistStartUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.relativeDistStartUD.Location = new System.Drawing.Point(197, 61);
            this.relativeDistStartUD.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.relativeDistStartUD.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.relativeDistStartUD.Name = "relativeDistStartUD";
            this.relativeDistStartUD.Size = new System.Drawing.Size(80, 20);
            this.relativeDistStartUD.TabIndex = 4;
            this.relativeDistStartUD.ValueChanged += new System.EventHandler(this.relativeDistStartUD_ValueChanged);
            this.relativeDistStartUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // dispStartUD
            // 
            this.dispStartUD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dispStartUD.Location = new System.Drawing.Point(197, 32);
            this.dispStartUD.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.dispStartUD.Minimum = new decimal(new int[] {
            600,
            0,
            0,
            -2147483648});
            this.dispStartUD.Name = "dispStartUD";
            this.dispStartUD.Size = new System.Drawing.Size(80, 20);
            this.dispStartUD.TabIndex = 1;
            this.dispStartUD.ValueChanged += new System.EventHandler(this.dispStartUD_ValueChanged);
            this.dispStartUD.Enter += new System.EventHandler(this.SelectAllInNumericUpDown);
            // 
            // tabsCalcOptions
            // 
            this.tabsCalcOptions.Controls.Add(this.tabPageCalcPara);
            this.tabsCalcOptions.Controls.Add(this.tabPageAdPar);
            this.tabsCalcOptions.Controls.Add(this.tabPageVisPara);
            this.tabsCalcOptions.Controls.Add(this.tabPageInfo);
            this.tabsCalcOptions.Location = new System.Drawing.Point(6, 27);
            this.tabsCalcOptions.Name = "tabsCalcOptions";
            this.tabsCalcOptions.SelectedIndex = 0;
            this.tabsCalcOptions.Size = new System.Drawing.Size(555, 503);
            this.tabsCalcOptions.TabIndex = 0;
            // 
            // calculationOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(564, 567);
            this.Controls.Add(this.tabsCalcOptions);
            this.Controls.Add(this.optionsMenuStrip);
            this.Controls.Add(this.doApplyNCalculateButton);
            this.Controls.Add(this.doCancelButton);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.optionsMenuStrip;
            this.MaximizeBox = false;
            this.Name = "calculationOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.optionsMenuStrip.ResumeLayout(false);
            this.optionsMenuStrip.PerformLayout();
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageInfo.PerformLayout();
            this.camInfoGroupBox1.ResumeLayout(false);
            this.camInfoGroupBox1.PerformLayout();
            this.tabPageVisPara.ResumeLayout(false);
            this.groupBox_areaMeasurement.ResumeLayout(false);
            this.groupBox_areaMeasurement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.groupBox_pseudoColorDisplay.ResumeLayout(false);
            this.groupBox_pseudoColorDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMinToZeroMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZMaxToZeroMm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRangeStart)).EndInit();
            this.groupBox3DDisplayOption.ResumeLayout(false);
            this.groupBox3DDisplayOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3dRes)).EndInit();
            this.groupBoxGraphicalRep.ResumeLayout(false);
            this.groupBoxGraphicalRep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OuterFilterMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OuterFilterMin)).EndInit();
            this.tabPageAdPar.ResumeLayout(false);
            this.groupBox_generalPara.ResumeLayout(false);
            this.groupBox_generalPara.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxGrayValUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minGrayValUD)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_sgmPara.ResumeLayout(false);
            this.groupBox_sgmPara.PerformLayout();
            this.groupBox_blockMatchingPara.ResumeLayout(false);
            this.groupBox_blockMatchingPara.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minContrastUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LRConsUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minCorrUD)).EndInit();
            this.tabPageCalcPara.ResumeLayout(false);
            this.groupBox_Extras.ResumeLayout(false);
            this.groupBox_Extras.PerformLayout();
            this.groupBox_scanDirection.ResumeLayout(false);
            this.groupBox_scanDirection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutUD)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relativeDistEndUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dispEndUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relativeDistStartUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dispStartUD)).EndInit();
            this.tabsCalcOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button doApplyNCalculateButton;
        private System.Windows.Forms.Button doCancelButton;
        private System.Windows.Forms.MenuStrip optionsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openConfigFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveConfigFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toCameraToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toCurrentConfigFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toDefaultConfigFileOnThisPCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem asToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TextBox configFileValue;
        private System.Windows.Forms.TextBox calibFileValue;
        private System.Windows.Forms.Label configFileLabel;
        private System.Windows.Forms.Label calibFileLabel;
        private System.Windows.Forms.CheckBox checkBoxAutoUpdate;
        private System.Windows.Forms.GroupBox camInfoGroupBox1;
        private System.Windows.Forms.Label labelCalibDateVal;
        private System.Windows.Forms.Label labelCalibDate;
        private System.Windows.Forms.Label labelResYVal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCalibVer;
        private System.Windows.Forms.Label labelCalibVerVal;
        private System.Windows.Forms.Label cameraTypeContentLabel;
        private System.Windows.Forms.Label labelSerialVal;
        private System.Windows.Forms.Label cameraTypeLabel;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelResMm;
        private System.Windows.Forms.Label labelResXVal;
        private System.Windows.Forms.Label labelResX;
        private System.Windows.Forms.Label labelNumCamsValue;
        private System.Windows.Forms.Label labelHeightValue;
        private System.Windows.Forms.Label labelWidthValue;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.Label labelNumCams;
        private System.Windows.Forms.TabPage tabPageVisPara;
        private System.Windows.Forms.GroupBox groupBox3DDisplayOption;
        private System.Windows.Forms.CheckBox doSmoothCheckBox;
        private System.Windows.Forms.NumericUpDown numericUpDown3dRes;
        private System.Windows.Forms.CheckBox checkBox_hideAxis;
        private System.Windows.Forms.Label label3DResolution;
        private System.Windows.Forms.CheckBox axisWithoutScale;
        private System.Windows.Forms.GroupBox groupBoxGraphicalRep;
        private System.Windows.Forms.Label label_GrahpicsOption01;
        private System.Windows.Forms.CheckBox useCorrectionPlane;
        private System.Windows.Forms.Label label_PercentSignMax;
        private System.Windows.Forms.Label label_PercentSignMin;
        private System.Windows.Forms.Label label_OuterFilterMax;
        private System.Windows.Forms.Label label_OuterFilterMin;
        private System.Windows.Forms.NumericUpDown numericUpDown_OuterFilterMax;
        private System.Windows.Forms.NumericUpDown numericUpDown_OuterFilterMin;
        private System.Windows.Forms.TabPage tabPageAdPar;
        private System.Windows.Forms.TabPage tabPageCalcPara;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button executeDisparityWizard;
        private System.Windows.Forms.RadioButton relativeDistRangeRadioButton;
        private System.Windows.Forms.RadioButton dispRangeRadioButton;
        private System.Windows.Forms.Label absDistEndInMm;
        private System.Windows.Forms.Label absDistStartInMm;
        private System.Windows.Forms.Label absoluteDistLable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label mmLabel01;
        private System.Windows.Forms.Label pxLabel01;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label mmLabel02;
        private System.Windows.Forms.Label pxLabel02;
        private System.Windows.Forms.NumericUpDown relativeDistEndUD;
        private System.Windows.Forms.NumericUpDown dispEndUD;
        private System.Windows.Forms.Label relativeDistRangeMaxLabel;
        private System.Windows.Forms.Label dispRangeMaxLabel;
        private System.Windows.Forms.Label relativeDistRangeMinLabel;
        private System.Windows.Forms.Label dispRangeMinLabel;
        private System.Windows.Forms.NumericUpDown relativeDistStartUD;
        private System.Windows.Forms.NumericUpDown dispStartUD;
        private System.Windows.Forms.TabControl tabsCalcOptions;
        private System.Windows.Forms.GroupBox groupBox_areaMeasurement;
        private System.Windows.Forms.GroupBox groupBox_pseudoColorDisplay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.ComboBox comboBox_roiSize;
        private System.Windows.Forms.Label lbl_roiSize;
        private System.Windows.Forms.RadioButton radioButton_circle;
        private System.Windows.Forms.RadioButton radioButton_square;
        private System.Windows.Forms.Label lbl_formRoi;
        private System.Windows.Forms.TrackBar trackBarRangeEnd;
        private System.Windows.Forms.TrackBar trackBarRangeStart;
        private System.Windows.Forms.Label label_pcmRangeStart;
        private System.Windows.Forms.Label label_pcmRangeEnd;
        private System.Windows.Forms.NumericUpDown numericUpDownZMinToZeroMm;
        private System.Windows.Forms.NumericUpDown numericUpDownZMaxToZeroMm;
        private System.Windows.Forms.Label label_mm02;
        private System.Windows.Forms.Label label_mm01;
        private System.Windows.Forms.Label label_distanceToFWD;
        private System.Windows.Forms.Label label_newLine;
        private System.Windows.Forms.CheckBox checkBoxUseAbsoluteDStartDEnd;
        private System.Windows.Forms.GroupBox groupBox_sgmPara;
        private System.Windows.Forms.GroupBox groupBox_blockMatchingPara;
        private System.Windows.Forms.Label windowSizeLabel;
        private System.Windows.Forms.ComboBox windowSizeComboBox;
        private System.Windows.Forms.NumericUpDown minContrastUD;
        private System.Windows.Forms.Label minContrastLabel;
        private System.Windows.Forms.Label grayValueRangeLabel;
        private System.Windows.Forms.NumericUpDown LRConsUD;
        private System.Windows.Forms.Label lrConsistancyLabel;
        private System.Windows.Forms.Label grayValueRangeMinLabel;
        private System.Windows.Forms.Label minCorrelationFactorLabel;
        private System.Windows.Forms.NumericUpDown minCorrUD;
        private System.Windows.Forms.Label selectedInputChannelLabel;
        private System.Windows.Forms.ComboBox selectedColorChannelComboBox;
        private System.Windows.Forms.NumericUpDown minGrayValUD;
        private System.Windows.Forms.NumericUpDown maxGrayValUD;
        private System.Windows.Forms.Label grayValueRangeMaxLabel;
        private System.Windows.Forms.GroupBox groupBox_Extras;
        private System.Windows.Forms.CheckBox checkBoxDoCalcHeightMap;
        private System.Windows.Forms.CheckBox checkBoxDoCalcRectImgB;
        private System.Windows.Forms.CheckBox checkBoxDoCalcRectImgA;
        private System.Windows.Forms.GroupBox groupBox_scanDirection;
        private System.Windows.Forms.RadioButton scanDirectionRadioButton02;
        private System.Windows.Forms.RadioButton scanDirectionRadioButton01;
        private System.Windows.Forms.CheckBox checkBoxEnableHRL;
        private System.Windows.Forms.Label timeoutLabel;
        private System.Windows.Forms.NumericUpDown timeoutUD;
        private System.Windows.Forms.CheckBox checkBoxEnableCombinedView;
        private System.Windows.Forms.Label timeoutSecLabel;
        private System.Windows.Forms.CheckBox checkBoxDo3DCalc;
        private System.Windows.Forms.CheckBox checkBoxDoCalcConfMap;
        private System.Windows.Forms.RadioButton radioButton_blockMatching;
        private System.Windows.Forms.RadioButton radioButton_sgmMode;
        private System.Windows.Forms.ComboBox comboBox_sgmP2;
        private System.Windows.Forms.ComboBox comboBox_sgmP1;
        private System.Windows.Forms.Label label_sgmP2;
        private System.Windows.Forms.Label label_sgmP1;
        private System.Windows.Forms.CheckBox checkBox_sgmHeightRangeMode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_generalPara;
        private System.Windows.Forms.RadioButton radioButton_legBlockMatching;
    }
}

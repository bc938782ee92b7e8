namespace CalmeVan
{
    partial class mainForm
    {
        /// 
        /// Clean up any resources being used.
        /// 
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_LoadConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.fromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.openSourceFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSingleRawImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDualRawImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadAndCalcSingleRawImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadAndCalcDualRawImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImageMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadImageMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableMaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.loadPrecomputedFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCalculatedImagesToDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveCalculatedROIToDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDisparityROIAsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDisparityROIAsCSVToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.export3DPointsAsCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.export3DpointCloudAsSTLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportPointCloudAsVRMLFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculationOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.do3DCalcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verCalibToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runPerformanceTestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleErrormapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renderClosedSurfaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayErrorsInDisparityMapRedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustPseudocolorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roiComparisonWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calmeVanManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cS3DAPIManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSystemInformationToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSourceFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.oriPictureBoxMini = new System.Windows.Forms.PictureBox();
            this.fakeColorPictureBox = new System.Windows.Forms.PictureBox();
            this.rectPictureBoxMini = new System.Windows.Forms.PictureBox();
            this.dispPictureBoxMini = new System.Windows.Forms.PictureBox();
            this.rawImageBox = new System.Windows.Forms.GroupBox();
            this.rectifiedImageBox = new System.Windows.Forms.GroupBox();
            this.disparityImageBox = new System.Windows.Forms.GroupBox();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusGrayValueLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusGrayValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.savePrecalculatedFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_PointInfo = new System.Windows.Forms.GroupBox();
            this.label_AvgDistRoiToCam = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_PseudoColorRoiInfo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_ImgRoiInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabPage_3d = new System.Windows.Forms.TabPage();
            this.scalePictureBoxIn3DView = new System.Windows.Forms.PictureBox();
            this.glControl1 = new OpenTK.GLControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_heightMap = new System.Windows.Forms.TabPage();
            this.tabObject_HeightMap = new CalmeVan.TabObject();
            this.tabPage_rectA = new System.Windows.Forms.TabPage();
            this.tabObject_RectImgA = new CalmeVan.TabObject();
            this.tabPage_rectB = new System.Windows.Forms.TabPage();
            this.tabObject_RectImgB = new CalmeVan.TabObject();
            this.tabPage_confMap = new System.Windows.Forms.TabPage();
            this.tabObject_ConfMap = new CalmeVan.TabObject();
            this.tabPage_rawAB = new System.Windows.Forms.TabPage();
            this.splitContainer_tabPageRawImg = new System.Windows.Forms.SplitContainer();
            this.tabObject_RawImgA = new CalmeVan.TabObject();
            this.tabObject_RawImgB = new CalmeVan.TabObject();
            this.tabPage_MaskImg = new System.Windows.Forms.TabPage();
            this.tabObject_MaskImg = new CalmeVan.TabObject();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oriPictureBoxMini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fakeColorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rectPictureBoxMini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dispPictureBoxMini)).BeginInit();
            this.rawImageBox.SuspendLayout();
            this.rectifiedImageBox.SuspendLayout();
            this.disparityImageBox.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox_PointInfo.SuspendLayout();
            this.tabPage_3d.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scalePictureBoxIn3DView)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_heightMap.SuspendLayout();
            this.tabPage_rectA.SuspendLayout();
            this.tabPage_rectB.SuspendLayout();
            this.tabPage_confMap.SuspendLayout();
            this.tabPage_rawAB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_tabPageRawImg)).BeginInit();
            this.splitContainer_tabPageRawImg.Panel1.SuspendLayout();
            this.splitContainer_tabPageRawImg.Panel2.SuspendLayout();
            this.splitContainer_tabPageRawImg.SuspendLayout();
            this.tabPage_MaskImg.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.calculationOptionsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(1559, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_LoadConfig,
            this.toolStripSeparator5,
            this.openSourceFileToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.ImageMaskToolStripMenuItem,
            this.toolStripSeparator2,
            this.loadPrecomputedFileToolStripMenuItem,
            this.saveCalculatedImagesToDiskToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveCalculatedROIToDiskToolStripMenuItem,
            this.exportDisparityROIAsCSVToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_LoadConfig
            // 
            this.toolStripMenuItem_LoadConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromFileToolStripMenuItem,
            this.fromCameraToolStripMenuItem});
            this.toolStripMenuItem_LoadConfig.Name = "toolStripMenuItem_LoadConfig";
            this.toolStripMenuItem_LoadConfig.Size = new System.Drawing.Size(326, 22);
            this.toolStripMenuItem_LoadConfig.Text = "Load config";
            this.toolStripMenuItem_LoadConfig.Click += new System.EventHandler(this.toolStripMenuItem_LoadConfig_Click_1);
            // 
            // fromFileToolStripMenuItem
            // 
            this.fromFileToolStripMenuItem.Name = "fromFileToolStripMenuItem";
            this.fromFileToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.fromFileToolStripMenuItem.Text = "from file";
            this.fromFileToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_LoadConfig_Click);
            // 
            // fromCameraToolStripMenuItem
            // 
            this.fromCameraToolStripMenuItem.Name = "fromCameraToolStripMenuItem";
            this.fromCameraToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.fromCameraToolStripMenuItem.Text = "from camera";
            this.fromCameraToolStripMenuItem.Click += new System.EventHandler(this.fromCameraToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(323, 6);
            // 
            // openSourceFileToolStripMenuItem
            // 
            this.openSourceFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSingleRawImgToolStripMenuItem,
            this.loadDualRawImgToolStripMenuItem});
            this.openSourceFileToolStripMenuItem.Name = "openSourceFileToolStripMenuItem";
            this.openSourceFileToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.openSourceFileToolStripMenuItem.Text = "Load raw file(s)";
            // 
            // loadSingleRawImgToolStripMenuItem
            // 
            this.loadSingleRawImgToolStripMenuItem.Name = "loadSingleRawImgToolStripMenuItem";
            this.loadSingleRawImgToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.loadSingleRawImgToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.loadSingleRawImgToolStripMenuItem.Text = "Single raw image";
            this.loadSingleRawImgToolStripMenuItem.Click += new System.EventHandler(this.loadSingleRawImgToolStripMenuItem_Click);
            // 
            // loadDualRawImgToolStripMenuItem
            // 
            this.loadDualRawImgToolStripMenuItem.Name = "loadDualRawImgToolStripMenuItem";
            this.loadDualRawImgToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt)));
            this.loadDualRawImgToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.loadDualRawImgToolStripMenuItem.Text = "Two raw images";
            this.loadDualRawImgToolStripMenuItem.Click += new System.EventHandler(this.loadDualRawImgToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadAndCalcSingleRawImgToolStripMenuItem,
            this.loadAndCalcDualRawImgToolStripMenuItem});
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.loadToolStripMenuItem.Text = "Load and calculate";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // loadAndCalcSingleRawImgToolStripMenuItem
            // 
            this.loadAndCalcSingleRawImgToolStripMenuItem.Name = "loadAndCalcSingleRawImgToolStripMenuItem";
            this.loadAndCalcSingleRawImgToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.loadAndCalcSingleRawImgToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.loadAndCalcSingleRawImgToolStripMenuItem.Text = "Single raw image";
            this.loadAndCalcSingleRawImgToolStripMenuItem.Click += new System.EventHandler(this.loadAndCalcSingleRawImgToolStripMenuItem_Click);
            // 
            // loadAndCalcDualRawImgToolStripMenuItem
            // 
            this.loadAndCalcDualRawImgToolStripMenuItem.Name = "loadAndCalcDualRawImgToolStripMenuItem";
            this.loadAndCalcDualRawImgToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.loadAndCalcDualRawImgToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.loadAndCalcDualRawImgToolStripMenuItem.Text = "Two raw images";
            this.loadAndCalcDualRawImgToolStripMenuItem.Click += new System.EventHandler(this.loadAndCalcDualRawImgToolStripMenuItem_Click);
            // 
            // ImageMaskToolStripMenuItem
            // 
            this.ImageMaskToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadImageMaskToolStripMenuItem,
            this.enableMaskToolStripMenuItem});
            this.ImageMaskToolStripMenuItem.Name = "ImageMaskToolStripMenuItem";
            this.ImageMaskToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.ImageMaskToolStripMenuItem.Text = "Image Mask";
            // 
            // loadImageMaskToolStripMenuItem
            // 
            this.loadImageMaskToolStripMenuItem.Enabled = false;
            this.loadImageMaskToolStripMenuItem.Name = "loadImageMaskToolStripMenuItem";
            this.loadImageMaskToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.loadImageMaskToolStripMenuItem.Text = "Load Image Mask and Calculate";
            this.loadImageMaskToolStripMenuItem.Click += new System.EventHandler(this.loadImageMaskToolStripMenuItem_Click);
            // 
            // enableMaskToolStripMenuItem
            // 
            this.enableMaskToolStripMenuItem.Checked = true;
            this.enableMaskToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enableMaskToolStripMenuItem.Enabled = false;
            this.enableMaskToolStripMenuItem.Name = "enableMaskToolStripMenuItem";
            this.enableMaskToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.enableMaskToolStripMenuItem.Text = "Enable Mask";
            this.enableMaskToolStripMenuItem.Click += new System.EventHandler(this.enableMaskToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(323, 6);
            // 
            // loadPrecomputedFileToolStripMenuItem
            // 
            this.loadPrecomputedFileToolStripMenuItem.Name = "loadPrecomputedFileToolStripMenuItem";
            this.loadPrecomputedFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Control)));
            this.loadPrecomputedFileToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.loadPrecomputedFileToolStripMenuItem.Text = "Load precomputed image-data package";
            this.loadPrecomputedFileToolStripMenuItem.Click += new System.EventHandler(this.loadPackage3DToolStripMenuItem_Click);
            // 
            // saveCalculatedImagesToDiskToolStripMenuItem
            // 
            this.saveCalculatedImagesToDiskToolStripMenuItem.Name = "saveCalculatedImagesToDiskToolStripMenuItem";
            this.saveCalculatedImagesToDiskToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.saveCalculatedImagesToDiskToolStripMenuItem.Text = "Save calculated image-data package";
            this.saveCalculatedImagesToDiskToolStripMenuItem.Click += new System.EventHandler(this.savePackage3DToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(323, 6);
            // 
            // saveCalculatedROIToDiskToolStripMenuItem
            // 
            this.saveCalculatedROIToDiskToolStripMenuItem.Name = "saveCalculatedROIToDiskToolStripMenuItem";
            this.saveCalculatedROIToDiskToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.saveCalculatedROIToDiskToolStripMenuItem.Text = "Save calculated ROI to disk";
            this.saveCalculatedROIToDiskToolStripMenuItem.Visible = false;
            this.saveCalculatedROIToDiskToolStripMenuItem.Click += new System.EventHandler(this.saveCalculatedROIToDiskToolStripMenuItem_Click);
            // 
            // exportDisparityROIAsCSVToolStripMenuItem
            // 
            this.exportDisparityROIAsCSVToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportDisparityROIAsCSVToolStripMenuItem1,
            this.export3DPointsAsCSVToolStripMenuItem,
            this.export3DpointCloudAsSTLFileToolStripMenuItem,
            this.exportPointCloudAsVRMLFileToolStripMenuItem});
            this.exportDisparityROIAsCSVToolStripMenuItem.Name = "exportDisparityROIAsCSVToolStripMenuItem";
            this.exportDisparityROIAsCSVToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.exportDisparityROIAsCSVToolStripMenuItem.Text = "Export";
            // 
            // exportDisparityROIAsCSVToolStripMenuItem1
            // 
            this.exportDisparityROIAsCSVToolStripMenuItem1.Name = "exportDisparityROIAsCSVToolStripMenuItem1";
            this.exportDisparityROIAsCSVToolStripMenuItem1.Size = new System.Drawing.Size(221, 22);
            this.exportDisparityROIAsCSVToolStripMenuItem1.Text = "Height map ROI as CSV";
            this.exportDisparityROIAsCSVToolStripMenuItem1.Click += new System.EventHandler(this.exportDisparityROIAsCSVToolStripMenuItem1_Click);
            // 
            // export3DPointsAsCSVToolStripMenuItem
            // 
            this.export3DPointsAsCSVToolStripMenuItem.Name = "export3DPointsAsCSVToolStripMenuItem";
            this.export3DPointsAsCSVToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.export3DPointsAsCSVToolStripMenuItem.Text = "3D-point cloud ROI as CSV";
            this.export3DPointsAsCSVToolStripMenuItem.Click += new System.EventHandler(this.export3DPointsAsCSVToolStripMenuItem_Click);
            // 
            // export3DpointCloudAsSTLFileToolStripMenuItem
            // 
            this.export3DpointCloudAsSTLFileToolStripMenuItem.Name = "export3DpointCloudAsSTLFileToolStripMenuItem";
            this.export3DpointCloudAsSTLFileToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.export3DpointCloudAsSTLFileToolStripMenuItem.Text = "3D-point cloud as STL file";
            this.export3DpointCloudAsSTLFileToolStripMenuItem.Click += new System.EventHandler(this.export3DpointCloudAsSTLFileToolStripMenuItem_Click);
            // 
            // exportPointCloudAsVRMLFileToolStripMenuItem
            // 
            this.exportPointCloudAsVRMLFileToolStripMenuItem.Name = "exportPointCloudAsVRMLFileToolStripMenuItem";
            this.exportPointCloudAsVRMLFileToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.exportPointCloudAsVRMLFileToolStripMenuItem.Text = "3D-point cloud as VRML file";
            this.exportPointCloudAsVRMLFileToolStripMenuItem.Click += new System.EventHandler(this.exportPointCloudAsVRMLFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(323, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(326, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // calculationOptionsToolStripMenuItem
            // 
            this.calculationOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.do3DCalcToolStripMenuItem,
            this.verCalibToolStripMenuItem,
            this.runPerformanceTestMenuItem});
            this.calculationOptionsToolStripMenuItem.Name = "calculationOptionsToolStripMenuItem";
            this.calculationOptionsToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.calculationOptionsToolStripMenuItem.Text = "Calculation";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Alt)));
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // do3DCalcToolStripMenuItem
            // 
            this.do3DCalcToolStripMenuItem.Name = "do3DCalcToolStripMenuItem";
            this.do3DCalcToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.do3DCalcToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.do3DCalcToolStripMenuItem.Text = "Do 3D calculation";
            this.do3DCalcToolStripMenuItem.Click += new System.EventHandler(this.do3DCalcToolStripMenuItem_Click);
            // 
            // verCalibToolStripMenuItem
            // 
            this.verCalibToolStripMenuItem.Name = "verCalibToolStripMenuItem";
            this.verCalibToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.verCalibToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.verCalibToolStripMenuItem.Text = "Verify calibration";
            this.verCalibToolStripMenuItem.Click += new System.EventHandler(this.verCalibToolStripMenuItem_Click);
            // 
            // runPerformanceTestMenuItem
            // 
            this.runPerformanceTestMenuItem.Name = "runPerformanceTestMenuItem";
            this.runPerformanceTestMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.runPerformanceTestMenuItem.Size = new System.Drawing.Size(254, 22);
            this.runPerformanceTestMenuItem.Text = "Run Performance Test";
            this.runPerformanceTestMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetViewToolStripMenuItem,
            this.toggleErrormapToolStripMenuItem,
            this.renderClosedSurfaceToolStripMenuItem,
            this.displayErrorsInDisparityMapRedToolStripMenuItem,
            this.adjustPseudocolorToolStripMenuItem,
            this.roiComparisonWizardToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // resetViewToolStripMenuItem
            // 
            this.resetViewToolStripMenuItem.Name = "resetViewToolStripMenuItem";
            this.resetViewToolStripMenuItem.ShortcutKeyDisplayString = "r";
            this.resetViewToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.resetViewToolStripMenuItem.Text = "Reset 3D view";
            this.resetViewToolStripMenuItem.Click += new System.EventHandler(this.resetViewToolStripMenuItem_Click);
            // 
            // toggleErrormapToolStripMenuItem
            // 
            this.toggleErrormapToolStripMenuItem.Name = "toggleErrormapToolStripMenuItem";
            this.toggleErrormapToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.toggleErrormapToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.toggleErrormapToolStripMenuItem.Text = "Toggle pseudocolor map";
            this.toggleErrormapToolStripMenuItem.Click += new System.EventHandler(this.togglePseudocolorMapToolStripMenuItem_Click);
            // 
            // renderClosedSurfaceToolStripMenuItem
            // 
            this.renderClosedSurfaceToolStripMenuItem.Name = "renderClosedSurfaceToolStripMenuItem";
            this.renderClosedSurfaceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
            this.renderClosedSurfaceToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.renderClosedSurfaceToolStripMenuItem.Text = "Show point cloud";
            this.renderClosedSurfaceToolStripMenuItem.Click += new System.EventHandler(this.renderClosedSurfaceToolStripMenuItem_Click);
            // 
            // displayErrorsInDisparityMapRedToolStripMenuItem
            // 
            this.displayErrorsInDisparityMapRedToolStripMenuItem.Name = "displayErrorsInDisparityMapRedToolStripMenuItem";
            this.displayErrorsInDisparityMapRedToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.displayErrorsInDisparityMapRedToolStripMenuItem.Text = "Display \"noValue\"-points in height map in red";
            this.displayErrorsInDisparityMapRedToolStripMenuItem.Click += new System.EventHandler(this.displayErrorsInDisparityMapRedToolStripMenuItem_Click);
            // 
            // adjustPseudocolorToolStripMenuItem
            // 
            this.adjustPseudocolorToolStripMenuItem.Name = "adjustPseudocolorToolStripMenuItem";
            this.adjustPseudocolorToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.adjustPseudocolorToolStripMenuItem.Text = "Adjust pseudo-color map";
            this.adjustPseudocolorToolStripMenuItem.Click += new System.EventHandler(this.adjustPseudocolorToolStripMenuItem_Click);
            // 
            // roiComparisonWizardToolStripMenuItem
            // 
            this.roiComparisonWizardToolStripMenuItem.Name = "roiComparisonWizardToolStripMenuItem";
            this.roiComparisonWizardToolStripMenuItem.Size = new System.Drawing.Size(315, 22);
            this.roiComparisonWizardToolStripMenuItem.Text = "Area comparison wizard";
            this.roiComparisonWizardToolStripMenuItem.Click += new System.EventHandler(this.roiComparisonWizardToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calmeVanManualToolStripMenuItem,
            this.cS3DAPIManualToolStripMenuItem,
            this.toolStripSeparator4,
            this.saveSystemInformationToFileToolStripMenuItem,
            this.licenseInformationToolStripMenuItem,
            this.checkUpdateToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // calmeVanManualToolStripMenuItem
            // 
            this.calmeVanManualToolStripMenuItem.Name = "calmeVanManualToolStripMenuItem";
            this.calmeVanManualToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.calmeVanManualToolStripMenuItem.Text = "DALVINIA-Viewer manual";
            this.calmeVanManualToolStripMenuItem.Click += new System.EventHandler(this.calmeVanManualToolStripMenuItem_Click);
            // 
            // cS3DAPIManualToolStripMenuItem
            // 
            this.cS3DAPIManualToolStripMenuItem.Name = "cS3DAPIManualToolStripMenuItem";
            this.cS3DAPIManualToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.cS3DAPIManualToolStripMenuItem.Text = "DALVINIA-Api manual";
            this.cS3DAPIManualToolStripMenuItem.Click += new System.EventHandler(this.cS3DAPIManualToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(259, 6);
            // 
            // saveSystemInformationToFileToolStripMenuItem
            // 
            this.saveSystemInformationToFileToolStripMenuItem.Name = "saveSystemInformationToFileToolStripMenuItem";
            this.saveSystemInformationToFileToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.saveSystemInformationToFileToolStripMenuItem.Text = "Generate system information report";
            this.saveSystemInformationToFileToolStripMenuItem.Click += new System.EventHandler(this.saveSystemInformationToFileToolStripMenuItem_Click);
            // 
            // licenseInformationToolStripMenuItem
            // 
            this.licenseInformationToolStripMenuItem.Name = "licenseInformationToolStripMenuItem";
            this.licenseInformationToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.licenseInformationToolStripMenuItem.Text = "License information";
            this.licenseInformationToolStripMenuItem.Click += new System.EventHandler(this.licenseInformationToolStripMenuItem_Click);
            // 
            // checkUpdateToolStripMenuItem
            // 
            this.checkUpdateToolStripMenuItem.Name = "checkUpdateToolStripMenuItem";
            this.checkUpdateToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.checkUpdateToolStripMenuItem.Text = "Check for updates";
            this.checkUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkUpdateToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openSourceFileDialog
            // 
            this.openSourceFileDialog.Title = "Open source file";
            // 
            // oriPictureBoxMini
            // 
            this.oriPictureBoxMini.Location = new System.Drawing.Point(6, 16);
            this.oriPictureBoxMini.Name = "oriPictureBoxMini";
            this.oriPictureBoxMini.Size = new System.Drawing.Size(199, 199);
            this.oriPictureBoxMini.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.oriPictureBoxMini.TabIndex = 2;
            this.oriPictureBoxMini.TabStop = false;
            // 
            // fakeColorPictureBox
            // 
            this.fakeColorPictureBox.Location = new System.Drawing.Point(187, 944);
            this.fakeColorPictureBox.Name = "fakeColorPictureBox";
            this.fakeColorPictureBox.Size = new System.Drawing.Size(40, 21);
            this.fakeColorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.fakeColorPictureBox.TabIndex = 3;
            this.fakeColorPictureBox.TabStop = false;
            // 
            // rectPictureBoxMini
            // 
            this.rectPictureBoxMini.Location = new System.Drawing.Point(6, 24);
            this.rectPictureBoxMini.Name = "rectPictureBoxMini";
            this.rectPictureBoxMini.Size = new System.Drawing.Size(199, 199);
            this.rectPictureBoxMini.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.rectPictureBoxMini.TabIndex = 4;
            this.rectPictureBoxMini.TabStop = false;
            // 
            // dispPictureBoxMini
            // 
            this.dispPictureBoxMini.Location = new System.Drawing.Point(6, 19);
            this.dispPictureBoxMini.Name = "dispPictureBoxMini";
            this.dispPictureBoxMini.Size = new System.Drawing.Size(199, 199);
            this.dispPictureBoxMini.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.dispPictureBoxMini.TabIndex = 5;
            this.dispPictureBoxMini.TabStop = false;
            // 
            // rawImageBox
            // 
            this.rawImageBox.Controls.Add(this.oriPictureBoxMini);
            this.rawImageBox.Location = new System.Drawing.Point(12, 13);
            this.rawImageBox.Name = "rawImageBox";
            this.rawImageBox.Size = new System.Drawing.Size(215, 221);
            this.rawImageBox.TabIndex = 8;
            this.rawImageBox.TabStop = false;
            this.rawImageBox.Text = "Raw Image";
            // 
            // rectifiedImageBox
            // 
            this.rectifiedImageBox.Controls.Add(this.rectPictureBoxMini);
            this.rectifiedImageBox.Location = new System.Drawing.Point(12, 246);
            this.rectifiedImageBox.Name = "rectifiedImageBox";
            this.rectifiedImageBox.Size = new System.Drawing.Size(215, 237);
            this.rectifiedImageBox.TabIndex = 9;
            this.rectifiedImageBox.TabStop = false;
            this.rectifiedImageBox.Text = "Rectified Image";
            // 
            // disparityImageBox
            // 
            this.disparityImageBox.Controls.Add(this.dispPictureBoxMini);
            this.disparityImageBox.Location = new System.Drawing.Point(12, 498);
            this.disparityImageBox.Name = "disparityImageBox";
            this.disparityImageBox.Size = new System.Drawing.Size(215, 224);
            this.disparityImageBox.TabIndex = 10;
            this.disparityImageBox.TabStop = false;
            this.disparityImageBox.Text = "Height Map Image";
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusGrayValueLabel,
            this.toolStripStatusGrayValue,
            this.toolStripStatusLabel1});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 947);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(1559, 22);
            this.mainStatusStrip.TabIndex = 12;
            this.mainStatusStrip.Text = "mainStatusStrip";
            // 
            // toolStripStatusGrayValueLabel
            // 
            this.toolStripStatusGrayValueLabel.Name = "toolStripStatusGrayValueLabel";
            this.toolStripStatusGrayValueLabel.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusGrayValueLabel.Text = "Gray value:";
            // 
            // toolStripStatusGrayValue
            // 
            this.toolStripStatusGrayValue.Name = "toolStripStatusGrayValue";
            this.toolStripStatusGrayValue.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.groupBox_PointInfo);
            this.panel1.Controls.Add(this.rawImageBox);
            this.panel1.Controls.Add(this.rectifiedImageBox);
            this.panel1.Controls.Add(this.disparityImageBox);
            this.panel1.Controls.Add(this.fakeColorPictureBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 923);
            this.panel1.TabIndex = 13;
            // 
            // groupBox_PointInfo
            // 
            this.groupBox_PointInfo.Controls.Add(this.label_AvgDistRoiToCam);
            this.groupBox_PointInfo.Controls.Add(this.label7);
            this.groupBox_PointInfo.Controls.Add(this.label5);
            this.groupBox_PointInfo.Controls.Add(this.label_PseudoColorRoiInfo);
            this.groupBox_PointInfo.Controls.Add(this.label3);
            this.groupBox_PointInfo.Controls.Add(this.label_ImgRoiInfo);
            this.groupBox_PointInfo.Controls.Add(this.label1);
            this.groupBox_PointInfo.Location = new System.Drawing.Point(12, 749);
            this.groupBox_PointInfo.Name = "groupBox_PointInfo";
            this.groupBox_PointInfo.Size = new System.Drawing.Size(215, 171);
            this.groupBox_PointInfo.TabIndex = 11;
            this.groupBox_PointInfo.TabStop = false;
            this.groupBox_PointInfo.Text = "ROI Info";
            // 
            // label_AvgDistRoiToCam
            // 
            this.label_AvgDistRoiToCam.AutoSize = true;
            this.label_AvgDistRoiToCam.Location = new System.Drawing.Point(35, 147);
            this.label_AvgDistRoiToCam.Name = "label_AvgDistRoiToCam";
            this.label_AvgDistRoiToCam.Size = new System.Drawing.Size(0, 13);
            this.label_AvgDistRoiToCam.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(139, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "   color ROI to camera (mm):";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "- Mean distance from pseudo ";
            // 
            // label_PseudoColorRoiInfo
            // 
            this.label_PseudoColorRoiInfo.AutoSize = true;
            this.label_PseudoColorRoiInfo.Location = new System.Drawing.Point(35, 89);
            this.label_PseudoColorRoiInfo.Name = "label_PseudoColorRoiInfo";
            this.label_PseudoColorRoiInfo.Size = new System.Drawing.Size(0, 13);
            this.label_PseudoColorRoiInfo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(177, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "- Pseudo color ROI:  [ X , Y: W x H ]";
            // 
            // label_ImgRoiInfo
            // 
            this.label_ImgRoiInfo.AutoSize = true;
            this.label_ImgRoiInfo.Location = new System.Drawing.Point(35, 43);
            this.label_ImgRoiInfo.Name = "label_ImgRoiInfo";
            this.label_ImgRoiInfo.Size = new System.Drawing.Size(0, 13);
            this.label_ImgRoiInfo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "- Image ROI: [ X , Y: W x H ]";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(327, 24);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 13);
            this.statusLabel.TabIndex = 14;
            // 
            // tabPage_3d
            // 
            this.tabPage_3d.Controls.Add(this.scalePictureBoxIn3DView);
            this.tabPage_3d.Controls.Add(this.glControl1);
            this.tabPage_3d.Location = new System.Drawing.Point(4, 22);
            this.tabPage_3d.Name = "tabPage_3d";
            this.tabPage_3d.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_3d.TabIndex = 3;
            this.tabPage_3d.Text = "3D-Model";
            this.tabPage_3d.UseVisualStyleBackColor = true;
            // 
            // scalePictureBoxIn3DView
            // 
            this.scalePictureBoxIn3DView.Location = new System.Drawing.Point(0, 0);
            this.scalePictureBoxIn3DView.Name = "scalePictureBoxIn3DView";
            this.scalePictureBoxIn3DView.Size = new System.Drawing.Size(100, 256);
            this.scalePictureBoxIn3DView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.scalePictureBoxIn3DView.TabIndex = 4;
            this.scalePictureBoxIn3DView.TabStop = false;
            this.scalePictureBoxIn3DView.Visible = false;
            this.scalePictureBoxIn3DView.Click += new System.EventHandler(this.scalePictureBoxIn3DView_Click);
            this.scalePictureBoxIn3DView.DoubleClick += new System.EventHandler(this.scalePictureBoxIn3DView_DoubleClick);
            // 
            // glControl1
            // 
            this.glControl1.AutoScroll = true;
            this.glControl1.BackColor = System.Drawing.Color.Black;
            this.glControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.glControl1.Location = new System.Drawing.Point(0, 0);
            this.glControl1.Name = "glControl1";
            this.glControl1.Size = new System.Drawing.Size(1276, 874);
            this.glControl1.TabIndex = 1;
            this.glControl1.VSync = false;
            this.glControl1.Load += new System.EventHandler(this.glControl1_Load);
            this.glControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl1_Paint);
            this.glControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseDown);
            this.glControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseMove);
            this.glControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseUp);
            // 
            // tabControl1
            // 
            this.tabControl1.CausesValidation = false;
            this.tabControl1.Controls.Add(this.tabPage_3d);
            this.tabControl1.Controls.Add(this.tabPage_heightMap);
            this.tabControl1.Controls.Add(this.tabPage_rectA);
            this.tabControl1.Controls.Add(this.tabPage_rectB);
            this.tabControl1.Controls.Add(this.tabPage_confMap);
            this.tabControl1.Controls.Add(this.tabPage_rawAB);
            this.tabControl1.Location = new System.Drawing.Point(263, 46);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1284, 900);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyUp);
            // 
            // tabPage_heightMap
            // 
            this.tabPage_heightMap.Controls.Add(this.tabObject_HeightMap);
            this.tabPage_heightMap.Location = new System.Drawing.Point(4, 22);
            this.tabPage_heightMap.Name = "tabPage_heightMap";
            this.tabPage_heightMap.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_heightMap.TabIndex = 6;
            this.tabPage_heightMap.Text = "Height Map";
            this.tabPage_heightMap.UseVisualStyleBackColor = true;
            // 
            // tabObject_HeightMap
            // 
            this.tabObject_HeightMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_HeightMap.Location = new System.Drawing.Point(0, 0);
            this.tabObject_HeightMap.Name = "tabObject_HeightMap";
            this.tabObject_HeightMap.Size = new System.Drawing.Size(1276, 874);
            this.tabObject_HeightMap.TabIndex = 0;
            // 
            // tabPage_rectA
            // 
            this.tabPage_rectA.Controls.Add(this.tabObject_RectImgA);
            this.tabPage_rectA.Location = new System.Drawing.Point(4, 22);
            this.tabPage_rectA.Name = "tabPage_rectA";
            this.tabPage_rectA.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_rectA.TabIndex = 7;
            this.tabPage_rectA.Text = "Rectified Image(A)";
            this.tabPage_rectA.UseVisualStyleBackColor = true;
            // 
            // tabObject_RectImgA
            // 
            this.tabObject_RectImgA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_RectImgA.Location = new System.Drawing.Point(0, 0);
            this.tabObject_RectImgA.Name = "tabObject_RectImgA";
            this.tabObject_RectImgA.Size = new System.Drawing.Size(1276, 874);
            this.tabObject_RectImgA.TabIndex = 0;
            // 
            // tabPage_rectB
            // 
            this.tabPage_rectB.Controls.Add(this.tabObject_RectImgB);
            this.tabPage_rectB.Location = new System.Drawing.Point(4, 22);
            this.tabPage_rectB.Name = "tabPage_rectB";
            this.tabPage_rectB.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_rectB.TabIndex = 8;
            this.tabPage_rectB.Text = "Rectified Image(B)";
            this.tabPage_rectB.UseVisualStyleBackColor = true;
            // 
            // tabObject_RectImgB
            // 
            this.tabObject_RectImgB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_RectImgB.Location = new System.Drawing.Point(0, 0);
            this.tabObject_RectImgB.Name = "tabObject_RectImgB";
            this.tabObject_RectImgB.Size = new System.Drawing.Size(1276, 874);
            this.tabObject_RectImgB.TabIndex = 0;
            // 
            // tabPage_confMap
            // 
            this.tabPage_confMap.Controls.Add(this.tabObject_ConfMap);
            this.tabPage_confMap.Location = new System.Drawing.Point(4, 22);
            this.tabPage_confMap.Name = "tabPage_confMap";
            this.tabPage_confMap.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_confMap.TabIndex = 9;
            this.tabPage_confMap.Text = "Confidence Map";
            this.tabPage_confMap.UseVisualStyleBackColor = true;
            // 
            // tabObject_ConfMap
            // 
            this.tabObject_ConfMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_ConfMap.Location = new System.Drawing.Point(0, 0);
            this.tabObject_ConfMap.Name = "tabObject_ConfMap";
            this.tabObject_ConfMap.Size = new System.Drawing.Size(1276, 874);
            this.tabObject_ConfMap.TabIndex = 0;
            // 
            // tabPage_rawAB
            // 
            this.tabPage_rawAB.Controls.Add(this.splitContainer_tabPageRawImg);
            this.tabPage_rawAB.Location = new System.Drawing.Point(4, 22);
            this.tabPage_rawAB.Name = "tabPage_rawAB";
            this.tabPage_rawAB.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_rawAB.TabIndex = 0;
            this.tabPage_rawAB.Text = "Raw Image";
            this.tabPage_rawAB.UseVisualStyleBackColor = true;
            // 
            // splitContainer_tabPageRawImg
            // 
            this.splitContainer_tabPageRawImg.CausesValidation = false;
            this.splitContainer_tabPageRawImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_tabPageRawImg.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_tabPageRawImg.Name = "splitContainer_tabPageRawImg";
            // 
            // splitContainer_tabPageRawImg.Panel1
            // 
            this.splitContainer_tabPageRawImg.Panel1.Controls.Add(this.tabObject_RawImgA);
            // 
            // splitContainer_tabPageRawImg.Panel2
            // 
            this.splitContainer_tabPageRawImg.Panel2.Controls.Add(this.tabObject_RawImgB);
            this.splitContainer_tabPageRawImg.Size = new System.Drawing.Size(1276, 874);
            this.splitContainer_tabPageRawImg.SplitterDistance = 635;
            this.splitContainer_tabPageRawImg.TabIndex = 0;
            this.splitContainer_tabPageRawImg.TabStop = false;
            // 
            // tabObject_RawImgA
            // 
            this.tabObject_RawImgA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_RawImgA.Location = new System.Drawing.Point(0, 0);
            this.tabObject_RawImgA.Name = "tabObject_RawImgA";
            this.tabObject_RawImgA.Size = new System.Drawing.Size(635, 874);
            this.tabObject_RawImgA.TabIndex = 0;
            this.tabObject_RawImgA.TabStop = false;
            // 
            // tabObject_RawImgB
            // 
            this.tabObject_RawImgB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_RawImgB.Location = new System.Drawing.Point(0, 0);
            this.tabObject_RawImgB.Name = "tabObject_RawImgB";
            this.tabObject_RawImgB.Size = new System.Drawing.Size(637, 874);
            this.tabObject_RawImgB.TabIndex = 0;
            this.tabObject_RawImgB.TabStop = false;
            // 
            // tabPage_MaskImg
            // 
            this.tabPage_MaskImg.Controls.Add(this.tabObject_MaskImg);
            this.tabPage_MaskImg.Location = new System.Drawing.Point(4, 22);
            this.tabPage_MaskImg.Name = "tabPage_MaskImg";
            this.tabPage_MaskImg.Size = new System.Drawing.Size(1276, 874);
            this.tabPage_MaskImg.TabIndex = 9;
            this.tabPage_MaskImg.Text = "Mask Image";
            this.tabPage_MaskImg.UseVisualStyleBackColor = true;
            // 
            // tabObject_MaskImg
            // 
            this.tabObject_MaskImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabObject_MaskImg.Location = new System.Drawing.Point(0, 0);
            this.tabObject_MaskImg.Name = "tabObject_MaskImg";
            this.tabObject_MaskImg.Size = new System.Drawing.Size(1276, 874);
            this.tabObject_MaskImg.TabIndex = 0;
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1559, 969);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oriPictureBoxMini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fakeColorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rectPictureBoxMini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dispPictureBoxMini)).EndInit();
            this.rawImageBox.ResumeLayout(false);
            this.rectifiedImageBox.ResumeLayout(false);
            this.disparityImageBox.ResumeLayout(false);
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox_PointInfo.ResumeLayout(false);
            this.groupBox_PointInfo.PerformLayout();
            this.tabPage_3d.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scalePictureBoxIn3DView)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_heightMap.ResumeLayout(false);
            this.tabPage_rectA.ResumeLayout(false);
            this.tabPage_rectB.ResumeLayout(false);
            this.tabPage_confMap.ResumeLayout(false);
            this.tabPage_rawAB.ResumeLayout(false);
            this.splitContainer_tabPageRawImg.Panel1.ResumeLayout(false);
            this.splitContainer_tabPageRawImg.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_tabPageRawImg)).EndInit();
            this.splitContainer_tabPageRawImg.ResumeLayout(false);
            this.tabPage_MaskImg.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

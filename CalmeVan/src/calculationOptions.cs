/*
 * Modal settings dialog that edits the shared camera configuration held in config3DViewer. That
 * configuration covers matching method, height range, requested outputs and display options, and
 * the dialog tells its caller through flags what to do once it closes. The constructor keeps a
 * snapshot of the API config and file paths. It then fills the controls with
 * initGuiFromLocalSettings followed by initGuiFromApiConfigValues, which derives the height-range
 * bounds through updateDistance. The height range can be edited in disparity pixels or in mm
 * relative to the zero plane. Value-changed handlers convert between the two with
 * dispToMm/mmToDisp, and the active radio button decides which side drives. Apply compares the
 * controls with the snapshot to decide on recalculation and writes everything back. Cancel puts
 * the snapshot back into the API and reinitializes it.
 */
using CS_API;
using System;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using cSharpWrapper;
using System.Globalization;

namespace CalmeVan
{
    public partial class calculationOptions : Form
    {
        /// <summary>
        /// Configuration passed in by the caller. Its api.config is changed in place by the SGM
        /// handlers, the load menus and saveGuiValuesToApiConfig. getConfig returns this same
        /// object.
        /// </summary>
        private config3DViewer m_config;
        /// <summary>
        /// Snapshot of the API config, made in the constructor and again when a config file is
        /// loaded. Apply compares the controls against it to decide on recalculation. Cancel, or
        /// declining a camera switch, assigns it back to the API.
        /// </summary>
        private DALVINIAConfig m_oldCfg;
        /// <summary>
        /// Highest ROI size index. The combo box gets entries for n = 0..199, and entry n shows a
        /// side length of 2n+1. So index 0 reads "1 x 1" and index 10 reads "21 x 21".
        /// </summary>
        private const int MAXRADIUS = 199;
        /// <summary>
        /// Config file path at the time of the last snapshot. Cancel and a declined camera switch
        /// put it back.
        /// </summary>
        private string oldCfgPath = "";
        /// <summary>
        /// Calibration file path at construction. On restore it is only written back into the
        /// read-only info text box.
        /// </summary>
        private string oldCalibPath = "";
        /// <summary>
        /// Smoothing flag from local settings at construction. Apply counts a difference from it as
        /// a reason to recalculate.
        /// </summary>
        private bool m_oldCfgDoSmooth;
        /// <summary>
        /// Color-channel combo index recorded by the last initGuiFromApiConfigValues pass over a
        /// real config. Apply compares the current selection against it.
        /// </summary>
        private int m_oldUsedIntensityCh;
        /// <summary>
        /// Title captured right after InitializeComponent, so the no-config branch of
        /// initGuiFromApiConfigValues can restore it.
        /// </summary>
        private string m_oriTitle = "";
        /// <summary>
        /// Set by saveGuiSettings and cleared by Cancel. The caller reads it through
        /// settingsChanged().
        /// </summary>
        private bool m_settingsChanged;
        /// <summary>
        /// Set only by the wizard button after the settings pass the range check. The caller reads
        /// it through doStartHeightRangeWizard().
        /// </summary>
        private bool m_doStartHeightRangeWizard;
        /// <summary>
        /// True after the user accepts a config for a camera with a different serial number. Apply
        /// then clears m_doCalculation, and the caller learns through doResetLastImg() that the
        /// previous image no longer fits.
        /// </summary>
        private bool m_doResetLastImg;
        /// <summary>
        /// Disparity limits in pixels, taken from either the high-accuracy limits or the
        /// calibration limits. The values int.MaxValue and int.MinValue + 1 mean "not set", and a
        /// fallback computed from the image width replaces them.
        /// </summary>
        private int m_dispMin;
        private int m_dispMax;
        /// <summary>
        /// Offline flag from the constructor. In this mode the calculation-related groups are
        /// disabled and most API error boxes are not shown.
        /// </summary>
        private bool m_offlineCalcOption;
        /// <summary>
        /// Whether the caller already has images available. If false, the wizard button saves the
        /// settings and closes without starting the wizard.
        /// </summary>
        private bool m_validDataLoaded;
        private const string regPath = @"Software\LANVOVIO\3D";
        /// <summary>
        /// Pseudo-color display parameters. The constructor assigns the caller's pcmVisuPara here,
        /// and saveGuiSettings writes the chosen blue/red range and the manual flag into it before
        /// storing it in the registry.
        /// </summary>
        private PcmVisualPara m_visualPara = new PcmVisualPara();
        private DateTime m_time = DateTime.Now;
        /// <summary>
        /// Debounce interval in milliseconds for the delayed pseudo-color update: a change is only
        /// reported after this long with no newer change.
        /// </summary>
        private int m_updateMinInterval = 400;
        /// <summary>
        /// Token source of the pending delayed update. Each new slider or field change cancels it
        /// and replaces it with a fresh one.
        /// </summary>
        private System.Threading.CancellationTokenSource pcmUpdateCancel = new System.Threading.CancellationTokenSource();
        /// <summary>
        /// Read by the caller after the dialog closes. Apply sets it when any calculation-relevant
        /// value differs from the snapshot. The load handlers set it as well.
        /// </summary>
        public bool m_doCalculation;

        /// <summary>
        /// Raised on the UI thread through updatePCMDelayed once the interval has passed. It fires
        /// after a change to either the blue start or the red end of the pseudo-color range.
        /// </summary>
        public event EventHandler onDefinedStartChanged;
        public event EventHandler onDefinedEndChanged;
        /// <summary>
        /// Raised on every click of the manual-selection check box. A listener can then read
        /// getCurrentCheckStatus and the two distance values.
        /// </summary>
        public event EventHandler modusChanged;

        /// <summary>
        /// Event data that only carries whether pressing Apply should also start a calculation.
        /// </summary>
        public class ShowOptionsDlgEventArgs : EventArgs
        {
            public ShowOptionsDlgEventArgs(bool doCalculationOnApply)
            {
                doCalculation = doCalculationOnApply;
            }
            public bool doCalculation { get; }
        }

        /// <summary>
        /// Order matters here. Tooltips are set first, then the config and paths are snapshotted,
        /// then offline mode disables groups, then the pseudo-color bounds are derived from
        /// dStart/dEnd, then the SGM lists and matching radios are filled. Local settings load
        /// before API values, because initGuiFromApiConfigValues ends with
        /// enableElementsBasedOnMethodSelected and must have the last word.
        /// </summary>
        public unsafe calculationOptions(config3DViewer cfg, bool inputIsGray, bool offline, bool validDataLoaded, int selectedTabIdx, bool pcmValid, ref PcmVisualPara pcmVisuPara)
        {
            this.InitializeComponent();
            // Saved before anything changes Text, so initGuiFromApiConfigValues can put the
            // designer title back.
            this.m_oriTitle = this.Text;

            // set tooltips for controls
            // tab 1 : adjusting parameters
            this.toolTip1.SetToolTip(this.useCorrectionPlane, "If the measure object is tilted, this option could be enabled to generate a virtual plane. \nThen the pseudo-color image will be shown according to the virtual plane to remove the tilt effect.");

            // One text shared by every control in the disparity row, so hovering any of them shows
            // the same help. The later blocks reuse str the same way.
            string str = "The height range should be chosen according to the actual measure object. \nThe height of object within this area can be calculated.\nThe interval will be be mapped to 16bit range and build a height map.\nA large interval can slow the calculation speed. \nIt can be converted to (relative) height information in mm.";
            this.toolTip1.SetToolTip(this.dispRangeRadioButton, str);
            this.toolTip1.SetToolTip(this.dispRangeMinLabel, str);
            this.toolTip1.SetToolTip(this.dispStartUD, str);
            this.toolTip1.SetToolTip(this.dispRangeMaxLabel, str);
            this.toolTip1.SetToolTip(this.dispEndUD, str);

            str = "The area defines the relative distance to zero plane, the height of object within this area can be calculated. \nIt can be converted from the above height range value.";
            this.toolTip1.SetToolTip(this.relativeDistRangeRadioButton, str);
            this.toolTip1.SetToolTip(this.relativeDistRangeMinLabel, str);
            this.toolTip1.SetToolTip(this.relativeDistRangeMaxLabel, str);
            this.toolTip1.SetToolTip(this.relativeDistEndUD, str);
            this.toolTip1.SetToolTip(this.relativeDistStartUD, str);

            str = "Defines the scan direction which the calculation is based on. Only valid for calibration v2.0 or newer. \nPlease refer to viewer manual for more information about scan direction.";
            this.toolTip1.SetToolTip(this.groupBox_scanDirection, str);
            this.toolTip1.SetToolTip(this.scanDirectionRadioButton01, str);
            this.toolTip1.SetToolTip(this.scanDirectionRadioButton02, str);

            // The Min=40 and Max=200 in this text match the bounds the designer sets on timeoutUD.
            string str1 = "Defines the timeout in seconds for calculation. \nIf reached, the calculation will be cancelled. Min=40; Max=200";
            this.toolTip1.SetToolTip(this.timeoutLabel, str1);
            this.toolTip1.SetToolTip(this.timeoutUD, str1);

            str = @"Converts the above given value into an optical working distance to lower edge of the camera in mm.";
            this.toolTip1.SetToolTip(this.absDistStartInMm, str);
            this.toolTip1.SetToolTip(this.absDistEndInMm, str);
            this.toolTip1.SetToolTip(this.absoluteDistLable, str);

            str = "Defines the minimum and the maximum grayscale value that is used for calculation (between 0 and 255).\nToo dark and too bright areas outside the range won't be considered.";
            this.toolTip1.SetToolTip(this.grayValueRangeLabel, str);
            this.toolTip1.SetToolTip(this.grayValueRangeMinLabel, str);
            this.toolTip1.SetToolTip(this.minGrayValUD, str);
            this.toolTip1.SetToolTip(this.grayValueRangeMaxLabel, str);
            this.toolTip1.SetToolTip(this.maxGrayValUD, str);

            str = "The window size defines the size of the neighborhood area of the pixels \nthat is used to find pixel correspondance by matching one image to another. \nLarger window size provides more stable and reliable correlation results. \nSmaller window size provides more details and fine structures.";
            this.toolTip1.SetToolTip(this.windowSizeLabel, str);
            this.toolTip1.SetToolTip(this.windowSizeComboBox, str);

            str = "Describes the minimal acceptable contrast that an area must have when comparing to its neighbor area during calculation.\nUsing a very low contrast level may lead to inaccurate results in areas with less color contrast. Min=0.00; Max=255.00";
            this.toolTip1.SetToolTip(this.minContrastLabel, str);
            this.toolTip1.SetToolTip(this.minContrastUD, str);

            // The Max=100 in this text matches LRConsUD, which keeps the NumericUpDown default
            // maximum of 100 because the designer sets no other bound.
            str = "Each pair of corresponding points is double-checked.\nThe value is the maximum allowed pixel difference of the two matching results. \nThe corresponding point will be calculated once from matching the left iamge to the right one, and once from the right image to the left.\nThe smaller the difference, the more accurate is the correlation. Min=0; Max=100";
            this.toolTip1.SetToolTip(this.lrConsistancyLabel, str);
            this.toolTip1.SetToolTip(this.LRConsUD, str);

            // The 0.00 to 1.00 range in this text matches minCorrUD, which the designer gives two
            // decimals and a maximum of 1.
            str = "Indicates the similarity of two image. \nBy using a small correlatin threshold, the weak correlating structures are also accepted. \nBy using large correlation threshold, only strong correlating structures are accepted. Min=0.00; Max=1.00";
            this.toolTip1.SetToolTip(this.minCorrelationFactorLabel, str);
            this.toolTip1.SetToolTip(this.minCorrUD, str);

            str = "Select channel(s) of input image to process. \nYou can choose all the color channels, or just use one of the color channel (blue, green, red)\nFor grayscale raw image, only one channel will be considered.";
            this.toolTip1.SetToolTip(this.selectedInputChannelLabel, str);
            this.toolTip1.SetToolTip(this.selectedColorChannelComboBox, str);

            // tabPageInfo
            str = @"General information of the camera.";
            this.toolTip1.SetToolTip(this.camInfoGroupBox1, str);

            // groupBox1 for visualization parameters
            str = @"Set the options for displaying pseudo color map.";
            this.toolTip1.SetToolTip(this.label_GrahpicsOption01, str);
            str = @"Set the options for displaying 3d model.";
            this.toolTip1.SetToolTip(this.groupBox3DDisplayOption, str);
            str = "Set outlier range. The areas of a pseudo color map whose height is lower than outlier range min \nor bigger than outlier range max will be filtered and shown as black. \nBy default, outlier range min = 0.0% and max = 100.0% which means nothing will be filtered away.";
            this.toolTip1.SetToolTip(this.label_OuterFilterMin, str);
            this.toolTip1.SetToolTip(this.numericUpDown_OuterFilterMin, str);
            this.toolTip1.SetToolTip(this.label_OuterFilterMax, str);
            this.toolTip1.SetToolTip(this.numericUpDown_OuterFilterMax, str);
            str = "Off: display of axis based on absolute coordinates. \nOn: dispaly of axis based on relative coordinates.";
            this.toolTip1.SetToolTip(this.axisWithoutScale, str);
            // numericUpDown3dRes runs from 1 to 10 with 10 as its designer value, so the default
            // shown in this text is also the coarsest sampling.
            str = "Set sample distance to display a calculated 3d model. \nA small value here indicates a dense sampling in 3d data and will cause a very large gpu memory consumption. default value: 1/10";
            this.toolTip1.SetToolTip(this.label3DResolution, str);
            this.toolTip1.SetToolTip(this.numericUpDown3dRes, str);
            str = "Enable for smoothing of height range image and point cloud. \n(Much-)More calculation time than for the normal calculation is needed.\nThis option is unavailable by using SGM.";
            this.toolTip1.SetToolTip(this.doSmoothCheckBox, str);
            str = @"Open height range wizard to test and try out height range.";
            this.toolTip1.SetToolTip(this.executeDisparityWizard, str);
            str = "If enabled, the selected height range will be adjusted for high accuracy measurements.\nIf disabled, measurements outside the range of high accuracy is possible.\nDefaul: enabled.";
            this.toolTip1.SetToolTip(this.checkBoxEnableHRL, str);

            str = "Show the full path and name of the current calibration file. \n To change it please go to menu \"Settings\" top left !";
            this.toolTip1.SetToolTip(this.calibFileLabel, str);
            this.toolTip1.SetToolTip(this.calibFileValue, str);

            str = "Show the full path and name of the current config file. \n To change it please go to menu \"Settings\" top left !";
            this.toolTip1.SetToolTip(this.configFileLabel, str);
            this.toolTip1.SetToolTip(this.configFileValue, str);

            str = @"Apply the changes to the options and (re-)start the calculation if necessary.";
            this.toolTip1.SetToolTip(this.doApplyNCalculateButton, str);
            str = @"Close the window without applying the changes to the options.";
            this.toolTip1.SetToolTip(this.doCancelButton, str);

            str = @"Select this optiion to show the 3D object without axis.";
            this.toolTip1.SetToolTip(this.checkBox_hideAxis, str);

            str = "Enable this option to calculate and show the 3D point cloud. \nThis option can be only enabled if height map and rectified imageA are enabled.";
            this.toolTip1.SetToolTip(this.checkBoxDo3DCalc, str);

            str = "Confidence map visualizes the reliability of the height information of each pixel. \nBrighter areas indicates more  reliable height information. \nEnable this option to calculate and show the confidence map. \nThis option can be only enabled if height map and block matching is enabled. \nThis option is unavailabe by using SGM.";
            this.toolTip1.SetToolTip(this.checkBoxDoCalcConfMap, str);

            str = "Central view corrects the perspective distortion generated by viewing angle from just one camera.\nEnable this option to calculate the central view. \nThis is only available for calibration version 2.1 or newer.";
            this.toolTip1.SetToolTip(this.checkBoxEnableCombinedView, str);

            str = "Rectified image corrects the distortion of the raw image captured by camera A. \nThis option is enabled by default.";
            this.toolTip1.SetToolTip(this.checkBoxDoCalcRectImgA, str);

            str = "Rectified image corrects the distortion of the raw image captured by camera B. \nThis option is disabled by default.";
            this.toolTip1.SetToolTip(this.checkBoxDoCalcRectImgB, str);

            str = "Height map shows the height information. Higher part of a object, which is closer to the camera \nwill be presented brighter on the height map than lower part of the object. \nThis option is enabled by default and is recommended to be enabled. \nIf height map is disabled, then point cloud and confidence will be disabled too.";
            this.toolTip1.SetToolTip(this.checkBoxDoCalcHeightMap, str);

            str = @"Enable this option to check the newest version of 3D-Viewer daily.";
            this.toolTip1.SetToolTip(this.checkBoxAutoUpdate, str);

            // pcm area measure 
            str = "";
            str = "You can compare the height difference of two areas. \nTo choose the 1st area, please press ctrl-key and left click the mouse. \nTo choose the 2nd area please release ctrl-key and just left click the mouse.\nTo cancel the choice of areas, please press 'A'.";
            this.toolTip1.SetToolTip(this.groupBox_areaMeasurement, str);

            // size and form of roi
            str = "Select the shape of area";
            this.toolTip1.SetToolTip(this.lbl_formRoi, str);
            this.toolTip1.SetToolTip(this.radioButton_square, str);
            this.toolTip1.SetToolTip(this.radioButton_circle, str);

            str = "Select the size of area";
            this.toolTip1.SetToolTip(this.lbl_roiSize, str);
            this.toolTip1.SetToolTip(this.comboBox_roiSize, str);
            this.toolTip1.SetToolTip(this.trackBar1, str);

            // if the input is gray, the channel should be only gray, cannot be changed
            if (inputIsGray)
            {
                // Gray input has only one channel, so the channel choice is locked.
                selectedColorChannelComboBox.Enabled = false;
                // Selects the entry that saveGuiValuesToApiConfig turns into three channels with
                // intensity channel 0. The box is disabled, so the user cannot leave it.
                selectedColorChannelComboBox.SelectedIndex = (int)ColorChannelSelection.CH_TYPE_BLUE_GREEN_RED;
            }
            else
            {
                selectedColorChannelComboBox.Enabled = true;
            }

            // pcm display range area
            str = "If a Pseudocolor map is marked, then you can enable/disable this option,\n to switch the display between using relative height or using absolute height.";
            this.toolTip1.SetToolTip(this.groupBox_pseudoColorDisplay, str);

            str = "If checked, then the color of pseudo color map \nonly depends on real height value, not on ROI.\nIf not checked, the color only depends on chosen ROI. ";
            this.toolTip1.SetToolTip(this.checkBoxUseAbsoluteDStartDEnd, str);

            str = "Its actual value (distance to zero plane) is shown below. \nThis will be displayed as blue in pseudo-color map.";
            this.toolTip1.SetToolTip(this.trackBarRangeStart, str);
            this.toolTip1.SetToolTip(this.label_pcmRangeStart, str);

            str = "Its actual value (distance to zero plane) is shown below. \nThis will be displayed as red in pseudo-color map.";
            this.toolTip1.SetToolTip(this.trackBarRangeEnd, str);
            this.toolTip1.SetToolTip(this.label_pcmRangeEnd, str);

            str = "the distance (mm) to free working distance plane";
            this.toolTip1.SetToolTip(this.label_distanceToFWD, str);

            // matching method
            str = "Choose this mode to calculate the height \nbased on block matching algorithm.";
            this.toolTip1.SetToolTip(this.radioButton_blockMatching, str);

            str = "Choose this mode to calculate the height \nbased on the legacy block matching algorithm.";
            this.toolTip1.SetToolTip(this.radioButton_legBlockMatching, str);

            str = "Choose this mode to calculate the height \nbased on semi global matching algorithm."; 
            this.toolTip1.SetToolTip(this.radioButton_sgmMode, str);

            str = "Height range mode: default is unchecked, which means dynamic height range is used. \nNumber of disparities calculated is multiple of 32.\n\n" +
                "If this is checked, then fixed height range will be used.\nNumber of disparities calculated is fixed to 128";
            this.toolTip1.SetToolTip(this.checkBox_sgmHeightRangeMode, str);

            str = "P1, default value " + sgmDefinition.DEFAULT_P1 + ".\n" + "It can be set between 0 and 31.";
            this.toolTip1.SetToolTip(this.label_sgmP1, str);

            str = "P2, default value " + sgmDefinition.DEFAULT_P2 + ". \n"
                + "It can be set between 0 and 127." + 
                "\n" + "It must be equal or bigger than P1.";
            // The rule in this text that P2 must be at least P1 is enforced in
            // comboBox_sgmP1_SelectedIndexChanged and comboBox_sgmP2_SelectedIndexChanged.
            this.toolTip1.SetToolTip(this.label_sgmP2, str);

            // The snapshot and paths must be taken before any handler below writes into
            // m_config.api.config. The SGM combo handlers do that as soon as an index is selected.
            m_config = cfg;
            m_oldCfg = new DALVINIAConfig(m_config.api.config);
            this.oldCfgPath = m_config.m_curConfigFileStr;
            this.oldCalibPath = (cfg.api == null) ? "" : cfg.api.config.calibrationFile;
            this.m_oldCfgDoSmooth = m_config.m_localSettings.m_doSmooth;
            // Offline, the Extras group, the height-range group, the smoothing box and both
            // matching parameter groups are disabled. Apply stays enabled in both modes so display
            // settings can still be saved.
            if (offline)
            {
                this.doApplyNCalculateButton.Enabled = true;
                this.doSmoothCheckBox.Enabled = false;
                this.executeDisparityWizard.Enabled = false;
                this.groupBox_Extras.Enabled = false;
                this.groupBox_blockMatchingPara.Enabled = false;
                this.groupBox_sgmPara.Enabled = false;
                this.groupBox3.Enabled = false;
            }
            else
            {
                this.doApplyNCalculateButton.Enabled = true;
                this.doSmoothCheckBox.Enabled = true;
                this.executeDisparityWizard.Enabled = true;
            }

            // Enabled unconditionally here. updateDistance and initGuiFromApiConfigValues disable
            // it again when a mm conversion fails.
            this.relativeDistRangeRadioButton.Enabled = true;

            this.m_offlineCalcOption = offline;
            m_validDataLoaded = validDataLoaded;
            this.tabsCalcOptions.SelectedIndex = selectedTabIdx;

            // pseudoColorDisplay
            this.groupBox_pseudoColorDisplay.Enabled = pcmValid;

            // Must be set before readValuesFromReg and the range checks below, because they read
            // and fill m_visualPara.
            this.m_visualPara = pcmVisuPara;

            // With false, dispToMm gives the mm distance to the zero plane, the same flag the
            // relative-distance fields use. Its return code is ignored here, so a failed
            // conversion leaves 0.0.
            float currentDStartMm = 0.0f;
            float currentDEndMm = 0.0f;
            m_config.api.dispToMm(&currentDStartMm, m_config.api.config.dStart, false);
            m_config.api.dispToMm(&currentDEndMm, m_config.api.config.dEnd, false);
            if (!m_visualPara.m_firstUsePcm)        // true if not first usage
            {
                m_visualPara.readValuesFromReg();
            }
            // Rounds the start up and the end down to 0.001 mm so the slider range stays inside
            // the real range. Example: -1.23456 becomes -1.234 and 2.34567 becomes 2.345.
            currentDStartMm = (float)Math.Ceiling((decimal)(currentDStartMm * 1000)) / 1000;
            currentDEndMm = (float)Math.Floor((decimal)(currentDEndMm * 1000)) / 1000;
           
            this.checkBoxUseAbsoluteDStartDEnd.Checked = this.m_visualPara.m_useAbsoluteDStartDEnd;
            // With the example range, ZMin runs from -1.234 to 2.344 and ZMax from -1.233 to
            // 2.345, which keeps the blue value at least 0.001 mm below the red one.
            this.numericUpDownZMinToZeroMm.Minimum = (decimal)currentDStartMm;
            this.numericUpDownZMaxToZeroMm.Maximum = (decimal)currentDEndMm;

            // num displayed on left section not bigger than num displayed on right section
            this.numericUpDownZMinToZeroMm.Maximum = (decimal)(currentDEndMm - 0.001);
            this.numericUpDownZMaxToZeroMm.Minimum = (decimal)(currentDStartMm + 0.001);

            // The sliders work in thousandths of a mm. With the example, the start slider spans
            // -1234..2344 and the end slider spans -1233..2345.
            this.trackBarRangeStart.Minimum = (int)(currentDStartMm * 1000);
            this.trackBarRangeEnd.Maximum = (int)(currentDEndMm * 1000);

            // num displayed on left section not bigger than num displayed on right section
            this.trackBarRangeStart.Maximum = (int)(currentDEndMm * 1000 - 1);
            this.trackBarRangeEnd.Minimum = (int)(currentDStartMm * 1000 + 1);

            // One arrow step moves 10 units, which is 0.01 mm, the same gap the ValueChanged
            // handlers use when they push the two ends apart. A page step moves 0.05 mm.
            this.trackBarRangeStart.SmallChange = 10;
            this.trackBarRangeEnd.SmallChange = 10;
            this.trackBarRangeStart.LargeChange = 50;
            this.trackBarRangeEnd.LargeChange = 50;

            // && binds tighter than ||. The full range is used if both saved values are still the
            // Single.MinValue/MaxValue markers, or either lies outside the current range, or
            // manual selection is off. Example: saved red 2.5 > 2.345 resets to -1.234..2.345.
            if (this.m_visualPara.m_definedStartDistMmBlue == Single.MinValue &&
                this.m_visualPara.m_definedEndDistMmRed == Single.MaxValue ||
                this.m_visualPara.m_definedEndDistMmRed > currentDEndMm || 
                this.m_visualPara.m_definedStartDistMmBlue < currentDStartMm ||
                this.m_visualPara.m_useAbsoluteDStartDEnd == false)
            {
                // Each assignment raises ValueChanged on the changed control. Those handlers sync
                // the partner control and schedule a delayed update, so the pseudo-color listeners
                // may be notified once during construction.
                this.trackBarRangeStart.Value = (int)(currentDStartMm * 1000);
                this.trackBarRangeEnd.Value = (int)(currentDEndMm * 1000);
                this.numericUpDownZMinToZeroMm.Value = (decimal)currentDStartMm;
                this.numericUpDownZMaxToZeroMm.Value = (decimal)currentDEndMm;
            }
            else
            {
                // Restores the manual range saved by saveGuiSettings, in thousandths for the
                // sliders and in mm for the fields.
                this.trackBarRangeStart.Value = (int)(this.m_visualPara.m_definedStartDistMmBlue * 1000);
                this.trackBarRangeEnd.Value = (int)(this.m_visualPara.m_definedEndDistMmRed * 1000);
                this.numericUpDownZMinToZeroMm.Value = (decimal)this.m_visualPara.m_definedStartDistMmBlue;
                this.numericUpDownZMaxToZeroMm.Value = (decimal)this.m_visualPara.m_definedEndDistMmRed;
            }
            // The four range controls are editable only in manual mode.
            // checkBoxUseAbsoluteDStartDEnd_CheckedChanged repeats this rule whenever the box is
            // toggled.
            this.numericUpDownZMinToZeroMm.Enabled = this.numericUpDownZMaxToZeroMm.Enabled = this.trackBarRangeEnd.Enabled = this.trackBarRangeStart.Enabled = this.m_visualPara.m_useAbsoluteDStartDEnd;

            // These calls replace the texts set earlier for the same three controls. The last
            // SetToolTip call on a control is the one shown.
            this.toolTip1.SetToolTip(this.checkBoxUseAbsoluteDStartDEnd, "If checked, then the color of pseudo color map \nonly depends on real height value, not depends on ROI.\nIf not checked, the color only depends on chosen ROI. ");
            this.toolTip1.SetToolTip(this.trackBarRangeStart, "Its actual value (distance to zero plane) is shown below left. \nThis will be displayed as blue in pseudo-color map.");
            this.toolTip1.SetToolTip(this.trackBarRangeEnd, "Its actual value (distance to zero plane) is shown below right. \nThis will be displayed as red in pseudo-color map.");

            this.toolTip1.SetToolTip(this.numericUpDownZMinToZeroMm, "You can adjust the display color of a pseudo-color map \naccording to distance to zero plane. \nThis is the start value which is displayed as blue.");
            this.toolTip1.SetToolTip(this.numericUpDownZMaxToZeroMm, "You can adjust the display color of a pseudo-color map \naccording to distance to zero plane. \nThis is the end value which is displayed as red.");

            // init items for new comobo boxes
            for (int i = 0; i <= sgmDefinition.MAX_P1; i++)
            {
                // Item i is the string of i, so SelectedIndex equals the penalty value.
                // initGuiFromApiConfigValues and the save code rely on index and value being
                // equal.
                this.comboBox_sgmP1.Items.Add(i.ToString());
            }
            for(int i = 0; i <= sgmDefinition.MAX_P2; i++)
            {
                this.comboBox_sgmP2.Items.Add(i.ToString());
            }

            // Setting Checked raises the radios' CheckedChanged handlers. SGM is chosen whenever
            // neither block-matching method matches, so an unknown method also shows as SGM.
            radioButton_blockMatching.Checked = (m_config.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT);
            radioButton_legBlockMatching.Checked = (m_config.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_LEGACY);
            radioButton_sgmMode.Checked = (!radioButton_blockMatching.Checked && !radioButton_legBlockMatching.Checked);

            // Called explicitly because a radio whose state does not change raises no
            // CheckedChanged event.
            enableElementsBasedOnMethodSelected();
            // Local settings first: they set doSmoothCheckBox. The API pass that follows clears it
            // again under SGM.
            this.initGuiFromLocalSettings(this.m_config);
            this.initGuiFromApiConfigValues(this.m_config.api.config);
        }

        /// <summary>
        /// Block matching means either block-matching radio, including the hidden "Next" one. Under
        /// SGM the confidence map and smoothing are cleared and their AutoCheck is turned off, so
        /// clicks on them do nothing until a block-matching method is chosen again.
        /// </summary>
        private void enableElementsBasedOnMethodSelected()
        {
            bool isBlockMatchingChecked = (radioButton_blockMatching.Checked || radioButton_legBlockMatching.Checked);
            groupBox_blockMatchingPara.Enabled = isBlockMatchingChecked;
            groupBox_sgmPara.Enabled = !isBlockMatchingChecked;

            if (isBlockMatchingChecked)
            {
                checkBoxDoCalcConfMap.AutoCheck = true;
                doSmoothCheckBox.AutoCheck = true;
            }
            else
            {
                checkBoxDoCalcConfMap.Checked = false;
                checkBoxDoCalcConfMap.AutoCheck = false;
                doSmoothCheckBox.Checked = false;
                doSmoothCheckBox.AutoCheck = false;
            }
        }
        /// <summary>
        /// Copies viewer-local settings into the controls. A stored value outside a control's
        /// bounds makes the Value or SelectedIndex setter throw ArgumentOutOfRangeException, for
        /// example a timeout of 300 against the 40 to 200 range. That jumps to the catch, which
        /// leaves the remaining fields unset.
        /// </summary>
        private void initGuiFromLocalSettings(config3DViewer _cfg3DViewer)
        {
            try
            {
                this.checkBox_hideAxis.Checked = _cfg3DViewer.m_localSettings.m_hideAxis;
                this.timeoutUD.Value = _cfg3DViewer.m_localSettings.m_timeoutInSec;
                this.numericUpDown3dRes.Value = _cfg3DViewer.m_localSettings.m_resolution3D;
                // The check box is named for the opposite meaning, so the stored "display axis
                // scales" flag is inverted both here and on save.
                this.axisWithoutScale.Checked = !(_cfg3DViewer.m_localSettings.m_doDisplayAxisScales);
                this.numericUpDown_OuterFilterMin.Value = (decimal)(_cfg3DViewer.m_localSettings.m_outlierInPercentMin);
                this.numericUpDown_OuterFilterMax.Value = (decimal)(_cfg3DViewer.m_localSettings.m_outlierInPercentMax);
                this.useCorrectionPlane.Checked = _cfg3DViewer.m_localSettings.m_doUseCorPlane;
                this.doSmoothCheckBox.Checked = _cfg3DViewer.m_localSettings.m_doSmooth;

                // Keeps the two range rows exclusive: only the row of the selected radio is
                // editable.
                if (this.m_config.m_localSettings.m_dispRangeSelected)
                {
                    this.dispRangeRadioButton.Checked = true;
                    this.dispStartUD.Enabled = true;
                    this.dispEndUD.Enabled = true;
                    this.relativeDistRangeRadioButton.Checked = false;
                    this.relativeDistStartUD.Enabled = false;
                    this.relativeDistEndUD.Enabled = false;
                }
                else
                {
                    this.dispRangeRadioButton.Checked = false;
                    this.dispStartUD.Enabled = false;
                    this.dispEndUD.Enabled = false;
                    this.relativeDistRangeRadioButton.Checked = true;
                    this.relativeDistStartUD.Enabled = true;
                    this.relativeDistEndUD.Enabled = true;
                }

                this.checkBoxAutoUpdate.Checked = this.m_config.m_localSettings.m_checkAutoUpdate;

                // pc area measure
                comboBox_roiSize.Items.Clear();
                for (int n = 0; n <= MAXRADIUS; n++)
                {
                    // Entry n has side 2n+1. Example: n = 0 gives "1 x 1", n = 10 gives "21 x 21"
                    // and n = 199 gives "399 x 399".
                    int size = n * 2 + 1;
                    string item = size.ToString() + " x " + size.ToString();
                    comboBox_roiSize.Items.Add(item);
                }

                int roiForm = _cfg3DViewer.m_localSettings.m_roiForm;

                int roiRadius = _cfg3DViewer.m_localSettings.m_roiRadius;
                // Any stored form other than CIRCLE shows as square, and saving writes it back as
                // SQUARE.
                if (roiForm == (int)pcmRoiType.CIRCLE)
                {
                    radioButton_square.Checked = false;
                    radioButton_circle.Checked = true;
                }
                else
                {
                    radioButton_circle.Checked = false;
                    radioButton_square.Checked = true;
                }

                // A stored radius outside 0..MAXRADIUS falls back to index 10, which is a 21 x 21
                // area.
                if (roiRadius >= 0 && roiRadius <= MAXRADIUS)
                {
                    comboBox_roiSize.SelectedIndex = roiRadius;
                    trackBar1.Value = roiRadius;
                }
                else
                {
                    comboBox_roiSize.SelectedIndex = 10;
                    trackBar1.Value = 10;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Only ArgumentOutOfRangeException is caught. Apply is disabled so the half-filled
                // settings cannot be written back.
                helper.infoBox("Initialization of local settings failed. Please check the configuration and calibration file.");
                this.doApplyNCalculateButton.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the disparity field bounds and the matching mm bounds of the relative-distance
        /// fields. It returns false and forces the disparity mode when a conversion fails or the mm
        /// range is empty.
        /// </summary>
        private unsafe bool updateDistance(DALVINIAConfig cfg)
        {
            // High-accuracy mode uses the narrower limits. Otherwise the full calibration limits
            // apply.
            if (cfg.enableHeightRangeLimit == true)
            {
                m_dispMin = cfg.heightRangeLimitInPx[0];
                m_dispMax = cfg.heightRangeLimitInPx[1];
            }
            else
            {
                m_dispMin = cfg.calibHeightRangeLimitInPx[0];
                m_dispMax = cfg.calibHeightRangeLimitInPx[1];
            }
            // dummy try of first and last disp
            int ret = 0;
            float maxDispCorPlaneMm = 0.0f;
            float minDispCorPlaneMm = 0.0f;
            float maxDispMm = 0.0f;
            float minDispMm = 0.0f;
            float zeroMm = 0.0f;
            // in case of old config files
            if ((this.m_dispMax == int.MaxValue) || (this.m_dispMin == int.MinValue + 1))
            {                       // try with 0.1mm
                // Fallback for configs whose limits still hold the "not set" markers. The
                // disparity of 0.1 mm (absolute flag) becomes the upper limit, capped at imgWidth
                // - 1, and the lower limit becomes -(imgWidth - 1).
                float testForMm = 0.1f;
                int dispForTestMm = 0;
                ret = this.m_config.api.mmToDisp(&dispForTestMm, testForMm, true);
                this.m_dispMax = dispForTestMm;

                if (ret == 0)            // success
                {
                    // Example: imgWidth 4000 gives a lower limit of -3999 and an upper limit of
                    // min(disparity of 0.1 mm, 3999).
                    this.m_dispMin = -(this.m_config.api.config.imgWidth - 1);
                    this.m_dispMax = Math.Min(this.m_dispMax, this.m_config.api.config.imgWidth - 1);
                }
                else
                {
                    // If even the test conversion fails, the current dStart/dEnd become the
                    // limits. The mm mode is switched off because no mm mapping is available.
                    this.m_dispMin = this.m_config.api.config.dStart;
                    this.m_dispMax = this.m_config.api.config.dEnd;
                    relativeDistRangeRadioButton.Enabled = false;
                }
            }
            // The start field may go up to max - 1 and the end field down to min + 1, so start can
            // stay below end. Example: limits -100..300 give start -100..299 and end -99..300.
            this.dispStartUD.Minimum = this.m_dispMin;
            this.dispEndUD.Maximum = this.m_dispMax;

            // dispStart has to be smaller than dispEnd
            this.dispStartUD.Maximum = this.dispEndUD.Maximum - 1;
            this.dispEndUD.Minimum = this.dispStartUD.Minimum + 1;

            // Return codes are OR-ed so any failed conversion leaves ret nonzero. These use the
            // zero-plane flag, matching the relative-distance fields.
            ret |= this.m_config.api.dispToMm(&minDispMm, (float)(int)this.dispStartUD.Minimum, false);
            ret |= this.m_config.api.dispToMm(&maxDispMm, (float)(int)this.dispStartUD.Maximum, false);
            ret |= this.m_config.api.dispToMm(&minDispCorPlaneMm, (float)(int)this.dispEndUD.Minimum, false);
            ret |= this.m_config.api.dispToMm(&maxDispCorPlaneMm, (float)(int)this.dispEndUD.Maximum, false);
            ret |= this.m_config.api.dispToMm(&zeroMm, 0, false);
            // The mm range must also be non-empty: the mm value of the highest end disparity has
            // to exceed that of the lowest start disparity.
            if ((ret == 0) && (maxDispCorPlaneMm > minDispMm))
            {
                this.relativeDistStartUD.Minimum = (decimal)minDispMm;
                this.relativeDistStartUD.Maximum = (decimal)maxDispMm;
                this.relativeDistEndUD.Minimum = (decimal)minDispCorPlaneMm;
                this.relativeDistEndUD.Maximum = (decimal)maxDispCorPlaneMm;
                relativeDistRangeRadioButton.Enabled = true;
                return true;
            }
            else
            {
                // Falls back to wide ±100000 bounds so later Value assignments on the hidden mm
                // fields do not throw. The pixel mode is selected.
                relativeDistRangeRadioButton.Enabled = false;
                this.relativeDistStartUD.Minimum = -100000;
                this.relativeDistStartUD.Maximum = 100000;
                this.relativeDistEndUD.Minimum = -100000;
                this.relativeDistEndUD.Maximum = 100000;
                relativeDistRangeRadioButton.Enabled = false;
                relativeDistRangeRadioButton.Checked = false;
                dispRangeRadioButton.Enabled = true;
                dispRangeRadioButton.Checked = true;
                return false;
            }
        }

        /// <summary>
        /// Fills the controls from an API config and enables or disables them accordingly. Bounds
        /// from updateDistance are set before dStart/dEnd are assigned, so the values can fit. An
        /// out-of-range value throws ArgumentOutOfRangeException and the catch below disables
        /// Apply.
        /// </summary>
        private unsafe void initGuiFromApiConfigValues(DALVINIAConfig cfg)
        {
            try
            {
                // The 3D resolution and the outlier minimum only matter for the point cloud, so
                // they follow doCalc3DPoints. checkBoxDo3DCalc_CheckedChanged applies the same
                // rule later.
                if (cfg.doCalc3DPoints == true)
                {
                    this.numericUpDown3dRes.Enabled = true;
                    this.numericUpDown_OuterFilterMin.Enabled = true;
                }
                else
                {
                    this.numericUpDown3dRes.Enabled = false;
                    this.numericUpDown_OuterFilterMin.Enabled = false;
                }

                float dStartToZeroDist = 0.0f;
                float dEndToZeroDist = 0.0f;
                // The absolute flag (true) gives the distance to the camera's lower edge shown in
                // the labels. The single | makes both conversions run and lets a failure in either
                // one show the dashes.
                if ((this.m_config.api.dispToMm(&dStartToZeroDist, cfg.dStart, true) | this.m_config.api.dispToMm(&dEndToZeroDist, cfg.dEnd, true)) == 0)
                {
                    this.absDistStartInMm.Text = "~ " + dStartToZeroDist.ToString("0.000");
                    this.absDistEndInMm.Text = "~ " + dEndToZeroDist.ToString("0.000");
                }
                else
                {
                    this.absDistStartInMm.Text = "~  ---";
                    this.absDistEndInMm.Text = "~  ---";
                    this.relativeDistRangeRadioButton.Enabled = false;
                }

                // Called after the label conversion, so the range and mode checks have the final
                // say on whether the mm mode stays available.
                bool valid = this.updateDistance(cfg);
                if (valid == false)
                {
                    relativeDistRangeRadioButton.Enabled = false;
                    relativeDistRangeRadioButton.Checked = false;
                    dispRangeRadioButton.Enabled = true;
                    dispRangeRadioButton.Checked = true;
                    helper.infoBox("Range of relative distance failed. Please check the configuration and calibration file.");
                }

                // Both values at -1 mark a config without real matching parameters. The fields are
                // then locked and zeroed instead of being filled.
                if (cfg.mingw == -1d && cfg.minKkf == -1d)
                {
                    this.minContrastUD.Enabled = false;
                    this.minCorrUD.Enabled = false;
                    this.minGrayValUD.Enabled = false;
                    this.maxGrayValUD.Enabled = false;
                    this.LRConsUD.Enabled = false;
                    this.windowSizeComboBox.Enabled = false;
                    this.dispStartUD.Enabled = false;
                    this.dispEndUD.Enabled = false;

                    // Zero must lie inside the current bounds. The disparity fields usually allow
                    // negatives, so 0 fits there.
                    this.minGrayValUD.Value = 0;
                    this.maxGrayValUD.Value = 0;
                    this.dispStartUD.Value = 0;
                    this.dispEndUD.Value = 0;
                    this.minCorrUD.Increment = 0.01M;
                    this.minCorrUD.Value = (decimal)0.0;
                    this.minContrastUD.Increment = 0.01M;
                    this.minContrastUD.Value = (decimal)0.0f;

                    this.labelNumCamsValue.Text = "0";
                    this.labelHeightValue.Text = "0";
                    this.labelWidthValue.Text = "0";

                    this.calibFileValue.AutoSize = true;
                    this.calibFileValue.Text = "";
                    this.configFileValue.AutoSize = true;
                    this.configFileValue.Text = "";
                    this.selectedColorChannelComboBox.SelectedIndex = (int)ColorChannelSelection.CH_TYPE_BLUE_GREEN_RED;
                    this.labelSerialVal.Text = "0";
                    this.labelResXVal.Text = "0";
                    this.labelResYVal.Text = "0";
                    this.labelCalibVer.Text = "0";

                    // initialize the title
                    this.Text = m_oriTitle;
                }
                else
                {
                    this.minContrastUD.Enabled = true;
                    this.minCorrUD.Enabled = true;
                    this.minGrayValUD.Enabled = true;
                    this.maxGrayValUD.Enabled = true;
                    this.LRConsUD.Enabled = true;
                    this.windowSizeComboBox.Enabled = true;
                    // Disparity values are assigned only now, after updateDistance set the bounds.
                    // A dStart outside them throws and ends the method in the catch.
                    this.minGrayValUD.Value = (decimal)cfg.mingw;
                    this.maxGrayValUD.Value = (decimal)cfg.MaxGradientWeight;
                    this.dispStartUD.Value = (decimal)(cfg.dStart);
                    this.dispEndUD.Value = (decimal)(cfg.dEnd);

                    // Reads the values back from the fields, so the mm conversion uses exactly
                    // what the controls accepted.
                    int dStartTmp = (int)(this.dispStartUD.Value);
                    int dEndTmp = (int)(this.dispEndUD.Value);
                    float startDistTmp = 0.0f;
                    float endDistTmp = 0.0f;
                    float zeroInMmTmp = 0.0f;

                    // The mm fields are only filled when all three conversions succeed and
                    // updateDistance reported a valid mm range. Otherwise the pixel mode is
                    // forced.
                    if ((this.m_config.api.dispToMm(&startDistTmp, dStartTmp, false) | this.m_config.api.dispToMm(&endDistTmp, dEndTmp, false) | this.m_config.api.dispToMm(&zeroInMmTmp, 0, false)) == 0 && valid == true)
                    {
                        this.relativeDistStartUD.Value = (decimal)startDistTmp;
                        this.relativeDistEndUD.Value = (decimal)endDistTmp;
                    }
                    else
                    {
                        relativeDistRangeRadioButton.Enabled = false;
                        relativeDistRangeRadioButton.Checked = false;
                        dispRangeRadioButton.Enabled = true;
                        dispRangeRadioButton.Checked = true;
                    }

                    // Increment is set before Value. Assigning minCorrUD and minContrastUD a value
                    // outside their designer bounds (0..1 and 0..255) throws.
                    this.minCorrUD.Increment = 0.01M;
                    this.minCorrUD.Value = (decimal)cfg.minKkf;
                    this.minContrastUD.Increment = 0.01M;
                    this.minContrastUD.Value = (decimal)(cfg.minStdDevA);
                    this.LRConsUD.Value = (decimal)cfg.maxConsistent;

                    // Two cameras show as "Dual". Any other count shows as "Compact".
                    this.labelNumCamsValue.Text = (cfg.numCams == 2) ? "Dual" : "Compact";
                    this.labelHeightValue.Text = cfg.imgHeight.ToString();
                    this.labelWidthValue.Text = cfg.imgWidth.ToString();

                    // stereomatcher algorithm
                    windowSizeComboBox.Items.Clear();
                    // Each window type needs a non-empty description. If the count disagrees with
                    // the description array, the method reports the error and returns early,
                    // leaving all later fields untouched.
                    for (int n = 0; n < cfg.numWindowTypes; n++)
                    {
                        if (cfg.numWindowTypes != cfg.cudaDllNameDesc.Length || cfg.cudaDllNameDesc[n].Equals(""))
                        {
                            helper.errorOccuredBox("Error while loading config file! Please check numWindowTypes in config file!");
                            return;
                        }
                        windowSizeComboBox.Items.Add(cfg.cudaDllNameDesc[n]);
                    }
                    // The config's window type index must exist in the list just built, otherwise
                    // the setter throws.
                    this.windowSizeComboBox.SelectedIndex = cfg.windowType;

                    // initialize calibration- and config file variables
                    this.calibFileValue.AutoSize = true;
                    if (this.m_config.api != null)
                    {
                        this.calibFileValue.Text = cfg.calibrationFile;
                        this.configFileValue.Text = m_config.m_curConfigFileStr;
                    }
                    else
                    {
                        this.calibFileValue.Text = "";
                        this.configFileValue.Text = "";
                    }

                    // init color channel
                    if (cfg.numChannelsUsedForCalculation == 3)
                    {
                        this.selectedColorChannelComboBox.SelectedIndex = (int)ColorChannelSelection.CH_TYPE_BLUE_GREEN_RED;
                    }
                    else if (cfg.intensityChannelUsed >= 0 && cfg.intensityChannelUsed < 3)
                    {
                        // The list order is Blue, Green, Red, so a single-channel index 0..2 maps
                        // straight onto the list position.
                        this.selectedColorChannelComboBox.SelectedIndex = cfg.intensityChannelUsed;
                    }
                    else
                    {
                        this.selectedColorChannelComboBox.SelectedIndex = (int)ColorChannelSelection.CH_TYPE_BLUE_GREEN_RED;
                    }
                    // Recorded after the selection is final so Apply compares against what was
                    // shown.
                    this.m_oldUsedIntensityCh = this.selectedColorChannelComboBox.SelectedIndex;

                    this.labelSerialVal.Text = cfg.serialnumber.ToString();
                    // One decimal place. Example: 2.1 displays as "2.1" and 3 as "3.0".
                    this.labelCalibVerVal.Text = string.Format("{0:0.0}", cfg.calibrationVersion);
                    this.labelCalibDateVal.Text = cfg.factoryCalibrationDate;

                    // camera type
                    this.cameraTypeContentLabel.Text = cfg.cameraType.ToString();

                    decimal tmpV;
                    // Adds 1e-11 before rounding to three places so a double just below a rounding
                    // boundary does not round down. Example: 0.0124999999999 becomes
                    // 0.0125000099999, which shows as 0.013 instead of 0.012.
                    tmpV = new decimal(cfg.resolutionX + 1e-11);
                    tmpV = Math.Round(tmpV, 3);
                    this.labelResXVal.Text = tmpV.ToString();

                    tmpV = new decimal(cfg.resolutionX + 1e-11);
                    tmpV = Math.Round(tmpV, 3);
                    this.labelResYVal.Text = tmpV.ToString();
                   
                    // Scan direction is only offered for calibration 2.0 or newer. Backward means
                    // invertTransportDirection is true, which is also what
                    // saveGuiValuesToApiConfig writes.
                    if (m_config.api.config.calibrationVersion >= 2.0f)
                    {
                        scanDirectionRadioButton01.Enabled = true;
                        scanDirectionRadioButton02.Enabled = true;

                        if (m_config.api.config.invertTransportDirection == false)
                        {
                            scanDirectionRadioButton01.Checked = true;
                            scanDirectionRadioButton02.Checked = false;
                        }
                        else
                        {
                            scanDirectionRadioButton01.Checked = false;
                            scanDirectionRadioButton02.Checked = true;
                        }
                    }
                    else
                    {
                        scanDirectionRadioButton01.Enabled = false;
                        scanDirectionRadioButton02.Enabled = false;
                    }
                }

                // These run for both branches above, so an empty config still sets the output
                // check boxes.
                this.checkBoxDo3DCalc.Checked = cfg.doCalc3DPoints;
                this.checkBoxDoCalcConfMap.Checked = cfg.doCalcConfMap;
                this.checkBoxDoCalcHeightMap.Checked = cfg.doCalcHeightImage;
                this.checkBoxDoCalcRectImgA.Checked = cfg.doCalcRectifiedImage;
                this.checkBoxDoCalcRectImgB.Checked = cfg.doCalcRectifiedImageB;
                // Without a height map neither the confidence map nor the point cloud can be
                // chosen. AutoCheck off makes clicks on them do nothing.
                if (this.m_config.api.config.doCalcHeightImage == false)
                {
                    this.checkBoxDoCalcConfMap.Checked = false;
                    this.checkBoxDoCalcConfMap.AutoCheck = false;
                    this.checkBoxDo3DCalc.Checked = false;
                    this.checkBoxDo3DCalc.AutoCheck = false;
                }
                else
                {
                    this.checkBoxDoCalcConfMap.AutoCheck = true;
                    this.checkBoxDo3DCalc.AutoCheck = true;
                }

                // The central view needs calibration 2.1 or newer. Below that it is cleared and
                // locked.
                if (this.m_config.api.config.calibrationVersion >= 2.1f)
                {
                    this.checkBoxEnableCombinedView.AutoCheck = true;
                    this.checkBoxEnableCombinedView.Checked = cfg.enableCombinedView;
                }
                else
                {
                    this.checkBoxEnableCombinedView.Checked = false;
                    this.checkBoxEnableCombinedView.AutoCheck = false;
                }
                
                this.checkBoxEnableHRL.Checked = this.m_config.api.config.enableHeightRangeLimit;

                // The index equals the penalty value. Setting it raises the combo handlers, which
                // may raise P2 above P1 and write both values into the API config at once.
                comboBox_sgmP1.SelectedIndex = m_config.api.config.smoothnessPenalty1;
                comboBox_sgmP2.SelectedIndex = m_config.api.config.smoothnessPenalty2;
                checkBox_sgmHeightRangeMode.Checked = (m_config.api.config.heightRangeMode == HeightRangeModeForWrapper.FIXED_RANGE);

                // Set again because a loaded config may use a different method than the one seen
                // in the constructor.
                radioButton_sgmMode.Checked = (m_config.api.config.matchingMethod == MatchingMethodForWrapper.SEMI_GLOBAL_MATCHING);
                radioButton_blockMatching.Checked = (m_config.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT);
                radioButton_legBlockMatching.Checked = (m_config.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_LEGACY);

                // Runs last so SGM can clear and lock the confidence map and smoothing after the
                // check boxes above were set.
                enableElementsBasedOnMethodSelected();
            }
            catch (ArgumentOutOfRangeException)
            {
                // Any out-of-range value in the config ends up here. Apply is disabled so partly
                // loaded values cannot be saved.
                helper.infoBox("Initialization of api config parameters failed. Please check the configuration and calibration file.");
                this.doApplyNCalculateButton.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the viewer-local controls into m_localSettings and stores them in the registry at
        /// once.
        /// </summary>
        private void saveGuiValuesToLocalSettings()
        {
            this.m_config.m_localSettings.m_doDisplayAxisScales = !this.axisWithoutScale.Checked;
            this.m_config.m_localSettings.m_hideAxis = this.checkBox_hideAxis.Checked;
            this.m_config.m_localSettings.m_doSmooth = this.doSmoothCheckBox.Checked;
            this.m_config.m_localSettings.m_doUseCorPlane = this.useCorrectionPlane.Checked;
            this.m_config.m_localSettings.m_resolution3D = (int)this.numericUpDown3dRes.Value;
            this.m_config.m_localSettings.m_outlierInPercentMin = (float)this.numericUpDown_OuterFilterMin.Value;
            this.m_config.m_localSettings.m_outlierInPercentMax = (float)this.numericUpDown_OuterFilterMax.Value;
            this.m_config.m_localSettings.m_dispRangeSelected = this.dispRangeRadioButton.Checked;
            this.m_config.m_localSettings.m_timeoutInSec = (int)this.timeoutUD.Value;
            this.m_config.m_localSettings.m_checkAutoUpdate = this.checkBoxAutoUpdate.Checked;

            // The combo index is the radius n. The area side 2n+1 is derived from it again when
            // loading.
            this.m_config.m_localSettings.m_roiRadius = this.comboBox_roiSize.SelectedIndex;
            this.m_config.m_localSettings.m_roiForm = (this.radioButton_square.Checked == true) ? (int)pcmRoiType.SQUARE : (int)pcmRoiType.CIRCLE;
            this.m_config.m_localSettings.writeLocalSettingsToRegistry();
        }

        /// <summary>
        /// Writes every calculation control into the live API config. Nothing is sent to the camera
        /// or to a file here; the save handlers call setConfig and saveConfig afterwards.
        /// </summary>
        private void saveGuiValuesToApiConfig()
        {
            this.m_config.api.config.mingw = (double)this.minGrayValUD.Value;
            this.m_config.api.config.MaxGradientWeight = (double)this.maxGrayValUD.Value;
            this.m_config.api.config.dStart = (int)this.dispStartUD.Value;
            this.m_config.api.config.dEnd = (int)this.dispEndUD.Value;
            this.m_config.api.config.minKkf = (double)this.minCorrUD.Value;
            this.m_config.api.config.minStdDevA = (double)this.minContrastUD.Value;
            this.m_config.api.config.maxConsistent = (double)this.LRConsUD.Value;
            this.m_config.api.config.windowType = this.windowSizeComboBox.SelectedIndex;
            // The all-channel entry becomes three channels with intensity channel 0. Any other
            // entry becomes one channel whose index is the list position.
            if (this.selectedColorChannelComboBox.SelectedIndex == (int)ColorChannelSelection.CH_TYPE_BLUE_GREEN_RED)
            {
                this.m_config.api.config.intensityChannelUsed = 0;
                this.m_config.api.config.numChannelsUsedForCalculation = 3;
            }
            else
            {
                this.m_config.api.config.intensityChannelUsed = this.selectedColorChannelComboBox.SelectedIndex;
                this.m_config.api.config.numChannelsUsedForCalculation = 1;
            }
            // Only the Backward radio is read, so if neither radio is checked the direction is
            // saved as forward.
            this.m_config.api.config.invertTransportDirection = this.scanDirectionRadioButton02.Checked;
            this.m_config.api.config.enableHeightRangeLimit = this.checkBoxEnableHRL.Checked;
            this.m_config.api.config.doCalc3DPoints = this.checkBoxDo3DCalc.Checked;
            this.m_config.api.config.doCalcConfMap = this.checkBoxDoCalcConfMap.Checked;
            this.m_config.api.config.enableCombinedView = this.checkBoxEnableCombinedView.Checked;
            this.m_config.api.config.doCalcHeightImage = this.checkBoxDoCalcHeightMap.Checked;
            this.m_config.api.config.doCalcRectifiedImage = this.checkBoxDoCalcRectImgA.Checked;
            this.m_config.api.config.doCalcRectifiedImageB = this.checkBoxDoCalcRectImgB.Checked;
            
            // SGM parameters
            this.m_config.api.config.smoothnessPenalty1 = (byte)comboBox_sgmP1.SelectedIndex;
            this.m_config.api.config.smoothnessPenalty2 = (byte)comboBox_sgmP2.SelectedIndex;
            if (checkBox_sgmHeightRangeMode.Checked == true)
            {
                this.m_config.api.config.heightRangeMode = HeightRangeModeForWrapper.FIXED_RANGE;
            }
            else
            {
                this.m_config.api.config.heightRangeMode = HeightRangeModeForWrapper.DYNAMIC_RANGE;
            }

            // matching method
            if (radioButton_blockMatching.Checked == true)
            {
                // The three radios map one-to-one onto the wrapper's methods. SGM is the default
                // when neither block-matching radio is checked.
                this.m_config.api.config.matchingMethod = MatchingMethodForWrapper.BLOCK_MATCHING_NEXT;
            }
            else if(radioButton_legBlockMatching.Checked == true)
            {
                this.m_config.api.config.matchingMethod = MatchingMethodForWrapper.BLOCK_MATCHING_LEGACY;
            }
            else
            {
                this.m_config.api.config.matchingMethod = MatchingMethodForWrapper.SEMI_GLOBAL_MATCHING;
            }
        }

        /// <summary>
        /// Shared save step for Apply, the save menus and the wizard. It writes local settings, the
        /// API config and the pseudo-color range, then marks the settings as changed.
        /// </summary>
        private void saveGuiSettings()
        {
            // write local setting parameters
            this.saveGuiValuesToLocalSettings();

            // write config parameters to api config
            this.saveGuiValuesToApiConfig();

            m_settingsChanged = true;
            this.m_config.m_localSettings.writeLocalSettingsToRegistry();

            // write pcm display range parameter to reg file
            if (this.checkBoxUseAbsoluteDStartDEnd.Checked == true)
            {
                this.m_visualPara.m_useAbsoluteDStartDEnd = true;
            }
            else
            {
                this.m_visualPara.m_useAbsoluteDStartDEnd = false;
            }
            // The mm values come from the fields, which the slider handlers keep in sync with the
            // sliders.
            this.m_visualPara.m_definedStartDistMmBlue = (float)this.numericUpDownZMinToZeroMm.Value;
            this.m_visualPara.m_definedEndDistMmRed = (float)this.numericUpDownZMaxToZeroMm.Value;
            // After the first save, the constructor of the next dialog reads these values back
            // from the registry instead of using the defaults.
            this.m_visualPara.m_firstUsePcm = false;
            this.m_visualPara.writeValuesToReg();
        }

        public config3DViewer getConfig()
        {
            return m_config;
        }

        public bool settingsChanged()
        {
            return m_settingsChanged;
        }

        public bool doCalculation()
        {
            return m_doCalculation;
        }

        public bool doResetLastImg()
        {
            return m_doResetLastImg;
        }

        public bool doStartHeightRangeWizard()
        {
            return m_doStartHeightRangeWizard;
        }

        /// <summary>
        /// Returns the current disparity limits. The result is false while either limit still holds
        /// its "not set" marker.
        /// </summary>
        public bool getMinMaxHeightRange(out int minH, out int maxH)
        {
            minH = m_dispMin;
            maxH = m_dispMax;
            return ((m_dispMax != int.MaxValue) && (m_dispMin != int.MinValue + 1));
        }

        /// <summary>
        /// The lowest allowed start disparity, as last set by updateDistance or
        /// checkBoxEnableHRL_Click.
        /// </summary>
        public decimal getLowerDispLimit()
        {
            return this.dispStartUD.Minimum;
        }

        /// <summary>
        /// The highest allowed end disparity, from the same source as getLowerDispLimit.
        /// </summary>
        public decimal getUpperDispLimit()
        {
            return this.dispEndUD.Maximum;
        }

        /// <summary>
        /// Checks the range, decides whether a recalculation is needed by comparing the controls
        /// with m_oldCfg, saves and closes. If the range check fails it only shows a message and
        /// the dialog stays open.
        /// </summary>
        private void doApplyNCalculateButton_Click(object sender, EventArgs e)
        {
            // SGM cannot produce a confidence map or smoothing, so both are forced off before the
            // comparison below. A change in them therefore also counts.
            if (this.radioButton_sgmMode.Checked == true)
            {
                this.m_config.api.config.doCalcConfMap = false;
                this.checkBoxDoCalcConfMap.Checked = false;
                this.doSmoothCheckBox.Checked = false;
            }

            // check if there are wrong entries
            if (this.dispEndUD.Value > this.dispStartUD.Value || this.relativeDistEndUD.Value > this.relativeDistStartUD.Value)
            {
                // A matching method different from the snapshot always needs a recalculation.
                if ((this.m_oldCfg.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT && (!this.radioButton_blockMatching.Checked)) ||
                    (this.m_oldCfg.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_LEGACY && (!this.radioButton_legBlockMatching.Checked)) ||
                    (this.m_oldCfg.matchingMethod == MatchingMethodForWrapper.SEMI_GLOBAL_MATCHING && (!this.radioButton_sgmMode.Checked)))
                {
                    this.m_doCalculation = true;
                }

                //do calculation if necessary
                this.m_doCalculation |= (((this.dispStartUD.Value != this.m_oldCfg.dStart) || (this.dispEndUD.Value != this.m_oldCfg.dEnd)) ||
                                         (!(this.windowSizeComboBox.SelectedIndex == this.m_oldCfg.windowType)) ||
                                         (this.minGrayValUD.Value != (decimal)this.m_oldCfg.mingw) || (this.maxGrayValUD.Value != (decimal)this.m_oldCfg.MaxGradientWeight) ||
                                         (this.minCorrUD.Value != (decimal)this.m_oldCfg.minKkf) || (this.LRConsUD.Value != (decimal)this.m_oldCfg.maxConsistent) ||
                                         (this.minContrastUD.Value != (decimal)this.m_oldCfg.minStdDevA) || (!(this.doSmoothCheckBox.Checked == this.m_oldCfgDoSmooth)) ||
                                         (!(this.selectedColorChannelComboBox.SelectedIndex == this.m_oldUsedIntensityCh)) ||
                                         (!(this.scanDirectionRadioButton02.Checked == this.m_oldCfg.invertTransportDirection)) ||
                                         (!(this.checkBoxDo3DCalc.Checked == this.m_oldCfg.doCalc3DPoints)) ||
                                         (!(this.checkBoxDoCalcConfMap.Checked == this.m_oldCfg.doCalcConfMap)) ||
                                         (!(this.checkBoxEnableCombinedView.Checked == this.m_oldCfg.enableCombinedView)) ||
                                         (!(this.checkBoxDoCalcRectImgA.Checked == this.m_oldCfg.doCalcRectifiedImage)) ||
                                         (!(this.checkBoxDoCalcRectImgB.Checked == this.m_oldCfg.doCalcRectifiedImageB)) ||
                                         (!(this.checkBoxDoCalcHeightMap.Checked == this.m_oldCfg.doCalcHeightImage)) ||
                                         (!(checkBox_sgmHeightRangeMode.Checked == (m_oldCfg.heightRangeMode == HeightRangeModeForWrapper.FIXED_RANGE))) ||
                                         (!(comboBox_sgmP1.SelectedIndex == m_oldCfg.smoothnessPenalty1)) ||
                                         (!(comboBox_sgmP2.SelectedIndex == m_oldCfg.smoothnessPenalty2)));

                // reload last image anyway if requested later by reloading a config file
                this.m_doCalculation &= (!this.m_doResetLastImg);

                // The wait cursor signals that the caller will start a calculation after the
                // dialog closes.
                if (this.m_doCalculation)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                
                // save gui settings
                this.saveGuiSettings();
                this.Close();
            }
            else
            {
                // Reached only when neither the disparity end nor the mm end is above its start.
                helper.infoBox("Please check the min and max value of height range or distance to 0 plane");
            }
        }

        /// <summary>
        /// Clears all result flags and assigns the snapshot back. It then pushes the snapshot to
        /// the API with setConfig and reinitializes. Offline, error codes are ignored.
        /// </summary>
        private void doCancelButton_Click(object sender, EventArgs e)
        {
            this.m_doResetLastImg = false;
            this.m_doCalculation = false;
            this.m_settingsChanged = false;
            // Undoes both the edits made by the SGM combo handlers and any config loaded from a
            // file or camera during this dialog session.
            this.m_config.api.config = m_oldCfg;
            this.m_config.m_curConfigFileStr = oldCfgPath;
            this.calibFileValue.Text = oldCalibPath;
            this.configFileValue.Text = oldCfgPath;
            // setConfig is called before reinitialize, the same order the load and camera handlers
            // use when they restore.
            int ret = this.m_config.api.setConfig();
            if ((ret != 0) && (this.m_offlineCalcOption == false))
            {
                string errStr = "";
                int writtenBytes = 0;
                this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Can't read calibration/configuration! ERR:" + ret + ". " + errStr);
            }
            ret = this.m_config.api.reinitialize();
            if ((ret != 0) && (this.m_offlineCalcOption == false))
            {
                string errStr = "";
                int writtenBytes = 0;
                this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Can't reinitialize API! ERR:" + ret + ". " + errStr);
            }

            this.Close();
        }

        /// <summary>
        /// Loads a config file chosen by the user. On failure the snapshot is restored. On success
        /// the GUI is refilled. Loading a different camera's config needs confirmation, and
        /// declining restores the snapshot.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = "";
            string errStr = "";
            int writtenBytes = 0;
            int ret = 0;

            //redirect to selected directory
            this.oldCfgPath = this.m_config.m_curConfigFileStr;
            // Re-snapshots here, so Cancel after a load returns to the state just before this
            // load, not to the state at construction.
            this.m_oldCfg = new DALVINIAConfig(this.m_config.api.config);
            this.openConfigFileDialog1.Filter = "Lanvovio 3D Config (*.ini)|*.ini";
            if (this.openConfigFileDialog1.ShowDialog() == DialogResult.OK)
            {
                path = this.openConfigFileDialog1.FileName;
            }

            // Resets the stored pseudo-color range to defaults. This happens before the path
            // check, so it applies even when the file dialog is cancelled.
            PcmVisualPara defaultValues = new PcmVisualPara();
            defaultValues.writeValuesToReg();

            if (path != "")
            {
                if (File.Exists(path))
                {
                    unsafe
                    {
                        // The API takes an ANSI C string, so the .NET path is marshalled into
                        // unmanaged memory first.
                        sbyte* pPath = (sbyte*)Marshal.StringToHGlobalAnsi(path);
                        ret = this.m_config.api.loadConfig(pPath);
                    }
                    // Codes below eIP_OK are failures. Codes at or above it count as success.
                    // Offline, a failure takes the success branch.
                    if ((ret < (int)e3d_error.eIP_OK) && (this.m_offlineCalcOption == false))
                    {
                        this.m_config.m_curConfigFileStr = this.oldCfgPath;
                        this.m_config.api.config = this.m_oldCfg;
                        this.m_config.api.reinitialize();
                        this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Error while loading config file! ERR: " + ret + ". " + errStr + " The previous configuration is reloaded.");
                    }
                    else
                    {
                        // Reads the loaded values back from the API and reinitializes it before
                        // the GUI is refilled, so the controls show what the API actually
                        // accepted.
                        this.m_config.m_curConfigFileStr = path;
                        this.m_config.api.getConfig();
                        this.m_config.api.reinitialize();

                        initGuiFromLocalSettings(this.m_config);
                        initGuiFromApiConfigValues(this.m_config.api.config);

                        // The serial is compared with the snapshot taken at the start of this
                        // handler. A different camera clears m_doCalculation and asks for a reset
                        // of the last image instead.
                        if (m_config.api.config.serialnumber != m_oldCfg.serialnumber)
                        {
                            string txt, caption;
                            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                            DialogResult result;

                            // Displays the MessageBox.
                            txt = "You chose to load the configuration of 3DPIXA camera with serial no."
                                + m_config.api.config.serialnumber + ". Do you want to proceed?" + "\n\n" +
                                "Click 'Yes' to proceed. Click 'No' to cancel." + "\n";
                            caption = "Warning! A configuration of a different camera will be loaded.";

                            result = MessageBox.Show(txt, caption, buttons, MessageBoxIcon.Warning);
                            if (result == DialogResult.Yes)
                            {
                                // Accepting keeps the new config. The caller must drop the last
                                // image because it belongs to another camera.
                                this.m_doResetLastImg = true;
                                this.m_doCalculation = false;  //avoid calculation after a new camera config is loaded.
                            }
                            else
                            {
                                // Declining restores the snapshot, the paths and the info text
                                // boxes, then pushes the snapshot to the API just as Cancel does.
                                this.m_doResetLastImg = false;
                                this.m_doCalculation = false;
                                this.m_config.api.config = m_oldCfg;
                                this.m_config.m_curConfigFileStr = oldCfgPath;
                                this.calibFileValue.Text = oldCalibPath;
                                this.configFileValue.Text = oldCfgPath;
                                ret = this.m_config.api.setConfig();
                                if ((ret != 0) && (this.m_offlineCalcOption == false))
                                {
                                    this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                                    helper.errorOccuredBox("Can't read calibration/configuration! ERR:" + ret + ". " + errStr);
                                }

                                ret = this.m_config.api.reinitialize();
                                if ((ret != 0) && (this.m_offlineCalcOption == false))
                                {
                                    this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                                    helper.errorOccuredBox("Can't reinitialize API! ERR:" + ret + ". " + errStr);
                                }
                            }
                        }
                        else
                        {
                            // Same camera: the caller recalculates with the new config, and the
                            // last image is kept.
                            this.m_doResetLastImg = false;
                            this.m_doCalculation = true;
                        }
                    }
                    // update the gui
                    initGuiFromLocalSettings(this.m_config);
                    // Runs after every load attempt, including failures and declined switches, so
                    // the controls match whichever config is now in the API.
                    initGuiFromApiConfigValues(this.m_config.api.config);
                }
            }
        }

        /// <summary>
        /// Validates the range, writes the controls into the API and saves to the current config
        /// file. Saving to an unopenable file gets a permissions hint instead of the generic error
        /// text.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string errStr = "";
            int writtenBytes = 0;

            // check if there are wrong entries
            if (this.dispEndUD.Value > this.dispStartUD.Value || this.relativeDistEndUD.Value > this.relativeDistStartUD.Value)
            {

                //write gui settings to api
                this.saveGuiSettings();

                //Write Config to File
                int ret = 0;
                // setConfig comes before saveConfig so the file receives the values just written
                // by saveGuiSettings. Its failure is reported, but saving still goes ahead.
                ret = this.m_config.api.setConfig();
                if ((ret != 0) && (this.m_offlineCalcOption == false))
                {
                    this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                    helper.errorOccuredBox("Error while setting config file before saving it! ERR: " + ret + ". " + errStr);
                }
                ret = this.m_config.api.saveConfig();
                if ((ret != 0) && (this.m_offlineCalcOption == false))
                {
                    // A file that cannot be opened gets a permissions hint instead of the API
                    // error text.
                    if(ret == (int)e3d_error.eIP_ERR_IO_CANT_OPEN_FILE)
                    {
                        helper.errorOccuredBox("Error while saving config file! Err: " + ret + " Please make sure you have write-permission for the destination file/folder!");
                    }
                    else
                    {
                        this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Error while saving config file! ERR: " + ret + ". " + errStr);
                    }
                }
            }
            else
            {
                helper.infoBox("Please check the min and max value of height range or distance to 0 plane");
            }
        }

        /// <summary>
        /// Saves the config to a chosen path, and saves the calibration under its own file name
        /// into the same folder. If that calibration file already exists, the user must confirm;
        /// "No" abandons the whole save.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string errStr = "";
            int writtenBytes = 0;

            // check if there are wrong entries
            if (this.dispEndUD.Value > this.dispStartUD.Value || this.relativeDistEndUD.Value > this.relativeDistStartUD.Value)
            {
                string path = "";
                bool errorOccured = false;
                //redirect to selected calibration directory
                this.saveConfigFileDialog1.Filter = "Lanvovio 3D Config (*.ini)|*.ini";
                if (this.saveConfigFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    path = this.saveConfigFileDialog1.FileName;
                }
                if (!path.Equals(""))
                {
                    // Backslashes become forward slashes before Path.GetFileName. Example: a
                    // calibration "D:\cal\cam.xml" saved next to "E:\out\a.ini" targets
                    // "E:\out\cam.xml".
                    string calfile = Path.Combine(Path.GetDirectoryName(path), Path.GetFileName(this.m_config.api.config.calibrationFile.Replace('\\', '/')));
                    // The existing-file branch and the else branch run the same steps. Only this
                    // question decides whether they run.
                    if (File.Exists(calfile))
                    {
                        string txt, caption;
                        MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        DialogResult result;

                        // Displays the MessageBox.
                        txt = "Do you want to overwrite the calibration file? " + calfile + "\n" + "Click 'Yes' to overwrite. Click 'No' to cancel the whole save process.";
                        caption = "Calibration file already exists!";

                        result = MessageBox.Show(txt, caption, buttons);
                        if (result == DialogResult.Yes)
                        {
                            //write config to api
                            this.saveGuiSettings();

                            //write config to file
                            int ret = 0;
                            ret = this.m_config.api.setConfig();
                            if ((ret < (int)e3d_error.eIP_OK) && (this.m_offlineCalcOption == false))
                            {
                                this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                                helper.errorOccuredBox("Error while setting config file before saving it as another config! ERR: " + ret + ". " + errStr);
                            }

                            unsafe
                            {
                                sbyte* pPath = (sbyte*)Marshal.StringToHGlobalAnsi(path);
                                // ret still holds the setConfig result, so a setConfig failure is
                                // also reported as a failure of the save.
                                if ((ret = (ret | this.m_config.api.saveConfig(pPath))) != (int)e3d_error.eIP_OK && (this.m_offlineCalcOption == false))
                                {
                                    errorOccured = true;
                                    this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                                    helper.errorOccuredBox("Error while saving config file as another one! ERR: " + ret + ". " + errStr);
                                }
                            }

                            // save the calibration file
                            if ((ret = this.m_config.api.saveCalibration(calfile)) < (int)e3d_error.eIP_OK && (this.m_offlineCalcOption == false))
                            {
                                errorOccured = true;
                                this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                                helper.errorOccuredBox("Error while saving calibration file as another one! ERR: " + ret + ". " + errStr);
                            }
                        }
                    }
                    else
                    {
                        //write config to api
                        this.saveGuiSettings();

                        //write config to file
                        int ret = 0;
                        ret = this.m_config.api.setConfig();
                        if ((ret < (int)e3d_error.eIP_OK) && (this.m_offlineCalcOption == false))
                        {
                            this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("Error while setting config file before saving it as another config! ERR: " + ret + ". " + errStr);
                        }

                        unsafe
                        {
                            sbyte* pPath = (sbyte*)Marshal.StringToHGlobalAnsi(path);
                            if ((ret = (ret | this.m_config.api.saveConfig(pPath))) != (int)e3d_error.eIP_OK && (this.m_offlineCalcOption == false))
                            {
                                errorOccured = true;
                                this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                                helper.errorOccuredBox("Error while saving config file as another one! ERR: " + ret + ". " + errStr);
                            }
                        }

                        // save the calibration file
                        if ((ret = this.m_config.api.saveCalibration(calfile)) < (int)e3d_error.eIP_OK && (this.m_offlineCalcOption == false))
                        {
                            errorOccured = true;
                            this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("Error while saving calibration file as another one! ERR: " + ret + ". " + errStr);
                        }
                    }
                }
                // A summary box follows the specific error boxes whenever either file failed.
                if (errorOccured)
                {
                    helper.errorOccuredBox("Saving configuration and/or calibration file failed!");
                }
            }
            else
            {
                helper.infoBox("Please check the min and max value of height range or distance to 0 plane");
            }
        }

        /// <summary>
        /// After confirmation, saves the calibration to the default calibration path. It then saves
        /// a config that points to that calibration to the default config path, and finally puts
        /// the original calibration path back into the API.
        /// </summary>
        private void saveConfigAsDefault_Click(object sender, EventArgs e)
        {
            string errStr = "";
            int writtenBytes = 0;
            int ret = 0;

            // check if there are wrong entries
            if (this.dispEndUD.Value > this.dispStartUD.Value || this.relativeDistEndUD.Value > this.relativeDistStartUD.Value)
            {
                string txt, caption;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                // Displays the MessageBox.
                txt = "Do you want to overwrite the default configuration and calibration file? " + "\n" + 
                    "Both files will be used to starting the 3D-Viewer next time. " + "\n" +
                    "Click 'Yes' to overwrite. Click 'No' to cancel.";
                caption = "Overwrite default configuration & calibration";

                result = MessageBox.Show(txt, caption, buttons);
                if (result == DialogResult.Yes)
                {
                    bool errorOccured = false;

                    //write gui settings to api
                    this.saveGuiSettings();

                    //copy calibration file to the default calibration file
                    string origCalFile = this.m_config.api.config.calibrationFile;
                    // Copies the calibration to the default location first, so the default config
                    // written next can refer to it.
                    ret = this.m_config.api.saveCalibration(this.m_config.m_generalSettings.m_defaultCalibFile);
                    if ((ret < (int)e3d_error.eIP_OK) && (this.m_offlineCalcOption == false))
                    {
                        this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Error while saving default calibration file! ERR: " + ret + ". " + errStr);
                    }
                    // Temporarily points the config at the default calibration so the saved
                    // default config references it. The config is pushed with setConfig before it
                    // is saved.
                    this.m_config.api.config.calibrationFile = this.m_config.m_generalSettings.m_defaultCalibFile;
                    ret = this.m_config.api.setConfig();

                    // write config to the default config file
                    unsafe
                    {
                        sbyte* pPath = (sbyte*)Marshal.StringToHGlobalAnsi(this.m_config.m_generalSettings.m_defaultConfigFile);
                        if ((ret = (ret | this.m_config.api.saveConfig(pPath))) != (int)e3d_error.eIP_OK && (this.m_offlineCalcOption == false))
                        {
                            errorOccured = true;
                            this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("Error while saving default config file! ERR: " + ret + ". " + errStr);
                        }
                    }

                    //restore original saved calibration file
                    this.m_config.api.config.calibrationFile = origCalFile;
                    // Restores the calibration path in the API, so the running session keeps using
                    // the original file.
                    this.m_config.api.setConfig();
                    if (errorOccured)
                    {
                        helper.errorOccuredBox("Error while saving config file!");
                    }
                }
            }
            else
            {
                helper.infoBox("Please check the min and max value of height range or distance to 0 plane");
            }
        }

        /// <summary>
        /// Needs both the height map and rectified image A. If no images are loaded, the settings
        /// are saved and the dialog closes without the wizard. Otherwise Apply's check and save
        /// run, and the wizard flag is set before closing.
        /// </summary>
        private void executeHeightRangeWizard_Click(object sender, EventArgs e)
        {
            // check if valid data are loaded
            if (this.checkBoxDoCalcHeightMap.Checked == false || this.checkBoxDoCalcRectImgA.Checked == false)
            {
                helper.infoBox("Before using height range wizard, please check (enable) raw image, heightmap and rectified imag in 3D-Viewer!");
                return;
            }

            // Settings are still saved, but no calculation and no wizard are requested.
            if (this.m_validDataLoaded == false)
            {
                helper.infoBox("Before using height range wizard, please ensure that raw image, heightmap and rectified imag are all already available in 3D-Viewer!");
                this.saveGuiSettings();
                this.m_doStartHeightRangeWizard = false;
                this.m_doCalculation = false;
                this.Cursor = Cursors.WaitCursor;
                this.Close();
                return;
            }

            //Check for errors in manual settings
            this.doApplyNCalculateButton_Click(sender, e);

            //start height range wizard
            this.m_doStartHeightRangeWizard = true;
            // Set after the Apply handler runs, so the flag is raised even when Apply's range
            // check failed and showed its message.
            this.Cursor = Cursors.WaitCursor;
            this.Close();
        }

        /// <summary>
        /// Drives the mm side only while the pixel mode is active. The mm handlers act only in mm
        /// mode, so the two sides never update each other in a loop.
        /// </summary>
        private unsafe void dispStartUD_ValueChanged(object sender, EventArgs e)
        {
            if (this.dispRangeRadioButton.Checked == true)
            {
                int newDispVal = (int)this.dispStartUD.Value;
                float newMmValMinToWorkingDistance = 0.0f;
                float newMmValBetween = 0.0f;
                // match new values
                if (this.dispStartUD.Value >= this.dispStartUD.Minimum && this.dispStartUD.Value <= this.dispStartUD.Maximum)
                {
                    // The absolute flag gives the distance to the camera's lower edge. A NaN or
                    // infinite result shows dashes instead of a number.
                    if (this.m_config.api.dispToMm(&newMmValMinToWorkingDistance, newDispVal, true) == (int)e3d_error.eIP_OK && !double.IsNaN(newMmValMinToWorkingDistance) && !double.IsInfinity(newMmValMinToWorkingDistance))
                        this.absDistStartInMm.Text = "~ " + newMmValMinToWorkingDistance.ToString("0.000");
                    else
                        this.absDistStartInMm.Text = "~  ---";
                    // The zero-plane flag gives the value for the mm field. A failure sets that
                    // field to 0 and locks the mm mode.
                    if (this.m_config.api.dispToMm(&newMmValBetween, newDispVal, false) == (int)e3d_error.eIP_OK && !double.IsNaN(newMmValBetween) && !double.IsInfinity(newMmValBetween))
                    {
                        this.relativeDistStartUD.Value = (decimal)newMmValBetween;
                    }
                    else
                    {
                        this.relativeDistStartUD.Value = 0;
                        relativeDistRangeRadioButton.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of dispStartUD_ValueChanged for the end value, its label and the end mm field.
        /// </summary>
        private unsafe void dispEndUD_ValueChanged(object sender, EventArgs e)
        {
            if (this.dispRangeRadioButton.Checked == true)
            {
                int newDispVal = (int)this.dispEndUD.Value;
                float newMmValMinToWorkingDistance = 0.0f;
                float newMmValBetween = 0.0f;
                // match new values
                if (this.dispEndUD.Value >= this.dispEndUD.Minimum && this.dispEndUD.Value <= this.dispEndUD.Maximum)
                {
                    if (this.m_config.api.dispToMm(&newMmValMinToWorkingDistance, newDispVal, true) == (int)e3d_error.eIP_OK && !double.IsNaN(newMmValMinToWorkingDistance) && !double.IsInfinity(newMmValMinToWorkingDistance))
                        this.absDistEndInMm.Text = "~ " + newMmValMinToWorkingDistance.ToString("0.000");
                    else
                        this.absDistEndInMm.Text = "~  ---";
                    if (this.m_config.api.dispToMm(&newMmValBetween, newDispVal, false) == (int)e3d_error.eIP_OK && !double.IsNaN(newMmValBetween) && !double.IsInfinity(newMmValBetween))
                    {
                        this.relativeDistEndUD.Value = (decimal)newMmValBetween;
                    }
                    else
                    {
                        this.relativeDistEndUD.Value = 0;
                        this.relativeDistRangeRadioButton.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both range radios. Whichever one becomes checked makes its own row editable
        /// and locks the other row, so only one side drives the conversions.
        /// </summary>
        private void DistanceRangeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.relativeDistRangeRadioButton.Checked == true)
            {
                this.dispRangeRadioButton.Checked = false;
                this.dispStartUD.Enabled = false;
                this.dispEndUD.Enabled = false;

                this.relativeDistStartUD.Enabled = true;
                this.relativeDistEndUD.Enabled = true;
            }
            else
            {
                this.dispRangeRadioButton.Checked = true;
                this.dispStartUD.Enabled = true;
                this.dispEndUD.Enabled = true;

                this.relativeDistStartUD.Enabled = false;
                this.relativeDistEndUD.Enabled = false;
            }
        }

        /// <summary>
        /// In mm mode, converts the start mm to a disparity (zero-plane flag) and back to an
        /// absolute distance for the label. The pixel field is written, but its own handler skips
        /// conversion because the pixel radio is not checked.
        /// </summary>
        private unsafe void relativeDistStartUD_ValueChanged(object sender, EventArgs e)
        {
            if (this.relativeDistRangeRadioButton.Checked == true)
            {
                float newMmValToWorkDistance = 0.0f;
                int newDispVal = 0;
                // Both return codes are OR-ed, so a failure in either conversion shows dashes and
                // sets the start disparity to 0.
                if (this.relativeDistStartUD.Value >= this.relativeDistStartUD.Minimum && this.relativeDistStartUD.Value <= this.relativeDistStartUD.Maximum)
                {
                    // match new values
                    if ((this.m_config.api.mmToDisp(&newDispVal, (float)this.relativeDistStartUD.Value, false) | this.m_config.api.dispToMm(&newMmValToWorkDistance, newDispVal, true)) == (int)e3d_error.eIP_OK)
                    {
                        // The label shows the distance of the disparity the mm value was rounded
                        // to, not the typed mm value.
                        this.dispStartUD.Value = newDispVal;
                        this.absDistStartInMm.Text = "~" + newMmValToWorkDistance.ToString("0.000");
                    }
                    else
                    {
                        this.absDistStartInMm.Text = "~" + " " + "---";
                        this.dispStartUD.Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of relativeDistStartUD_ValueChanged for the end mm value, the end disparity and
        /// the end label.
        /// </summary>
        private unsafe void relativeDistEndUD_ValueChanged(object sender, EventArgs e)
        {
            if (this.relativeDistRangeRadioButton.Checked == true)
            {
                float newMmValToWorkDistance = 0.0f;
                int newDispVal = 0;
                if (this.relativeDistEndUD.Value >= this.relativeDistEndUD.Minimum && this.relativeDistEndUD.Value <= this.relativeDistEndUD.Maximum)
                {
                    // match new values
                    if ((this.m_config.api.mmToDisp(&newDispVal, (float)this.relativeDistEndUD.Value, false) | this.m_config.api.dispToMm(&newMmValToWorkDistance, newDispVal, true)) == (int)e3d_error.eIP_OK)
                    {
                        this.dispEndUD.Value = newDispVal;
                        this.absDistEndInMm.Text = "~" + newMmValToWorkDistance.ToString("0.000");
                    }
                    else
                    {
                        this.absDistEndInMm.Text = "~" + " " + "---";
                        this.dispEndUD.Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Loads a config from a camera through configOfCam. The true flag selects loading;
        /// toCameraToolStripMenuItem1_Click passes false. It then refills the GUI and applies the
        /// same serial-number confirmation as loading a file.
        /// </summary>
        private void fromCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ret;

            // The dialog receives m_config by reference and can change the API config. Results are
            // read after ShowDialog returns.
            configOfCam c = new configOfCam(ref this.m_config, true, this.m_offlineCalcOption);

            // The stored pseudo-color range is reset to defaults before the camera dialog opens,
            // whatever its outcome.
            PcmVisualPara defaultValues = new PcmVisualPara();
            defaultValues.writeValuesToReg();

            c.ShowDialog();

            //update the gui
            initGuiFromLocalSettings(this.m_config);
            initGuiFromApiConfigValues(this.m_config.api.config);
            // Keeps the connection info from the camera dialog for later camera transfers.
            this.m_config.camConnInfoArr = c.getCamConnectionInfoArr();

            // Compared with the snapshot from construction or from the last file load. This
            // handler takes no new snapshot.
            if (m_config.api.config.serialnumber != m_oldCfg.serialnumber)
            {
                string txt, caption;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                // Displays the MessageBox.
                txt = "You chose to load the configuration of 3DPIXA camera with serial no."
                    + m_config.api.config.serialnumber + ". Do you want to proceed?" + "\n\n" +
                    "Click 'Yes' to proceed. Click 'No' to cancel." + "\n";
                caption = "Warning! A configuration of a different camera will be loaded.";

                result = MessageBox.Show(txt, caption, buttons, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    this.m_doResetLastImg = true;
                    this.m_doCalculation = false;  //avoid calculation after a new camera config is loaded.
                }
                else
                {
                    this.m_doResetLastImg = false;
                    this.m_doCalculation = false;
                    this.m_config.api.config = m_oldCfg;
                    this.m_config.m_curConfigFileStr = oldCfgPath;
                    this.calibFileValue.Text = oldCalibPath;
                    this.configFileValue.Text = oldCfgPath;
                    ret = this.m_config.api.setConfig();
                    if ((ret != 0) && (this.m_offlineCalcOption == false))
                    {
                        string errStr = "";
                        int writtenBytes = 0;
                        this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Can't read calibration/configuration! ERR:" + ret + ". " + errStr);
                    }

                    ret = this.m_config.api.reinitialize();
                    if ((ret != 0) && (this.m_offlineCalcOption == false))
                    {
                        string errStr = "";
                        int writtenBytes = 0;
                        this.m_config.api.errorToString(ref errStr, this.m_config.m_generalSettings.m_errTextMaxLength, ref writtenBytes, ret, this.m_config.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Can't reinitialize API! ERR:" + ret + ". " + errStr);
                    }
                    initGuiFromLocalSettings(this.m_config);
                    // Refills the API-dependent controls from the restored snapshot, which by now
                    // is also the API's config.
                    initGuiFromApiConfigValues(m_oldCfg);
                }
            }
            else
            {
                this.m_doResetLastImg = false;
                this.m_doCalculation = true;
            }
        }

        /// <summary>
        /// Sends the current configuration to a camera through configOfCam in save mode. Only the
        /// connection info is taken back.
        /// </summary>
        private void toCameraToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            configOfCam c = new configOfCam(ref this.m_config, false, this.m_offlineCalcOption);
            c.ShowDialog();
            this.m_config.camConnInfoArr = c.getCamConnectionInfoArr();
        }

        /// <summary>
        /// Shared Enter handler that selects the field's content, so typing replaces the value.
        /// </summary>
        private void SelectAllInNumericUpDown(object sender, EventArgs e)
        {
            helper.SelectNumericUpDownContent((NumericUpDown)sender);
        }

        private void SelectAllInComboBox(object sender, EventArgs e)
        {
            helper.SelectComboBoxContent((ComboBox)sender);
        }

        private void SelectAllInTextBox(object sender, EventArgs e)
        {
            helper.SelectTextContent((TextBox)sender);
        }

        /// <summary>
        /// The 3D resolution and the outlier minimum only affect the point cloud, so they are
        /// usable only while it is being calculated.
        /// </summary>
        private void checkBoxDo3DCalc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDo3DCalc.Checked == true)
            {
                this.numericUpDown3dRes.Enabled = true;
                this.numericUpDown_OuterFilterMin.Enabled = true;
            }
            else
            {
                this.numericUpDown3dRes.Enabled = false;
                this.numericUpDown_OuterFilterMin.Enabled = false;
            }
        }

        /// <summary>
        /// Click is raised after the box toggles, so Checked is already the new state. The
        /// disparity bounds and mm bounds are recomputed like in updateDistance, but without the
        /// empty-range check and without forcing the pixel mode.
        /// </summary>
        private unsafe void checkBoxEnableHRL_Click(object sender, EventArgs e)
        {
            // get the new limits
            if (this.checkBoxEnableHRL.Checked == true)
            {
                // High-accuracy limits narrow the disparity range. The info box explains the
                // change before the bounds are applied.
                m_dispMin = this.m_config.api.config.heightRangeLimitInPx[0];
                m_dispMax = this.m_config.api.config.heightRangeLimitInPx[1];
                helper.infoBox("The selected height range will be adjusted for high accuracy measurements.");
            }
            else
            {
                m_dispMin = this.m_config.api.config.calibHeightRangeLimitInPx[0];
                m_dispMax = this.m_config.api.config.calibHeightRangeLimitInPx[1];
                helper.infoBox("Measurements outside the range of high accuracy are enabled.");
            }

            // dummy try of first and last disp
            int ret = 0;
            float maxDispCorPlaneMm = 0.0f;
            float minDispCorPlaneMm = 0.0f;
            float maxDispMm = 0.0f;
            float minDispMm = 0.0f;
            // in case of old config files
            if ((this.m_dispMax == int.MaxValue) || (this.m_dispMin == int.MinValue + 1))
            {                       // try with 0.1mm
                float testForMm = 0.1f;
                int dispForTestMm = 0;
                ret = this.m_config.api.mmToDisp(&dispForTestMm, testForMm, true);
                this.m_dispMax = dispForTestMm;

                if (ret == 0)            // success
                {
                    this.m_dispMin = -(this.m_config.api.config.imgWidth - 1);
                    this.m_dispMax = Math.Min(this.m_dispMax, this.m_config.api.config.imgWidth - 1);
                }
                else
                {
                    this.m_dispMin = this.m_config.api.config.dStart;
                    this.m_dispMax = this.m_config.api.config.dEnd;
                    relativeDistRangeRadioButton.Enabled = false;
                }

            }
            // Same layout as in updateDistance: start up to max - 1 and end down to min + 1.
            this.dispStartUD.Minimum = this.m_dispMin;
            this.dispEndUD.Maximum = this.m_dispMax;

            // dispStart has to be smaller than dispEnd
            this.dispStartUD.Maximum = this.dispEndUD.Maximum - 1;
            this.dispEndUD.Minimum = this.dispStartUD.Minimum + 1;

            ret |= this.m_config.api.dispToMm(&minDispMm, (float)(int)this.dispStartUD.Minimum, false);
            ret |= this.m_config.api.dispToMm(&maxDispMm, (float)(int)this.dispStartUD.Maximum, false);
            ret |= this.m_config.api.dispToMm(&minDispCorPlaneMm, (float)(int)this.dispEndUD.Minimum, false);
            ret |= this.m_config.api.dispToMm(&maxDispCorPlaneMm, (float)(int)this.dispEndUD.Maximum, false);
            // If all four conversions succeed, the mm field bounds follow the new disparity
            // bounds. Otherwise only the mm radio is disabled.
            if (ret == 0)
            {
                this.relativeDistStartUD.Minimum = (decimal)minDispMm;
                this.relativeDistStartUD.Maximum = (decimal)maxDispMm;
                this.relativeDistEndUD.Minimum = (decimal)minDispCorPlaneMm;
                this.relativeDistEndUD.Maximum = (decimal)maxDispCorPlaneMm;
                relativeDistRangeRadioButton.Enabled = true;
            }
            else
            {
                relativeDistRangeRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Swallows typed characters so the combo boxes can only be changed by choosing an item.
        /// Arrow keys raise no KeyPress and still work.
        /// </summary>
        private void forbidComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// First re-applies the matching-method rules. Turning the height map off asks for
        /// confirmation and, on "Yes", clears and locks the outputs that depend on it.
        /// </summary>
        private void checkBoxDoCalcHeightMap_CheckedChanged(object sender, EventArgs e)
        {
            enableElementsBasedOnMethodSelected();

            if (this.checkBoxDoCalcHeightMap.Checked == false)
            {
                string txt, caption;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                // Displays the MessageBox.
                txt = "If the height map is disabled, then the point cloud and confidence map will also be disabled. \n" + 
                    "Do you still want to disable the height map?\n" +
                    "Click 'Yes' to disable the height map, point cloud and confidence map nevertheless. Click 'No' to keep height map enabled.\n";
                caption = "Recommend to keep height map enabled. ";

                result = MessageBox.Show(txt, caption, buttons, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    // "Yes" clears the point cloud and confidence map and locks them, and clears
                    // the central view.
                    this.checkBoxDoCalcHeightMap.Checked = false;
                    this.checkBoxDo3DCalc.Checked = false;
                    this.checkBoxDo3DCalc.AutoCheck = false;
                    this.checkBoxDoCalcConfMap.Checked = false;
                    this.checkBoxDoCalcConfMap.AutoCheck = false;
                    this.checkBoxEnableCombinedView.Checked = false;
                    this.checkBoxEnableCombinedView.Checked = false;
                }
                else
                {
                    // "No" re-checks the box. That re-enters this handler with Checked true, and
                    // the else branch re-enables the dependent boxes.
                    this.checkBoxDoCalcHeightMap.Checked = true;
                }
            }
            else
            {
                this.checkBoxDo3DCalc.AutoCheck = true;
                this.checkBoxDoCalcConfMap.AutoCheck = true;
                this.checkBoxEnableCombinedView.AutoCheck = true;
            }
        }

        /// <summary>
        /// The point cloud needs rectified image A, so disabling A asks first and then clears and
        /// locks the point cloud.
        /// </summary>
        private void checkBoxDoCalcRectImgA_CheckedChanged(object sender, EventArgs e)
        {
            // rect img A is the default raw image used for disp map calculation.
            if (this.checkBoxDoCalcRectImgA.Checked == false)
            {
                string txt, caption;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;

                // Displays the MessageBox.
                txt = "If the rectified image(A) is disabled, then 3d point cloud will not be rendered. \n" + 
                    "Do you still want to disable the rectified image(A)?\n" + 
                    "Click 'Yes' to disable the rectified image(A), Click 'No' to keep rectified image(A) enabled.\n";
                caption = "Recommend to keep rectified image(A) enabled.";

                result = MessageBox.Show(txt, caption, buttons, MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    this.checkBoxDoCalcRectImgA.Checked = false;
                    this.checkBoxDo3DCalc.Checked = false;
                    this.checkBoxDo3DCalc.AutoCheck = false;
                }
                else
                {
                    // Re-checking re-enters this handler, and the else branch makes the point
                    // cloud selectable again.
                    this.checkBoxDoCalcRectImgA.Checked = true;
                }
            }
            else
            {
                this.checkBoxDo3DCalc.AutoCheck = true;
            }
        }

        /// <summary>
        /// The combo and the slider mirror each other. The second assignment sets an equal value,
        /// which raises no further event, so the sync stops after one round.
        /// </summary>
        private void comboBox_roiSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            trackBar1.Value = this.comboBox_roiSize.SelectedIndex;
        }

        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            // Slider position n selects combo entry n, which is the area of side 2n+1.
            this.comboBox_roiSize.SelectedIndex = trackBar1.Value;
        }

        /// <summary>
        /// Manual mode unlocks the blue/red range controls. This is the same rule the constructor
        /// applies on opening.
        /// </summary>
        private void checkBoxUseAbsoluteDStartDEnd_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownZMinToZeroMm.Enabled = this.numericUpDownZMaxToZeroMm.Enabled = this.trackBarRangeEnd.Enabled = this.trackBarRangeStart.Enabled = this.checkBoxUseAbsoluteDStartDEnd.Checked;
        }

        /// <summary>
        /// The decimal is formatted and parsed with the same current culture, so a comma decimal
        /// separator round-trips. Example: "1,234" parses back to 1.234.
        /// </summary>
        public float getCurrentStartDistSliderVal()
        {
            string valString = this.numericUpDownZMinToZeroMm.Value.ToString();
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            return float.Parse(valString, NumberStyles.Any, ci);
        }

        public float getCurrentEndDistSliderVal()
        {
            string valString = this.numericUpDownZMaxToZeroMm.Value.ToString();
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            return float.Parse(valString, NumberStyles.Any, ci);
        }

        public bool getCurrentCheckStatus()
        {
            return this.checkBoxUseAbsoluteDStartDEnd.Checked;
        }

        /// <summary>
        /// modusChanged is raised on every click so a listener can switch the map between relative
        /// and absolute coloring.
        /// </summary>
        private void checkBoxUseAbsoluteDStartDEnd_Click(object sender, EventArgs e)
        {
            modusChanged(this, e);
        }

        private void radioButton_sgmMode_CheckedChanged(object sender, EventArgs e)
        {
            enableElementsBasedOnMethodSelected();
        }

        private void radioButton_blockMatching_CheckedChanged(object sender, EventArgs e)
        {
            enableElementsBasedOnMethodSelected();
        }

        /// <summary>
        /// Written straight into the live API config, before Apply. Cancel undoes it by restoring
        /// m_oldCfg.
        /// </summary>
        private void checkBox_sgmHeightRangeMode_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_sgmHeightRangeMode.Checked == true)
            {
                m_config.api.config.heightRangeMode = HeightRangeModeForWrapper.FIXED_RANGE;
            }
            else
            {
                m_config.api.config.heightRangeMode = HeightRangeModeForWrapper.DYNAMIC_RANGE;
            }
        }

        /// <summary>
        /// Keeps P1 at or below P2 and writes P1 into the live config. The check is skipped while
        /// P2 has no selection yet, as during the first fill in initGuiFromApiConfigValues.
        /// </summary>
        private void comboBox_sgmP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_sgmP1.SelectedIndex > comboBox_sgmP2.SelectedIndex && comboBox_sgmP2.SelectedIndex != -1)
            {
                // Example: with P2 = 5, choosing P1 = 9 sets P1 to 4. The re-entered call sees 4 ≤
                // 5 and stops, and a P2 of 0 clamps P1 to 0.
                comboBox_sgmP1.SelectedIndex = comboBox_sgmP2.SelectedIndex - 1;
                if(comboBox_sgmP1.SelectedIndex < 0)
                {
                    comboBox_sgmP1.SelectedIndex = 0;
                }
            }
            m_config.api.config.smoothnessPenalty1 = (byte)comboBox_sgmP1.SelectedIndex;
        }

        /// <summary>
        /// Keeps P2 strictly above P1 and writes P2 into the live config. The check is skipped
        /// while P1 has no selection.
        /// </summary>
        private void comboBox_sgmP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_sgmP2.SelectedIndex <= comboBox_sgmP1.SelectedIndex && comboBox_sgmP1.SelectedIndex != -1)
            {
                // Example: with P1 = 4, choosing P2 = 3 or 4 sets P2 to 5. The re-entered call
                // sees 5 > 4 and stops.
                comboBox_sgmP2.SelectedIndex = comboBox_sgmP1.SelectedIndex + 1;
            }
            m_config.api.config.smoothnessPenalty2 = (byte)comboBox_sgmP2.SelectedIndex;
        }

        /// <summary>
        /// Debounces pseudo-color updates. Each call cancels the pending delay and starts a new 400
        /// ms one, so a burst of slider moves notifies listeners once, after the last move.
        /// </summary>
        private void updatePCMDelayed(EventArgs e)
        {
            // Cancelling the old token drops the earlier delayed notification. Only the newest one
            // can reach the continuation.
            if (this.pcmUpdateCancel != null)
                this.pcmUpdateCancel.Cancel();
            this.pcmUpdateCancel = new System.Threading.CancellationTokenSource();

            System.Threading.Tasks.TaskScheduler context = System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext();
            try
            {
                // The delay runs on the thread pool. The continuation runs on the captured UI
                // context and does not run once its token is cancelled. Both range ends raise
                // onDefinedStartChanged here.
                System.Threading.Tasks.Task.Run(async () => { await System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(this.m_updateMinInterval), this.pcmUpdateCancel.Token); })
                .ContinueWith(_ => onDefinedStartChanged?.Invoke(this, e), this.pcmUpdateCancel.Token, System.Threading.Tasks.TaskContinuationOptions.None, context);
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                // canceled
            }
        }

        /// <summary>
        /// Keeps blue below red and mirrors the value onto the slider in thousandths, then
        /// schedules the delayed update.
        /// </summary>
        private void numericUpDownZMinToZeroMm_ValueChanged(object sender, EventArgs e) 
        {
            if (numericUpDownZMinToZeroMm.Value >= numericUpDownZMaxToZeroMm.Value)
            {
                // Example: with red at 1.200, typing 1.500 for blue sets blue to 1.190. The result
                // is clamped to the field's own bounds.
                numericUpDownZMinToZeroMm.Value = Math.Min(numericUpDownZMinToZeroMm.Maximum, Math.Max(numericUpDownZMaxToZeroMm.Value - 0.01M, numericUpDownZMinToZeroMm.Minimum));
            }

            // The slider handler then sets the field to the same value, so the mirroring stops
            // after one round.
            this.trackBarRangeStart.Value = Math.Min(this.trackBarRangeStart.Maximum, Math.Max(trackBarRangeStart.Minimum, (int)(numericUpDownZMinToZeroMm.Value * 1000)));

            updatePCMDelayed(e);
        }

        private void numericUpDownZMaxToZeroMm_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownZMaxToZeroMm.Value <= numericUpDownZMinToZeroMm.Value)
            {
                numericUpDownZMaxToZeroMm.Value = Math.Min(numericUpDownZMaxToZeroMm.Maximum, Math.Max(numericUpDownZMinToZeroMm.Value + 0.01M, numericUpDownZMaxToZeroMm.Minimum));
            }

            this.trackBarRangeEnd.Value = Math.Min(this.trackBarRangeEnd.Maximum, Math.Max(trackBarRangeEnd.Minimum, (int)(numericUpDownZMaxToZeroMm.Value * 1000)));

            updatePCMDelayed(e);
        }

        /// <summary>
        /// Keeps the start slider at least 10 units (0.01 mm) below the end slider. It then mirrors
        /// the value to the mm field and schedules the delayed update.
        /// </summary>
        private void trackBarRangeStart_ValueChanged(object sender, EventArgs e)
        {
            if (trackBarRangeStart.Value >= this.trackBarRangeEnd.Value)
            {
                // Example: end at 2000 and start dragged to 2050 gives start 1990, which is 1.990
                // mm in the field.
                trackBarRangeStart.Value = Math.Min(trackBarRangeStart.Maximum, Math.Max(trackBarRangeStart.Minimum, trackBarRangeEnd.Value - 10));
            }

            this.numericUpDownZMinToZeroMm.Value = Math.Min(this.numericUpDownZMinToZeroMm.Maximum, Math.Max(this.numericUpDownZMinToZeroMm.Minimum, (decimal)(trackBarRangeStart.Value / 1000f)));

            updatePCMDelayed(e);
        }

        /// <summary>
        /// Mirror of trackBarRangeStart_ValueChanged: keeps the end at least 10 units above the
        /// start and updates the red mm field.
        /// </summary>
        private void trackBarRangeEnd_ValueChanged(object sender, EventArgs e)
        {
            if (trackBarRangeEnd.Value <= trackBarRangeStart.Value)
            {
                trackBarRangeEnd.Value = Math.Min(trackBarRangeEnd.Maximum, Math.Max(trackBarRangeEnd.Minimum, trackBarRangeStart.Value + 10));
            }

            this.numericUpDownZMaxToZeroMm.Value = Math.Min(this.numericUpDownZMaxToZeroMm.Maximum, Math.Max(this.numericUpDownZMaxToZeroMm.Minimum, (decimal)(trackBarRangeEnd.Value / 1000f)));

            updatePCMDelayed(e);
        }

        /// <summary>
        /// Wired to the legacy block-matching radio. It re-applies the method rules like the other
        /// two matching radios do.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            enableElementsBasedOnMethodSelected();
        }
    }
}

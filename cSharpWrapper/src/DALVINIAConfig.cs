using System.Linq;

namespace cSharpWrapper
{
    /// <summary>
    /// Plain settings holder for one stereo camera. The two native pointers are copied by reference
    /// only; this class never frees them.
    /// </summary>
    public class DALVINIAConfig
    {
        public int serialnumber { get; set; }        //!< SerialNumber of the entire stereo camera, not a single camera
        public float calibrationVersion { get; set; }  //!< from factory calibration file, to ensure current image is compatible to this calibration
        public float resolutionX { get; set; }        //!< lateral resolution in mm
        public float resolutionY { get; set; }        //!< vertical scale in mm
        public int offsetImageA { get; set; }       //!< gray offset applied to image A
        public int offsetImageB { get; set; }       //!< gray offset applied to image B
        public int doDebug { get; set; }              //!< calibration debug flag
        public string logFile { get; set; }             //!< file path name to a log file; enables logging
        public int numCams { get; set; }
        public int imgWidth { get; set; }             //!< image width; if set to -1 automatically estimated from image pointers (default: -1)
        public int imgHeight { get; set; }            //!< image height; if set to -1 automatically estimated from image pointers  (default: -1)
        public bool invertTransportDirection { get; set; }  //!< Flag to change direction of ymimg3d.
        public bool enableHeightRangeLimit { get; set; }    //!< Flag to enable limitation of depth range. It is advice to enable this for production use! (default: true)
        public unsafe DALVINIA.config3DApi* apiConfig;
        public unsafe DALVINIA.I3DApi* api;
        public int windowType { get; set; }            //!< matching window selection (0=LINEARw7x1, 1=LINEARw9X1, 2=LINEARw5x1, 3=CROSSw7x7)
        public int intensityChannelUsed { get; set; }       // choose illumination LED (0=BLUE, 1=GREEN, 2=RED, 3=WHITE)
        public int numChannelsUsedForCalculation { get; set; }      // number of channels used in matching, either 1 (single channel) or 3 (combine r,g,b)
        public bool doCalc3DPoints { get; set; }      // global switch to en- or disable 3d point calculation
        public bool doCalcHeightImage { get; set; }       // for disabling height image calculation
        public bool doCalcRectifiedImage { get; set; }       // for disabling rectified image A calculation
        public bool doCalcRectifiedImageB { get; set; }       // for disabling rectified image B calculation
        public bool doCalcConfMap { get; set; }       // disable confidence map calcualtion
        public bool doCameraInfoBlockChecks { get; set; }    // API CALC operations won't analyse info blocks from images. All OBSOLETE!
        public bool enableCombinedView { get; set; }  // enables combined output of any camera views available (depth-range, rectified, etc.) in separate window (requires MPS library)
        public int numWindowTypes { get; set; }        // number of different matching windows, 4 in current code (returns error if wrong!)
        public string[] cudaDllNameDesc { get; set; }    // number of cuda dll description, in current code arraysize should be 7 (returns error if wrong!)
        public string calibrationFile { get; set; }     // path to current calibration file (factory or field)
        public string factoryCalibrationDate { get; set; }    // creation date of used factory calibration
        public string cameraType { get; set; }          // camera type (e.g. PA18)
        public int switchToDemoModeOnAuthError { get; set; }    // when auth procedure fails --> !!! we have to go in demo mode to layer !!!!!!
        public double mingw { get; set; }             // min guv width (expect width of "guv" maxima), used to initialize matching windows
        public double MaxGradientWeight { get; set; }            // max guv width (expect width of "guv" maxima), (235um-1500um) -> 2500pxl   --> max angle 22.36798°; see. Google for "guv theorie"
        public double minStdDevA { get; set; }   //!<  min contrast of acquired images (black remission, metal etc.); if stdDev within mask smaller, the image is suspected as black!
        public double minKkf { get; set; }       //!<  confidence value threshold cut
        public double maxConsistent { get; set; }       //!<  value for consistency check between matching left2right and right2left

        // region of interest
        public bool roiEnable { get; set; }           //!< Flag that enables image region of interest
        public int roiX { get; set; }                //!< roi rectangle upper left corner x pos (must be smaller than image width of cam A and cam B)
        public int roiY { get; set; }                //!< roi rectangle upper left corner y pos (must be smaller than image height of cam A and cam B)
        public int roiWidth { get; set; }             //!< roi rectangle width
        public int roiHeight { get; set; }            //!< roi rectangle height

        // height range limit
        public int[] heightRangeLimitInPx { get; set; }      //!< user defined height range limit
        public int[] calibHeightRangeLimitInPx { get; set; } //!< height range limit from calibration file
        public int dStart { get; set; }               //!< first column of calbration region for reduced range limit calculations
        public int dEnd { get; set; }                 //!< last column of calbration region for reduced range limit calculations
        public string calibrationInternalFilename { get; set; } //!< overrides calibration file in below dir

        public MatchingMethodForWrapper matchingMethod;
        public AggregationModeForWrapper aggregationMode;
        public HeightRangeModeForWrapper heightRangeMode;
        public byte smoothnessPenalty1;
        public byte smoothnessPenalty2;
        public ushort aggregationCostThreshold;
        public ushort sgmImgHeight;
        public ushort sgmImgPaddingSize;

        public unsafe DALVINIAConfig()
        {
            // Every numeric setting starts at -1, 0 or another neutral value, so a value still at
            // -1 after loading shows it was never filled in.
            calibrationVersion = -1f;
            serialnumber = -1;
            resolutionX = -1f;
            resolutionY = -1f;
            offsetImageA = -1;
            offsetImageB = -1;
            doDebug = 0;
            logFile = "";
            numCams = 0;
            // A width and height of -1 mean the size is taken from the image pointers instead of
            // being set here.
            imgWidth = -1;
            imgHeight = -1;
            invertTransportDirection = false;
            // Height range limiting is on by default; turning it off widens the depth search
            // range.
            enableHeightRangeLimit = true;
            windowType = -1;
            intensityChannelUsed = 0;
            numChannelsUsedForCalculation = 3;
            doCalc3DPoints = true;
            doCalcHeightImage = true;
            doCalcRectifiedImage = true;
            doCalcRectifiedImageB = false;
            doCalcConfMap = false;
            enableCombinedView = false;
            doCameraInfoBlockChecks = true;
            numWindowTypes = -1;
            // Null until filled in. Both the CUDA name list and numWindowTypes have to match the
            // counts the native side expects, otherwise it returns an error.
            cudaDllNameDesc = null;
            calibrationFile = "";
            factoryCalibrationDate = "0";
            cameraType = "";
            switchToDemoModeOnAuthError = 0;
            mingw = -1.0;
            MaxGradientWeight = 100.0;
            minStdDevA = -1.0;
            minKkf = -1.0;
            maxConsistent = -1.0;
            // Both height range arrays are null until set, so readers must check for null before
            // indexing.
            heightRangeLimitInPx = null;
            calibHeightRangeLimitInPx = null;
            dStart = 0;
            dEnd = 0;
            roiEnable = false;
            roiX = 0;
            roiY = 0;
            roiWidth = 0;
            roiHeight = 0;
            calibrationInternalFilename = "";
            // Null until a loaded API is attached; DALVINIAPerformance reads api from here when it
            // is constructed.
            api = null;
            apiConfig = null;
            // These SGM defaults must stay equal to the DEFAULT_ values in sgmDefinition.
            matchingMethod = MatchingMethodForWrapper.BLOCK_MATCHING;
            aggregationMode = AggregationModeForWrapper.EIGHTPATHS_VERT_HORIZ_DIAG;
            heightRangeMode = HeightRangeModeForWrapper.DYNAMIC_RANGE;
            // P1 = 7 and P2 = 100 stay under the limits MAX_P1 = 31 and MAX_P2 = 127.
            smoothnessPenalty1 = sgmDefinition.DEFAULT_P1;
            smoothnessPenalty2 = sgmDefinition.DEFAULT_P2;
            // 256 is equal to MAX_AGGREGATION_COST_THRESHOLD, so the default sits at the upper
            // limit.
            aggregationCostThreshold = sgmDefinition.MAX_AGGREGATION_COST_THRESHOLD;
            sgmImgHeight = sgmDefinition.DEFAULT_SGM_IMG_HEIGHT;
            sgmImgPaddingSize = sgmDefinition.DEFAULT_SGM_IMG_PADDING_SIZE;
        }

        /// <summary>
        /// Copies every setting; the arrays are copied, the two native pointers shared.
        /// </summary>
        public unsafe DALVINIAConfig(DALVINIAConfig _src)
        {
            foreach (System.Reflection.PropertyInfo p in typeof(DALVINIAConfig).GetProperties())
            {
                object v = p.GetValue(_src, null);
                p.SetValue(this, v is System.Array ? ((System.Array)v).Clone() : v, null);
            }
            foreach (System.Reflection.FieldInfo f in typeof(DALVINIAConfig).GetFields())
            {
                if (!f.FieldType.IsPointer)
                    f.SetValue(this, f.GetValue(_src));
            }
            api = _src.api;
            apiConfig = _src.apiConfig;
        }
    };
} // namespace

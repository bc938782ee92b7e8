/*
 * Builds the viewer's main window and wires its parts together. The constructor finds helper DLLs
 * through registry values, creates the configuration and the native 3D API wrapper, reads the
 * command line, and then either initializes the API or switches to offline mode. It then connects
 * the tab objects to shared zoom/scroll, pseudo-color map, info-text, ROI-compare, package and
 * configuration objects, whose listener lists pass one change (a zoom, a new color map) on to each
 * registered tab and to the form. Images or a 3D package named on the command line are loaded only
 * after all this wiring is done. Small helpers free input and output bitmaps, recompute the
 * pseudo-color map from a dialog's distance sliders, repeat a dongle dialog while license errors
 * last, and open a package passed with --p3d.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using cSharpWrapper;
using System.IO;
using System.Runtime.InteropServices;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        #region constructor
        /// <summary>
        /// The order of steps matters here. Fields get their defaults before InitializeComponent
        /// creates the controls. The API wrapper must exist before parseInputArgs runs. The tab
        /// objects are wired before any image is loaded into them. The later checks of m_offline,
        /// m_listenPort, m_movingDemo and m_loadPath see whatever parseInputArgs and the other
        /// calls set in between; left at their defaults, these values leave offline mode, the
        /// socket listener, the rotation demo and command-line loading all off.
        /// </summary>
        public unsafe mainForm()
        {
            // This path is still relative here; it is combined with the install folder only after
            // the configuration is created, just before it is marshalled to the API wrapper.
            dllFileStr = Path.Combine("dlls", "DALVINIAApi64.dll");

            m_mainWindowTitel = "Lanvovio 3D-Viewer";

            m_pkg3d = new Package3D();
            m_hdl_zoomscroll = new HandleZoomScroll();
            m_pcm = new PseudoColorMap();
            m_text = new TabpageInfoText();
            m_roiPair = new RoiComparePair();

            // care about preferences
            // get Path of the raw image file from commandline
            m_loadPath = "";
            m_loadPath2 = "";
            m_reloadTexture = true;
            m_lastCfgPath = "";
            m_absoluterZoomfaktor = 1;
            m_renderClosedSurface = true;

            m_3dModelInfo = new modelInfo(0, 0, 0, 0, 0, 0);
            m_scale3D = 1;
            // Lower and upper bounds for m_scale3D, which starts at 1 between them.
            m_minScale3D = 0.05;
            m_maxScale3D = 20.0f;
            m_reset3DViewOnRemoteUpdate = true;

            axisXColor = Color.Orange;
            axisYColor = Color.LawnGreen;
            axisZColor = Color.Black;
            maxPlaneColor = Color.Red;
            minPlaneColor = Color.Blue;

            m_oriWidth = 100;
            m_oriHeight = 100;

            // -1 means no port. The socket listener is created further down only for a port from 1
            // to 65534.
            m_listenPort = -1;

            textureId = -1;
            // 0x10000 is 65536, the limit on points in one vertex-buffer stripe.
            maxPointsInStripe = 0x10000;

            m_useNewRender = true;
            m_needRenderFirstRoi = true;
            // These -1 values cannot equal a real ROI width, height or resolution, which is used
            // together with m_needRenderFirstRoi for the first render.
            lastRoiWidth = -1;
            lastRoiHeight = -1;
            lastResolution = -1;
            lastScale3D = 1.0;

            // -1 keeps the inactivity rotation off; rotateOnInactivity is created only for a value
            // greater than 0.
            m_movingDemo = -1;

            // private members from the intialization
            m_swManagerDllExists = true;
            m_sysInfoDllExists = true;
            errText = "";

            // make tab objects to a generic list
            m_tabObjects = new List<TabObject>();

            // PCM specific stuff
            m_pcmVisualPara = new PcmVisualPara();
            // The PCM scale context menu is created empty here; its single item is added after the
            // tab objects exist.
            m_contextMenuPcmScala = new ContextMenuStrip();

            // This creates the designer controls, including glControl1 and the tab objects; every
            // line below that touches a control depends on it running first.
            InitializeComponent();

            initSpaceNavigator();

            // load custom dlls from software manager
            string softwareManagerDllPath = "";
            // Without the registry value the software manager is looked for in the viewer's own
            // root folder; an empty value means it is not installed, and its DLL is then treated as absent.
            helper.getRegKeyVal(ref softwareManagerDllPath, "HKLM", @"SOFTWARE\Lanvovio\SoftwareManager", "InstallPath", helper.getInstallFolderPath());
            if (softwareManagerDllPath != "")
            {
                // The software manager's native DLLs sit in the dlls subfolder of its install
                // path.
                softwareManagerDllPath = Path.Combine(softwareManagerDllPath, "dlls");
                // SetDllDirectory adds the software manager's dlls folder to the native DLL search
                // path, so it must run before any of those DLLs are loaded. Mono has no kernel32;
                // there the dllmap in CalmeVan.exe.config finds the DLL.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    helper.SetDllDirectory(softwareManagerDllPath);

                string cscPath = Path.Combine(softwareManagerDllPath, "CSSoftwareManagerDll.dll");
                // Only the file's presence is checked; the flag records it and nothing is loaded
                // here.
                if (!File.Exists(cscPath))
                {
                    m_swManagerDllExists = false;
                }
                else
                {
                    m_swManagerDllExists = true;
                }
            }
            else
            {
                m_swManagerDllExists = false;
            }

            // check for the csharp system information dll.
            string sysInfoDllPath = "";
            // Without the registry value it is looked for in the root's dlls folder; an empty value
            // here also marks the system information DLL as absent.
            helper.getRegKeyVal(ref sysInfoDllPath, "HKLM", @"SOFTWARE\Lanvovio\3D", "Dllpath", Path.Combine(helper.getInstallFolderPath(), "dlls"));
            if (sysInfoDllPath != "")
            {
                // As for the software manager, only the existence of SystemInfo.dll in that folder
                // sets m_sysInfoDllExists.
                string sysInfoDllFile = Path.Combine(sysInfoDllPath, "SystemInfo.dll");
                if (!File.Exists(sysInfoDllFile))
                {
                    m_sysInfoDllExists = false;
                }
                else
                {
                    m_sysInfoDllExists = true;
                }
            }
            else
            {
                m_sysInfoDllExists = false;
            }

            // create config with local settings
            m_configuration = new config3DViewer();
            // write init values (default or written values during last program start) to registry 
            m_configuration.m_localSettings.writeLocalSettingsToRegistry();

            // ret is reused for the license query and for the API initialization codes below.
            int ret = 0;
            fakeColorPictureBox.Visible = false;

            string ccsHome = helper.getInstallFolderPath();

            // update dllpath:
            dllFileStr = Path.Combine(ccsHome, dllFileStr);

            // add user home variables to configs:
            string ccsPublic = helper.getPublicFolderPath();

            // Both the default config and the default calibration file must exist; if either one
            // is missing, config.ini from the install folder's "viewer settings" folder is used.
            if (File.Exists(m_configuration.m_generalSettings.m_defaultConfigFile) && File.Exists(m_configuration.m_generalSettings.m_defaultCalibFile))
            {
                m_configuration.m_curConfigFileStr = m_configuration.m_generalSettings.m_defaultConfigFile;
            }
            else
            {
                //otherwise use config.ini from the install path
                m_configuration.m_curConfigFileStr = Path.Combine(ccsHome, "viewer settings", "config.ini");
            }

            string cfgPathAtProgrammStart;
            // The wrapper constructor takes sbyte* pointers, so both paths are copied into
            // unmanaged ANSI strings first.
            sbyte* dllPathPtr = (sbyte*)Marshal.StringToHGlobalAnsi(dllFileStr);
            sbyte* configPathPtr = (sbyte*)Marshal.StringToHGlobalAnsi(m_configuration.m_curConfigFileStr);

            m_configuration.api = null; //workaround for issue with api recreating when conneting to remote imager
            m_configuration.api = new cSharpWrapperApi(dllPathPtr,configPathPtr);

            // This is a snapshot taken before parseInputArgs; comparing it later shows whether the
            // command line chose a different config file.
            cfgPathAtProgrammStart = m_configuration.m_curConfigFileStr;

            // Both the wrapper and its config object must exist. Otherwise an error box is shown
            // and the process exits with code 0, so nothing below runs.
            if (m_configuration.api != null && m_configuration.api.config != null)
            {
                parseInputArgs(Environment.GetCommandLineArgs());
            }
            else
            {
                helper.errorOccuredBox("Loading of 3D-API failed! Please check the debug log files for more information.\nThe application is going to quit now.\nTry reinstalling the application or contact Lanvovio support.");
                Environment.Exit(0);
                return;
            }

            DALVINIALicenseInfo licInfo = new DALVINIALicenseInfo();
            // A nonzero return skips the expiry notice without any message.
            ret = m_configuration.api.getLicenseInformation(licInfo);
            if (ret == 0)
            {
                string expDate = licInfo.validUntil;
                int daysUntilExpired = 0;

                // expireSoon reports the remaining days through daysUntilExpired, and a negative
                // count means the license has already expired. For example, -5 is shown as
                // "expired for 5 days" through Math.Abs.
                if (helper.expireSoon(expDate, ref daysUntilExpired))
                {
                    if (daysUntilExpired >= 0)
                    {
                        helper.infoBox("The License is valid until " + expDate + "\nIt will expire in " + daysUntilExpired + " days.");
                    }
                    else
                    {
                        helper.infoBox("The License is valid until " + expDate + "\nIt has already expired for " + System.Math.Abs(daysUntilExpired) + " days.");
                    }
                }
            }

            //offline option in cmdline arguments?
            if (m_offline == true)
            {
                m_mainWindowTitel = "Lanvovio 3D-Viewer (Offline-Mode)";
                // In offline mode m_apiInitialized stays false. This skips the camera-specific
                // menus below, and m_offline disables the API-dependent menu items.
                m_apiInitialized = false;
                Text = m_mainWindowTitel;

                m_configuration.api.loadConfig(m_configuration.m_curConfigFileStr);
                m_configuration.api.getConfig();
                // The arguments are parsed again after loadConfig and getConfig, so they are
                // applied against the freshly loaded configuration.
                parseInputArgs(Environment.GetCommandLineArgs());
            }
            else
            {
                // apply path parameter string only if not offline mode because it is not always available in offline mod
                // and might cause files not found errors (e.g. rectification lut too long)
                // use viewerConfigAtProgrammStart here so that we prefer to read everything from imager.
                if (m_configuration.m_curConfigFileStr != cfgPathAtProgrammStart)
                {
                    // This branch runs only when the command line changed m_curConfigFileStr away
                    // from the startup snapshot; it then loads that file and parses the arguments
                    // again, as in offline mode.
                    m_configuration.api.loadConfig(m_configuration.m_curConfigFileStr);
                    m_configuration.api.getConfig();
                    parseInputArgs(Environment.GetCommandLineArgs());
                }
                else //use imager config:
                {
                    m_configuration.api.setConfig();
                }


                // initialize loads the config from the API wrapper config and then makes the initialization
                // so in the API wrapper must be a valid config
                ret = m_configuration.api.initialize();
                // A negative code is an error. Codes -100 to -103 go to the dongle dialog loop,
                // and any other negative code switches the viewer to offline mode after showing
                // the error text.
                if (ret < 0)//! if error occured
                {
                    // dongle and license errors are handled by the dongle dialog
                    if (ret != -102 && ret != -101 && ret != -103 && ret != -100)
                    {
                        // display the error message
                        m_configuration.api.errorToString(ref errText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errTextLength, ret, m_configuration.m_generalSettings.m_errTextLang);
                        // errorToString fills errText and errTextLength for the code in ret, using
                        // the configured maximum length and language.
                        errorOccured("Can't initialize! ERR:" + ret + ". " + errText);
                        helper.infoBox("CS-3D-Viewer is now in Offline-Mode!");

                        m_offline = true;
                        m_apiInitialized = false;
                        m_mainWindowTitel = "Lanvovio 3D-Viewer (Offline-Mode)";
                        Text = m_mainWindowTitel;
                    }
                    else
                    {
                        // The dialog may set m_offline and m_apiInitialized, or end the process.
                        // When it returns, ret holds the last code it saw.
                        showDongleErrInfo(ref ret);
                    } //end if dongle error
                }//end if normal error
                else
                { // no error
                    // Success keeps the online title and marks the API as usable for the menu
                    // setup below.
                    Text = m_mainWindowTitel;
                    m_apiInitialized = true;
                }
            }//not offline

            // The mouse wheel handler is attached in code rather than by InitializeComponent.
            this.glControl1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.glControl1_MouseWheel);

            // The first test is covered by the second. Only a positive m_movingDemo creates the
            // rotator with doRotate as its callback, and the global mouse hook feeds every mouse
            // action into updateMouseLastMoved.
            if (m_movingDemo != -1 && m_movingDemo > 0)
            {
                m_rotator = new rotateOnInactivity(m_movingDemo, doRotate);
                globalMouseHook.Start();
                globalMouseHook.MouseAction += new EventHandler(m_rotator.updateMouseLastMoved);
            }

            // remote updates via API
            if (m_listenPort != -1 && m_listenPort > 0 && m_listenPort < 65535)
            {
                m_asl = new asyncSocketListener("127.0.0.1", m_listenPort, updateImagesFromRemote);
            }


            // disable API dependent stuff:
            if (m_offline == true)
            {
                // These items all need the API. m_offline can be true here from the command line,
                // a failed initialize or the dongle dialog's Offline button.
                openSourceFileToolStripMenuItem.Enabled = false;
                loadToolStripMenuItem.Enabled = false;
                do3DCalcToolStripMenuItem.Enabled = false;
                verCalibToolStripMenuItem.Enabled = false;
                runPerformanceTestMenuItem.Enabled = false;
                setMaskMenuVisible(false);
            }

            // if in developer mode: enable the save finalArray menu item
            if (m_configuration.enableDevloperMode == true)
            {
                // The ROI save item is shown only in developer mode.
                saveCalculatedROIToDiskToolStripMenuItem.Visible = true;
            }

            if (m_apiInitialized)
            {
                // One camera and two cameras get different menu setups; any other numCams value
                // enables neither.
                if (m_configuration.api.config.numCams == 1)
                {
                    enableMenuFor1Cam();
                }
                else if (m_configuration.api.config.numCams == 2)
                {
                    enableMenuFor2Cams();
                }
            }

            applyMatchingMethodConditions();

            //get current unix time for autoupdate
            DateTime time = DateTime.UtcNow;
            // This counts seconds since the Unix epoch, cut to int for comparison with the stored
            // time stamp of the last update check.
            TimeSpan diff = time.Subtract(new DateTime(1970, 1, 1));
            int currentTime = (int)diff.TotalSeconds;

            // An update check runs at most once per 86400 seconds. For example, a stored stamp of
            // 100000 and a current time of 190000 give 90000, which is more than 86400, so
            // checkUpdate runs.
            if (m_configuration.m_localSettings.m_checkAutoUpdate == true && (currentTime - m_configuration.m_localSettings.m_timeStampOfLastUpdateCheck) > 60 * 60 * 24)
            {
                checkUpdate(false);
            }

            // initial, write pcm extreme values to registry:
            m_pcmVisualPara.writeValuesToReg();

            //initialize all tabobjects
            tabObject_RectImgB.m_imgType = TabObject.imgType.IMG_TYPE_RECTIMGB;
            // Each tab object learns its image type here; HandleCustomEvent later filters tabs by
            // this value.
            tabObject_ConfMap.m_imgType = TabObject.imgType.IMG_TYPE_CONFMAP;
            tabObject_RectImgA.m_imgType = TabObject.imgType.IMG_TYPE_RECTIMGA;
            tabObject_HeightMap.m_imgType = TabObject.imgType.IMG_TYPE_HEIGHTMAP;
            tabObject_RawImgA.m_imgType = TabObject.imgType.IMG_TYPE_RAWIMGA;
            tabObject_RawImgB.m_imgType = TabObject.imgType.IMG_TYPE_RAWIMGB;
            tabObject_MaskImg.m_imgType = TabObject.imgType.IMG_TYPE_MASKIMG;

            //register listeners:
            m_tabObjects.Add(tabObject_RectImgA);
            // m_tabObjects holds six tabs; the mask tab is not added, so loops over this list
            // never reach it.
            m_tabObjects.Add(tabObject_RectImgB);
            m_tabObjects.Add(tabObject_ConfMap);
            m_tabObjects.Add(tabObject_HeightMap);
            m_tabObjects.Add(tabObject_RawImgA);
            m_tabObjects.Add(tabObject_RawImgB);

            // Zoom and scroll changes reach the two rectified tabs, the confidence map, the height
            // map and this form; the raw and mask tabs are not registered.
            m_hdl_zoomscroll.addListener(tabObject_RectImgA);
            m_hdl_zoomscroll.addListener(tabObject_RectImgB);
            m_hdl_zoomscroll.addListener(tabObject_ConfMap);
            m_hdl_zoomscroll.addListener(tabObject_HeightMap);
            m_hdl_zoomscroll.addListener(this);
            // The same four tabs also receive the handler, so they can report their own zoom and
            // scroll changes back through it.
            tabObject_RectImgA.m_scrollzoom = tabObject_RectImgB.m_scrollzoom = tabObject_HeightMap.m_scrollzoom = tabObject_ConfMap.m_scrollzoom = m_hdl_zoomscroll;

            //register roi compare listeners:
            m_roiPair.addListener(tabObject_HeightMap);
            // ROI comparison covers the height map, rectified A, the confidence map and this form;
            // rectified B is not a listener.
            m_roiPair.addListener(tabObject_RectImgA);
            m_roiPair.addListener(tabObject_ConfMap);
            m_roiPair.addListener(this);      // this is the main form

            // The three ROI-compare tabs receive m_roiPair so they can drive the comparison
            // themselves.
            tabObject_HeightMap.m_roiComparePair = tabObject_RectImgA.m_roiComparePair = tabObject_ConfMap.m_roiComparePair = m_roiPair;


            // Pseudo-color map changes reach rectified A, the confidence map, the height map and
            // this form, and the form uses them to invalidate the 3D view.
            m_pcm.addListener(tabObject_RectImgA);
            m_pcm.addListener(tabObject_ConfMap);
            m_pcm.addListener(tabObject_HeightMap);
            m_pcm.addListener(this); // invalidate the 3d view

            // Rectified B receives the map object even though it is not registered as a listener
            // above.
            tabObject_RectImgA.m_pcMapObj = tabObject_RectImgB.m_pcMapObj = tabObject_HeightMap.m_pcMapObj = tabObject_ConfMap.m_pcMapObj = m_pcm;

            //set "text get info" functions of tabpages:
            m_text.addListener(tabObject_RectImgA);
            // The four image tabs and this form generate info text; all seven tab objects,
            // including raw A/B and the mask, get m_text on the next line.
            m_text.addListener(tabObject_RectImgB);
            m_text.addListener(tabObject_ConfMap);
            m_text.addListener(tabObject_HeightMap);
            m_text.addListener(this);
            tabObject_RectImgA.m_tabpageInfotext = tabObject_RectImgB.m_tabpageInfotext = tabObject_HeightMap.m_tabpageInfotext = tabObject_ConfMap.m_tabpageInfotext =
                                            tabObject_RawImgA.m_tabpageInfotext = tabObject_RawImgB.m_tabpageInfotext = tabObject_MaskImg.m_tabpageInfotext = m_text;

            // All seven tab objects receive m_pkg3d and m_configuration.
            tabObject_HeightMap.m_pkg3d = tabObject_RectImgA.m_pkg3d = tabObject_RectImgB.m_pkg3d = tabObject_ConfMap.m_pkg3d =
                                            tabObject_RawImgA.m_pkg3d = tabObject_RawImgB.m_pkg3d = tabObject_MaskImg.m_pkg3d = m_pkg3d;

            tabObject_HeightMap.m_configuration = tabObject_RectImgA.m_configuration = tabObject_RectImgB.m_configuration = tabObject_ConfMap.m_configuration =
                                            tabObject_RawImgA.m_configuration = tabObject_RawImgB.m_configuration = tabObject_MaskImg.m_configuration = m_configuration;

            // register double click event of PCM (for all PCM pictureboxes)
            tabObject_HeightMap.m_pcmScalaDoubleClicked += new EventHandler(adjustPseudocolorToolStripMenuItem_Click);
            // A double click on the PCM scale of any of the three tabs runs the same handler as
            // the "adjust pseudo-color" menu item.
            tabObject_RectImgA.m_pcmScalaDoubleClicked += new EventHandler(adjustPseudocolorToolStripMenuItem_Click);
            tabObject_ConfMap.m_pcmScalaDoubleClicked += new EventHandler(adjustPseudocolorToolStripMenuItem_Click);

            // add context menu to the PCM
            m_contextMenuPcmScala.Items.Add("Adjust pseudo-color map ").Click += new EventHandler(adjustPseudocolorToolStripMenuItem_Click);
            // register right click event of PCM (for all PCM pictureboxes)
            tabObject_HeightMap.m_pcmScalaRightClicked += new EventHandler(showContextMenu);
            // A right click on the same three scales opens m_contextMenuPcmScala, whose single
            // item runs that same adjust handler.
            tabObject_RectImgA.m_pcmScalaRightClicked += new EventHandler(showContextMenu);
            tabObject_ConfMap.m_pcmScalaRightClicked += new EventHandler(showContextMenu);

            //load raw image from disk (from command line).
            // only 1 image is found in the command line
            if (m_loadPath != "")
            {
                // 2nd image is found in the command line
                if (m_loadPath2 != "")
                {
                    // When two raw image paths are given, they are loaded as a pair; a single path
                    // is loaded as a compact raw image.
                    loadDualRawImageFromDisk(m_loadPath, m_loadPath2);
                }
                // only 1 image is found in the command line
                else
                {
                    loadCompactRawImageFromDisk(m_loadPath);
                }
            }

            // load (and maybe calc) images
            if (m_doLoadAndCalc == true && m_offline == false)
            {
                // Images are fetched only if the command line asked for it and the API is still
                // online after initialization and the dongle dialog.
                getImgsFromApi();
            }

            // load a P3d file by double click or passing a path as input. In this case, these files can be interpreted as a CS package.
            parseP3dFileAsInput(Environment.GetCommandLineArgs());
        }
        #endregion

        #region variable declaration
        #region private variables
        private bool glIsLoaded;

        // space navigator
        private TDx.TDxInput.Sensor sensor;
        /// <summary>
        /// These TDxInput objects are fields of the form; rightSensorKeyPressed keeps a key state.
        /// </summary>
        private TDx.TDxInput.Keyboard keyboard;
        private TDx.TDxInput.Device device;
        private bool rightSensorKeyPressed;

        private bool m_inputIsGray;
        private bool m_doLoadAndCalc;
        private bool m_apiInitialized;
        private textRenderer m_textRenderer;
        private bool m_validImageLoaded;
        private bool m_MaskLoaded;

        private config3DViewer m_configuration;
        private config3DViewer m_lastViewerCfg;
        private DALVINIAConfig m_lastApiConfig;

        // mouse handling
        private double m_weltMaus_x_Start;
        private double m_weltMaus_y_Start;
        private double m_weltMaus_z_Start;
        private double m_mouseLastX;
        private double m_mouseLastY;
        private int m_startMouseGlX;
        private int m_startMouseGlY;

        private bool m_disparityMapErrorsRed;
        private Rectangle m_renderRoi;
        private double xCenter;
        private double yCenter;
        private double m_currentCenter3DModelX;
        private double m_currentCenter3DModelY;
        private double m_diameter3DModel;
        private bool m_reset3DViewAfterRendering;

        /// <summary>
        /// m_asl stays null unless a port from 1 to 65534 was set.
        /// </summary>
        private asyncSocketListener m_asl;
        /// <summary>
        /// m_rotator stays null unless m_movingDemo is positive.
        /// </summary>
        private rotateOnInactivity m_rotator;
        private bool m_offline;

        // vertex buffer rendering
        private int usedMeshPointsInX;
        private int usedMeshPointsInY;
        private int rowsProStripe;
        private int quadsProStripe;
        private int countStripeSub;
        private Vector3f[][] vertexDataSub;
        private Vector2f[][] textureDataSub;
        private uint[][] indexVboDataSubForQuads;
        private uint[][] indexVboDataSubForPoints;
        private int[] vertexBufferIDSub;
        private int[] textureBufferIDSub;
        private int[] indexBufferIDSubForQuads;
        private int[] indexBufferIDSubForPoints;
        private int bufferSize;
        private int lastRoiX;
        private int lastRoiY;

        /// <summary>
        /// This path is relative at first and made absolute with the install folder in the
        /// constructor.
        /// </summary>
        private string dllFileStr;
        private string m_mainWindowTitel;
        private Package3D m_pkg3d;
        private HandleZoomScroll m_hdl_zoomscroll;
        private PseudoColorMap m_pcm;
        private TabpageInfoText m_text;
        private RoiComparePair m_roiPair;

        /// <summary>
        /// An empty string means no command-line raw image. A non-empty m_loadPath2 is used only
        /// together with m_loadPath.
        /// </summary>
        private string m_loadPath;
        private string m_loadPath2;
        private bool m_reloadTexture;
        private string m_lastCfgPath;

        private double m_absoluterZoomfaktor;
        private bool m_renderClosedSurface;

        private modelInfo m_3dModelInfo;
        private double m_scale3D;
        private double m_minScale3D;
        private double m_maxScale3D;
        private bool m_reset3DViewOnRemoteUpdate;

        //lines
        private Color axisXColor;
        private Color axisYColor;
        private Color axisZColor;
        private Color maxPlaneColor;
        private Color minPlaneColor;

        //fixpipeline point cloud
        private int m_oriWidth;
        private int m_oriHeight;

        //api remote update
        private int m_listenPort;

        private int textureId;
        private int maxPointsInStripe;

        private bool m_useNewRender;
        private bool m_needRenderFirstRoi;
        private int lastRoiWidth;
        private int lastRoiHeight;
        private int lastResolution;
        private double lastScale3D;



        //scene demo and motion control
        private int m_movingDemo;

        // initalization of second form, before only via static dll import class
        private bool m_swManagerDllExists;
        /// <summary>
        /// Both flags are set in the constructor from file existence alone.
        /// </summary>
        private bool m_sysInfoDllExists;
        /// <summary>
        /// errText is filled by errorToString and shared by the constructor's error path and
        /// showDongleErrInfo.
        /// </summary>
        string errText;

        //error code var
        OpenTK.Graphics.OpenGL.ErrorCode err;
        /// <summary>
        /// errTextLength receives the length written by errorToString.
        /// </summary>
        int errTextLength;

        /// <summary>
        /// This list holds rectified A/B, the confidence map, the height map and raw A/B, but not
        /// the mask tab.
        /// </summary>
        private List<TabObject> m_tabObjects;
        #endregion

        #region public variables

        /// <summary>
        /// m_pcmVisualPara is created in the constructor, and its extreme values are written to the
        /// registry during startup.
        /// </summary>
        public PcmVisualPara m_pcmVisualPara;

        /// <summary>
        /// This menu is shown at the mouse by showContextMenu when a PCM scale is right-clicked.
        /// </summary>
        private ContextMenuStrip m_contextMenuPcmScala;

        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openSourceFileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem calculationOptionsToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private OpenFileDialog openSourceFileDialog;
        private ToolStripMenuItem do3DCalcToolStripMenuItem;
        private PictureBox oriPictureBoxMini;
        private PictureBox fakeColorPictureBox;
        private PictureBox rectPictureBoxMini;
        private PictureBox dispPictureBoxMini;
        private GroupBox rawImageBox;
        private GroupBox rectifiedImageBox;
        private GroupBox disparityImageBox;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem resetViewToolStripMenuItem;
        private ToolStripMenuItem toggleErrormapToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private StatusStrip mainStatusStrip;
        private ToolStripStatusLabel toolStripStatusGrayValueLabel;
        private ToolStripStatusLabel toolStripStatusGrayValue;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem loadPrecomputedFileToolStripMenuItem;
        private ToolStripMenuItem saveCalculatedImagesToDiskToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private SaveFileDialog savePrecalculatedFileDialog;
        private ToolStripMenuItem loadSingleRawImgToolStripMenuItem;
        private ToolStripMenuItem loadDualRawImgToolStripMenuItem;
        private ToolStripMenuItem loadAndCalcSingleRawImgToolStripMenuItem;
        private ToolStripMenuItem loadAndCalcDualRawImgToolStripMenuItem;
        private ToolStripMenuItem saveCalculatedROIToDiskToolStripMenuItem;
        private ToolStripMenuItem exportDisparityROIAsCSVToolStripMenuItem;
        private ToolStripMenuItem renderClosedSurfaceToolStripMenuItem;
        private ToolStripMenuItem exportDisparityROIAsCSVToolStripMenuItem1;
        private ToolStripMenuItem export3DPointsAsCSVToolStripMenuItem;
        private ToolStripMenuItem displayErrorsInDisparityMapRedToolStripMenuItem;
        private Panel panel1;
        private ToolStripMenuItem calmeVanManualToolStripMenuItem;
        private ToolStripMenuItem cS3DAPIManualToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private Label statusLabel;
        private ToolTip toolTip1;
        private ToolStripMenuItem toolStripMenuItem_LoadConfig;
        private ToolStripSeparator toolStripSeparator5;
        private GroupBox groupBox_PointInfo;
        private Label label_AvgDistRoiToCam;
        private Label label7;
        private Label label5;
        private Label label_PseudoColorRoiInfo;
        private Label label3;
        private Label label_ImgRoiInfo;
        private Label label1;
        private ToolStripMenuItem verCalibToolStripMenuItem;
        private ToolStripMenuItem fromFileToolStripMenuItem;
        private ToolStripMenuItem fromCameraToolStripMenuItem;
        private ToolStripMenuItem saveSystemInformationToFileToolStripMenuItem;
        private ToolStripMenuItem export3DpointCloudAsSTLFileToolStripMenuItem;
        private ToolStripMenuItem exportPointCloudAsVRMLFileToolStripMenuItem;
        private ToolStripMenuItem licenseInformationToolStripMenuItem;
        private ToolStripMenuItem checkUpdateToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private TabPage tabPage_3d;
        private PictureBox scalePictureBoxIn3DView;
        /// <summary>
        /// This is the OpenGL surface of the 3D tab; its wheel handler is added in the constructor.
        /// </summary>
        private OpenTK.GLControl glControl1;
        private TabControl tabControl1;
        private TabPage tabPage_heightMap;
        private TabObject tabObject_HeightMap;
        private TabPage tabPage_rectA;
        private TabObject tabObject_RectImgA;
        private TabPage tabPage_rectB;
        private TabObject tabObject_RectImgB;
        private TabPage tabPage_confMap;
        private TabObject tabObject_ConfMap;
        private TabPage tabPage_rawAB;
        private SplitContainer splitContainer_tabPageRawImg;
        private TabObject tabObject_RawImgA;
        private TabObject tabObject_RawImgB;
        private TabPage tabPage_MaskImg;
        private TabObject tabObject_MaskImg;
        private ToolStripMenuItem runPerformanceTestMenuItem;
        private ToolStripMenuItem adjustPseudocolorToolStripMenuItem;
        private ToolStripMenuItem roiComparisonWizardToolStripMenuItem;
        private ToolStripMenuItem ImageMaskToolStripMenuItem;
        private ToolStripMenuItem enableMaskToolStripMenuItem;
        private ToolStripMenuItem loadImageMaskToolStripMenuItem;
        #endregion
        #endregion

        #region small private functions
        private void showContextMenu(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates, which is what
            // ContextMenuStrip.Show(Point) expects.
            m_contextMenuPcmScala.Show(Control.MousePosition);
        }

        /// <summary>
        /// The sender is cast to calculationOptions, so raising this event from any other type
        /// throws InvalidCastException. The slider positions are turned into a gray range, the
        /// pseudo-color map is recomputed from the height map, and the new map is pushed to the
        /// tabs that show it.
        /// </summary>
        private void HandleCustomEvent(object sender, EventArgs e)
        {
            // Do something with the caller's information (like update UI)
            calculationOptions callerForm = (calculationOptions)sender;

            // calculate scalar via points
            float min = float.MinValue;
            float max = float.MaxValue;
            // min and max start at the float extremes as markers. If convertRelDistToGray leaves
            // either one unchanged, the check below falls back to the full range.
            helper.convertRelDistToGray(m_configuration, callerForm.getCurrentStartDistSliderVal(), ref min);
            helper.convertRelDistToGray(m_configuration, callerForm.getCurrentEndDistSliderVal(), ref max);

            // invalid value? use the full gray range
            if (min == float.MinValue || max == float.MaxValue || min > max)
            {
                // These are exactly 1/256 and 255 + 255/256.
                min = 0.00390625f;
                max = 255.99609375f;
            }


            // raw img is shown and mask was activated
            if (callerForm.getCurrentCheckStatus())
            {
                // API wrapper delivers the missing value as 0.
                // consequently, the 3D-Viewer's PCM displayes the missing values in black instead of using the missing color.

                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, true, min, max);
            }
            else
            {
                // When the check box is off, the map is computed with false and a zero range
                // instead of the slider values.
                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, false, 0, 0);
            }


            // update the pcm map of all tab objects
            foreach (TabObject t in m_tabObjects)
            {
                // Only rectified A, the confidence map and the height map get the new map; raw A/B
                // and rectified B are skipped, and the mask tab is not in the list.
                if (t.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA &&
                     t.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB &&
                    t.m_imgType != TabObject.imgType.IMG_TYPE_RECTIMGB)
                    t.updatePseudoColorMap(m_pcm);
            }
        }

        // release all raw input images
        private void cleanupInputData()
        {
            // The package's raw, cut and mask bitmaps are released first, then the origin images
            // held by the raw and mask tabs.
            helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_sourceImgA);
            helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_sourceImgB);
            helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_cutSourceImgA);
            helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_cutSourceImgB);
            helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_MaskImg_24bit);

            helper.disposeBitmap(ref tabObject_RawImgA.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_RawImgB.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_MaskImg.m_imgObj.m_img_Origin);

            // The raw tabs' displays and the small preview are emptied, and Refresh repaints the
            // preview right away.
            tabObject_RawImgA.clearDisplayImg();
            tabObject_RawImgB.clearDisplayImg();

            oriPictureBoxMini.Image = null;
            oriPictureBoxMini.Refresh();
        }

        // release all calculated images
        private void cleanupOutputData()
        {
            // The displays and preview boxes are emptied before the bitmaps behind them are
            // disposed, so nothing still shown refers to a bitmap being freed.
            tabObject_ConfMap.clearDisplayImg();
            tabObject_HeightMap.clearDisplayImg();
            tabObject_RectImgA.clearDisplayImg();
            tabObject_RectImgB.clearDisplayImg();

            rectPictureBoxMini.Image = null;
            rectPictureBoxMini.Refresh();
            dispPictureBoxMini.Image = null;
            dispPictureBoxMini.Refresh();

            helper.disposeBitmap(ref m_pkg3d.m_imgRect.m_rectImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgRectB.m_rectImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgHeightMap.m_heightmapImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgConfMap.m_confMapImg);

            // The float arrays are dropped by setting them to null. The forced collection and the
            // wait for finalizers release this memory now instead of at a later collection.
            m_pkg3d.m_imgHeightMap.m_heightmapInFloat = null;
            m_pkg3d.m_imgConfMap.m_confMapInFloat = null;
            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null)
            {
                m_pkg3d.m_imgP3d.m_p3dInFloat = null;
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();

            // The tabs' origin images are released after the collection.
            helper.disposeBitmap(ref tabObject_RectImgA.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_RectImgB.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_HeightMap.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_ConfMap.m_imgObj.m_img_Origin);
        }

        // show the dongle dialog as long as a dongle or license error is present
        private void showDongleErrInfo(ref int ret)
        {
            // The message for the current code is built once, so the dialog keeps showing the
            // first error text even after a retry returns a different dongle code.
            m_configuration.api.errorToString(ref errText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errTextLength, ret, m_configuration.m_generalSettings.m_errTextLang);
            dongleDlg dlg = new dongleDlg("ERR:" + ret.ToString() + ". " + errText, false);

            // The dialog is shown again until the code is no longer a dongle or licence error
            // (-100 to -103). Retry re-initializes the API and a success code of 0 ends the loop;
            // any other code goes offline. Offline leaves the loop with the API still uninitialized,
            // and Quit ends the process.
            while (ret == -100 || ret == -103 || ret == -102 || ret == -101)
            {
                dlg.ShowDialog();
                string buttonClicked = dlg.getButtonClicked();

                switch (buttonClicked)
                {
                    case "Retry":
                        // After a retry, 0 marks the API as initialized. Another dongle code keeps
                        // the loop going, and any other code takes the Offline path through goto
                        // case.
                        ret = m_configuration.api.reinitialize();
                        if (ret == 0)
                        {
                            Text = m_mainWindowTitel;
                            m_apiInitialized = true;
                        }
                        else if (ret != -100 && ret != -103 && ret != -102 && ret != -101)
                        {
                            // After this jump buttonClicked is still "Retry", so the check below
                            // does not break. The loop still ends, because ret now holds a code
                            // outside -100 to -103.
                            goto case "Offline";
                        }
                        break;
                    case "Offline":
                        m_offline = true;
                        m_mainWindowTitel = "Lanvovio 3D-Viewer (Offline-Mode)";
                        m_apiInitialized = false;
                        Text = m_mainWindowTitel;
                        break;
                    case "Quit":
                        Environment.Exit(0);
                        break;
                }

                // Pressing Offline leaves the loop even though ret still holds a dongle code. If
                // the dialog returns a string that matches no case, ret is unchanged and the
                // dialog is shown again.
                if (buttonClicked == "Offline")
                {
                    break;
                }
            }
        }

        private void parseP3dFileAsInput(string[] args)
        {
            // Exactly three arguments are expected: the executable path, "--p3d" and the package
            // file. The extension match is case-sensitive, so only lower-case .dalvinia and .ccs3d are
            // accepted.
            if (args.Length == 3 && args[1] == "--p3d")
            {
                // GetExtension returns the extension with its leading dot, for example ".ccs3d"
                // for "scan.ccs3d".
                string extension = Path.GetExtension(args[2]);
                if (extension == ".dalvinia" || extension == ".ccs3d")
                {
                    string packagePath = args[2];

                    // When procIsRunning returns true, the user chooses: Yes loads the package in
                    // this window, and No closes this form without loading.
                    if (helper.procIsRunning("DALVINIA-Viewer", 2))
                    {
                        string message = "CS-3D-Viewer is already running. Do you want to open the 3d data package in a new CS-3D-Viewer? \n\nClick 'Yes' to open it in a new CS-3D-Viewer. \nClick 'No' to cancel the open process.";
                        string caption = "CS-3D-Viewer is already running!";

                        if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            loadPackage3DWithFileName(packagePath);
                            return;
                        }
                        Close();
                        return;
                    }

                    loadPackage3DWithFileName(packagePath);
                }
            }
        }
        #endregion


        #region native imports
        [DllImport("Kernel32.dll")]
        public static extern uint GetLastError();
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the Win32 error after a call, and
        /// ExactSpelling stops the marshaller from trying A- or W-suffixed entry point names.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        private static extern IntPtr VirtualAllocEx(IntPtr hProcess, IntPtr lpAddress, ulong dwSize, AllocationType flAllocationType, MemoryProtection flProtect);
        #endregion
    } // mainForm
} // name space

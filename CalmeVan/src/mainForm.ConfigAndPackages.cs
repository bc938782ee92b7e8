/*
 * Handles the form's menu actions that change the active configuration, load and save computed 3D
 * packages, export point clouds, collect system information and check for updates, plus the
 * listener callbacks the form implements. Loading a config or a package goes through the api
 * object held in m_configuration: the new settings are applied and reinitialize is called, and on
 * failure the previous DALVINIAConfig snapshot and config path are put back and reinitialized.
 * After a change the display is cleared, menus are enabled by numCams, and the listener lists of
 * the zoom/scroll, pseudo-color, text and ROI-pair objects are rebuilt from the doCalc flags.
 * Scroll bars and pseudo-color parameters are then reset. The interface methods at the end only
 * set flags such as m_reloadTexture and m_drawPcm or refresh status labels.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using CS_SysInfo;
using cSharpWrapper;

namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {

        /// <summary>
        /// Loads an .ini config chosen by the user into the api and applies it. Returns at once
        /// when no api or config exists. A snapshot of the settings and the config path is taken
        /// first, so that online, when loadConfig returns a negative code, the old settings are
        /// restored and reinitialized. Offline only loadConfig and getConfig run; the display,
        /// menus and listeners are left untouched. The pseudo-color reset at the end runs in both
        /// modes.
        /// </summary>
        private void toolStripMenuItem_LoadConfig_Click(object sender, EventArgs e)
        {
            if(m_configuration.api == null || m_configuration.api.config == null)
            {
                return;
            }

            string oldCfg = m_configuration.m_curConfigFileStr;
            // Snapshot of the current settings, assigned back to api.config if loading fails.
            DALVINIAConfig oldConfig = new DALVINIAConfig(m_configuration.api.config);

            string cfgPath = "";
            // ret starts at 0, so if the chosen file does not exist, the online branch below takes
            // the success path and reinitializes with the unchanged config.
            int ret = 0, errTextLength = 0;
            string errText = "";

            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Lanvovio 3D Config (*.ini)|*.ini"
            };
            // The dialog result is not checked; after a cancel FileName stays empty, which the
            // next check catches.
            openFileDialog.ShowDialog();
            cfgPath = openFileDialog.FileName;//取文件路径
            if (cfgPath == "") //没有选择文件
            {
                return;
            }
            if (    File.Exists(cfgPath) )
            {
                unsafe
                {
                    // loadConfig takes an sbyte pointer, so the path is copied into unmanaged
                    // memory as an ANSI string.
                    sbyte* sbyte_cfgPath = (sbyte *)Marshal.StringToHGlobalAnsi(cfgPath).ToPointer();

                    ret = m_configuration.api.loadConfig(sbyte_cfgPath);
                    // The path is recorded before the result is known; the failure branch below
                    // puts oldCfg back.
                    m_configuration.m_curConfigFileStr = cfgPath;

                    // getConfig reads the loaded settings back; a false result only shows a
                    // message and does not stop the steps below.
                    if (!m_configuration.api.getConfig())
                    {
                        helper.errorOccuredBox(@"Can't get config file!");
                    }
                }
            }

            // Offline the api is not reinitialized and none of the display or listener resets run.
            if ( !m_offline )
            {
                // Failed load: the error text is shown, then the snapshot and path are restored
                // and reinitialized; m_apiInitialized records whether that second reinitialize
                // worked.
                if (ret < 0)
                {
                    // errorToString fills errText, limited by m_errTextMaxLength and in
                    // m_errTextLang, and errTextLength for the code in ret.
                    m_configuration.api.errorToString(ref errText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errTextLength, ret, m_configuration.m_generalSettings.m_errTextLang);
                    helper.errorOccuredBox("Error while loading config file! ERR: " + ret + ". " + errText);
                    m_configuration.api.config = oldConfig;
                    m_configuration.m_curConfigFileStr = oldCfg;
                    ret = m_configuration.api.reinitialize();
                    if (ret < 0)
                    {
                        m_configuration.api.errorToString(ref errText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errTextLength, ret, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Error while applying config file! ERR: " + ret + ". " + errText);
                        m_apiInitialized = false;
                    }
                    else
                    {
                        m_apiInitialized = true;
                        helper.infoBox("The previous configuration is reloaded.");
                    }
                }
                else
                {
                    // Successful load: reinitialize applies the new settings. m_apiInitialized
                    // reflects its result, but the display reset below runs whether or not it
                    // succeeded.
                    ret = m_configuration.api.reinitialize();
                    if (ret < 0)
                    {
                        m_configuration.api.errorToString(ref errText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errTextLength, ret, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Error while applying config file! ERR: " + ret + ". " + errText);
                        m_apiInitialized = false;
                    }
                    else
                    {
                        m_apiInitialized = true;
                    }

                    // Images from before no longer match the new settings, so the display is
                    // cleared. Menus are then chosen by camera count; a numCams other than 1 or 2
                    // leaves the menus as they were.
                    clearDisplay();
                    if (m_configuration.api.config.numCams == 1)
                    {
                        enableMenuFor1Cam();
                    }
                    else if (m_configuration.api.config.numCams == 2)
                    {
                        enableMenuFor2Cams();
                    }

                    // Listeners are rebuilt after the change because which tabs listen depends on
                    // the new doCalc flags.
                    updateListenersFromNewConfig(m_configuration);
                    resetPictureBoxPseudoScalar();
                    setScrollBarVisi();

                    // Input and output data, the mask tab and the mask menu items are dropped, so
                    // a mask must be loaded again under the new config.
                    cleanupInputData();
                    cleanupOutputData();
                    tabControl1.TabPages.Remove(tabPage_MaskImg);
                    m_MaskLoaded = false;
                    loadImageMaskToolStripMenuItem.Enabled = false;
                    enableMaskToolStripMenuItem.Enabled = false;
                }
            }

            // Runs online and offline: the pseudo-color parameters are reset and stored with
            // writeValuesToReg, then applyMatchingMethodConditions is called.
            m_pcmVisualPara.setValues(false, 0, 0, true);
            m_pcmVisualPara.writeValuesToReg();
            applyMatchingMethodConditions();
        }

        /// <summary>
        /// Sets Enabled, not Visible, on the three mask menu items, despite the method's name.
        /// </summary>
        private void setMaskMenuVisible(bool _isVis)
        {
            ImageMaskToolStripMenuItem.Enabled = _isVis;
            loadImageMaskToolStripMenuItem.Enabled = _isVis;
            enableMaskToolStripMenuItem.Enabled = _isVis;
        }

        /// <summary>
        /// Raw image tabs always get true. Each result tab gets the negation of its doCalc flag;
        /// for example, with doCalcHeightImage set, the height map tab is passed false.
        /// </summary>
        private void setScrollBarVisi()
        {
            tabObject_RawImgA.setScrollBarVisiInTabObj(true);
            tabObject_RawImgB.setScrollBarVisiInTabObj(true);
            tabObject_HeightMap.setScrollBarVisiInTabObj(!m_configuration.api.config.doCalcHeightImage);
            tabObject_RectImgA.setScrollBarVisiInTabObj(!m_configuration.api.config.doCalcRectifiedImage);
            tabObject_RectImgB.setScrollBarVisiInTabObj(!m_configuration.api.config.doCalcRectifiedImageB);
            tabObject_ConfMap.setScrollBarVisiInTabObj(!m_configuration.api.config.doCalcConfMap);
        }

        /// <summary>
        /// Calls stopBlocking on the api when the form is closing; this runs before the window is
        /// torn down.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_configuration.api.stopBlocking();
        }

        /// <summary>
        /// Opens the calibration verification dialog modally with the raw source images of both
        /// cameras. After it closes, the menus are set again by the current camera count, as in the
        /// config handlers.
        /// </summary>
        private void verCalibToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calibVerificationForm calVeriForm = new calibVerificationForm(m_configuration, m_pkg3d.m_imgRaw.m_sourceImgA, m_pkg3d.m_imgRaw.m_sourceImgB);
            calVeriForm.ShowDialog();

            if (m_configuration.api.config.numCams == 1)
            {
                enableMenuFor1Cam();
            }
            else if (m_configuration.api.config.numCams == 2)
            {
                enableMenuFor2Cams();
            }
        }

        /// <summary>
        /// Opens the camera configuration dialog modally and stores its connection info, then does
        /// the same reset as after a config load: display cleared, menus by camera count, listeners
        /// rebuilt, scroll bars and pseudo-color reset. These steps run even if the dialog was
        /// cancelled, and reinitialize is not called here.
        /// </summary>
        private void fromCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(m_configuration.api == null || m_configuration.api.config == null)
            {
                return;
            }
            // m_configuration is passed by ref, so the dialog can replace the object this form
            // works on; the true argument and m_offline are passed as given.
            configOfCam cfgCamWin = new configOfCam(ref m_configuration, true, m_offline);
            cfgCamWin.ShowDialog();
            m_configuration.camConnInfoArr = cfgCamWin.getCamConnectionInfoArr();

            clearDisplay();

            if (m_configuration.api.config.numCams == 1)
            {
                enableMenuFor1Cam();
            }
            else if (m_configuration.api.config.numCams == 2)
            {
                enableMenuFor2Cams();
            }

            applyMatchingMethodConditions();

            updateListenersFromNewConfig(m_configuration);
            resetPictureBoxPseudoScalar();
            setScrollBarVisi();

            m_pcmVisualPara.setValues(false, 0, 0, true);
            m_pcmVisualPara.writeValuesToReg();
        }
        /// <summary>
        /// Writes system information to logFilename in seven sections, each a title line, the
        /// collected text and a separator line. The first WriteAllText replaces any existing file
        /// and every later call appends. Returns 0 on success and -1 if any step throws, in which
        /// case the file can hold only the sections written so far. It is called from the progress
        /// form's lambda in the menu handler below.
        /// </summary>
        int saveSystemInfoToFile(string logFilename)
        {
            try
            {
                // Camera connection info is read from a config folder relative to the working
                // directory; for a working directory ending in \bin the string becomes
                // ...\bin\..\data\cydetor_config.
                const string relativeCfgPath = "\\..\\data\\cydetor_config";
                string absoluteCfgPath = Directory.GetCurrentDirectory() + relativeCfgPath;
                string osInfo = CSSystemInfo.getOperatingSystemInfo();
                string memoryInfo = CSSystemInfo.getMemoryInfo();
                string gpuInfo = CSSystemInfo.getGpuInfo();
                string localSettings = helper.getLocalSettingsFromReg();
                string softwareInfo = CSSystemInfo.getSoftwareInfo();
                string cameraConInfo = CSSystemInfo.getCameraConnectionInfo(absoluteCfgPath);

                File.WriteAllText(logFilename, "Operating system information:" + Environment.NewLine);
                File.AppendAllText(logFilename, osInfo);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                File.AppendAllText(logFilename, "RAM information:" + Environment.NewLine);
                File.AppendAllText(logFilename, memoryInfo);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                File.AppendAllText(logFilename, "GPU information:" + Environment.NewLine);
                File.AppendAllText(logFilename, gpuInfo);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                File.AppendAllText(logFilename, "Local setting of 3D viewer information:" + Environment.NewLine);
                File.AppendAllText(logFilename, localSettings);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                File.AppendAllText(logFilename, "Found related software information:" + Environment.NewLine);
                File.AppendAllText(logFilename, softwareInfo);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                File.AppendAllText(logFilename, "Current camera connection information:" + Environment.NewLine);
                File.AppendAllText(logFilename, cameraConInfo);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                // Driver information is collected only after the other six sections are written,
                // so a failure here still leaves them in the file.
                string driverInfo = CSSystemInfo.getAllDriverInfo();
                File.AppendAllText(logFilename, "Driver files information:" + Environment.NewLine);
                File.AppendAllText(logFilename, driverInfo);
                File.AppendAllText(logFilename, "====================" + Environment.NewLine);

                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Requires the system information library to have been found. Asks for a .txt target, then
        /// runs saveSystemInfoToFile through the progress form while the main form is disabled. A
        /// cancelled dialog leaves logFilename empty and nothing is collected.
        /// </summary>
        private void saveSystemInformationToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_sysInfoDllExists)
            {
                helper.errorOccuredBox("SystemInfo.dll cannot be found in the subfolder \"dlls\". \nPlease ensure CS-SoftwareManager is chosen to be installed during the installation of 3D-Viewer. ");
                return;
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Log Files(*.txt)|*.txt";
            saveDialog.Title = "Select a txt file to save system information";
            string logFilename = "";
            saveDialog.ShowDialog();
            logFilename = saveDialog.FileName;
            if (logFilename != "")
            {
                // The main form stays disabled until the result has been read, then is enabled
                // again.
                Enabled = false;
                ProgressbarFormWithBgworker progress = new ProgressbarFormWithBgworker(
                "Collect system information",
                "Collect system information could last several seconds to several minutes. \nPlease wait till the process is finished.",
                () => saveSystemInfoToFile(logFilename));
                // 0 is the success value of saveSystemInfoToFile; any other value is shown as an
                // error code in the message.
                int errcode = progress.getExecutionRes();
                Enabled = true;
                if (errcode == 0)
                {
                    helper.infoBox("System information is collected and saved to the log file.");
                }
                else
                {
                    helper.infoBox("Collection of system information is not executed successfully. Error:" + errcode.ToString());
                }
            }
            // Dispose SaveFileDialog in order to release the hold on the logFilename string.
            // ref: https://stackoverflow.com/questions/34396137/the-process-cannot-access-the-file-because-it-is-being-used-by-another-process
            saveDialog.Dispose();
        }

        /// <summary>
        /// STL export needs the float point cloud. The current image ROI and its validity flag are
        /// passed to the export form together with the points.
        /// </summary>
        private void export3DpointCloudAsSTLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null)
            {
                generateSTL genSTLobj = new generateSTL(m_configuration, ref m_pkg3d.m_imgP3d.m_p3dInFloat, m_hdl_zoomscroll.m_roi_isValid, m_hdl_zoomscroll.m_imgRoi);
                genSTLobj.ShowDialog();
            }
            else
            {
                helper.infoBox("No 3d point cloud data is available to export. Please first calculate or load a point cloud.");
            }
        }

        private void exportPointCloudAsVRMLFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // VRML export needs both the float point cloud and the origin image of rectified image
            // A; both are passed by ref with the current image ROI.
            if ((m_pkg3d.m_imgP3d.m_p3dInFloat != null) && (tabObject_RectImgA.m_imgObj.m_img_Origin != null))
            {
                generateVRML genVrmlObj = new generateVRML(m_configuration, ref m_pkg3d.m_imgP3d.m_p3dInFloat, m_hdl_zoomscroll.m_roi_isValid, m_hdl_zoomscroll.m_imgRoi, ref tabObject_RectImgA.m_imgObj.m_img_Origin);
                genVrmlObj.ShowDialog();
            }
            else
            {
                helper.infoBox("No 3d point cloud data or rectified image is available to export. Please activate them in config file.");
            }            
        }

        /// <summary>
        /// The PATH change applies only to this process's environment block and is appended after
        /// the existing PATH entries.
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
        {
            // When the 3dViewer can not find its related dlls, it will search this callBackFunction.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);
            // Add the additional folder path to the search folder list, otherwise the lib's own dependency can't be found. E.g. softwareManager.dll and its own dependency dlls.
            Environment.SetEnvironmentVariable("Path", Environment.GetEnvironmentVariable("PATH") + (";" + @"C:\Program Files\Lanvovio\SoftwareManager\dlls"));
        }

        private System.Reflection.Assembly currentDomain_AssemblyResolve(Object sender, ResolveEventArgs args)
        {
            // This handler is additional activated in order to search the dll in the .\dlls folder
            string folderPath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "..", "dlls");
            string assemblyPath = Path.Combine(folderPath, new System.Reflection.AssemblyName(args.Name).Name + ".dll");
            if (!File.Exists(assemblyPath)) return null;
            System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(assemblyPath);
            return assembly;
        }

        /// <summary>
        /// The license form is shown non-modally and receives m_configuration by ref.
        /// </summary>
        private void licenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            licenseForm licForm = new licenseForm( ref m_configuration );
            licForm.Show();
        }

        /// <summary>
        /// The check time is saved as Unix seconds before the library is looked for, so a failed
        /// check or a missing library still counts as the last check. A failed check reports only
        /// when called from the menu; a missing library is reported in the automatic check too.
        /// </summary>
        private void checkUpdate(bool _calledFromMenu = true)
        {
            // Seconds since the Unix epoch, truncated by the cast to long and stored as a string.
            long tsLong = (long)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
            string tsStr = tsLong.ToString();
            helper.setRegKeyVal(@"Software\LANVOVIO\3D", "timeStampOfLastUpdateCheck", tsStr);

            if(m_swManagerDllExists)
            {
                CS_SoftwareManager.CSSoftwareManagerWrapperClass csSoftManagerClass = new CS_SoftwareManager.CSSoftwareManagerWrapperClass();

                // define parameters
                int compId = (int)CS_SoftwareManager.CSSWMExternSupportedSoftware.SUP_SW_CALMEVAN;
                // compId, updateAvailiable and automaticCheck are passed by ref to
                // checkSoftwareUpdate, which can change them; compId is used afterwards to look up
                // the download entry.
                bool updateAvailiable = false;
                bool automaticCheck = true;
                // local Index File for CS-SDK
                string oriTempPath = System.IO.Path.GetTempPath();
                // GetTempPath ends with a backslash, so adding the string gives
                // "...\Temp\Lanvovio\3D\".
                string tempPath = oriTempPath + @"Lanvovio\3D\";
                String localIndexFilePathName = tempPath + "CS-SoftwareIndex.xml";
                // get the new index file and save it into the temp path
                if (csSoftManagerClass.downloadSoftwareIndexFile(localIndexFilePathName) == 0)
                {
                    // A non-zero result means the check failed; only on zero does updateAvailiable
                    // hold the answer.
                    if (csSoftManagerClass.checkSoftwareUpdate(ref compId, ref updateAvailiable, ref automaticCheck, localIndexFilePathName, "CS-3D-SDK") != 0)
                    {
                        if (_calledFromMenu)
                        {
                            helper.infoBox("Check update failed. Probably there is no internet connection available.");
                        };
                    }
                    else
                    {
                        if (updateAvailiable)
                        {
                            string message = "Do you want to download and install the new version?" + "\n" +
                                "Click 'Yes' to start the download process. Click 'No' to cancel the update.\n";

                            string caption = "A new version of CS-3D-SDK package is available.";
                            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                            MessageBoxIcon image = MessageBoxIcon.Information;
                            if (MessageBox.Show(message, caption, buttons, image) == DialogResult.Yes)
                            {
                                CS_SoftwareManager.CSSoftwareInfo csInfo = new CS_SoftwareManager.CSSoftwareInfo();
                                // The download file name is taken from the URL path without its
                                // query; a URL ending in /files/setup.exe saves the file as the
                                // temp folder path plus setup.exe.
                                csSoftManagerClass.getSoftwareInfoFromEntry(ref csInfo, localIndexFilePathName, compId);
                                Uri dU = new Uri(csInfo.downloadURL);
                                string fileName = Path.GetFileName(dU.AbsolutePath);
                                string destFilePath = tempPath + fileName;

                                // show update dialog
                                downloadProgressForm dpForm = new downloadProgressForm(compId, localIndexFilePathName, destFilePath);
                                // The download dialog gets the component id, the index file and
                                // the destination path and is shown modally.
                                dpForm.ShowDialog();
                            }
                        }
                        else
                        {
                            if (_calledFromMenu)
                            {
                                helper.infoBox("The current version of CS-3D-Viewer is up to date.");
                            };
                        }
                    }
                }
                else
                {
                    if (_calledFromMenu)
                    {
                        helper.infoBox("Preparing of daily check for update failed. Probably there is no internet connection available.\nYou can deactivate the daily check in the menu \"Calculation\" -> \"Options\" -> \"Visualization Parameters and Info\" -> \"Automatically Check for Update\".");
                    };
                }
            }
            else
            {
                helper.errorOccuredBox("CSSoftwareManagerDll.dll is not found. Please reinstall CS-3D-Viewer or CS-Software-Manager to profit from the update functionality of CS-3D-Viewer!");
            }
        }      

        private void checkUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkUpdate(true);  //this is called from the menu, so _calledFromMenu = true
        }

        /// <summary>
        /// Resets zoom/scroll, clears each tab's image, 2D view and pseudo-color scale, drops the
        /// point cloud, resets the 3D view and blanks the three preview boxes. m_validImageLoaded
        /// goes to false here and back to true only at the end of a successful package load.
        /// </summary>
        public void clearDisplay()
        {
            m_hdl_zoomscroll.resetZoomScroll();
            foreach (TabObject tmpTabObj in m_tabObjects)
            {
                tmpTabObj.clearDisplayImg();
                tmpTabObj.reset2DViewOfScrollZoom(m_hdl_zoomscroll);
                tmpTabObj.resetPseudoColorScalar();
            }

            // After the reference is dropped, a full collection and a wait for finalizers run, so
            // the array can be reclaimed now if nothing else refers to it.
            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null)
            {
                m_pkg3d.m_imgP3d.m_p3dInFloat = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            reset3DView();

            rectPictureBoxMini.Image = null;
            rectPictureBoxMini.Refresh();
            dispPictureBoxMini.Image = null;
            dispPictureBoxMini.Refresh();
            oriPictureBoxMini.Image = null;
            oriPictureBoxMini.Refresh();
            m_validImageLoaded = false;
        }

        /// <summary>
        /// Rebuilds the four listener lists from scratch, so no tab from a former config stays
        /// registered. Each result tab is added only when its doCalc flag is set, and rectified
        /// image B joins the zoom/scroll, pseudo-color and text lists but not the ROI-pair list.
        /// For example, with only doCalcHeightImage set, every list holds the height map tab and
        /// the form. Raw image tabs are never added here.
        /// </summary>
        public void updateListenersFromNewConfig(config3DViewer _cfg)
        {
            m_hdl_zoomscroll.clearListenerList();
            m_pcm.clearListenerList();
            m_text.clearListenerList();
            m_roiPair.clearListenerList();

            if (_cfg.api.config.doCalcHeightImage)
            {
                m_hdl_zoomscroll.addListener(tabObject_HeightMap);
                m_pcm.addListener(tabObject_HeightMap);
                m_text.addListener(tabObject_HeightMap);
                m_roiPair.addListener(tabObject_HeightMap);
            }
            if (_cfg.api.config.doCalcRectifiedImage)
            {
                m_hdl_zoomscroll.addListener(tabObject_RectImgA);
                m_pcm.addListener(tabObject_RectImgA);
                m_text.addListener(tabObject_RectImgA);
                m_roiPair.addListener(tabObject_RectImgA);
            }
            if (_cfg.api.config.doCalcRectifiedImageB)
            {
                m_hdl_zoomscroll.addListener(tabObject_RectImgB);
                m_pcm.addListener(tabObject_RectImgB);
                m_text.addListener(tabObject_RectImgB);
            }
            if (_cfg.api.config.doCalcConfMap)
            {
                m_hdl_zoomscroll.addListener(tabObject_ConfMap);
                m_pcm.addListener(tabObject_ConfMap);
                m_text.addListener(tabObject_ConfMap);
                m_roiPair.addListener(tabObject_ConfMap);
            }
            m_hdl_zoomscroll.addListener(this);
            m_pcm.addListener(this);
            m_text.addListener(this);
            m_roiPair.addListener(this);
        }

        /// <summary>
        /// Loads a saved 3D package and shows its parts. The pseudo-color reset runs first, so even
        /// a cancelled dialog resets it. The current config is backed up before loading; on a
        /// non-zero error code resetPreviousConfig restores it and clears the display. On success
        /// each tab is filled or cleared by the loaded config's doCalc flags, listeners are
        /// rebuilt, and the title shows the component path.
        /// </summary>
        void loadPackage3DWithFileName(string _points3DFn)
        {
            m_pcmVisualPara.setValues(false, 0, 0, true);
            m_pcmVisualPara.writeValuesToReg();

            if (_points3DFn == "")
            {
                helper.infoBox("The load process is cancelled");
                return;
            }
         
            backupCurrentConfig();
          
            Cursor = Cursors.WaitCursor;
            Enabled = false;    // Disable the Main-Form. Otherwise the prog will crash, if the user switches the Windows-Explorer to the fore frow the Viewer and performs an copy operation.
            // lastConfig is built from the current config and passed, with m_configuration, by ref
            // to loadComputed3DPackage.
            config3DViewer lastConfig = new config3DViewer(m_configuration);
           
            ProgressbarFormWithBgworker progress = new ProgressbarFormWithBgworker(
                "Load 3d package data",
                "Loading process could last several seconds to several minutes. \nPlease wait till the process is finished.",
                () => m_pkg3d.loadComputed3DPackage(ref lastConfig, ref m_configuration, _points3DFn, m_offline)
                );
            // errcode is a Package3dErr value; 0 is success and any other value is turned into a
            // message by getErrInfoFromPackage3d.
            int errcode = progress.getExecutionRes();
            Enabled = true;
            BringToFront();

            Cursor = Cursors.Default;
            if (errcode != 0)
            {
                resetPreviousConfig();
                helper.infoBox(Package3dGlobals.getErrInfoFromPackage3d((Package3dGlobals.Package3dErr)errcode));
                return;
            }

            // Mask menu items are enabled only for BLOCK_MATCHING_NEXT; with any other method they
            // keep their current state.
            if (m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT)
            {
                loadImageMaskToolStripMenuItem.Enabled = true;
                enableMaskToolStripMenuItem.Enabled = true;
            }

            // A mask tab is added only when the loaded package contains a 24-bit mask image.
            if(m_pkg3d.m_imgRaw.m_MaskImg_24bit != null)
            {
                tabControl1.TabPages.Add(tabPage_MaskImg);
                tabObject_MaskImg.showOriginImgInTab(m_pkg3d.m_imgRaw.m_MaskImg_24bit);
            }

            // Listeners are rebuilt before the tabs are filled, using the doCalc flags of the
            // config that came with the package.
            updateListenersFromNewConfig(m_configuration);

            // These sizes set the full-image render ROI in FinishAfterLoading and the full-size
            // text in the status labels.
            m_oriWidth = helper.getRealWidth(m_configuration);
            m_oriHeight = helper.getRealHeight(m_configuration);

            displayRawImgInViewer(
                m_pkg3d.m_imgRaw.m_sourceImgA,
                m_pkg3d.m_imgRaw.m_cutSourceImgA,
                m_pkg3d.m_imgRaw.m_cutSourceImgB
                );

            // Each result tab that is computed gets its image, the config and the package, and its
            // 2D view is reset with a null handler; tabs for results not computed are cleared.
            if (m_configuration.api.config.doCalcHeightImage)
            {
                tabObject_HeightMap.showOriginImgInTab(m_pkg3d.m_imgHeightMap.m_heightmapImg);
                tabObject_HeightMap.m_configuration = m_configuration;
                tabObject_HeightMap.m_pkg3d = m_pkg3d;
                tabObject_HeightMap.reset2DViewOfScrollZoom(null);

                dispPictureBoxMini.Image = m_pkg3d.m_imgHeightMap.m_heightmapImg;
                dispPictureBoxMini.Refresh();
            }
            else
            {
                tabObject_HeightMap.clearDisplayImg();
            }
            if (m_configuration.api.config.doCalcConfMap)
            {
                tabObject_ConfMap.showOriginImgInTab(m_pkg3d.m_imgConfMap.m_confMapImg);
                tabObject_ConfMap.m_configuration = m_configuration;
                tabObject_ConfMap.m_pkg3d = m_pkg3d;
                tabObject_ConfMap.reset2DViewOfScrollZoom(null);

            }
            else
            {
                tabObject_ConfMap.clearDisplayImg();
            }
            if (m_configuration.api.config.doCalcRectifiedImage)
            {
                tabObject_RectImgA.showOriginImgInTab(m_pkg3d.m_imgRect.m_rectImg);
                tabObject_RectImgA.m_configuration = m_configuration;
                tabObject_RectImgA.m_pkg3d = m_pkg3d;
                tabObject_RectImgA.reset2DViewOfScrollZoom(null);
                rectPictureBoxMini.Image = m_pkg3d.m_imgRect.m_rectImg;
                rectPictureBoxMini.Refresh();
            }
            else
            {
                tabObject_RectImgA.clearDisplayImg();
            }

            if (m_configuration.api.config.doCalcRectifiedImageB)
            {
                tabObject_RectImgB.showOriginImgInTab(m_pkg3d.m_imgRectB.m_rectImg);
                tabObject_RectImgB.m_configuration = m_configuration;
                tabObject_RectImgB.m_pkg3d = m_pkg3d;
                tabObject_RectImgB.reset2DViewOfScrollZoom(null);
            }
            else
            {
                tabObject_RectImgB.clearDisplayImg();
            }

            // Without 3D points, any point cloud left from the load is dropped and its memory
            // reclaimed the same way as in clearDisplay.
            if (m_configuration.api.config.doCalc3DPoints)
            {
                displayP3dInViewer();
            }
            else
            {
                m_pkg3d.m_imgP3d.m_p3dInFloat = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            FinishAfterLoading();

            m_validImageLoaded = true;
            // The window title uses the component path without its extension; for example,
            // "C:\d\scan.dalvinia" shows as "C:\d\scan". With no dot, the whole path is used.
            String basePath = (m_configuration.api.config.numCams == 1) ? m_pkg3d.m_imgRaw.m_componentFilePath : m_pkg3d.m_imgRaw.m_componentFilePathA;
            int pointPosition = basePath.LastIndexOf(".");
            if (pointPosition == -1)
            {
                this.Text = m_mainWindowTitel + " - " + basePath;
            }
            else
            {
                // Length - (Length - pointPosition) equals pointPosition, so this keeps the
                // characters before the last dot.
                this.Text = m_mainWindowTitel + " - " + basePath.Substring(0, basePath.Length - (basePath.Length - pointPosition));
            }

            applyMatchingMethodConditions();
        }

        /// <summary>
        /// FileName is reset to empty before the dialog, so a cancel does not reuse an earlier
        /// choice; loadPackage3DWithFileName then reports the empty name as cancelled.
        /// </summary>
        private void loadPackage3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String points3DFn = "";

            openSourceFileDialog.Filter = "All Supported Format|*.dalvinia;*.ccs3d|Lanvovio 3D Package|*.dalvinia|Compressed Lanvovio 3D Package|*.ccs3d";
            openSourceFileDialog.FileName = "";
            openSourceFileDialog.ShowDialog();
            points3DFn = openSourceFileDialog.FileName;//取文件路径

            loadPackage3DWithFileName(points3DFn);
        }

        /// <summary>
        /// Resets ROI state after a package load: zoom and pseudo-color ROIs marked invalid,
        /// pseudo-color drawing off, menus by camera count, render ROI set to the full image, and
        /// each tab's scroll bars set with false. Here any numCams other than 2 is treated as one
        /// camera.
        /// </summary>
        private void FinishAfterLoading()
        {
            // finish
            m_hdl_zoomscroll.m_roi_isValid = false;
            m_pcm.m_pcmRoiIsValid = false;
            m_pcm.m_drawPcm = false;

            resetPictureBoxPseudoScalar();

            if (m_configuration.api.config.numCams == 2)
            {
                enableMenuFor2Cams();
            }
            else
            {
                enableMenuFor1Cam();
            }

            applyMatchingMethodConditions();

            // The render ROI covers the whole image; for a 1280 x 1024 image it becomes (0, 0,
            // 1280, 1024).
            m_renderRoi.X = 0;
            m_renderRoi.Y = 0;
            m_renderRoi.Width = m_oriWidth;
            m_renderRoi.Height = m_oriHeight;

            foreach (TabObject tmpTabObj in m_tabObjects)
            {
                tmpTabObj.setScrollBarVisiInTabObj(false);
            }
        }

        /// <summary>
        /// Sets four flags requesting a texture reload, a 3D view reset after rendering, a first
        /// ROI render and the new render, then calls reset3DView.
        /// </summary>
        private void displayP3dInViewer()
        {
            m_reloadTexture = true;
            m_reset3DViewAfterRendering = true;
            m_needRenderFirstRoi = true;
            m_useNewRender = true;
            reset3DView();
        }

        /// <summary>
        /// The mini preview shows the full source image A, while the two raw tabs show the cut
        /// source images read from m_pkg3d.m_imgRaw.
        /// </summary>
        private void displayRawImgInViewer(Bitmap _sourceImgA, Bitmap _cutImgA, Bitmap _cutImgB)
        {
            oriPictureBoxMini.Image = _sourceImgA;
            oriPictureBoxMini.Refresh();

            tabObject_RawImgA.showOriginImgInTab(m_pkg3d.m_imgRaw.m_cutSourceImgA);
            tabObject_RawImgB.showOriginImgInTab(m_pkg3d.m_imgRaw.m_cutSourceImgB);
        }

        /// <summary>
        /// Undoes a failed package load with the settings and path saved by backupCurrentConfig, so
        /// that method must have run first. A negative reinitialize result is only reported; the
        /// display is cleared either way.
        /// </summary>
        void resetPreviousConfig()
        {
            Cursor = Cursors.Default;
            m_configuration.api.config = m_lastApiConfig;
            m_configuration.m_curConfigFileStr = m_lastCfgPath;
            int ret = m_configuration.api.reinitialize();
            if (ret < 0)
            {
                helper.infoBox("Error by resetting previous configuration. Err: " + ret);
            }
            clearDisplay();
        }

        /// <summary>
        /// Saves a snapshot of the api settings and the config path for resetPreviousConfig.
        /// </summary>
        void backupCurrentConfig()
        {
            m_lastApiConfig = new DALVINIAConfig(m_configuration.api.config);
            m_lastCfgPath = m_configuration.m_curConfigFileStr;
        }

        /// <summary>
        /// Saves the tab images and point cloud as a package. The target path is derived from the
        /// chosen name, existing content prompts for overwrite, each tab's origin image is copied
        /// into m_pkg3d, an existing file is deleted, and saveComputed3DPackage then runs through
        /// the progress form while the main form is disabled.
        /// </summary>
        private void savePackage3DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            savePrecalculatedFileDialog.Filter = "Lanvovio 3D Package(*.dalvinia)|*.dalvinia|Compressed Lanvovio 3D Package|*.ccs3d";
            savePrecalculatedFileDialog.FileName = "";
            savePrecalculatedFileDialog.ShowDialog();
            String fileName = savePrecalculatedFileDialog.FileName;
            if (fileName == "")
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            String pathDalvinia = fileName;
            String dir = Path.GetDirectoryName(fileName);
            String nameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
            String pathDalviniaWithoutExt = Path.Combine(dir, nameWithoutExt);
            // A ".dalvinia" name gets "_p3d" added before the extension; for example, "a.dalvinia" is
            // saved as "a_p3d.dalvinia". A ".ccs3d" name stays as it is.
            if (Path.GetExtension(fileName) == ".dalvinia")
            {
                pathDalvinia = pathDalviniaWithoutExt + "_p3d.dalvinia";
            }
            // Answering No returns before anything in m_pkg3d or on disk is changed.
            if (m_pkg3d.packageContentAlreadyExists(m_configuration, pathDalvinia))
            {
                string message = "Component(s) of the data package already existing. Overwrite the whole data package and proceed ?";
                string caption = "Data package existing !";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                if (MessageBox.Show(message, caption, buttons) == DialogResult.No)
                {
                    helper.infoBox("Saving computed 3d-package is cancelled!");
                    Cursor = Cursors.Default;
                    return;
                }
            }

            // The package takes the image each tab currently holds; the mask is taken only when
            // one has been loaded.
            m_pkg3d.m_imgHeightMap.m_heightmapImg = tabObject_HeightMap.m_imgObj.m_img_Origin;
            m_pkg3d.m_imgRect.m_rectImg = tabObject_RectImgA.m_imgObj.m_img_Origin;
            m_pkg3d.m_imgRectB.m_rectImg = tabObject_RectImgB.m_imgObj.m_img_Origin;
            m_pkg3d.m_imgConfMap.m_confMapImg = tabObject_ConfMap.m_imgObj.m_img_Origin;
            if (m_MaskLoaded)
            {
                m_pkg3d.m_imgRaw.m_MaskImg_24bit = tabObject_MaskImg.m_imgObj.m_img_Origin;
            }

            // An existing file is deleted first; if that throws, a warning is shown and the save
            // stops before the worker starts.
            if (File.Exists(pathDalvinia) == true)
            {
                try
                {
                    File.Delete(pathDalvinia);
                }
                catch (Exception)
                {
                    helper.warningBox("Saving computed 3d-package failed, could not delete existing package! Please make sure the file is not in use by any other application.");
                    Cursor = Cursors.Default;
                    return;
                }
            }
            Enabled = false;
            // show the savingProgressBar

            ProgressbarFormWithBgworker progress = new ProgressbarFormWithBgworker(
                "Save 3d package data",
                "Saving process could last several seconds to several minutes. \nPlease wait till the process is finished.",
                () => m_pkg3d.saveComputed3DPackage(m_configuration, pathDalvinia, m_offline));

            int errcode = progress.getExecutionRes();
            Enabled = true;
            BringToFront();
            Cursor = Cursors.Default;

            if (errcode == 0)
            {
                helper.infoBox("3d package saved successfully.");
            }
            else
            {
                helper.infoBox(Package3dGlobals.getErrInfoFromPackage3d((Package3dGlobals.Package3dErr)errcode));
            }
        }

        // ========================================
        // implements IScrollZoomListener
        // ========================================

        void IScrollZoomListener.updateZoomedRoi(HandleZoomScroll _hdlZoomScroll)
        {
            // this function will be called ervery time the zoomed ROI changed or is set new
            m_reloadTexture = true;
            // Only flags are set here; no drawing happens in this callback.
            m_reset3DViewAfterRendering = true;
        }

        void IScrollZoomListener.updateScrollBarStatus(HandleZoomScroll _hdlZoomScroll)
        {
            // this function will be called ervery time the ROI changed or is set new
            // Do Nothing here, because the Scrollbars in the Mainform are removed. You can find them in the listening TabObjects now.
        }

        void IScrollZoomListener.reset2DViewOfScrollZoom(HandleZoomScroll _hdlZoomScroll)
        {
            // this function will be called if ROI is reset, e.g. the image is loaded
            m_reloadTexture = true;
            // Besides the reload flags, the pseudo-color map is switched off and the render ROI
            // goes back to the full m_oriWidth x m_oriHeight image, the same values
            // FinishAfterLoading sets.
            m_reset3DViewAfterRendering = true;

            m_pcm.m_drawPcm = false;
            m_pcm.m_pcmRoiIsValid = false;

            m_renderRoi.X = 0;
            m_renderRoi.Y = 0;
            m_renderRoi.Width = m_oriWidth;
            m_renderRoi.Height = m_oriHeight;
        }

        // ========================================
        // implements IPcmapListener
        // ========================================

        void IPcmapListener.updatePseudoColorMap(PseudoColorMap _psMapObj)
        {
            // this function will be called ervery time the Pseudo-Color-Info changed or is set new
            m_pcm.m_drawPcm = true;
            // updatePseudoColorMap and setPcmValid set the same three values; each of the three
            // pseudo-color callbacks requests a texture reload.
            m_pcm.m_pcmRoiIsValid = true;
            m_reloadTexture = true;
        }

        void IPcmapListener.setPcmInvalid(PseudoColorMap _psMapObj)
        {
            // this function will be called ervery time the Pseudo-Color-ROI is no longer valid
            m_pcm.m_drawPcm = false;
            // Both pseudo-color flags go false, so the status text falls back to "No current
            // pseudo color ROI".
            m_pcm.m_pcmRoiIsValid = false;
            m_reloadTexture = true;
        }

        void IPcmapListener.setPcmValid(PseudoColorMap _psMapObj)
        {
            // this function will be called ervery time the Pseudo-Color-ROI is valid
            m_pcm.m_drawPcm = true;
            m_pcm.m_pcmRoiIsValid = true;
            m_reloadTexture = true;
        }

        // ========================================
        // implements ITabpageTextGenerator
        // ========================================

        void ITabpageTextGenerator.updateText(TabpageInfoText _infoText)
        {
            // General text information
            toolStripStatusGrayValue.Visible = true;
            // The gray value status label shows m_text.m_genInfo while its caption label is
            // hidden.
            toolStripStatusGrayValue.Text = m_text.m_genInfo;
            toolStripStatusGrayValueLabel.Visible = false;

            // text for image-Roi-information
            if (m_hdl_zoomscroll.m_roi_isValid)
            {
                // Format is "[X,Y: W x H] "; a ROI at 10,20 of size 300 by 200 shows "[10,20: 300
                // x 200] ".
                label_ImgRoiInfo.Text = "["
                    + m_hdl_zoomscroll.m_imgRoi.X.ToString() + ","
                    + m_hdl_zoomscroll.m_imgRoi.Y.ToString() + ": "
                    + m_hdl_zoomscroll.m_imgRoi.Width.ToString() + " x "
                    + m_hdl_zoomscroll.m_imgRoi.Height.ToString() + "] ";
            }
            else
            {
                label_ImgRoiInfo.Text = "Image full size: "
                    + m_oriWidth.ToString() + " x "
                    + m_oriHeight.ToString();
            }

            // text for pseudo color info
            if (m_pcm.m_pcmRoiIsValid)
            {
                // text for pseudo-color-Roi-information
                label_PseudoColorRoiInfo.Text = "["
                    + m_pcm.m_pcmRoi.X.ToString() + ","
                    + m_pcm.m_pcmRoi.Y.ToString() + ": "
                    + m_pcm.m_pcmRoi.Width.ToString() + " x "
                    + m_pcm.m_pcmRoi.Height.ToString() + "] ";
                // text for average distance
                label_AvgDistRoiToCam.Text = m_text.m_roiMeanDistanceStr;
            }
            else
            {
                // Without a valid pseudo-color ROI, the average distance label is emptied.
                label_PseudoColorRoiInfo.Text = "No current pseudo color ROI";
                label_AvgDistRoiToCam.Text = "";
            }
        }

        // ========================================
        // implements IRoiComparePair
        // ========================================

        void IRoiComparePair.setRoiPair(RoiComparePair _roiPair)
        {
            // Replaces the m_roiPair field, so later listener rebuilds work on the given pair.
            m_roiPair = _roiPair;
        }

        void IRoiComparePair.drawConnection()
        {

        }
    }
}

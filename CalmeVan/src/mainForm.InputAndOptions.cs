/*
 * Turns startup options, 3D mouse input, image and mask loading, and the calculation options
 * dialog into changes on the shared m_configuration, m_pkg3d and the OpenGL view. parseInputArgs
 * scans the command line into load paths, flags and clamped config values. initSpaceNavigator
 * hooks the 3D mouse: its motion handler multiplies pan, zoom and rotation onto the current GL
 * matrix, and its key handlers reset the view. loadRawImageFromDisk loads source images through
 * helper and first discards every derived bitmap, the mask, the point cloud and the pseudocolour
 * state. startCalculationOptions writes the dialog's config back through setCurConfig and
 * reinitAndCalc, can feed the source images to the API for a disparity image for the height-range
 * wizard, and then redraws the pseudocolour maps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TDx.TDxInput;

using cSharpWrapper;


namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        /// <summary>
        /// Reads command-line options. Numeric values are clamped into fixed ranges, and a value
        /// that is not a number makes Convert throw.
        /// </summary>
        private void parseInputArgs(String[] args)
        {
            // Every index is tested against every option and values are not skipped, so a value is
            // also checked as an option name. For example "--configFile --offline" stores
            // "--offline" as the config file and also sets offline mode. When an option repeats,
            // the last occurrence wins.
            for (int i = 0, numArgs = args.Length; i < numArgs; i++)
            {
                // Only the words "loadAndCalc" and "load" after "--mode" are recognised; any other
                // word is ignored. Example: "--mode load a.raw b.raw" sets m_loadPath to "a.raw"
                // and m_loadPath2 to "b.raw" and leaves m_doLoadAndCalc as it was.
                if (args[i].Equals("--mode"))
                {
                    if (numArgs > i + 1 && args[i + 1].Equals("loadAndCalc"))
                    {
                        // A path counts only if it does not start with "--". So "--mode
                        // loadAndCalc --offline" sets neither a path nor m_doLoadAndCalc.
                        if ((numArgs > i + 2) && !args[i + 2].StartsWith("--"))
                        {
                            m_loadPath = args[i + 2];
                            m_doLoadAndCalc = true;
                            // The second path is optional; with one path m_loadPath2 keeps its
                            // previous value.
                            if ((numArgs > i + 3) && !args[i + 3].StartsWith("--"))
                            {
                                m_loadPath2 = args[i + 3];
                            }
                        }
                    }
                    else if (numArgs > i + 1 && args[i + 1].Equals("load"))
                    {
                        if ((numArgs > i + 2) && !args[i + 2].StartsWith("--"))
                        {
                            m_loadPath = args[i + 2];
                            if ((numArgs > i + 3) && !args[i + 3].StartsWith("--"))
                            {
                                m_loadPath2 = args[i + 3];
                            }
                        }
                    }
                }

                // The window type is clamped to 0..10, so "12" becomes 10 and "-3" becomes 0. A
                // non-integer such as "2.5" makes Convert.ToInt32 throw, and nothing here catches
                // it.
                if (numArgs > i + 1 && args[i].Equals("--windowType"))
                {
                    int windowType = Convert.ToInt32(args[i + 1]);
                    m_configuration.api.config.windowType = Math.Max(Math.Min(windowType, 10), 0);
                }
                
                // The minimum gray value goes into config field mingw, clamped to 0..255, so "300"
                // becomes 255.0.
                if (numArgs > i + 1 && args[i].Equals("--minGrayVal"))
                {
                    // Dots are replaced with the current culture's currency separator so that
                    // "0.5" parses under a comma-decimal locale.
                    Double minGrayVal = Convert.ToDouble((args[i + 1]).Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator));
                    m_configuration.api.config.mingw = Math.Max(Math.Min(minGrayVal, 255.0), 0.0);
                }
                
                // This option is stored in config field MaxGradientWeight with the same 0..255
                // clamp.
                if (numArgs > i + 1 && args[i].Equals("--maxGrayVal"))
                {
                    Double maxGrayVal = Convert.ToDouble((args[i + 1]).Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator));
                    m_configuration.api.config.MaxGradientWeight = Math.Max(Math.Min(maxGrayVal, 255.0), 0.0);
                }
                // Same 0..255 clamp; "-1" becomes 0.0.
                if (numArgs > i + 1 && args[i].Equals("--minStdDevA"))
                {
                    Double minStdDevA = Convert.ToDouble((args[i + 1]).Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator));
                    m_configuration.api.config.minStdDevA = Math.Max(Math.Min(minStdDevA, 255.0), 0.0);
                }
                // Example: "--minKkf 1.7" stores 1.0 and "--minKkf 0.85" stores 0.85.
                if (numArgs > i + 1 && args[i].Equals("--minKkf"))
                {
                    Double minKkf = Convert.ToDouble((args[i + 1]).Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator));
                    // The correlation threshold is clamped to 0..1, while the gray values above
                    // are clamped to 0..255.
                    m_configuration.api.config.minKkf = Math.Max(Math.Min(minKkf, 1), 0.0);
                }
                // Clamped to 0..100, so "150" is stored as 100.0.
                if (numArgs > i + 1 && args[i].Equals("--maxConsistent"))
                {
                    Double maxConsistent = Convert.ToDouble((args[i + 1]).Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator));
                    m_configuration.api.config.maxConsistent = Math.Max(Math.Min(maxConsistent, 100.0), 0.0);
                }

                // Unlike the options above, the disparity start and end are stored as given, with
                // no clamping.
                if (numArgs > i + 1 && args[i].Equals("--dStart"))
                {
                    String dStart = args[i + 1];
                    m_configuration.api.config.dStart = Convert.ToInt32(dStart);
                }

                if (numArgs > i + 1 && args[i].Equals("--dEnd"))
                {
                    String dEnd = args[i + 1];
                    m_configuration.api.config.dEnd = Convert.ToInt32(dEnd);
                }
                // The port number is stored without a range check; it is not opened here.
                if (numArgs > i + 1 && args[i].Equals("--listen"))
                {
                    String listenPort = args[i + 1];
                    m_listenPort = Convert.ToInt32(listenPort);
                }
                // Takes no value. It also changes the title base that loadRawImageFromDisk later
                // puts in front of the file name.
                if (args[i].Equals("--offline"))
                {
                    m_offline = true;
                    m_mainWindowTitel = "Lanvovio 3D-Viewer (Offline-Mode)";
                }

                // Example: "--movingDemo 50" stores 100 and "--movingDemo 500" stores 500.
                if (numArgs > i + 1 && args[i].Equals("--movingDemo"))
                {
                    int movingDemo = Convert.ToInt32(args[i + 1]);
                    // The demo interval has a lower limit of 100.
                    m_movingDemo = Math.Max(100, movingDemo);
                }

                // Only the file name is recorded in the configuration; the file is not read here.
                if (numArgs > i + 1 && args[i].Equals("--configFile"))
                {
                    String cfgFn = args[i + 1];
                    m_configuration.m_curConfigFileStr = cfgFn;
                }

                // Takes no value and only sets the developer-mode flag in the configuration.
                if (args[i].Equals("--enableDevOptions"))
                {
                    m_configuration.enableDevloperMode = true;
                }
            }
        }

        /// <summary>
        /// Connects the 3D mouse and attaches its motion and key handlers. Without a device the
        /// viewer starts all the same.
        /// </summary>
        private void initSpaceNavigator()
        {
            // Any exception from creating or connecting the device is swallowed. If Connect
            // throws, device is already assigned but sensor and keyboard keep their earlier values
            // and no handlers are attached.
            try
            {
                device = new Device();
                device.Connect();
                sensor = device.Sensor;
                keyboard = device.Keyboard;
                // The handlers read the sensor and keyboard fields assigned just above, so these
                // must be set before events can arrive.
                sensor.Motion += new MotionHandler(sensorMotionHandler);
                keyboard.KeyDown += new KeyHandler(sensorKeyDownHandler);
                keyboard.KeyUp += new KeyHandler(sensorKeyUpHandler);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works with sensorKeyUpHandler as a press-and-release detector. A down event of key 31
        /// arms the flag, and a down event of any other key disarms it, so pressing a second key
        /// while 31 is held cancels the reset.
        /// </summary>
        private void sensorKeyDownHandler(int key)
        {
            // Key 31 is tracked for the reset; any other key clears the pressed flag.
            if (keyboard.IsKeyDown(key) && key == 31)
            {
                rightSensorKeyPressed = true;
            }
            else
            {
                rightSensorKeyPressed = false;
            }
            return;
        }

        private void sensorKeyUpHandler(int key)
        {
            // The view is reset only when key 31 is released after a recorded press.
            if (keyboard.IsKeyUp(key) && key == 31)
            {
                // The reset needs a key-31 down event first; a release without a recorded press
                // does nothing.
                if (rightSensorKeyPressed == true)
                {
                    reset3DView();
                }
            }
            else
            {
                // Releasing any other key also disarms the flag.
                rightSensorKeyPressed = false;
            }
            return;
        }

        /// <summary>
        /// Applies one 3D mouse sample to the current GL matrix: pan X/Y, exponential zoom from Z,
        /// then a rotation about the axis mapped through the inverse modelview.
        /// </summary>
        private void sensorMotionHandler()
        {
            // With PARAM_ZOOM_SENSITIVITY below, the zoom exponent comes to Z/1200 per sample.
            double PARAM_ZOOM_PRO_MM = 0.1;

            Vector3D translation;
            // Translation and rotation are read from the device for each motion event; the
            // rotation is an axis whose length carries the amount.
            translation = sensor.Translation;
            AngleAxis a;
            a = sensor.Rotation;

            // Copies the device values into WPF vectors so that the X rotation can be negated and
            // scaled below.
            System.Windows.Media.Media3D.Vector3D vec = new System.Windows.Media.Media3D.Vector3D(), rot = new System.Windows.Media.Media3D.Vector3D();

            vec.X = translation.X;
            vec.Y = translation.Y;
            vec.Z = translation.Z;

            rot.X = a.X;
            rot.Y = a.Y;
            rot.Z = a.Z;

            float PARAM_TRANSLATION_SENSITIVITY = 1;

            // Pans by X and Y only, since Z is used for zoom. Each call multiplies onto the
            // current GL matrix without loading identity, so samples accumulate until the view is
            // reset.
            OpenTK.Graphics.OpenGL.GL.Translate(vec.X / PARAM_TRANSLATION_SENSITIVITY, vec.Y / PARAM_TRANSLATION_SENSITIVITY, 0);

            double PARAM_ZOOM_SENSITIVITY = 120;

            // The zoom is exponential, so equal pushes give equal factors. Example: Z=120 gives
            // exp(0.1), about 1.105. The factor is also added to m_absoluterZoomfaktor.
            double finalZoom = Math.Exp(PARAM_ZOOM_PRO_MM * vec.Z / PARAM_ZOOM_SENSITIVITY);

            // Holds the product of all zoom factors so far; two samples with Z=120 give about
            // 1.105 * 1.105 ≈ 1.221.
            m_absoluterZoomfaktor *= finalZoom;             
            
            // A uniform scale, so proportions are kept; exp never returns zero, so the matrix
            // stays invertible for the step below.
            OpenTK.Graphics.OpenGL.GL.Scale(finalZoom, finalZoom, finalZoom);

            // The negated X is also what the status bar shows at the end.
            rot.X = -rot.X;

            float PARAM_ROTATION_SENSITIVITY = 0.1f;

            // Dividing by 0.1 multiplies by 10; a device X rotation of 0.5 becomes 5.
            double uin_deg = rot.X / PARAM_ROTATION_SENSITIVITY;
            double vin_deg = rot.Y / PARAM_ROTATION_SENSITIVITY;
            double win_deg = rot.Z / PARAM_ROTATION_SENSITIVITY;

            double angle, u, v, w;

            int[] GL_VIEWPORT = new int[4];
            // Index 2 of the viewport array is its width in pixels.
            OpenTK.Graphics.OpenGL.GL.GetInteger(OpenTK.Graphics.OpenGL.GetPName.Viewport, GL_VIEWPORT);
            // The rotation angle is the length of the axis vector, scaled by 180/(viewport
            // width+1). The +1 avoids a division by zero.
            angle = -Math.Sqrt(uin_deg * uin_deg + vin_deg * vin_deg + win_deg * win_deg) / (GL_VIEWPORT[2] + 1) * 180;
            // Example for the angle above: an axis of 3, 4, 0 after scaling and a 799-pixel-wide
            // viewport give -5/800*180 = -1.125 degrees.
            double[] GL_MODELVIEW_MATRIX = new double[16];
            // GL hands the modelview matrix back as 16 doubles in column-major order.
            OpenTK.Graphics.OpenGL.GL.GetDouble(OpenTK.Graphics.OpenGL.GetPName.ModelviewMatrix, GL_MODELVIEW_MATRIX);

            // GL returns the matrix in column-major order; these indices transpose it into the
            // Matrix4 row layout.
            OpenTK.Matrix4 modelview = new OpenTK.Matrix4(
                                    (float)GL_MODELVIEW_MATRIX[0],
                                    (float)GL_MODELVIEW_MATRIX[4],
                                    (float)GL_MODELVIEW_MATRIX[8],
                                    (float)GL_MODELVIEW_MATRIX[12],
                                    (float)GL_MODELVIEW_MATRIX[1],
                                    (float)GL_MODELVIEW_MATRIX[5],
                                    (float)GL_MODELVIEW_MATRIX[9],
                                    (float)GL_MODELVIEW_MATRIX[13],
                                    (float)GL_MODELVIEW_MATRIX[2],
                                    (float)GL_MODELVIEW_MATRIX[6],
                                    (float)GL_MODELVIEW_MATRIX[10],
                                    (float)GL_MODELVIEW_MATRIX[14],
                                    (float)GL_MODELVIEW_MATRIX[3],
                                    (float)GL_MODELVIEW_MATRIX[7],
                                    (float)GL_MODELVIEW_MATRIX[11],
                                    (float)GL_MODELVIEW_MATRIX[15]);
        
            // The inverse undoes the accumulated rotations, so a device twist turns the model
            // about the screen axis whatever its current orientation.
            OpenTK.Matrix4 modelviewInv = OpenTK.Matrix4.Invert(modelview);
            // Maps the device axis from eye space into object space using the upper 3x3 of the
            // inverse modelview.
            u = modelviewInv.M11 * uin_deg + modelviewInv.M21 * vin_deg + modelviewInv.M31 * win_deg;
            // Together u, v and w form the object-space rotation axis; GL.Rotate normalises it, so
            // only its direction matters.
            v = modelviewInv.M12 * uin_deg + modelviewInv.M22 * vin_deg + modelviewInv.M32 * win_deg;
            w = modelviewInv.M13 * uin_deg + modelviewInv.M23 * vin_deg + modelviewInv.M33 * win_deg;

            // Rotates about the model centre.
            OpenTK.Graphics.OpenGL.GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0.0);

            // The negative angle and the negated X above together set the direction in which the
            // model turns relative to the device.
            OpenTK.Graphics.OpenGL.GL.Rotate(angle, u, v, w);
            // Only the X and Y of the model centre are used; Z stays at 0.
            OpenTK.Graphics.OpenGL.GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0.0);

           
            // Repaints the GL control so that the changed matrix is shown right away.
            glControl1.Refresh();

            toolStripStatusGrayValueLabel.Text = "3d-Device";
            toolStripStatusGrayValueLabel.Visible = true;

            // Shows the rotation values of this sample, with X already negated.
            toolStripStatusGrayValue.Text = "X: " + rot.X + " Y: " + rot.Y + " Z: " + rot.Z;
            toolStripStatusGrayValue.Visible = true;
        }

        private bool loadCompactRawImageFromDisk(string fnInput)
        {
            // A single source, so the second path is passed as an empty string.
            return loadRawImageFromDisk(fnInput, "", 1);
        }
        private bool loadDualRawImageFromDisk(string fnInput, string fnInput2)
        {
            // Two sources, one path for each camera.
            return loadRawImageFromDisk(fnInput, fnInput2, 2);
        }

        /// <summary>
        /// Loads raw images and clears all derived results, masks and the point cloud, so that
        /// nothing from the previous image survives. Returns whether loading succeeded.
        /// </summary>
        private unsafe bool loadRawImageFromDisk(string fnInput, string fnInput2, int numSources)
        {
            // A fresh viewer config is built from m_configuration on each load and handed by ref
            // to the helper.
            m_lastViewerCfg = new config3DViewer(m_configuration);

            // skipSettingConfig is true, so the crop window comes unchanged from m_configuration.
            m_validImageLoaded = helper.loadRawImageFromDisk(ref m_lastViewerCfg, m_configuration, ref fnInput, ref fnInput2, numSources,
                ref m_pkg3d.m_imgRaw.m_sourceImgA, ref m_pkg3d.m_imgRaw.m_sourceImgB, ref m_pkg3d.m_imgRaw.m_cutSourceImgA, ref m_pkg3d.m_imgRaw.m_cutSourceImgB,
                true, m_offline, ref m_inputIsGray);

            // Clearing runs whether or not loading succeeded, so after a failure the views are
            // empty and m_oriHeight and m_oriWidth are zero.
            oriPictureBoxMini.Image = null;
            oriPictureBoxMini.Refresh();
            // result Tabs
            tabObject_ConfMap.clearDisplayImg();
            // All result tabs are emptied, because their images were computed from the previous
            // input.
            tabObject_HeightMap.clearDisplayImg();
            tabObject_RectImgA.clearDisplayImg();
            tabObject_RectImgB.clearDisplayImg();

            // src Tabs
            tabObject_RawImgA.clearDisplayImg();
            tabObject_RawImgB.clearDisplayImg();

            // Derived bitmaps in m_pkg3d are disposed so that none can be drawn or reused with the
            // new input.
            helper.disposeBitmap(ref m_pkg3d.m_imgRect.m_rectImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgRectB.m_rectImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgHeightMap.m_heightmapImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgConfMap.m_confMapImg);
            helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_MaskImg_24bit);

                       
            // The tab objects keep their own origin bitmaps, which are disposed separately.
            helper.disposeBitmap(ref tabObject_RectImgA.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_RectImgB.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_HeightMap.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_ConfMap.m_imgObj.m_img_Origin);
            helper.disposeBitmap(ref tabObject_MaskImg.m_imgObj.m_img_Origin);
            
            // A newly loaded raw image never keeps an earlier mask: the tab, the flag and the API
            // mask are all cleared.
            tabControl1.TabPages.Remove(tabPage_MaskImg);
            m_MaskLoaded = false;
            if (m_configuration.api.isStarted())
            {
                // The API mask is only cleared when the API is running.
                m_configuration.api.setImageMask(null);
            }

            //Delete complete Point Cloud
            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null)
            {
                // The collection is forced only when a point cloud existed.
                m_pkg3d.m_imgP3d.m_p3dInFloat = null;
                // The point cloud can be large; a collection is forced so the memory is freed
                // before the next calculation.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            // Zero dimensions remain only if loading fails; on success they are set from the
            // configuration below.
            m_oriHeight = 0;
            m_oriWidth = 0;

            rectPictureBoxMini.Image = null;
            rectPictureBoxMini.Refresh();
            dispPictureBoxMini.Image = null;
            dispPictureBoxMini.Refresh();
            
            // With the ROI invalid, optionsToolStripMenuItem_Click passes pcmAvailable as false
            // until a new ROI is chosen.
            m_pcm.m_pcmRoiIsValid = false;
            m_pcm.m_drawPcm = false;

            // These flags are set whether or not the load succeeded and are read by the rendering
            // code.
            m_reloadTexture = true;
            m_reset3DViewAfterRendering = true;
            m_needRenderFirstRoi = true;
            m_useNewRender = true;
            if (m_validImageLoaded)
            {
                // The full source image goes to the mini preview, while the tabs get the cut
                // images.
                oriPictureBoxMini.Image = m_pkg3d.m_imgRaw.m_sourceImgA;
                oriPictureBoxMini.Refresh();

                tabObject_RawImgA.showOriginImgInTab(m_pkg3d.m_imgRaw.m_cutSourceImgA);
                tabObject_RawImgB.showOriginImgInTab(m_pkg3d.m_imgRaw.m_cutSourceImgB);

                // Dimensions come from the configuration through helper, not from the bitmap size.
                m_oriHeight = helper.getRealHeight(m_configuration);
                m_oriWidth = helper.getRealWidth(m_configuration);

                // The 2D listener view is reset before the 3D view, so both start from the new
                // image.
                m_hdl_zoomscroll.reset2DViewInListener();
                reset3DView();

                // The substring keeps everything before the last dot, the same as Substring(0,
                // extPos); "scan.raw" becomes "scan".
                int extPos = fnInput.LastIndexOf(".");
                if (extPos != -1)
                {
                    // The title shows the path without its extension.
                    this.Text = m_mainWindowTitel + " - " + fnInput.Substring(0, fnInput.Length - (fnInput.Length - extPos));
                }
                else
                {
                    this.Text = m_mainWindowTitel + " - " + fnInput;
                }

                // Reapplied after each successful load, so the UI matches the current matching
                // method.
                applyMatchingMethodConditions();
            }
            // Callers get the helper's result; the state above has already been cleared in either
            // case.
            return m_validImageLoaded;
        }

        private unsafe void loadMaskImageFromDisk(string fnInput)
        {
            Boolean apiStarted = m_configuration.api.isStarted();
            // The mask helper overwrites m_lastViewerCfg with a fresh copy of m_configuration.
            if (helper.loadMaskImageFromDisk(ref m_lastViewerCfg, m_configuration, ref fnInput, ref m_pkg3d.m_imgRaw.m_sourceImgA, ref m_pkg3d.m_imgRaw.m_MaskImg_24bit, true, m_offline, ref m_inputIsGray))
            {
                // The tab is added only once, however often a mask is loaded.
                if (!tabControl1.TabPages.Contains(tabPage_MaskImg))
                {
                    tabControl1.TabPages.Add(tabPage_MaskImg);
                }
                // The menu check mark follows a successful load.
                enableMaskToolStripMenuItem.Checked = true;
                tabObject_MaskImg.showOriginImgInTab(m_pkg3d.m_imgRaw.m_MaskImg_24bit);
                m_MaskLoaded = true;
                // The API mask is reset before getImgsFromApi; how the mask then reaches the API
                // is not handled here.
                m_configuration.api.setImageMask(null);

                // Results are fetched from the API again after the mask loads.
                getImgsFromApi();
            }
            else
            {
                // On failure every mask is removed, including one that was loaded earlier.
                helper.disposeBitmap(ref tabObject_MaskImg.m_imgObj.m_img_Origin);
                helper.disposeBitmap(ref m_pkg3d.m_imgRaw.m_MaskImg_24bit);
                tabControl1.TabPages.Remove(tabPage_MaskImg);
                m_MaskLoaded = false;
                m_configuration.api.setImageMask(null);
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens on tab 0. A pseudocolour map counts as available only when the ROI is valid,
            // its bitmap exists and drawing is on.
            startCalculationOptions(sender, e, 0, (m_pcm.m_pcmRoiIsValid && (m_pcm.m_pcmBmp != null) && m_pcm.m_drawPcm));
        }

        /// <summary>
        /// Shows the options dialog, applies the config, may recalculate, and runs the height-range
        /// wizard. It always redraws the pseudocolour maps and restores the menus afterwards.
        /// </summary>
        private unsafe void startCalculationOptions(object sender, EventArgs e, int tabIdx, Boolean pcmAvailable)
        {
            // A failed read only shows an error; the dialog still opens with whatever the config
            // holds.
            if(!m_configuration.api.getConfig())
            {
                errorOccured("Can't load config / Can't load defaults!");
            }

            // Holds the disparity range from before the wizard so that a cancel or failure can
            // restore it.
            int dispStart = 0, dispEnd = 0;

            // The wizard is offered only when an image is loaded and both the rectified image and
            // the height map exist with the configured real height; a 480-row height map against a
            // real height of 960 disables it.
            Boolean enableWizard = m_validImageLoaded;
            enableWizard &= (m_pkg3d.m_imgRect.m_rectImg != null);
            enableWizard &= (m_pkg3d.m_imgHeightMap.m_heightmapImg != null);
            if (m_pkg3d.m_imgRect.m_rectImg != null)
                enableWizard &= (m_pkg3d.m_imgRect.m_rectImg.Height == helper.getRealHeight(m_configuration));
            if (m_pkg3d.m_imgHeightMap.m_heightmapImg != null)
                enableWizard &= (m_pkg3d.m_imgHeightMap.m_heightmapImg.Height == helper.getRealHeight(m_configuration));

            float upperDispLimit = 0;
            float lowerDispLimit = 0;
            // Converts dStart and dEnd to millimetres through pointers; the upper limit comes from
            // dStart and the lower from dEnd.
            m_configuration.api.dispToMm(&upperDispLimit, m_configuration.api.config.dStart, false);
            m_configuration.api.dispToMm(&lowerDispLimit, m_configuration.api.config.dEnd, false);

            if(!m_pcmVisualPara.m_firstUsePcm)
            {
                // Saved values are read back through readValuesFromReg unless this is the first
                // use of the pseudocolour map.
                m_pcmVisualPara.readValuesFromReg();
            }
            // Rounds the limits to 0.001 mm, outwards: up for the upper limit and down for the
            // lower one.
            upperDispLimit = (float)Math.Ceiling((decimal)(upperDispLimit * 1000)) / 1000;
            // Example: 12.3451 becomes 12.346 as the upper limit and 12.345 as the lower.
            lowerDispLimit = (float)Math.Floor((decimal)(lowerDispLimit * 1000)) / 1000;
            // m_pcmVisualPara is passed by ref, so the dialog edits the same visual parameters
            // that are saved later in this method.
            calculationOptions dlgCalcOs = new calculationOptions(m_configuration, m_inputIsGray, m_offline, enableWizard, tabIdx, pcmAvailable, ref m_pcmVisualPara);
            // All three dialog events go to one handler, HandleCustomEvent.
            dlgCalcOs.onDefinedStartChanged += new EventHandler(HandleCustomEvent);
            dlgCalcOs.onDefinedEndChanged += new EventHandler(HandleCustomEvent);
            dlgCalcOs.modusChanged += new EventHandler(HandleCustomEvent);
            // Modal: the code below runs only after the dialog closes.
            dlgCalcOs.ShowDialog();

            // A reset clears the input data and pushes the config to the listeners, whether or not
            // other settings changed.
            if (dlgCalcOs.doResetLastImg())
            {
                cleanupInputData();
                updateListenersFromNewConfig(m_configuration);
            }
            // The 3D view is reset on every close of the dialog.
            reset3DView();

            float minHeight, maxHeight;

            // Config write-back, recalculation and the wizard happen only when the dialog reports
            // changed settings.
            if (dlgCalcOs.settingsChanged())
            {
                if(dlgCalcOs.m_doCalculation)
                {
                    // Output data is cleared when the dialog's m_doCalculation flag is set.
                    cleanupOutputData();
                }

                Boolean doCalc = true;
                // A caller can suppress recalculation through the event args, even when the dialog
                // requests it.
                if(e is calculationOptions.ShowOptionsDlgEventArgs)
                {
                    doCalc = ((calculationOptions.ShowOptionsDlgEventArgs)e).doCalculation;
                }
                // From here on m_configuration is the dialog's copy; earlier references to the old
                // object do not see later changes.
                m_configuration = dlgCalcOs.getConfig();

                if (m_pkg3d.m_imgRaw.m_sourceImgA != null)
                {
                    // The image height always follows the loaded source image A, overriding the
                    // dialog's value.
                    m_configuration.api.config.imgHeight = m_pkg3d.m_imgRaw.m_sourceImgA.Height;
                }

                // Online, the config goes through reinitAndCalc and may run the wizard; offline,
                // the config is only written with setCurConfig.
                if (m_offline == false)
                {
                    int newStart = 0;
                    int newEnd = 0;

                    // The wizard's new range is read here, but it goes into the config only after
                    // a successful calculation.
                    if (dlgCalcOs.doStartHeightRangeWizard())
                    {
                        dispStart = m_configuration.api.config.dStart;
                        dispEnd = m_configuration.api.config.dEnd;
                        // The wizard range is read before reinitAndCalc, and the old range is
                        // saved so it can be restored on cancel.
                        if (!(dlgCalcOs.getMinMaxHeightRange(out newStart, out newEnd)))
                        {
                            // Returning here skips everything below, including the
                            // visual-parameter save, the menu update and the cursor reset.
                            errorOccured("Wizard not available!");
                            return;
                        }
                    }

                    bool success = true;
                    // Recalculates only when the dialog asks for it and the caller's event args
                    // allow it.
                    success = reinitAndCalc(dlgCalcOs.doCalculation() && doCalc);

                    this.Cursor = Cursors.Default;
                    
                    // The wizard needs both the rectified image and the height map.
                    if (m_configuration.api.config.doCalcRectifiedImage && m_configuration.api.config.doCalcHeightImage)
                    {
                        if (dlgCalcOs.doStartHeightRangeWizard())
                        {

                            // The wizard runs only after a successful calculation; otherwise the
                            // old range is restored in the else branch.
                            if (success)
                            {
                                this.Cursor = Cursors.WaitCursor;
                                // The wizard's range is written and the API reinitialised before
                                // the source images are passed in again.
                                m_configuration.api.config.dStart = newStart;
                                m_configuration.api.config.dEnd = newEnd;
                                m_configuration.api.setConfig();
                                m_configuration.api.reinitialize();

                                // The whole source image is locked, not the cut window.
                                Rectangle rectA = new Rectangle(0, 0, m_pkg3d.m_imgRaw.m_sourceImgA.Width, m_pkg3d.m_imgRaw.m_sourceImgA.Height);
                                // Locked as 24bppRgb whatever the source format is; the size is
                                // height*stride.
                                BitmapData bitmapData = m_pkg3d.m_imgRaw.m_sourceImgA.LockBits(rectA, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                                // Example: 640 pixels wide gives a stride of 1920, so 480 rows
                                // give 921600 bytes. GDI+ pads each row to a multiple of 4, so a
                                // width of 641 gives a stride of 1924.
                                UInt64 dataSize = Convert.ToUInt64(m_pkg3d.m_imgRaw.m_sourceImgA.Height * bitmapData.Stride);
                                // Source 0 is the left (A) image; its channel count and bits per
                                // pixel come from the general settings.
                                int ret = m_configuration.api.setSrcImgInfo(0, m_pkg3d.m_imgRaw.m_sourceImgA.Width, m_pkg3d.m_imgRaw.m_sourceImgA.Height, m_configuration.m_generalSettings.m_imgChannel, m_configuration.m_generalSettings.m_imgBPP, bitmapData.Stride, dataSize);
                                // GDI+ stores 24-bit pixels as blue, green, red, hence the BGR
                                // order.
                                ret = m_configuration.api.setSrcImgChannelOrder(0, channelOrder.CO_BGR);
                                IntPtr tempIptr = bitmapData.Scan0;
                                unsafe
                                {
                                    // The bytes are copied into unmanaged memory, so the API
                                    // pointer stays valid after UnlockBits. The managed array is
                                    // only a temporary hop.
                                    IntPtr ptrP0 = Marshal.AllocHGlobal(Convert.ToInt32(dataSize));
                                    byte* imgPtrLeft = (byte*)ptrP0.ToPointer();
                                    Byte[] myBytes = new Byte[dataSize];
                                    Marshal.Copy(tempIptr, myBytes, 0, Convert.ToInt32(dataSize));
                                    Marshal.Copy(myBytes, 0, ((IntPtr)(void*)imgPtrLeft), Convert.ToInt32(dataSize));
                                    m_pkg3d.m_imgRaw.m_sourceImgA.UnlockBits(bitmapData);

                                    BitmapData bitmapDataB = null;
                                    byte* imgPtrRight = null;
                                    // A second source buffer is prepared only for two cameras.
                                    if (m_configuration.api.config.numCams == 2)
                                    {
                                        rectA = new Rectangle(0, 0, m_pkg3d.m_imgRaw.m_sourceImgB.Width, m_pkg3d.m_imgRaw.m_sourceImgB.Height);
                                        bitmapDataB = m_pkg3d.m_imgRaw.m_sourceImgB.LockBits(rectA, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                                        dataSize = Convert.ToUInt64(m_pkg3d.m_imgRaw.m_sourceImgB.Height * bitmapDataB.Stride);
                                        ret = m_configuration.api.setSrcImgInfo(1, m_pkg3d.m_imgRaw.m_sourceImgB.Width, m_pkg3d.m_imgRaw.m_sourceImgB.Height, m_configuration.m_generalSettings.m_imgChannel, m_configuration.m_generalSettings.m_imgBPP, bitmapDataB.Stride, dataSize);
                                        ret = m_configuration.api.setSrcImgChannelOrder(1, channelOrder.CO_BGR);
                                        IntPtr tempIptrB = bitmapDataB.Scan0;



                                        // ptrP0 is reused for the right buffer; the left address
                                        // is still held in imgPtrLeft.
                                        ptrP0 = Marshal.AllocHGlobal(Convert.ToInt32(dataSize));
                                        imgPtrRight = (byte*)ptrP0.ToPointer();
                                        Byte[] myBytesB = new Byte[dataSize];
                                        Marshal.Copy(tempIptrB, myBytesB, 0, Convert.ToInt32(dataSize));
                                        Marshal.Copy(myBytesB, 0, ((IntPtr)(void*)imgPtrRight), Convert.ToInt32(dataSize));
                                        m_pkg3d.m_imgRaw.m_sourceImgB.UnlockBits(bitmapDataB);
                                    }
                                    // The API has to be started before the source pointers are set
                                    // and marked loaded.
                                    ret = m_configuration.api.start();
                                    // Index 0 takes the left buffer and index 1 the right.
                                    ret = m_configuration.api.setSrcImgPtr(0, imgPtrLeft);
                                    if (m_configuration.api.config.numCams == 2)
                                    {
                                        ret |= m_configuration.api.setSrcImgPtr(1, imgPtrRight);
                                    }

                                    ret |= m_configuration.api.setSrcImgLoaded(0);
                                    if (m_configuration.api.config.numCams == 2)
                                    {
                                        ret |= m_configuration.api.setSrcImgLoaded(1);
                                        // The wait is called with the camera count, 2 here and 1
                                        // in the single-camera branch.
                                        if (!m_configuration.api.blockUntilImageIsLoaded(2))
                                        {
                                            // On a failed wait the right buffer is freed and the
                                            // exception leaves this method; nothing here catches
                                            // it.
                                            Marshal.FreeHGlobal(((IntPtr)(void*)imgPtrRight));
                                            errorOccured("Blocking (till image is loaded) failed!");
                                            throw new Exception("Blocking (till image is loaded) failed!");
                                        }
                                        Marshal.FreeHGlobal(((IntPtr)(void*)imgPtrRight));
                                    }
                                    else
                                    {
                                        if (!m_configuration.api.blockUntilImageIsLoaded(1))
                                        {
                                            Marshal.FreeHGlobal(((IntPtr)(void*)imgPtrLeft));
                                            errorOccured("Blocking (till image is loaded) failed!");
                                            throw new Exception("Blocking (till image is loaded) failed!");
                                        }

                                    }

                                    // The left buffer is freed once the API reports the image
                                    // loaded. The right one is freed above in the two-camera
                                    // branch.
                                    Marshal.FreeHGlobal(((IntPtr)(void*)imgPtrLeft));

                                    int wid = 0, high = 0, dist = 0;
                                    UInt64 buf_size = 0;
                                    // Reads the width, height, a value named dist and the buffer
                                    // size of the disparity output before waiting for it.
                                    ret = m_configuration.api.getDestImgInfo(outImgType.outDispRect, &wid, &high, &dist, &buf_size);
                                    // The timeout is given in milliseconds: 30 seconds in the
                                    // settings becomes 30000.
                                    ret = m_configuration.api.getNextImgBlocking(m_configuration.m_localSettings.m_timeoutInSec * 1000);

                                    // getLastImage may repoint curImgTmpPtr, so the buffer
                                    // allocated here (tempPtr2) is what gets freed below.
                                    IntPtr tempPtr2 = Marshal.AllocHGlobal((IntPtr)((Int64)(buf_size)));
                                    byte* curImgTmpPtr = (byte*)tempPtr2.ToPointer();
                                    ret = m_configuration.api.getLastImage(outImgType.outDispRect, &curImgTmpPtr);

                                    // A grayscale bitmap is built by copying each disparity byte
                                    // into red, green and blue alike.
                                    Bitmap dispImage = new Bitmap(wid, high, PixelFormat.Format24bppRgb);
                                    for (int y = 0; y < high; y++)
                                    {
                                        for (int x = 0; x < wid; x++)
                                        {
                                            // The disparity buffer is read as one byte per pixel
                                            // without padding, using wid as the row length.
                                            int pixIdx = y * wid + x;

                                            // A byte value of 0 gives black and 255 gives white.
                                            int res = curImgTmpPtr[pixIdx];
                                            dispImage.SetPixel(x, y, Color.FromArgb(res, res, res));
                                        }
                                    }
                                    // The wait cursor is reset before the modal wizard so the user
                                    // can interact with it.
                                    this.Cursor = Cursors.Default;
                                    // The wizard gets the pre-wizard range, rectified image A, the
                                    // disparity image, the float height map, the image dimensions
                                    // and the dialog's disparity limits.
                                    disparityWizard dlgDispWiz = new disparityWizard(m_configuration, dispStart, dispEnd,
                                        tabObject_RectImgA.m_imgObj.m_img_Origin, dispImage, m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriHeight, m_oriWidth, dlgCalcOs.getLowerDispLimit(), dlgCalcOs.getUpperDispLimit());
                                    dlgDispWiz.ShowDialog();
                                    if (dlgDispWiz.doApply())
                                    {
                                        // The wizard's range is still in the config here, so
                                        // applying recalculates with it.
                                        reinitAndCalc(true);
                                    }
                                    else
                                    {
                                        // Cancelling the wizard restores the earlier disparity
                                        // range in the API.
                                        m_configuration.api.config.dStart = dispStart;
                                        m_configuration.api.config.dEnd = dispEnd;
                                        m_configuration.api.setConfig();
                                    }

                                    // The output buffer is freed only after the wizard has closed.
                                    Marshal.FreeHGlobal(tempPtr2);
                                }

                            }
                            else
                            {
                                // After a failed calculation the pre-wizard range is written back
                                // to the API.
                                m_configuration.api.config.dStart = dispStart;
                                m_configuration.api.config.dEnd = dispEnd;
                                m_configuration.api.setConfig();
                            }

                        }
                        // The map is redrawn only for a valid ROI with drawing enabled.
                        if (m_pcm.m_pcmRoiIsValid && m_pcm.m_drawPcm)
                        {
                            // A new bitmap the size of the ROI replaces the old one on each
                            // redraw.
                            m_pcm.m_pcmBmp = new Bitmap(m_pcm.m_pcmRoi.Width, m_pcm.m_pcmRoi.Height, PixelFormat.Format24bppRgb);

                            if (m_pcmVisualPara.m_useAbsoluteDStartDEnd)
                            {
                                float minValue = 0.0f, maxValue = 0.0f;
                                // In absolute mode the millimetre bounds for blue and red are
                                // converted to gray values before the map is computed.
                                helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedStartDistMmBlue, ref minValue);
                                helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedEndDistMmRed, ref maxValue);
                                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, true, minValue, maxValue);
                            }
                            else
                            {
                                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, false, 0.0f, 0.0f);
                            }
                            foreach (TabObject tabObj in m_tabObjects)
                            {
                                // The same tab filter as at the end of this method.
                                if((tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA)
                                    && (tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB)
                                    && (tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RECTIMGB)
                                    )
                                {
                                    tabObj.updatePseudoColorMap(m_pcm);
                                }
                            }
                        }                        
                    }
                    else
                    {
                        // Shown when either image is disabled; the wizard and the pseudocolour
                        // redraw are then skipped.
                        helper.infoBox("Rectified image(A) or height map is not enabled. This will cause problem of further calculation and visualization. \nPlease set doCalcRectifiedImage=1 and doCalcHeightImage=1 in config file, \nor enable both in Viewer in tab \"Calculation\" -> \"Options\" -> \"Advanced Parameters\"");
                    }
                    
                }
                else
                {
                    // Offline: the map is redrawn from the current height map before the config is
                    // written, without reinitialising.
                    if (m_pcm.m_pcmRoiIsValid && m_pcm.m_drawPcm)
                    {
                        m_pcm.m_pcmBmp = new Bitmap(m_pcm.m_pcmRoi.Width, m_pcm.m_pcmRoi.Height, PixelFormat.Format24bppRgb);

                        if (m_pcmVisualPara.m_useAbsoluteDStartDEnd)
                        {
                            float minValue = 0.0f, maxValue = 0.0f;
                            helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedStartDistMmBlue, ref minValue);
                            helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedEndDistMmRed, ref maxValue);
                            m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, true, minValue, maxValue);
                        }
                        else
                        {
                            m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, false, 0.0f, 0.0f);
                        }
                        foreach (TabObject tabObj in m_tabObjects)
                        {
                            if ((tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA)
                                && (tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB)
                                && (tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RECTIMGB)
                                )
                            {
                                tabObj.updatePseudoColorMap(m_pcm);
                            }
                        }
                    }
                    setCurConfig();
                }
                // The listeners get the new config in both the online and offline branches.
                updateListenersFromNewConfig(m_configuration);
            }

            // Called here and again after the menus are enabled below.
            applyMatchingMethodConditions();

            // The visual parameters are saved on every close of the dialog, changed or not.
            m_pcmVisualPara.writeValuesToReg();
            minHeight = 0.0f;
            maxHeight = 0.0f;
            // A user range counts only when neither bound is at its float.MinValue or
            // float.MaxValue sentinel and end is above start; start 2.0 with end 1.0 falls back to
            // the default.
            if ((m_pcmVisualPara.m_definedStartDistMmBlue != float.MinValue)
              && (m_pcmVisualPara.m_definedEndDistMmRed != float.MaxValue)
              && (m_pcmVisualPara.m_definedEndDistMmRed > m_pcmVisualPara.m_definedStartDistMmBlue))
            {
                helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedStartDistMmBlue, ref minHeight);
                helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedEndDistMmRed, ref maxHeight);
            }
            else
            {
                // Without a valid user range the gray range spans all 256 levels plus a fraction:
                // 1/256 to 255+255/256.
                minHeight = (float)(1.0 / 256.0);
                // Numerically, 0.00390625 to 255.99609375.
                maxHeight = (float)(255.0 + (255.0 / 256.0));
            }
            // This last redraw runs whatever the dialog returned; minHeight and maxHeight matter
            // only in absolute mode.
            if (m_pcmVisualPara.m_useAbsoluteDStartDEnd)
            {
                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, true, minHeight, maxHeight);
            }
            else
            {
                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, false, 0.0f, 0.0f);
            }
            foreach (TabObject tabObj in m_tabObjects)
            {
                // The raw images and rectified image B never get a pseudocolour overlay.
                if ((tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA)
                    && (tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB)
                    && (tabObj.m_imgType != TabObject.imgType.IMG_TYPE_RECTIMGB)
                    )
                {
                    tabObj.updatePseudoColorMap(m_pcm);
                }
            }
            // Repaints the GL view directly, with null event args.
            glControl1_Paint(sender, null);
            // Menus are switched only for one or two cameras; any other count leaves them
            // unchanged.
            if (m_configuration.api.config.numCams == 1)
            {
                enableMenuFor1Cam();
            }
            else if (m_configuration.api.config.numCams == 2)
            {
                enableMenuFor2Cams();
            }
            applyMatchingMethodConditions();

            // The cursor is reset here because reinitAndCalc and the wizard branch set the wait
            // cursor.
            this.Cursor = Cursors.Default;
        }

        private bool setCurConfig()
        {
            this.Cursor = Cursors.WaitCursor;

            // In offline mode a negative result is not treated as an error, so this returns true.
            int ret = m_configuration.api.setConfig();
            string errorText = "";
            int errorTextLeng = 0;
            
            if (ret < 0 && m_offline == false)
            {
                this.Cursor = Cursors.Default;
                // The error text comes from the API, using the maximum length and language from
                // the general settings.
                m_configuration.api.errorToString(ref errorText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errorTextLeng, ret, m_configuration.m_generalSettings.m_errTextLang);
                errorOccured("Can't set config to CS-3D-Api!. ERR:" + ret + ". " + errorText);
                return false;
            }
            this.Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// Applies the config, reinitialises the API, checks the memory estimate and, if asked and
        /// an image is present, fetches the results. Returns false on any failure.
        /// </summary>
        private bool reinitAndCalc(bool doRecalc)
        {
            // ret starts at 0 and is OR-ed with reinitialize's result, so a negative result keeps
            // its sign.
            int ret = 0;
            string errorText = "";
            int errorTextLeng = 0;

            this.Cursor = Cursors.WaitCursor;
            // setCurConfig has already reported the error and reset the cursor.
            if (!setCurConfig())
            {
                return false;
            }
            // The flag is set before reinitialising and cleared again only on an online failure.
            m_apiInitialized = true;
            m_configuration.api.getConfig();
            ret |= m_configuration.api.reinitialize();
            // In offline mode, negative API results are not treated as errors.
            if (ret < 0 && m_offline == false)
            {
                this.Cursor = Cursors.Default;
                m_apiInitialized = false;
                m_configuration.api.errorToString(ref errorText, m_configuration.m_generalSettings.m_errTextMaxLength, ref errorTextLeng, ret, m_configuration.m_generalSettings.m_errTextLang);
                errorOccured("Can't initialize CS-3D-Api! ERR:" + ret + ". " + errorText);
                return false;
            }

            Boolean apiStarted = m_configuration.api.isStarted();
            // When the memory estimate refuses, nothing is calculated and false is returned.
            if (!helper.estimateTotalMemory(ref m_lastViewerCfg, m_configuration, doRecalc == false, apiStarted, m_MaskLoaded))
            {
                helper.infoBox("Calculation or 3D-visualization is cancelled!");
                return false;
            }

            // With no recalculation asked or no source image, this returns true without fetching
            // results.
            if (doRecalc && (m_pkg3d.m_imgRaw.m_sourceImgA != null))
            {
                if (!getImgsFromApi())
                    return false;
                return true;
            }
            else
                return true;
        }

        private void glControl1_Load(object sender, EventArgs e)
        {
            // The flag is set before the version check, so the control counts as loaded either
            // way.
            glIsLoaded = true;
            // Only a notice is shown; GL setup still goes ahead with a low OpenGL version.
            if (helper.openGLVerNotEnough())
            {
                helper.infoBox("Detected OpenGL version is too low to visualize the 3D model.\nThis probably occurs by using remote desktop protocol, or the local graphic card is not suitable.");
            }
            // GL setup runs after the version notice, if one is shown.
            glInit();
        }

    }
}

/*
 * Draws the OpenGL view and loads the shared 3D package m_pkg3d (rectified images, height map,
 * confidence map, point cloud), either from another process's memory or from the 3D calculation
 * API. The paint handler clears the buffers, scales, renders either the zoom ROI or the full
 * image, draws the axes and swaps buffers. updateImagesFromRemote reads one block described by a
 * control packet, routes it by type into m_pkg3d, then clears both ROIs and sets m_reloadTexture,
 * m_needRenderFirstRoi and m_useNewRender before calling Refresh, so the next paint rebuilds from
 * the new data. getImgsFromApi copies the source bitmaps into unmanaged buffers, hands them to the
 * API, starts it, waits for the load and the result, then fetches each enabled output into m_pkg3d
 * and updates the tab objects. Both loaders write m_oriWidth, m_oriHeight and m_renderRoi, which
 * later rendering reads.
 */
using cSharpWrapper;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using ReadWriteMemory;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static cSharpWrapper.cs_3d_structs;


namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        #region gl event handler

        /// <summary>
        /// Paint handler for the GL control. The steps run in a fixed order: clear, scale, draw the
        /// image, draw the axes, present. Drawing before the clear, or presenting before the axes
        /// are drawn, would leave stale or missing content in the shown frame.
        /// </summary>
        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            // Painting is skipped until glIsLoaded is set, so no GL call runs before the control
            // has finished loading.
            if (!glIsLoaded) { return; }

            // Both the colour and the depth buffer are cleared, so nothing from the previous frame
            // survives in either one.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);        //Clear changes in windows

            // Runs before any geometry is drawn, so what it sets up applies to everything rendered
            // in this frame.
            renderScale();  //scale object 

            // A valid ROI in the zoom/scroll handler limits rendering to that rectangle of the
            // image.
            if (m_hdl_zoomscroll.m_roi_isValid)
            {
                render(m_hdl_zoomscroll.m_imgRoi);
            }
            else
            {
                // With no zoom ROI the whole image is rendered, from the origin with the real
                // width and height taken from the configuration.
                int width = helper.getRealWidth(m_configuration);
                int height = helper.getRealHeight(m_configuration);
                render(new System.Drawing.Rectangle(0, 0, width, height));
            }

            // The settings flag chooses between axes with scales and plain axes. The plain axes
            // start at the ceiling of the model's minimum X and maximum Y at z = 0. For example,
            // minX = -12.3 and maxY = 45.2 give an origin of (-12, 46, 0).
            if (m_configuration.m_localSettings.m_doDisplayAxisScales)
            {
                renderAxis();
            }
            else
            {
                renderAxisWithoutScale(Math.Ceiling(m_3dModelInfo.minX), Math.Ceiling(m_3dModelInfo.maxY), 0);
            }
            // Presents the back buffer. Without this call nothing drawn above would appear on
            // screen.
            glControl1.SwapBuffers();
        }

        #endregion

        #region process images

        /// <summary>
        /// Update the images from remote memory space
        /// </summary>
        /// <param name="cp">the control packet describing the image in the remote process</param>
        /// <returns>
        /// 0: ok
        /// -1: make sure you are an admin
        /// </returns>
 
        private unsafe int updateImagesFromRemote(controlPacket cp)
        {
            // The wait cursor stays on for the whole read. Each of the three return paths below
            // sets it back to Default.
            this.Cursor = Cursors.WaitCursor;
            // Opens the remote process by the process id from the packet. The packet's unsigned id
            // is cast to int for the constructor.
            ProcessMemory pm = new ProcessMemory((int)cp.pid);
            // If the process check fails, the user is told and the method returns -1 before
            // StartProcess is called, so there is nothing to stop.
            if (!pm.CheckProcess())
            {
                helper.errorOccuredBox("Make sure your application is running or try running this as Admin");
                this.Cursor = Cursors.Default;
                return -1;
            }
            // StartProcess comes before ReadMem. Every later exit, including the early point-cloud
            // size failure, calls StopProcess.
            pm.StartProcess();
            // Reads exactly cp.size bytes starting at cp.address in the remote process.
            byte[] readBuffer = pm.ReadMem(cp.address, (int)cp.size);
            // Only point clouds have their size checked here. Both dimensions must be positive,
            // and the buffer must hold width × height × 3 floats. The product is taken in long, so
            // large images cannot overflow int. Example: 1920 × 1080 × 3 × 4 = 24,883,200 bytes
            // must not exceed readBuffer.LongLength.
            if ((outImgType)cp.type == outImgType.OUT_TYPE_3D_POINTS_XYZ
                && ((int)cp.width <= 0 || (int)cp.height <= 0 || readBuffer == null
                    || (long)(int)cp.width * (int)cp.height * 3 * sizeof(float) > readBuffer.LongLength))
            {
                helper.errorOccuredBox("Size of point cloud via remote does not match its dimensions");
                pm.StopProcess();
                this.Cursor = Cursors.Default;
                return -1;
            }
            // These dimensions become the shared image size that the updates below and later
            // rendering use.
            m_oriWidth = (int)cp.width;
            m_oriHeight = (int)cp.height;
            int tmpRet = 0;
            switch ((outImgType)cp.type)
            {
                case outImgType.OUT_TYPE_RECTIFIED:
                        // The fixed statement pins readBuffer, so the pointer stays valid while
                        // the update reads from it. In C#, fixed on a null or zero-length array
                        // yields a null pointer, which is the case the check below handles.
                        fixed (byte* p_arr = readBuffer)
                        {
                            // Passes the packet's channels, line pitch and cp.co through
                            // unchanged. The final 1 is the value that getImgsFromApi pairs with
                            // tab A, where 2 is paired with tab B.
                            tmpRet |= updateRectImgInPkg3d(p_arr, m_oriWidth, m_oriHeight, (int)cp.channels, (int)cp.linepitch, (int)cp.co, ref m_pkg3d, 1);
                            // A null pointer here means readBuffer was null or empty, so the
                            // displayed rectified image A is cleared instead of left stale.
                            if (p_arr == null)
                            {
                                tabObject_RectImgA.clearDisplayImg();
                            }                            
                        }                        
                    break;
                case outImgType.OUT_TYPE_DEPTH:
                    fixed (byte* p_arr = readBuffer)
                    {
                        // The height map uses the line pitch that the sender reported in the
                        // packet.
                        tmpRet |= updateHeightmapInPkg3d(p_arr, m_oriWidth, m_oriHeight, (int)cp.channels, (int)cp.linepitch, ref m_pkg3d);
                    }
                    break;
                case outImgType.OUT_TYPE_3D_POINTS_XYZ:
                    // A fresh array holds three floats (x, y, z) per pixel. The size check above
                    // guarantees readBuffer has at least that many bytes to copy.
                    m_pkg3d.m_imgP3d.m_p3dInFloat = new float[m_oriWidth * m_oriHeight * 3];
                    fixed (byte* xyzPtr = readBuffer)
                    {
                        // Copies the pinned raw bytes into the float array, reinterpreting each
                        // group of four bytes as one float. The count is in floats, not bytes.
                        Marshal.Copy((IntPtr)xyzPtr, m_pkg3d.m_imgP3d.m_p3dInFloat, 0, m_oriHeight * m_oriWidth * 3);
                    }
                   
                    // The render ROI is reset to the full image when it is empty, has a negative
                    // origin, or is larger or placed further out than the new size. Example: an
                    // old ROI width of 2000 on a 1280-wide cloud becomes (0, 0, 1280, height).
                    if (m_renderRoi.Width > m_oriWidth || m_renderRoi.Width <= 0 || m_renderRoi.Height > m_oriHeight || m_renderRoi.Height <= 0
                        || m_renderRoi.X < 0 || m_renderRoi.X > m_oriWidth || m_renderRoi.Y < 0 || m_renderRoi.Y > m_oriHeight)
                    {/*aktuellen Bildausschnitt an neue Bildsgröße anpassen*/
                        m_renderRoi.X = 0;
                        m_renderRoi.Y = 0;
                        m_renderRoi.Width = m_oriWidth;
                        m_renderRoi.Height = m_oriHeight;
                    }
                    // A one-shot request: the pending reset is consumed here and turned into
                    // m_reset3DViewAfterRendering. Only the first remote point cloud after the
                    // flag was set triggers it.
                    if (m_reset3DViewOnRemoteUpdate)
                    {
                        m_reset3DViewOnRemoteUpdate = false;
                        m_reset3DViewAfterRendering = true;
                    }
                    break;
                case outImgType.OUT_TYPE_CONF_MAP:
                    fixed (byte* p_arr = readBuffer)
                    {
                        // The line pitch passed is width × 4 bytes, one 4-byte value per pixel.
                        // For example, 640 pixels give 2560 bytes per row.
                        tmpRet |= updateConfMapInPkg3d(p_arr, m_oriWidth, m_oriHeight, (int)cp.channels, m_oriWidth * 4, ref m_pkg3d);
                    }
                    break;
                default:
                    // An unknown type only shows a message. Execution still reaches the
                    // invalidation below and returns 0.
                    helper.errorOccuredBox("no valid type of data via remote");
                    break;
            }
            
            // Both ROIs are cleared and the render flags are raised, so the paint handler falls
            // back to the full image and rebuilds its texture. Refresh repaints the control right
            // away, before the remote process is stopped.
            m_pcm.m_pcmRoiIsValid = false;
            m_hdl_zoomscroll.m_roi_isValid = false;
            m_reloadTexture = true;
            m_needRenderFirstRoi = true;
            m_useNewRender = true;
            glControl1.Refresh();

            // Stopped only after the data has been copied into m_pkg3d, since nothing below reads
            // readBuffer.
            pm.StopProcess();
            this.Cursor = Cursors.Default;
            return 0;
        }

        /// <summary>
        /// Get sequentially height image and raw image from CS-3D-API
        /// </summary>

        private unsafe bool getImgsFromApi()
        {


            // These locals are declared outside the try and given their start values again inside
            // it. Dimensions and channel counts use -1 and lengths use 0 until getDestImgInfo
            // fills them.
            int ret = 0;
            string buffer = "";
            int rv, iWidth, iHeight, ch, heightCh, confCh, p3dCh;
            ulong dataLen, heightDataLen, confDataLen, p3dDataLen;
            BitmapData rawImgAdata, rawImgBData;
            IntPtr rawImgAPtr, rawImgBPtr, rawDataPtr;

            // Every failure after the API is started throws, so the catch at the end reports it a
            // second time and the method returns false.
            try
            {
                ret = 0;
                buffer = "";
                rv = 0;
                // The render flags are raised before any work, so the next paint rebuilds even
                // when a later step fails.
                m_needRenderFirstRoi = true;
                m_useNewRender = true;
                iWidth = -1;
                iHeight = -1;
                ch = -1;
                heightCh = -1;
                confCh = -1;
                p3dCh = -1;
                dataLen = 0;
                heightDataLen = 0;
                confDataLen = 0;
                p3dDataLen = 0;
                // Runs only with a valid source image and an initialized API. Otherwise an error
                // is shown, unless m_offline is set, in which case the method returns false
                // silently.
                if (m_validImageLoaded && m_apiInitialized)
                {
                    #region send source images to dll and register with pointers
                    // LockBits with Format24bppRgb gives three bytes per pixel, with each row
                    // padded to Stride. The byte length is therefore Height × Stride. Example:
                    // width 1001 gives 3003 bytes per row and a stride of 3004; at height 800 that
                    // is 2,403,200 bytes.
                    rawImgAdata = m_pkg3d.m_imgRaw.m_sourceImgA.LockBits(new Rectangle(0, 0, m_pkg3d.m_imgRaw.m_sourceImgA.Width, m_pkg3d.m_imgRaw.m_sourceImgA.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    dataLen = Convert.ToUInt64(m_pkg3d.m_imgRaw.m_sourceImgA.Height * rawImgAdata.Stride);
                    // Registers camera 0's size, channel count, bits per pixel, stride and byte
                    // length with the API. On failure the bitmap is unlocked before returning.
                    rv = m_configuration.api.setSrcImgInfo(0, m_pkg3d.m_imgRaw.m_sourceImgA.Width, m_pkg3d.m_imgRaw.m_sourceImgA.Height, m_configuration.m_generalSettings.m_imgChannel,
                                                      m_configuration.m_generalSettings.m_imgBPP, rawImgAdata.Stride, dataLen);
                    if (rv < 0)
                    {
                        // Fills buffer with the API's text for the error code rv, using the
                        // configured language and maximum length, and appends it to the message.
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        errorOccured("Can't set SrcImageInfo ! Err:" + rv + ". " + buffer);
                        m_pkg3d.m_imgRaw.m_sourceImgA.UnlockBits(rawImgAdata);
                        return false;
                    }
                    // set raw image color channel to BGR 
                    rv = m_configuration.api.setSrcImgChannelOrder(0, channelOrder.CO_BGR);
                    // A 24bpp GDI+ bitmap stores each pixel as blue, green, red in memory, which
                    // is why BGR channel order is set for the source image.
                    if (rv < 0)
                    {
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        errorOccured("Can't set SrcImge channel order ! Err:" + rv + ". " + buffer);
                        m_pkg3d.m_imgRaw.m_sourceImgA.UnlockBits(rawImgAdata);
                        return false;
                    }
                    // Start of the locked pixel rows of image A.
                    rawImgAPtr = rawImgAdata.Scan0;
                    if (dataLen > long.MaxValue)
                    {
                        errorOccured("Can't handle such big images ! ");
                        return false;
                    }
                    // The pixels are copied, through a managed array, into a separate HGlobal
                    // buffer. The API then gets memory that stays valid after UnlockBits.
                    // Convert.ToInt32 throws OverflowException above int.MaxValue, which lands in
                    // the catch.
                    rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Convert.ToInt32(dataLen));
                    byte* rawDataABufferPtr = (byte*)rawDataPtr.ToPointer();
                    byte[] rawDataArray = new byte[dataLen];
                    System.Runtime.InteropServices.Marshal.Copy(rawImgAPtr, rawDataArray, 0, Convert.ToInt32(dataLen));
                    System.Runtime.InteropServices.Marshal.Copy(rawDataArray, 0, (IntPtr)((void*)rawDataABufferPtr), Convert.ToInt32(dataLen));

                    // Unlocked once the copy is done. From here on only the unmanaged copy is
                    // used.
                    m_pkg3d.m_imgRaw.m_sourceImgA.UnlockBits(rawImgAdata);
                    // The B buffer and the mask buffer stay null unless the two-camera or mask
                    // branch below fills them.
                    byte* rawDataBBufferPtr = null;
                    byte* rawGrayImgAMaskBufferPtr = null;


                    // With two cameras, image B goes through the same lock, register, copy and
                    // unlock steps at index 1.
                    if (m_configuration.api.config.numCams == 2)
                    {
                        rawImgBData = m_pkg3d.m_imgRaw.m_sourceImgB.LockBits(new Rectangle(0, 0, m_pkg3d.m_imgRaw.m_sourceImgB.Width, m_pkg3d.m_imgRaw.m_sourceImgB.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        dataLen = Convert.ToUInt64(m_pkg3d.m_imgRaw.m_sourceImgB.Height * rawImgBData.Stride);
                        rv = m_configuration.api.setSrcImgInfo(1, m_pkg3d.m_imgRaw.m_sourceImgB.Width, m_pkg3d.m_imgRaw.m_sourceImgB.Height, m_configuration.m_generalSettings.m_imgChannel,
                                                             m_configuration.m_generalSettings.m_imgBPP, rawImgBData.Stride, dataLen);
                        if (rv < 0)
                        {
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                            errorOccured("Can't set SrcImageInfo ! Err:" + rv + ". " + buffer);
                            m_pkg3d.m_imgRaw.m_sourceImgB.UnlockBits(rawImgBData);
                            return false;
                        }
                        // set raw image color channel to BGR 
                        rv = m_configuration.api.setSrcImgChannelOrder(1, channelOrder.CO_BGR);
                        if (rv < 0)
                        {
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                            errorOccured("Can't set SrcImge channel order ! Err:" + rv + ". " + buffer);
                            m_pkg3d.m_imgRaw.m_sourceImgB.UnlockBits(rawImgBData);
                            return false;
                        }

                        rawImgBPtr = rawImgBData.Scan0;
                        // rawDataPtr is reused for B's buffer. Its address is kept in
                        // rawDataBBufferPtr so it can be freed after the load.
                        rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Convert.ToInt32(dataLen));
                        rawDataBBufferPtr = (byte*)rawDataPtr.ToPointer();
                        byte[] rawDataBArray = new byte[dataLen];
                        System.Runtime.InteropServices.Marshal.Copy(rawImgBPtr, rawDataBArray, 0, Convert.ToInt32(dataLen));
                        System.Runtime.InteropServices.Marshal.Copy(rawDataBArray, 0, (IntPtr)((void*)rawDataBBufferPtr), Convert.ToInt32(dataLen));

                        m_pkg3d.m_imgRaw.m_sourceImgB.UnlockBits(rawImgBData);
                        rawDataBArray = null;
                        // Collecting right after the managed copy is dropped lets a large image
                        // array be reclaimed before the next allocation.
                        GC.Collect();
                    }

                    // The mask is optional. It is converted to grayscale and locked as 8bpp, one
                    // byte per pixel with rows padded to Stride, then copied into its own HGlobal
                    // buffer like the images.
                    BitmapData rawGrayImgAMaskData = null;
                    IntPtr rawGrayImgAMaskPtr = IntPtr.Zero;
                    ulong rawGrayImgAMaskDataLen = 0;
                    if (m_pkg3d.m_imgRaw.m_MaskImg_24bit != null)
                    {
                        Bitmap grayMask = helper.MakeGrayscale(m_pkg3d.m_imgRaw.m_MaskImg_24bit);
                        rawGrayImgAMaskData = grayMask.LockBits(new Rectangle(0, 0, grayMask.Width, grayMask.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                        rawGrayImgAMaskPtr = rawGrayImgAMaskData.Scan0;
                        rawGrayImgAMaskDataLen = Convert.ToUInt64(grayMask.Height * rawGrayImgAMaskData.Stride);
                        rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Convert.ToInt32(rawGrayImgAMaskDataLen));
                        rawGrayImgAMaskBufferPtr = (byte*)rawDataPtr.ToPointer();
                        byte[] rawDataMArray = new byte[rawGrayImgAMaskDataLen];
                        System.Runtime.InteropServices.Marshal.Copy(rawGrayImgAMaskPtr, rawDataMArray, 0, Convert.ToInt32(rawGrayImgAMaskDataLen));
                        System.Runtime.InteropServices.Marshal.Copy(rawDataMArray, 0, (IntPtr)((void*)rawGrayImgAMaskBufferPtr), Convert.ToInt32(rawGrayImgAMaskDataLen));
                        grayMask.UnlockBits(rawGrayImgAMaskData);
                        rawDataMArray = null;
                        GC.Collect();
                    }

                    // start calc
                    
                    ret = m_configuration.api.start();

                    // Starting an API that is already running is accepted, so a repeated
                    // calculation goes on. Any other nonzero result frees buffer A and aborts.
                    if (ret != 0 && ret != (int)e3d_error.eIP_ERR_ALREADY_STARTED)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataABufferPtr));
                        rawDataArray = null;
                        GC.Collect();
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref rv, ret, m_configuration.m_generalSettings.m_errTextLang);
                        errorOccured("Can't start Api ! Err:" + ret + ". " + buffer);
                        throw new Exception("Can't start the calculation!");
                    }
                    
                    // Source pointers are registered after start. The API reads from the HGlobal
                    // copies, not from the bitmaps.
                    ret = m_configuration.api.setSrcImgPtr(0, rawDataABufferPtr);
                    if (ret < 0)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataABufferPtr));
                        rawDataArray = null;
                        GC.Collect();
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref rv, ret, m_configuration.m_generalSettings.m_errTextLang);
                        errorOccured("Can't set source image(A) pointer! Err:" + ret + ". " + buffer);
                        throw new Exception("Can't set source image(A) pointer!");
                    }
                    if (m_configuration.api.config.numCams == 2)
                    {
                        // OR keeps a negative result negative, since the sign bit survives. For
                        // example, 0 | -5 = -5, so a failure in either call reaches the check
                        // below.
                        ret |= m_configuration.api.setSrcImgPtr(1, rawDataBBufferPtr);
                        if (ret < 0)
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataBBufferPtr));
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref rv, ret, m_configuration.m_generalSettings.m_errTextLang);
                            errorOccured("Can't set source image(B) pointer! Err:" + ret + ". " + buffer);
                            throw new Exception("Can't set source image(B) pointer!");
                        }
                    }
                    // The mask buffer is passed only when the menu item is checked. The buffer was
                    // built whenever a mask image exists.
                    if (m_pkg3d.m_imgRaw.m_MaskImg_24bit != null && enableMaskToolStripMenuItem.Checked)
                    {
                        ret = m_configuration.api.setImageMask(rawGrayImgAMaskBufferPtr);
                    }
                    // ret holds either the mask result or, when the mask was skipped, the value
                    // left from the pointer calls. An already-started result is accepted here as
                    // well.
                    if (ret != 0  && ret != (int)e3d_error.eIP_ERR_ALREADY_STARTED)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawGrayImgAMaskBufferPtr));
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref rv, ret, m_configuration.m_generalSettings.m_errTextLang);
                        errorOccured("Can't start Api ! Err:" + ret + ". " + buffer);
                        throw new Exception("Can't start the calculation!");
                    }
                    
                    // Marks source image A as loaded. ORing into ret keeps any earlier negative
                    // result.
                    ret |= m_configuration.api.setSrcImgLoaded(0);
                    if (ret < 0)
                    {
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataABufferPtr));
                        rawDataArray = null;
                        GC.Collect();
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref rv, ret, m_configuration.m_generalSettings.m_errTextLang);
                        errorOccured("Set source image loaded failed! Err:" + ret + ". " + buffer);
                        throw new Exception("Set source image loaded failed!");
                    }
                    if (m_configuration.api.config.numCams == 2)
                    {
                        ret |= m_configuration.api.setSrcImgLoaded(1);
                        if (ret < 0)
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataBBufferPtr));
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref rv, ret, m_configuration.m_generalSettings.m_errTextLang);
                            errorOccured("Set source image loaded (2nd camera) failed! Err:" + ret + ". " + buffer);
                            throw new Exception("Set source image loaded(2nd camera) failed!");
                        }
                        
                        // The argument matches the camera count, 2 here and 1 in the single-camera
                        // branch. B's buffer is freed after this wait returns.
                        if (!m_configuration.api.blockUntilImageIsLoaded(2))
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataBBufferPtr));
                            errorOccured("Blocking (till image is loaded) failed!");
                            throw new Exception("Blocking (till image is loaded) failed!");
                        }
                        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataBBufferPtr));
                    }
                    else
                    {
                        if (!m_configuration.api.blockUntilImageIsLoaded(1))
                        {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataABufferPtr));
                            rawDataArray = null;
                            GC.Collect();
                            errorOccured("Blocking (till image is loaded) failed!");
                            throw new Exception("Blocking (till image is loaded) failed!");
                        }
                    }
                    #endregion
                    //Release the memory for rawData
                    System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawDataABufferPtr));
                    // Buffer A is freed only after the blocking load has finished.
                    rawDataArray = null;
                    GC.Collect();
                    
                    // With three channels, the output is queried as XYZ; otherwise it is queried
                    // as rescaled disparity. This sets ch and dataLen, which both rectified-image
                    // fetches below use.
                    if (m_configuration.api.config.numChannelsUsedForCalculation == 3)
                    {
                        rv = m_configuration.api.getDestImgInfo(outImgType.OUT_TYPE_XYZ, &iWidth, &iHeight, &ch, &dataLen); //for image
                    }
                    else
                        rv = m_configuration.api.getDestImgInfo(outImgType.OUT_TYPE_RESCALED_DISPARITY, &iWidth, &iHeight, &ch, &dataLen); //for image

                    // A failed size query only shows a message box. Processing continues with
                    // whatever values the outputs hold.
                    if (rv < 0)
                    {
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Can't getDestImgInfo for rectified image! ERR:" + rv + ". " + buffer);
                    }
                    // Each query writes iWidth and iHeight again, so the size stored below comes
                    // from the point-cloud query.
                    rv = m_configuration.api.getDestImgInfo(outImgType.OUT_TYPE_DEPTH, &iWidth, &iHeight, &heightCh, &heightDataLen); //for Height map
                    if (rv < 0)
                    {
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Can't getDestImgInfo for height map image! ERR:" + rv + ". " + buffer);
                    }
                    rv = m_configuration.api.getDestImgInfo(outImgType.OUT_TYPE_CONF_MAP, &iWidth, &iHeight, &confCh, &confDataLen); //for confidence map
                    if (rv < 0)
                    {
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Can't getDestImgInfo for confidence map image! ERR:" + rv + ". " + buffer);
                    }
                    rv = m_configuration.api.getDestImgInfo(outImgType.OUT_TYPE_3D_POINTS_XYZ, &iWidth, &iHeight, &p3dCh, &p3dDataLen);
                    if (rv < 0)
                    {
                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("Can't getDestImgInfo for P3D! ERR:" + rv + ". " + buffer);
                    }
                    /* rectified image*/
                    m_oriWidth = iWidth;
                    // Every update call and buffer size below uses these two values.
                    m_oriHeight = iHeight;


                    this.Cursor = Cursors.WaitCursor;
                    // The timeout setting is in seconds and converted to milliseconds, e.g. 5
                    // becomes 5000. A failure here only shows a message box.
                    rv = m_configuration.api.getNextImgBlocking(m_configuration.m_localSettings.m_timeoutInSec * 1000);
                    if (rv < 0)
                    {

                        m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                        helper.errorOccuredBox("getNextImgBlocking failed! ERR:" + rv + ". " + buffer);
                    }
                    // The mask buffer is released once the calculation has ended.
                    System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)((void*)rawGrayImgAMaskBufferPtr));
                    // Rectified image A gets dataLen bytes. The pointer's address is passed, so
                    // the API can change which memory dataBufferPtr refers to, and the null check
                    // after the update depends on that.
                    if (m_configuration.api.config.doCalcRectifiedImage == true)
                    {
                        rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(new IntPtr((Int64)dataLen));
                        byte* dataBufferPtr = (byte*)rawDataPtr.ToPointer();

                        if (m_configuration.api.config.numChannelsUsedForCalculation == 3)
                        {
                            rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_XYZ, &dataBufferPtr);
                        }
                        else
                            rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_RESCALED_DISPARITY, &dataBufferPtr);

                        if (rv >= 0)
                        {
                            if (m_configuration.api.config.doCalcRectifiedImage == true)
                            {
                                // The line pitch is width × ch bytes, e.g. 1280 × 3 = 3840. The
                                // final 1 selects image A.
                                rv = updateRectImgInPkg3d(dataBufferPtr, m_oriWidth, m_oriHeight, ch, m_oriWidth * ch, 1, ref m_pkg3d, 1);

                                if (dataBufferPtr == null)
                                {
                                    tabObject_RectImgA.clearDisplayImg();
                                }
                            }
                        }
                        else
                        {
                            // On a failed fetch, the stored rectified bitmap and tab A are
                            // cleared, so no stale image stays on screen.
                            helper.disposeBitmap(ref m_pkg3d.m_imgRect.m_rectImg);
                            tabObject_RectImgA.clearDisplayImg();
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("Can't get rectified image from CS-3D-Api! ERR:" + rv + ". " + buffer);
                        }
                        // Frees the original allocation through rawDataPtr rather than through
                        // dataBufferPtr, which the API call may have changed.
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(rawDataPtr);

                    }
                    else
                    {
                        // When rectification is off, old results are disposed and the tab is
                        // cleared, so it does not show an earlier calculation.
                        helper.disposeBitmap(ref m_pkg3d.m_imgRect.m_rectImg);
                        helper.disposeBitmap(ref this.tabObject_RectImgA.m_imgObj.m_img_Origin);
                        tabObject_RectImgA.clearDisplayImg();
                    }

                    // Image B reuses dataLen and ch from the A query.
                    if(m_configuration.api.config.doCalcRectifiedImageB == true)
                    {
                        rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(new IntPtr((Int64)dataLen));
                        byte* dataBufferPtr = (byte*)rawDataPtr.ToPointer();

                        if (m_configuration.api.config.numChannelsUsedForCalculation == 3)
                        {
                            rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_XYZ_B, &dataBufferPtr);
                        }
                        else
                            rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_RESCALED_DISPARITY_B, &dataBufferPtr);

                        if(rv >= 0)
                        {
                            if(m_configuration.api.config.doCalcRectifiedImageB == true)
                            {
                                // The final 2 stores the result in the B part of m_pkg3d.
                                rv = updateRectImgInPkg3d(dataBufferPtr, m_oriWidth, m_oriHeight, ch, m_oriWidth * ch, 1, ref m_pkg3d, 2);
                                if(dataBufferPtr == null)
                                {
                                    tabObject_RectImgB.clearDisplayImg();
                                }
                            }
                        }
                        else
                        {
                            helper.disposeBitmap(ref m_pkg3d.m_imgRectB.m_rectImg);
                            tabObject_RectImgB.clearDisplayImg();
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv,
                                m_configuration.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("Can't get rectified image (B) from CS-3D-Api! ERR:" + rv + ". " + buffer);
                        }
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(rawDataPtr);
                    }
                    else
                    {
                        helper.disposeBitmap(ref m_pkg3d.m_imgRectB.m_rectImg);
                        helper.disposeBitmap(ref this.tabObject_RectImgB.m_imgObj.m_img_Origin);
                        tabObject_RectImgB.clearDisplayImg();
                    }


                    // The height map buffer holds 16-bit values. The smoothing setting selects
                    // smoothed disparity or plain depth as the source.
                    if (m_configuration.api.config.doCalcHeightImage == true)
                    {
                        rv = 0;
                        rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(new IntPtr((Int64)heightDataLen));
                        ushort* dataBufferPtr = (ushort*)rawDataPtr.ToPointer();

                        if (m_configuration.m_localSettings.m_doSmooth == true)
                        {
                            rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_DISPARITY_SMOOTHED, (byte**)(&dataBufferPtr));
                        }
                        else
                        {
                            rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_DEPTH, (byte**)(&dataBufferPtr));
                        }
                        if (rv >= 0)
                        {
                            // The line pitch is width × 2 bytes, e.g. 1280 × 2 = 2560.
                            rv = updateHeightmapInPkg3d((byte*)dataBufferPtr, m_oriWidth, m_oriHeight, heightCh, m_oriWidth * sizeof(ushort), ref m_pkg3d);
                        }
                        else
                        {
                            // On failure, both the bitmap and the float data of the height map are
                            // dropped, so later users see null rather than old values.
                            helper.disposeBitmap(ref m_pkg3d.m_imgHeightMap.m_heightmapImg);
                            m_pkg3d.m_imgHeightMap.m_heightmapInFloat = null;
                            tabObject_HeightMap.clearDisplayImg();
                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret,
                                rv, m_configuration.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("getLastImage (disp) failed! ERR:" + rv + ". " + buffer);
                        }
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(rawDataPtr);
                    }
                    else
                    {
                        helper.disposeBitmap(ref m_pkg3d.m_imgHeightMap.m_heightmapImg);
                        m_pkg3d.m_imgHeightMap.m_heightmapInFloat = null;
                        helper.disposeBitmap(ref this.tabObject_HeightMap.m_imgObj.m_img_Origin);
                        tabObject_HeightMap.clearDisplayImg();
                    }

                    //call getLastImage do fill in buffer with confidence map
                    if (m_configuration.api.config.doCalcConfMap == true)
                    {

                        rv = 0;
                        // The confidence map is read as floats, with a line pitch of width × 4
                        // bytes.
                        rawDataPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(new IntPtr((Int64)confDataLen));
                        float* dataBufferPtr = (float*)rawDataPtr.ToPointer();

                        rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_CONF_MAP, (byte**)(&dataBufferPtr));
                        if (rv >= 0)
                        {
                            rv = updateConfMapInPkg3d((byte*)dataBufferPtr, m_oriWidth, m_oriHeight, confCh, m_oriWidth * 4, ref m_pkg3d);
                        }
                        else
                        {
                            // On failure, the bitmap, the float data and tab display are cleared
                            // together.
                            helper.disposeBitmap(ref m_pkg3d.m_imgConfMap.m_confMapImg);
                            m_pkg3d.m_imgConfMap.m_confMapInFloat = null;

                            tabObject_ConfMap.clearDisplayImg();

                            m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                            helper.errorOccuredBox("getLastImage (confidence map) failed! ERR:" + rv + ". " + buffer);
                        }
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(rawDataPtr);
                    }
                    else
                    {
                        // When the confidence map is off, its stored data and tab image are
                        // disposed.
                        helper.disposeBitmap(ref m_pkg3d.m_imgConfMap.m_confMapImg);
                        m_pkg3d.m_imgConfMap.m_confMapInFloat = null;
                        helper.disposeBitmap(ref this.tabObject_ConfMap.m_imgObj.m_img_Origin);
                        tabObject_ConfMap.clearDisplayImg();
                    }
                    // The point cloud goes into a managed float array of width × height × p3dCh ×
                    // 3 floats. Example: 640 × 480 with p3dCh 1 gives 921,600 floats.
                    if (m_configuration.api.config.doCalc3DPoints)
                    {
                            // The old array is dropped and collected first, so two large clouds
                            // are not held at the same time.
                            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null)
                            {
                                m_pkg3d.m_imgP3d.m_p3dInFloat = null;
                                GC.Collect();
                                GC.WaitForPendingFinalizers();
                            }
                   
                        m_pkg3d.m_imgP3d.m_p3dInFloat = new float[m_oriWidth * m_oriHeight * p3dCh * 3];
                        rv = 0;
                                // Pinning keeps the array at a fixed address while the API writes
                                // into it through addr.
                                GCHandle pinned = GCHandle.Alloc(m_pkg3d.m_imgP3d.m_p3dInFloat, GCHandleType.Pinned);
                                IntPtr addr = pinned.AddrOfPinnedObject();
                                if (m_configuration.m_localSettings.m_doSmooth == true)
                                {
                                    // The smoothing setting chooses the smoothed XYZ output.
                                    rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_XYZ_SMOOTHED, (byte**)(&addr));
                                }
                                else
                                {
                                    rv = m_configuration.api.getLastImage(outImgType.OUT_TYPE_3D_POINTS_XYZ, (byte**)(&addr));
                                }

                                // Unpinning right after the call lets the GC move the array again.
                                // The data stays in it.
                                pinned.Free();
                                if (rv < 0)
                                {
                                    m_configuration.api.errorToString(ref buffer, m_configuration.m_generalSettings.m_errTextMaxLength, ref ret, rv, m_configuration.m_generalSettings.m_errTextLang);
                                    helper.errorOccuredBox("getLastImage of point cloud failed! Err:" + rv + ". " + buffer);
                                    // A failed fetch discards the allocated array, so m_p3dInFloat
                                    // is null rather than partly filled.
                                    m_pkg3d.m_imgP3d.m_p3dInFloat = null;
                                    GC.Collect();
                                }
                    }
                    else
                    {
                        m_pkg3d.m_imgP3d.m_p3dInFloat = null;
                        GC.Collect();
                    }
                    // With no zoom ROI and no pseudocolour ROI, the render ROI becomes the full
                    // image and the 3D view is reset. Otherwise the existing ROIs are carried over
                    // to the new data.
                    if (m_validImageLoaded == true && m_hdl_zoomscroll.m_roi_isValid == false && m_pcm.m_pcmRoiIsValid == false)
                    {
                        m_renderRoi.X = 0;
                        m_renderRoi.Y = 0;
                        m_renderRoi.Width = m_oriWidth;
                        m_renderRoi.Height = m_oriHeight;
                        m_reloadTexture = true;
                        m_pcm.m_pcmRoiIsValid = false;
                        m_hdl_zoomscroll.m_roi_isValid = false;
                        m_needRenderFirstRoi = true;
                        m_useNewRender = true;
                        reset3DView();

                    }
                    else
                    {
                        if (m_hdl_zoomscroll.m_roi_isValid == true)
                        {
                            // The zoom ROI is pushed to every tab except raw images A and B.
                            foreach (TabObject tmpTo in m_tabObjects)
                            {
                                if (tmpTo.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA && tmpTo.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB)
                                    tmpTo.updateZoomedRoi(m_hdl_zoomscroll);
                            }
                        }
                        if (m_pcm.m_pcmRoi != System.Drawing.Rectangle.Empty && m_pcm.m_pcmRoiIsValid == true && m_pcm.m_drawPcm == true)
                        {
                            // A new 24bpp bitmap the size of the pseudocolour ROI is created for
                            // each calculation.
                            m_pcm.m_pcmBmp = new Bitmap(m_pcm.m_pcmRoi.Width, m_pcm.m_pcmRoi.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                            // In absolute mode, the millimetre limits for blue and red are
                            // converted by convertRelDistToGray before being passed. Otherwise the
                            // map is computed with false and zero limits.
                            if (m_pcmVisualPara.m_useAbsoluteDStartDEnd == true)
                            {
                                float startDist = 0;
                                float stopDist = 0;
                                helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedStartDistMmBlue, ref startDist);
                                helper.convertRelDistToGray(m_configuration, m_pcmVisualPara.m_definedEndDistMmRed, ref stopDist);
                                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, 
                                    true, startDist, stopDist);
                            }
                            else
                                m_pcm.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_oriWidth, m_oriHeight, ref m_configuration, m_pcm.m_pcmRoi, ref m_pcm.m_pcmBmp, ref m_pcm.m_scalarBmp, 
                                    false, 0, 0);
                            foreach (TabObject tmpTo in m_tabObjects)
                            {
                                // The new map goes to every tab except raw A, raw B and rectified
                                // B.
                                if(tmpTo.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA && tmpTo.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB && tmpTo.m_imgType != TabObject.imgType.IMG_TYPE_RECTIMGB)
                                    tmpTo.updatePseudoColorMap(m_pcm);
                            }
                        }
                    }
                    // Each tab is told a new calculation finished, whichever ROI branch ran.
                    foreach (TabObject tmpTo in m_tabObjects)
                    {
                        tmpTo.onNewImageCalculated();
                    }


                    // Repaints with the flags set above, then restores the cursor and scroll bars.
                    glControl1.Refresh();
                    this.Cursor = Cursors.Default;
                    setScrollBarVisi();

                    // Only the last value assigned to rv decides the result. With doCalc3DPoints
                    // on, that is the point-cloud fetch; earlier failures have already been shown
                    // in message boxes.
                    if (rv >= 0)
                    {
                        return true;
                    }
                    else
                    {
                        errorOccured("Can't get image(s) from CS-3D-Api!");
                        return false;
                    }
                }
                else
                {
                    // In offline mode no message is shown and execution falls through to return
                    // false.
                    if(!m_offline)
                    {
                        errorOccured("No valid source image loaded or API is not initialized");
                        return false;
                    }
                }
            }
            catch (Exception Err)
            {
                // Out-of-memory gets its own message. Every exception is also written to the
                // console with its stack trace.
                if (Err is OutOfMemoryException)
                {
                    errorOccured("Not enough memory available! Exception:" + Err.Message);
                }
                else
                {
                    errorOccured("An undefined error occured! Exception:" + Err.Message);
                }
                Console.WriteLine("An error occurred.");
                Console.WriteLine(Err.ToString());
            }
            // Reached after an exception or in offline mode; restores the cursor and reports
            // failure.
            this.Cursor = Cursors.Default;
            return false;
        }
        #endregion

    }
}

/*
 * Loads one or two source images, or a mask image, from disk and crops them to the window held in
 * the viewer configuration, showing a message box for each failure it meets. loadRawImageFromDisk
 * and loadMaskImageFromDisk both replace cfgInOut with a copy of the incoming config and call
 * loadImage to bring the file into a redrawn Bitmap. Unless told to skip, they then call
 * setOtherConfigParameters and setApiConfigFileName to move the crop window and build file names.
 * The window is read through getRealWidth, getRealHeight and the two offset helpers, which all
 * take wStart, wEnd, hStart and hEnd, so any change to those fields moves every crop made after
 * it. The remaining helpers scale images for display, find the border rows of a picture, locate
 * mask files by extension and release bitmaps.
 */
using cSharpWrapper;
using csharp_CS_API;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalmeVan
{
    partial class helper
    {
        /// <summary>
        /// Shows a modal box titled Info with one OK button; the callers in this file ignore the
        /// returned result.
        /// </summary>
        public static DialogResult infoBox(String infoMsg)
        {
            return MessageBox.Show(infoMsg, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Shows a modal error box with one OK button; callers here return false right after it.
        /// </summary>
        public static DialogResult errorBox(String errMsg)
        {
            return MessageBox.Show(errMsg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public enum focusStatus
        {
            FOCUS_OK,
            FOCUS_ERR,
            FOCUS_TRY
        }

        /// <summary>
        /// Values start at 1, so a default-initialised isValidPathReturn (0) matches none of the
        /// named members.
        /// </summary>
        public enum isValidPathReturn
        {
            IS_NOT_VALID = 1,
            IS_VALID_PATH = 2,
            IS_INCOMPLETE_PATH = 3
        }


        /// <summary>
        /// Returns true with cutInputImage1, and for stereo cutInputImage2, cropped to the config
        /// window; otherwise it shows a message and returns false. The file checks run before
        /// cfgInOut is replaced, but later failures can leave cfgInOut and some image references
        /// already replaced. For one source cutInputImage2 is set to null, so callers can test it
        /// for stereo. inputIsGray is derived from the configured bit depth, not from the pixel
        /// format of the loaded bitmap.
        /// </summary>
        public static bool loadRawImageFromDisk(ref config3DViewer cfgInOut, config3DViewer cfgIn, ref string fnInput, ref string fnInput2, int numSources, ref Bitmap inputImage, ref Bitmap inputImage2, ref Bitmap cutInputImage1, ref Bitmap cutInputImage2, bool skipSettingConfig, bool offline, ref bool inputIsGray)
        {
            // Later steps only branch on numSources == 2, so this check keeps every other count
            // away from the mono path.
            if (numSources != 1 && numSources != 2)
            {
                errorBox("Error: Number of sources is not supported!");
                return false;
            }

            if (File.Exists(fnInput) == false)
            {
                errorBox("Error: Can't load Image \"" + fnInput + "\"!");
                return false;
            }
            if (numSources == 2)
            {
                if (File.Exists(fnInput2) == false)
                {
                    errorBox("Error: Can't load Image \"" + fnInput2 + "\"!");
                    return false;
                }
            }

            // The copy constructor gives cfgInOut its own object built from cfgIn, and numCams is
            // then overridden by the argument, whatever cfgIn held.
            cfgInOut = new config3DViewer(cfgIn);
            cfgInOut.api.config.numCams = numSources;

            // loadImage reads the bit depth in m_readSettings to pick the pixel format for formats
            // it must redraw.
            if (!helper.loadImage(ref fnInput, ref cfgInOut.m_readSettings, ref inputImage))
            {
                errorBox("Error while loading image " + fnInput);
                return false;
            }

            if (numSources == 2)
            {
                if (!helper.loadImage(ref fnInput2, ref cfgInOut.m_readSettings, ref inputImage2))
                {
                    errorBox("Error while loading image " + fnInput2);
                    return false;
                }
            }

            // The camera check reads only the first image's embedded parameters; an image that the
            // check matches is accepted for one source and rejected for two.
            if (isZalnovexCompactCam(Local.utility.customProperties.getParameters((Bitmap)inputImage)) && numSources != 1)
            {
                MessageBox.Show(Resources.Viewer.Warning_Zalnovex_Compact_Cam, "Message", MessageBoxButtons.OK);
                return false;
            }

            // With skipSettingConfig set, the window and file names copied from cfgIn are used
            // exactly as they are.
            if (!skipSettingConfig)
            {
                if (!setOtherConfigParameters(ref cfgInOut, ref inputImage, ref inputImage2, numSources))
                {
                    return false;
                }
                if (!setApiConfigFileName(ref cfgInOut))
                {
                    return false;
                }
            }
           
            // Above 8 bits per pixel counts as colour: 24 gives inputIsGray false, while 8 or 1
            // give true.
            if (cfgInOut.m_generalSettings.m_imgBPP > 8)
            {
                inputIsGray = false;
            }
            else
            {
                inputIsGray = true;
            }
            // Size comes from the window after setOtherConfigParameters may have moved it; wStart
            // 100 and wEnd 740 give a width of 640.
            int oriWidth = getRealWidth(cfgInOut);
            int oriHeight = getRealHeight(cfgInOut);
            int wStart = cfgInOut.api.config.wStart;
            int hStart = cfgInOut.api.config.hStart;
            Int32 fileformat = -1;
            Int32 isInputRgb = 0;
            int m_readSettings_wStart = cfgInOut.m_readSettings.m_wStart;
            int m_readSettings_hStart = cfgInOut.m_readSettings.m_hStart;
            
            int resx, resy;
            // The rectangle's origin is api.config wStart/hStart; the read-settings starts are
            // passed on only for the warning text.
            Rectangle cloneRect = new Rectangle(wStart, hStart, oriWidth, oriHeight);
            // resx and resy shrink on any axis where the rectangle runs past the bitmap's right or
            // bottom edge.
            checkInputImageSize(inputImage, m_readSettings_wStart, m_readSettings_hStart, oriWidth, oriHeight, cloneRect, out resx, out resy);
            try
            {
                // The Bitmap constructor throws ArgumentException for a width or height of zero or
                // less, as happens when wStart is at or beyond the image width.
                cutInputImage1 = new Bitmap(resx, resy, inputImage.PixelFormat);
            }
            catch (ArgumentException ae)
            {
                errorBox(ae.Message);
                return false;
            }

            Graphics imgGraph = Graphics.FromImage(cutInputImage1);
            // Exact fit copies 1:1. Otherwise only the part of cloneRect inside the image is drawn
            // into the smaller target, so the content is clipped rather than scaled.
            if (resx == cloneRect.Width && resy == cloneRect.Height)
            {
                // This DrawImage overload copies cloneRect unscaled to the target's top-left
                // corner.
                imgGraph.DrawImage(inputImage, 0, 0, cloneRect, GraphicsUnit.Pixel);
            }
            else
            {
                imgGraph.DrawImage(inputImage, new Rectangle(0, 0, resx, resy), new Rectangle(cloneRect.X, cloneRect.Y, resx, resy), GraphicsUnit.Pixel);
            }


            // The format check runs only when detection_image holds a value other than -1 and 0.
            if (cfgInOut.api.config.detection_image != -1 && cfgInOut.api.config.detection_image != 0)
            {
                helper.checkFileformatCorrectness(ref cfgInOut, ref cutInputImage1, out fileformat, out isInputRgb);
            }

            // The second image uses the same rectangle; resx and resy are computed again for its
            // own size.
            if (numSources == 2)
            {
                checkInputImageSize(inputImage2, m_readSettings_wStart, m_readSettings_hStart, oriWidth, oriHeight, cloneRect, out resx, out resy);
                try
                {
                    cutInputImage2 = new Bitmap(resx, resy, inputImage2.PixelFormat);
                }
                catch (ArgumentNullException ae)
                {
                    errorBox(ae.Message);
                    return false;
                }
                catch (ArgumentException ae)
                {
                    errorBox(ae.Message);
                    return false;
                }
                imgGraph = Graphics.FromImage(cutInputImage2);
                if (resx == cloneRect.Width && resy == cloneRect.Height)
                {
                    imgGraph.DrawImage(inputImage2, 0, 0, cloneRect, GraphicsUnit.Pixel);
                }
                else
                {
                    imgGraph.DrawImage(inputImage2, new Rectangle(0, 0, resx, resy), new Rectangle(cloneRect.X, cloneRect.Y, resx, resy), GraphicsUnit.Pixel);
                }

                if (cfgInOut.api.config.detection_image != -1 && cfgInOut.api.config.detection_image != 0)
                {
                    helper.checkFileformatCorrectness(ref cfgInOut, ref cutInputImage2, out fileformat, out isInputRgb);
                }
            }
            else
            {
                cutInputImage2 = null;
            }
            return true;
        }

        /// <summary>
        /// Starts from the full rectangle size and, per axis, cuts the result to end exactly at the
        /// bitmap edge. Example: image width 1000, X 400, width 800 gives 1200 &gt; 1000, so resx
        /// becomes 600. A warning is shown only for images that carry no embedded parameters;
        /// images with parameters are clipped without a message.
        /// </summary>
        private static void checkInputImageSize(Bitmap inputImage, int m_readSettings_wStart, int m_readSettings_hStart, int oriWidth, int oriHeight, Rectangle cloneRect, out int resx, out int resy)
        {
            resx = cloneRect.Width;
            resy = cloneRect.Height;
            if (cloneRect.X + cloneRect.Width > inputImage.Width)
            {
                resx = inputImage.Width - cloneRect.X;
                if (Local.utility.customProperties.getParameters((Bitmap)inputImage) == null)
                {
                    // The message combines resource texts with the image width, the read-settings
                    // start and the configured crop width.
                    String message = Convert.ToString(Resources.Viewer.Warning_File_Reset_WStart1) + "\n";
                    message += Convert.ToString(inputImage.Width) + " " + Convert.ToString(Resources.Viewer.Warning_File_Reset_WStart2) + "\n";
                    message += Convert.ToString(Resources.Viewer.Warning_File_Reset_WStart3) + " " + Convert.ToString(m_readSettings_wStart) + " " + Convert.ToString(Resources.Viewer.Warning_File_Reset_WStart4) + "\n";
                    message += Convert.ToString(Resources.Viewer.Warning_File_Reset_WStart5) + " " + Convert.ToString(oriWidth);
                    MessageBox.Show(message, "Warning", MessageBoxButtons.OK);
                }
            }

            if (cloneRect.Y + cloneRect.Height > inputImage.Height)
            {
                resy = inputImage.Height - cloneRect.Y;
                if (Local.utility.customProperties.getParameters((Bitmap)inputImage) == null)
                {
                    String message = Convert.ToString(Resources.Viewer.Warning_File_Reset_HStart1) + "\n";
                    message += Convert.ToString(inputImage.Height) + " " + Convert.ToString(Resources.Viewer.Warning_File_Reset_HStart2) + "\n";
                    message += Convert.ToString(Resources.Viewer.Warning_File_Reset_HStart3) + " " + Convert.ToString(m_readSettings_hStart) + " " + Convert.ToString(Resources.Viewer.Warning_File_Reset_HStart4) + "\n";
                    message += Convert.ToString(Resources.Viewer.Warning_File_Reset_HStart5) + " " + Convert.ToString(oriHeight);
                    MessageBox.Show(message, "Warning", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Opens fn, normalises the pixel data and hands back a separate bitmap in loadedImage. On
        /// any exception it shows an error plus a detail box and returns false, leaving loadedImage
        /// unchanged. The final bitmap is drawn from tmpImg, which is then disposed, so the result
        /// is not tied to the file handle that Bitmap(string) keeps open.
        /// </summary>
        public static bool loadImage(ref String fn, ref config3DViewer.localSetting.readImgSetting cfg, ref Bitmap loadedImage)
        {
            Bitmap tmpImg;
            try
            {
                // This first instance serves only to inspect the file's pixel format.
                Image orgImage = new Bitmap(fn);
                bool result = Bitmap.IsCanonicalPixelFormat(orgImage.PixelFormat);
                bool result2 = Bitmap.IsAlphaPixelFormat(orgImage.PixelFormat);

                // Plain formats are opened again straight from the file. The first opened
                // instance, orgImage, is disposed before that.
                if (result && !result2 && orgImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Undefined && orgImage.PixelFormat != System.Drawing.Imaging.PixelFormat.Indexed)
                {
                    orgImage.Dispose();
                    tmpImg = new Bitmap(fn);
                }
                else
                {
                    //We have to do it the conservative way. New("...") will not use the fast path GetPixel(). Instead of it, we have copy pixel by pixel.
                    //Now it's the better way to make a copy of the image.

                    Image newImage;
                    Graphics gfx;
                    GraphicsUnit grU = GraphicsUnit.Pixel;

                    // These 16, 32, 48 and 64 bit formats are all redrawn into 24 bit RGB at full
                    // size.
                    if (orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppGrayScale
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppRgb555
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format16bppRgb565
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format48bppRgb
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format64bppArgb
                        || orgImage.PixelFormat == System.Drawing.Imaging.PixelFormat.Format64bppPArgb)
                    {
                        newImage = new Bitmap(orgImage.Width, orgImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        gfx = System.Drawing.Graphics.FromImage(newImage);
                        gfx.DrawImage(orgImage, 0, 0);
                    }
                    else
                    {
                        // Formats in neither group get a target picked by cfg.m_bpp: above 16
                        // gives 24 bit RGB, and 16 or less gives 48 bit RGB, so m_bpp 8 yields
                        // Format48bppRgb.
                        System.Drawing.Imaging.PixelFormat imageFormat = new System.Drawing.Imaging.PixelFormat();
                        if (cfg.m_bpp > 16)
                        {
                            imageFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                        }
                        else
                        {
                            imageFormat = System.Drawing.Imaging.PixelFormat.Format48bppRgb;
                        }
                        newImage = new Bitmap(orgImage.Width, orgImage.Height, imageFormat);
                        gfx = System.Drawing.Graphics.FromImage(newImage);
                        gfx.DrawImage(orgImage, 0, 0);
                        gfx.PixelOffsetMode = PixelOffsetMode.None;
                    }
                    orgImage.Dispose();

                    //If the size of the image is less than 1 px, abort loading
                    if (newImage.Width < 1 || newImage.Height < 1)
                    {
                        helper.errorBox("The Bitmap has a size of 0 or less!");
                        return false;
                    }
                    // A copy is taken and the redrawn image is disposed, so the Graphics target is
                    // no longer held by tmpImg.
                    tmpImg = new Bitmap(newImage);
                    newImage.Dispose();
                }
            }
            catch (Exception e)
            {
                helper.errorBox("Bitmap could not be created from image.");

                // Processing.is32bppBitmap picks between a fixed 32 bit notice and the exception
                // text as the detail shown.
                if (Processing.is32bppBitmap(fn))
                {
                    helper.infoBox("32bit Images are unfortunately not supported.");
                }
                else
                {
                    helper.infoBox("Detailed information: " + e.Message); //Exception message is not always delivered by MessageBoxArgs
                }

                return false;
            }
            
            loadedImage = new Bitmap(tmpImg);
            tmpImg.Dispose();
            return true;
        }
        
        /// <summary>
        /// Loads the mask file fnInput, checks it against the reference image inputImgA, and builds
        /// a new crop-sized 24 bit mask that replaces inputMaskImg. The mask number comes from six
        /// counter digits inside fnInput, shifted by an offset stored in the mask's parameters.
        /// External mask files found by findMaskFile are drawn over the loaded mask's content.
        /// Config handling and the gray flag then follow the same rules as loadRawImageFromDisk,
        /// with numCams kept from cfgIn.
        /// </summary>
        public static bool loadMaskImageFromDisk(ref config3DViewer cfgInOut, config3DViewer cfgIn, ref string fnInput, ref Bitmap inputImgA, ref Bitmap inputMaskImg, bool skipSettingConfig, bool offline, ref bool inputIsGray)
        {
            Bitmap srcMaskImg;
            String fileNameStem;
            int fileNumOffset;

            if (File.Exists(fnInput) == false)
            {
                errorBox("Error: Can't load Image \"" + fnInput + "\"!");
                return false;
            }

            cfgInOut = new config3DViewer(cfgIn);
    
            if (!helper.loadImage(ref fnInput, ref cfgInOut.m_readSettings, ref inputMaskImg))
            {
                helper.errorBox("Error while loading Mask Image.");
                return false;
            }
            // If the reference carries parameters, the mask must carry them too and pass
            // customProperties.isEqual. fileNumOffset then comes from its "fileNumOffset" entry; a
            // missing key makes the dictionary indexer throw KeyNotFoundException, and non-numeric
            // text makes Convert.ToInt32 throw FormatException, neither caught here.
            if (Local.utility.customProperties.getParameters((Bitmap)inputImgA) != null)
            {
                if (Local.utility.customProperties.getParameters((Bitmap)inputMaskImg) == null)
                {
                    helper.infoBox(Resources.Viewer.Error_LoadMaskImg_invalid);
                    return false;
                }
                if (!Local.utility.customProperties.isEqual((Bitmap)inputImgA, (Bitmap)inputMaskImg))
                {
                    helper.infoBox(Resources.Viewer.Error_LoadMaskImg_different);
                    return false;
                }
                fileNumOffset = Convert.ToInt32(Local.utility.customProperties.getParameters((Bitmap)inputMaskImg)["fileNumOffset"]);
            }
            else
            {
                // Without reference parameters, a mask whose "extPose3D" entry equals "4" is
                // refused; the indexer throws if that key is absent.
                if (Local.utility.customProperties.getParameters((Bitmap)inputMaskImg) != null)
                {
                    if (Local.utility.customProperties.getParameters((Bitmap)inputMaskImg)["extPose3D"] == "4")
                    {
                        helper.infoBox(Resources.Viewer.Error_ProfileFile_no_longer_valid);
                        return false;
                    }
                }
                fileNumOffset = 0;
            }
            
            // Image.Save writes tempMask.bmp relative to the current working directory, replacing
            // any file of that name.
            inputMaskImg.Save("tempMask.bmp");

            // The composed mask is sized to the config window in 24 bit RGB, whatever the loaded
            // mask's size.
            srcMaskImg = new Bitmap(helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            
            Graphics srcMaskImgGraph = Graphics.FromImage(srcMaskImg);
            // If the mask already has crop size, it is copied from its origin. Otherwise the
            // middle half of its width is taken. Example: width 2048 gives source X 512 and width
            // 1024.
            if (helper.getRealWidth(cfgInOut) == inputMaskImg.Width && helper.getRealHeight(cfgInOut) == inputMaskImg.Height)
            {
                srcMaskImgGraph.DrawImage(inputMaskImg, 0, 0, new Rectangle(0, 0, helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
            }
            else
            {
                srcMaskImgGraph.DrawImage(inputMaskImg, 0, 0, new Rectangle(inputMaskImg.Width / 4, 0, inputMaskImg.Width / 2, inputMaskImg.Height), GraphicsUnit.Pixel);
            }
            
            // counterfmt marks the position just past the six counter digits; those six characters
            // are removed and maskFileMatch is put in front of what remains, which keeps any text
            // after the digits. A counterfmt below 6 or past the name's length makes Remove and
            // Substring throw ArgumentOutOfRangeException.
            fileNameStem = fnInput.Remove(cfgInOut.api.config.counterfmt - 6, 6);
            fileNameStem = cfgInOut.api.config.maskFileMatch + fileNameStem;


            // The same six characters give the frame number: "000042" parses to 42, and an offset
            // of 40 then gives maskOffs 2.
            String fileNameNumber = fnInput.Substring(cfgInOut.api.config.counterfmt - 6, 6);
            int origFileNum = Convert.ToInt32(fileNameNumber);
            int maskOffs = origFileNum - fileNumOffset;

            // A negative result is reported and clamped to 0, so the name never holds a minus
            // sign.
            if (maskOffs < 0)
            {
                helper.infoBox(Resources.Viewer.Info_Mask_No_Offset);
                maskOffs = 0;
            }
            // D6 pads to six digits, so 2 becomes "000002"; values above 999999 yield more digits.
            String mfileNameNumber = String.Format("{0:D6}", maskOffs);

            String fileName = fileNameStem + mfileNameNumber;

            String extension = cfgInOut.api.config.maskFileExt;

            // Any mode other than these two adds nothing, and the mask stays as the copy drawn
            // above.
            switch (cfgInOut.api.config.maskFileMode)
            {
                case "rowByRow":
                    String[] rowColRes = cfgInOut.api.config.maskFillValues.Split('x');
                    // maskFillRows and maskFillCols are comma-separated integers; a blank or
                    // non-numeric entry makes Convert.ToInt32 throw FormatException.
                    String[] rowValStr = cfgInOut.api.config.maskFillRows.Split(',');
                    String[] colValStr = cfgInOut.api.config.maskFillCols.Split(',');
                    int[] rowVal = new int[rowValStr.Length];
                    int[] colVal = new int[colValStr.Length];

                    for (int i = 0; i < rowValStr.Length; i++)
                    {
                        rowVal[i] = Convert.ToInt32(rowValStr[i]);
                    }
                    for (int i = 0; i < colValStr.Length; i++)
                    {
                        colVal[i] = Convert.ToInt32(colValStr[i]);
                    }

                    // For each row value r and each column index j, the name is the stem plus r+j
                    // without padding; the column values set only how many names are tried. Rows
                    // "10,20" with three columns try stem10, stem11, stem12, stem20, stem21 and
                    // stem22. Each file found is drawn at the origin, over whatever earlier files
                    // put there.
                    for (int i = 0; i < rowVal.Length; i++)
                    {
                        for (int j = 0; j < colVal.Length; j++)
                        {
                            fileName = fileNameStem + (rowVal[i] + j).ToString();

                            // findMaskFile writes the first extension that exists into extension,
                            // which is then used to open the file.
                            if (helper.findMaskFile(ref extension, fileName))
                            {
                                Bitmap loadedMask = new Bitmap(fileName + "." + extension);
                                Bitmap b24bitmp;

                                // Only 24 bit RGB and 8 bit indexed masks are drawn; any other
                                // format is passed over without a message.
                                switch (loadedMask.PixelFormat)
                                {
                                    case PixelFormat.Format24bppRgb:
                                        // The config window is the source rectangle, copied
                                        // unscaled to the mask's top-left corner.
                                        srcMaskImgGraph.DrawImage(loadedMask, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                        break;

                                    case PixelFormat.Format8bppIndexed:
                                        // An indexed mask is first redrawn into a crop-sized 24
                                        // bit bitmap so its bytes can be edited directly.
                                        b24bitmp = new Bitmap(helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut), PixelFormat.Format24bppRgb);
                                        Graphics gfx = Graphics.FromImage(b24bitmp);

                                        gfx.DrawImage(loadedMask, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                        Rectangle drawingBounds = new Rectangle(0, 0, helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut));

                                        // Rows of locked data are Stride bytes long; offset is the
                                        // padding after width*3 pixel bytes, so a width of 10 (30
                                        // bytes) with a stride of 32 gives 2.
                                        BitmapData bitmapData = b24bitmp.LockBits(drawingBounds, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                                        unsafe
                                        { 
                                            byte *scan0   = (byte*) bitmapData.Scan0.ToPointer();
                                            int   offset  = bitmapData.Stride - drawingBounds.Width * 3;
                                            Byte  pixelByte;
                                            for (int yy = 0; yy < drawingBounds.Height; yy++, scan0 += offset)
                                                for (int xx = 0; xx < drawingBounds.Width; xx++, scan0 += 3)
                                                {
                                                    // Binarises the mask: a pixel whose first byte
                                                    // (blue, as 24 bit data is stored BGR) is 255
                                                    // becomes white, and any other value, 254 for
                                                    // example, becomes black.
                                                    pixelByte = scan0[0];
                                                    if (pixelByte == 0xFF)
                                                    {
                                                        scan0[0] = 255;
                                                        scan0[1] = 255;
                                                        scan0[2] = 255;
                                                    }
                                                    else
                                                    {
                                                        scan0[0] = 0;
                                                        scan0[1] = 0;
                                                        scan0[2] = 0;
                                                    }
                                                }
                                        }
                                        

                                        // The bits must be unlocked before the bitmap is drawn
                                        // with Graphics again.
                                        b24bitmp.UnlockBits(bitmapData);
                            
                                        gfx.DrawImage(b24bitmp, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                        srcMaskImgGraph.DrawImage(b24bitmp, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                        break;
                                }
                            }
                        }
                    }
                    break;

                // A single mask file is named by the stem plus the six-digit number derived above.
                case "singleFile":
                    if (helper.findMaskFile(ref extension, fileName))
                    {
                        Bitmap loadedMask = new Bitmap(fileName + "." + extension);
                        Bitmap b24bitmp;

                        // Same format handling and binarising as the row-by-row case.
                        switch (loadedMask.PixelFormat)
                        {
                            case PixelFormat.Format24bppRgb:
                                
                                srcMaskImgGraph.DrawImage(loadedMask, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                break;

                            case PixelFormat.Format8bppIndexed:
                                b24bitmp = new Bitmap(helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut), PixelFormat.Format24bppRgb);
                                Graphics gfx = Graphics.FromImage(b24bitmp);
                                gfx.DrawImage(loadedMask, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                Rectangle drawingBounds = new Rectangle(0, 0, helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut));
                                BitmapData bitmapData = b24bitmp.LockBits(drawingBounds, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);

                                unsafe
                                {
                                    byte* scan0 = (byte*)bitmapData.Scan0.ToPointer();
                                    int   offset = bitmapData.Stride - drawingBounds.Width * 3;
                                    Byte  pixelByte;
                                    for (int yy = 0; yy < drawingBounds.Height; yy++, scan0 += offset)
                                        for (int xx = 0; xx < drawingBounds.Width; xx++, scan0 += 3)
                                        {
                                            pixelByte = scan0[0];
                                            if (pixelByte == 0xFF)
                                            {
                                                scan0[0] = 255;
                                                scan0[1] = 255;
                                                scan0[2] = 255;
                                            }
                                            else
                                            {
                                                scan0[0] = 0;
                                                scan0[1] = 0;
                                                scan0[2] = 0;
                                            }
                                        }
                                }

                                b24bitmp.UnlockBits(bitmapData);

                                gfx.DrawImage(b24bitmp, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                srcMaskImgGraph.DrawImage(b24bitmp, 0, 0, new Rectangle(helper.getRealWinXoffset(cfgInOut), helper.getRealWinYoffset(cfgInOut), helper.getRealWidth(cfgInOut), helper.getRealHeight(cfgInOut)), GraphicsUnit.Pixel);
                                break;
                        }
                                    
                    }
                    break;
            }

            // The caller's mask is disposed and replaced by a copy of the composed image, so it
            // now has the crop size.
            inputMaskImg.Dispose();
            inputMaskImg = new Bitmap(srcMaskImg);
            srcMaskImg.Dispose();

            if (!skipSettingConfig)
            {
                // inputImgA is passed as both images, and the source count is numCams carried over
                // from cfgIn.
                if (!setOtherConfigParameters(ref cfgInOut, ref inputImgA, ref inputImgA, cfgInOut.api.config.numCams))
                {
                    return false;
                }
                if (!setApiConfigFileName(ref cfgInOut))
                {
                    return false;
                }
            }

            if (cfgInOut.m_generalSettings.m_imgBPP > 8)
            {
                inputIsGray = false;
            }
            else
            {
                inputIsGray = true;
            }
            int oriWidth = getRealWidth(cfgInOut);
            int oriHeight = getRealHeight(cfgInOut);
            int m_readSettings_wStart = cfgInOut.m_readSettings.m_wStart;
            int m_readSettings_hStart = cfgInOut.m_readSettings.m_hStart;
            
            int resx, resy;
            // Unlike the raw loader, this rectangle starts at the read-settings starts; the call
            // serves for the warnings it may show about inputImgA.
            Rectangle cloneRect = new Rectangle(m_readSettings_wStart, m_readSettings_hStart, oriWidth, oriHeight);
            checkInputImageSize(inputImgA, m_readSettings_wStart, m_readSettings_hStart, oriWidth, oriHeight, cloneRect, out resx, out resy);
            
            return true;
        }

        /// <summary>
        /// Hands the pixel data of cutInputImage to the native API, which reports the file format
        /// and an RGB flag. A mismatch with detection_image shows a message only when
        /// detection_image is neither -1 nor 0. fileformat stays -1 and isInputRgb 0 unless the API
        /// call sets them.
        /// </summary>
        public static void checkFileformatCorrectness(ref config3DViewer cfgInOut, ref Bitmap cutInputImage, out int fileformat, out int isInputRgb)
        {
            fileformat = -1;
            isInputRgb = 0;
            // Pinning stops the garbage collector from moving the array while native code holds
            // its address; the finally block frees the handle even if the call throws.
            GCHandle imgHandle = GCHandle.Alloc(Processing.imgToArray(cutInputImage, false, (Int32)cfgInOut.m_readSettings.m_byteAlignment), GCHandleType.Pinned);
            try
            {
                // The dimensions passed are the config window size, not the bitmap's own width and
                // height.
                cfgInOut.m_standard3dApi.get_FileformatFromImgPtr((uint)cfgInOut.api.config.wEnd - (uint)cfgInOut.api.config.wStart, (uint)cfgInOut.api.config.hEnd - (uint)cfgInOut.api.config.hStart, imgHandle.AddrOfPinnedObject(), cfgInOut.m_generalSettings.m_imgChannel, out fileformat, out isInputRgb);
            }
            finally
            {
                imgHandle.Free();
            }
            if (cfgInOut.api.config.detection_image != fileformat)
            {
                if (cfgInOut.api.config.detection_image != -1 && cfgInOut.api.config.detection_image != 0)
                {
                    String message = "The detected fileformat (Fileformat = " + fileformat + ") does not match with config.detection_image (detection_image = " + cfgInOut.api.config.detection_image + ").\nPlease check and modify the config file accordingly!";
                    MessageBox.Show(message);
                }
            }
        }

        /// <summary>
        /// Sets imgHeight from the first image, warns when its height differs from the window
        /// height, and moves the window when image and window sizes differ, keeping the window
        /// size. The new start is the read start plus direction times (read size minus window
        /// size): m_wStart 0, m_imgxdir 1, m_width 1280 and a 640 window give wStart 640 and wEnd
        /// 1280; a direction of 0 gives wStart = m_wStart. Every path shown returns true.
        /// </summary>
        public static bool setOtherConfigParameters(ref config3DViewer cfgInOut, ref Bitmap inputImage, ref Bitmap inputImage2, int numSources)
        {
            // The size is taken before any change, so the new end keeps the old window size.
            int oriWidth = cfgInOut.api.config.wEnd - cfgInOut.api.config.wStart;
            int oriHeight = cfgInOut.api.config.hEnd - cfgInOut.api.config.hStart;
            int offs;
           
            if (inputImage != null)
            {
                cfgInOut.api.config.imgHeight = inputImage.Height;
            }

            if (inputImage.Height != oriHeight)
            {
                MessageBox.Show("Attention: The input height (" + inputImage.Height.ToString() + ") deviates from the automatically determined cutting height (hMin= " + cfgInOut.api.config.hStart.ToString() + " and hMax= " + cfgInOut.api.config.hEnd.ToString() + ").\nThis may lead to false display of the generated image, the generated image can not be loaded properly, or an error may occur during the loading of stereo image and mask image. To avoid these inconvenience, please set the right readHstart and readRowsPerImage in the config file, until the whole scene can be shown in the generated image!", "Attention!", MessageBoxButtons.OK);
            }
            
            if (numSources == 1)
            {
                if (inputImage.Width != oriWidth)
                {
                    offs = (inputImage.Width - oriWidth) / 2;
                
                    cfgInOut.api.config.wStart = cfgInOut.m_readSettings.m_wStart + cfgInOut.m_readSettings.m_imgxdir * (cfgInOut.m_readSettings.m_width - cfgInOut.api.config.wEnd + cfgInOut.api.config.wStart);
                    cfgInOut.api.config.wEnd = cfgInOut.api.config.wStart + oriWidth;
                }

                if (inputImage.Height != oriHeight)
                {
                    offs = (inputImage.Height - oriHeight) / 2;

                    // The height uses the same rule with m_imgydir, m_height and hStart.
                    cfgInOut.api.config.hStart = cfgInOut.m_readSettings.m_hStart + cfgInOut.m_readSettings.m_imgydir * (cfgInOut.m_readSettings.m_height - cfgInOut.api.config.hEnd + cfgInOut.api.config.hStart);
                    cfgInOut.api.config.hEnd = cfgInOut.api.config.hStart + oriHeight;
                }
            }
            else if (numSources == 2)
            {
                // For stereo the width is judged from the first image only, while the height moves
                // when either image differs.
                if (inputImage.Width != oriWidth)
                {
                    offs = (inputImage.Width - oriWidth) / 2;
                    
                    cfgInOut.api.config.wStart = cfgInOut.m_readSettings.m_wStart + cfgInOut.m_readSettings.m_imgxdir * (cfgInOut.m_readSettings.m_width - cfgInOut.api.config.wEnd + cfgInOut.api.config.wStart);
                    cfgInOut.api.config.wEnd = cfgInOut.api.config.wStart + oriWidth;
                }
                if ((inputImage.Height != oriHeight) || (inputImage2.Height != oriHeight))
                {
                    
                    if (inputImage.Height != oriHeight)
                    {
                        offs = (inputImage.Height - oriHeight) / 2;
                    }
                    else
                    {
                        offs = (inputImage2.Height - oriHeight) / 2;
                    }

                    cfgInOut.api.config.hStart = cfgInOut.m_readSettings.m_hStart + cfgInOut.m_readSettings.m_imgydir * (cfgInOut.m_readSettings.m_height - cfgInOut.api.config.hEnd + cfgInOut.api.config.hStart);
                    cfgInOut.api.config.hEnd = cfgInOut.api.config.hStart + oriHeight;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds filename as left pattern + "_" + counter digits + "_" + left extension, so
        /// "left", 6 and "bmp" give "left_6_bmp". filename2 gets the same suffix only when numCams
        /// is 2, and an empty filename2 becomes "dummyFilename". It also copies the two HWin
        /// thresholds from the general settings.
        /// </summary>
        public static bool setApiConfigFileName(ref config3DViewer cfgInOut)
        {
            cfgInOut.api.config.filename = cfgInOut.m_readSettings.m_leftImgFilePattern;
            cfgInOut.api.config.filename += "_" + cfgInOut.m_readSettings.m_counterDigits + "_" + cfgInOut.m_readSettings.m_leftImgFileExtension;

            cfgInOut.api.config.filename2 = cfgInOut.m_readSettings.m_rightImgFilePattern;
            if (cfgInOut.api.config.numCams == 2)
            {
                cfgInOut.api.config.filename2 += "_" + cfgInOut.m_readSettings.m_counterDigits + "_" + cfgInOut.m_readSettings.m_rightImgFileExtension;
            }

            cfgInOut.api.config.HWinThreshNorm = cfgInOut.m_generalSettings.m_HWinThreshNorm;
            cfgInOut.api.config.HWinThreshSel  = cfgInOut.m_generalSettings.m_HWinThreshSel;

            if (cfgInOut.api.config.filename == "")
            {
                helper.errorBox("Input-Filename must be set in ViewerConfig.ini!");
                return false;
            }

            if (cfgInOut.api.config.filename2 == "")
            {
                cfgInOut.api.config.filename2 = "dummyFilename";
            }
            return true;
        }

        /// <summary>
        /// Tries bmp, png, tiff and tif in that order and keeps the first that exists; on false,
        /// extension is left as it was.
        /// </summary>
        public static bool findMaskFile(ref string extension, string maskFile)
        {
            if (File.Exists(maskFile + ".bmp"))
            {
                extension = "bmp";
            }
            else if (File.Exists(maskFile + ".png"))
            {
                extension = "png";
            }
            else if (File.Exists(maskFile + ".tiff"))
            {
                extension = "tiff";
            }
            else if (File.Exists(maskFile + ".tif"))
            {
                extension = "tif";
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting the caller's variable to null makes a second call on the same variable do
        /// nothing.
        /// </summary>
        public static void disposeBitmap(ref Bitmap input)
        {
            if (input != null)
            {
                input.Dispose();
                input = null;
            }
        }

        /// <summary>
        /// Gives the same result as the one-argument overload.
        /// </summary>
        public static void disposeBitmap(ref Bitmap input, Boolean doDispose)
        {
            if (input != null)
            {
                disposeBitmap(ref input);
                input = null;
            }
        }

        /// <summary>
        /// These four getters read the api.config window; every crop and mask placement in this
        /// file uses them.
        /// </summary>
        public static int getRealWinXoffset(config3DViewer cnfgIn)
        {
            return (int)cnfgIn.api.config.wStart;
        }

        public static int getRealWinYoffset(config3DViewer cnfgIn)
        {
            return (int)cnfgIn.api.config.hStart;
        }

        /// <summary>
        /// wStart 100 and wEnd 740 give 640.
        /// </summary>
        public static int getRealWidth(config3DViewer cnfgIn)
        {
            return (int)(cnfgIn.api.config.wEnd - cnfgIn.api.config.wStart);
        }

        public static int getRealHeight(config3DViewer cnfgIn)
        {
            return (int)(cnfgIn.api.config.hEnd - cnfgIn.api.config.hStart);
        }

        /// <summary>
        /// Returns true when the dictionary holds a "headID" entry whose value contains a fixed
        /// marker text; a null dictionary gives false.
        /// </summary>
        public static bool isZalnovexCompactCam(Dictionary<string, string> paramDictFromInputA)
        {
            if (paramDictFromInputA != null)
            {
                for (int i = 0; i < paramDictFromInputA.Count; i++)
                {
                    if (paramDictFromInputA.ContainsKey("headID"))
                    {
                        if (paramDictFromInputA["headID"].Contains("CroMa_Compact"))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Scales i into s keeping its aspect ratio, using f = min(sx, sy) and size f*(n-1)+1.
        /// Example: 1000x500 into 200x200 gives f 0.2, w = (int)199.8 + 1 = 200 and h = (int)99.8 +
        /// 1 = 100. The output is 24 bit RGB drawn with bilinear interpolation.
        /// </summary>
        public static void resizeImages(Image i, out Bitmap o, Size s)
        {
            float fx = (float)s.Width / (float)i.Width;
            float fy = (float)s.Height / (float)i.Height;
            float f = Math.Min(fx, fy);

            int w = (int)(f * (i.Width - 1)) + 1;
            int h = (int)(f * (i.Height - 1)) + 1;

            // An image taller than the target, and taller in aspect ratio, is first cut to the
            // target's aspect ratio around its centre. w and h are then computed again for the cut image.
            if (i.Height > s.Height && (int)((float)i.Width * s.Height / s.Width) < i.Height)
            {
                // Example: 400x1000 into 200x200 gives newHeight 400 and positionY (1000-400)/2+1
                // = 301; the 400x400 cut then gives f 0.5 and w = h = 200.
                int newHeight = (int)((float)i.Width * s.Height / s.Width);
                int positionY = (i.Height - newHeight) / 2 + 1;

                Image newImage = new Bitmap(i.Width, newHeight);
                Graphics g = Graphics.FromImage(newImage);
                g.DrawImage(i, new Rectangle(new Point(0, 0), newImage.Size), new Rectangle(0, positionY, i.Width, newHeight), GraphicsUnit.Pixel);
                g.Dispose();

                i = newImage;
                f = Math.Min((float)s.Width / (float)i.Width, (float)s.Height / (float)i.Height);
                w = (int)(f * (i.Width - 1)) + 1;
                h = (int)(f * (i.Height - 1)) + 1;
            }

            o = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            Graphics graph = Graphics.FromImage(o);
            graph.InterpolationMode = InterpolationMode.HighQualityBilinear;
            graph.DrawImage(i, 0, 0, w, h);
            graph.Dispose();
        }


        /// <summary>
        /// Returns a 32 bit bitmap of exactly size s. It looks down the centre column for the first
        /// row whose colour differs from row 1 and up from the bottom for the first row differing
        /// from row Height-10. The part between is used to set the drawn height, which is centred
        /// vertically over a background of the bottom colour. i must be a Bitmap or the casts
        /// throw, and a height under 10 makes GetPixel throw ArgumentOutOfRangeException.
        /// </summary>
        public static void resizeImagesToFit(Image i, out Bitmap o, Size s)
        {
            float fx = (float)s.Width / (float)i.Width;
            float fy = (float)s.Height / (float)i.Height;
            float f = Math.Min(fx, fy);

            int w = (int)(f * (i.Width - 1)) + 1;
            int h = (int)(f * (i.Height - 1)) + 1;

            float ix = 0;
            int fh = h;

            o = new Bitmap(s.Width, s.Height, PixelFormat.Format32bppRgb);
            Graphics graph = Graphics.FromImage(o);

            // Row 1 of the centre column is the reference colour for the top border.
            Color w_color = ((Bitmap)i).GetPixel(i.Width / 2, 1);
            bool repreatFirstRow = false;

            int FIT_IMAGE_TOP_EDGE_COLUM = 0;
            int FIT_IMAGE_BOTTOM_EDGE_COLUM = 0;

            // ix becomes the first differing row and the top edge the row above it; if no row
            // differs, ix and the edge stay 0.
            for (int y = 0; y < i.Height; ++y)
            {
                if (((Bitmap)i).GetPixel(i.Width / 2, y) != w_color)
                {
                    ix = (float)y;

                    if (y > 0)
                    {
                        FIT_IMAGE_TOP_EDGE_COLUM = y - 1;
                    }
                    else
                    {
                        FIT_IMAGE_TOP_EDGE_COLUM = y;
                    }
                    break;
                }
            }

            // The bottom reference is taken 10 rows above the last row and is kept for clearing
            // the background.
            w_color = ((Bitmap)i).GetPixel(i.Width / 2, i.Height - 10);
            for (int y = i.Height - 1; y > 0; --y)
            {
                if (((Bitmap)i).GetPixel(i.Width / 2, y) != w_color)
                {
                    // Content height in output pixels: ix 20, y 480 and f 0.5 give fh 230; if no
                    // row differs, fh keeps the full scaled height h.
                    fh = (int)(((float)y - ix) * f);

                    if (y < i.Height - 1)
                    {
                        FIT_IMAGE_BOTTOM_EDGE_COLUM = y;
                    }
                    else
                    {
                        FIT_IMAGE_BOTTOM_EDGE_COLUM = y;
                    }
                    break;
                }
            }

            // Sets repreatFirstRow when some output row y, mapped back to source row ix + y/f,
            // truncates to the top edge row; ix 0 and y 0 give row 0, which matches an edge of 0.
            for (int y=0; y < s.Height; y++)
            {
                float row = ix + (float)y / f;

                if (FIT_IMAGE_TOP_EDGE_COLUM == (int)row)
                {
                    repreatFirstRow = true;
                    break;
                }
            }

            // Source Y is 0 when ix is 0 or 1; for larger ix it is ix-1 when repreatFirstRow is
            // set and 0 otherwise.
            Rectangle r = new Rectangle(0, ix == 0 ? (int)ix : ix == 1 ? (int)ix - 1 : repreatFirstRow ? (int)ix - 1 : 0, i.Width, i.Height);
            // w_color now holds the bottom reference, so the bands above and below the content
            // take that colour.
            graph.Clear(w_color);
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            // The whole source is drawn stretched to full output width and height fh, starting at
            // (s.Height - fh)/2; s.Height 300 and fh 230 give a top of 35.
            graph.DrawImage(i, new Rectangle(0, (s.Height - fh) / 2, s.Width, fh), r, GraphicsUnit.Pixel);
        }


        /// <summary>
        /// Scans the centre column from the top for the first row matching row 1's colour and
        /// returns a full-width rectangle from that row to the bottom. Since row 1 always matches
        /// itself, the scan ends at row 0 or row 1: a 600-row image whose row 0 differs gives (0,
        /// 1, width, 599).
        /// </summary>
        public static Rectangle getCropValue(Image i)
        {
            Color w_color = ((Bitmap)i).GetPixel(i.Width / 2, 1);
            int sy = 1;
            int scanBurstn = 0;

            for (int y = 0; y < i.Height; ++y)
            {
                if (((Bitmap)i).GetPixel(i.Width / 2, y) == w_color)
                {
                    scanBurstn = y;
                    sy = y;
                    break;
                }
            }
            return new Rectangle(new Point(0, sy), new Size(i.Width, i.Height - scanBurstn));
        }
    }
}

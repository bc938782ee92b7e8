/*
 * Converts raw result buffers, given as unmanaged pointers, into 24-bit bitmaps: the rectified
 * image, the confidence map and the 16-bit height map. It stores them with float copies in the 3D
 * package and shows them in their tab views and mini picture boxes, and a null pointer clears the
 * matching bitmap and view instead. The height map and the 3D points can be exported as
 * semicolon-separated CSV, either for the zoom ROI held by m_hdl_zoomscroll or for the whole
 * image, and output is flushed in chunks of rows sized to roughly 10 MB. Height values are turned
 * into mm one by one through gray2Mm. Key strokes on the "3D-Model" tab change the current OpenGL
 * matrix, and menu toggles set flags such as m_disparityMapErrorsRed, which the height map
 * conversion reads on its next run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using System.Media;
using System.IO.Compression;
using System.Runtime.CompilerServices;


namespace CalmeVan
{
   public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
   {
      #region Helper

        /// <summary>
        /// Copies the image into a new 24bpp bitmap one pixel at a time. Source rows are
        /// inputLinePitch bytes apart and destination rows are the bitmap stride apart. A
        /// currRectNo of 1 targets image A and any other value targets image B. The result is
        /// always 0.
        /// </summary>
        private unsafe int updateRectImgInPkg3d(byte* rgbPtr, int oriWidth, int oriHeight, int numChannelsRgb, int inputLinePitch, int co, ref Package3D pkg3d, int currRectNo)
        {
            Bitmap rgbOut = null;
            // A null pointer goes to the else branch, which clears the stored bitmap and the
            // display for the selected image instead of building one.
            if ((IntPtr)rgbPtr != IntPtr.Zero)
            {
                rgbOut = new Bitmap(oriWidth, oriHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                // GDI+ pads 24bpp rows to a multiple of 4 bytes, so rows are addressed by stride
                // rather than by width * 3. For example, a width of 5 needs 15 bytes per row but
                // has a stride of 16.
                System.Drawing.Imaging.BitmapData bmData = rgbOut.LockBits(new Rectangle(0, 0, oriWidth, oriHeight), System.Drawing.Imaging.ImageLockMode.WriteOnly, rgbOut.PixelFormat);
                int yVal, xVal;
                int stride = bmData.Stride;
                IntPtr Scan0 = bmData.Scan0;

                byte* scan1Ptr = (byte*)(void*)Scan0;

                int destPixelSize = 3;

                for (yVal = 0; yVal < oriHeight; yVal++)
                {
                    for (xVal = 0; xVal < oriWidth; xVal++)
                    {
                        // A single-channel source is gray, so the same byte goes into all three
                        // destination bytes.
                        if (numChannelsRgb == 1)
                        {
                            scan1Ptr[yVal * stride + xVal * destPixelSize] = rgbPtr[yVal * inputLinePitch + xVal * numChannelsRgb];
                            scan1Ptr[yVal * stride + xVal * destPixelSize + 1] = rgbPtr[yVal * inputLinePitch + xVal * numChannelsRgb];
                            scan1Ptr[yVal * stride + xVal * destPixelSize + 2] = rgbPtr[yVal * inputLinePitch + xVal * numChannelsRgb];
                        }
                        else
                        {
                            // For more than one channel, the first three bytes of each source
                            // pixel are copied in their own order and any further channels are
                            // skipped.
                            scan1Ptr[yVal * stride + xVal * destPixelSize] = rgbPtr[yVal * inputLinePitch + xVal * numChannelsRgb];
                            scan1Ptr[yVal * stride + xVal * destPixelSize + 1] = rgbPtr[yVal * inputLinePitch + xVal * numChannelsRgb + 1];
                            scan1Ptr[yVal * stride + xVal * destPixelSize + 2] = rgbPtr[yVal * inputLinePitch + xVal * numChannelsRgb + 2];
                        }
                    }
                }

                // The bits must be unlocked before the bitmap is cloned or handed to a tab.
                rgbOut.UnlockBits(bmData);
                if (currRectNo == 1)
                {
                    // The package keeps a clone while the tab receives rgbOut itself, so the two
                    // do not hold the same Bitmap object.
                    pkg3d.m_imgRect.m_rectImg = (Bitmap)rgbOut.Clone();
                    tabObject_RectImgA.showOriginImgInTab(rgbOut);
                }
                else
                {
                    pkg3d.m_imgRectB.m_rectImg = (Bitmap)rgbOut.Clone();
                    tabObject_RectImgB.showOriginImgInTab(rgbOut);
                }

                if (currRectNo == 1)
                {
                    // Only image A has a mini preview. It shows the tab's origin image, which
                    // showOriginImgInTab has just set.
                    rectPictureBoxMini.Image = tabObject_RectImgA.m_imgObj.m_img_Origin;
                    rectPictureBoxMini.Refresh();
                }
            }
            else
            {
                if (currRectNo == 1)
                {
                    // The mini box is emptied before the origin bitmap is disposed, so it never
                    // points at a disposed image.
                    rectPictureBoxMini.Image = null;
                    helper.disposeBitmap(ref tabObject_RectImgA.m_imgObj.m_img_Origin);
                    tabObject_RectImgA.clearDisplayImg();
                }
                else
                {
                    helper.disposeBitmap(ref tabObject_RectImgB.m_imgObj.m_img_Origin);
                    tabObject_RectImgB.clearDisplayImg();
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the buffer as packed floats, indexed y * width + x; the pitch and channel-count
        /// parameters play no part. Each value is scaled by 255 into a gray pixel. A null pointer
        /// disposes the bitmap and drops the float copy instead.
        /// </summary>
        private unsafe int updateConfMapInPkg3d(byte* _confPtrIn, int oriWidth, int oriHeight, int _numChannelsConf, int _inputLinePitch, ref Package3D _pkg3d)
        {
            if ((IntPtr)_confPtrIn != IntPtr.Zero)
            {
                float* confIn = (float*)_confPtrIn;
                // The float copy is placed in the form's m_pkg3d and sized from m_oriWidth and
                // m_oriHeight.
                m_pkg3d.m_imgConfMap.m_confMapInFloat = new float[m_oriWidth * m_oriHeight];

                _pkg3d.m_imgConfMap.m_confMapImg = new Bitmap(oriWidth, oriHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                System.Drawing.Imaging.BitmapData bmData = _pkg3d.m_imgConfMap.m_confMapImg.LockBits(new Rectangle(0, 0, oriWidth, oriHeight), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                int yVal, xVal;
                int stride = bmData.Stride;
                int destPixelSize = 3;
                // The pixels are built in a managed buffer and then copied into the bitmap in one
                // Marshal.Copy, so no pointer writes into the locked bits are needed.
                byte[] confBytes = new byte[stride * oriHeight];

                for (yVal = 0; yVal < oriHeight; yVal++)
                {
                    for (xVal = 0; xVal < oriWidth; xVal++)
                    {
                        int idResult = yVal * oriWidth + xVal;
                        m_pkg3d.m_imgConfMap.m_confMapInFloat[idResult] = confIn[idResult];
                        // Confidence is expected in 0..1. For example, 0.5 * 255 = 127.5, and the
                        // byte cast truncates this to 127.
                        byte confVal = (byte)(m_pkg3d.m_imgConfMap.m_confMapInFloat[idResult] * 255);
                        confBytes[yVal * stride + xVal * destPixelSize] = confVal;
                        confBytes[yVal * stride + xVal * destPixelSize + 1] = confVal;
                        confBytes[yVal * stride + xVal * destPixelSize + 2] = confVal;
                    }
                }

                // The copy covers the whole stride * height buffer, and the padding bytes at the
                // end of each row stay zero.
                Marshal.Copy(confBytes, 0, bmData.Scan0, stride * oriHeight);

                _pkg3d.m_imgConfMap.m_confMapImg.UnlockBits(bmData);
                tabObject_ConfMap.showOriginImgInTab(_pkg3d.m_imgConfMap.m_confMapImg);
                // A separate copy is kept as the error-map origin of the tab, apart from the
                // bitmap that is shown.
                tabObject_ConfMap.m_imgObj.m_img_With_ErrorMap_Origin = new Bitmap(_pkg3d.m_imgConfMap.m_confMapImg);
            }
            else
            {
                helper.disposeBitmap(ref _pkg3d.m_imgConfMap.m_confMapImg);
                _pkg3d.m_imgConfMap.m_confMapInFloat = null;
                tabObject_ConfMap.clearDisplayImg();
            }
            return 0;
        }

        /// <summary>
        /// Reads 16-bit values and divides each by 256 to get a float in 0..255.996, which is
        /// stored and also used as the gray level. Pixels with a value of zero turn red while
        /// m_disparityMapErrorsRed is set. A null pointer clears the float data, the bitmap and
        /// both views instead.
        /// </summary>
        private unsafe int updateHeightmapInPkg3d(byte* dispPtrIn, int oriWidth, int oriHeight, int numChannelsDisp, int inputLinePitch, ref Package3D pkg3d)
        {
            if ((IntPtr)dispPtrIn != IntPtr.Zero)
            {
                ushort* dispIn = (ushort*)dispPtrIn;
                // The previous height map bitmap is disposed before it is replaced, so its GDI
                // handle is released.
                helper.disposeBitmap(ref pkg3d.m_imgHeightMap.m_heightmapImg);
                pkg3d.m_imgHeightMap.m_heightmapImg = new Bitmap(oriWidth, oriHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                System.Drawing.Imaging.BitmapData bmData = pkg3d.m_imgHeightMap.m_heightmapImg.LockBits(new Rectangle(0, 0, oriWidth, oriHeight), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                int yVal, xVal;
                int stride = bmData.Stride;

                int destPixelSize = 3;
                pkg3d.m_imgHeightMap.m_heightmapInFloat = new float[oriWidth * oriHeight];
                byte[] dispBytes = new byte[stride * oriHeight];

                for (yVal = 0; yVal < oriHeight; yVal++)
                {
                    for (xVal = 0; xVal < oriWidth; xVal++)
                    {
                        // inputLinePitch is in bytes, so halving it gives the row step in ushorts.
                        // For example, 0x1234 = 4660 gives 4660 / 256 = 18.203125, which is shown
                        // as gray 18.
                        ushort val16Bit = dispIn[yVal * inputLinePitch / 2 + xVal];
                        float val = (float)val16Bit / 256.0f;
                        m_pkg3d.m_imgHeightMap.m_heightmapInFloat[yVal * oriWidth + xVal] = val;

                        // Format24bppRgb stores bytes as blue, green, red, so 255 in the third
                        // byte gives pure red.
                        if (val == 0 && this.m_disparityMapErrorsRed == true)
                        {
                            dispBytes[yVal * stride + xVal * destPixelSize] = (byte)0;
                            dispBytes[yVal * stride + xVal * destPixelSize + 1] = (byte)0;
                            dispBytes[yVal * stride + xVal * destPixelSize + 2] = (byte)255;
                        }
                        else
                        {
                            dispBytes[yVal * stride + xVal * destPixelSize] = (byte)val;
                            dispBytes[yVal * stride + xVal * destPixelSize + 1] = (byte)val;
                            dispBytes[yVal * stride + xVal * destPixelSize + 2] = (byte)val;
                        }
                    }
                }

                Marshal.Copy(dispBytes, 0, bmData.Scan0, stride * oriHeight);
                pkg3d.m_imgHeightMap.m_heightmapImg.UnlockBits(bmData);
                // The mini box shows the package bitmap itself. The tab receives the same bitmap
                // as its origin and a clone as its error-map origin.
                dispPictureBoxMini.Image = pkg3d.m_imgHeightMap.m_heightmapImg;
                dispPictureBoxMini.Refresh();
                tabObject_HeightMap.showOriginImgInTab(pkg3d.m_imgHeightMap.m_heightmapImg);
                tabObject_HeightMap.m_imgObj.m_img_With_ErrorMap_Origin = (Bitmap)pkg3d.m_imgHeightMap.m_heightmapImg.Clone();
            }
            else
            {
                pkg3d.m_imgHeightMap.m_heightmapInFloat = null;
                dispPictureBoxMini.Image = null;
                helper.disposeBitmap(ref pkg3d.m_imgHeightMap.m_heightmapImg);
                tabObject_HeightMap.clearDisplayImg();
            }
            return 0;
        }

      #endregion Helper

        #region GL
      #region init viewer and surface data

        #region exp
        #region exports
        #region exportROI

        /// <summary>
        /// Exports only when the height map floats, raw image A and the rectified image all exist.
        /// It uses the valid zoom ROI, or else the full height map bitmap size.
        /// </summary>
        private void exportDisparityROIAsCSVToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (m_pkg3d.m_imgHeightMap.m_heightmapInFloat != null && m_pkg3d.m_imgRaw.m_sourceImgA != null && m_pkg3d.m_imgRect.m_rectImg != null)
            {
                if (m_hdl_zoomscroll.m_roi_isValid == true)
                {
                    exportDisparityROIasCSV(m_hdl_zoomscroll.m_imgRoi);
                }
                else
                {
                    exportDisparityROIasCSV(new Rectangle(0, 0, m_pkg3d.m_imgHeightMap.m_heightmapImg.Width, m_pkg3d.m_imgHeightMap.m_heightmapImg.Height));
                }
            }
            else
            {
                helper.errorOccuredBox("No calculated data found to export!");
            }
        }

        #endregion exportROI


        /// <summary>
        /// Writes a header line X;Y;Width;Height and then one line per valid point in the ROI,
        /// holding its three floats joined by ';'. Invalid points are skipped, so the number of
        /// lines varies. The point array holds three interleaved floats per pixel.
        /// </summary>
        private void exportP3DROIasCSV(Rectangle exportRoi)
        {
            // The real width and height are re-read from the configuration because the row stride
            // and the validity check depend on them.
            m_oriWidth = helper.getRealWidth(m_configuration);
            m_oriHeight = helper.getRealHeight(m_configuration);
            savePrecalculatedFileDialog.Filter = "CSV file(*.csv)|*.csv";
            savePrecalculatedFileDialog.FileName = "";
            savePrecalculatedFileDialog.ShowDialog();
            string fileName = savePrecalculatedFileDialog.FileName;
            if (fileName != null && fileName != string.Empty)
            {
                this.Cursor = Cursors.WaitCursor;
                // Each pixel is counted as 3 floats of 4 bytes. For a width of 1280 this gives
                // 10485760 / 15360 = 682, plus 1 = 683 rows per chunk, and a height of 960 then
                // gives (959) / 683 = 1. numStreams is therefore the index of the last chunk, not
                // the number of chunks.
                int linesPerStream = 10485760 / (exportRoi.Width * 3 * 4) + 1; //10485760 == 10mb
                int numStreams = (exportRoi.Height - 1) / linesPerStream;

                // Failures while opening or writing the file show an error box, and the cursor is
                // reset below in either case.
                try
                {
                    using (StreamWriter outputFile = new StreamWriter(fileName))
                    {
                        //first line: xOffs;yOffs;width;height
                        StringBuilder sb = new StringBuilder();
                        int xTile = m_oriWidth;
                        // This is the row stride of the point array in floats, that is, three per
                        // pixel.
                        int idxOffs = xTile * 3;
                        sb.Append(exportRoi.X).Append(";").Append(exportRoi.Y).Append(";").Append(exportRoi.Width).Append(";").Append(exportRoi.Height);
                        sb.AppendLine();
                        outputFile.Write(sb.ToString());
                        sb.Clear();

                        for (int streamCurr = 0; streamCurr <= numStreams; streamCurr++)
                        {
                            int startLine, endLine;
                            startLine = exportRoi.Y + (streamCurr + 0) * linesPerStream;
                            endLine = exportRoi.Y + (streamCurr + 1) * linesPerStream - 1;
                            if (streamCurr == numStreams)
                            {
                                // The last chunk is cut to the ROI bottom, so it may be shorter
                                // than linesPerStream.
                                endLine = exportRoi.Y + exportRoi.Height - 1;
                            }

                            for (int y = startLine; y <= endLine; y++)
                            {
                                for (int x = exportRoi.X; x < exportRoi.X + exportRoi.Width; x++)
                                {
                                    // The full float range is passed as the bounds, so only the
                                    // helper's own validity test filters points.
                                    if (helper.pointInP3dIsValid(m_pkg3d.m_imgP3d.m_p3dInFloat, m_oriWidth, m_oriHeight, 3, x, y, float.MinValue, float.MaxValue))
                                    {
                                        for (int d = 0; d < 3; d++)
                                        {
                                            if (d != 0)
                                            {
                                                sb.Append(";");
                                            }
                                            // StringBuilder.Append(float) formats with the current
                                            // culture, so the decimal separator follows the system
                                            // settings.
                                            sb.Append(m_pkg3d.m_imgP3d.m_p3dInFloat[y * idxOffs + x * 3 + d]);
                                        }
                                        sb.AppendLine();
                                    }
                                }
                            }
                            // The builder is written and cleared once per chunk, which keeps
                            // memory near the chunk size instead of the whole file.
                            outputFile.Write(sb.ToString());
                            sb.Clear();
                        }
                    }
                }
                catch (Exception ex)
                {
                    helper.errorOccuredBox("Can't write P3D to .csv! Maybe the file is opened. EX: " + ex.ToString());
                }
            }
            // This runs even when the dialog was cancelled, where it simply restores the default
            // cursor.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes one CSV row per ROI row after the same header line. Each stored height is
        /// multiplied back by 256 to get the raw 16-bit value, which is then converted to mm
        /// through gray2Mm. Zero entries are written as 0 without calling the API.
        /// </summary>
        private void exportDisparityROIasCSV(Rectangle exportRoi)
        {
            m_oriWidth = helper.getRealWidth(m_configuration);
            savePrecalculatedFileDialog.Filter = "CSV file(*.csv)|*.csv";
            savePrecalculatedFileDialog.FileName = "";
            savePrecalculatedFileDialog.ShowDialog();
            string fileName = savePrecalculatedFileDialog.FileName;
            if (fileName != null && fileName != string.Empty)
            {
                this.Cursor = Cursors.WaitCursor;
                // Each pixel is counted as 2 bytes. For a width of 1280 this gives 10485760 / 2560
                // = 4096, plus 1 = 4097 rows per chunk.
                int linesPerStream = 10485760 / (exportRoi.Width * 2) + 1; //10485760 == 10mb
                int numStreams = (exportRoi.Height - 1) / linesPerStream;
                // This flag is passed by ref into every gray2Mm call, so one export shows at most
                // one conversion error box.
                bool convErrShown = false;

                try
                {
                    using (StreamWriter outputFile = new StreamWriter(fileName))
                    {
                        //first line: xOffs;yOffs;width;height
                        StringBuilder sb = new StringBuilder();
                        sb.Append(exportRoi.X).Append(";").Append(exportRoi.Y).Append(";").Append(exportRoi.Width).Append(";").Append(exportRoi.Height);
                        sb.AppendLine();
                        outputFile.Write(sb.ToString());
                        sb.Clear();

                        for (int streamCurr = 0; streamCurr <= numStreams; streamCurr++)
                        {
                            int startLine, endLine;
                            startLine = exportRoi.Y + (streamCurr + 0) * linesPerStream;
                            endLine = exportRoi.Y + (streamCurr + 1) * linesPerStream - 1;
                            if (streamCurr == numStreams)
                            {
                                endLine = exportRoi.Y + exportRoi.Height - 1;
                            }

                            for (int y = startLine; y <= endLine; y++)
                            {
                                for (int x = exportRoi.X; x < exportRoi.X + exportRoi.Width; x++)
                                {
                                    // This undoes the division by 256 done at load time. For
                                    // example, 18.203125 * 256 = 4660.
                                    float val = m_pkg3d.m_imgHeightMap.m_heightmapInFloat[y * m_oriWidth + x] * 256.0f;
                                    if (val != 0)
                                    {
                                        sb.Append(gray2Mm(val, ref convErrShown));
                                    }
                                    else
                                    {
                                        sb.Append(0);
                                    }
                                    // The separator is left off after the last column, so rows
                                    // carry no trailing ';'.
                                    if (x < exportRoi.X + exportRoi.Width - 1)
                                    {
                                        sb.Append(";");
                                    }
                                }
                                sb.AppendLine();
                            }
                            outputFile.Write(sb.ToString());
                            sb.Clear();
                        }
                    }
                }
                catch (Exception ex)
                {
                    helper.errorOccuredBox("Can't write disparity to .csv! Maybe the file is opened. EX: " + ex.ToString());
                }
            }
            this.Cursor = Cursors.Default;
        }
        #endregion exports
        #endregion exp
        #region key strokes
        /// <summary>
        /// First forwards the key to every tab object that the selected tab contains. On the
        /// "3D-Model" tab, it then changes the current GL matrix and redraws.
        /// </summary>
        private void tabControl1_KeyUp(object sender, KeyEventArgs e)
        {
            TabControl tc = (TabControl)sender;
            string selectedTabText = tc.SelectedTab.Text;
            foreach (TabObject to in m_tabObjects)
            {
                // Several tab objects can sit in one tab page, and each of them receives the key.
                if (tc.SelectedTab.Contains(to) == true)
                {
                    to.TabObject_KeyUp(sender, e);
                }
            }

            if (selectedTabText == "3D-Model")
            {
                if (e.KeyCode == Keys.R)
                {
                    reset3DView();
                }
                if (e.KeyCode == Keys.Left)
                {
                    GL.Translate(-1, 0, 0);
                }
                if (e.KeyCode == Keys.Right)
                {
                    GL.Translate(1, 0, 0);
                }
                if (e.KeyCode == Keys.Up)
                {
                    GL.Translate(0, 1, 0);
                }
                if (e.KeyCode == Keys.Down)
                {
                    GL.Translate(0, -1, 0);
                }
                if (e.KeyCode == Keys.Insert)
                {
                    // The rotation is wrapped between a translation to the model centre and back,
                    // so it turns about that centre instead of the origin. Insert and Delete
                    // rotate by ±3 degrees about X, Home and End about Y, and PageUp and PageDown
                    // about Z.
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(3, 1, 0, 0);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }
                if (e.KeyCode == Keys.Delete)
                {
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(-3, 1, 0, 0);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }
                if (e.KeyCode == Keys.Home)
                {
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(3, 0, 1, 0);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }
                if (e.KeyCode == Keys.End)
                {
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(-3, 0, 1, 0);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }
                if (e.KeyCode == Keys.PageUp)
                {
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(3, 0, 0, 1);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }
                if (e.KeyCode == Keys.PageDown)
                {
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(-3, 0, 0, 1);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }
                // Each press scales by exp(0.25 / 3) ≈ 1.087, so three presses scale by exp(0.25)
                // ≈ 1.284, and minus exactly undoes plus. m_absoluterZoomfaktor keeps the running
                // product.
                if (e.KeyValue == 187) //+
                {
                    double fak = Math.Exp(.25 / 3);
                    m_absoluterZoomfaktor = m_absoluterZoomfaktor * fak;
                    GL.Scale(fak, fak, fak);
                }
                if (e.KeyValue == 189)  //-
                {
                    double fak = Math.Exp(-.25 / 3);
                    m_absoluterZoomfaktor = m_absoluterZoomfaktor * fak;
                    GL.Scale(fak, fak, fak);
                }
                // The control is redrawn so that the changed matrix becomes visible.
                glControl1.Refresh();
            }
            // The key is left unhandled, so further handlers still receive it.
            e.Handled = false;
        }

        private void renderClosedSurfaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag and the menu check mark are flipped separately, so they stay equal only as
            // long as they started equal.
            m_renderClosedSurface = !m_renderClosedSurface;
            renderClosedSurfaceToolStripMenuItem.Checked = !renderClosedSurfaceToolStripMenuItem.Checked;
            this.glControl1.Refresh();
        }
        #endregion key strokes
        #region general form handling

        /// <summary>
        /// Needs the point floats, raw image A and the rectified image. Without a valid ROI it
        /// exports the full rectified image size.
        /// </summary>
        private void export3DPointsAsCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null && m_pkg3d.m_imgRaw.m_sourceImgA != null && m_pkg3d.m_imgRect.m_rectImg != null)
            {
                if (m_hdl_zoomscroll.m_roi_isValid == true)
                {
                    exportP3DROIasCSV(m_hdl_zoomscroll.m_imgRoi);
                }
                else
                {
                    exportP3DROIasCSV(new Rectangle(0, 0, m_pkg3d.m_imgRect.m_rectImg.Width, m_pkg3d.m_imgRect.m_rectImg.Height));
                }
            }
            else
            {
                helper.errorOccuredBox("No calculated data found to export!");
            }
        }

        #endregion general form handling

        private void mainForm_Resize(object sender, EventArgs e)
        {
            // The tab control stays 300 px narrower and 110 px shorter than the form. The
            // selection handler is run again so the current tab adapts to the new size.
            tabControl1.Width = Width - 300;
            tabControl1.Height = Height - 110;
            tabControl1_SelectedIndexChanged(sender, e);
        }

        #region rendering toggle errors in disparitymap red
        private void displayErrorsInDisparityMapRedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a height map bitmap the toggle does nothing, and the check mark stays as it
            // is.
            if (m_pkg3d.m_imgHeightMap.m_heightmapImg == null)
            {
                return;
            }

            displayErrorsInDisparityMapRedToolStripMenuItem.Checked = !displayErrorsInDisparityMapRedToolStripMenuItem.Checked;
            m_disparityMapErrorsRed = displayErrorsInDisparityMapRedToolStripMenuItem.Checked;

            // The new flag is set before the display is rebuilt, so the rebuild uses the new
            // setting.
            toggleErrorsInDisparityMap();
            if (m_hdl_zoomscroll.m_roi_isValid == true)
            {
                foreach (TabObject to in m_tabObjects)
                {
                   // Raw images A and B are left out of the ROI refresh.
                   if(to.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA && to.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB)
                   {
                      to.updateZoomedRoi(m_hdl_zoomscroll);
                   }
                }

                foreach (TabObject to in m_tabObjects)
                {
                   if (to.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGA && to.m_imgType != TabObject.imgType.IMG_TYPE_RAWIMGB)
                   {
                      to.updateZoomedRoi(m_hdl_zoomscroll);
                   }
                }
            }
        }
        #endregion rendering toggle errors in disparitymap red

        #region general helpers

        /// <summary>
        /// Converts a 16-bit gray height value to mm through the camera API. It returns -1 for
        /// values of zero or less, and when conversion fails; the first failure of an export
        /// (_errShown still false) also shows an error box.
        /// </summary>
        private unsafe float gray2Mm(float pxVal, ref bool _errShown)
        {
            float valOut = -1;
            int retVal = 0;
            string result = "";
            int length = 0;

            if (pxVal > 0)
            {
                // pxVal is truncated to ushort, and the API writes the mm value through the
                // pointer into valOut.
                retVal = m_configuration.api.grayToMm(&valOut, (ushort)pxVal);
            }

            if (retVal != 0 && !_errShown)
            {
                _errShown = true;
                // The error text is fetched using the maximum length and language from the general
                // settings.
                m_configuration.api.errorToString(ref result, m_configuration.m_generalSettings.m_errTextMaxLength, ref length, retVal, m_configuration.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Can't convert disparities to mm! Err: " + retVal + ". " + result);
            }
            return valOut;
        }

        #endregion general helpers
      #endregion init viewer and surface data
        #endregion GL
    }
}

/*
 * Turns mouse input on the OpenGL control into pan, rotate and zoom steps, and handles the form's
 * file and view menu actions. Each mouse handler multiplies a translate, rotate or scale directly
 * onto the current GL matrix and then calls Refresh, so view changes build up from one event to
 * the next. Zoom around the cursor reads the depth buffer and unprojects that pixel to get a
 * world-space pivot. The fields m_startMouseGlX/Y and m_mouseLastY are shared between the rotate
 * and zoom paths. Saving writes a set of files that share one base name, optionally cropped to the
 * current zoom ROI.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL; //OpenGL Funktionen
using System.IO;
using BitMiracle.LibTiff.Classic;
using OpenTK;
using System.Runtime.InteropServices;
using cSharpWrapper;


namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {

        /// <summary>
        /// Convert Mouse-Coordinates to World Koordinates. WorldMouse_Z is the distance to the point.
        /// </summary>
        /// <param name="Mouse_X">Mouse-X</param>
        /// <param name="Mouse_Y">Mouse-Y</param>
        /// <param name="WorldMouse_X">World-X</param>
        /// <param name="WorldMouse_Y">World-Y</param>
        /// <param name="WorldMouse_Z">World-Z. This is the distance to the point.</param>
        /// <returns>False = no point is found. All lost</returns>
        private bool MouseToWorld(int Mouse_X, int Mouse_Y, ref double WorldMouse_X, ref double WorldMouse_Y, ref double WorldMouse_Z)
        {
            // Reads the live viewport and both matrices, so the result matches what was last
            // drawn, including every translate, rotate and scale applied by the mouse handlers.
            int[] viewport = new int[4];
            double[] modelview = new double[16];
            double[] projection = new double[16];

            GL.GetInteger(GetPName.Viewport, viewport);
            GL.GetDouble(GetPName.ModelviewMatrix, modelview);
            GL.GetDouble(GetPName.ProjectionMatrix, projection);

            // WinForms counts Y from the top and OpenGL counts it from the bottom. Example: a
            // viewport 600 high with the mouse at Y = 0 gives GL row 599.
            int opengl_winy = viewport[3] - Mouse_Y - 1;

            float[] wy = new float[1];
            wy[0] = 0;

            // Reads the depth of the single pixel under the cursor into wy[0]; its value lies
            // between 0 (near plane) and 1 (far plane).
            GL.ReadPixels<float>(Mouse_X, opengl_winy, 1, 1, PixelFormat.DepthComponent, PixelType.Float, wy);

            Vector2 coords = new Vector2((float)Mouse_X, (float)opengl_winy);
            // GL returns column-major arrays. Filling the constructor row by row with [0], [4],
            // [8], [12] puts the translation in M14, M24 and M34. This is the
            // matrix-times-column-vector form that multMV computes with.
            Matrix4 mymodel = new Matrix4((float)modelview[0], (float)modelview[4], (float)modelview[8], (float)modelview[12],
                                        (float)modelview[1], (float)modelview[5], (float)modelview[9], (float)modelview[13],
                                        (float)modelview[2], (float)modelview[6], (float)modelview[10], (float)modelview[14],
                                        (float)modelview[3], (float)modelview[7], (float)modelview[11], (float)modelview[15]);
            Matrix4 myproj = new Matrix4((float)projection[0], (float)projection[4], (float)projection[8], (float)projection[12],
                                        (float)projection[1], (float)projection[5], (float)projection[9], (float)projection[13],
                                        (float)projection[2], (float)projection[6], (float)projection[10], (float)projection[14],
                                        (float)projection[3], (float)projection[7], (float)projection[11], (float)projection[15]);
            // Window X/Y plus the sampled depth are mapped back through the inverse of projection
            // times modelview.
            Vector4 result = UnProject(ref myproj, mymodel, viewport, coords, wy[0]);

            // The outputs are written even when the method then returns false, so callers must
            // check the return value before using them.
            WorldMouse_X = result.X;
            WorldMouse_Y = result.Y;
            WorldMouse_Z = result.Z;


            // A depth this close to 1 means the pixel hit the far plane, so there is no model
            // surface under the cursor.
            if (wy[0] > 0.9999) //Hintergrund würde getroffen. Kein Sinn, dorthin zurückzukehren ...
                return false;

            return true;
        }


        /// <summary>
        /// Maps the window position to normalized device coordinates in [-1, 1] and multiplies by
        /// the inverse of projection * view. Example: viewport (0, 0, 800, 600), mouse X 400 and
        /// depth 0.5 give NDC x = 2*400/800 - 1 = 0 and z = 0.
        /// </summary>
        public static Vector4 UnProject(ref Matrix4 projection, Matrix4 view, int[] viewport, Vector2 mouse, double depth)
        {
            Vector4 vec;

            vec.X = 2.0f * (mouse.X - viewport[0]) / viewport[2] - 1;
            vec.Y = 2.0f * (mouse.Y - viewport[1]) / viewport[3] - 1;
            vec.Z = 2.0f * (float)depth - 1.0f;
            vec.W = 1.0f;

            return multMV(Matrix4.Invert(projection * view), vec);
        }


        /// <summary>
        /// Ordinary matrix-times-column-vector product: component i is row i of m dotted with v. It
        /// expects the transposed layout built in MouseToWorld.
        /// </summary>
        public static Vector4 multMV(Matrix4 m, Vector4 v)
        {
            return new Vector4(
                 m.M11 * v.X + m.M12 * v.Y + m.M13 * v.Z + m.M14 * v.W,
                 m.M21 * v.X + m.M22 * v.Y + m.M23 * v.Z + m.M24 * v.W,
                 m.M31 * v.X + m.M32 * v.Y + m.M33 * v.Z + m.M34 * v.W,
                 m.M41 * v.X + m.M42 * v.Y + m.M43 * v.Z + m.M44 * v.W);
        }


        //OpenTK: Nach Mausbewegung innerhalb des Controls
        private void glControl1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Middle button pans. The offset is the world point under the cursor minus the stored
            // start point. Z is left at 0, so the pan stays in the model's X/Y plane.
            if(e.Button == MouseButtons.Middle) //Connect 3d-model to middle mouse button. 
            {
                double weltMaus_x = 0;
                double weltMaus_y = 0;
                double weltMaus_z = 0;

                // The bounds check is strict, so row 0 and column 0 are also excluded. This keeps
                // ReadPixels inside the control.
                if (e.X > 0 && e.Y > 0 && e.X < this.glControl1.Width && e.Y < this.glControl1.Height) //Nur ausführen, wenn Maus in Control ist
                    if (MouseToWorld(e.X, e.Y, ref weltMaus_x, ref weltMaus_y, ref weltMaus_z))
                    {
                        //Das ist ein großer Hack, aber es funktioniert ...
                        GL.Translate(weltMaus_x - m_weltMaus_x_Start, weltMaus_y - m_weltMaus_y_Start, 0);
                        
                        this.glControl1.Refresh(); 
                    }
            }
            // Right-button drag zooms. The same path runs once more on release (see
            // glControl1_MouseUp).
            if(e.Button == MouseButtons.Right) //Right mouse button.
            {
                zoomOnMouseEvent(sender, e, false);

            }


            if (e.Button == MouseButtons.Left) //Linker Mausknopf wird benötigt für die Steuerung/Rotierung des 3D Modells
            {
                // The deltas are taken from the previous event, not from the press, because
                // m_startMouseGlX/Y is overwritten at the end of this block.
                double yDiff = e.Y - m_startMouseGlY;
                double xDiff = e.X - m_startMouseGlX;

                double zAxisOffsetDis = 0.0;

                int[] viewport = new int[4];
                GL.GetInteger(GetPName.Viewport, viewport);

                // Drag length in pixels. zAxisOffsetDis is 0, so only the screen movement counts.
                double d = Math.Sqrt(yDiff * yDiff + xDiff * xDiff + zAxisOffsetDis * zAxisOffsetDis);

                // A drag across the full viewport width gives about 180 degrees. Example: width
                // 799 and a drag of 100 px give -100/800*180 = -22.5, which GL.Rotate(-angle)
                // turns into +22.5 degrees.
                double angle = (-d) / ((double)viewport[2] + 1) * 180;

                double[] modelview = new double[16];


                //Matrix von OpenTK
                GL.GetDouble(GetPName.ModelviewMatrix, modelview);



                // Unlike MouseToWorld, this copies the GL array in its own order. That is OpenTK's
                // row-vector layout, so after Invert the upper 3x3 maps eye-space directions into
                // model space.
                Matrix4 modelviewInv = new Matrix4( 
                                      (float)modelview[0], (float)modelview[1],  (float)modelview[2],  (float)modelview[3],
                                      (float)modelview[4], (float)modelview[5],  (float)modelview[6],  (float)modelview[7],
                                      (float)modelview[8], (float)modelview[9],  (float)modelview[10], (float)modelview[11],
                                      (float)modelview[12], (float)modelview[13], (float)modelview[14], (float)modelview[15]);


                modelviewInv.Invert();


                // Vektor mit den Displayrichtungen (kommt vom Aussichtspunkt kamera weg)
                double xAxisByDis = modelviewInv.M11 * yDiff + modelviewInv.M21 * xDiff + modelviewInv.M31 * zAxisOffsetDis;
                // The eye-space axis is (yDiff, xDiff, 0), perpendicular to the drag once the
                // downward WinForms Y is flipped. A horizontal drag therefore tilts the model
                // about the vertical axis. The vector times the inverse modelview gives that axis
                // in model coordinates.
                double yAxisByDis = modelviewInv.M12 * yDiff + modelviewInv.M22 * xDiff + modelviewInv.M32 * zAxisOffsetDis;
                double zAxisByDis = modelviewInv.M13 * yDiff + modelviewInv.M23 * xDiff + modelviewInv.M33 * zAxisOffsetDis;



                // Moving to the model centre, rotating and moving back makes the rotation pivot
                // the centre's X/Y instead of the origin.
                GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                GL.Rotate(-angle, xAxisByDis, yAxisByDis, zAxisByDis);
                GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);

                //Zum Schluss Mausposition merken
                m_startMouseGlX = e.X;
                // Stores this position so the next move event rotates only by the new increment.
                m_startMouseGlY = e.Y;

                this.glControl1.Refresh();
            }

            //wird gerade nicht angezeigt, weil dazu ein QC::Picture noetig ist (moechte aber den Graustufenwert FormsGrau visualisieren ...)
            toolStripStatusGrayValue.Visible = false;
            toolStripStatusGrayValueLabel.Visible = false;
        }


        /// <summary>
        /// The wheel zooms around the point under the cursor, not around the press point.
        /// </summary>
        private void glControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            zoomOnMouseEvent(sender, e, true);
        }








        //Zoomen (und verschieben) um das Bild anzuschauen.
        private void zoomOnMouseEvent(object sender, MouseEventArgs e,bool wheelUsed)
        {
            // Computes one multiplicative zoom step, picks a pivot, and applies it either to
            // m_scale3D (Shift held) or to the GL matrix.
            int Mouse_X = e.X;
            int Mouse_Y = e.Y;

            double WorldMouse_X = 0.0;
            double WorldMouse_Y = 0.0;
            double WorldMouse_Z = 0.0;

            double Zoom_Faktor = 0.0;

            // Zoom Faktor ist exponentiell, so dass bei Mauswert = 0 sich Faktor auf 1  eingependelt.
            if (wheelUsed)
            {
                // One wheel notch reports Delta 120, giving exp(0.1) ≈ 1.105. The opposite notch
                // gives exp(-0.1) ≈ 0.905, so a notch forward and one back multiply to exactly 1.
                Zoom_Faktor = Math.Exp(System.Convert.ToDouble(0.1 * e.Delta / 120));
            }
            else
            {
                double deltaY = 0.0;
               

                // Uses whichever is smaller: the distance from the press point or the distance
                // from the previous event. Example: press Y 100, last Y 130, now 135 gives |35|
                // and |5|, so deltaY = 5 and the factor is exp(0.2*5/120) ≈ 1.0084.
                if ( Math.Abs(e.Y - m_startMouseGlY) < Math.Abs(e.Y - m_mouseLastY))
                {
                    deltaY = e.Y - m_startMouseGlY;                   
                }
                else
                {
                    deltaY = e.Y - m_mouseLastY;
                }

                m_mouseLastX = e.X;
                // Remembered for the next right-drag event's comparison.
                m_mouseLastY = e.Y;

                Zoom_Faktor = Math.Exp(0.2 * (double)(deltaY) / 120); //0.4
            }

            bool foundPointInModel = false;

            // The wheel pivots at the cursor. A right-drag pivots at the press point, which this
            // path never moves, so the zoom centre stays fixed for the whole drag.
            if (wheelUsed)
            {
                foundPointInModel = MouseToWorld(Mouse_X, Mouse_Y, ref WorldMouse_X, ref WorldMouse_Y, ref WorldMouse_Z);
            }
            else
            {
                foundPointInModel = MouseToWorld(m_startMouseGlX, m_startMouseGlY, ref WorldMouse_X, ref WorldMouse_Y, ref WorldMouse_Z);
            }
            
            // With Shift held, only m_scale3D changes and no GL transform is applied. A step that
            // would leave [m_minScale3D, m_maxScale3D] is rejected whole, not clamped to the
            // limit.
            if (Control.ModifierKeys == Keys.Shift)
            {
                if (m_scale3D * Zoom_Faktor <= m_maxScale3D &&
                     m_scale3D * Zoom_Faktor >= m_minScale3D)
                {
                    m_scale3D *= Zoom_Faktor;
                  
                }
            }
            else
            {
                // m_absoluterZoomfaktor keeps the product of all unshifted zoom steps. reset3DView
                // sets it back to 1.
                m_absoluterZoomfaktor *= Zoom_Faktor;
                // Translate to the pivot, scale, then translate back, so the pivot stays where it
                // was on screen. If the cursor is over background, the model centre's X/Y is used
                // with Z 0.
                if (foundPointInModel)
                {
                    GL.Translate(WorldMouse_X, WorldMouse_Y, WorldMouse_Z);
                }
                else
                {
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                }
                
                // The scale is uniform, so depth is scaled along with X and Y.
                GL.Scale(Zoom_Faktor, Zoom_Faktor, Zoom_Faktor);
                
                if (foundPointInModel)
                {
                    GL.Translate(-WorldMouse_X, -WorldMouse_Y, -WorldMouse_Z);
                }
                else
                {
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);
                }

            }
            


            this.glControl1.Refresh();

        }


        /// <summary>
        /// Clears the pseudocolor scalar in every tab object, then empties, repaints and hides the
        /// scale picture box next to the 3D view.
        /// </summary>
        private void resetPictureBoxPseudoScalar()
        {
            foreach (TabObject tabObject in m_tabObjects)
            {
                tabObject.resetPseudoColorScalar();
            }

            this.scalePictureBoxIn3DView.Image = null; //alles ausgewählt (mache auch picture box invisible)
            this.scalePictureBoxIn3DView.Refresh();
            this.scalePictureBoxIn3DView.Visible = false;

        }


        private void toggleErrorsInDisparityMap()
        {
            // Default of 3 bytes per pixel for 24-bit formats. Any of the three 32-bit formats
            // switches it to 4.
            int bytesPerPixel = 3;

            //Erzeugen des Bildes
            if (m_pkg3d.m_imgHeightMap.m_heightmapImg != null)
            {
                // The red-marked copy is only rebuilt while m_disparityMapErrorsRed is set.
                // Otherwise the method falls through and shows the original image.
                if(m_disparityMapErrorsRed)
                {
                    if (m_pkg3d.m_imgHeightMap.m_heightmapImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb ||
                    m_pkg3d.m_imgHeightMap.m_heightmapImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppPArgb ||
                    m_pkg3d.m_imgHeightMap.m_heightmapImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb)
                    {
                        bytesPerPixel = 4;
                    }

                    // A fresh bitmap with the same size and pixel format, so the stride and
                    // per-pixel offsets match the format used in LockBits.
                    m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed = new Bitmap(m_pkg3d.m_imgHeightMap.m_heightmapImg.Width,
                                                                m_pkg3d.m_imgHeightMap.m_heightmapImg.Height,
                                                                m_pkg3d.m_imgHeightMap.m_heightmapImg.PixelFormat);

                    System.Drawing.Imaging.BitmapData data = m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed.LockBits(new Rectangle(0, 0, m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed.Width, m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed.Height),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly,
                    m_pkg3d.m_imgHeightMap.m_heightmapImg.PixelFormat);

                    for (int y = 0; y < m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed.Height; ++y)
                    {
                        for (int x = 0; x < m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed.Width; ++x)
                        {
                            // The source is read with GetPixel and the target is written through
                            // the locked buffer. The writes use GDI+ memory order: blue at offset
                            // 0, green at 1, red at 2.
                            Color col = m_pkg3d.m_imgHeightMap.m_heightmapImg.GetPixel(x, y);
                            byte B = col.B;
                            byte G = col.G;
                            byte R = col.R;

                            //Write value to the memorystream
                            Marshal.WriteByte(data.Scan0, (data.Stride * y) + (bytesPerPixel * x), B);
                            Marshal.WriteByte(data.Scan0, (data.Stride * y) + (bytesPerPixel * x) + 1, G);
                            Marshal.WriteByte(data.Scan0, (data.Stride * y) + (bytesPerPixel * x) + 2, R);
                            // A pixel that is exactly black (0, 0, 0) is taken as a disparity
                            // error. Its red byte is overwritten, so it becomes (R 255, G 0, B 0).
                            if (B == 0 && G == 0 && R == 0 && m_disparityMapErrorsRed)
                            {
                                Marshal.WriteByte(data.Scan0, (data.Stride * y) + (bytesPerPixel * x) + 2, 255);
                            }

                            if(bytesPerPixel==4)
                            {
                                Marshal.WriteByte(data.Scan0, (data.Stride * y) + (bytesPerPixel * x) + 3, 255); //Setting alpha channel to 255 (makes it visible, otherwise it stays transparent)
                            }

                        }
                    }

                    // Unlocking must come before the bitmap is shown, or the written bytes are not
                    // committed to it.
                    m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed.UnlockBits(data);

                }
            }

            // Shows the marked copy when the flag is on and a copy exists; otherwise shows the
            // original height map, if there is one.
            if (m_disparityMapErrorsRed && m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed != null)
            {
                tabObject_HeightMap.showOriginImgInTab(m_pkg3d.m_imgHeightMap.m_heightmapImgErrRed);
            }                
            else if(m_pkg3d.m_imgHeightMap.m_heightmapImg != null)
            {
                tabObject_HeightMap.showOriginImgInTab(m_pkg3d.m_imgHeightMap.m_heightmapImg);
            }

            // Drops the cached scalar bitmap of the height-map tab, so later drawing cannot use a
            // picture made from the previous image.
            helper.disposeBitmap(ref tabObject_HeightMap.m_pcMapObj.m_scalarBmp);

            m_pcm.m_pcmRoiIsValid = false; //Everything must be recalced!
            m_pcm.m_drawPcm = false;
        }


        private int doRotate(double angle)
        {
            if (this.glIsLoaded)
            {
                // The rotation is applied only when the selected tab's text is exactly "3D-Model".
                if (tabControl1.SelectedTab.Text == "3D-Model")
                {

                    // The angle parameter is ignored; each call rotates by a fixed 0.5 degrees
                    // around Z through the model centre. It returns 0 when it drew and -1 when
                    // GL is not loaded or the 3D tab is not selected.
                    double angleChange = 0.5;

                    // Same pivot pattern as the left-drag rotation, but about the model's Z axis
                    // through the centre's X/Y.
                    GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
                    GL.Rotate(angleChange, 0.0, 0.0, 1.0);
                    GL.Translate(-m_currentCenter3DModelX, -m_currentCenter3DModelY, 0);

                    //Neuzeichnen
                    this.glControl1.Refresh();

                    return 0;
                }
            }

            return -1;
        }


        /////////////////////////////////////
        //Start Menü-Event-Funktionen
        private void exitToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Modal error box; the method returns only after the user confirms it.
        /// </summary>
        private void errorOccured(string msg)
        {
            MessageBox.Show(msg, "An error occured!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }







        private void infoToolStripMenuItem_Click(Object sender, EventArgs e)
        {

        }

        private void resetViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restores the default 3D view through reset3DView.
            reset3DView();
        }


        private void togglePseudocolorMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips pseudocolor drawing, then pushes the current zoomed ROI to the listeners and
            // sets m_reloadTexture before forcing the redraw.
            m_pcm.m_drawPcm = !m_pcm.m_drawPcm;
            m_hdl_zoomscroll.updateZoomedRoiInListener();

            m_reloadTexture = true;
            glControl1.Refresh();
        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        private void glControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // On release, applies one last right-drag zoom step with the release position.
            if(e.Button == MouseButtons.Right)
            {
                zoomOnMouseEvent(sender, e, false); //Right mouse button.
            }
        }



        /// <summary>
        /// The single-camera and dual-camera load items are enabled as mutually exclusive pairs;
        /// enableMenuFor2Cams is the mirror image.
        /// </summary>
        public void enableMenuFor1Cam()
        {
            this.loadDualRawImgToolStripMenuItem.Enabled = false;
            this.loadAndCalcDualRawImgToolStripMenuItem.Enabled = false;

            this.loadSingleRawImgToolStripMenuItem.Enabled = true;
            this.loadAndCalcSingleRawImgToolStripMenuItem.Enabled = true;
        }


        public void enableMenuFor2Cams()
        {
            this.loadDualRawImgToolStripMenuItem.Enabled = true;
            this.loadAndCalcDualRawImgToolStripMenuItem.Enabled = true;

            this.loadSingleRawImgToolStripMenuItem.Enabled = false;
            this.loadAndCalcSingleRawImgToolStripMenuItem.Enabled = false;
        }



        private void saveCalculatedROIToDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refreshes the full image size from the configuration first. The save loops use
            // m_oriWidth as the row stride into the full-size float buffers.
            m_oriWidth = helper.getRealWidth(m_configuration);
            m_oriHeight = helper.getRealHeight(m_configuration);

            // The save runs only with a valid zoom ROI, and the crop is that ROI.
            if (m_hdl_zoomscroll.m_roi_isValid)
            {
                saveCalculatedImagesToDisk(m_hdl_zoomscroll.m_imgRoi);
            }
            else
            {
                helper.errorOccuredBox("No ROI found.");
            }
        }

        /// <summary>
        /// Marked unsafe only because saveConfig takes an sbyte* to an ANSI path string.
        /// </summary>
        private unsafe void saveCalculatedImagesToDisk(Rectangle saveRoi)
        {
            string errMsg = "";
            string colorNameFile = "";
            string rawFileA = "";
            string rawFileB = "";
            string rawFileBoth = "";

            string height3dFile = "";
            string iniFile = "";
            string p3dFile = "";
            string confMapFile = "";
            string calibrationFile = "";

            int ret = 0;

            int errCharCnt = 0;
            bool saveRoiIsSet = true;
            // An all-zero rectangle means "no crop": every part is then saved at full size.
            if (saveRoi.Width == 0 && saveRoi.Height == 0 && saveRoi.X == 0 && saveRoi.Y == 0)
            {
                saveRoiIsSet = false;
            }

            savePrecalculatedFileDialog.Filter = "Lanvovio Image Package" + "(*.dalvinia)|*.dalvinia";
            savePrecalculatedFileDialog.FileName = "";
            savePrecalculatedFileDialog.ShowDialog();
            //reference to chosen file
            string pkgSaveFile = this.savePrecalculatedFileDialog.FileName;


            // Cancelling the dialog leaves FileName empty, and nothing is written.
            if (pkgSaveFile == "")
                return;

            this.Cursor = Cursors.WaitCursor;

            // Every part of the package is derived from the chosen name without its extension.
            // Example: C:\d\scan.dalvinia gives C:\d\scan_height.tiff and C:\d\scan_cfg.ini.
            string saveBasePath = Path.Combine(Path.GetDirectoryName(pkgSaveFile), Path.GetFileNameWithoutExtension(pkgSaveFile));

            rawFileBoth = saveBasePath + "_AB.png";
            rawFileA = saveBasePath + "_A.png";
            rawFileB = saveBasePath + "_B.png";


            colorNameFile = saveBasePath + "_tex.png";
            height3dFile = saveBasePath + "_height.tiff";
            iniFile = saveBasePath + "_cfg.ini";
            p3dFile = saveBasePath + "_p3d.dalvinia";
            confMapFile = saveBasePath + "_confmap.dat";


            //ACHTUNG: in .ini speichert er nicht den ganzen Pfad beim Calibrationfile, sondern nur den Namenstreil, daher wird das jetzt so angepasst:
            string orgPath = m_configuration.api.config.calibrationFile;
            // LastIndexOfAny returns -1 when there is no separator, so Substring(0) keeps the
            // whole string. Example: "C:\cal\cam.xml" becomes "cam.xml".
            int ind = orgPath.LastIndexOfAny(new char[] { '\\', '/' });
            m_configuration.api.config.calibrationFile = orgPath.Substring(ind + 1);

            // ret is combined with |=, so once any of these calls returns a negative code, ret
            // stays negative for the checks that follow. Errors are not shown while m_offline is
            // set.
            ret |= m_configuration.api.setConfig();
            if (ret < 0  && !m_offline)
            {
                m_configuration.api.errorToString(ref errMsg, m_configuration.m_generalSettings.m_errTextMaxLength, ref errCharCnt, ret, m_configuration.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Set configuration file failed! ERR:" + ret + ". " + errMsg);
            }


            // The calibration file is written next to the package under its bare file name. The
            // full original path is then put back in the configuration and pushed again.
            calibrationFile = Path.Combine(Path.GetDirectoryName(pkgSaveFile), m_configuration.api.config.calibrationFile);
            m_configuration.api.config.calibrationFile = orgPath;
            ret |= m_configuration.api.setConfig();
            if (ret < 0  && !m_offline)
            {
                m_configuration.api.errorToString(ref errMsg, m_configuration.m_generalSettings.m_errTextMaxLength, ref errCharCnt, ret, m_configuration.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Set config failed! ERR:" + ret + ". " + errMsg);
            }


            // If any of the listed paths already exists, one confirmation covers overwriting the
            // whole set. Declining resets the cursor and stops before any file is written.
            if (File.Exists(rawFileBoth) || File.Exists(rawFileA) || File.Exists(rawFileB) || File.Exists(colorNameFile) ||
                File.Exists(height3dFile) || File.Exists(iniFile) || File.Exists(p3dFile) || File.Exists(calibrationFile))
            {
                if (MessageBox.Show("Component(s) of the data package already existing. Overwrite the whole data package and proceed ?", "Data package existing !", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    this.Cursor = Cursors.Default;
                    errorOccured("Saving files is cancelled!");
                    return;
                }
            }

            ret |= m_configuration.api.saveCalibration(calibrationFile);
            if (ret < 0  && !m_offline)
            {
                m_configuration.api.errorToString(ref errMsg, m_configuration.m_generalSettings.m_errTextMaxLength, ref errCharCnt, ret, m_configuration.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Save calibration file failed! ERR:" + ret + ". " + errMsg);
            }


            // The path is copied into unmanaged memory as ANSI bytes, because the native
            // saveConfig expects a char pointer.
            IntPtr pointr = Marshal.StringToHGlobalAnsi(iniFile);
            sbyte* sb = (sbyte*)pointr.ToPointer();
            // Plain assignment here, so earlier error bits no longer affect this check.
            ret = m_configuration.api.saveConfig(sb, true);
            if (ret < 0  && !m_offline)
            {
                m_configuration.api.errorToString(ref errMsg, m_configuration.m_generalSettings.m_errTextMaxLength, ref errCharCnt, ret, m_configuration.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Save config file failed! ERR:" + ret + ". " + errMsg);
            }

            // The rectified image is saved only when the configuration calculates it. With a crop,
            // a temporary sub-image is saved and disposed.
            if(m_configuration.api.config.doCalcRectifiedImage)
            {
                if (m_pkg3d.m_imgRect.m_rectImg != null)
                {
                    try
                    {
                        if (saveRoiIsSet)
                        {
                            Bitmap tempBmp = null;
                            helper.createSubImage(ref tempBmp, m_pkg3d.m_imgRect.m_rectImg, saveRoi);
                            tempBmp.Save(colorNameFile, System.Drawing.Imaging.ImageFormat.Png);
                            tempBmp.Dispose();
                            tempBmp = null;
                        }
                        else
                        {
                            m_pkg3d.m_imgRect.m_rectImg.Save(colorNameFile, System.Drawing.Imaging.ImageFormat.Png);
                        }   
                    }
                    catch (Exception ex)
                    {
                        errorOccured("Error by saving rectified image! " + ex.Message);
                    }
                }
                else
                {
                    errorOccured("Error by saving rectified image: Rectified image is null!");
                }
            }
            else
            {
                helper.infoBox("Rectified image is not saved because it is deactivated in config file.");
            }

  
            if (m_pkg3d.m_imgRaw.m_sourceImgA != null)
            {
                try
                {
                    // One camera saves a single image as _AB.png. Two cameras save _A.png and,
                    // when the second image exists, _B.png.
                    if (m_configuration.api.config.numCams == 1)
                    {
                        if (saveRoiIsSet)
                        {
                            Bitmap tempBmp = null;
                            helper.createSubImage(ref tempBmp, m_pkg3d.m_imgRaw.m_sourceImgA, saveRoi);
                            tempBmp.Save(rawFileBoth, System.Drawing.Imaging.ImageFormat.Png);
                            tempBmp.Dispose();
                            tempBmp = null;
                        }
                        else
                        {
                            m_pkg3d.m_imgRaw.m_sourceImgA.Save(rawFileBoth, System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
                    else
                    {
                        if(saveRoiIsSet)
                        {
                            Bitmap tempBmpA = null;
                            helper.createSubImage(ref tempBmpA, m_pkg3d.m_imgRaw.m_sourceImgA, saveRoi);
                            tempBmpA.Save(rawFileA, System.Drawing.Imaging.ImageFormat.Png);
                            tempBmpA.Dispose();
                            tempBmpA = null;
                        }
                        else
                        {
                            m_pkg3d.m_imgRaw.m_sourceImgA.Save(rawFileA, System.Drawing.Imaging.ImageFormat.Png);
                        }

                        if (m_pkg3d.m_imgRaw.m_sourceImgB != null)
                        {
                            if(saveRoiIsSet)
                            {
                                Bitmap tempBmpB = null;
                                helper.createSubImage(ref tempBmpB, m_pkg3d.m_imgRaw.m_sourceImgB, saveRoi);
                                tempBmpB.Save(rawFileB, System.Drawing.Imaging.ImageFormat.Png);
                                tempBmpB.Dispose();
                                tempBmpB = null;
                            }
                            else
                            {
                                m_pkg3d.m_imgRaw.m_sourceImgB.Save(rawFileB, System.Drawing.Imaging.ImageFormat.Png);
                            }


                        }
                           
                    }
                }
                catch (Exception ex)
                {
                    errorOccured("Error by saving raw image! " + ex.Message);
                }

            }
            else
            {
                errorOccured("Error by saving raw image! Raw image is null. ");
            }


            // Heights are stored as 16-bit fixed point with 8 fractional bits: each float is
            // multiplied by 256 and cast to ushort. Example: 3.5 becomes 896. The cast drops any
            // fraction smaller than 1/256.
            if (m_pkg3d.m_imgHeightMap.m_heightmapInFloat != null)
            {
                byte[] arr = null;
                ushort[] converted = null;

                try
                {

                    int resolution;

                    if (saveRoiIsSet)
                    {
                        converted = new ushort[saveRoi.Width * saveRoi.Height];
                        for (int y = saveRoi.Y; y < saveRoi.Height + saveRoi.Y; y++)
                        {
                            for (int x = saveRoi.X; x < saveRoi.Width + saveRoi.X; x++)
                            {
                                // The source index uses the full-image width as its stride, while
                                // the target is packed with the ROI width.
                                converted[(y - saveRoi.Y) * saveRoi.Width + (x - saveRoi.X)] = (ushort)(m_pkg3d.m_imgHeightMap.m_heightmapInFloat[y * m_oriWidth + x] * 256);
                            }
                        }

                        arr = new byte[saveRoi.Height * saveRoi.Width * 2];
                    }
                    else
                    {
                        converted = new ushort[m_oriWidth * m_oriHeight];
                        for (int y = 0; y < m_oriHeight; y++)
                        {
                            for (int x = 0; x < m_oriWidth; x++)
                            {
                                converted[y * m_oriWidth + x] = (ushort)(m_pkg3d.m_imgHeightMap.m_heightmapInFloat[y * m_oriWidth + x] * 256);
                            }
                        }

                        arr = new byte[m_oriHeight * m_oriWidth * 2];
                    }

                    // Copies the ushort values into the byte array in machine byte order, two
                    // bytes per pixel.
                    Buffer.BlockCopy(converted, 0, arr, 0, arr.Length);

                    resolution = 96; //systemuddefined, but wrong
                    // Exact float comparison; only these three pixel sizes give a DPI other than
                    // 96. The DPI is roughly 25.4 mm divided by the pixel size in mm, e.g.
                    // 25.4/0.015 ≈ 1693.
                    if (m_configuration.api.config.resolutionX == 0.01f)
                    {
                        resolution = 2541; //random for 10µm?
                    }
                    else if (m_configuration.api.config.resolutionX == 0.015f)
                    {
                        resolution = 1693; //random for 15µm?
                    }
                    else if (m_configuration.api.config.resolutionX == 0.03f)
                    {
                        resolution = 847; //random for 30µm?
                    }


                    // WPF imaging in a method of its own: where PresentationCore is missing (Mono),
                    // loading that method fails here and only the height map is reported as not saved.
                    saveHeightTiff();
                    void saveHeightTiff()
                    {
                    System.Windows.Media.Imaging.BitmapSource image;

                    if (saveRoiIsSet)
                    {
                        // Gray16 with a stride of width * 2 bytes, matching the packed array built
                        // above.
                        image = System.Windows.Media.Imaging.BitmapSource.Create(saveRoi.Width, saveRoi.Height, resolution,
                                                resolution, System.Windows.Media.PixelFormats.Gray16, System.Windows.Media.Imaging.BitmapPalettes.Gray16, arr, saveRoi.Width*2);
                    }
                    else
                    {
                        image = System.Windows.Media.Imaging.BitmapSource.Create(m_oriWidth, m_oriHeight, resolution, 
                                                resolution, System.Windows.Media.PixelFormats.Gray16, System.Windows.Media.Imaging.BitmapPalettes.Gray16, arr, m_oriWidth * 2);
                    }


                    //Spechern des 16bit TIFF
                    Stream outputFileStream = new System.IO.FileStream(height3dFile, System.IO.FileMode.Create);
                    var encoder = new System.Windows.Media.Imaging.TiffBitmapEncoder();
                    encoder.Compression = System.Windows.Media.Imaging.TiffCompressOption.Zip;

                    encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(image));
                    encoder.Save(outputFileStream);

                    outputFileStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    errorOccured("Error by saving height map image. " + ex.Message);
                }
            }
            else
            {
                errorOccured("Error by saving height map image! Height map image is null. ");
            }
 

            //Abspeichern der Punktewolke (komplett in eine Datei)
            if (m_pkg3d.m_imgP3d.m_p3dInFloat != null && m_configuration.api.config.doCalc3DPoints)
            {
                try
                {
                    int xStart;
                    int yStart;
                    int xEnd;
                    int yEnd;

                    if (saveRoiIsSet)
                    {
                        xStart = saveRoi.X;
                        yStart = saveRoi.Y;
                        // xEnd and yEnd hold the width and height, not end coordinates; the loops
                        // run from the start to start plus size.
                        xEnd = saveRoi.Width;
                        yEnd = saveRoi.Height;
                    }
                    else
                    {
                        xStart = 0;
                        yStart = 0;
                        xEnd = m_oriWidth;
                        yEnd = m_oriHeight;
                    }

                    Stream outputFileStream = new System.IO.FileStream(p3dFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                    byte[] arr3d = new byte[3 * sizeof(float)]; // = x,y,z

                    float[] buffer = new float[3];
                    for (int y = yStart; y < yEnd + yStart; y++)
                    {
                        for (int x = xStart; x < xEnd + xStart; x++)
                        {

                            //Neu von float zu byte in nur einem Durchlauf (und nur einen Aufruf)
                            int pointer = y * m_oriWidth * 3 + x * 3;

                            buffer[0] = m_pkg3d.m_imgP3d.m_p3dInFloat[pointer + 0];
                            buffer[1] = m_pkg3d.m_imgP3d.m_p3dInFloat[pointer + 1];
                            buffer[2] = m_pkg3d.m_imgP3d.m_p3dInFloat[pointer + 2];

                            // Each point becomes 12 raw bytes with no header, so the file is width
                            // * height * 12 bytes in row order.
                            Buffer.BlockCopy(buffer, 0, arr3d, 0, arr3d.Length);
                            for (int i = 0; i < arr3d.Length; i++)
                            {
                                outputFileStream.WriteByte(arr3d[i]);
                            }
                        }
                    }

                    outputFileStream.Flush();
                    outputFileStream.Close();

                    arr3d = null;

                }
                catch (Exception ex)
                {
                    errorOccured("Error by saving point cloud. "+ex.Message);
                }
            }
            else if (m_pkg3d.m_imgP3d.m_p3dInFloat == null && m_configuration.api.config.doCalc3DPoints)
            {
                errorOccured("Error by saving point cloud. Point cloud is null!");
            }

            //Save ConfidenceMap
            if (m_configuration.api.config.doCalcConfMap && m_pkg3d.m_imgConfMap.m_confMapInFloat != null)
            {
                try
                {
                    Stream outputFileStream = new System.IO.FileStream(confMapFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                    //Convert to byte array, row by row of the ROI
                    Rectangle confRoi = saveRoiIsSet ? saveRoi : new Rectangle(0, 0, m_oriWidth, m_oriHeight);
                    byte[] bytes = new byte[confRoi.Width * sizeof(float)];
                    for (int y = confRoi.Y; y < confRoi.Y + confRoi.Height; y++)
                    {
                        // The BlockCopy offset is in bytes. Example: ROI X 10, full width 1000,
                        // row 5 gives (5*1000 + 10)*4 = 20040, and confRoi.Width*4 bytes are
                        // copied.
                        Buffer.BlockCopy(m_pkg3d.m_imgConfMap.m_confMapInFloat, (y * m_oriWidth + confRoi.X) * sizeof(float), bytes, 0, bytes.Length);
                        outputFileStream.Write(bytes, 0, bytes.Length);
                    }


                    outputFileStream.Flush();
                    outputFileStream.Close();

                    bytes = null;
                }
                catch (Exception ex)
                {
                    errorOccured("Error saving confidence map! " + ex.Message);
                }
            }
            else if (m_configuration.api.config.doCalcConfMap && m_pkg3d.m_imgConfMap.m_confMapInFloat == null)
            {
                errorOccured("Error saving confidence map! Confidence map is null.");
            }

            this.Cursor = Cursors.Default;
        }





        private void loadSingleRawImgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After a successful compact load, the pseudocolor state and scroll bars are reset.
            // The mask items are enabled only for BLOCK_MATCHING_NEXT.
            if (loadCompactRawImageFromDisk(""))
            {
                resetPictureBoxPseudoScalar();
                setScrollBarVisi();

                //Shadow masking enabling enable?
                if (m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT)
                {
                    loadImageMaskToolStripMenuItem.Enabled = true;
                    enableMaskToolStripMenuItem.Enabled = true;
                }
            }
        }


        bool isBlockMatchingActive()
        {
            // True for either block-matching variant; any other matching method gives false.
            return  m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING || m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT;
        }


        private void loadDualRawImgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dual load enables the mask items for every matching method, unlike the
            // single-camera handlers.
            if (loadRawImageFromDisk("","",2))
            {
                resetPictureBoxPseudoScalar();
                setScrollBarVisi();

                //Shadow masking enabling enable?
                loadImageMaskToolStripMenuItem.Enabled = true;
                enableMaskToolStripMenuItem.Enabled = true;
            }
        }

        private void loadImageMaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadMaskImageFromDisk("");
        }

        private void loadAndCalcSingleRawImgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (loadRawImageFromDisk("", "", 1))
            {
                // The load-and-calculate variants call getImgsFromApi after loading, instead of
                // resetting the pseudocolor picture box.
                getImgsFromApi();
                setScrollBarVisi();

                //Shadow masking enabling enable?
                if(m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT)
                {
                    loadImageMaskToolStripMenuItem.Enabled = true;
                    enableMaskToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void loadAndCalcDualRawImgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (loadRawImageFromDisk("","",2))
            {
                getImgsFromApi();
                setScrollBarVisi();

                //Shadow masking enabling enable?
                if (m_configuration.api.config.matchingMethod == MatchingMethodForWrapper.BLOCK_MATCHING_NEXT)
                {
                    loadImageMaskToolStripMenuItem.Enabled = true;
                    enableMaskToolStripMenuItem.Enabled = true;
                }
            }
        }
        //Ende Menü-Event-Funktionen
        /////////////////////////////////////


        private void reset3DView()
        {
            // Both zoom factors are reset before glInit rebuilds the view, so later zoom steps
            // start again from 1.
            m_scale3D = 1.0;
            m_absoluterZoomfaktor = 1.0;
            glInit();
            this.glControl1.Refresh();
        }

    }
}

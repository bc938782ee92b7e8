/*
 * Builds the OpenGL texture for the 3D view and draws the coordinate axes, tick marks and value
 * labels around the model. loadTexture uploads the current image region, with the PCM overlay
 * painted in when enabled, into a GL texture and clears m_reloadTexture so later calls only rebind
 * it. renderAxis picks between axes placed from the model extents in m_3dModelInfo and plain axes
 * through the origin. Both axis paths share the lazily created m_textRenderer, clearing its queued
 * labels before adding new ones. renderScale separately shows or hides the scale bitmap in the
 * picture box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CS_API;
using cSharpWrapper;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using System.Xml.Serialization;
using System.ComponentModel;
using OpenTK.Input;

namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        /// <summary>
        /// load newTexture from Bild to ID and texture it
        /// </summary>
        private int loadTexture(Rectangle roiTexture, int id)
        {

            // On an unsupported GL version no texture is made, and callers get -1 exactly as when
            // no image is loaded.
            if (helper.openGLVerNotEnough())
            {
                return -1;
            }

            if (m_pkg3d.m_imgRect.m_rectImg != null)
            {
                GL.Hint(HintTarget.PerspectiveCorrectionHint, HintMode.Nicest);     // Perspective Correction=Quality

                // -1 means the caller holds no texture yet; any other id is reused, so the caller
                // should keep the returned id and pass it back.
                if (id == -1)
                {
                    GL.GenTextures(1, out id);                   // Create One Texture, Get name into id (store in Global var)
                }

                GL.BindTexture(TextureTarget.Texture2D, id);        //bind texture to id

                // The pixel upload happens only while m_reloadTexture is set and the ROI has
                // positive size; otherwise the already uploaded texture is just bound and its
                // filters set.
                if (m_reloadTexture && roiTexture.Height > 0 && roiTexture.Width > 0)  //Texture mustn't be fixed
                {
                    // The ROI's longer side is compared with the GL limit, because textures are
                    // limited in both dimensions by MaxTextureSize.
                    int bildSize = Math.Max(roiTexture.Height, roiTexture.Width);

                    //maximal possible Texture-Size at actual computer
                    int textureSize;
                    GL.GetInteger(GetPName.MaxTextureSize, out textureSize);

                    Bitmap tempImg = null;
                    System.Drawing.Imaging.BitmapData imgData;
                    if (textureSize < bildSize)     //too big
                    {
                        helper.warningBox("Graphic board only support texture sizes up to " + textureSize + " px. You want to load a texture that has a size of " + bildSize + " px, so the texture on the 3D model is automatically reduced to " + textureSize + " px.");

                        //make new bitmap with max texture size that fits very good into roi
                        float maxSizeFactor = ((float)textureSize / (float)bildSize);
                        int sizeY = (int)(roiTexture.Height * maxSizeFactor);
                        int sizeX = (int)(roiTexture.Width * maxSizeFactor);
                        // The resampled bitmap is built from m_rectImg as a whole, sized from the
                        // ROI dimensions.
                        tempImg = new Bitmap(m_pkg3d.m_imgRect.m_rectImg, new Size(sizeX, sizeY));
                        if (m_pcm.m_pcmRoiIsValid && m_pcm.m_drawPcm)  // Overlay anzeigen
                        {
                            Graphics g = Graphics.FromImage(tempImg);
                            Rectangle ar = new Rectangle();
                            // The overlay rectangle is scaled by the same factor as the image so
                            // it stays aligned with the shrunken picture.
                            ar.Height = (int)(m_pcm.m_pcmRoi.Height * maxSizeFactor);
                            ar.Width = (int)(m_pcm.m_pcmRoi.Width * maxSizeFactor);
                            ar.X = (int)(m_pcm.m_pcmRoi.X * maxSizeFactor);
                            ar.Y = (int)(m_pcm.m_pcmRoi.Y * maxSizeFactor);
                            g.DrawImage(m_pcm.m_pcmBmp, ar);
                            g.Dispose();
                        }
                    }
                    else
                    {
                        // In the fitting case the ROI is cut out at full resolution with the
                        // source pixel format.
                        tempImg = m_pkg3d.m_imgRect.m_rectImg.Clone(roiTexture, m_pkg3d.m_imgRect.m_rectImg.PixelFormat);
                        if (m_pcm.m_pcmRoiIsValid && m_pcm.m_drawPcm)  // Overlay anzeigen
                        {
                            Graphics g = Graphics.FromImage(tempImg);
                            Rectangle ar = new Rectangle();
                            // Overlay coordinates are shifted into the cropped bitmap's frame,
                            // e.g. overlay X 120 with ROI X 100 lands at 20; the result is never
                            // below 1.
                            ar.X = Math.Max(1, m_pcm.m_pcmRoi.X - roiTexture.X);
                            ar.Y = Math.Max(1, m_pcm.m_pcmRoi.Y - roiTexture.Y);
                            // Width and height are capped at the ROI size, while position is not.
                            ar.Width = Math.Min(m_pcm.m_pcmRoi.Width, roiTexture.Width);
                            ar.Height = Math.Min(m_pcm.m_pcmRoi.Height, roiTexture.Height);
                            g.DrawImage(m_pcm.m_pcmBmp, ar);
                            g.Dispose();
                        }
                    }
                    // Locking as Format32bppArgb hands GL 4 bytes per pixel, which lie in memory
                    // in B, G, R, A order on little-endian machines, matching the Bgra upload
                    // format below.
                    imgData = tempImg.LockBits(new System.Drawing.Rectangle(0, 0, tempImg.Width, tempImg.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    GL.TexImage2D(TextureTarget.Texture2D,
                        0,
                        PixelInternalFormat.Rgba,
                        tempImg.Width,
                        tempImg.Height,
                        0,
                        OpenTK.Graphics.OpenGL.PixelFormat.Bgra,
                        PixelType.UnsignedByte,
                        imgData.Scan0);
                    // Finish blocks until the GL commands have completed before the locked pixel
                    // memory is released and the bitmap disposed.
                    GL.Finish();
                    tempImg.UnlockBits(imgData);
                    tempImg.Dispose();
                    // Clearing the flag makes the next frame skip the costly upload; whoever
                    // changes the image or ROI must set it again.
                    m_reloadTexture = false;
                }

                // No mipmaps are generated, so the minification filter has to be a non-mipmap one
                // like Nearest for the texture to be usable; Nearest also keeps pixels sharp when
                // magnified.
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Nearest);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
                return id;
            }
            return -1;
        }

        /// <summary>
        /// renders the axis of the coordinate system in the center of coordinate system
        /// </summary>
        private void renderAxisCentered()
        {
            // rendere die axen
            if (m_textRenderer == null)
            {
                // The text renderer is created on first use.
                initTextRenderer();
            }

            // Queued labels are dropped so no stale labels remain, and this path adds none.
            m_textRenderer.Clear();
            GL.Begin(BeginMode.Lines);
            GL.Color3(axisXColor);
            // Each axis is a 2000-unit line through the origin in its own colour.
            GL.Vertex3(-1000, 0, 0);
            GL.Vertex3(1000, 0, 0);      // X-Axis
            GL.Color3(axisYColor);
            GL.Vertex3(0, -1000, 0);
            GL.Vertex3(0, 1000, 0);      // Y-Axis
            GL.Color3(axisZColor);
            GL.Vertex3(0, 0, -1000);
            GL.Vertex3(0, 0, 1000);       // Z-Axis
            GL.End();
        }

        /// <summary>
        /// update the scalePictureBoxIn3DView
        /// </summary>
        private void renderScale()
        {
            // The scale bitmap is shown only when the overlay ROI is valid, the overlay is being
            // drawn and height image calculation is enabled.
            if (m_pcm.m_pcmRoiIsValid && m_pcm.m_drawPcm && m_configuration.api.config.doCalcHeightImage)
            {
                if (m_pcm.m_scalarBmp != null)
                {
                    scalePictureBoxIn3DView.Image = m_pcm.m_scalarBmp;
                    scalePictureBoxIn3DView.Visible = true;
                }
                else
                {
                    scalePictureBoxIn3DView.Image = null;
                    scalePictureBoxIn3DView.Visible = false;
                }

            }
            else
            {
                scalePictureBoxIn3DView.Visible = false;
            }
            // Refresh forces an immediate repaint of the box.
            scalePictureBoxIn3DView.Refresh();
        }

        // Funktion zum Rendern der Axis des Koordinatensystems:
        private void renderAxis()
        {
            // minX still at Double.MaxValue means the model extents were never filled in, so the
            // centered axes are drawn instead.
            if (m_3dModelInfo.minX != Double.MaxValue)  // auf unmöglichen Wert prüfen
            {
                // Each axis needs a non-zero min or max; a model whose range is all zeros on any
                // axis falls back to the centered axes.
                if (m_3dModelInfo.minX != 0 || m_3dModelInfo.maxX != 0)     // auf Plausibilität prüfen   
                {
                    if (m_3dModelInfo.minY != 0 || m_3dModelInfo.maxY != 0)
                    {
                        if (m_3dModelInfo.minZ != 0 || m_3dModelInfo.maxZ != 0)
                        {
                            // The axes are anchored at ceil(minX), ceil(maxY), 0, handed to the
                            // three-value overload as offsets.
                            renderAxis(Math.Ceiling(m_3dModelInfo.minX), Math.Ceiling(m_3dModelInfo.maxY), 0.0);
                            return;
                        }
                    }
                }
            }
            renderAxisCentered();
        }

        private void initTextRenderer()
        {
            m_textRenderer = new textRenderer();
            m_textRenderer.Set3dWidth(1);
            // Starting font size 32 is later replaced by the model-based size once the two differ
            // by more than 3.
            m_textRenderer.SetFontSize(32);
            m_textRenderer.SetBackgroundColor(Color.White);
        }

        // Funktion zum Rendern der Axis des Koordinatensystems:
        private void renderAxisWithoutScale(double offsetX, double offsetY, double offsetZ)
        {
            // 35 stays in effect only when the axis is hidden; otherwise it is recomputed from the
            // X extent.
            float fontSizeForLables = 35;
            if (m_textRenderer == null)
            {
                initTextRenderer();
            }

            // Labels are cleared every call so they don't pile up across frames; Draw below then
            // renders only this call's labels.
            m_textRenderer.Clear();

            if (m_renderRoi.Height > 0 && m_renderRoi.Width > 0)
            {
                if (!m_configuration.m_localSettings.m_hideAxis)
                {
                    float fontSizeOld = m_textRenderer.GetFontSize();
                    // Label font size follows the X extent, e.g. a span of 300 gives ceil(15) = 15
                    // and a 3D height of 1.875, with 8 as the floor.
                    fontSizeForLables = Math.Max(8, ((float)Math.Ceiling(Math.Abs((m_3dModelInfo.maxX - m_3dModelInfo.minX) / 20))));
                    float fontHeight = fontSizeForLables / 8;
                    // The font is only reset when it moves by more than 3, so small extent changes
                    // leave the renderer's font and 3D height as they were.
                    if (Math.Abs(fontSizeOld - fontSizeForLables) > 3)
                    {
                        m_textRenderer.SetFontSize(fontSizeForLables);
                        m_textRenderer.Set3dHeight(fontHeight);
                    }

                    // Tick marks reach a quarter of the font height above and below the axis.
                    float textWhiteSpace = fontHeight / 2;
                    double lineUp = textWhiteSpace / 2;
                    double lineDown = -textWhiteSpace / 2;

                    // The X interval widens the model range by 10% on each side and rounds
                    // outward, e.g. minX 0 and maxX 100 give -10..110.
                    double intervallMinX = Math.Floor(m_3dModelInfo.minX - Math.Abs(m_3dModelInfo.maxX - m_3dModelInfo.minX) * 0.1);
                    double intervallMaxX = Math.Ceiling(m_3dModelInfo.maxX + Math.Abs(m_3dModelInfo.maxX - m_3dModelInfo.minX) * 0.1);
                    // Ticks are one fortieth of the interval but at least 1 unit, and labels go
                    // every fifth tick; for -10..110 that is 3 and 15.
                    double displayInTextValueAxisX = Math.Max(1, (intervallMaxX - intervallMinX) / 40);
                    double displayInLinesValueAxisX = displayInTextValueAxisX * 5;

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(axisXColor);
                    // The X axis is shifted so the interval starts at offsetX and runs for its
                    // length.
                    GL.Vertex3(intervallMinX - intervallMinX + offsetX, 0 + offsetY, 0 + offsetZ);
                    GL.Vertex3(intervallMaxX - intervallMinX + offsetX, 0 + offsetY, 0 + offsetZ);
                    GL.End();

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(minPlaneColor);
                    // Lines in the min and max plane colours repeat the X axis at the scaled minZ
                    // and maxZ heights.
                    GL.Vertex3(intervallMinX - intervallMinX + offsetX, 0 + offsetY, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.Vertex3(intervallMaxX - intervallMinX + offsetX, 0 + offsetY, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.End();

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(maxPlaneColor);
                    GL.Vertex3(intervallMinX - intervallMinX + offsetX, 0 + offsetY, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.Vertex3(intervallMaxX - intervallMinX + offsetX, 0 + offsetY, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.End();

                    for (double i = 0 + offsetX; i < intervallMaxX - intervallMinX + offsetX; i += displayInLinesValueAxisX)
                    {
                        decimal lableXValue = (decimal)(i);

                        // The label shows the position i itself, offset included, rounded to 3
                        // decimals and placed 1 unit above the axis.
                        m_textRenderer.AddText(Math.Round(lableXValue, 3).ToString(), new Point3dD((float)i, 0 + offsetY, 1 + offsetZ), Brushes.Black, plane.XZ);
                    }

                    for (double i = 0 + offsetX; i < intervallMaxX - intervallMinX + offsetX; i += displayInTextValueAxisX)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisXColor);
                        GL.Vertex3(i, 0 + offsetY, lineUp + offsetZ);
                        GL.Vertex3(i, 0 + offsetY, lineDown + offsetZ);
                        GL.End();
                    }


                    // Y uses the same 10% widening and 1/40 tick spacing, e.g. 0..50 gives -5..55,
                    // ticks every 1.5 and labels every 7.5.
                    double intervallMinY = Math.Floor(m_3dModelInfo.minY - Math.Abs(m_3dModelInfo.maxY - m_3dModelInfo.minY) * 0.1);
                    double intervallMaxY = Math.Ceiling(m_3dModelInfo.maxY + Math.Abs(m_3dModelInfo.maxY - m_3dModelInfo.minY) * 0.1);
                    double displayInTextValueAxisY = Math.Max(1, (intervallMaxY - intervallMinY) / 40);
                    double displayInLinesValueAxisY = displayInTextValueAxisY * 5;

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(axisYColor);
                    // The Y axis runs from offsetY back by the interval length, extending into
                    // negative Y.
                    GL.Vertex3(0 + offsetX, intervallMinY - intervallMaxY + offsetY, 0 + offsetZ);
                    GL.Vertex3(0 + offsetX, offsetY, 0 + offsetZ);
                    GL.End();

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(minPlaneColor);
                    GL.Vertex3(0 + offsetX, intervallMinY - intervallMaxY + offsetY, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.Vertex3(0 + offsetX, offsetY, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.End();

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(maxPlaneColor);
                    GL.Vertex3(0 + offsetX, intervallMinY - intervallMaxY + offsetY, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.Vertex3(0 + offsetX, offsetY, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.End();

                    for (double i = intervallMinY - intervallMaxY + offsetY; i < offsetY; i += displayInLinesValueAxisY)
                    {
                        // The label value is the negated position, so positions below zero read as
                        // positive values.
                        decimal lableYValue = (decimal)-(i);

                        m_textRenderer.AddText(Math.Round(lableYValue, 3).ToString(), new Point3dD(0 + offsetX, (float)i, 1 + offsetZ), Brushes.Black, plane.XZ);
                    }

                    for (double i = intervallMinY - intervallMaxY + offsetY; i < offsetY; i += displayInTextValueAxisY)
                    {
                        GL.Color3(axisYColor);
                        GL.Begin(BeginMode.Lines);
                        GL.Vertex3(0 + offsetX, i, lineUp + offsetZ);
                        GL.Vertex3(0 + offsetX, i, lineDown + offsetZ);
                        GL.End();
                    }

                    // The Z interval is widened like X and Y but always spans at least -1..1, and
                    // is then multiplied by m_scale3D into drawing units.
                    double intervallMinZ = Math.Min(-1, Math.Floor(m_3dModelInfo.minZ - Math.Abs(m_3dModelInfo.maxZ - m_3dModelInfo.minZ) * 0.1)) * m_scale3D;
                    double intervallMaxZ = Math.Max(1, Math.Ceiling(m_3dModelInfo.maxZ + Math.Abs(m_3dModelInfo.maxZ - m_3dModelInfo.minZ) * 0.1)) * m_scale3D;
                    // The tick step is taken from the unscaled Z span over 20, at least 1, and
                    // labels go every sixth tick.
                    double displayInTextValueAxisZ = Math.Max(1, (intervallMaxZ - intervallMinZ) / m_scale3D / 20);
                    double displayInLinesValueAxisZ = displayInTextValueAxisZ * 6;

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(axisZColor);
                    GL.Vertex3(0 + offsetX, 0 + offsetY, intervallMinZ + offsetZ);
                    GL.Vertex3(0 + offsetX, 0 + offsetY, intervallMaxZ + offsetZ);
                    GL.End();

                    // render Z scale values
                    m_textRenderer.AddText(Math.Round(m_3dModelInfo.minZ, 3).ToString(), new Point3dD(-3 + offsetX, 0 + offsetY, (float)m_3dModelInfo.minZ * m_scale3D + offsetZ), Brushes.Blue, plane.XZ);
                    m_textRenderer.AddText(Math.Round(m_3dModelInfo.maxZ, 3).ToString(), new Point3dD(-3 + offsetX, 0 + offsetY, (float)m_3dModelInfo.maxZ * m_scale3D + 0.12 * fontSizeForLables + offsetZ), Brushes.Red, plane.XZ);

                    // Ticks start one step from zero and walk outward, so zero gets no tick or
                    // label of its own.
                    for (double i = displayInTextValueAxisZ; i < intervallMaxZ; i += displayInTextValueAxisZ)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisZColor);
                        GL.Vertex3(lineUp + offsetX, 0 + offsetY, i + offsetZ);
                        GL.Vertex3(lineDown + offsetX, 0 + offsetY, i + offsetZ);
                        GL.End();
                    }

                    for (double i = displayInLinesValueAxisZ; i < intervallMaxZ; i += displayInLinesValueAxisZ)
                    {
                        // Dividing by m_scale3D turns the drawing position back into a model Z
                        // value for the label.
                        decimal lableZValue = (decimal)(i / m_scale3D);

                        m_textRenderer.AddText(Math.Round(lableZValue, 3).ToString(), new Point3dD(0 + offsetX, 0 + offsetY, (float)i + 1 + offsetZ), Brushes.Black, plane.XZ);
                    }

                    // The negative side repeats the walk downward until it passes intervallMinZ.
                    for (double i = -displayInTextValueAxisZ; i > intervallMinZ; i -= displayInTextValueAxisZ)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisZColor);
                        GL.Vertex3(lineUp + offsetX, 0 + offsetY, i + offsetZ);
                        GL.Vertex3(lineDown + offsetX, 0 + offsetY, i + offsetZ);
                        GL.End();
                    }

                    for (double i = -displayInLinesValueAxisZ; i > intervallMinZ; i -= displayInLinesValueAxisZ)
                    {
                        decimal lableZValue = (decimal)(i / m_scale3D);

                        m_textRenderer.AddText(Math.Round(lableZValue, 3).ToString(), new Point3dD(0 + offsetX, 0 + offsetY, (float)i + offsetZ), Brushes.Black, plane.XZ);
                    }
                }

                // Draw runs even when the axis is hidden; the renderer was cleared above, so no
                // labels from earlier frames are drawn.
                m_textRenderer.Draw();
            }
        }
    }
}

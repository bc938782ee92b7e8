/*
 * Part of the main form that draws a scanned 3D point grid with OpenGL and overlays coordinate
 * axes on it. render checks the OpenGL version and then hands off to one of two renderers.
 * render_old reads the float grid in m_pkg3d for the given region of interest and draws either
 * textured quads or single points. While it draws, it records the extent of what it drew in
 * m_3dModelInfo and then derives m_currentCenter3DModelX/Y and m_diameter3DModel. renderAxis reads
 * those same m_3dModelInfo bounds to size and place its axes, so its output depends on the most
 * recent render_old pass. InitProjectionMatrix uses the center and diameter to build the
 * orthographic view.
 */
using CalmeVan;
using cSharpWrapper;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        #region renderAxis
        /// <summary>
        /// Draws the X, Y and Z axes with ticks and numeric labels, plus lines at the model's
        /// lowest and highest Z, all sized from the m_3dModelInfo bounds. The offsets move the axis
        /// geometry, and the label values are shown relative to them. Text is queued in
        /// m_textRenderer and drawn in one Draw call at the end, and only when the render region
        /// has a non-zero size.
        /// </summary>
        private void renderAxis(double offsetX, double offsetY, double offsetZ)
        {
            float fontSize = 35;
            if (m_textRenderer == null)
            {
                // The text renderer is created lazily, so the first call sets it up before Clear
                // is used.
                initTextRenderer();
            }
            // Clearing first drops the labels queued on the previous frame, so each call queues a
            // fresh set.
            m_textRenderer.Clear();
            if (m_renderRoi.Height > 0 && m_renderRoi.Width > 0)
            {
                if (!m_configuration.m_localSettings.m_hideAxis)
                {
                    float fontSizeOld = m_textRenderer.GetFontSize();
                    // The font grows with the X span of the model, with a floor of 8. For example,
                    // if maxX-minX is 300, then 300/20 = 15, Ceiling gives 15 and Max(8, 15) gives
                    // 15, and the 3D text height becomes 15/8 = 1.875.
                    fontSize = Math.Max(8, (float)Math.Ceiling(Math.Abs((m_3dModelInfo.maxX - m_3dModelInfo.minX) / 20)));
                    float fontSize3d = fontSize / 8;
                    // The renderer is only resized when the new size differs from the current one
                    // by more than 3, so small changes in the span don't resize the text on every
                    // frame.
                    if (Math.Abs(fontSizeOld - fontSize) > 3)
                    {
                        m_textRenderer.SetFontSize(fontSize);
                        m_textRenderer.Set3dHeight(fontSize3d);
                    }

                    //coordinateAxis;
                    float lineWidthAxis = fontSize3d / 2;
                    // Tick marks run from +lineWidthAxis/2 to -lineWidthAxis/2 across the axis, so
                    // their length follows the font size.
                    double axisPointUpper = lineWidthAxis / 2;
                    double axisPointLower = -lineWidthAxis / 2;
                    // The X axis extends 10% of the span past each end and is rounded outward to
                    // whole units. For minX=-50 and maxX=150, the span of 200 gives
                    // axisMin=Floor(-70)=-70 and axisMax=Ceiling(170)=170.
                    double axisMin = Math.Floor(m_3dModelInfo.minX - (Math.Abs(m_3dModelInfo.maxX - m_3dModelInfo.minX) * 0.1));
                    double axisMax = Math.Ceiling(m_3dModelInfo.maxX + (Math.Abs(m_3dModelInfo.maxX - m_3dModelInfo.minX) * 0.1));
                    // There are about 40 ticks over the axis, never closer than 1 unit, and a
                    // label on every fifth tick. In the example, (170-(-70))/40 gives a tick every
                    // 6 units and a label every 30.
                    double numbersPart = Math.Max(1, (axisMax - axisMin) / 40);
                    double linePart = numbersPart * 5;
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(axisXColor);
                    GL.Vertex3(axisMin, 0 + offsetY, 0 + offsetZ);
                    GL.Vertex3(axisMax, 0 + offsetY, 0 + offsetZ);
                    GL.End();

                    //Planes
                    GL.Begin(BeginMode.Lines);
                    // The two lines along X at the model's min and max Z (scaled by m_scale3D)
                    // show the lowest and highest depth reached.
                    GL.Color3(minPlaneColor);
                    GL.Vertex3(axisMin, 0 + offsetY, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.Vertex3(axisMax, 0 + offsetY, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.End();

                    GL.Begin(BeginMode.Lines);
                    GL.Color3(maxPlaneColor);
                    GL.Vertex3(axisMin, 0 + offsetY, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.Vertex3(axisMax, 0 + offsetY, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.End();

                    // Negative labels walk down from -linePart, so zero is labelled only by the
                    // positive loop below. In the example this labels -30 and -60, and stops
                    // before -70.
                    for (double point = Math.Min(-linePart, axisMax); point > axisMin; point -= linePart)
                    {
                        // The label shows the position minus offsetX, while the text itself stays
                        // at the unshifted X position.
                        double pointForNumber1 = point - offsetX;
                        try
                        {
                            // Converting to decimal throws for values outside decimal's range,
                            // such as infinities. Rounding to 3 places keeps the label short.
                            decimal pointForNumber = Convert.ToDecimal(pointForNumber1);
                            m_textRenderer.AddText(Math.Round(pointForNumber, 3).ToString(), new Point3dD((float)point, 0 + offsetY, 1 + offsetZ), Brushes.Black, plane.XZ);

                        }
                        catch (Exception ex)
                        {
                            errorOccured("Error during the loading of the .dalvinia package! Ex:" + ex.Message);
                        }
                    }

                    // Negative ticks use the finer numbersPart step. In the example they fall at
                    // -6, -12, … -66.
                    for (double point = Math.Min(-numbersPart, axisMax); point > axisMin; point -= numbersPart)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisXColor);
                        GL.Vertex3(point, 0 + offsetY, axisPointUpper + offsetZ);
                        GL.Vertex3(point, 0 + offsetY, axisPointLower + offsetZ);
                        GL.End();
                    }
                    // Positive labels start at 0, or at axisMin when the whole axis is positive.
                    // In the example that gives 0, 30, … 150, all below 170.
                    for (double point = Math.Max(0, axisMin); point < axisMax; point += linePart)
                    {
                        double pointForNumber1 = point - offsetX;
                        try
                        {
                            // If this conversion fails, the empty catch skips only that label, and
                            // the loop carries on.
                            decimal pointForNumber = new decimal(pointForNumber1);
                            m_textRenderer.AddText(Math.Round(pointForNumber, 3).ToString(), new Point3dD((float)point, 0 + offsetY, 1 + offsetZ), Brushes.Black, plane.XZ);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    for (double point = Math.Max(0, axisMin); point < axisMax; point += numbersPart)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisXColor);
                        GL.Vertex3(point, 0 + offsetY, axisPointUpper + offsetZ);
                        GL.Vertex3(point, 0 + offsetY, axisPointLower + offsetZ);
                        GL.End();
                    }

                    //##################################################################################################################
                    axisMin = Math.Floor(m_3dModelInfo.minY - (Math.Abs(m_3dModelInfo.maxY - m_3dModelInfo.minY) * 0.1));
                    axisMax = Math.Ceiling(m_3dModelInfo.maxY + (Math.Abs(m_3dModelInfo.maxY - m_3dModelInfo.minY) * 0.1));
                    numbersPart = Math.Max(1, (axisMax - axisMin) / 40);
                    linePart = numbersPart * 5;
                    //coordinateAxis;
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(axisYColor);
                    GL.Vertex3(0 + offsetX, axisMin, 0 + offsetZ);
                    GL.Vertex3(0 + offsetX, axisMax, 0 + offsetZ);
                    GL.Color3(minPlaneColor);
                    GL.Vertex3(0 + offsetX, axisMin, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.Vertex3(0 + offsetX, axisMax, m_3dModelInfo.minZ * m_scale3D + offsetZ);
                    GL.Color3(maxPlaneColor);
                    GL.Vertex3(0 + offsetX, axisMin, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.Vertex3(0 + offsetX, axisMax, m_3dModelInfo.maxZ * m_scale3D + offsetZ);
                    GL.End();

                    for (double point = Math.Max(0, axisMin); point < axisMax; point += linePart)
                    {
                        try
                        {
                            // Y labels show the negated offset-relative value, so a point 30 above
                            // offsetY is labelled -30.
                            decimal pointForNumber = new decimal(-(point - offsetY));
                            // Y labels sit one unit to the left of the Y axis and one unit above
                            // the Z offset.
                            m_textRenderer.AddText(Math.Round(pointForNumber, 3).ToString(), new Point3dD(-1 + offsetX, point, 1 + offsetZ), Brushes.Black, plane.XZ);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    // Positive Y ticks use the same numbersPart step as the labels' base, from
                    // Max(0, axisMin) up to axisMax.
                    for (double point = Math.Max(0, axisMin); point < axisMax; point += numbersPart)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisYColor);
                        GL.Vertex3(0 + offsetX, point, axisPointUpper + offsetZ);
                        GL.Vertex3(0 + offsetX, point, axisPointLower + offsetZ);
                        GL.End();
                    }
                    // Negative Y labels and ticks mirror the X loops: they start one step below
                    // zero and walk down to axisMin.
                    for (double point = Math.Min(-linePart, axisMax); point > axisMin; point -= linePart)
                    {
                        try
                        {
                            decimal pointForNumber = new decimal(-(point - offsetY));
                            m_textRenderer.AddText(Math.Round(pointForNumber, 3).ToString(), new Point3dD(-1 + offsetX, point, 1 + offsetZ), Brushes.Black, plane.XZ);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    for (double point = Math.Min(-numbersPart, axisMax); point > axisMin; point -= numbersPart)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisYColor);
                        GL.Vertex3(0 + offsetX, point, axisPointUpper + offsetZ);
                        GL.Vertex3(0 + offsetX, point, axisPointLower + offsetZ);
                        GL.End();
                    }

                    //###################################################################################################################
                    double axisMinZ = Math.Min(-1, Math.Floor(m_3dModelInfo.minZ - (Math.Abs(m_3dModelInfo.maxZ - m_3dModelInfo.minZ) * 0.1))) * m_scale3D;
                    double axisMaxZ = Math.Max(1, Math.Ceiling(m_3dModelInfo.maxZ + (Math.Abs(m_3dModelInfo.maxZ - m_3dModelInfo.minZ) * 0.1))) * m_scale3D;
                    // The step is worked out in unscaled units, about 20 ticks, and never less
                    // than 1. In the example (28/2)/20 = 0.7, which becomes 1, and labels fall
                    // every 6 units.
                    double numbersPartZ = Math.Max(1, ((axisMaxZ - axisMinZ) / m_scale3D) / 20);
                    double linePartZ = numbersPartZ * 6;
                    GL.Begin(BeginMode.Lines);
                    GL.Color3(axisZColor);
                    GL.Vertex3(0 + offsetX, 0 + offsetY, axisMinZ + offsetZ);
                    GL.Vertex3(0 + offsetX, 0 + offsetY, axisMaxZ + offsetZ);

                    GL.End();

                    double minZ = m_3dModelInfo.minZ;
                    double maxZ = m_3dModelInfo.maxZ;
                    //Beschriftung
                    try
                    {
                        decimal m_decMinZ = new decimal(minZ);
                        decimal m_decMaxZ = new decimal(maxZ);
                        // The model's min and max Z values are labelled in blue and red at their
                        // scaled heights. The red label is raised by 0.12*fontSize so that it does
                        // not sit on the line.
                        m_textRenderer.AddText(Math.Round(m_3dModelInfo.minZ, 3).ToString(), new Point3dD(-3 + offsetX, 0 + offsetY, ((float)m_3dModelInfo.minZ) * m_scale3D + offsetZ), Brushes.Blue, plane.XZ);
                        m_textRenderer.AddText(Math.Round(m_3dModelInfo.maxZ, 3).ToString(), new Point3dD(-3 + offsetX, 0 + offsetY, ((float)m_3dModelInfo.maxZ) * m_scale3D + (0.12 * fontSize) + offsetZ), Brushes.Red, plane.XZ);
                    }
                    catch (Exception ex)
                    {
                        errorOccured("Error during rendering axis! Ex:" + ex.Message);
                    }
                    // Z ticks are placed in scaled space and start one step off zero. In the
                    // example ticks fall at 1, 2, … 25.
                    for (double point = numbersPartZ; point < axisMaxZ; point += numbersPartZ)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisZColor);
                        GL.Vertex3(axisPointUpper + offsetX, 0 + offsetY, point + offsetZ);
                        GL.Vertex3(axisPointLower + offsetX, 0 + offsetY, point + offsetZ);
                        GL.End();
                    }
                    for (double point = linePartZ; point < axisMaxZ; point += linePartZ)
                    {
                        try
                        {
                            // Dividing by m_scale3D shows the unscaled depth. In the example,
                            // labels at scaled heights 6, 12, 18 and 24 read 3, 6, 9 and 12.
                            decimal pointForNumber = new decimal(point / m_scale3D);
                            m_textRenderer.AddText(Math.Round(pointForNumber, 3).ToString(), new Point3dD(0 + offsetX, 0 + offsetY, (float)point + 1 + offsetZ), Brushes.Black, plane.XZ);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    for (double point = -numbersPartZ; point > axisMinZ; point -= numbersPartZ)
                    {
                        GL.Begin(BeginMode.Lines);
                        GL.Color3(axisZColor);
                        GL.Vertex3(axisPointUpper + offsetX, 0 + offsetY, point + offsetZ);
                        GL.Vertex3(axisPointLower + offsetX, 0 + offsetY, point + offsetZ);
                        GL.End();
                    }
                    for (double point = -linePartZ; point > axisMinZ; point -= linePartZ)
                    {
                        try
                        {
                            decimal pointForNumber = new decimal(point / m_scale3D);
                            m_textRenderer.AddText(Math.Round(pointForNumber, 3).ToString(), new Point3dD(0 + offsetX, 0 + offsetY, (float)(point) + offsetZ), Brushes.Black, plane.XZ);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
                // Draw runs whenever the region is non-empty, even when the axes are hidden. In
                // that case it draws the now-empty queue.
                m_textRenderer.Draw();
            }
        }
        #endregion

        #region render
        /// <summary>
        /// Returns false, without drawing, when the OpenGL version check fails. Otherwise it
        /// returns the result of the renderer chosen by m_useNewRender.
        /// </summary>
        private bool render(Rectangle renderRoi)
        {
            if (helper.openGLVerNotEnough()) return false;
            if (m_useNewRender) return render_new(renderRoi);
            return render_old(renderRoi);
        }

        /// <summary>
        /// Draws the region renderRoi of the point grid, one sample every m_resolution3D pixels in
        /// each direction. Each pixel holds three floats: x, y and z. Returns false if the texture
        /// cannot be loaded or there is no point data. Otherwise it returns true and updates the
        /// model bounds, center and diameter.
        /// </summary>
        private bool render_old(Rectangle renderRoi)
        {
            float zero_rel = 0f;
            float dend_rel = 0f;
            float dstart_rel = 0f;

            int realWidth = helper.getRealWidth(m_configuration);
            int realHeight = helper.getRealHeight(m_configuration);
            unsafe
            {
                // dispToMm writes each converted value through the pointer, so converting requires
                // the unsafe block. The display value 0 gives the reference zero_rel.
                m_configuration.api.dispToMm(&dstart_rel, m_configuration.api.config.dStart, true);
                m_configuration.api.dispToMm(&dend_rel, m_configuration.api.config.dEnd, true);
                m_configuration.api.dispToMm(&zero_rel, 0, true);
            }

            // The start and end are turned into distances from zero_rel, and the window is widened
            // by 25% of its span on each side. For example, zero_rel=100, start=80 and end=20 give
            // 20..80, and a span of 60 widens this by 15 to 5..95.
            dstart_rel = zero_rel - dstart_rel;
            dend_rel = zero_rel - dend_rel;
            float diffRange = (dend_rel - dstart_rel) * 0.25f;
            dend_rel += diffRange;
            dstart_rel -= diffRange;

            //Update the texture
            textureId = loadTexture(renderRoi, textureId);
            // loadTexture returns -1 on failure, and rendering stops before any geometry is drawn.
            if (textureId == -1) return false;

            if (m_pkg3d.m_imgP3d.m_p3dInFloat == null) return false;
            // Bounds start at the opposite extremes, so the first accepted sample replaces both
            // min and max.
            m_3dModelInfo.minX = double.MaxValue;
            m_3dModelInfo.maxX = double.MinValue;
            m_3dModelInfo.minY = double.MaxValue;
            m_3dModelInfo.maxY = double.MinValue;
            m_3dModelInfo.minZ = double.MaxValue;
            m_3dModelInfo.maxZ = double.MinValue;
            // Replace mode makes the texture colour alone set the colour of each surface, ignoring
            // the vertex colour.
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Replace);

            GL.PushMatrix();
            GL.Disable(EnableCap.Lighting);
            GL.Enable(EnableCap.Texture2D);
            //Calculate the scale factors
            int stepWidth = m_configuration.m_localSettings.m_resolution3D;
            int stepHeight = m_configuration.m_localSettings.m_resolution3D;
            // Texture coordinates map the region's columns and rows onto 0..1. For a width of 400,
            // column xStart+100 maps to 0.25.
            double texStepX = (double)1 / renderRoi.Width;
            double texStepY = (double)1 / renderRoi.Height;
            // Grid layout: the sample at (x, y) starts at index (y*realWidth + x)*3. For
            // realWidth=640, x=5 and y=10, that is 19215, with x at 19215, y at 19216 and z at
            // 19217.
            const int NumOfValuesInStep = 3;
            int yStart = renderRoi.Y, xStart = renderRoi.X;
            int yEnd = renderRoi.Height + renderRoi.Y, xEnd = renderRoi.Width + renderRoi.X;
            // Stopping one step before yEnd means the second row read, y+stepHeight, stays inside
            // the region.
            for (int y = yStart; y < yEnd - stepHeight; y += stepHeight)
            {
                // startLine and endLine are the base indices of the current row and of the row one
                // step below it.
                int startLine = y * NumOfValuesInStep * realWidth;
                int endLine = (y + stepHeight) * NumOfValuesInStep * realWidth;
                if (m_renderClosedSurface)
                {
                    //Render a closed surface
                    int lStartLine = -1;
                    // These hold the last column where both rows were valid. A value of -1 means
                    // there is no previous column to join a quad to.
                    int lEndLine = -1;
                    int lXIdx = -1;
                    int lYIdx = -1;
                    // The bound is < xEnd, so the column at xEnd itself is not read.
                    for (int x = xStart; x < xEnd; x += stepWidth)
                    {
                        int startPoint = startLine + NumOfValuesInStep * x;
                        int endPoint = endLine + NumOfValuesInStep * x;
                        // A sample counts as present only when its stored x value is non-zero. A
                        // column is usable only when both rows have data.
                        if ((m_pkg3d.m_imgP3d.m_p3dInFloat[endPoint] != 0) && (m_pkg3d.m_imgP3d.m_p3dInFloat[startPoint] != 0))
                        {
                            if ((lStartLine != -1) && (lEndLine != -1))
                            {
                                // The quad is rejected when the Y values jump too far, either
                                // between the previous column's two rows or between the previous
                                // and current top row. This stops strips from bridging separate
                                // parts of the surface.
                                float yDifference = Math.Max(Math.Abs(m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1] - m_pkg3d.m_imgP3d.m_p3dInFloat[lEndLine + NumOfValuesInStep * lXIdx + 1]), Math.Abs(m_pkg3d.m_imgP3d.m_p3dInFloat[startPoint + 1] - m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1]));
                                int p1 = lStartLine + NumOfValuesInStep * lXIdx;
                                int p2 = lEndLine + NumOfValuesInStep * lXIdx;
                                int p3 = startPoint;
                                int p4 = endPoint;
                                float zValue = m_pkg3d.m_imgP3d.m_p3dInFloat[p1 + 2];
                                float zValue1 = m_pkg3d.m_imgP3d.m_p3dInFloat[p2 + 2];
                                float zValue2 = m_pkg3d.m_imgP3d.m_p3dInFloat[p3 + 2];
                                float zValue3 = m_pkg3d.m_imgP3d.m_p3dInFloat[p4 + 2];
                                // The depth-range test uses only the previous column's top z.
                                bool onLaserRange = zValue > dstart_rel && zValue < dend_rel;
                                // realHeight/4 is integer division. For realHeight=1024 and
                                // resolutionY=0.05, the allowed jump is 0.05*256 = 12.8.
                                if (yDifference < m_configuration.api.config.resolutionY * (realHeight / 4) && onLaserRange)
                                {
                                    // Only the previous column's top corner of each drawn quad
                                    // feeds the bounds, so rejected quads do not widen the model
                                    // extent.
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx] > m_3dModelInfo.maxX)
                                    {
                                        m_3dModelInfo.maxX = m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx];
                                    }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx] < m_3dModelInfo.minX)
                                    {
                                        m_3dModelInfo.minX = m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx];
                                    }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1] > m_3dModelInfo.maxY)
                                    {
                                        m_3dModelInfo.maxY = m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1];
                                    }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1] < m_3dModelInfo.minY)
                                    {
                                        m_3dModelInfo.minY = m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1];
                                    }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 2] > m_3dModelInfo.maxZ)
                                    {
                                        m_3dModelInfo.maxZ = m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 2];
                                    }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 2] < m_3dModelInfo.minZ)
                                    {
                                        m_3dModelInfo.minZ = m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 2];
                                    }
                                    // Four vertices in a QuadStrip make one quad: previous top,
                                    // previous bottom, current top, current bottom. z is
                                    // multiplied by m_scale3D, but the bounds keep unscaled z.
                                    GL.Begin(BeginMode.QuadStrip);

                                    GL.TexCoord2(texStepX * (lXIdx - xStart), texStepY * (lYIdx - yStart));
                                    GL.Vertex3(m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx],
                                               m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 1],
                                               m_pkg3d.m_imgP3d.m_p3dInFloat[lStartLine + NumOfValuesInStep * lXIdx + 2] * m_scale3D);
                                    GL.TexCoord2(texStepX * (lXIdx - xStart), texStepY * (lYIdx - yStart + stepHeight));
                                    GL.Vertex3(m_pkg3d.m_imgP3d.m_p3dInFloat[lEndLine + NumOfValuesInStep * lXIdx],
                                               m_pkg3d.m_imgP3d.m_p3dInFloat[lEndLine + NumOfValuesInStep * lXIdx + 1],
                                               m_pkg3d.m_imgP3d.m_p3dInFloat[lEndLine + NumOfValuesInStep * lXIdx + 2] * m_scale3D);
                                    GL.TexCoord2(texStepX * (x - xStart), texStepY * (y - yStart));
                                    GL.Vertex3(m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x],
                                  m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 1],
                                  m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 2] * m_scale3D);

                                    GL.TexCoord2(texStepX * (x - xStart), texStepY * (y - yStart + stepHeight));
                                    GL.Vertex3(m_pkg3d.m_imgP3d.m_p3dInFloat[endLine + NumOfValuesInStep * x],
                                  m_pkg3d.m_imgP3d.m_p3dInFloat[endLine + NumOfValuesInStep * x + 1],
                                  m_pkg3d.m_imgP3d.m_p3dInFloat[endLine + NumOfValuesInStep * x + 2] * m_scale3D);

                                    GL.End();
                                }

                            }

                            // The current column becomes the left edge for the next quad, whether
                            // or not a quad was just drawn.
                            lStartLine = startLine;
                            lEndLine = endLine;
                            lXIdx = x;
                            lYIdx = y;

                        }
                        else
                        {
                            // A missing sample clears the previous column, so no quad is drawn
                            // across a gap.
                            lStartLine = -1;
                            lEndLine = -1;
                            lXIdx = -1;
                            lYIdx = -1;
                        }
                    }
                }
                else
                {
                    //Render only the points
                    GL.Begin(BeginMode.Points);

                    for (int x = xStart; x < xEnd; x += stepWidth)
                    {

                        // Only the x value is checked here, so a point with x=0 is skipped even if
                        // its y and z are set.
                        if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x] != 0)
                        {
                            if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x] > m_3dModelInfo.maxX)
                            {
                                m_3dModelInfo.maxX = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x];
                            }
                            else if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x] < m_3dModelInfo.minX)
                            {
                                m_3dModelInfo.minX = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x];
                            }
                            if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 1] > m_3dModelInfo.maxY)
                            {
                                m_3dModelInfo.maxY = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 1];
                            }
                            else if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 1] < m_3dModelInfo.minY)
                            {
                                m_3dModelInfo.minY = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 1];
                            }
                            if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 2] > m_3dModelInfo.maxZ)
                            {
                                m_3dModelInfo.maxZ = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 2];
                            }
                            else if (m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 2] < m_3dModelInfo.minZ)
                            {
                                m_3dModelInfo.minZ = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 2];
                            }
                            GL.TexCoord2(texStepX * (x - xStart), texStepY * (y - yStart));
                            float xValue = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x];
                            float yValue = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 1];
                            float zValue = m_pkg3d.m_imgP3d.m_p3dInFloat[startLine + NumOfValuesInStep * x + 2];
                            // An X bound beyond ±5000 resets all bounds to their initial extremes,
                            // and the bounds are rebuilt from the samples that follow. The vertex
                            // itself is still drawn.
                            if (m_3dModelInfo.minX < -5000 || m_3dModelInfo.maxX > 5000)
                            {
                                m_3dModelInfo.minX = double.MaxValue;
                                m_3dModelInfo.maxX = double.MinValue;
                                m_3dModelInfo.minY = double.MaxValue;
                                m_3dModelInfo.maxY = double.MinValue;
                                m_3dModelInfo.minZ = double.MaxValue;
                                m_3dModelInfo.maxZ = double.MinValue;
                            }
                            GL.Vertex3(xValue, yValue, zValue * m_scale3D);
                        }
                    }
                    GL.End();
                }
            }
            GL.Disable(EnableCap.Texture2D);
            // PopMatrix restores the matrix saved at PushMatrix, so the drawing above does not
            // leave changes for later drawing.
            GL.PopMatrix();

            double diffX = 0;
            double diffY = 0;
            double diffZ = 0;
            // If any sample was accepted, one of the two conditions is true for each axis. If none
            // was, maxX is still double.MinValue and minX is double.MaxValue, so the center keeps
            // its previous value and the span stays 0.
            if (m_3dModelInfo.maxX > 0)
            {
                m_currentCenter3DModelX = ((m_3dModelInfo.maxX + m_3dModelInfo.minX) / 2d);
                diffX = (m_3dModelInfo.maxX - m_3dModelInfo.minX);
            }
            else if (m_3dModelInfo.minX < 0)
            {
                m_currentCenter3DModelX = ((m_3dModelInfo.maxX + m_3dModelInfo.minX) / 2);
                // Negating min - max gives the same positive span as max - min.
                diffX = -(m_3dModelInfo.minX - m_3dModelInfo.maxX);
            }
            if (m_3dModelInfo.maxY > 0)
            {
                m_currentCenter3DModelY = ((m_3dModelInfo.maxY + m_3dModelInfo.minY) / 2d);
                diffY = (m_3dModelInfo.maxY - m_3dModelInfo.minY);
            }
            else if (m_3dModelInfo.minY < 0)
            {
                m_currentCenter3DModelY = ((m_3dModelInfo.maxY + m_3dModelInfo.minY) / 2);
                diffY = -(m_3dModelInfo.minY - m_3dModelInfo.maxY);
            }
            if (m_3dModelInfo.maxZ > 0)
            {
                diffZ = (m_3dModelInfo.maxZ - m_3dModelInfo.minZ);
            }
            else if (m_3dModelInfo.minZ < 0)
            {
                diffZ = -(m_3dModelInfo.minZ - m_3dModelInfo.maxZ);
            }

            // The diameter is the largest of the three spans, with z unscaled. For spans of 200,
            // 120 and 15 it is 200, which InitProjectionMatrix uses as the half-size of the view.
            m_diameter3DModel = Math.Max(Math.Max(diffX, diffY), diffZ);
            if (m_reset3DViewAfterRendering)
            {
                // The flag is cleared before reset3DView runs, so the reset happens once, after a
                // pass that has fresh bounds.
                m_reset3DViewAfterRendering = false;
                reset3DView();
            }
            return true;
        }
        #endregion
        #region buttons
        private void do3DCalcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A negative result from initialize is shown through showDongleErrInfo. getImgsFromApi
            // is called either way.
            int ret = m_configuration.api.initialize();
            if (ret < 0)
            {
                showDongleErrInfo(ref ret);
            }
            getImgsFromApi();
        }
        #endregion
        #region OpenGL
        /// <summary>
        /// Sets up the OpenGL state and matrices, but only once glIsLoaded is set.
        /// </summary>
        private void glInit()
        {
            int m = 0, n = 0;


            if (glIsLoaded)
            {
                GL.GetInteger(GetPName.MaxElementsIndices, out m);
                GL.GetInteger(GetPName.MaxElementsVertices, out n);
                // The stripe limit takes the larger of two fixed values when the driver's
                // element-vertex limit reaches it, and the smaller one otherwise.
                if (n >= (0x00100000))
                {
                    maxPointsInStripe = 0x00100000;
                }
                else
                {
                    maxPointsInStripe = 0x00040000;
                }
            }
            // initialize hook
            if (glIsLoaded)
            {
                // The global mouse hook starts only for positive m_movingDemo values. Both -1 and
                // 0 leave it off.
                if (m_movingDemo != -1)
                {
                    if (m_movingDemo > 0)
                    {
                        globalMouseHook.Start();
                    }
                }
                // default background color
                GL.ClearColor(1.0f, 1.0f, 1.0f, 1.0f);
                // With depth testing and Less, nearer fragments hide farther ones, and equal
                // depths do not overwrite.
                GL.DepthFunc(DepthFunction.Less);
                GL.Enable(EnableCap.DepthTest);
                GL.Scale(1.0f, 1.0f, 1.0f);
                InitModelviewMatrix();
                InitProjectionMatrix();
            }
        }

        /// <summary>
        /// Projection matrix
        /// </summary>
        private void InitProjectionMatrix()
        {
            // Builds an orthographic projection centred on the model center, with half-size
            // m_diameter3DModel on the shorter side of the control.
            int height = glControl1.Height;
            int width = glControl1.Width;
            double ratio = 0;
            // A zero height is raised to 1 so that the ratio below does not divide by zero.
            if (height == 0) height = 1;
            GL.Viewport(0, 0, width, height);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            ratio = (double)width / (double)height;
            float widthLine = 0.3f;
            // The longer side is stretched by the aspect ratio so that the model keeps its
            // proportions. For an 800x400 control, with center (0,0) and diameter 100, X spans
            // -200..200 and Y spans -100..100.
            if (ratio > 1)
            {
                // The depth range of ±10000 keeps scaled Z values inside the view volume.
                GL.Ortho(m_currentCenter3DModelX - (m_diameter3DModel * ratio), m_currentCenter3DModelX + (m_diameter3DModel * ratio), m_currentCenter3DModelY - m_diameter3DModel, m_currentCenter3DModelY + m_diameter3DModel, -10000, 10000);
            }
            else
            {
                GL.Ortho(m_currentCenter3DModelX - m_diameter3DModel, m_currentCenter3DModelX + m_diameter3DModel, m_currentCenter3DModelY - (m_diameter3DModel / ratio), m_currentCenter3DModelY + (m_diameter3DModel / ratio), -10000, 10000);
            }

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
        }

        /// <summary>
        /// Modelviewmatrix
        /// </summary>
        private void InitModelviewMatrix()
        {
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            // Shifts the modelview by the current model center in X and Y. Z is left unchanged.
            GL.Translate(m_currentCenter3DModelX, m_currentCenter3DModelY, 0);
        }
        #endregion
        #region Some Calculation
        /// <summary>
        /// return the next power of 2 number for the req_width
        /// </summary>
        /// <param name="req_width">req_width</param>
        /// <returns></returns>
        private int getnextpow2(int req_width)
        {
            // Doubles 1<<width until it reaches req_width. For example, 600 gives 1024, 512 gives
            // 512, and 0 or negative inputs give 1. This holds for inputs up to 1<<30.
            int width = 0;
            while (req_width > (1 << width)) width++;
            return (1 << width);
        }
        #endregion
        #region GlControl1
        /// <summary>
        /// remember mousedown coordinates and world mous coordinates
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void glControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Saves the press position in screen pixels and its world coordinates, which later
            // mouse handling can measure movement from.
            m_startMouseGlX = e.X;
            m_startMouseGlY = e.Y;
            if (!MouseToWorld(m_startMouseGlX, m_startMouseGlY, ref m_weltMaus_x_Start, ref m_weltMaus_y_Start, ref m_weltMaus_z_Start))
            {
                // When MouseToWorld fails, the world start point falls back to the origin rather
                // than keeping stale values.
                m_weltMaus_x_Start = 0;
                m_weltMaus_y_Start = 0;
                m_weltMaus_z_Start = 0;
            }
        }

        #endregion



    }
}

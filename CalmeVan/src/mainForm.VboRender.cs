/*
 * Builds and draws an OpenGL mesh of the 3D point data inside a rectangular region, and handles
 * three help-menu clicks. render_new drives each frame: when the region or the mesh step has
 * changed it calls setVertexTextureIndexForRoiSub, then it calls renderVboSub.
 * setVertexTextureIndexForRoiSub samples the float XYZ array on a grid and splits the grid into
 * horizontal stripes that share their border rows. For each stripe it builds vertex,
 * texture-coordinate, quad-index and point-index arrays, uploads them as GL buffers and records
 * the model's bounding box. renderVboSub draws every stripe as textured quads or as points,
 * reusing the buffer ids, stripe counts, CPU-side vertex arrays and last-used region, step and
 * scale fields. If only the depth scale changed, it rescales the stored z values and uploads them
 * again instead of rebuilding.
 */
using System;

using System.Drawing;

using OpenTK.Graphics.OpenGL;
using System.Windows.Forms;
using System.Diagnostics;
using OpenTK;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Resources;
using System.Linq;
using System.Drawing.Imaging;

namespace CalmeVan
{
    /// <summary>
    /// This class is the main class of the render program.
    /// 
    /// The class has two tasks:
    /// - visualize CS-3DPackages in 2D and 3D views
    /// - visualize CS-Roi's in 2D views
    /// </summary>
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        /// <summary>
        /// Rebuilds the stripe meshes for renderRoi from scratch: it deletes the previous stripe
        /// buffers, refreshes the texture, samples every m_resolution3D-th pixel of the region,
        /// fills the per-stripe arrays, uploads them to GL and derives the model center and
        /// diameter from the valid points. It returns false when the float data or texture is
        /// missing, when the region is too wide for one stripe row, or when an upload reports an
        /// error. It throws when a buffer's size on the GPU doesn't match its array. It needs the
        /// GL context to be current.
        /// </summary>
        private unsafe bool setVertexTextureIndexForRoiSub(Rectangle renderRoi)
        {
            // Check coordinates
            float minClamp = 0.0f;
            float maxClamp = 0.0f;
            float zeroClamp = 0.0f;

            int width = helper.getRealWidth(m_configuration);
            int height = helper.getRealHeight(m_configuration);
            
            // dispToMm writes its converted value through the pointer, which is why this method
            // needs the unsafe context; start, end and zero are all converted on the same scale.
            m_configuration.api.dispToMm(&minClamp, m_configuration.api.config.dStart, true);
            m_configuration.api.dispToMm(&maxClamp, m_configuration.api.config.dEnd, true);
            m_configuration.api.dispToMm(&zeroClamp, 0, true);
            // Both limits become offsets from the converted zero with the sign flipped, so the
            // comparison window is expressed relative to that zero.
            minClamp = zeroClamp - minClamp;
            maxClamp = zeroClamp - maxClamp;

            float percent = 0.25f;
            // The window is widened by a quarter of its span on each side; e.g. minClamp 10 and
            // maxClamp 50 give range 10, so values from 0 to 60 pass the validity checks below.
            float range = (maxClamp - minClamp) * percent;
            maxClamp = maxClamp + range;    // Because minClam is a smaller number  in general (subtract a larger number )
            minClamp = minClamp - range;

            // Returning here comes before any deletion, so the previous stripe buffers and arrays
            // stay as they were.
            if (m_pkg3d.m_imgP3d.m_p3dInFloat == null)
            {
                return false;
            }

            // Frees the GL buffers of the previous mesh; the four id arrays are allocated together
            // below, so they share one length, and ids of stripes never generated stay 0, which
            // glDeleteBuffers ignores.
            if (vertexBufferIDSub != null)
            {
                for (int i = 0; i < vertexBufferIDSub.Length; i++)
                {
                    GL.DeleteBuffers(1, ref vertexBufferIDSub[i]);
                    GL.DeleteBuffers(1, ref textureBufferIDSub[i]);
                    GL.DeleteBuffers(1, ref indexBufferIDSubForQuads[i]);
                    GL.DeleteBuffers(1, ref indexBufferIDSubForPoints[i]);
                }
            }

            // reset the texture
            textureId = loadTexture(renderRoi, textureId);
            if (textureId == -1)
            {
                return false;
            }

            //
            // load spherical vectors
            //
            m_3dModelInfo.minX = double.MaxValue;
            // The box starts inverted so the first valid point sets both its minimum and maximum
            // on each axis.
            m_3dModelInfo.maxX = double.MinValue;
            m_3dModelInfo.minY = double.MaxValue;
            m_3dModelInfo.maxY = double.MinValue;
            m_3dModelInfo.minZ = double.MaxValue;
            m_3dModelInfo.maxZ = double.MinValue;

            int stepSizeHeight = m_configuration.m_localSettings.m_resolution3D;
            int stepSizeWidth = m_configuration.m_localSettings.m_resolution3D;
            // Each pixel of m_p3dInFloat holds three consecutive floats x, y, z, and rows of the
            // full image width follow one another.
            int clampedChannelCount = 3;

            // Process only the selected Roi
            int fromY = renderRoi.Y;
            int fromX = renderRoi.X;
            int y = renderRoi.Y;
            int toX = renderRoi.X + renderRoi.Width - 1;
            // These factors map the region's first and last column and row to texture coordinates
            // 0 and 1.
            float inverseWidth = 1.0f / (renderRoi.Width - 1);
            float inverseHeight = 1.0f / (renderRoi.Height - 1);

            // Grid points per row and column count the first pixel and every step after it that
            // stays inside the region; e.g. width 101 and step 4 give 100 / 4 + 1 = 26 points, the
            // last at column X + 100, while width 103 also gives 26 and leaves the last two
            // columns unsampled.
            usedMeshPointsInX = (renderRoi.Width - 1) / stepSizeWidth + 1;
            usedMeshPointsInY = (renderRoi.Height - 1) / stepSizeHeight + 1;

            // Each stripe holds at most maxPointsInStripe points, so it fits in one buffer; a
            // region wider than that limit gives zero rows here, so no mesh is built.
            rowsProStripe = maxPointsInStripe / usedMeshPointsInX;
            if (rowsProStripe < 1) { countStripeSub = 0; return false; }
            // Capping at the grid height turns a short region into a single stripe.
            if (rowsProStripe > usedMeshPointsInY) { rowsProStripe = usedMeshPointsInY; }

            // Neighbouring stripes share one grid row, so each stripe advances rowsProStripe - 1
            // rows and the count is the ceiling of (usedMeshPointsInY - 1) / (rowsProStripe - 1);
            // e.g. 26 grid rows and 10 rows per stripe give 25 / 9 = 2 remainder 7, so 3 stripes.
            // A stripe of one row can't advance, so it yields exactly one stripe.
            if (rowsProStripe == 1 || usedMeshPointsInY == 1)
            {
                countStripeSub = 1;
            }
            else if ((usedMeshPointsInY - 1) % (rowsProStripe - 1) == 0)
            {
                countStripeSub = (usedMeshPointsInY - 1) / (rowsProStripe - 1);
            }
            else
            {
                countStripeSub = (usedMeshPointsInY - 1) / (rowsProStripe - 1) + 1;
            }

            //  Create the buffers for the Stripes
            //    I) vertices: x,y,z
            vertexDataSub = new Vector3f[countStripeSub][];
            // Every stripe gets the full rowsProStripe rows, so the last stripe carries padding
            // rows past the region when the count doesn't divide evenly; the loop below zero-fills
            // them.
            for (int s = 0; s < countStripeSub; s++)
            {
                // usedMeshPointsInY == 1 is needed for cut p3ds
                vertexDataSub[s] = new Vector3f[usedMeshPointsInX * rowsProStripe];
            }

            //   II) textures: u,v
            textureDataSub = new Vector2f[countStripeSub][];
            for (int s = 0; s < countStripeSub; s++)
            {
                // usedMeshPointsInY == 1 is needed for cut p3ds
                textureDataSub[s] = new Vector2f[usedMeshPointsInX * rowsProStripe];
            }

            //   III)quads: index to quads
            indexVboDataSubForQuads = new uint[countStripeSub][];
            for (int s = 0; s < countStripeSub; s++)
            {
                // Room for four indices per quad of a full stripe; slots of quads that are skipped
                // keep 0, so they draw as degenerate quads collapsed onto the stripe's first
                // vertex.
                indexVboDataSubForQuads[s] = new uint[4 * (usedMeshPointsInX - 1) * (rowsProStripe - 1)];
                Array.Clear(indexVboDataSubForQuads[s], 0, indexVboDataSubForQuads[s].Length);
            }

            //    IV)points: index for points
            indexVboDataSubForPoints = new uint[countStripeSub][];
            for (int s = 0; s < countStripeSub; s++)
            {
                // Point indices are just 0..n-1, so point mode draws every stored vertex of the
                // stripe in order.
                indexVboDataSubForPoints[s] = new uint[usedMeshPointsInX * rowsProStripe];
                for (uint j = 0; j < usedMeshPointsInX * rowsProStripe; j++)
                {
                    indexVboDataSubForPoints[s][j] = j;
                }
            }

            if (rowsProStripe == 1 || usedMeshPointsInY == 1)
            {
                vertexBufferIDSub = new int[1];
                vertexBufferIDSub[0] = 0;
                textureBufferIDSub = new int[1];
                textureBufferIDSub[0] = 0;
                indexBufferIDSubForQuads = new int[1];
                indexBufferIDSubForQuads[0] = 0;
                indexBufferIDSubForPoints = new int[1];
                indexBufferIDSubForPoints[0] = 0;
            }

            //Create buffer objects
            vertexBufferIDSub = new int[countStripeSub];
            textureBufferIDSub = new int[countStripeSub];
            indexBufferIDSubForQuads = new int[countStripeSub];
            indexBufferIDSubForPoints = new int[countStripeSub];

            for (int s = 0; s < countStripeSub; s++)
            {
                // Calculate coordinates for the Stripes  
                int stripeStartY = s * (rowsProStripe - 1) * stepSizeHeight + renderRoi.Y;
                // Stripe s starts where stripe s - 1 ended; e.g. with 10 rows per stripe and step
                // 4, stripe 0 covers pixel rows Y..Y+36 and stripe 1 covers Y+36..Y+72, both
                // holding row Y+36. stripeEndY isn't clamped here, so the last stripe can reach
                // past the region.
                int stripeEndY = (s + 1) * (rowsProStripe - 1) * stepSizeHeight + renderRoi.Y;
                {
                    // read vertex data
                    for (int yIndex = stripeStartY; yIndex <= stripeEndY; yIndex += stepSizeHeight)
                    {
                        // renderRoi.X is the same as fromX
                        // calculate coordinates for points
                        for (int xIndex = fromX; xIndex <= toX; xIndex += stepSizeWidth)
                        {
                            // To get the data of the real p3d, we have to use the non stripe values yIndex and xIndex
                            // To get the values stored on the m_pkg3d, we have to relate the values to the Roi
                            // That is what stripeStartY and fromX do. fromX is actually the same as renderRoi.X

                            // for the reading from the data
                            int rowOffsetStripe = (yIndex - stripeStartY) / stepSizeHeight;
                            int columnOffsetStripe = (xIndex - fromX) / stepSizeWidth;

                            // for the writing to the data
                            int stripeDataIndex = rowOffsetStripe * usedMeshPointsInX + columnOffsetStripe;

                            // Rows inside the region read real data, and rows past its last pixel
                            // row exist only as padding of the last stripe; xIndex never exceeds
                            // toX, so only the row needs this check.
                            if (yIndex <= renderRoi.Y + renderRoi.Height - 1)
                            {
                                // to tell which point in P3d (of the Roi) is right
                                //  vertexIndex ^= rowOffsetStripe * (width  / stepSizeWidth + 1) + columnOffsetStripe (for width)
                                // Comment:
                                //      rowOffsetStripe * (width  / stepSizeWidth + 1) in the equation are the offsets because of stepSizes
                                //      +columnOffsetStripe adds the one points, inbetween points don't need to be stored

                                // Vertex Coordinates FIRST, THEN Texture Coordinates
                                // Vertex
                                int indexP3d_float = yIndex * clampedChannelCount * width + xIndex * clampedChannelCount;
                                // The source index uses the full image width, not the region
                                // width, because the float array holds the whole image; e.g. with
                                // width 640, pixel x 10, y 2 starts at (2 * 640 + 10) * 3 = 3870,
                                // with y and z at 3871 and 3872.
                                int indexP3d_float_y = yIndex * clampedChannelCount * width + xIndex * clampedChannelCount + 1;
                                int indexP3d_float_z = yIndex * clampedChannelCount * width + xIndex * clampedChannelCount + 2;

                                // Coordinates are copied as stored, so z is unscaled until
                                // renderVboSub applies m_scale3D.
                                vertexDataSub[s][stripeDataIndex].x = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float];
                                vertexDataSub[s][stripeDataIndex].y = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_y];
                                vertexDataSub[s][stripeDataIndex].z = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_z];

                                // Texture
                                // texture coordinates are relative to the renderRoi
                                textureDataSub[s][stripeDataIndex].u = inverseWidth * (xIndex - fromX);
                                // u and v are relative to the region, so the region's texture
                                // spans the grid exactly; e.g. with width 101, column X + 52 gives
                                // u = 52 / 100 = 0.52.
                                textureDataSub[s][stripeDataIndex].v = inverseHeight * (yIndex - y);

                                // get Culling values through each point
                                if (helper.pointInP3dIsValid(m_pkg3d.m_imgP3d.m_p3dInFloat, width, height, clampedChannelCount,
                                                                xIndex, yIndex, minClamp, maxClamp))
                                {
                                    // Only points that pass the widened window feed the bounding
                                    // box, so invalid samples still get vertices but don't move
                                    // the model's center or size.
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float] < m_3dModelInfo.minX) { m_3dModelInfo.minX = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float]; }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float] > m_3dModelInfo.maxX) { m_3dModelInfo.maxX = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float]; }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_y] < m_3dModelInfo.minY) { m_3dModelInfo.minY = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_y]; }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_y] > m_3dModelInfo.maxY) { m_3dModelInfo.maxY = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_y]; }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_z] < m_3dModelInfo.minZ) { m_3dModelInfo.minZ = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_z]; }
                                    if (m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_z] > m_3dModelInfo.maxZ) { m_3dModelInfo.maxZ = m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d_float_z]; }
                                }
                            }
                            else
                            {
                                //This code gets carried to the out of bound parts in the stripes
                                //The out of bound points are set to 0

                                vertexDataSub[s][stripeDataIndex].x = 0;
                                vertexDataSub[s][stripeDataIndex].y = 0;
                                vertexDataSub[s][stripeDataIndex].z = 0;

                                //texture will be uploaded no matter what, so we set it to 0
                                textureDataSub[s][stripeDataIndex].u = 0;
                                textureDataSub[s][stripeDataIndex].v = 0;
                            }
                        }
                    }
                }
            }

            // Set the quads
            lastScale3D = m_scale3D;
            for (int s = 0; s < countStripeSub; s++)
            {
                int stripeStartY = s * (rowsProStripe - 1) * stepSizeHeight + renderRoi.Y;
                int stripeEndY = (s + 1) * (rowsProStripe - 1) * stepSizeHeight + renderRoi.Y;
                // Unlike the vertex pass, the end row is clamped to the region, so no quad touches
                // padding rows and the last stripe's remaining quad slots stay 0.
                if (stripeEndY > renderRoi.Y + renderRoi.Height - 1) { stripeEndY = renderRoi.Y + renderRoi.Height - 1; }
                // Each quad spans one step right and one step down from (xIndex, yIndex), so both
                // loops stop one step before the end; 26 grid columns give 25 quads per row.
                for (int yIndex = stripeStartY; yIndex <= stripeEndY - stepSizeHeight; yIndex += stepSizeHeight)
                {
                    for (int xIndex = fromX; xIndex <= toX - stepSizeWidth; xIndex += stepSizeWidth)
                    {
                        //The check checks for out of Bounds points
                        //on the borders of the rendering erased some points
                        //due to invalidy in these points
                        bool value = helper.quadInP3dIsValid(m_pkg3d.m_imgP3d.m_p3dInFloat, width, height, clampedChannelCount, xIndex, yIndex,
                                                    stepSizeWidth, stepSizeHeight, minClamp, maxClamp);

                        // Convenient variables to make the indexing easier
                        int indexP3d1 = yIndex * clampedChannelCount * width + clampedChannelCount * xIndex;
                        // The corners run from the top-left in image order: p1 at (x, y), p2 at (x
                        // + step, y), p3 at (x + step, y + step), p4 at (x, y + step).
                        int indexP3d2 = yIndex * clampedChannelCount * width + clampedChannelCount * (xIndex + stepSizeWidth);
                        int indexP3d3 = (yIndex + stepSizeHeight) * clampedChannelCount * width + clampedChannelCount * (xIndex + stepSizeWidth);
                        int indexP3d4 = (yIndex + stepSizeHeight) * clampedChannelCount * width + clampedChannelCount * xIndex;
                        // A quad is kept only if quadInP3dIsValid accepts it and neither vertical
                        // edge changes its y value by as much as resolutionY times a quarter of
                        // the image height; height / 4 is integer division, e.g. height 1001 gives
                        // 250. This drops quads that would stretch across large jumps in y.
                        if (value == true
                            && Math.Max(
                            Math.Abs(m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d4 + 1] - m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d1 + 1]),
                            Math.Abs(m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d3 + 1] - m_pkg3d.m_imgP3d.m_p3dInFloat[indexP3d2 + 1])
                            ) < m_configuration.api.config.resolutionY * (height / 4)
                            )
                        {
                            // Because we want to index the quads, we have to use a separate index, not the one from n3dp.
                            int stripeYIndex = (yIndex - stripeStartY) / stepSizeHeight;
                            int stripeXIndex = (xIndex - fromX) / stepSizeWidth;

                            int widthForIndex = usedMeshPointsInX - 1;
                            // The quad slot and its vertex indices both use the stripe's own grid,
                            // whose row length is usedMeshPointsInX; e.g. with 26 grid columns,
                            // the quad at stripe row 2, column 3 fills slot (2 * 25 + 3) * 4 = 212
                            // onward with 55, 56, 82, 81.
                            indexVboDataSubForQuads[s][stripeYIndex * widthForIndex * 4 + stripeXIndex * 4 + 0] = (uint)(stripeYIndex * (widthForIndex + 1) + stripeXIndex);
                            indexVboDataSubForQuads[s][stripeYIndex * widthForIndex * 4 + stripeXIndex * 4 + 1] = (uint)(stripeYIndex * (widthForIndex + 1) + (stripeXIndex + 1));
                            indexVboDataSubForQuads[s][stripeYIndex * widthForIndex * 4 + stripeXIndex * 4 + 2] = (uint)((stripeYIndex + 1) * (widthForIndex + 1) + (stripeXIndex + 1));
                            indexVboDataSubForQuads[s][stripeYIndex * widthForIndex * 4 + stripeXIndex * 4 + 3] = (uint)((stripeYIndex + 1) * (widthForIndex + 1) + stripeXIndex);
                        }
                    }
                }
                // Leaving lastScale3D at 1 marks the uploaded z values as unscaled; once
                // render_new records the region, the next renderVboSub sees m_scale3D differ from
                // 1 and multiplies z by m_scale3D, e.g. by 2 for scale 2.
                lastScale3D = 1;
            }


            // Each stripe's four arrays become their own GL buffers, and the ids are written into
            // the arrays allocated above, so a build abandoned at one stripe leaves the later ids
            // at 0.
            for (int s = 0; s < countStripeSub; s++)
            {
                //vertex
                err = GL.GetError();
                // GetError reads and clears a pending error flag, so calling it before the upload
                // keeps older errors from being taken for a failure of this upload.
                GL.GenBuffers(1, out vertexBufferIDSub[s]);
                err = GL.GetError();
                GL.BindBuffer(BufferTarget.ArrayBuffer, vertexBufferIDSub[s]);
                err = GL.GetError();
                GL.BufferData<Vector3f>(BufferTarget.ArrayBuffer, (IntPtr)(vertexDataSub[s].Length * Vector3f.ByteSize),
                                vertexDataSub[s], BufferUsageHint.DynamicDraw);
                err = GL.GetError();
                // Out of memory, or any error other than InvalidValue, turns off m_useNewRender,
                // reports through errorOccured and abandons the build; buffers already made for
                // earlier stripes stay allocated until the next rebuild deletes them.
                if (err == ErrorCode.OutOfMemory || err != ErrorCode.NoError && err != ErrorCode.InvalidValue)
                {
                    m_useNewRender = false;
                    errorOccured("Not enough memory in the graphic buffer to allocate the vertex data" + s.ToString() + "! ");
                    return false;
                }
                // check read data if successfull
                GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out bufferSize);
                // Reading back BUFFER_SIZE confirms the driver holds every byte; a mismatch is
                // thrown rather than returned as false.
                if (vertexDataSub[s].Length * Vector3f.ByteSize != bufferSize)
                    throw new ApplicationException("Vertex array " + s.ToString() + " not uploaded correctly");
                // Binding 0 leaves no array buffer bound before the next buffer is created.
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

                //texture
                GL.GenBuffers(1, out textureBufferIDSub[s]);
                GL.BindBuffer(BufferTarget.ArrayBuffer, textureBufferIDSub[s]);
                GL.BufferData<Vector2f>(BufferTarget.ArrayBuffer, (IntPtr)(textureDataSub[s].Length * Vector2f.ByteSize),
                                textureDataSub[s], BufferUsageHint.DynamicDraw);
                err = GL.GetError();
                if (err == ErrorCode.OutOfMemory || err != ErrorCode.NoError && err != ErrorCode.InvalidValue)
                {
                    m_useNewRender = false;
                    errorOccured("Not enough memory in the graphic buffer to allocate the texture data " + s.ToString() + "! ");
                    return false;
                }
                //check read data if successfull
                GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out bufferSize);
                if (textureDataSub[s].Length * Vector2f.ByteSize != bufferSize)
                    throw new ApplicationException("Texture array " + s.ToString() + " not uploaded correctly");
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

                //index (quads)
                GL.GenBuffers(1, out indexBufferIDSubForQuads[s]);
                // Index buffers go to the ElementArrayBuffer target, which DrawElements reads from
                // in renderVboSub.
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, indexBufferIDSubForQuads[s]);
                GL.BufferData<uint>(BufferTarget.ElementArrayBuffer, (IntPtr)(indexVboDataSubForQuads[s].Length * sizeof(uint)),
                                indexVboDataSubForQuads[s], BufferUsageHint.DynamicDraw);
                err = GL.GetError();
                if (err == ErrorCode.OutOfMemory || err != ErrorCode.NoError && err != ErrorCode.InvalidValue)
                {
                    m_useNewRender = false;
                    errorOccured("Not enough memory in the graphic buffer to allocate the quad index data " + s.ToString() + " !");
                    return false;
                }
                //check read data if successfull
                GL.GetBufferParameter(BufferTarget.ElementArrayBuffer, BufferParameterName.BufferSize, out bufferSize);
                if (indexVboDataSubForQuads[s].Length * sizeof(uint) != bufferSize)
                    throw new ApplicationException("Quad Index array " + s.ToString() + " not uploaded correctly");
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);

                //index (points)
                GL.GenBuffers(1, out indexBufferIDSubForPoints[s]);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, indexBufferIDSubForPoints[s]);
                GL.BufferData<uint>(BufferTarget.ElementArrayBuffer, (IntPtr)(indexVboDataSubForPoints[s].Length * sizeof(uint)),
                                indexVboDataSubForPoints[s], BufferUsageHint.DynamicDraw);
                err = GL.GetError();
                if (err == ErrorCode.OutOfMemory || err != ErrorCode.NoError && err != ErrorCode.InvalidValue)
                {
                    m_useNewRender = false;
                    errorOccured("Not enough memory in the graphic buffer to allocate the point index data " + s.ToString() + " !");
                    return false;
                }
                //check read data if successfull
                GL.GetBufferParameter(BufferTarget.ElementArrayBuffer, BufferParameterName.BufferSize, out bufferSize);
                if (indexVboDataSubForPoints[s].Length * sizeof(uint) != bufferSize)
                    throw new ApplicationException("Point Index array " + s.ToString() + " not uploaded correctly");
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            }

            // With no valid point the box stays inverted: the centers come out 0 and the edge
            // lengths overflow to negative infinity.
            double xEdgeLength = 0;
            double yEdgeLength = 0;
            double zEdgeLength = 0;
            // Only the x and y centers are stored; the diameter is the longest box edge, e.g.
            // edges 40, 30 and 5 give 40.
            m_currentCenter3DModelX = (m_3dModelInfo.maxX + m_3dModelInfo.minX) / 2.0;
            xEdgeLength = m_3dModelInfo.maxX - m_3dModelInfo.minX;
            m_currentCenter3DModelY = (m_3dModelInfo.maxY + m_3dModelInfo.minY) / 2.0;
            yEdgeLength = m_3dModelInfo.maxY - m_3dModelInfo.minY;
            zEdgeLength = m_3dModelInfo.maxZ - m_3dModelInfo.minZ;
            m_diameter3DModel = Math.Max(Math.Max(xEdgeLength, yEdgeLength), zEdgeLength);

            // Quads per stripe, counting the zero-index slots; renderVboSub draws four indices for
            // each of them.
            quadsProStripe = (usedMeshPointsInX - 1) * (rowsProStripe - 1);

            return true;
        }

        /// <summary>
        /// Draws the stripes from the last build with the region's texture: as quads when
        /// m_renderClosedSurface is set, otherwise as points, inside a pushed matrix with lighting
        /// off. It relies on the buffer ids, stripe counts and CPU vertex arrays left by
        /// setVertexTextureIndexForRoiSub, so a build must come first. It returns false on missing
        /// data, a missing texture or a failed upload of rescaled vertices.
        /// </summary>
        public bool renderVboSub(Rectangle renderRoi)
        {
            if (m_pkg3d.m_imgP3d.m_p3dInFloat == null)
                return false;
            textureId = loadTexture(renderRoi, textureId);
            if (textureId == -1)
            {
                return false;  // Texture Error Code, no textureId for an image stored on GPU was received
            }

            // set how the texture is applied to the rendering
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, 1.0f);

            // Replace makes the texel color replace the fragment color, so the mesh shows the
            // image colors without shading.
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Replace);

            err = GL.GetError();

            GL.PushMatrix();    // maintaining matrix
            // This method turns lighting off and doesn't turn it back on.
            GL.Disable(EnableCap.Lighting);
            GL.Enable(EnableCap.Texture2D);

            // render image
            if (m_renderClosedSurface)
            {
                // Each stripe is drawn with its own vertex, texture and quad-index buffers.
                for (int s = 0; s < countStripeSub; s++)
                {
                    // vertices
                    // The Buffer allows us to pass data to the GPU
                    err = GL.GetError();
                    GL.BindBuffer(BufferTarget.ArrayBuffer, vertexBufferIDSub[s]);
                    err = GL.GetError();
                    //scaling when zooming in,
                    //so that no points, that are sticking out of max borders, are rendered
                    if (lastScale3D != m_scale3D && !m_needRenderFirstRoi &&
                        lastResolution == m_configuration.m_localSettings.m_resolution3D &&
                        lastRoiHeight == renderRoi.Height && lastRoiWidth == renderRoi.Width &&
                        lastRoiX == renderRoi.X && lastRoiY == renderRoi.Y)
                    {
                        // The rescale runs only when the buffers still belong to this region and
                        // step; the ratio converts the stored scale to the new one, e.g. z stored
                        // at scale 2 with a new scale of 3 is multiplied by 1.5. Zero-filled
                        // padding stays 0.
                        for (int j = 0; j < usedMeshPointsInX * rowsProStripe; j++)
                        {
                            vertexDataSub[s][j].z = vertexDataSub[s][j].z * (float)(m_scale3D / lastScale3D);
                        }
                        // BufferData replaces the contents of this stripe's vertex buffer, which
                        // is still bound.
                        GL.BufferData<Vector3f>(BufferTarget.ArrayBuffer, (IntPtr)(vertexDataSub[s].Length * Vector3f.ByteSize),
                                                    vertexDataSub[s], BufferUsageHint.DynamicDraw);
                        err = GL.GetError();
                        // Unlike the build, this check also lets InvalidEnum pass.
                        if (err == ErrorCode.OutOfMemory || (err != ErrorCode.NoError && err != ErrorCode.InvalidValue && err != ErrorCode.InvalidEnum))
                        {
                            errorOccured("Not enough memory in the graphic buffer to allocate the (new)vertex data " + s.ToString() + " !");
                            m_useNewRender = false;
                            return false;
                        }
                    }

                    // With an ArrayBuffer bound, the last argument is a byte offset into it, so
                    // vertices are read from the stripe's buffer starting at 0.
                    GL.VertexPointer(3, VertexPointerType.Float, Vector3f.ByteSize, 0);

                    GL.EnableClientState(ArrayCap.VertexArray);
                    err = GL.GetError();

                    // textures
                    GL.BindBuffer(BufferTarget.ArrayBuffer, textureBufferIDSub[s]);
                    // Texture coordinates come from the bound texture buffer at offset 0, pairing
                    // each vertex with its u, v by position.
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, Vector2f.ByteSize, 0);
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                    err = GL.GetError();

                    // indices
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, indexBufferIDSubForQuads[s]);
                    // 4 points per quad, texture and position indices are the same, offset = first index
                    GL.IndexPointer(IndexPointerType.Int, 4, IntPtr.Zero);
                    // DrawElements below reads quadsProStripe * 4 unsigned ints from the bound
                    // element buffer, starting at offset 0; skipped quads, whose indices are all
                    // 0, cover no area.
                    err = GL.GetError();

                    // Check quadsProStripe * 4, because of GL_QUADS
                    // We pass the number of quadsProStripe, the color and texture, and the index
                    // Once the Element Array buffer is binded, OpenTK needs to know which line we read
                    // The rest of the code gets is own code when rendering later with the VertexPointer, TexCoordPointer and IndexPointer calls

                    GL.DrawElements(BeginMode.Quads, quadsProStripe * 4, DrawElementsType.UnsignedInt, IntPtr.Zero);
                    err = GL.GetError();
                }
                // lastScale3D is updated only after all stripes are drawn, so every stripe is
                // scaled by the same ratio in this call.
                lastScale3D = m_scale3D;
            }
            // render p3d as point cloud 
            else
            {
                // Same buffer handling as the quad branch, but with the point index buffer, so
                // padding vertices of the last stripe are drawn at the origin too.
                for (int s = 0; s < countStripeSub; s++)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, vertexBufferIDSub[s]);
                    // scaling when zooming in,
                    // so that no points, that are sticking out of max borders, are rendered
                    if (lastScale3D != m_scale3D && !m_needRenderFirstRoi &&
                        lastResolution == m_configuration.m_localSettings.m_resolution3D &&
                        lastRoiHeight == renderRoi.Height && lastRoiWidth == renderRoi.Width &&
                        lastRoiX == renderRoi.X && lastRoiY == renderRoi.Y)
                    {
                        for (int j = 0; j < usedMeshPointsInX * rowsProStripe; j++)
                        {
                            vertexDataSub[s][j].z = vertexDataSub[s][j].z * (float)(m_scale3D / lastScale3D);
                        }
                        GL.BufferData<Vector3f>(BufferTarget.ArrayBuffer, (IntPtr)(vertexDataSub[s].Length * Vector3f.ByteSize),
                                                    vertexDataSub[s], BufferUsageHint.DynamicDraw);
                        err = GL.GetError();
                        if (err == ErrorCode.OutOfMemory || (err != ErrorCode.NoError && err != ErrorCode.InvalidValue && err != ErrorCode.InvalidEnum))
                        {
                            errorOccured("Not enough memory in the graphic buffer to allocate the (new) vertex data " + s.ToString() + " for point cloud!");
                            m_useNewRender = false;
                            return false;
                        }
                    }

                    GL.VertexPointer(3, VertexPointerType.Float, Vector3f.ByteSize, 0);

                    GL.EnableClientState(ArrayCap.VertexArray);
                    err = GL.GetError();

                    GL.BindBuffer(BufferTarget.ArrayBuffer, textureBufferIDSub[s]);
                    GL.TexCoordPointer(2, TexCoordPointerType.Float, Vector2f.ByteSize, 0);
                    GL.EnableClientState(ArrayCap.TextureCoordArray);
                    err = GL.GetError();

                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, indexBufferIDSubForPoints[s]);
                    GL.IndexPointer(IndexPointerType.Int, 4, IntPtr.Zero);
                    // The point count is the whole index array, usedMeshPointsInX * rowsProStripe
                    // per stripe.
                    GL.DrawElements(BeginMode.Points, indexVboDataSubForPoints[s].Length, DrawElementsType.UnsignedInt, IntPtr.Zero);
                    err = GL.GetError();
                }
                // As in the quad branch, recording the scale here keeps the next call from
                // rescaling again unless m_scale3D changes.
                lastScale3D = m_scale3D;
                // end of rendering
            }

            // Pops the matrix pushed before drawing, so the transform outside this call is
            // unchanged.
            GL.Disable(EnableCap.Texture2D);
            GL.PopMatrix(); // remove matrix from stack

            err = GL.GetError();
            if (m_reset3DViewAfterRendering == true)
            {
                // The flag is cleared before reset3DView, so the reset runs once for each time the
                // flag is set.
                m_reset3DViewAfterRendering = false;
                reset3DView();
            }

            err = GL.GetError();

            return true;
        }

        // reset follows the GLControl from OpenTK Recipies
        // It also uses some of the re-used rendering code
        private bool render_new(Rectangle renderRoi)
        {
            // Handles one frame: checks the data and texture, rebuilds the mesh only for the first
            // region or when the region or step changed, then draws. The rebuild's result isn't
            // checked, and true is returned whenever the texture and data exist.
            textureId = loadTexture(renderRoi, textureId);
            if (textureId == -1 || m_pkg3d.m_imgP3d.m_p3dInFloat == null)
            {
                return false;  // Texture Error Code, no textureId for an image stored on GPU was received
            }

            //render Roi new if roi or resolution changes
            if (m_needRenderFirstRoi
                || lastResolution != m_configuration.m_localSettings.m_resolution3D
                || renderRoi.X != lastRoiX
                || renderRoi.Y != lastRoiY
                || renderRoi.Width != lastRoiWidth
                || renderRoi.Height != lastRoiHeight)
            {

                // The last-used fields are written after the rebuild, so renderVboSub sees an
                // unchanged region and applies the current scale to the unscaled z values, and
                // later frames skip the rebuild until the region or step changes.
                setVertexTextureIndexForRoiSub(renderRoi);
                m_needRenderFirstRoi = false;
                lastRoiX = renderRoi.X;
                lastRoiY = renderRoi.Y;
                lastRoiHeight = renderRoi.Height;
                lastRoiWidth = renderRoi.Width;
                lastResolution = m_configuration.m_localSettings.m_resolution3D;
            }
            renderVboSub(renderRoi);
            err = GL.GetError();

            return true;
        }

        /// <summary>
        /// Opens the viewer manual: among PDFs in the docs folder of the install path whose names
        /// start with the viewer manual prefix, it starts the file that sorts last by name with its
        /// associated program; a missing folder or no matching file shows an error box instead.
        /// </summary>
        private void calmeVanManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string folderInstallDir = Path.Combine(helper.getInstallFolderPath(), "docs");
            if (Directory.Exists(folderInstallDir))
            {
                DirectoryInfo docsDirectory = new DirectoryInfo(folderInstallDir);
                FileInfo[] managedFiles = docsDirectory.GetFiles("CS-3D-Viewer-Manual*.pdf", SearchOption.TopDirectoryOnly);
                var sortedFiles = managedFiles.OrderBy(f => f.Name);

                if (managedFiles.Length > 0)
                {
                    // The last name wins, e.g. of Manual-A.pdf and Manual-B.pdf, Manual-B.pdf
                    // opens; names compare as text, so a 10 sorts before a 9.
                    Process.Start(sortedFiles.Last().FullName);
                }
                else
                {
                    MessageBox.Show("No 3D-Viewer-Manual found! Please open " + folderInstallDir + " to check it.", "No Manual found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(folderInstallDir + " doesn't exist.", "No Folder found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the version dialog modally, passing the product version and file version read from
        /// the executing assembly's file.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            String fullVersionStr = fvi.FileVersion; // asssemblyVersion

            var localVersion = Assembly.GetEntryAssembly().GetName().Version;

            infoForm info = new infoForm(fvi.ProductVersion, fullVersionStr);
            info.ShowDialog();
        }

        /// <summary>
        /// Works like the viewer manual handler, but matches PDFs with the API manual prefix.
        /// </summary>
        private void cS3DAPIManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string folderInstallDir = Path.Combine(helper.getInstallFolderPath(), "docs");
            if (Directory.Exists(folderInstallDir))
            {
                DirectoryInfo docsDirectory = new DirectoryInfo(folderInstallDir);
                FileInfo[] managedFiles = docsDirectory.GetFiles("CS-3D-Api-Manual*.pdf", SearchOption.TopDirectoryOnly);
                var sortedFiles = managedFiles.OrderBy(f => f.Name);

                if (managedFiles.Length > 0)
                {
                    Process.Start(sortedFiles.Last().FullName);
                }
                else
                {
                    MessageBox.Show("No 3D-Api-Manual found! Please open " + folderInstallDir + " to check it.", "No Manual found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(folderInstallDir + " doesn't exist.", "No Folder found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

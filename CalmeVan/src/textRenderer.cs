/*
 * Draws text labels into an OpenTK/OpenGL scene as textured quads. AddText renders each string
 * with GDI+ into a bitmap and uploads it as a GL texture. It also records the label's position,
 * colour, plane and texture size in parallel lists. Draw walks those lists and draws one quad per
 * label in the XY, XZ or YZ plane. Font and background colour apply only when textures are made,
 * so RefreshTextures rebuilds every texture from the stored strings after they change.
 */
using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using System.Drawing.Imaging;

namespace CalmeVan
{
    struct Point3dD { public double x, y, z; public Point3dD(double x, double y, double z) { this.x = x; this.y = y; this.z = z; } }

    class textRenderer
    {
        /// <summary>
        /// Parallel lists: entry i of each list describes the same label, so every add or clear
        /// must touch all of them together.
        /// </summary>
        private List<plane> m_planes;
        private List<Point3dD> m_positions;
        private List<Brush> m_colours;
        private List<Size> m_textureSizes;
        private List<Int32> m_textureIds;
        private List<String> m_strings;
        
        private Font TextFont = new Font(FontFamily.GenericSansSerif, 8);

        private Color m_bgColor = Color.Black;
        private float m_widthIn3D = 1.0f;
        private float m_heightIn3D = 1.0f;
        private float m_fontSize = 8.0f;

        public textRenderer()
        {
            m_planes = new List<plane>();
            m_positions = new List<Point3dD>();
            m_colours = new List<System.Drawing.Brush>();
            m_textureSizes = new List<Size>();
            m_textureIds = new List<Int32>();
            m_strings = new List<String>();
        }

        private Int32 CreateTexture(String s, Brush color)
        {
            // The 1x1 bitmap only supplies a Graphics object for MeasureString. The texture is
            // then sized to the measured text rounded up, so 52.3 x 13.1 becomes 53 x 14.
            Graphics graphics = Graphics.FromImage(new Bitmap(1, 1));
            int id;
            double width = graphics.MeasureString(s, TextFont).Width;
            double height = graphics.MeasureString(s, TextFont).Height;
            if ((width / height) > 6)
            {
                Console.WriteLine("s: " + s);
                Console.WriteLine("m_heightIn3D: " + height.ToString());
                Console.WriteLine("m_widthIn3D: " + width.ToString());

            }

            Bitmap texture = null;

            texture = new Bitmap((int)Math.Ceiling(width), (int)Math.Ceiling(height));

            m_textureSizes.Add(new Size(texture.Width, texture.Height));

            using (var gfx = Graphics.FromImage(texture))
            {
                // The background fills the whole bitmap, and a 2-pixel frame in the text colour is
                // drawn along its edge.
                gfx.Clear(m_bgColor);
                gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
             
                   gfx.DrawString(s, TextFont, color, new PointF(0, 0));

                Pen p = new Pen( color , 2);
                gfx.DrawRectangle(p, 0, 0, texture.Width, texture.Height);
                

            }
            // Format32bppArgb keeps bytes in B, G, R, A order in memory, which is why the upload
            // passes the Bgra pixel format.
            BitmapData data = texture.LockBits(new Rectangle(0, 0, texture.Width, texture.Height),
                                               ImageLockMode.ReadOnly,
                                               System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Replace mode makes each quad take its colour from the texture alone.
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)All.Replace);
            GL.GenTextures(1, out id);
            GL.BindTexture(TextureTarget.Texture2D, id);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0,
                OpenTK.Graphics.OpenGL.PixelFormat.Bgra, OpenTK.Graphics.OpenGL.PixelType.UnsignedByte, data.Scan0);

            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)All.Linear);
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)All.Linear);
    
            GL.Finish();

            texture.UnlockBits(data);

            return id;
        }

        public void RefreshTextures()
        {
            // The count is taken first because the id list is emptied before rebuilding.
            // CreateTexture re-adds the sizes in the same order, so index i still matches the
            // strings and colours.
            int len = m_textureIds.Count;
            for (int i = 0; i < m_textureIds.Count; ++i)
            {
                GL.DeleteTexture(m_textureIds[i]);
            }
            m_textureIds.Clear();
            m_textureSizes.Clear();

            for (int i = 0; i < len; ++i)
            {
                m_textureIds.Add(CreateTexture(m_strings[i], m_colours[i]));
            }
        }

        private void Dispose()
        {
            for (int i = 0; i < m_textureIds.Count; ++i)
            {
                GL.DeleteTexture(m_textureIds[i]);
            }
        }

        public void Clear()
        {
            m_planes.Clear();
            m_positions.Clear();
            m_colours.Clear();
            m_textureSizes.Clear();
            m_strings.Clear();
            // Textures are deleted while their ids are still listed; clearing the id list first
            // would lose the handles to them.
            Dispose();
            m_textureIds.Clear();
        }

        public Int32 AddText(String s, Point3dD pos, Brush color, plane plane)
        {
            m_planes.Add(plane);
            m_positions.Add(pos);
            m_colours.Add(color);
            m_strings.Add(s);
            m_textureIds.Add(CreateTexture(s, color));
            // Returns the label count after adding, so the first label returns 1; this is a
            // position, not the texture id.
            return m_textureIds.Count;
        }

        public void Set3dWidth(float w)
        {
            this.m_widthIn3D = w;
        }

        public void Set3dHeight(float h)
        {
            // Heights above 200 or below 0 are replaced with 200.
            if ((h > 200) || (h < 0))
            {
                h = 200;
            }

            this.m_heightIn3D = h;
        }

        public float GetFontSize()
        {
            return this.m_fontSize;
        }

        public void SetFontSize(float w)
        {
            // Sizes above 200 or not positive become 200. The new font applies only to textures
            // created afterwards, such as those made by RefreshTextures.
            if ((w > 200) || (w <= 0))
            {
                w = 200;
            }

            this.m_fontSize = w;
            TextFont = new Font(FontFamily.GenericSansSerif, w);
        }        

        public void SetBackgroundColor(Color c)
        {
            this.m_bgColor = c;
        }

        public void Draw()
        {
            GL.Disable(EnableCap.Lighting);

            GL.Color3(0f, 0f, 0f);
            for (int i = 0; i < m_textureIds.Count; ++i)
            {
                GL.BindTexture(TextureTarget.Texture2D, m_textureIds[i]);
                GL.Enable(EnableCap.Texture2D);

                Size size = m_textureSizes[i];
                Point3dD pos = m_positions[i];

                // Texture width over height in pixels: a 60 x 15 texture gives 4, which is used to
                // keep the quad's proportions.
                double aspectRatio = 1.0 * size.Width / size.Height;

                GL.Begin(BeginMode.Quads);
                // Each later label is shifted 0.01 further along its plane's normal, so label 2
                // moves by 0.02 and overlapping labels do not sit at the same depth.
                float zDiff = 0.01f * i;
                switch (m_planes[i])
                {
                    // XY quads are m_widthIn3D wide and width/aspect tall and hang down from pos,
                    // so width 1 with aspect 4 gives a 1 x 0.25 label. Texture coordinate (0, 0),
                    // the first bitmap row at the top of the text, sits at pos.
                    case plane.XY:
                        GL.TexCoord2(0, 0); GL.Vertex3(pos.x, pos.y, pos.z + zDiff);
                        GL.TexCoord2(1, 0); GL.Vertex3(pos.x + m_widthIn3D, pos.y, pos.z + zDiff);
                        GL.TexCoord2(1, 1); GL.Vertex3(pos.x + m_widthIn3D, pos.y - m_widthIn3D / aspectRatio, pos.z + zDiff);
                        GL.TexCoord2(0, 1); GL.Vertex3(pos.x, pos.y - m_widthIn3D / aspectRatio, pos.z + zDiff);
                        break;
                    // XZ quads use m_heightIn3D as their height and derive the width, so height 2
                    // with aspect 4 gives an 8 x 2 label extending down in z.
                    case plane.XZ:
                        GL.TexCoord2(0, 0); GL.Vertex3(pos.x, pos.y + zDiff, pos.z);
                        GL.TexCoord2(1, 0); GL.Vertex3(pos.x + m_heightIn3D * aspectRatio, pos.y + zDiff, pos.z);
                        GL.TexCoord2(1, 1); GL.Vertex3(pos.x + m_heightIn3D * aspectRatio, pos.y + zDiff, pos.z - m_heightIn3D);
                        GL.TexCoord2(0, 1); GL.Vertex3(pos.x, pos.y + zDiff, pos.z - m_heightIn3D);
                        break;
                    case plane.YZ:
                        GL.TexCoord2(0, 0); GL.Vertex3(pos.x + zDiff, pos.y, pos.z);
                        GL.TexCoord2(1, 0); GL.Vertex3(pos.x + zDiff, pos.y + m_widthIn3D, pos.z);
                        GL.TexCoord2(1, 1); GL.Vertex3(pos.x + zDiff, pos.y + m_widthIn3D, pos.z - m_widthIn3D / aspectRatio);
                        GL.TexCoord2(0, 1); GL.Vertex3(pos.x + zDiff, pos.y, pos.z - m_widthIn3D / aspectRatio);
                        break;
                }
                GL.End();
                GL.Disable(EnableCap.Texture2D);
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using OpenTK.Graphics.OpenGL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace View3D.Tests
{
    /// <summary>
    /// The viewer's 3D-Model tab, drawn by Mesa under Xvfb into the GLControl stand-in's context.
    /// </summary>
    public unsafe class View3DTests
    {
        const int W = 64, H = 48;
        const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly Color TEXTURE = Color.FromArgb(200, 40, 160);

        static object get(object o, string field) { return o.GetType().GetField(field, ANY).GetValue(o); }
        static void set(object o, string field, object value) { o.GetType().GetField(field, ANY).SetValue(o, value); }
        static object call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, ANY).Invoke(o, args); }

        static void pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs body on a UI thread with the viewer shown on its 3D-Model tab. The first time, the
        /// viewer's Main runs (closed when shown), making CalmeVan.exe the entry assembly whose
        /// folder's parent is the root (helper.getInstallFolderPath). The engine has no licence, so
        /// start-up's dongle dialog is answered with offline mode; other windows are closed.
        /// </summary>
        static void withViewer(Action<mainForm> body)
        {
            // the daily update check (mainForm.cs:340-343) counts as done now
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\LANVOVIO\3D").SetValue("timeStampOfLastUpdateCheck", ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                mainForm form = null;
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f is dongleDlg)
                            ((Button)get(f, "button2")).PerformClick();
                        else if (f != form && f.Visible)
                            f.Close();
                };
                answer.Start();
                try
                {
                    if (Assembly.GetEntryAssembly() == null)
                        AppDomain.CurrentDomain.ExecuteAssembly(typeof(mainForm).Assembly.Location);
                    form = new mainForm();
                    form.Show();
                    ((TabControl)get(form, "tabControl1")).SelectedTab = (TabPage)get(form, "tabPage_3d");
                    pump(300);
                    Assert.True((bool)get(form, "glIsLoaded"));
                    body(form);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                answer.Stop();
                if (form != null) form.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
        }

        /// <summary>
        /// A made height map (a dome of disparities inside dStart..dEnd) turned into the points a
        /// calculation gives, with the engine's disparity-to-mm conversion, and a one-coloured
        /// rectified image; shown as the viewer shows a new point cloud.
        /// </summary>
        static void showMadeModel(mainForm form)
        {
            config3DViewer cfg = (config3DViewer)get(form, "m_configuration");
            Package3D pkg = (Package3D)get(form, "m_pkg3d");
            cfg.api.config.imgWidth = W;
            cfg.api.config.imgHeight = H;
            float[] p3d = new float[W * H * 3];
            float zero = 0, mm = 0;
            Assert.Equal(0, cfg.api.dispToMm(&zero, 0, true));
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W; x++)
                {
                    double r2 = (Math.Pow(x - W / 2, 2) + Math.Pow(y - H / 2, 2)) / (W * W / 4);
                    float d = (float)(cfg.api.config.dStart + (cfg.api.config.dEnd - cfg.api.config.dStart) * (0.2 + 0.6 * Math.Max(0, 1 - r2)));
                    Assert.Equal(0, cfg.api.dispToMm(&mm, d, true));
                    p3d[3 * (y * W + x)] = x * cfg.api.config.resolutionX;
                    p3d[3 * (y * W + x) + 1] = y * cfg.api.config.resolutionY;
                    p3d[3 * (y * W + x) + 2] = zero - mm;
                }
            pkg.m_imgP3d.m_p3dInFloat = p3d;
            Bitmap rect = new Bitmap(W, H);
            using (Graphics g = Graphics.FromImage(rect)) g.Clear(TEXTURE);
            pkg.m_imgRect.m_rectImg = rect;
            call(form, "displayP3dInViewer");
        }

        /// <summary>Redraws the 3D view and counts the pixels in the texture's colour.</summary>
        static int modelPixels(mainForm form)
        {
            OpenTK.GLControl gl = (OpenTK.GLControl)get(form, "glControl1");
            gl.Refresh();
            byte[] px = new byte[gl.Width * gl.Height * 4];
            GL.ReadBuffer(ReadBufferMode.Back);
            GL.ReadPixels(0, 0, gl.Width, gl.Height, OpenTK.Graphics.OpenGL.PixelFormat.Rgba, PixelType.UnsignedByte, px);
            int n = 0;
            for (int i = 0; i < px.Length; i += 4)
                if (px[i] == TEXTURE.R && px[i + 1] == TEXTURE.G && px[i + 2] == TEXTURE.B) n++;
            return n;
        }

        static float[] modelview()
        {
            float[] m = new float[16];
            GL.GetFloat(GetPName.ModelviewMatrix, m);
            return m;
        }

        static void keyUp(mainForm form, Keys key)
        {
            call(get(form, "tabControl1"), "OnKeyUp", new KeyEventArgs(key));
        }

        [Fact]
        public void TheModelTabDrawsAMadeHeightMapWithItsTexture()
        {
            withViewer(form =>
            {
                Assert.Equal(0, modelPixels(form));
                showMadeModel(form);
                Assert.True(modelPixels(form) > 1000);
            });
        }

        [Fact]
        public void ResetRestoresTheViewAfterKeysRotatedIt()
        {
            withViewer(form =>
            {
                showMadeModel(form);
                int before = modelPixels(form);
                float[] start = modelview();

                keyUp(form, Keys.Insert);
                keyUp(form, Keys.PageUp);
                Assert.NotEqual(start, modelview());
                Assert.NotEqual(before, modelPixels(form));

                keyUp(form, Keys.R);
                Assert.Equal(start, modelview());
                Assert.Equal(before, modelPixels(form));
            });
        }

        /// <summary>
        /// The renderer the viewer falls back to when a graphics buffer fails (mainForm.VboRender.cs):
        /// the closed surface of the whole image, its last column and bottom rows included.
        /// </summary>
        [Fact]
        public void FallbackRendererDrawsTheClosedSurfaceOfTheWholeImage()
        {
            withViewer(form =>
            {
                showMadeModel(form);
                config3DViewer cfg = (config3DViewer)get(form, "m_configuration");
                cfg.m_localSettings.m_resolution3D = 1;
                set(form, "m_useNewRender", false);
                Assert.True(modelPixels(form) > 1000);
                // each quad counts its corner in the upper row of the previous column
                Assert.Equal((H - 2) * cfg.api.config.resolutionY, (double)get(get(form, "m_3dModelInfo"), "maxY"), 3);
            });
        }

        /// <summary>
        /// The rotate demo as --movingDemo starts it (mainForm.cs:288-293): nothing turns while
        /// the idle time runs, then the model turns in place about Z; a reset (glInit) subscribes nothing
        /// more to the mouse hook, whose one subscription is the constructor's.
        /// </summary>
        [Fact]
        public void RotateDemoTurnsTheModelOnlyAfterTheIdleTime()
        {
            withViewer(form =>
            {
                showMadeModel(form);
                Type rotator = typeof(mainForm).Assembly.GetType("CalmeVan.rotateOnInactivity");
                Func<double, int> doRotate = (Func<double, int>)Delegate.CreateDelegate(typeof(Func<double, int>), form, "doRotate");
                object demo = Activator.CreateInstance(rotator, 1500, doRotate);
                set(form, "m_rotator", demo);
                set(form, "m_movingDemo", 1500);
                try
                {
                    float[] start = modelview();
                    pump(1000);
                    Assert.Equal(start, modelview());
                    pump(2000);
                    float[] turned = modelview();
                    Assert.NotEqual(start, turned);
                    Assert.Equal(start[10], turned[10]); // about Z: the Z axis stays
                    // in place: the model centre stays where it was
                    double cx = (double)get(form, "m_currentCenter3DModelX"), cy = (double)get(form, "m_currentCenter3DModelY");
                    for (int r = 0; r < 2; r++)
                        Assert.Equal(start[r] * cx + start[4 + r] * cy + start[12 + r], turned[r] * cx + turned[4 + r] * cy + turned[12 + r], 4);

                    call(form, "reset3DView");
                    call(form, "reset3DView");
                    FieldInfo subscribers = typeof(mainForm).Assembly.GetType("CalmeVan.globalMouseHook").GetField("MouseAction", BindingFlags.Static | BindingFlags.NonPublic);
                    Assert.Null(subscribers.GetValue(null));
                }
                finally
                {
                    call(demo, "stop");
                }
            });
        }
    }
}

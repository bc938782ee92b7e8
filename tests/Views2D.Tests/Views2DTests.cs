/*
 * Tests the viewer's 2D tab views against height maps built in code. Each test loads a config
 * through the native API wrapper, fills a Package3D from a height function, and wires tabs as
 * listeners to shared zoom, colour-map and area-compare objects. Mouse input is simulated by
 * invoking the tab's private handlers by reflection at screen points from
 * pixelPositionToScreenPosition. Results are read from the shared objects' fields or the info
 * text, and expected millimetres come from the same grayToMm conversion. The last test starts the
 * whole viewer on an STA thread and checks its main form from a Windows Forms timer.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using cSharpWrapper;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Views2D.Tests
{
    /// <summary>
    /// The 2D views as the viewer wires them (mainForm.cs:365-419): tabs of a made height map,
    /// driven through their own mouse handlers.
    /// </summary>
    public unsafe class Views2DTests
    {
        /// <summary>
        /// Every made height map has this size. The regions used below stay inside it: the largest,
        /// an 11 x 11 area centred at (90, 20), reaches x = 95 and y = 25.
        /// </summary>
        const int W = 127, H = 86;

        /// <summary>
        /// Config with the 3D API on the engine stand-in, loaded from the viewer's root folder as at
        /// start-up; area comparison 5 x 5 squares, no outlier cut, no correction plane.
        /// </summary>
        static config3DViewer makeConfig()
        {
            // Root is the parent of the test output folder, so the engine library and the ini file
            // must sit in that layout.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            config3DViewer cfg = new config3DViewer();
            // StringToHGlobalAnsi makes unmanaged ANSI copies of the paths, which the wrapper
            // constructor takes as C strings.
            sbyte* dll = (sbyte*)Marshal.StringToHGlobalAnsi(Path.Combine(root, "dlls", "DALVINIAApi64.dll"));
            sbyte* ini = (sbyte*)Marshal.StringToHGlobalAnsi(Path.Combine(root, "viewer settings", "config.ini"));
            cfg.api = new cSharpWrapperApi(dll, ini);
            // A null config means the engine did not load the ini, so the test fails here rather
            // than later inside grayToMm.
            Assert.NotNull(cfg.api.config);
            cfg.m_localSettings.m_outlierInPercentMin = 0;
            cfg.m_localSettings.m_outlierInPercentMax = 100;
            cfg.m_localSettings.m_doUseCorPlane = false;
            // The area spans centre ± radius, so radius 2 gives 5 pixels a side; the area test
            // later sets 5 for 11 x 11.
            cfg.m_localSettings.m_roiRadius = 2;
            cfg.m_localSettings.m_roiForm = 0;
            return cfg;
        }

        /// <summary>
        /// Heights in gray / 256 rising to the right, as updateHeightmapInPkg3d stores them.
        /// </summary>
        static Package3D makePackage(Func<int, int, float> height)
        {
            Package3D pkg = new Package3D();
            pkg.m_imgHeightMap.m_heightmapInFloat = new float[W * H];
            pkg.m_imgHeightMap.m_heightmapImg = new Bitmap(W, H, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W; x++)
                {
                    // A zero height also gives a black pixel, which the tests use as the point
                    // without value.
                    float v = height(x, y);
                    // Row-major index: pixel (x, y) sits at y * W + x.
                    pkg.m_imgHeightMap.m_heightmapInFloat[y * W + x] = v;
                    // The gray is the height truncated to int, so 100.5 shows as 100 while the
                    // float keeps 100.5. The largest ramp value, 20 + 1.5 * 126 = 209, stays
                    // inside the 0..255 range Color.FromArgb accepts.
                    pkg.m_imgHeightMap.m_heightmapImg.SetPixel(x, y, Color.FromArgb((int)v, (int)v, (int)v));
                }
            return pkg;
        }

        /// <summary>
        /// The tab both registers as a listener on the zoom, colour map, compare pair and its own
        /// info text, and keeps a reference to each. Passing the same objects to several tabs
        /// therefore lets one tab's change reach the others.
        /// </summary>
        static TabObject makeTab(config3DViewer cfg, Package3D pkg, TabObject.imgType type, HandleZoomScroll zoom, PseudoColorMap pcm, RoiComparePair pair)
        {
            TabObject tab = new TabObject();
            tab.m_configuration = cfg;
            tab.m_pkg3d = pkg;
            tab.m_imgType = type;
            tab.showOriginImgInTab(pkg.m_imgHeightMap.m_heightmapImg);
            zoom.addListener(tab);
            tab.m_scrollzoom = zoom;
            pcm.addListener(tab);
            tab.m_pcMapObj = pcm;
            pair.addListener(tab);
            tab.m_roiComparePair = pair;
            tab.m_tabpageInfotext.addListener(tab);
            // Runs after the image is set, so the view is reset for this image before any screen
            // position is computed.
            tab.reset2DViewOfScrollZoom(zoom);
            return tab;
        }

        static Point screenOf(TabObject tab, int x, int y)
        {
            int sx = 0, sy = 0;
            // The assertion fails the test at once if a pixel cannot be mapped to a screen
            // position.
            Assert.True(tab.pixelPositionToScreenPosition(x, y, ref sx, ref sy));
            return new Point(sx, sy);
        }

        static void mouse(TabObject tab, string handler, MouseButtons button, Point p)
        {
            // Handlers are private instance methods taking (sender, MouseEventArgs); sender is
            // null, clicks 1, wheel delta 0. A misspelt name makes GetMethod return null and the
            // Invoke throw.
            typeof(TabObject).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tab, new object[] { null, new MouseEventArgs(button, 1, p.X, p.Y, 0) });
        }

        static float mm(config3DViewer cfg, float grayBy256)
        {
            float res = 0;
            // The value is scaled back to 16-bit gray, truncated by the cast: 100.5 gives 25728,
            // 50 gives 12800 and 120 gives 30720. grayToMm returns 0 on success.
            Assert.Equal(0, cfg.api.grayToMm(&res, (ushort)(grayBy256 * 256)));
            return res;
        }

        [Fact]
        public void LeftDragColoursTheRegionWithTheEndColoursOfItsScale()
        {
            // Writes the values of a freshly made PcmVisualPara to the registry, so the colour map
            // reads these and not values left by an earlier run.
            new PcmVisualPara().writeValuesToReg(); // range relative to the region
            config3DViewer cfg = makeConfig();
            // Inside the region x = 10..49 the ramp runs from 35 to 93.5. (30, 20) lies inside it
            // with no value.
            Package3D pkg = makePackage((x, y) => (x == 30 && y == 20) ? 0 : 20 + 1.5f * x);
            PseudoColorMap pcm = new PseudoColorMap();
            TabObject tab = makeTab(cfg, pkg, TabObject.imgType.IMG_TYPE_HEIGHTMAP, new HandleZoomScroll(), pcm, new RoiComparePair());

            Point a = screenOf(tab, 10, 10), b = screenOf(tab, 49, 29);
            // The drag rectangle is set in screen coordinates as if a left drag had run from a to
            // b. MouseUp then converts it to image pixels.
            tab.m_mousePcmRoi = new Rectangle(a.X, a.Y, b.X - a.X, b.Y - a.Y);
            mouse(tab, "pictureBoxBitmapResult_MouseUp", MouseButtons.Left, b);

            // The end pixel is included: width 49 - 10 + 1 = 40, height 29 - 10 + 1 = 20.
            Assert.Equal(new Rectangle(10, 10, 40, 20), pcm.m_pcmRoi);
            Assert.True(pcm.m_drawPcm && pcm.m_pcmRoiIsValid);
            // Row 0 of the scale bitmap holds the colour of the highest value and the bottom row
            // that of the lowest.
            Color red = pcm.m_scalarBmp.GetPixel(0, 0), blue = pcm.m_scalarBmp.GetPixel(0, pcm.m_scalarBmp.Height - 1);
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), red.ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), blue.ToArgb());
            Assert.Equal(blue.ToArgb(), pcm.m_pcmBmp.GetPixel(0, 5).ToArgb());      // lowest height, x = 10
            Assert.Equal(red.ToArgb(), pcm.m_pcmBmp.GetPixel(39, 5).ToArgb());      // highest height, x = 49
            // The colour-map bitmap is indexed relative to the region: (30, 20) becomes (30 - 10,
            // 20 - 10) = (20, 10).
            Assert.Equal(Color.Black.ToArgb(), pcm.m_pcmBmp.GetPixel(20, 10).ToArgb()); // no value at (30, 20)
        }

        [Fact]
        public void PixelInfoShowsNoDifferenceForAPixelAtTheRegionMean()
        {
            new PcmVisualPara().writeValuesToReg();
            config3DViewer cfg = makeConfig();
            // The region (10, 10)..(49, 29) is flat at 100.5, so its mean is 100.5. The no-value
            // pixel lies outside the region.
            Package3D pkg = makePackage((x, y) => (x == 70 && y == 51) ? 0 : 100.5f);
            PseudoColorMap pcm = new PseudoColorMap();
            TabObject tab = makeTab(cfg, pkg, TabObject.imgType.IMG_TYPE_HEIGHTMAP, new HandleZoomScroll(), pcm, new RoiComparePair());
            Point a = screenOf(tab, 10, 10), b = screenOf(tab, 49, 29);
            tab.m_mousePcmRoi = new Rectangle(a.X, a.Y, b.X - a.X, b.Y - a.Y);
            mouse(tab, "pictureBoxBitmapResult_MouseUp", MouseButtons.Left, b);

            // A move with no button only updates the info text for the pixel under the cursor.
            // (70, 50) lies outside the region but has the region's height.
            mouse(tab, "pictureBoxBitmapResult_MouseMove", MouseButtons.None, screenOf(tab, 70, 50));

            string info = tab.m_tabpageInfotext.m_genInfo;
            Assert.Contains("At Position  (X: 70, Y: 50)", info);
            // The decimal 0.000m prints with three decimals, so the difference must appear rounded
            // to three places.
            Assert.Contains("camera: " + decimal.Round((decimal)mm(cfg, 100.5f), 3) + " mm", info);
            // the region's mean is converted like the pixel's own gray value
            Assert.Contains("(mean) is: " + 0.000m + " mm", info);

            // a pixel without value has no difference to the region either
            mouse(tab, "pictureBoxBitmapResult_MouseMove", MouseButtons.None, screenOf(tab, 70, 51));
            Assert.Contains("(No Value)", tab.m_tabpageInfotext.m_genInfo);
            Assert.DoesNotContain("(mean) is", tab.m_tabpageInfotext.m_genInfo);
        }

        [Fact]
        public void AreaComparisonGivesTheHeightDifferenceOfTheTwoAreasInMm()
        {
            config3DViewer cfg = makeConfig();
            // 5 x 5 areas of heights 50 (one pixel without value) and 120 on a ramp
            Package3D pkg = makePackage((x, y) =>
                (x == 31 && y == 40) ? 0 :
                (Math.Abs(x - 30) <= 2 && Math.Abs(y - 40) <= 2) ? 50 :
                (Math.Abs(x - 90) <= 2 && Math.Abs(y - 20) <= 2) ? 120 : 20 + 1.5f * x);
            RoiComparePair pair = new RoiComparePair();
            TabObject tab = makeTab(cfg, pkg, TabObject.imgType.IMG_TYPE_HEIGHTMAP, new HandleZoomScroll(), new PseudoColorMap(), pair);

            // Ctrl+left click beside the image selects no area
            compare(tab, new Point(0, 0), null);
            // No area is selected from a point that maps to no pixel, so the second area cannot
            // become selected either.
            Assert.False(pair.m_roi1.m_isSelected);

            // Ctrl+left click on area 1, then a left click on area 2
            compare(tab, screenOf(tab, 30, 40), screenOf(tab, 90, 20));
            Assert.True(pair.m_roi2.m_isSelected);
            // Area 1 has 24 values of 50 and one zero. The assertion only holds if the zero is
            // left out of the mean, giving 50 and not 48.
            Assert.Equal(mm(cfg, 50) - mm(cfg, 120), diffZ(tab), 3);
            // The centres at x = 30 and x = 90 are 60 pixels apart. The distance in mm is that
            // count times resolutionX, printed with three decimals and a dot.
            Assert.Contains("Diff X = " + (cfg.api.config.resolutionX * 60).ToString("0.000", CultureInfo.InvariantCulture) + " mm", tab.m_tabpageInfotext.m_roiPairInfo);

            // a size set later (area comparison wizard: 11 x 11) is the size the means are taken over
            cfg.m_localSettings.m_roiRadius = 5;
            compare(tab, screenOf(tab, 30, 40), screenOf(tab, 90, 20));
            // Mean over the 11 x 11 window around (cx, cy), skipping zeros. Around (30, 40) it
            // mixes the 50-block, the zero at (31, 40) and ramp values.
            Func<int, int, float> mean = (cx, cy) => Enumerable.Range(cy - 5, 11).SelectMany(y => Enumerable.Range(cx - 5, 11).Select(x => pkg.m_imgHeightMap.m_heightmapInFloat[y * W + x])).Where(v => v != 0).Average();
            Assert.Equal(mm(cfg, mean(30, 40)) - mm(cfg, mean(90, 20)), diffZ(tab), 3);
        }

        /// <summary>Ctrl+left click at first, then a left click at second (none if null).</summary>
        static void compare(TabObject tab, Point first, Point? second)
        {
            // Mono keeps the state of the Ctrl key in its X11 keyboard's key table (VK_CONTROL)
            object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Mono keeps this private table. Setting the high bit, 0x80, of entry 0x11 marks Ctrl
            // as down, so the click handler sees the Ctrl modifier.
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            keys[0x11] = 0x80;
            mouse(tab, "pictureBoxBitmapResult_MouseClick", MouseButtons.Left, first);
            // Cleared before the second click so that it is a plain left click.
            keys[0x11] = 0;
            if (second != null)
                mouse(tab, "pictureBoxBitmapResult_MouseClick", MouseButtons.Left, second.Value);
        }

        static float diffZ(TabObject tab)
        {
            // The number may carry a minus sign. It is parsed with the invariant culture, so a dot
            // must be the separator.
            Match m = Regex.Match(tab.m_tabpageInfotext.m_roiPairInfo, @"Diff Z = (-?[0-9.]+) mm");
            // On failure the whole info text is shown as the message.
            Assert.True(m.Success, tab.m_tabpageInfotext.m_roiPairInfo);
            return float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void RightDragZoomSetsTheSameRegionInTheOtherViews()
        {
            config3DViewer cfg = makeConfig();
            // A ramp without zeros, so every pixel in the zoom rectangle has a value.
            Package3D pkg = makePackage((x, y) => 20 + 1.5f * x);
            HandleZoomScroll zoom = new HandleZoomScroll();
            PseudoColorMap pcm = new PseudoColorMap();
            RoiComparePair pair = new RoiComparePair();
            // All three tabs share one zoom, colour map and compare pair, so the zoom set on the
            // height tab reaches the other two as listeners.
            TabObject height = makeTab(cfg, pkg, TabObject.imgType.IMG_TYPE_HEIGHTMAP, zoom, pcm, pair);
            TabObject rectA = makeTab(cfg, pkg, TabObject.imgType.IMG_TYPE_RECTIMGA, zoom, pcm, pair);
            TabObject conf = makeTab(cfg, pkg, TabObject.imgType.IMG_TYPE_CONFMAP, zoom, pcm, pair);

            Point a = screenOf(height, 20, 10), b = screenOf(height, 60, 40);
            // Set in screen coordinates as if a right drag had run from a to b.
            height.m_mouseZoomRoi = new Rectangle(a.X, a.Y, b.X - a.X, b.Y - a.Y);
            mouse(height, "pictureBoxBitmapResult_MouseUp", MouseButtons.Right, b);

            // Unlike the colour-map region, the end pixel is not counted here: width 60 - 20 = 40,
            // height 40 - 10 = 30.
            Rectangle expected = new Rectangle(20, 10, 40, 30);
            Assert.Equal(expected, height.m_imgZoomRoi);
            foreach (TabObject other in new[] { rectA, conf })
            {
                Assert.True(other.m_ImgRoi_IsValid);
                Assert.Equal(expected, other.m_imgZoomRoi);
            }
        }
        [Fact]
        public void DisplayNoValuePointsInRedTurnsHeightZeroRed()
        {
            // no update check at start: its box would wait for an answer
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\LANVOVIO\3D");
            key.SetValue("checkAutoUpdate", "0");
            // Seconds since the Unix epoch in UTC, stored as a string.
            key.SetValue("timeStampOfLastUpdateCheck", ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
            Exception error = null;
            bool done = false;
            // Windows Forms needs an STA thread. ExecuteAssembly blocks until the viewer's Main
            // returns, so the test thread only waits on Join.
            Thread ui = new Thread(() =>
            {
                // The viewer is started by its own Main. The engine has no licence, so the start-up
                // dongle dialog is answered with offline mode.
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 };
                user.Tick += (s, e) =>
                {
                    // ToArray copies the open forms because closing one during the loop changes
                    // Application.OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f is dongleDlg)
                            ((Button)typeof(dongleDlg).GetField("button2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                        else if (f is mainForm && f.Visible && !done)
                        {
                            // Set before the check runs, so a failing check is not repeated on the
                            // next tick.
                            done = true;
                            try
                            {
                                showsNoValueRed((mainForm)f);
                            }
                            catch (Exception ex)
                            {
                                // The exception is kept and not thrown, because a throw in a Tick
                                // handler would not reach the test thread.
                                error = ex;
                            }
                            // Closing the main form ends the viewer's Main, which lets
                            // ExecuteAssembly return.
                            f.Close();
                        }
                    }
                };
                user.Start();
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(mainForm).Assembly.Location);
                user.Stop();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Join waits at most 60 seconds.
            Assert.True(ui.Join(60000), "the viewer did not close");
            Assert.True(done, "the viewer was not shown");
            // Rethrown on the test thread, with the original text, stack trace included, as the
            // message.
            if (error != null) throw new Exception(error.ToString());
        }

        /// <summary>
        /// A typed delegate lets the private method be called with a pointer and a ref argument,
        /// which MethodInfo.Invoke cannot pass as such.
        /// </summary>
        delegate int HeightmapUpdate(byte* disp, int width, int height, int channels, int pitch, ref Package3D pkg);

        static void showsNoValueRed(mainForm form)
        {
            Func<string, object> get = name => typeof(mainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Func<string, object[], object> call = (name, args) => typeof(mainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            // a 16-bit height map with one point without value, shown as a new result is
            ushort[] disp = new ushort[W * H];
            for (int i = 0; i < disp.Length; i++)
                disp[i] = (i == 7 * W + 5) ? (ushort)0 : (ushort)(100 * 256);
            Package3D pkg = (Package3D)get("m_pkg3d");
            HeightmapUpdate update = (HeightmapUpdate)Delegate.CreateDelegate(typeof(HeightmapUpdate), form, typeof(mainForm).GetMethod("updateHeightmapInPkg3d", BindingFlags.NonPublic | BindingFlags.Instance));
            fixed (ushort* p = disp)
                update((byte*)p, W, H, 1, W * 2, ref pkg);
            TabObject heightTab = (TabObject)get("tabObject_HeightMap");
            // Before the menu item is clicked, the point without value is black.
            Assert.Equal(Color.Black.ToArgb(), heightTab.m_imgObj.m_img_Origin.GetPixel(5, 7).ToArgb());

            call("displayErrorsInDisparityMapRedToolStripMenuItem_Click", new object[] { null, EventArgs.Empty });

            // After the click handler, the point without value is red and its neighbour keeps gray
            // 100.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), heightTab.m_imgObj.m_img_Origin.GetPixel(5, 7).ToArgb());
            Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), heightTab.m_imgObj.m_img_Origin.GetPixel(6, 7).ToArgb());
        }
    }
}

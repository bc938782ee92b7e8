/*
 * Tests that run the viewer's data jobs the way a user would. Each test first calls
 * ViewerDomain.Forward, so its body runs only inside the "viewer" domain. There it opens viewers,
 * queues file names in Ui.Files, clicks menu items by field name, and then checks written files,
 * private package fields and the message-box texts collected in Ui.Boxes. Ui.Files, Ui.Boxes and
 * Ui.Scripts are static and shared by every test, which is why test parallelization is turned off
 * for the assembly. A file name must be queued before the click that opens its dialog, because the
 * driver takes names from the queue in the order the dialogs appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CalmeVan;
using cSharpWrapper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataJobs.Tests
{
    /// <summary>
    /// The data jobs run in the viewer as a user runs them: its menus, its file dialogs (typed into
    /// by Ui), its message boxes. The viewer starts as without a licence: "Continue with Offline-Mode".
    /// </summary>
    public unsafe class DataJobsTests : IDisposable
    {
        // image width of the shipped config.ini (two cameras), 16 lines
        const int W = 1024, H = 16;
        /// <summary>
        /// xUnit makes a new instance for each test, and the forwarded run makes another one inside
        /// the viewer domain, so each instance gets its own GUID-named folder; Dispose deletes it
        /// recursively.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "DataJobs.Tests", Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds every viewer opened through viewer(), so that Dispose can close them on the UI
        /// thread.
        /// </summary>
        readonly List<mainForm> m_viewers = new List<mainForm>();

        public DataJobsTests()
        {
            Directory.CreateDirectory(m_dir);
            // Boxes is static and filled by the driver's timer thread, so it is cleared under its
            // lock; assertions on message texts then see only the boxes of this test.
            lock (Ui.Boxes) Ui.Boxes.Clear();
        }

        public void Dispose()
        {
            foreach (mainForm v in m_viewers) Ui.Close(v);
            // A script left in Scripts would act on the matching forms of the next test, so it is
            // cleared here.
            Ui.Scripts.Clear();
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Resolves a name, which may include a subfolder such as "cam/rooted.ini", inside this
        /// test's folder.
        /// </summary>
        string file(string name) { return Path.Combine(m_dir, name); }

        mainForm viewer()
        {
            mainForm v = Ui.OpenViewer();
            m_viewers.Add(v);
            return v;
        }

        /// <summary>
        /// These helpers read private fields by name through reflection, so renaming a field in
        /// mainForm breaks them at run time, not at compile time.
        /// </summary>
        static config3DViewer cfgOf(mainForm v) { return Ui.Field<config3DViewer>(v, "m_configuration"); }
        static Package3D pkgOf(mainForm v) { return Ui.Field<Package3D>(v, "m_pkg3d"); }
        static Bitmap tabImg(mainForm v, string tab) { return Ui.Field<TabObject>(v, tab).m_imgObj.m_img_Origin; }

        /// <summary>
        /// The pixels follow from the seed alone, so calling again with the same seed rebuilds the
        /// expected bitmap. For seed 1 the pixel at x=2, y=0 is R=(14+1)&amp;255=15, G=50, B=2.
        /// </summary>
        static Bitmap image(int seed)
        {
            Bitmap b = new Bitmap(W, H, PixelFormat.Format24bppRgb);
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W; x++)
                    b.SetPixel(x, y, Color.FromArgb((x * 7 + seed) & 255, (y * 31 + seed * 50) & 255, (x + y * seed) & 255));
            return b;
        }

        /// <summary>
        /// Values cycle from 0.00 to 1.00 in steps of 0.01 along the pixel index; index 150 gives
        /// 150 % 101 = 49, so 0.49.
        /// </summary>
        static float[] confidence() { return Enumerable.Range(0, W * H).Select(i => (i % 101) / 100f).ToArray(); }

        /// <summary>X, Y, Z in mm per pixel; every 10th point (0, 0, 0), without value.</summary>
        static float[] points()
        {
            // Three floats per pixel k = i/3. When k % 10 == 0 all three are 0. Otherwise
            // X=(k%W)*0.03, Y=(k/W)*0.03 and Z=100+(k%50)*0.25. For k=1025 this gives X=0.03,
            // Y=0.03, Z=100+25*0.25=106.25.
            return Enumerable.Range(0, W * H * 3).Select(i => (i / 3) % 10 == 0 ? 0f : i % 3 == 0 ? (i / 3 % W) * 0.03f : i % 3 == 1 ? (i / 3 / W) * 0.03f : 100 + (i / 3 % 50) * 0.25f).ToArray();
        }

        static void assertSame(Bitmap expected, Bitmap actual)
        {
            // Sizes are compared first, so the pixel loop never reads outside the actual bitmap.
            Assert.Equal(expected.Size, actual.Size);
            for (int y = 0; y < expected.Height; y++)
                for (int x = 0; x < expected.Width; x++)
                    Assert.Equal(expected.GetPixel(x, y).ToArgb(), actual.GetPixel(x, y).ToArgb());
        }

        /// <summary>
        /// A package written by the viewer's own package code from made data. The height map is off
        /// in its config: its 16-bit TIFF is written and read by WPF imaging, which Mono lacks.
        /// </summary>
        string madePackage(mainForm v)
        {
            // File > Load config > from file: the shipped config naming its calibration by a rooted path
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "viewer settings");
            // The calibration goes into a subfolder under a new name, and the config text has its
            // "=calibration.ini" value replaced by that rooted path, so the config finds it from
            // anywhere.
            Directory.CreateDirectory(file("cam"));
            File.Copy(Path.Combine(shipped, "calibration.ini"), file("cam/calib_1001.ini"));
            File.WriteAllText(file("cam/rooted.ini"), File.ReadAllText(Path.Combine(shipped, "config.ini")).Replace("=calibration.ini", "=" + file("cam/calib_1001.ini")));
            // The name is queued before the click; the driver types it into the file dialog that
            // the click opens.
            Ui.Files.Enqueue(file("cam/rooted.ini"));
            // Run blocks until the click handler returns. The modal dialog is answered meanwhile
            // by the timer-driven driver, which posts to the same UI thread.
            Ui.Run(() => Ui.Click(v, "fromFileToolStripMenuItem"));

            string path = file("made_p3d.dalvinia");
            Ui.Run(() =>
            {
                config3DViewer cfg = cfgOf(v);
                // The image height is set to H so that the configuration matches the 16-line made
                // data. The test requires setConfig to return 0.
                cfg.api.config.imgHeight = H;
                cfg.api.config.doCalcHeightImage = false;
                Assert.Equal(0, cfg.api.setConfig());
                Package3D p = new Package3D();
                p.m_imgRaw.m_sourceImgA = image(1);
                p.m_imgRaw.m_sourceImgB = image(2);
                p.m_imgRect.m_rectImg = image(3);
                p.m_imgConfMap.m_confMapInFloat = confidence();
                p.m_imgP3d.m_p3dInFloat = points();
                // With the package path ending in "_p3d.dalvinia", the other parts are written
                // beside it with the "made_" prefix. Tests below rely on this, for example on
                // made_confmap.dat and made_cfg.ini.
                p.packageContentAlreadyExists(cfg, path);
                Assert.Equal(0, p.saveComputed3DPackage(cfg, path, true));
            });
            return path;
        }

        /// <summary>File > Load precomputed image-data package</summary>
        static void load(mainForm v, string path)
        {
            // Queues the file name and then clicks the menu item, as with every file dialog in
            // these tests.
            Ui.Files.Enqueue(path);
            Ui.Run(() => Ui.Click(v, "loadPrecomputedFileToolStripMenuItem"));
        }

        /// <summary>File > Save calculated image-data package</summary>
        static void save(mainForm v, string path)
        {
            Ui.Files.Enqueue(path);
            Ui.Run(() => Ui.Click(v, "saveCalculatedImagesToDiskToolStripMenuItem"));
            // The success text comes from the message box the driver answered during the click.
            Assert.Contains("3d package saved successfully.", Ui.Boxes);
        }

        static void assertHoldsMadeData(mainForm v)
        {
            // Raw images and float data are read from the package, while the rectified image and
            // the confidence map are read from the tabs that show them.
            Package3D p = pkgOf(v);
            assertSame(image(1), p.m_imgRaw.m_sourceImgA);
            assertSame(image(2), p.m_imgRaw.m_sourceImgB);
            assertSame(image(3), tabImg(v, "tabObject_RectImgA"));
            Assert.Equal(confidence(), p.m_imgConfMap.m_confMapInFloat);
            Assert.Equal(points(), p.m_imgP3d.m_p3dInFloat);
            Assert.NotNull(tabImg(v, "tabObject_ConfMap"));
        }

        [Fact]
        public void PackageSavedAndLoadedAgainKeepsRawRectifiedConfidenceAndPoints()
        {
            // In the test host's domain Forward reruns this method in the viewer domain, rethrows
            // any failure text it gets back, and returns true, so the rest runs only in the viewer
            // domain.
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            load(v, madePackage(v));
            // Loading is expected to leave the calibration file beside the loaded package, under
            // the name the config gives it.
            Assert.True(File.Exists(file("calib_1001.ini")));

            Directory.CreateDirectory(file("copy"));
            save(v, file("copy/copy.dalvinia"));
            // all parts beside each other in the chosen folder, the calibration under its own name
            foreach (string part in new[] { "copy_cfg.ini", "calib_1001.ini", "copy_A.png", "copy_B.png", "copy_tex.png", "copy_p3d.dalvinia", "copy_confmap.dat" })
                Assert.True(File.Exists(file("copy/" + part)), part);

            // A fresh viewer, so the data it holds can come only from the saved copy and not from
            // state left in v.
            mainForm w = viewer();
            load(w, file("copy/copy_p3d.dalvinia"));
            assertHoldsMadeData(w);
        }

        [Fact]
        public void Ccs3dPackageHoldsTheSameEntriesAndLoadsBack()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            load(v, madePackage(v));
            save(v, file("copy.ccs3d"));
            // Both name lists are sorted, so the order of entries inside the zip does not matter.
            using (ZipArchive zip = ZipFile.OpenRead(file("copy.ccs3d")))
                Assert.Equal(new[] { "calib_1001.ini", "copy_B.png", "copy_A.png", "copy_cfg.ini", "copy_confmap.dat", "copy_p3d.dalvinia", "copy_tex.png" }.OrderBy(n => n),
                             zip.Entries.Select(e => e.FullName).OrderBy(n => n));

            mainForm w = viewer();
            load(w, file("copy.ccs3d"));
            assertHoldsMadeData(w);
            // A zipped package's config is expected to be taken from a fixed folder under the
            // system temp path, not from the package's own folder.
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Lanvovio", "3D", "TempConfig", "copy_cfg.ini"), cfgOf(w).m_curConfigFileStr);
        }

        [Fact]
        public void DalviniaFileNotNamedP3dIsRefusedWithAMessage()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            // The copy is named without the "_p3d" part, so the loader cannot derive the config
            // name from it and reports the missing config in a message box.
            File.Copy(madePackage(v), file("other.dalvinia"));
            load(v, file("other.dalvinia"));
            Assert.Contains("Config file of the 3d package is missing. ", Ui.Boxes);
        }

        [Fact]
        public void LegacyConfidenceTiffIsReadAsGrayImage()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            string path = madePackage(v);
            // Removing the .dat file makes the loader fall back to the .tiff of the same name.
            File.Delete(file("made_confmap.dat"));
            float[] conf = confidence();
            using (Bitmap tiff = new Bitmap(W, H, PixelFormat.Format24bppRgb))
            {
                for (int i = 0; i < conf.Length; i++)
                    tiff.SetPixel(i % W, i / W, Color.FromArgb((int)(conf[i] * 255), (int)(conf[i] * 255), (int)(conf[i] * 255)));
                tiff.Save(file("made_confmap.tiff"), ImageFormat.Tiff);
            }
            load(v, path);
            // The loader is expected to give back gray/255, so 0.49 returns as 124/255 ≈ 0.4863,
            // not 0.49.
            Assert.Equal(conf.Select(c => (int)(c * 255) / 255f), pkgOf(v).m_imgConfMap.m_confMapInFloat);
        }

        [Fact]
        public void PackageWithoutMaskLoadedAfterOneWithAMaskHasNoMask()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            string path = madePackage(v);
            // The parts are copied under "other_" before the mask file exists, so only the "made_"
            // package has a Mask image.
            foreach (string part in Directory.GetFiles(m_dir, "made_*"))
                File.Copy(part, part.Replace("made_", "other_"));
            image(4).Save(file("made_Mask.png"), ImageFormat.Png);
            load(v, path);
            Assert.NotNull(pkgOf(v).m_imgRaw.m_MaskImg_24bit);
            // A mask must not survive from the previous load when the next package has none.
            load(v, file("other_p3d.dalvinia"));
            Assert.Null(pkgOf(v).m_imgRaw.m_MaskImg_24bit);
        }

        /// <summary>A made height map in gray / 256 as the calculation leaves it; 0 (no value) at every 97th pixel.</summary>
        static void madeHeightMap(mainForm v)
        {
            Ui.Run(() =>
            {
                Package3D p = pkgOf(v);
                // Every 97th pixel is 0; the rest run from 20 to 119.5 in steps of 0.5. Index 3
                // gives 20+3*0.5=21.5.
                p.m_imgHeightMap.m_heightmapInFloat = Enumerable.Range(0, W * H).Select(i => i % 97 == 0 ? 0 : 20 + (i % 200) * 0.5f).ToArray();
                p.m_imgHeightMap.m_heightmapImg = new Bitmap(W, H, PixelFormat.Format24bppRgb);
            });
        }

        /// <summary>The zoom ROI as a right-drag in a 2D view leaves it.</summary>
        static void zoomRoi(mainForm v, Rectangle roi)
        {
            Ui.Run(() =>
            {
                HandleZoomScroll zoom = Ui.Field<HandleZoomScroll>(v, "m_hdl_zoomscroll");
                // The flag is set as well as the rectangle, so the exports use this region instead
                // of the whole image.
                zoom.m_imgRoi = roi;
                zoom.m_roi_isValid = true;
            });
        }

        string[] exportCsv(mainForm v, string menuItem)
        {
            // Each export writes to the same export.csv, which is read back after the click
            // returns.
            Ui.Files.Enqueue(file("export.csv"));
            Ui.Run(() => Ui.Click(v, menuItem));
            return File.ReadAllLines(file("export.csv"));
        }

        [Fact]
        public void HeightCsvHoldsTheHeightsInMm()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            load(v, madePackage(v));
            madeHeightMap(v);
            string[] lines = exportCsv(v, "exportDisparityROIAsCSVToolStripMenuItem1");

            // The first line holds the region as x;y;width;height. With no ROI set this is the
            // whole image, 0;0;1024;16, followed by one line per image row.
            Assert.Equal("0;0;" + W + ";" + H, lines[0]);
            Assert.Equal(H + 1, lines.Length);
            float[] heights = pkgOf(v).m_imgHeightMap.m_heightmapInFloat;
            for (int y = 0; y < H; y++)
            {
                string[] row = lines[y + 1].Split(';');
                Assert.Equal(W, row.Length);
                for (int x = 0; x < W; x++)
                {
                    float mm = 0;
                    // A height of 0 is expected to stay "0". Any other height is turned into its
                    // gray value (height*256, so 21.5 gives 5504) and converted by grayToMm, whose
                    // result must match the CSV text formatted by float.ToString.
                    if (heights[y * W + x] != 0)
                        Assert.Equal(0, cfgOf(v).api.grayToMm(&mm, (ushort)(heights[y * W + x] * 256)));
                    Assert.Equal(mm.ToString(), row[x]);
                }
            }
        }

        [Fact]
        public void HeightCsvTellsOnceWhenHeightsCannotBeConverted()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            load(v, madePackage(v));
            // File > Load config > from file: a calibration without focal length, so no gray value converts
            File.WriteAllText(file("nofocal.ini"), File.ReadAllText(file("calib_1001.ini")).Replace("focalLengthPx", "unusedKey"));
            File.WriteAllText(file("nofocal_cfg.ini"), File.ReadAllText(file("made_cfg.ini")).Replace("calibrationFile=calib_1001.ini", "calibrationFile=nofocal.ini"));
            Ui.Files.Enqueue(file("nofocal_cfg.ini"));
            Ui.Run(() => Ui.Click(v, "fromFileToolStripMenuItem"));
            madeHeightMap(v);
            zoomRoi(v, new Rectangle(10, 2, 5, 4));

            string[] lines = exportCsv(v, "exportDisparityROIAsCSVToolStripMenuItem1");
            // The failure is reported in one message box for the whole export, not once per pixel.
            Assert.Single(Ui.Boxes, b => b.StartsWith("Can't convert disparities to mm!"));
            // The header shows the 5 x 4 ROI, and its first row holds -1 for each of its five
            // pixels.
            Assert.Equal(new[] { "10;2;5;4", "-1;-1;-1;-1;-1" }, lines.Take(2));
        }

        [Fact]
        public void PointCsvHoldsTheValidPoints()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            load(v, madePackage(v));
            string[] lines = exportCsv(v, "export3DPointsAsCSVToolStripMenuItem");

            Assert.Equal("0;0;" + W + ";" + H, lines[0]);
            float[] p = points();
            // Only pixels whose index is not a multiple of 10 carry a point, so each of these
            // gives one line X;Y;Z in pixel order.
            string[] expected = Enumerable.Range(0, W * H).Where(i => i % 10 != 0)
                .Select(i => p[3 * i] + ";" + p[3 * i + 1] + ";" + p[3 * i + 2]).ToArray();
            Assert.Equal(expected, lines.Skip(1));
        }

        [Fact]
        public void SaveRoiWritesTheConfidenceOfTheRoiOnly()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            load(v, madePackage(v));
            Rectangle roi = new Rectangle(100, 3, 40, 10);
            zoomRoi(v, roi);
            // the menu item shows with --enableDevOptions
            Ui.Run(() => Ui.Field<ToolStripMenuItem>(v, "saveCalculatedROIToDiskToolStripMenuItem").Visible = true);
            Ui.Files.Enqueue(file("roi.dalvinia"));
            Ui.Run(() => Ui.Click(v, "saveCalculatedROIToDiskToolStripMenuItem"));

            float[] conf = confidence();
            // Crops the confidence map row-major. ROI index i comes from row roi.Y + i/40 and
            // column roi.X + i%40; i=41 reads 4*1024+101=4197, and 4197 % 101 = 56 gives 0.56.
            float[] expected = Enumerable.Range(0, roi.Width * roi.Height).Select(i => conf[(roi.Y + i / roi.Width) * W + roi.X + i % roi.Width]).ToArray();
            byte[] saved = File.ReadAllBytes(file("roi_confmap.dat"));
            // The .dat file is read as packed 4-byte floats in the machine's byte order; its
            // length divided by 4 gives the float count.
            float[] actual = new float[saved.Length / 4];
            Buffer.BlockCopy(saved, 0, actual, 0, saved.Length);
            Assert.Equal(expected, actual);
            // The ROI texture must equal the same rectangle cut from the rectified image that was
            // made with seed 3.
            assertSame(image(3).Clone(roi, PixelFormat.Format24bppRgb), new Bitmap(file("roi_tex.png")));
        }

        /// <summary>Values different from the shipped config.ini, set as Options > Apply would.</summary>
        static void changeConfig(mainForm v)
        {
            Ui.Run(() =>
            {
                DALVINIAConfig c = cfgOf(v).api.config;
                // All three values differ from the shipped config, so assertChangedConfig can tell
                // a reload apart from the defaults.
                c.windowType = 2;
                c.dStart = -20;
                c.dEnd = 24;
                Assert.Equal(0, cfgOf(v).api.setConfig());
            });
        }

        static void assertChangedConfig(mainForm v)
        {
            DALVINIAConfig c = cfgOf(v).api.config;
            // The three values go into one float array, so a single assertion reports all of them.
            Assert.Equal(new[] { 2f, -20f, 24f }, new[] { (float)c.windowType, (float)c.dStart, (float)c.dEnd });
        }

        /// <summary>File > Load config > from file, here the shipped config.ini</summary>
        static void loadShippedConfig(mainForm v)
        {
            Ui.Files.Enqueue(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "viewer settings", "config.ini")));
            Ui.Run(() => Ui.Click(v, "fromFileToolStripMenuItem"));
            // windowType 0 confirms that the shipped values replaced the changed ones before the
            // next load.
            Assert.Equal(0, Ui.Get(() => cfgOf(v).api.config.windowType));
        }

        [Fact]
        public void ConfigSavedAsNewFileLoadsBackWithItsValues()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            changeConfig(v);
            // An existing calibration.ini with other text sits where the config will be saved;
            // saving should find it, ask before overwriting it, and replace it with real
            // calibration content.
            File.WriteAllText(file("calibration.ini"), "an older calibration");
            // Options > Load/Save Settings > Save config > as ..., then Cancel
            Ui.Scripts["calculationOptions"] = o => { Ui.Click(o, "asToolStripMenuItem"); Ui.Click(o, "doCancelButton"); };
            Ui.Files.Enqueue(file("saved.ini"));
            Ui.Run(() => Ui.Click(v, "optionsToolStripMenuItem"));
            // the calibration beside it is found and overwritten after asking
            Assert.Single(Ui.Boxes, b => b.StartsWith("Do you want to overwrite the calibration file? " + file("calibration.ini")));
            Assert.Contains("calibrationVersion", File.ReadAllText(file("calibration.ini")));

            // Loading the shipped config first means the changed values seen afterwards can only
            // come from saved.ini.
            loadShippedConfig(v);
            Ui.Files.Enqueue(file("saved.ini"));
            Ui.Run(() => Ui.Click(v, "fromFileToolStripMenuItem"));
            assertChangedConfig(v);
            Assert.Equal(file("saved.ini"), cfgOf(v).m_curConfigFileStr);
        }

        [Fact]
        public void ConfigSavedToCameraPortLoadsBackFromIt()
        {
            if (ViewerDomain.Forward(GetType())) return;
            // Saving to the camera and loading from it each open the camera dialog, so this list
            // gets one result text per run, in that order.
            var results = new List<string>();
            // the camera dialog: search, the first connection found, Execute, Close
            Ui.Scripts["configOfCam"] = c =>
            {
                Ui.Click(c, "btn_cfgOfCam_autoDetect");
                // Picks the first connection that auto-detect listed.
                Ui.Field<ComboBox>(c, "comboBox_cfgOfCam").SelectedIndex = 0;
                Ui.Click(c, "btn_cfgOfCam_execute");
                results.Add(Ui.Field<Label>(c, "label_exec_res").Text);
                Ui.Click(c, "btn_cfgOfCam_close");
            };
            mainForm v = viewer();
            changeConfig(v);
            // Options > Load/Save Settings > Save config > to camera, then Cancel
            Ui.Scripts["calculationOptions"] = o => { Ui.Click(o, "toCameraToolStripMenuItem1"); Ui.Click(o, "doCancelButton"); };
            Ui.Run(() => Ui.Click(v, "optionsToolStripMenuItem"));

            loadShippedConfig(v);
            // File > Load config > from camera
            Ui.Run(() => Ui.Click(v, "fromCameraToolStripMenuItem"));
            Assert.Equal(new[] { "Savinging successful!", "Loading successful!" }, results);
            assertChangedConfig(v);
        }

        /// <summary>
        /// The listener as the viewer starts it with --listen port (mainForm.cs:296-299), on the
        /// viewer's thread; the command line of the test host can't carry the option.
        /// </summary>
        static int listen(mainForm v)
        {
            // Port 0 lets the system pick a free loopback port. The port number is read and the
            // listener stopped, so the viewer's own listener can bind to it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Ui.Run(() =>
            {
                // Binds the private updateImagesFromRemote of this viewer as the callback. The
                // listener is created inside Run, so it is built on the viewer's UI thread, and it
                // is stored in m_asl.
                var update = (Func<controlPacket, int>)Delegate.CreateDelegate(typeof(Func<controlPacket, int>), v,
                    typeof(mainForm).GetMethod("updateImagesFromRemote", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
                object asl = Activator.CreateInstance(typeof(mainForm).Assembly.GetType("CalmeVan.asyncSocketListener"), "127.0.0.1", port, update);
                typeof(mainForm).GetField("m_asl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(v, asl);
            });
            object listener = Ui.Field<object>(v, "m_asl");
            // The client must not connect before the listener accepts, so the test polls
            // isAccepting through the UI thread.
            Ui.WaitUntil(() => (bool)Ui.Call(listener, "isAccepting"));
            return port;
        }

        /// <summary>A 108-byte control packet: tag, one separator, value (little endian).</summary>
        static byte[] packet(bool withPid, IntPtr address, int size, int w, int h, byte type)
        {
            var b = new List<byte>();
            // Each field is its ASCII name, "=", and then its raw bytes.
            Action<string, byte[]> tag = (t, v) => { b.AddRange(Encoding.ASCII.GetBytes(t + "=")); b.AddRange(v); };
            tag("TYPE", new[] { type });
            tag("CHANNELS", new byte[] { 3 });
            tag("CO", new byte[] { 0 });
            tag("ADDRESS", BitConverter.GetBytes(address.ToInt64()));
            // Sends the current process id, so the address refers to this process's memory.
            if (withPid) tag("PID", BitConverter.GetBytes(System.Diagnostics.Process.GetCurrentProcess().Id));
            tag("SIZE", BitConverter.GetBytes(size));
            tag("WIDTH", BitConverter.GetBytes(w));
            tag("HEIGHT", BitConverter.GetBytes(h));
            tag("LINEPITCH", BitConverter.GetBytes(w * 3));
            tag("IMGNR", BitConverter.GetBytes(1));
            // Pads with zeros up to 108. With PID the fields take 98 bytes (TYPE= 6, CHANNELS= 10,
            // CO= 4, ADDRESS= 16, PID= 8, SIZE= 9, WIDTH= 10, HEIGHT= 11, LINEPITCH= 14, IMGNR=
            // 10), leaving 10 zeros; without PID they take 90, leaving 18.
            b.AddRange(new byte[108 - b.Count]);
            return b.ToArray();
        }

        [Fact]
        public void RemotePacketPutsTheSendersBufferIntoTheView()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            int port = listen(v);
            // this process is the sender: a BGR image of 40 x 10 in its memory
            byte[] rgb = Enumerable.Range(0, 40 * 10 * 3).Select(i => (byte)(i * 7)).ToArray();
            // Pinning keeps the array at a fixed address while the viewer reads it through the
            // address sent in the packet.
            GCHandle pin = GCHandle.Alloc(rgb, GCHandleType.Pinned);
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    // Type 2 is the packet whose buffer is expected to show in the rectified-image
                    // tab.
                    client.GetStream().Write(packet(true, pin.AddrOfPinnedObject(), rgb.Length, 40, 10, 2), 0, 108);
                    Ui.WaitUntil(() => tabImg(v, "tabObject_RectImgA") != null);
                }
                // The clone is made on the UI thread, so reading its pixels later does not race
                // with the viewer.
                Bitmap shown = Ui.Get(() => (Bitmap)tabImg(v, "tabObject_RectImgA").Clone());
                Assert.Equal(new Size(40, 10), shown.Size);
                for (int i = 0; i < 400; i++)
                    Assert.Equal(Color.FromArgb(rgb[i * 3 + 2], rgb[i * 3 + 1], rgb[i * 3]).ToArgb(), shown.GetPixel(i % 40, i / 40).ToArgb());
            }
            finally { pin.Free(); }
        }

        [Fact]
        public void RemotePacketWithoutPidIsRefused()
        {
            if (ViewerDomain.Forward(GetType())) return;
            mainForm v = viewer();
            int port = listen(v);
            float[] xyz = Enumerable.Range(0, 40 * 10 * 3).Select(i => 1f + i).ToArray();
            byte[] rgb = new byte[40 * 10 * 3];
            GCHandle pinXyz = GCHandle.Alloc(xyz, GCHandleType.Pinned), pinRgb = GCHandle.Alloc(rgb, GCHandleType.Pinned);
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    // points without PID, then a rectified image with PID: handled in this order
                    byte[] both = packet(false, pinXyz.AddrOfPinnedObject(), xyz.Length * 4, 40, 10, 1)
                        .Concat(packet(true, pinRgb.AddrOfPinnedObject(), rgb.Length, 40, 10, 2)).ToArray();
                    client.GetStream().Write(both, 0, both.Length);
                    Ui.WaitUntil(() => tabImg(v, "tabObject_RectImgA") != null);
                }
                Assert.Null(pkgOf(v).m_imgP3d.m_p3dInFloat);
                Assert.DoesNotContain(Ui.Boxes, b => b.Contains("PID"));
            }
            finally { pinXyz.Free(); pinRgb.Free(); }
        }
    }
}

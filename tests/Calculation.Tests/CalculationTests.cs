using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVan;
using cSharpWrapper;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calculation.Tests
{
    /// <summary>
    /// The calculation jobs behind the licence check. The engine stand-in always refuses the licence,
    /// so the viewer starts offline ("Continue with Offline-Mode"); a test of a job then sets by
    /// reflection the state a passed check leaves (the viewer's online fields and menus, the engine's
    /// initialized state) and runs the viewer's own code from there down to the engine stand-in.
    /// </summary>
    public class CalculationTests : IDisposable
    {
        // the shipped config.ini: two cameras, imgWidth 1024, height range dStart..dEnd = -32..32
        const int W = 1024, H = 16, Shift = 5;
        /// <summary>
        /// A unique folder per test instance, deleted with its images in Dispose.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "Calculation.Tests", Guid.NewGuid().ToString("N"));
        mainForm m_viewer;

        public CalculationTests()
        {
            Directory.CreateDirectory(m_dir);
            // no daily update check (its box) while the viewer starts
            Registry.CurrentUser.CreateSubKey(@"Software\LANVOVIO\3D").SetValue("timeStampOfLastUpdateCheck", ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
        }

        public void Dispose()
        {
            // The viewer is closed first, then the scripts and queued files are emptied, so the
            // next test starts with nothing left over.
            if (m_viewer != null) Ui.Run(() => { m_viewer.Close(); m_viewer.Dispose(); });
            Ui.Scripts.Clear();
            Ui.Files.Clear();
            Directory.Delete(m_dir, true);
        }

        static config3DViewer cfg(mainForm v) { return Ui.Field<config3DViewer>(v, "m_configuration"); }

        static object engine(mainForm v)
        {
            // The engine object is reached through a non-public property of the config's api, so
            // its private initialized flag can be set.
            return typeof(cSharpWrapperApi).GetProperty("engine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cfg(v).api);
        }

        mainForm start()
        {
            m_viewer = Ui.Get(() => { mainForm v = new mainForm(); v.Show(); return v; });
            // Emptied under its lock after start-up, so anything recorded while the viewer opened
            // offline is not part of later assertions.
            lock (Ui.Seen) Ui.Seen.Clear();
            return m_viewer;
        }

        /// <summary>The viewer as the constructor leaves it when initialize() returns 0 (mainForm.cs online branch).</summary>
        mainForm startBehindGate()
        {
            mainForm v = start();
            Ui.Run(() =>
            {
                // This sets the engine's flag as a successful initialize would; without it, the
                // jobs would still ask for the licence and get -100.
                engine(v).GetType().GetField("initialized", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(engine(v), true);
                Ui.Set(v, "m_offline", false);
                Ui.Set(v, "m_apiInitialized", true);
                Ui.Set(v, "m_mainWindowTitel", "Lanvovio 3D-Viewer");
                foreach (string menu in new[] { "openSourceFileToolStripMenuItem", "loadToolStripMenuItem", "do3DCalcToolStripMenuItem", "verCalibToolStripMenuItem", "runPerformanceTestMenuItem" })
                    Ui.Field<ToolStripMenuItem>(v, menu).Enabled = true;
                // These run after the menus are enabled, mirroring the constructor's online
                // branch.
                Ui.Call(v, "enableMenuFor2Cams");
                Ui.Call(v, "applyMatchingMethodConditions");
            });
            return v;
        }

        /// <summary>Random texture; B is A moved Shift pixels to the left, so A(x) = B(x - Shift): disparity Shift.</summary>
        string[] imagePair()
        {
            Random r = new Random(7);
            // The texture is Shift columns wider than an image, so both windows fit: image 0 takes
            // columns x and image 1 takes columns x + 5. The fixed seed 7 makes every run
            // identical.
            byte[] tex = new byte[(W + Shift) * H];
            r.NextBytes(tex);
            string[] names = { Path.Combine(m_dir, "a.bmp"), Path.Combine(m_dir, "b.bmp") };
            for (int i = 0; i < 2; i++)
                using (Bitmap b = new Bitmap(W, H, PixelFormat.Format24bppRgb))
                {
                    for (int y = 0; y < H; y++)
                        for (int x = 0; x < W; x++)
                        {
                            // i * Shift offsets image B. For example, B(0) = tex[5] = A(5).
                            int g = tex[y * (W + Shift) + x + i * Shift];
                            b.SetPixel(x, y, Color.FromArgb(g, g, g));
                        }
                    b.Save(names[i], ImageFormat.Bmp);
                }
            return names;
        }

        void click(mainForm v, string menu) { Ui.Run(() => Ui.Field<ToolStripMenuItem>(v, menu).PerformClick()); }

        /// <summary>Load and calculate > Two raw images, the pair typed into the file dialogs.</summary>
        mainForm loadAndCalculatePair()
        {
            mainForm v = startBehindGate();
            foreach (string f in imagePair()) Ui.Files.Enqueue(f);
            click(v, "loadAndCalcDualRawImgToolStripMenuItem");
            return v;
        }

        /// <summary>Share of the height map's pixels holding the gray of disparity d in the range dStart..dEnd (engine: g = 1 + (d - dStart) * 65534 / (dEnd - dStart)).</summary>
        static double share(mainForm v, int d, int dStart, int dEnd, int fromX = 0, int toX = W)
        {
            float[] h = Ui.Field<Package3D>(v, "m_pkg3d").m_imgHeightMap.m_heightmapInFloat;
            // The expected height-map value for disparity d. Worked example for d = 5 in -32..32:
            // g = 1 + 37 * 65534 / 64 ≈ 37887.8, which is a float of about 148.0 once divided by
            // 256.
            double g = 1 + (d - dStart) * 65534.0 / (dEnd - dStart);
            int n = 0;
            for (int y = 0; y < H; y++)
                for (int x = fromX; x < toX; x++)
                    if (Math.Abs(h[y * W + x] * 256 - g) < 2) n++;
            // The denominator is the number of pixels in the measured column band.
            return n / (double)((toX - fromX) * H);
        }

        [Fact]
        public void GateInForceAtStartDisablesTheCalculationJobsAndRefusesACalculation()
        {
            mainForm v = start();
            string[] pair = imagePair();
            Ui.Run(() =>
            {
                Assert.False(Ui.Field<ToolStripMenuItem>(v, "ImageMaskToolStripMenuItem").Enabled);
                // the raw loader asks the engine itself
                Assert.False((bool)Ui.Call(v, "loadRawImageFromDisk", pair[0], pair[1], 2));
                // Do 3D calculation asks for the licence again: refused, the dongle dialog comes
                Ui.Call(v, "do3DCalcToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            // Exactly one message, carrying the refused-licence code -100; the null height map
            // shows that no calculation ran.
            Assert.StartsWith("ERR:-100", Assert.Single(Ui.SeenNow()));
            Assert.Null(Ui.Field<Package3D>(v, "m_pkg3d").m_imgHeightMap.m_heightmapInFloat);
        }

        [Fact]
        public void RetryInTheDongleDialogAnsweredByAnotherErrorGoesOffline()
        {
            mainForm v = start();
            Ui.Scripts["dongleDlg"] = f => Ui.button(f, "Retry").PerformClick();
            Ui.Run(() =>
            {
                // as at start before the dialog; then the 3D API is gone, so reinitialize() answers -7
                Ui.Set(v, "m_offline", false);
                cSharpWrapperApi kept = cfg(v).api;
                // A fresh api without the 3D API makes the retry fail with a different code.
                cfg(v).api = new cSharpWrapperApi();
                Ui.Call(v, "showDongleErrInfo", -100);
                // The original api is put back so that later calls and Dispose use it.
                cfg(v).api = kept;
            });
            Assert.True(Ui.Field<bool>(v, "m_offline"));
            Assert.StartsWith("Lanvovio 3D-Viewer (Offline-Mode)", Ui.Get(() => v.Text));
        }

        [Fact]
        public void PairWithKnownShiftLoadedAndCalculatedFillsTheViewsWithThatDisparity()
        {
            mainForm v = loadAndCalculatePair();
            Assert.Empty(Ui.SeenNow());
            Package3D p = Ui.Field<Package3D>(v, "m_pkg3d");
            // Over 90% of pixels must match disparity 5; the rest are allowed for borders and
            // unmatched columns.
            Assert.True(share(v, Shift, -32, 32) > 0.9);
            Assert.NotNull(p.m_imgRect.m_rectImg);
            Assert.NotNull(p.m_imgConfMap.m_confMapInFloat);
            Assert.NotNull(p.m_imgP3d.m_p3dInFloat);
            Assert.NotNull(Ui.Field<TabObject>(v, "tabObject_HeightMap").m_imgObj.m_img_Origin);
        }

        [Fact]
        public void MaskBlanksItsRegionAndEnableMaskOffRecalculatesTheWholeImage()
        {
            mainForm v = loadAndCalculatePair();
            string mask = Path.Combine(m_dir, "mask.bmp");
            using (Bitmap m = new Bitmap(W, H, PixelFormat.Format24bppRgb))
            {
                using (Graphics gr = Graphics.FromImage(m)) gr.FillRectangle(Brushes.White, W / 2, 0, W / 2, H);
                m.Save(mask, ImageFormat.Bmp);
            }
            Ui.Files.Enqueue(mask);
            click(v, "loadImageMaskToolStripMenuItem");
            // The first half is measured up to 8 columns short of the mask border.
            Assert.Equal(0, share(v, -1000, -32, 32, 0, W / 2 - 8));    // only "none" (0) in the black half
            Assert.True(share(v, Shift, -32, 32, W / 2, W) > 0.9);
            click(v, "enableMaskToolStripMenuItem");
            // With the mask off, the left half again shows disparity 5, measured from column 8.
            Assert.True(share(v, Shift, -32, 32, 8, W / 2) > 0.9);
        }

        [Fact]
        public void OptionsApplyRecalculatesWithinTheNewHeightRangeAndCancelRestoresTheConfig()
        {
            mainForm v = loadAndCalculatePair();
            Ui.Scripts["calculationOptions"] = f =>
            {
                Ui.Field<NumericUpDown>(f, "dispStartUD").Value = 0;
                Ui.Field<NumericUpDown>(f, "dispEndUD").Value = 16;
                Ui.Field<Button>(f, "doApplyNCalculateButton").PerformClick();
            };
            click(v, "optionsToolStripMenuItem");
            // In the range 0..16, disparity 5 is gray 1 + 5 * 65534 / 16 ≈ 20480.4, about 80.0 as
            // a float.
            Assert.True(share(v, Shift, 0, 16) > 0.9);

            // P1 goes straight into the config while the dialog is open; Cancel puts the old config back
            byte p1 = cfg(v).api.config.smoothnessPenalty1;
            Ui.Scripts["calculationOptions"] = f =>
            {
                Ui.Field<ComboBox>(f, "comboBox_sgmP1").SelectedIndex = p1 - 1;
                Ui.Field<NumericUpDown>(f, "dispStartUD").Value = 4;
                Ui.Field<Button>(f, "doCancelButton").PerformClick();
            };
            click(v, "optionsToolStripMenuItem");
            // dStart is 0, not 4, and P1 keeps its value: Cancel restored the config that Apply
            // had left.
            Assert.Equal(new[] { 0, 16, p1 }, new[] { cfg(v).api.config.dStart, cfg(v).api.config.dEnd, cfg(v).api.config.smoothnessPenalty1 });
            Assert.Empty(Ui.SeenNow());
        }

        [Fact]
        public void HeightRangeWizardFromOptionsRecalculatesWithinTheChosenRange()
        {
            mainForm v = loadAndCalculatePair();
            Ui.Scripts["calculationOptions"] = f =>
            {
                Ui.Field<NumericUpDown>(f, "dispStartUD").Value = 4;
                Ui.Field<NumericUpDown>(f, "dispEndUD").Value = 16;
                Ui.Field<Button>(f, "executeDisparityWizard").PerformClick();
            };
            int startLower = 0, startUpper = 0;
            Ui.Scripts["disparityWizard"] = f =>
            {
                startLower = Ui.Field<HScrollBar>(f, "lowerDisparityScrollbar").Value;
                startUpper = Ui.Field<HScrollBar>(f, "upperDisparityScrollbar").Value;
                // The scrollbar positions become the new dStart and dEnd, as asserted below.
                Ui.Field<HScrollBar>(f, "lowerDisparityScrollbar").Value = 2;
                Ui.Field<HScrollBar>(f, "upperDisparityScrollbar").Value = 10;
                Ui.Field<Button>(f, "ApplyChangesAndClose").PerformClick();
            };
            click(v, "optionsToolStripMenuItem");
            Assert.Empty(Ui.SeenNow());
            // the wizard opens on the range the calculation used
            Assert.Equal(new[] { 4, 16 }, new[] { startLower, startUpper });
            Assert.Equal(new[] { 2, 10 }, new[] { cfg(v).api.config.dStart, cfg(v).api.config.dEnd });
            // In 2..10, disparity 5 is gray 1 + 3 * 65534 / 8 ≈ 24576.3, about 96.0 as a float.
            Assert.True(share(v, Shift, 2, 10) > 0.9);
        }

        [Fact]
        public void VerifyCalibrationReportsValidForImagesMatchingTheCalibration()
        {
            mainForm v = loadAndCalculatePair();
            Ui.Scripts["calibVerificationForm"] = f => Ui.Field<Button>(f, "btn_startVer").PerformClick();
            click(v, "verCalibToolStripMenuItem");
            // Passes if any recorded message contains the validity text.
            Assert.Contains(Ui.SeenNow(), s => s.Contains("The current calibration is valid!"));
        }

        [Fact]
        public void CommandLineOverridesAreClampedAndShortModePathsAreTaken()
        {
            mainForm v = start();
            Ui.Run(() => Ui.Call(v, "parseInputArgs", (object)new[] { "CalmeVan.exe", "--windowType", "12", "--minGrayVal", "300", "--maxGrayVal", "-4",
                "--minStdDevA", "256", "--minKkf", "1.5", "--maxConsistent", "101", "--mode", "loadAndCalc", "a", "b" }));
            DALVINIAConfig c = cfg(v).api.config;
            // Each out-of-range value is pulled to its bound: windowType 12→10, minGrayVal
            // 300→255, maxGrayVal -4→0, minStdDevA 256→255, minKkf 1.5→1.0, maxConsistent 101→100.
            Assert.Equal(new object[] { 10, 255.0, 0.0, 255.0, 1.0, 100.0 }, new object[] { c.windowType, c.mingw, c.MaxGradientWeight, c.minStdDevA, c.minKkf, c.maxConsistent });
            // After "--mode loadAndCalc" the next two arguments become the two load paths, and the
            // load-and-calc flag is set.
            Assert.Equal(new object[] { "a", "b", true }, new object[] { Ui.Field<string>(v, "m_loadPath"), Ui.Field<string>(v, "m_loadPath2"), Ui.Field<bool>(v, "m_doLoadAndCalc") });
        }
    }
}

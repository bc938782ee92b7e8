using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using cSharpWrapper;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace cSharpWrapper.Tests
{
    /// <summary>
    /// The 3D API wrapper (003) on its engine, with the config and calibration shipped beside the
    /// viewer. Paths are given Windows-style (backslashes), as the viewer gives them.
    /// </summary>
    public unsafe class WrapperTests
    {
        static readonly string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        const int W = 64, H = 24;

        /// <summary>Copy of the shipped config pair in a fresh folder.</summary>
        static string settingsCopy()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cswTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "config.ini", "calibration.ini" })
                File.Copy(Path.Combine(root, "viewer settings", f), Path.Combine(dir, f));
            return dir;
        }

        static cSharpWrapperApi open(string configFile)
        {
            sbyte* dll = (sbyte*)Marshal.StringToHGlobalAnsi(root + @"\dlls\DALVINIAApi64.dll");
            sbyte* cfg = (sbyte*)Marshal.StringToHGlobalAnsi(configFile);
            return new cSharpWrapperApi(dll, cfg);
        }

        /// <summary>Wrapper on a copy of the shipped config, sized for the small test images.</summary>
        static cSharpWrapperApi openSmall(string dir = null)
        {
            cSharpWrapperApi api = open((dir ?? settingsCopy()) + @"\config.ini");
            api.config.imgWidth = W;
            api.config.dStart = -8;
            api.config.dEnd = 8;
            Assert.Equal(0, api.setConfig());
            return api;
        }

        /// <summary>A: noise; B: A, but in x 24..39, y 8..15 shifted by 5 (B(x) = A(x + 5)).</summary>
        static void stereoPair(out byte[] a, out byte[] b)
        {
            Random rnd = new Random(7);
            a = new byte[W * H * 3];
            for (int i = 0; i < W * H; i++)
                a[3 * i] = a[3 * i + 1] = a[3 * i + 2] = (byte)rnd.Next(256);
            b = (byte[])a.Clone();
            for (int y = 8; y < 16; y++)
                for (int x = 24; x < 40; x++)
                    for (int c = 0; c < 3; c++)
                        b[(y * W + x) * 3 + c] = a[(y * W + x + 5) * 3 + c];
        }

        /// <summary>The viewer's calculation sequence (mainForm.3.cs): info, start, pointers, loaded, wait.</summary>
        static void calculate(cSharpWrapperApi api, byte[] a, byte[] b)
        {
            fixed (byte* pa = a, pb = b)
            {
                Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
                Assert.Equal(0, api.setSrcImgInfo(1, W, H, 3, 24, W * 3, (ulong)b.Length));
                Assert.Equal(0, api.setSrcImgChannelOrder(0, channelOrder.CO_BGR));
                int ret = api.start();
                Assert.True(ret == 0 || ret == -91);
                Assert.Equal(0, api.setSrcImgPtr(0, pa) | api.setSrcImgPtr(1, pb));
                Assert.Equal(0, api.setSrcImgLoaded(0) | api.setSrcImgLoaded(1));
                Assert.True(api.blockUntilImageIsLoaded(2));
            }
            Assert.Equal(0, api.getNextImgBlocking(60000));
        }

        static ushort gray(int d, int dStart, int dEnd)
        {
            return (ushort)Math.Round(1 + (d - dStart) * 65534.0 / (dEnd - dStart));
        }

        [Fact]
        public void ConfigSavedAndLoadedAgainKeepsItsValues()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            Assert.NotNull(api.config);
            Assert.Equal(1024, api.config.imgWidth);
            Assert.True(api.config.calibrationVersion >= 2.0f);
            Assert.Equal(api.config.numWindowTypes, api.config.cudaDllNameDesc.Length);
            Assert.True(api.config.heightRangeLimitInPx.Length >= 2 && api.config.calibHeightRangeLimitInPx.Length >= 2);

            api.config.dStart = -20;
            api.config.windowType = 3;
            api.config.resolutionX = 0.015f;
            api.config.roiEnable = true;
            api.config.roiWidth = 100;
            api.config.roiHeight = 50;
            api.config.smoothnessPenalty2 = 90;
            Assert.Equal(0, api.setConfig());
            string dir = settingsCopy();
            Assert.Equal(0, api.saveCalibration(dir + @"\calibration.ini") | api.saveConfig(dir + @"\saved.ini", true));

            cSharpWrapperApi again = open(dir + @"\saved.ini");
            Assert.Equal(-20, again.config.dStart);
            Assert.Equal(3, again.config.windowType);
            Assert.Equal(0.015f, again.config.resolutionX);
            Assert.True(again.config.roiEnable);
            Assert.Equal(100, again.config.roiWidth);
            Assert.Equal((byte)90, again.config.smoothnessPenalty2);
            Assert.Equal(api.config.cudaDllNameDesc, again.config.cudaDllNameDesc);
        }

        [Fact]
        public void InvalidConfigIsRefusedAndTheOldValuesStay()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            api.config.dStart = 40;
            api.config.dEnd = 10;
            Assert.True(api.setConfig() < 0);
            api.config.dStart = 0;
            api.config.roiEnable = true;
            api.config.roiX = 1000;
            api.config.roiWidth = 100;
            api.config.roiHeight = 10;
            Assert.True(api.setConfig() < 0);
            Assert.True(api.getConfig());
            Assert.Equal(-32, api.config.dStart);
            Assert.False(api.config.roiEnable);
        }

        [Fact]
        public void MissingConfigFileFails()
        {
            string dir = settingsCopy();
            cSharpWrapperApi api = open(dir + @"\config.ini");
            Assert.True(api.loadConfig(dir + @"\missing.ini") < 0);
            Assert.Null(open(dir + @"\missing.ini").config);
        }

        [Fact]
        public void ShiftedImagesGiveTheirDisparityAsHeight()
        {
            cSharpWrapperApi api = openSmall();
            byte[] a, b;
            stereoPair(out a, out b);
            int w, h, ch;
            ulong bytes;
            Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_DEPTH, &w, &h, &ch, &bytes));
            calculate(api, a, b);
            Assert.Equal(W, w);
            Assert.Equal(H, h);
            Assert.Equal((ulong)(W * H * 2), bytes);

            ushort[] height = new ushort[W * H];
            fixed (ushort* p = height)
            {
                ushort* q = p;
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_DEPTH, &q));
                Assert.True(q == p);
            }
            for (int x = 32; x < 38; x++)
                Assert.Equal(gray(5, -8, 8), height[12 * W + x]);
            Assert.Equal(gray(0, -8, 8), height[12 * W + 10]);

            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_XYZ, &w, &h, &ch, &bytes));
            Assert.Equal((ulong)(W * H * 3), bytes);
            byte[] rect = new byte[bytes];
            fixed (byte* p = rect)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_XYZ, &p));
            Assert.Equal(a, rect);

            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_CONF_MAP, &w, &h, &ch, &bytes));
            float[] conf = new float[bytes / 4];
            fixed (float* p = conf)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_CONF_MAP, &p));
            Assert.All(conf, c => Assert.InRange(c, 0f, 1f));
            Assert.True(conf[12 * W + 35] > 0.5f);

            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_3D_POINTS_XYZ, &w, &h, &ch, &bytes));
            float[] xyz = new float[W * H * ch * 3];
            Assert.Equal((ulong)(xyz.Length * 4), bytes);
            fixed (float* p = xyz)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_3D_POINTS_XYZ, &p));
            float z;
            Assert.Equal(0, api.dispToMm(&z, 5, false));
            int i = 12 * W + 35;
            Assert.Equal(35 * api.config.resolutionX, xyz[3 * i], 4);
            Assert.Equal(12 * api.config.resolutionY, xyz[3 * i + 1], 4);
            Assert.Equal(z, xyz[3 * i + 2], 4);
            Assert.Equal(0, api.stopBlocking());
            Assert.False(api.isStarted());
        }

        [Fact]
        public void RoiAndMaskLimitTheOutputs()
        {
            cSharpWrapperApi api = openSmall();
            api.config.roiEnable = true;
            api.config.roiX = 30;
            api.config.roiY = 10;
            api.config.roiWidth = 8;
            api.config.roiHeight = 4;
            Assert.Equal(0, api.setConfig());
            byte[] a, b;
            stereoPair(out a, out b);
            byte[] mask = new byte[W * H];
            for (int y = 0; y < H; y++)
                for (int x = 0; x < W / 2 + 4; x++)
                    mask[y * W + x] = 255;
            fixed (byte* m = mask, pa = a)
            {
                Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
                Assert.Equal(0, api.setImageMask(m));
            }
            calculate(api, a, b);
            int w, h, ch;
            ulong bytes;
            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_DEPTH, &w, &h, &ch, &bytes));
            Assert.Equal(8 * 4 * 2, (int)bytes);
            ushort[] height = new ushort[8 * 4];
            fixed (ushort* p = height)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_DEPTH, &p));
            // ROI columns 30..37: 30..35 inside the mask (d = 5), 36..37 masked out (0)
            Assert.Equal(gray(5, -8, 8), height[1 * 8 + 4]);
            Assert.Equal(0, height[1 * 8 + 7]);
            api.stopBlocking();
        }

        [Fact]
        public void ConversionsAgree()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            float mm5, mm6, rel, d;
            int di;
            Assert.Equal(0, api.dispToMm(&mm5, 5, true) | api.dispToMm(&mm6, 6, true));
            Assert.True(mm6 < mm5);
            Assert.Equal(0, api.mmToDisp(&d, mm5, true));
            Assert.Equal(5f, d, 3);
            Assert.Equal(0, api.dispToMm(&rel, -12, false));
            Assert.Equal(0, api.mmToDisp(&di, rel, false));
            Assert.Equal(-12, di);

            int dStart = api.config.dStart, dEnd = api.config.dEnd;
            float byGray;
            Assert.Equal(0, api.grayToMm(&byGray, gray(10, dStart, dEnd)));
            float byDisp;
            api.dispToMm(&byDisp, 10, true);
            Assert.Equal(byDisp, byGray, 3);
            Assert.True(api.grayToMm(&byGray, 0) < 0);
        }

        [Fact]
        public void LicenceIsRefusedWithADongleCode()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            Assert.InRange(api.initialize(), -103, -100);
            Assert.InRange(api.reinitialize(), -103, -100);
            Assert.False(api.isInitialized());
            Assert.NotEqual(0, api.getLicenseInformation(new DALVINIALicenseInfo()));
            string text = "";
            int len = 0;
            api.errorToString(ref text, 2000, ref len, api.initialize(), "EN");
            Assert.True(len > 0 && text.Length == len);
        }

        [Fact]
        public void ConfigSavedToCameraIsLoadedFromIt()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            api.config.dEnd = 17;
            Assert.Equal(0, api.setConfig());
            Assert.Equal(0, api.saveConfigToCamera("RS232", 9));
            Assert.Equal(0, api.loadConfig(settingsCopy() + @"\config.ini"));
            Assert.Equal(0, api.loadConfigFromCamera("RS232", 9));
            Assert.True(api.getConfig());
            Assert.Equal(17, api.config.dEnd);
            Assert.True(api.loadConfigFromCamera("CL", 9) < 0);
        }

        [Fact]
        public void CalibrationVerifiedAndAdjusted()
        {
            string dir = settingsCopy();
            cSharpWrapperApi api = openSmall(dir);
            byte[] a, b;
            stereoPair(out a, out b);
            Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
            byte[] shifted = new byte[a.Length];
            Array.Copy(a, 0, shifted, 2 * W * 3, a.Length - 2 * W * 3);
            fixed (byte* pa = a, pb = b, ps = shifted, flat = new byte[a.Length])
            {
                Assert.Equal(0, api.verifyCalibration(pa, pb));
                Assert.Equal(-61, api.verifyCalibration(flat, flat));
                Assert.Equal(-10002, api.verifyCalibration(pa, ps));
                Assert.Equal(0, api.adjustCalibration(pa, ps));
                Assert.Equal(0, api.verifyCalibration(pa, ps));
                // the adjusted calibration was written to its file
                cSharpWrapperApi reloaded = openSmall(dir);
                Assert.Equal(0, reloaded.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
                Assert.Equal(0, reloaded.verifyCalibration(pa, ps));
            }
        }

        [Fact]
        public void PerformanceTestReportsProgressAndLinesPerSecond()
        {
            cSharpWrapperApi api = openSmall();
            byte[] a, b;
            stereoPair(out a, out b);
            Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
            List<int> steps = new List<int>();
            ProgressState last = null;
            ProgressData progress = new ProgressData(3 + 4, (p, s) => { steps.Add(p); last = s; });
            DALVINIAPerformance perf = new DALVINIAPerformance(api.config);
            fixed (byte* pa = a, pb = b)
                Assert.Equal(0, perf.runWithProgress(pa, pb, 3, progress));
            Assert.Equal(new List<int> { 1, 2, 3, 4, 5, 6, 7 }, steps);
            Assert.Equal(PerformanceTestState.eStopped, last.runningState);
            Assert.True(last.linesPerSecond > 0 && last.testDurationSeconds > 0);
        }
    }
}

/*
 * Tests the wrapper around the native stereo engine. Config tests copy the shipped config pair to
 * a fresh temp folder, load, change, save and reload it, and compare values. The calculation test
 * builds a noise stereo pair with a known shift and runs it through the viewer's calculation
 * sequence. It then reads the depth, rectified-image, confidence and 3D-point outputs and checks
 * them against that shift and the config's resolutions.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using cSharpWrapper;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace cSharpWrapper.Tests
{
    /// <summary>
    /// The 3D API wrapper on its engine, with the config and calibration shipped beside the
    /// viewer. Paths are given Windows-style (backslashes), as the viewer gives them.
    /// </summary>
    public unsafe class WrapperTests
    {
        static readonly string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        const int W = 64, H = 24;

        /// <summary>Copy of the shipped config pair in a fresh folder.</summary>
        static string settingsCopy()
        {
            // Each call makes a new folder named by a GUID, so saves in one test never touch the
            // shipped files or another test's copy.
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
        static cSharpWrapperApi openSmall()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            api.config.imgWidth = W;
            api.config.dStart = -8;
            api.config.dEnd = 8;
            // Changes to api.config take effect through setConfig, which returns 0 on success.
            Assert.Equal(0, api.setConfig());
            return api;
        }

        /// <summary>A: noise; B: A, but in x 24..39, y 8..15 shifted by 5 (B(x) = A(x + 5)).</summary>
        static void stereoPair(out byte[] a, out byte[] b)
        {
            // The fixed seed gives the same pair on every run.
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

        /// <summary>The viewer's calculation sequence (mainForm.Calculation.cs): info, start, pointers, loaded, wait.</summary>
        static void calculate(cSharpWrapperApi api, byte[] a, byte[] b)
        {
            fixed (byte* pa = a, pb = b)
            {
                // Both images are described before start. The channel order is set only for image
                // 0.
                Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
                Assert.Equal(0, api.setSrcImgInfo(1, W, H, 3, 24, W * 3, (ulong)b.Length));
                Assert.Equal(0, api.setSrcImgChannelOrder(0, channelOrder.CO_BGR));
                int ret = api.start();
                // Start is accepted when it returns either 0 or -91.
                Assert.True(ret == 0 || ret == -91);
                // The return codes are ORed, so the result is 0 only when both calls return 0.
                Assert.Equal(0, api.setSrcImgPtr(0, pa) | api.setSrcImgPtr(1, pb));
                Assert.Equal(0, api.setSrcImgLoaded(0) | api.setSrcImgLoaded(1));
                // The wait stays inside fixed, because the engine reads through the pinned
                // pointers, which are only valid there.
                Assert.True(api.blockUntilImageIsLoaded(2));
            }
            Assert.Equal(0, api.getNextImgBlocking(60000));
        }

        static ushort gray(int d, int dStart, int dEnd)
        {
            // Maps disparity dStart..dEnd linearly onto 1..65535, keeping 0 free. For example, d =
            // 5 with -8..8 gives 1 + 13 * 65534 / 16 = 53247.375, rounded to 53247, and d = 0
            // gives 32768.
            return (ushort)Math.Round(1 + (d - dStart) * 65534.0 / (dEnd - dStart));
        }

        [Fact]
        public void ConfigSavedAndLoadedAgainKeepsItsValues()
        {
            cSharpWrapperApi api = open(settingsCopy() + @"\config.ini");
            Assert.NotNull(api.config);
            // The shipped config has a width of 1024.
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
            // The cast makes both sides byte, the type of smoothnessPenalty2.
            Assert.Equal((byte)90, again.config.smoothnessPenalty2);
            Assert.Equal(api.config.cudaDllNameDesc, again.config.cudaDllNameDesc);
        }

        [Fact]
        public void MissingConfigFileFails()
        {
            string dir = settingsCopy();
            cSharpWrapperApi api = open(dir + @"\config.ini");
            // A missing file makes loadConfig return a negative code, and the constructor leaves
            // config null.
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
            // Image 0 is described first so that getDestImgInfo can report the output sizes before
            // the calculation.
            Assert.Equal(0, api.setSrcImgInfo(0, W, H, 3, 24, W * 3, (ulong)a.Length));
            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_DEPTH, &w, &h, &ch, &bytes));
            calculate(api, a, b);
            Assert.Equal(W, w);
            Assert.Equal(H, h);
            // The depth map uses two bytes per pixel: 64 * 24 * 2 = 3072.
            Assert.Equal((ulong)(W * H * 2), bytes);

            ushort[] height = new ushort[W * H];
            fixed (ushort* p = height)
            {
                ushort* q = p;
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_DEPTH, &q));
                // The output pointer must still point at the given buffer, so the engine copied
                // into it.
                Assert.True(q == p);
            }
            // Row 12, x = 32..37, lies inside the shifted block, x 24..39 and y 8..15, and away
            // from its edges, so the disparity there is 5, that is gray 53247. Unshifted x = 10
            // has disparity 0, gray 32768.
            for (int x = 32; x < 38; x++)
                Assert.Equal(gray(5, -8, 8), height[12 * W + x]);
            Assert.Equal(gray(0, -8, 8), height[12 * W + 10]);

            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_XYZ, &w, &h, &ch, &bytes));
            Assert.Equal((ulong)(W * H * 3), bytes);
            byte[] rect = new byte[bytes];
            fixed (byte* p = rect)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_XYZ, &p));
            // This output has three bytes per pixel and equals image A unchanged.
            Assert.Equal(a, rect);

            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_CONF_MAP, &w, &h, &ch, &bytes));
            // The byte count divided by 4 gives the number of floats.
            float[] conf = new float[bytes / 4];
            fixed (float* p = conf)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_CONF_MAP, &p));
            Assert.All(conf, c => Assert.InRange(c, 0f, 1f));
            Assert.True(conf[12 * W + 35] > 0.5f);

            Assert.Equal(0, api.getDestImgInfo(outImgType.OUT_TYPE_3D_POINTS_XYZ, &w, &h, &ch, &bytes));
            float[] xyz = new float[W * H * ch * 3];
            // Three floats per point per channel; the assertion checks that the engine reports the
            // same size.
            Assert.Equal((ulong)(xyz.Length * 4), bytes);
            fixed (float* p = xyz)
                Assert.Equal(0, api.getLastImage(outImgType.OUT_TYPE_3D_POINTS_XYZ, &p));
            float z;
            // With disparity 5 converted to mm, pixel (35, 12) should hold x = 35 * resolutionX, y
            // = 12 * resolutionY and that z, each to 4 decimals.
            Assert.Equal(0, api.dispToMm(&z, 5, false));
            int i = 12 * W + 35;
            Assert.Equal(35 * api.config.resolutionX, xyz[3 * i], 4);
            Assert.Equal(12 * api.config.resolutionY, xyz[3 * i + 1], 4);
            Assert.Equal(z, xyz[3 * i + 2], 4);
            Assert.Equal(0, api.stopBlocking());
            // After stopBlocking returns 0, the engine reports itself as not started.
            Assert.False(api.isStarted());
        }
    }
}

// Stand-in for the native stereo engine (the DALVINIA 3D API the viewer loads from
// dlls\DALVINIAApi64.dll). Plain managed code, neither fast nor faithful to any product: INI config
// and calibration files, rectified images, a height (disparity) map by block matching within the
// configured height range, a confidence map, 3D points from the configured resolutions and the
// mm/pixel/gray conversions from the calibration. Its licence (dongle) check always refuses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace DALVINIA
{
    /// <summary>Handle of an engine object: index into the registry of Engine.</summary>
    public struct I3DApi
    {
        public int handle;
    }

    /// <summary>Handle of the config of an engine object (same index as its I3DApi).</summary>
    public struct config3DApi
    {
        public int handle;
    }

    public unsafe class Engine
    {
        const int OK = 0, ERR_GENERAL = -1, ERR_CANT_OPEN_FILE = -2, ERR_INVALID_PARAM = -3, ERR_NO_IMAGE = -4,
            ERR_TIMEOUT = -5, ERR_OUT_OF_RANGE = -6, ERR_NO_DLL = -7, ERR_NO_GPU = -8, ERR_IMAGES_NOT_SUITABLE = -61,
            ERR_ALREADY_STARTED = -91, ERR_NO_DONGLE = -100, ERR_CALIB_ADJUST = -10002;

        // Output kinds of the engine; the wrapper's outImgType values are mapped onto these.
        public enum Output { RectBgrA, RectBgrB, RectGrayA, RectGrayB, Height, HeightSmoothed, HeightHighByte, Conf, Xyz, XyzSmoothed }

        static readonly List<Engine> registry = new List<Engine>();
        public readonly int handle;
        public readonly Dictionary<string, string> config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> calibration = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        string configPath = "", calibrationPath = "", dllPath = "";
        readonly object sync = new object();

        class Source { public int w, h, ch, pitch; public byte* ptr; public byte[] data; }
        readonly Source[] src = { new Source(), new Source() };
        int loadedCount, takenCount;   // images loaded for the next calculation / taken by the worker for the current one
        byte[] mask;
        Thread worker;
        bool stopRequested;
        int resultSeq, takenSeq, calcError;
        readonly Dictionary<Output, Array> results = new Dictionary<Output, Array>();

        public static Engine create(string dllFile)
        {
            if (!File.Exists(normalisePath(dllFile)))
                return null;
            Engine e = new Engine(normalisePath(dllFile));
            return e;
        }

        Engine(string dll)
        {
            dllPath = dll;
            lock (registry) { handle = registry.Count; registry.Add(this); }
        }

        public static Engine get(int handle)
        {
            lock (registry) { return handle >= 0 && handle < registry.Count ? registry[handle] : null; }
        }

        /// <summary>Windows-style paths (backslashes) come in; they are turned into this system's.</summary>
        static string normalisePath(string path)
        {
            return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar);
        }

        // ---------------------------------------------------------------- licence
        // The state a passed licence check would leave. No dongle is ever found, so nothing in the product sets it:
        // only a test's own call does. A dongle found at start is still there at the next (re)initialize.
        bool initialized;

        public int initialize() { return initialized ? OK : ERR_NO_DONGLE; }
        public int reinitialize() { return initialized ? OK : ERR_NO_DONGLE; }
        public bool isInitialized() { return initialized; }
        public int getLicenseInformation() { return ERR_NO_DONGLE; }

        // ---------------------------------------------------------------- INI files
        static Dictionary<string, Dictionary<string, string>> readIni(string file)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            var cur = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            sections[""] = cur;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!sections.TryGetValue(name, out cur))
                        sections[name] = cur = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0)
                    cur[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return sections;
        }

        static void writeSection(StringBuilder sb, string name, Dictionary<string, string> values)
        {
            sb.Append('[').Append(name).Append("]\n");
            foreach (var kv in values)
                sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
        }

        static int writeFile(string file, StringBuilder sb)
        {
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(file));
                Directory.CreateDirectory(dir);
                File.WriteAllText(file, sb.ToString());
                return OK;
            }
            catch (Exception)
            {
                return ERR_CANT_OPEN_FILE;
            }
        }

        static Dictionary<string, string> section(Dictionary<string, Dictionary<string, string>> ini, string name)
        {
            Dictionary<string, string> s;
            return ini.TryGetValue(name, out s) ? s : new Dictionary<string, string>();
        }

        void takeOver(Dictionary<string, string> cfg, Dictionary<string, string> cal)
        {
            lock (sync)
            {
                config.Clear();
                foreach (var kv in cfg) config[kv.Key] = kv.Value;
                calibration.Clear();
                foreach (var kv in cal) calibration[kv.Key] = kv.Value;
            }
        }

        /// <summary>Reads the INI [config] section and the calibration file it names.</summary>
        public int loadConfig(string file)
        {
            file = normalisePath(file);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return ERR_CANT_OPEN_FILE;
            try
            {
                var cfg = section(readIni(file), "config");
                string calName;
                if (!cfg.TryGetValue("calibrationFile", out calName) || calName == "")
                    return ERR_INVALID_PARAM;
                // A rooted name that exists is taken as it is, else the file of that name beside the config.
                string cal = normalisePath(calName);
                if (!(Path.IsPathRooted(cal) && File.Exists(cal)))
                    cal = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), Path.GetFileName(cal));
                if (!File.Exists(cal))
                    return ERR_CANT_OPEN_FILE;
                var calib = section(readIni(cal), "calibration");
                if (!calib.ContainsKey("calibrationVersion"))
                    return ERR_INVALID_PARAM;
                takeOver(cfg, calib);
                configPath = file;
                calibrationPath = cal;
                return OK;
            }
            catch (IOException)
            {
                return ERR_CANT_OPEN_FILE;
            }
        }

        /// <summary>Writes the [config] section; for a package the calibration is named without its folder.</summary>
        public int saveConfig(string file, bool package)
        {
            file = normalisePath(string.IsNullOrEmpty(file) ? configPath : file);
            if (string.IsNullOrEmpty(file) || config.Count == 0)
                return ERR_CANT_OPEN_FILE;
            var cfg = new Dictionary<string, string>(config);
            if (package && cfg.ContainsKey("calibrationFile"))
                cfg["calibrationFile"] = Path.GetFileName(normalisePath(cfg["calibrationFile"]));
            var sb = new StringBuilder();
            writeSection(sb, "config", cfg);
            return writeFile(file, sb);
        }

        public int saveCalibration(string file)
        {
            file = normalisePath(string.IsNullOrEmpty(file) ? calibrationPath : file);
            if (string.IsNullOrEmpty(file) || calibration.Count == 0)
                return ERR_CANT_OPEN_FILE;
            var sb = new StringBuilder();
            writeSection(sb, "calibration", calibration);
            return writeFile(file, sb);
        }

        /// <summary>
        /// The camera's memory: one file per connection and port beside the library file, holding
        /// config and calibration.
        /// </summary>
        string portFile(string connection, int port)
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dllPath)), "camera_" + connection + "_" + port + ".ini");
        }

        public int saveConfigToCamera(string connection, int port)
        {
            if ((connection != "CL" && connection != "RS232") || config.Count == 0)
                return ERR_INVALID_PARAM;
            var sb = new StringBuilder();
            writeSection(sb, "config", config);
            writeSection(sb, "calibration", calibration);
            return writeFile(portFile(connection, port), sb);
        }

        public int loadConfigFromCamera(string connection, int port)
        {
            if (connection != "CL" && connection != "RS232")
                return ERR_INVALID_PARAM;
            string file = portFile(connection, port);
            if (!File.Exists(file))
                return ERR_CANT_OPEN_FILE;
            var ini = readIni(file);
            if (!section(ini, "calibration").ContainsKey("calibrationVersion"))
                return ERR_INVALID_PARAM;
            takeOver(section(ini, "config"), section(ini, "calibration"));
            return OK;
        }

        // ---------------------------------------------------------------- values
        public string get(string key)
        {
            lock (sync)
            {
                string v;
                if (calibration.TryGetValue(key, out v) || config.TryGetValue(key, out v))
                    return v;
                return null;
            }
        }

        static double num(Dictionary<string, string> d, string key, double def)
        {
            string v;
            double r;
            if (d != null && d.TryGetValue(key, out v))
            {
                if (v.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1;
                if (v.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0;
                if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out r)) return r;
            }
            return def;
        }

        double num(string key, double def)
        {
            lock (sync) { return calibration.ContainsKey(key) ? num(calibration, key, def) : num(config, key, def); }
        }

        int inum(string key, int def) { return (int)Math.Round(num(key, def)); }

        /// <summary>Takes over new values after checking them; keys of the calibration stay in the calibration.</summary>
        public int setValues(Dictionary<string, string> values)
        {
            var all = new Dictionary<string, string>(config, StringComparer.OrdinalIgnoreCase);
            foreach (var kv in calibration) all[kv.Key] = kv.Value;
            foreach (var kv in values) all[kv.Key] = kv.Value;
            double w = num(all, "imgWidth", -1), h = num(all, "imgHeight", -1), cams = num(all, "numCams", 1);
            double wt = num(all, "windowType", 0), nwt = num(all, "numWindowTypes", 4), chans = num(all, "numChannelsUsedForCalculation", 3);
            if (w == 0 || w < -1 || h == 0 || h < -1 || cams < 1 || cams > 2 || wt < 0 || wt >= Math.Min(nwt, 4)
                || (chans != 1 && chans != 3) || num(all, "dStart", 0) >= num(all, "dEnd", 0))
                return ERR_INVALID_PARAM;
            if (num(all, "roiEnable", 0) != 0)
            {
                double rx = num(all, "roiX", 0), ry = num(all, "roiY", 0), rw = num(all, "roiWidth", 0), rh = num(all, "roiHeight", 0);
                if (rx < 0 || ry < 0 || rw <= 0 || rh <= 0 || (w > 0 && rx + rw > w) || (h > 0 && ry + rh > h))
                    return ERR_INVALID_PARAM;
            }
            lock (sync)
            {
                foreach (var kv in values)
                {
                    if (calibration.ContainsKey(kv.Key))
                        calibration[kv.Key] = kv.Value;
                    else
                        config[kv.Key] = kv.Value;
                }
            }
            return OK;
        }

        // ---------------------------------------------------------------- conversions
        double distance(double d)
        {
            double f = num("focalLengthPx", 0), b = num("baselineMm", 0), d0 = num("disparityOffsetPx", 0);
            return d + d0 > 0 && f > 0 && b > 0 ? f * b / (d + d0) : double.NaN;
        }

        /// <summary>abs: distance to the camera (falls with d); else height over the zero plane (d = 0).</summary>
        public int dispToMm(float* mm, float d, bool abs)
        {
            double z = distance(d), z0 = distance(0);
            if (double.IsNaN(z) || double.IsNaN(z0))
                return ERR_OUT_OF_RANGE;
            *mm = (float)(abs ? z : z0 - z);
            return OK;
        }

        public int mmToDisp(float* d, float mm, bool abs)
        {
            double f = num("focalLengthPx", 0), b = num("baselineMm", 0), d0 = num("disparityOffsetPx", 0), z0 = distance(0);
            double z = abs ? mm : z0 - mm;
            if (double.IsNaN(z0) || !(z > 0))
                return ERR_OUT_OF_RANGE;
            *d = (float)(f * b / z - d0);
            return OK;
        }

        public int grayToMm(float* mm, ushort gray)
        {
            double ds = num("dStart", 0), de = num("dEnd", 0);
            if (gray == 0 || de <= ds)
                return ERR_OUT_OF_RANGE;
            return dispToMm(mm, (float)(ds + (gray - 1) * (de - ds) / 65534.0), true);
        }

        // ---------------------------------------------------------------- memory
        public int getGPUMemoryInformation(int device, ulong* total, ulong* free)
        {
            *total = 0;
            *free = 0;
            return ERR_NO_GPU;
        }

        /// <summary>KiB the engine allocates for one calculation of w x h (inputs, outputs, mask).</summary>
        public int getApiMemoryInformation(int w, int h, bool withMask, ulong* cpu, ulong* gpu)
        {
            if (h <= 0) h = src[0].h;
            ulong px = (ulong)Math.Max(w, 0) * (ulong)Math.Max(h, 0);
            *cpu = px * (2 * 3 + 2 * 3 + 2 * 2 + 4 + 2 * 12 + (withMask ? 1UL : 0UL)) / 1024;
            *gpu = 0;
            return OK;
        }

        // ---------------------------------------------------------------- source images and processing
        public int setSrcImgInfo(int cam, int w, int h, int ch, int bpp, int pitch, ulong size)
        {
            if (cam < 0 || cam > 1 || w <= 0 || h <= 0 || ch != 3 || pitch < w * ch || size < (ulong)pitch * (ulong)h)
                return ERR_INVALID_PARAM;
            lock (sync) { src[cam].w = w; src[cam].h = h; src[cam].ch = ch; src[cam].pitch = pitch; }
            return OK;
        }

        public int setSrcImgChannelOrder(int cam, int order)
        {
            // Only BGR (0) is read.
            return cam >= 0 && cam <= 1 && order == 0 ? OK : ERR_INVALID_PARAM;
        }

        public int setSrcImgPtr(int cam, byte* p)
        {
            if (cam < 0 || cam > 1 || p == null)
                return ERR_INVALID_PARAM;
            src[cam].ptr = p;
            return OK;
        }

        /// <summary>Copies the image at once, so the caller may free it after blockUntilImageIsLoaded.</summary>
        public int setSrcImgLoaded(int cam)
        {
            if (cam < 0 || cam > 1 || src[cam].ptr == null || src[cam].h <= 0)
                return ERR_NO_IMAGE;
            byte[] data = new byte[src[cam].pitch * src[cam].h];
            Marshal.Copy((IntPtr)src[cam].ptr, data, 0, data.Length);
            lock (sync)
            {
                src[cam].data = data;
                src[cam].ptr = null;
                if (loadedCount == 0)
                    takenCount = 0;
                loadedCount++;
                Monitor.PulseAll(sync);
            }
            return OK;
        }

        public bool blockUntilImageIsLoaded(int n)
        {
            lock (sync) { return loadedCount + takenCount >= n || n <= 0; }
        }

        /// <summary>8-bit, imgWidth wide, the height of image A, rows padded to 4 bytes; null clears it.</summary>
        public int setImageMask(byte* m)
        {
            if (m == null)
            {
                mask = null;
                return OK;
            }
            int w, h;
            destSize(false, out w, out h);
            if (w <= 0 || h <= 0)
                return ERR_NO_IMAGE;
            byte[] copy = new byte[((w + 3) & ~3) * h];
            Marshal.Copy((IntPtr)m, copy, 0, copy.Length);
            mask = copy;
            return OK;
        }

        public int start()
        {
            lock (sync)
            {
                if (worker != null)
                    return ERR_ALREADY_STARTED;
                stopRequested = false;
                loadedCount = 0;
                worker = new Thread(run) { IsBackground = true, Name = "DalviniaEngine" };
                worker.Start();
            }
            return OK;
        }

        public bool isStarted()
        {
            lock (sync) { return worker != null; }
        }

        public int stopBlocking()
        {
            Thread t;
            lock (sync)
            {
                t = worker;
                stopRequested = true;
                Monitor.PulseAll(sync);
            }
            if (t != null)
                t.Join();
            lock (sync) { worker = null; }
            return OK;
        }

        void run()
        {
            while (true)
            {
                Source a, b;
                lock (sync)
                {
                    int needed = inum("numCams", 1);
                    while (!stopRequested && loadedCount < needed)
                        Monitor.Wait(sync);
                    if (stopRequested)
                        return;
                    a = new Source { w = src[0].w, h = src[0].h, pitch = src[0].pitch, data = src[0].data };
                    b = needed == 2 ? new Source { w = src[1].w, pitch = src[1].pitch, data = src[1].data } : a;
                    takenCount = loadedCount;
                    loadedCount = 0;
                }
                Dictionary<Output, Array> res;
                int ret = calculate(a.data, a.w, a.pitch, b.data, b.w, b.pitch, a.h, out res);
                lock (sync)
                {
                    calcError = ret;
                    results.Clear();
                    if (res != null)
                        foreach (var kv in res) results[kv.Key] = kv.Value;
                    resultSeq++;
                    Monitor.PulseAll(sync);
                }
            }
        }

        public int getNextImgBlocking(int ms)
        {
            lock (sync)
            {
                DateTime end = DateTime.Now.AddMilliseconds(ms);
                while (resultSeq == takenSeq)
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (worker == null || left <= 0 || !Monitor.Wait(sync, left) && resultSeq == takenSeq)
                        return worker == null ? ERR_NO_IMAGE : ERR_TIMEOUT;
                }
                takenSeq = resultSeq;
                return calcError;
            }
        }

        /// <summary>Size of every output: the ROI if enabled, else imgWidth x the image height.</summary>
        public void destSize(bool roi, out int w, out int h)
        {
            w = inum("imgWidth", -1);
            h = inum("imgHeight", -1);
            if (w <= 0) w = src[0].w;
            if (h <= 0) h = src[0].h;
            if (roi && num("roiEnable", 0) != 0)
            {
                w = inum("roiWidth", 0);
                h = inum("roiHeight", 0);
            }
        }

        public static int channels(Output o, out int bytes)
        {
            switch (o)
            {
                case Output.RectBgrA: case Output.RectBgrB: bytes = 1; return 3;
                case Output.RectGrayA: case Output.RectGrayB: case Output.HeightHighByte: bytes = 1; return 1;
                case Output.Height: case Output.HeightSmoothed: bytes = 2; return 1;
                case Output.Conf: bytes = 4; return 1;
                default: bytes = 12; return 1;
            }
        }

        /// <summary>Copies the last result into the caller's buffer.</summary>
        public int getLastImage(Output o, void* dest)
        {
            Array a;
            lock (sync)
            {
                if (!results.TryGetValue(o, out a))
                    return ERR_NO_IMAGE;
            }
            if (dest == null)
                return ERR_INVALID_PARAM;
            if (a is byte[]) Marshal.Copy((byte[])a, 0, (IntPtr)dest, a.Length);
            else if (a is float[]) Marshal.Copy((float[])a, 0, (IntPtr)dest, a.Length);
            else Marshal.Copy((short[])a, 0, (IntPtr)dest, a.Length);
            return OK;
        }

        // ---------------------------------------------------------------- the calculation
        static readonly int[][] windows =
        {
            new[] { -3, 0, -2, 0, -1, 0, 0, 0, 1, 0, 2, 0, 3, 0 },                       // LINEAR 7x1
            new[] { -4, 0, -3, 0, -2, 0, -1, 0, 0, 0, 1, 0, 2, 0, 3, 0, 4, 0 },          // LINEAR 9x1
            new[] { -2, 0, -1, 0, 0, 0, 1, 0, 2, 0 },                                    // LINEAR 5x1
            new[] { -3, 0, -2, 0, -1, 0, 0, 0, 1, 0, 2, 0, 3, 0, 0, -3, 0, -2, 0, -1, 0, 1, 0, 2, 0, 3 } // CROSS 7x7
        };

        /// <summary>Cuts the view (imgWidth columns from offset) and shifts it by rowOffset lines.</summary>
        int view(byte[] img, int srcW, int srcH, int pitch, int offset, int rowOffset, int w, int h, out byte[] bgr, out float[] gray)
        {
            bgr = null;
            gray = null;
            if (img == null || w > srcW || h > srcH)
                return ERR_NO_IMAGE;
            if (offset < 0 || offset + w > srcW)
                offset = srcW - w;
            int chan = inum("numChannelsUsedForCalculation", 3) == 3 ? 3 : inum("intensityChannelUsed", 3);
            bgr = new byte[w * h * 3];
            gray = new float[w * h];
            for (int y = 0; y < h; y++)
            {
                int sy = Math.Min(Math.Max(y + rowOffset, 0), srcH - 1);
                for (int x = 0; x < w; x++)
                {
                    int s = sy * pitch + (x + offset) * 3, t = (y * w + x) * 3;
                    bgr[t] = img[s]; bgr[t + 1] = img[s + 1]; bgr[t + 2] = img[s + 2];
                    gray[y * w + x] = chan < 3 ? img[s + chan] : (img[s] + img[s + 1] + img[s + 2]) / 3f;
                }
            }
            return OK;
        }

        /// <summary>One whole calculation from the two copied source images (BGR, rows of pitch bytes).</summary>
        int calculate(byte[] a, int wA, int pitchA, byte[] b, int wB, int pitchB, int srcH, out Dictionary<Output, Array> res)
        {
            res = null;
            int w, h;
            destSize(false, out w, out h);
            byte[] bgrA, bgrB;
            float[] gA, gB;
            int ret = view(a, wA, srcH, pitchA, inum("offsetImageA", 0), 0, w, h, out bgrA, out gA)
                | view(b, wB, srcH, pitchB, inum("offsetImageB", 0), inum("rowOffsetB", 0), w, h, out bgrB, out gB);
            if (ret != OK)
                return ret;

            int rx = 0, ry = 0, rw = w, rh = h;
            if (num("roiEnable", 0) != 0)
            {
                rx = inum("roiX", 0); ry = inum("roiY", 0); rw = inum("roiWidth", w); rh = inum("roiHeight", h);
                if (rx + rw > w || ry + rh > h)
                    return ERR_INVALID_PARAM;
            }
            int dStart = inum("dStart", 0), dEnd = inum("dEnd", 0);
            int wt = inum("windowType", 0);
            int[] win = windows[wt >= 0 && wt < windows.Length ? wt : 0];
            double minKkf = num("minKkf", -1);
            bool invert = num("invertTransportDirection", 0) != 0;
            double resX = num("resolutionX", 1), resY = num("resolutionY", 1);
            byte[] msk = mask;
            int mstride = (w + 3) & ~3;

            float[] disp = new float[rw * rh];
            float[] conf = new float[rw * rh];
            System.Threading.Tasks.Parallel.For(0, rh, y =>
            {
                for (int x = 0; x < rw; x++)
                {
                    int fx = x + rx, fy = y + ry, i = y * rw + x;
                    disp[i] = float.NaN;
                    if (msk != null && msk[fy * mstride + fx] == 0)
                        continue;
                    double best = double.MaxValue, sum = 0;
                    int bestD = 0, tested = 0;
                    for (int d = dStart; d <= dEnd; d++)
                    {
                        double cost = 0;
                        bool inside = true;
                        for (int k = 0; k < win.Length && inside; k += 2)
                        {
                            int ax = fx + win[k], ay = fy + win[k + 1], bx = ax - d;
                            if (ax < 0 || ax >= w || bx < 0 || bx >= w || ay < 0 || ay >= h)
                                inside = false;
                            else
                                cost += Math.Abs(gA[ay * w + ax] - gB[ay * w + bx]);
                        }
                        if (!inside)
                            continue;
                        tested++;
                        sum += cost;
                        if (cost < best)
                        {
                            best = cost;
                            bestD = d;
                        }
                    }
                    double mean = tested > 0 ? sum / tested : 0;
                    if (tested < 2 || mean <= 0)
                        continue;
                    double c = 1.0 - best / mean;
                    if (c < minKkf)
                        continue;
                    disp[i] = bestD;
                    conf[i] = (float)Math.Max(0, Math.Min(1, c));
                }
            });

            // smoothed: mean of the valid 3x3 neighbours of a valid pixel
            float[] smooth = new float[rw * rh];
            for (int y = 0; y < rh; y++)
                for (int x = 0; x < rw; x++)
                {
                    smooth[y * rw + x] = float.NaN;
                    if (float.IsNaN(disp[y * rw + x]))
                        continue;
                    double s = 0;
                    int n = 0;
                    for (int dy = -1; dy <= 1; dy++)
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            int xx = x + dx, yy = y + dy;
                            if (xx >= 0 && xx < rw && yy >= 0 && yy < rh && !float.IsNaN(disp[yy * rw + xx]))
                            {
                                s += disp[yy * rw + xx];
                                n++;
                            }
                        }
                    smooth[y * rw + x] = (float)(s / n);
                }

            res = new Dictionary<Output, Array>();
            res[Output.RectBgrA] = crop(bgrA, w, 3, rx, ry, rw, rh);
            res[Output.RectBgrB] = crop(bgrB, w, 3, rx, ry, rw, rh);
            res[Output.RectGrayA] = grayBytes(crop(gA, w, rx, ry, rw, rh));
            res[Output.RectGrayB] = grayBytes(crop(gB, w, rx, ry, rw, rh));
            res[Output.Height] = heights(disp, dStart, dEnd);
            res[Output.HeightSmoothed] = heights(smooth, dStart, dEnd);
            short[] hs = (short[])res[Output.Height];
            byte[] high = new byte[hs.Length];
            for (int i = 0; i < hs.Length; i++)
                high[i] = (byte)((ushort)hs[i] >> 8);
            res[Output.HeightHighByte] = high;
            res[Output.Conf] = conf;
            res[Output.Xyz] = points(disp, rx, ry, rw, rh, h, resX, resY, invert);
            res[Output.XyzSmoothed] = points(smooth, rx, ry, rw, rh, h, resX, resY, invert);
            return OK;
        }

        static byte[] crop(byte[] img, int w, int ch, int rx, int ry, int rw, int rh)
        {
            byte[] r = new byte[rw * rh * ch];
            for (int y = 0; y < rh; y++)
                Array.Copy(img, ((y + ry) * w + rx) * ch, r, y * rw * ch, rw * ch);
            return r;
        }

        static float[] crop(float[] img, int w, int rx, int ry, int rw, int rh)
        {
            float[] r = new float[rw * rh];
            for (int y = 0; y < rh; y++)
                Array.Copy(img, (y + ry) * w + rx, r, y * rw, rw);
            return r;
        }

        static byte[] grayBytes(float[] g)
        {
            byte[] r = new byte[g.Length];
            for (int i = 0; i < g.Length; i++)
                r[i] = (byte)Math.Round(g[i]);
            return r;
        }

        /// <summary>Heights as gray g = 1 + (d - dStart) * 65534 / (dEnd - dStart), 0 = none.</summary>
        static short[] heights(float[] disp, int dStart, int dEnd)
        {
            short[] r = new short[disp.Length];
            for (int i = 0; i < disp.Length; i++)
                if (!float.IsNaN(disp[i]))
                    r[i] = (short)(ushort)Math.Max(1, Math.Min(65535, Math.Round(1 + (disp[i] - dStart) * 65534.0 / (dEnd - dStart))));
            return r;
        }

        /// <summary>X, Y from the resolutions, Z the height over the zero plane; (0,0,0) = invalid.</summary>
        float[] points(float[] disp, int rx, int ry, int rw, int rh, int h, double resX, double resY, bool invert)
        {
            float[] r = new float[disp.Length * 3];
            for (int y = 0; y < rh; y++)
                for (int x = 0; x < rw; x++)
                {
                    int i = y * rw + x;
                    float z;
                    if (float.IsNaN(disp[i]) || dispToMm(&z, disp[i], false) != OK)
                        continue;
                    int fy = y + ry;
                    r[i * 3] = (float)((x + rx) * resX);
                    r[i * 3 + 1] = (float)((invert ? h - 1 - fy : fy) * resY);
                    r[i * 3 + 2] = z;
                }
            return r;
        }

        /// <summary>One calculation on two BGR images laid out as the source info says (performance test).</summary>
        public int calculateOnce(byte* a, byte* b)
        {
            Source sa = src[0], sb = b != null && src[1].w > 0 ? src[1] : sa;
            if (a == null || sa.w <= 0 || sa.h <= 0)
                return ERR_NO_IMAGE;
            byte[] da = new byte[sa.pitch * sa.h], db = da;
            Marshal.Copy((IntPtr)a, da, 0, da.Length);
            if (b != null)
            {
                db = new byte[sb.pitch * sa.h];
                Marshal.Copy((IntPtr)b, db, 0, db.Length);
            }
            Dictionary<Output, Array> res;
            return calculate(da, sa.w, sa.pitch, db, sb.w, sb.pitch, sa.h, out res);
        }

        /// <summary>Lines of image A used by calculateOnce.</summary>
        public int lines()
        {
            int w, h;
            destSize(false, out w, out h);
            return h;
        }

        /// <summary>
        /// Point pairs of A and B to X, Y, Z as the 3D points are made; raw coordinates first lose
        /// the cut offsets of A and B. The rows of B are taken as equal to those of A.
        /// </summary>
        public int coordsTo3D(bool raw, int n, int imgHeight, float[] ax, float[] ay, float[] bx, float[] by, ref float[,] res)
        {
            if (n < 0 || ax == null || ay == null || bx == null || ax.Length < n || ay.Length < n || bx.Length < n)
                return ERR_INVALID_PARAM;
            if (res == null || res.GetLength(0) < n || res.GetLength(1) < 3)
                res = new float[n, 3];
            double resX = num("resolutionX", 1), resY = num("resolutionY", 1);
            bool invert = num("invertTransportDirection", 0) != 0;
            int ret = OK;
            for (int i = 0; i < n; i++)
            {
                float xa = ax[i], xb = bx[i], ya = ay[i], z;
                if (raw)
                {
                    xa -= inum("offsetImageA", 0);
                    xb -= inum("offsetImageB", 0);
                }
                res[i, 0] = res[i, 1] = res[i, 2] = 0;
                if (dispToMm(&z, xa - xb, false) != OK)
                {
                    ret = ERR_OUT_OF_RANGE;
                    continue;
                }
                res[i, 0] = (float)(xa * resX);
                res[i, 1] = (float)((invert && imgHeight > 0 ? imgHeight - 1 - ya : ya) * resY);
                res[i, 2] = z;
            }
            return ret;
        }

        // ---------------------------------------------------------------- calibration check
        /// <summary>
        /// Finds the row offset of B that matches A best (-3..3 around the calibrated one). 0: the
        /// calibrated offset is best; -10002: another one is, adjust is offered; -61: too little texture.
        /// B null: one camera, both views in A.
        /// </summary>
        int bestRowOffset(byte* a, byte* b, out int best)
        {
            best = 0;
            int w, h;
            destSize(false, out w, out h);
            // tightly packed BGR images of the source image width (else of imgWidth past the larger offset)
            int srcW = src[0].w > 0 ? src[0].w : w + Math.Max(inum("offsetImageA", 0), inum("offsetImageB", 0));
            int pitch = srcW * 3;
            if (a == null || h <= 0 || w <= 0)
                return ERR_IMAGES_NOT_SUITABLE;
            byte[] da = new byte[pitch * h];
            Marshal.Copy((IntPtr)a, da, 0, da.Length);
            byte[] db = da;
            if (b != null)
            {
                db = new byte[pitch * h];
                Marshal.Copy((IntPtr)b, db, 0, db.Length);
            }
            byte[] bgr;
            float[] gA;
            if (view(da, srcW, h, pitch, inum("offsetImageA", 0), 0, w, h, out bgr, out gA) != OK)
                return ERR_IMAGES_NOT_SUITABLE;
            double bestCost = double.MaxValue;
            int dStart = inum("dStart", 0), dEnd = inum("dEnd", 0), cal = inum("rowOffsetB", 0);
            double textured = 0;
            for (int i = 1; i < gA.Length; i++)
                textured += Math.Abs(gA[i] - gA[i - 1]);
            if (textured / gA.Length < 1)
                return ERR_IMAGES_NOT_SUITABLE;
            for (int r = cal - 3; r <= cal + 3; r++)
            {
                float[] gB;
                view(db, srcW, h, pitch, inum("offsetImageB", 0), r, w, h, out bgr, out gB);
                double cost = 0;
                for (int y = 3; y < h - 3; y++)
                    for (int x = 0; x < w; x++)
                    {
                        // best disparity per pixel within the height range, on a 1x1 window
                        double m = double.MaxValue;
                        for (int d = dStart; d <= dEnd; d++)
                            if (x - d >= 0 && x - d < w)
                                m = Math.Min(m, Math.Abs(gA[y * w + x] - gB[y * w + x - d]));
                        if (m < double.MaxValue)
                            cost += m;
                    }
                if (cost < bestCost || (cost == bestCost && r == cal))
                {
                    bestCost = cost;
                    best = r;
                }
            }
            return best == cal ? OK : ERR_CALIB_ADJUST;
        }

        public int verifyCalibration(byte* a, byte* b)
        {
            int best;
            return bestRowOffset(a, b, out best);
        }

        /// <summary>Takes the best row offset into the calibration and rewrites the calibration file.</summary>
        public int adjustCalibration(byte* a, byte* b)
        {
            int best;
            int ret = bestRowOffset(a, b, out best);
            if (ret == ERR_IMAGES_NOT_SUITABLE)
                return ret;
            lock (sync) { calibration["rowOffsetB"] = best.ToString(CultureInfo.InvariantCulture); }
            return saveCalibration(calibrationPath);
        }

        // ---------------------------------------------------------------- error texts
        public static string errorText(int code)
        {
            switch (code)
            {
                case OK: return "No error.";
                case ERR_GENERAL: return "General error of the 3D API.";
                case ERR_CANT_OPEN_FILE: return "Cannot open or write the file.";
                case ERR_INVALID_PARAM: return "Invalid parameter or configuration value.";
                case ERR_NO_IMAGE: return "No image available.";
                case ERR_TIMEOUT: return "Timeout while waiting for the result.";
                case ERR_OUT_OF_RANGE: return "Value is outside the calibrated range.";
                case ERR_NO_DLL: return "The 3D API is not loaded.";
                case ERR_NO_GPU: return "No GPU available.";
                case ERR_IMAGES_NOT_SUITABLE: return "The images are not suitable for calibration verification.";
                case ERR_ALREADY_STARTED: return "The calculation is already started.";
                case ERR_NO_DONGLE: return "No license dongle found.";
                case -101: return "The license dongle is not valid for this product.";
                case -102: return "The license has expired.";
                case -103: return "No free floating license available.";
                case ERR_CALIB_ADJUST: return "The calibration may need to be adjusted.";
                default: return "Unknown error (" + code.ToString(CultureInfo.InvariantCulture) + ").";
            }
        }
    }
}

/*
 * Forwards the wrapper's API calls to a DALVINIA.Engine found through the handle stored in the
 * unmanaged api block, and turns a missing engine into the not-loaded error code. loadDll must
 * succeed first, because it creates the engine and the blocks that every later lookup goes
 * through. Settings travel between the engine's text key/value store and the public config object
 * by reflection: each settable member's name is its key, and toText and fromText convert values
 * with the invariant culture. reinitialize pushes config into the engine before reinitializing, so
 * callers change config and then call it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace cSharpWrapper
{
    unsafe public partial class cSharpWrapperApi
    {
        /// <summary>
        /// Holds the engine handle as well; getConfig copies this pointer into config.apiConfig.
        /// </summary>
        private DALVINIA.config3DApi* apiConfig;

        /// <summary>
        /// Looked up again on each access, so it stays null until loadDll has set api.
        /// </summary>
        private DALVINIA.Engine engine
        {
            get { return api != null ? DALVINIA.Engine.get(api->handle) : null; }
        }

        /// <summary>
        /// Makes the engine from the library file and reads the config (and its calibration) into it.
        /// On failure api and hDll stay null, so getConfig leaves config null.
        /// </summary>
        public int loadDll(sbyte* dllName, sbyte* configName)
        {
            // Only a negative code from loadConfig stops the load, and then nothing has been
            // allocated yet; a positive code still continues.
            DALVINIA.Engine e = DALVINIA.Engine.create(new string(dllName));
            if (e == null)
                return (int)e3d_error.eIP_ERR_DLL_NOT_LOADED;
            int ret = e.loadConfig(new string(configName));
            if (ret < 0)
                return ret;
            // Both blocks carry the same engine handle; the engine property finds the engine
            // through api.
            api = (DALVINIA.I3DApi*)Marshal.AllocHGlobal(sizeof(DALVINIA.I3DApi));
            api->handle = e.handle;
            apiConfig = (DALVINIA.config3DApi*)Marshal.AllocHGlobal(sizeof(DALVINIA.config3DApi));
            apiConfig->handle = e.handle;
            hDll = (HINSTANCE__*)Marshal.AllocHGlobal(sizeof(HINSTANCE__));
            return (int)e3d_error.eIP_OK;
        }

        // The settings exchanged with the engine: every settable member of DALVINIAConfig except the
        // two pointers, under its own name (the INI keys).
        private static IEnumerable<MemberInfo> settingMembers()
        {
            // Properties without a setter are left out because getConfig assigns every member it
            // yields; pointer fields are left out and set from api and apiConfig instead.
            foreach (PropertyInfo p in typeof(DALVINIAConfig).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanWrite)
                    yield return p;
            foreach (FieldInfo f in typeof(DALVINIAConfig).GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!f.FieldType.IsPointer)
                    yield return f;
        }

        private static Type memberType(MemberInfo m)
        {
            // Only these two member kinds come from settingMembers, so the cast in the else branch
            // holds.
            return m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
        }

        private static string toText(object v)
        {
            // Booleans become "1"/"0" and enums their integer value, which is what fromText reads
            // back.
            if (v is bool)
                return (bool)v ? "1" : "0";
            if (v is Enum)
                return Convert.ToInt32(v).ToString(CultureInfo.InvariantCulture);
            // "R" gives round-trip text, so the value parses back unchanged.
            if (v is float)
                return ((float)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is double)
                return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            // Arrays join with commas for numbers and semicolons for strings, e.g. {1, 2, 3}
            // becomes "1,2,3".
            if (v is int[])
                return string.Join(",", Array.ConvertAll((int[])v, i => i.ToString(CultureInfo.InvariantCulture)));
            if (v is string[])
                return string.Join(";", (string[])v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static object fromText(string s, Type t)
        {
            if (t == typeof(string))
                return s;
            // "1" or "true" in any casing is true; anything else, "0" included, is false.
            if (t == typeof(bool))
                return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (t.IsEnum)
                return Enum.ToObject(t, int.Parse(s, CultureInfo.InvariantCulture));
            // Empty text gives an empty array rather than failing to parse one blank item; items
            // are trimmed, so "1, 2" reads as {1, 2}.
            if (t == typeof(int[]))
                return s.Length == 0 ? new int[0] : Array.ConvertAll(s.Split(','), i => int.Parse(i.Trim(), CultureInfo.InvariantCulture));
            if (t == typeof(string[]))
                return s.Split(';');
            // Any other type is parsed as a double first and then converted, so "2.5" becomes
            // float 2.5, while an int target rounds to even and "2.5" gives 2.
            return Convert.ChangeType(double.Parse(s, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Engine settings into config (made if null), with the api pointers.
        /// </summary>
        public bool getConfig()
        {
            DALVINIA.Engine e = engine;
            // Returns false without touching config when there is no engine or its store is empty.
            if (e == null || e.config.Count == 0)
                return false;
            if (config == null)
                config = new DALVINIAConfig();
            foreach (MemberInfo m in settingMembers())
            {
                // A key the engine lacks leaves the member at its current value.
                string v = e.get(m.Name);
                if (v == null)
                    continue;
                object value = fromText(v, memberType(m));
                if (m is PropertyInfo)
                    ((PropertyInfo)m).SetValue(config, value, null);
                else
                    ((FieldInfo)m).SetValue(config, value);
            }
            // The pointers are set on each call, after the members, so they always match this
            // wrapper's blocks.
            config.api = api;
            config.apiConfig = apiConfig;
            return true;
        }

        /// <summary>
        /// config into the engine; the engine checks the values and keeps the old ones if they don't fit.
        /// </summary>
        public int setConfig()
        {
            DALVINIA.Engine e = engine;
            if (e == null || config == null)
                return (int)e3d_error.eIP_ERR_DLL_NOT_LOADED;
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (MemberInfo m in settingMembers())
            {
                object v = m is PropertyInfo ? ((PropertyInfo)m).GetValue(config, null) : ((FieldInfo)m).GetValue(config);
                // Null values, such as unset strings or arrays, are not sent, so the engine keeps
                // what it has for those keys.
                if (v != null)
                    values[m.Name] = toText(v);
            }
            // The engine's own code is returned, including its answer on values it rejects.
            return e.setValues(values);
        }

        public int loadConfig(string configFile)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.loadConfig(configFile);
        }

        public int loadConfig(sbyte* configFile)
        {
            return loadConfig(new string(configFile));
        }

        public int saveConfig()
        {
            // Each saveConfig overload ends in saveConfig(string, bool), with package false unless
            // given.
            return saveConfig((string)null, false);
        }

        public int saveConfig(sbyte* configFile)
        {
            return saveConfig(new string(configFile), false);
        }

        public int saveConfig(string configFile)
        {
            return saveConfig(configFile, false);
        }

        public int saveConfig(sbyte* configFile, bool package)
        {
            return saveConfig(new string(configFile), package);
        }

        /// <summary>
        /// package: the config names its calibration without folder, as the calibration is saved beside it.
        /// </summary>
        public int saveConfig(string configFile, bool package)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.saveConfig(configFile, package);
        }

        public int saveCalibration(string calibrationFile)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.saveCalibration(calibrationFile);
        }

        public int loadConfigFromCamera(string connection, int port)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.loadConfigFromCamera(connection, port);
        }

        public int saveConfigToCamera(string connection, int port)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.saveConfigToCamera(connection, port);
        }

        public int initialize()
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.initialize();
        }

        /// <summary>
        /// Takes config over first, as callers set config and reinitialize.
        /// </summary>
        public int reinitialize()
        {
            DALVINIA.Engine e = engine;
            if (e == null)
                return (int)e3d_error.eIP_ERR_DLL_NOT_LOADED;
            // A config push error is reported only if reinitialize itself succeeds: setConfig -5
            // with reinitialize 0 returns -5, while reinitialize -3 returns -3 either way.
            int res = config != null ? setConfig() : 0;
            int ret = e.reinitialize();
            return ret != 0 ? ret : res;
        }

        public bool isInitialized()
        {
            DALVINIA.Engine e = engine;
            // Without an engine this answers false rather than an error code.
            return e != null && e.isInitialized();
        }

        public int getLicenseInformation(DALVINIALicenseInfo licenseInfo)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.getLicenseInformation();
        }

        public int start()
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.start();
        }

        public bool isStarted()
        {
            DALVINIA.Engine e = engine;
            return e != null && e.isStarted();
        }

        public int stopBlocking()
        {
            DALVINIA.Engine e = engine;
            // Like the other forwarders, returns the engine's code unchanged.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.stopBlocking();
        }

        public int setSrcImgInfo(int camera, int width, int height, int channels, int bitsPerPixel, int pitch, ulong size)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.setSrcImgInfo(camera, width, height, channels, bitsPerPixel, pitch, size);
        }

        public int setSrcImgChannelOrder(int camera, channelOrder order)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.setSrcImgChannelOrder(camera, (int)order);
        }

        public int setSrcImgPtr(int camera, byte* image)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.setSrcImgPtr(camera, image);
        }

        public int setSrcImgLoaded(int camera)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.setSrcImgLoaded(camera);
        }

        public bool blockUntilImageIsLoaded(int numImages)
        {
            DALVINIA.Engine e = engine;
            return e != null && e.blockUntilImageIsLoaded(numImages);
        }

        public int setImageMask(byte* mask)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.setImageMask(mask);
        }

        public int getNextImgBlocking(int timeoutMs)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.getNextImgBlocking(timeoutMs);
        }

        /// <summary>
        /// Several types share one output, e.g. OUT_TYPE_RECTIFIED and OUT_TYPE_XYZ both read
        /// RectBgrA; any type not listed falls to Xyz.
        /// </summary>
        private static DALVINIA.Engine.Output output(outImgType type)
        {
            switch (type)
            {
                case outImgType.OUT_TYPE_RECTIFIED:
                case outImgType.OUT_TYPE_XYZ: return DALVINIA.Engine.Output.RectBgrA;
                case outImgType.OUT_TYPE_XYZ_B: return DALVINIA.Engine.Output.RectBgrB;
                case outImgType.OUT_TYPE_RESCALED_DISPARITY: return DALVINIA.Engine.Output.RectGrayA;
                case outImgType.OUT_TYPE_RESCALED_DISPARITY_B: return DALVINIA.Engine.Output.RectGrayB;
                case outImgType.OUT_TYPE_DEPTH: return DALVINIA.Engine.Output.Height;
                case outImgType.OUT_TYPE_DISPARITY_SMOOTHED: return DALVINIA.Engine.Output.HeightSmoothed;
                case outImgType.outDispRect: return DALVINIA.Engine.Output.HeightHighByte;
                case outImgType.OUT_TYPE_CONF_MAP: return DALVINIA.Engine.Output.Conf;
                case outImgType.OUT_TYPE_XYZ_SMOOTHED: return DALVINIA.Engine.Output.XyzSmoothed;
                default: return DALVINIA.Engine.Output.Xyz;
            }
        }

        /// <summary>
        /// Known before the calculation: all outputs share the size roiEnable ? roi : image.
        /// </summary>
        public int getDestImgInfo(outImgType type, int* width, int* height, int* channels, ulong* bytes)
        {
            DALVINIA.Engine e = engine;
            if (e == null)
                return (int)e3d_error.eIP_ERR_DLL_NOT_LOADED;
            // Rejects integers cast to outImgType that name no member, which output would
            // otherwise map to Xyz.
            if (!Enum.IsDefined(typeof(outImgType), type))
                return (int)e3d_error.eIP_ERR_INVALID_PARAM;
            int w, h, bytesPerChannel;
            e.destSize(true, out w, out h);
            // channels also yields the bytes per channel that the size below needs.
            int ch = DALVINIA.Engine.channels(output(type), out bytesPerChannel);
            *width = w;
            *height = h;
            *channels = ch;
            *bytes = (ulong)w * (ulong)h * (ulong)ch * (ulong)bytesPerChannel;
            // The outputs are written even when empty; a zero width or height then gives the
            // no-image code.
            return w > 0 && h > 0 ? (int)e3d_error.eIP_OK : (int)e3d_error.eIP_ERR_NO_IMAGE;
        }

        /// <summary>
        /// Copies the last result into the buffer *imgPtr points at (of getDestImgInfo's size); the
        /// pointer itself is not changed. Index -1 is the default (the last) image.
        /// </summary>
        public int getLastImage(outImgType type, int index, void** imgPtr)
        {
            DALVINIA.Engine e = engine;
            if (e == null)
                return (int)e3d_error.eIP_ERR_DLL_NOT_LOADED;
            // A null imgPtr is rejected before it is dereferenced; *imgPtr is passed as the
            // destination buffer.
            if (imgPtr == null || !Enum.IsDefined(typeof(outImgType), type))
                return (int)e3d_error.eIP_ERR_INVALID_PARAM;
            return e.getLastImage(output(type), *imgPtr);
        }

        public int getLastImage(outImgType type, int index, float** ptr)
        {
            // The typed overloads only reinterpret the pointer; the element type does not change
            // what is copied.
            return getLastImage(type, index, (void**)ptr);
        }

        public int getLastImage(outImgType type, int index, byte** ptr)
        {
            return getLastImage(type, index, (void**)ptr);
        }

        public int getLastImage(outImgType type, int index, ushort** ptr)
        {
            return getLastImage(type, index, (void**)ptr);
        }

        public int getLastImage(outImgType type, int index, short** ptr)
        {
            return getLastImage(type, index, (void**)ptr);
        }

        /// <summary>
        /// Text of any code, cut to maxLength - 1 characters; only "EN" texts exist.
        /// </summary>
        public int errorToString(ref string text, int maxLength, ref int length, int errorCode, string language)
        {
            string t = DALVINIA.Engine.errorText(errorCode);
            // A maxLength of zero or less means no cut; otherwise one place is kept free, e.g.
            // maxLength 10 keeps 9 characters.
            if (maxLength > 0 && t.Length > maxLength - 1)
                t = t.Substring(0, maxLength - 1);
            text = t;
            length = t.Length;
            // The call itself always succeeds, whatever the code given.
            return (int)e3d_error.eIP_OK;
        }

        public int dispToMm(float* mm, float disparity, bool absolute)
        {
            DALVINIA.Engine e = engine;
            // absolute is passed through unchanged; the engine does the conversion.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.dispToMm(mm, disparity, absolute);
        }

        public int mmToDisp(float* disparity, float mm, bool absolute)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.mmToDisp(disparity, mm, absolute);
        }

        public int mmToDisp(int* disparity, float mm, bool absolute)
        {
            float d = 0;
            // Converts as float first, then Math.Round rounds to even, so 2.5 gives 2 and 3.5
            // gives 4; *disparity is written only on success.
            int ret = mmToDisp(&d, mm, absolute);
            if (ret == (int)e3d_error.eIP_OK)
                *disparity = (int)Math.Round(d);
            return ret;
        }

        public int grayToMm(float* mm, ushort gray)
        {
            DALVINIA.Engine e = engine;
            // gray is the 16-bit value of a height image, as in the uint2 conversion of the
            // example program.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.grayToMm(mm, gray);
        }

        /// <summary>
        /// KiB; the stand-in engine has no GPU, so this answers with an error.
        /// </summary>
        public int getGPUMemoryInformation(int device, ulong* total, ulong* free)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.getGPUMemoryInformation(device, total, free);
        }

        public int getApiMemoryInformationFromConfig(DALVINIAConfig cfg, int width, int height, bool withMask, ulong* cpuKiB, ulong* gpuKiB)
        {
            DALVINIA.Engine e = engine;
            // The engine gets only the size and mask flag for its estimate, in KiB.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.getApiMemoryInformation(width, height, withMask, cpuKiB, gpuKiB);
        }

        public int verifyCalibration(byte* imageA, byte* imageB)
        {
            DALVINIA.Engine e = engine;
            // Both image pointers go to the engine unchanged; their layout is what setSrcImgInfo
            // described.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.verifyCalibration(imageA, imageB);
        }

        public int adjustCalibration(byte* imageA, byte* imageB)
        {
            DALVINIA.Engine e = engine;
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.adjustCalibration(imageA, imageB);
        }

        public int rawImageCoordsTo3D(int _numPoints, channel _chan, int _imgHeight, float[] _arrImgAXPos, float[] _arrImgAYPos, float[] _arrImgBXPos, float[] _arrImgBYPos, ref float[,] _arrResXYZ)
        {
            DALVINIA.Engine e = engine;
            // The first argument true marks raw image coordinates; rectImageCoordsTo3D passes
            // false for rectified ones.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.coordsTo3D(true, _numPoints, _imgHeight, _arrImgAXPos, _arrImgAYPos, _arrImgBXPos, _arrImgBYPos, ref _arrResXYZ);
        }

        public int rectImageCoordsTo3D(int _numPoints, int _imgHeight, float[] _arrImgAXPos, float[] _arrImgAYPos, float[] _arrImgBXPos, float[] _arrImgBYPos, ref float[,] _arrResXYZ)
        {
            DALVINIA.Engine e = engine;
            // The results come back through the ref array, and the engine's code is returned.
            return e == null ? (int)e3d_error.eIP_ERR_DLL_NOT_LOADED : e.coordsTo3D(false, _numPoints, _imgHeight, _arrImgAXPos, _arrImgAYPos, _arrImgBXPos, _arrImgBYPos, ref _arrResXYZ);
        }
    };
} // namespace

/*
 * Declares the managed side of a wrapper around a native 3D API library. It holds the license
 * details, the enums shared with DALVINIAConfig, and a cSharpWrapperApi class that keeps a library
 * handle, the API pointer and a config. The class can be built empty, from a library name and a
 * config name, or as a copy of another instance. Several of its overloads fill in a fixed extra
 * argument and forward to fuller overloads.
 */
using System.Runtime.InteropServices;

namespace cSharpWrapper
{
    public class DALVINIALicenseInfo
    {
        public static int maxSerialLength = 16;
        public static int maxValidUntilLength = 200;
        private string validUntil_;
        private bool multiLicense_;
        private bool floatingLicense_;
        private int numLicense_;
        private string serialNumber_;

        public DALVINIALicenseInfo()
        {
            validUntil_ = "";
            multiLicense_ = false;
            floatingLicense_ = false;
            numLicense_ = 0;
            serialNumber_ = "";
        }

        public string validUntil
        {
            get { return validUntil_; }
            set { validUntil_ = value; }
        }

        public bool multiLicense
        {
            // U1 makes this bool marshal as a single byte in interop.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return multiLicense_; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { multiLicense_ = value; }
        }

        public bool floatingLicense
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return floatingLicense_; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { floatingLicense_ = value; }
        }

        public int numLicense
        {
            get { return numLicense_; }
            set { numLicense_ = value; }
        }

        public string serialNumber
        {
            get { return serialNumber_; }
            set { serialNumber_ = value; }
        }
    };

    public enum MatchingMethodForWrapper
    {
        BLOCK_MATCHING_LEGACY = 0, // matching method 1; the original block matching method
        SEMI_GLOBAL_MATCHING = 1,   // bleeding-edge global matching method.
        BLOCK_MATCHING_NEXT = 2,    // New matching method; A block matching of next generation
        /// <summary>
        /// An alias with the value 0, so it equals BLOCK_MATCHING_LEGACY and the two cannot be told
        /// apart at run time.
        /// </summary>
        BLOCK_MATCHING = BLOCK_MATCHING_LEGACY
    };

    public enum AggregationModeForWrapper
    {
        FOURPATHS_VERT_HORIZ = 0,
        FOURPATHS_VERT_HORIZ_DIAG_TOP = 1,
        EIGHTPATHS_VERT_HORIZ_DIAG = 2,
    };

    public enum HeightRangeModeForWrapper
    {
        FIXED_RANGE = 0,
        DYNAMIC_RANGE = 1
    };

    public enum channel
    {
        CHAN_BLUE = 0,
        CHAN_GREEN = 1,
        CHAN_RED = 2,
        CHAN_INTENSITY = 3
    };

    public enum channelOrder
    {
        CO_UNDEFINED = -1,
        CO_BGR = 0,
        CO_RGB,
        CO_RGBA,
        CO_BGRA,
        CO_GRAY,
        CO_BGR_PLANES,
        CO_RGB_PLANES,
        /// <summary>
        /// Equals 7, the number of defined orders, because CO_UNDEFINED sits at -1 outside the
        /// count.
        /// </summary>
        CO_COUNT
    };

    unsafe public partial class cSharpWrapperApi
    {
        public DALVINIAConfig config;
        private HINSTANCE__* hDll;
        private DALVINIA.I3DApi* api;

        /// <summary>
        /// Shallow copy: both instances share the same library handle, API pointer and
        /// DALVINIAConfig object, so a config change made through one is seen by the other.
        /// </summary>
        unsafe public cSharpWrapperApi(cSharpWrapperApi _src)
        {
            hDll = _src.hDll;
            api = _src.api;
            config = _src.config;
        }

        unsafe public cSharpWrapperApi(sbyte* dllName, sbyte* configName)
        {
            // The library is loaded before getConfig runs.
            loadDll(dllName, configName);
            getConfig();
        }

        /// <summary>
        /// Leaves hDll and api null, so isDllLoaded reports false until they are set.
        /// </summary>
        public cSharpWrapperApi()
        {
        }

        public bool isDllLoaded()
        {
            // Both the module handle and the API pointer must be set; either one alone counts as
            // not loaded.
            if (api != null && hDll != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each of these pointer-type overloads passes -1 as the middle argument to the
        /// three-argument overload of the same pointer type.
        /// </summary>
        public int getLastImage(outImgType type, void** imgPtr)
        {
            return getLastImage(type, -1, imgPtr);
        }

        public int getLastImage(outImgType type, float** ptr)
        {
            return getLastImage(type, -1, ptr);
        }

        public int getLastImage(outImgType type, byte** ptr)
        {
            return getLastImage(type, -1, ptr);
        }

        public int getLastImage(outImgType type, ushort** ptr)
        {
            return getLastImage(type, -1, ptr);
        }

        public int getLastImage(outImgType type, short** ptr)
        {
            return getLastImage(type, -1, ptr);
        }

        public int rawImageCoordsTo3D(int _numPoints, channel _chan, float[] _arrImgAXPos, float[] _arrImgAYPos, float[] _arrImgBXPos, float[] _arrImgBYPos, ref float[,] _arrResXYZ)
        {
            // Forwards with 0 inserted after the channel; the result array is passed by ref so the
            // callee may replace it.
            return rawImageCoordsTo3D(_numPoints, _chan, 0, _arrImgAXPos, _arrImgAYPos, _arrImgBXPos, _arrImgBYPos, ref _arrResXYZ);
        }

        public int rectImageCoordsTo3D(int _numPoints, float[] _arrImgAXPos, float[] _arrImgAYPos, float[] _arrImgBXPos, float[] _arrImgBYPos, ref float[,] _arrResXYZ)
        {
            return rectImageCoordsTo3D(_numPoints, 0, _arrImgAXPos, _arrImgAYPos, _arrImgBXPos, _arrImgBYPos, ref _arrResXYZ);
        }
    };
} // namespace

namespace cSharpWrapper
{
    /// <summary>
    /// Kinds of output image. 1, 2 and 3 are the types the remote viewer sends (controlSocket.cs).
    /// </summary>
    public enum outImgType
    {
        OUT_TYPE_RECTIFIED = 1,             // rectified image A, BGR
        OUT_TYPE_DEPTH = 2,                 // height map, ushort gray, 0 = no value
        OUT_TYPE_3D_POINTS_XYZ = 3,         // float X, Y, Z per pixel, (0,0,0) = invalid
        OUT_TYPE_CONF_MAP = 4,              // confidence, float 0..1
        OUT_TYPE_XYZ = 5,                   // rectified image A, BGR
        OUT_TYPE_XYZ_B = 6,                 // rectified image B, BGR
        OUT_TYPE_RESCALED_DISPARITY = 7,    // rectified image A, gray
        OUT_TYPE_RESCALED_DISPARITY_B = 8,  // rectified image B, gray
        OUT_TYPE_DISPARITY_SMOOTHED = 9,    // smoothed height map, ushort gray
        OUT_TYPE_XYZ_SMOOTHED = 10,         // 3D points of the smoothed height map
        outDispRect = 11                    // high byte of the height map
    };

    public enum e3d_error
    {
        eIP_OK = 0,
        eIP_ERR_GENERAL = -1,
        eIP_ERR_IO_CANT_OPEN_FILE = -2,
        eIP_ERR_INVALID_PARAM = -3,
        eIP_ERR_NO_IMAGE = -4,
        eIP_ERR_TIMEOUT = -5,
        eIP_ERR_OUT_OF_RANGE = -6,
        eIP_ERR_DLL_NOT_LOADED = -7,
        eIP_ERR_NO_GPU = -8,
        eIP_ERR_IMAGES_NOT_SUITABLE = -61,
        eIP_ERR_ALREADY_STARTED = -91,
        eIP_ERR_NO_DONGLE = -100,
        eIP_ERR_CALIBRATION_ADJUST = -10002
    };

    public static class GDC_STATUS
    {
        public const int GDC_SUCCESS = 0;
    };

    public static class cs_3d_structs
    {
    };

    /// <summary>
    /// Handle of the loaded 3D API library.
    /// </summary>
    public struct HINSTANCE__
    {
        public int unused;
    };
} // namespace

using System.Diagnostics;

namespace CalmeVan
{
    /// <summary>
    /// Global functionalities of the 3d package
    /// </summary>
    public class Package3dGlobals
    {
        /// <summary>
        /// error code for class Package3d
        /// </summary>
        public enum Package3dErr
        {
            /// <summary>
            /// Error codes run contiguously from -30000 up to -29959, and 0 means success. Loader
            /// and saver return them cast to int, so existing numbers must not change.
            /// </summary>
            Success = 0,                      // 0		no error occured
            Unknown = -30000,                 // -30000	unknown error occured

            ConfMapDataIsNull = -29999,                 // -29999	confidence map could not be created
            ConfMapLoadFailed = -29998,                 // -29998	confidence map load error
            ConfMapSaveFailed = -29997,                 // -29997	confidence map save error

            P3dDataIsNull = -29996,                 // -29996	3D point cloud could not be created
            P3dLoadfailed = -29995,                 // -29995	3D point cloud load error
            P3dSaveFailed = -29994,                 // -29994	3D point cloud save error
            P3dLoadFileSizeNotMatch = -29993,                 // -29993	size of 3D point cloud does not fit the image dimensions

            HeightMapDataIsNull = -29992,                 // -29992	height map could not be created
            HeightMapLoadFailed = -29991,                 // -29991	height map load error
            HeightMapSaveFailed = -29990,                 // -29990	height map save error
            HeightMapSizeOrFormatNotMatch = -29989,                 // -29989	size/format of height map does not fit the image dimensions

            RawImgDataIsNull = -29988,                 // -29988	raw image data are empty
            RawImgCreateSubImgFailed = -29987,                 // -29987	raw sub image creation error
            RawImgSizeNotMatch = -29986,                 // -29986	size of raw image does not fit (image dimensions)
            RawImgGrayScaleNotMatch = -29985,                 // -29985	both images are either both gray scale or both color images
            RawImgAdjustConfigFailed = -29984,                 // -29984	adjust configuration with raw image
            RawImgDataLoadFailed = -29983,                 // -29983	raw image load error
            RawImgDataSaveFailed = -29982,                 // -29982	raw image save error
            /// <summary>
            /// This code has no trailing comment but keeps the contiguous numbering at -29981.
            /// </summary>
            MaskImgDataSaveFailed = -29981,

            RectImgDataIsNull = -29980,                 // -29980	no rectified image data
            RectImgSizeOrFormatNotMatch = -29979,                 // -29979	size or format of rectified image does not match
            RectImgDataLoadFailed = -29978,                 // -29978	load process of rectified image failed
            RectImgDataSaveFailed = -29977,                 // -29977	save process of rectified image failed

            CfgFileNotExist = -29976,                 // -29976	congifuration file not exists
            CfgLoadFailed = -29975,                 // -29975	load process of configuration file failed
            CfgSaveFailed = -29974,                 // -29974	save process of conifguration file failed
            CfgSaveToTempFailed = -29973,                 // -29973	copying configuration file to temp directory failed

            CalibSaveToTempFailed = -29972,                 // -29972	copying calibration file to temp directory failed
            CalibSaveFailed = -29971,                 // -29971	saving calibration to temp file failed
            CalibNotExist = -29970,                 // -29970	no calibration data available

            PackageSavingCancelledByUser = -29969,                 // -29969	saving process of 3d package was canceled by user
            PackageLoadingCancelledByUser = -29968,                 // -29968	loading of 3d package was cancelled by user
            PackageContentNotComplete = -29967,                 // -29967	content of package is not complete
            PackageContentAlreadyExists = -29966,                 // -29966	content of package already exists

            PackageConfigNotExist = -29965,                 // -29965	file of 3d package not exists
            PackageRawImgNotExist = -29964,                 // -29964	raw image of 3d package not exists
            PackageHeightMapNotExist = -29963,                 // -29963	height map of 3d package not exists
            PackageRectImgNotExist = -29962,                 // -29962	rect img of 3d package not exists
            PackageRectImgBNotExist = -29961,                 // -29961	rect img B of 3d package not exists
            PackageConfMapNotExist = -29960,                 // -29960	conf map of 3d package not exists
            PackagePointCloudNotExist = -29959
        }; // -29959	point cloud of 3d package not exists

        /// <summary>
        /// Maps an error code to a user-facing message. A value with no case keeps the initial
        /// "Success" text, which has no trailing space.
        /// </summary>
        public static string getErrInfoFromPackage3d(Package3dErr _err)
        {
            string res = "Success";
            switch (_err)
            {
                // Messages end with a space so several can be joined into one sentence.
                case Package3dErr.Success: res = "Success. ";                                         // 0		no error occured
                    break;
                case Package3dErr.Unknown: res = "Unknown error. ";                                    // -30000	unknown error occured
                    break;
                case Package3dErr.ConfMapDataIsNull: res = "The data of confidence map is not available. ";               // -29999	confidence map could not be created
                    break;
                case Package3dErr.ConfMapLoadFailed: res = "Load process of confidence map failed. ";                     // -29998	confidence map load error
                    break;
                case Package3dErr.ConfMapSaveFailed: res = "Save process of confidence map failed. ";                     // -29997	confidence map save error
                    break;
                case Package3dErr.P3dDataIsNull: res = "Data of point cloud not available. ";                     // -29996	3D point cloud could not be created
                    break;
                case Package3dErr.P3dLoadfailed: res = "Load process of confidence map failed. ";                    // -29995	3D point cloud load error
                    break;
                case Package3dErr.P3dSaveFailed: res = "Save process of confidence map failed. ";                    // -29994	3D point cloud save error
                    break;
                case Package3dErr.P3dLoadFileSizeNotMatch: res = "Data size of point cloud does not match. ";               // -29993	size of 3D point cloud does not fit the image dimensions
                    break;
                case Package3dErr.HeightMapDataIsNull: res = "Data of height map not available. ";                 // -29992	height map could not be created
                    break;
                case Package3dErr.HeightMapLoadFailed: res = "Load process of height map failed. ";                  // -29991	height map load error
                    break;
                case Package3dErr.HeightMapSaveFailed: res = "Save process of height map failed. ";                  // -29990	height map save error
                    break;
                case Package3dErr.HeightMapSizeOrFormatNotMatch: res = "Data size of height map does not match. ";         // -29989	size/format of height map does not fit the image dimensions
                    break;
                case Package3dErr.RectImgDataIsNull: res = "Data of rectified image not available. ";               // -29980	no rectified image data
                    break;
                case Package3dErr.RectImgDataLoadFailed: res = "Load process of rectified image failed. ";             // -29978	load process of rectified image failed
                    break;
                case Package3dErr.RectImgDataSaveFailed: res = "Save process of rectified image failed. ";             // -29977	save process of rectified image failed
                    break;
                case Package3dErr.RectImgSizeOrFormatNotMatch: res = "Data size of rectified image does not match. ";        // -29979	size or format of rectified image does not match
                    break;
                case Package3dErr.RawImgDataIsNull: res = "Data of raw image not available. ";                    // -29988	raw image data are empty
                    break;
                case Package3dErr.RawImgDataLoadFailed: res = "Load process of raw image failed. ";                 // -29983	raw image load error
                    break;
                case Package3dErr.RawImgDataSaveFailed: res = "Save process of raw image failed. ";                 // -29982	raw image save error
                    break;
                case Package3dErr.MaskImgDataSaveFailed: res = "Save Process of Mask image Failed";
                    break;
                case Package3dErr.RawImgSizeNotMatch: res = "Data size of raw image does not match. ";                 // -29986	size of raw image does not fit (image dimensions)
                    break;
                case Package3dErr.RawImgGrayScaleNotMatch: res = "Both images are either both grayscale nor RGB images. "; // -29985	both images are either both gray scale or both color images
                    break;
                case Package3dErr.RawImgCreateSubImgFailed: res = "Create sub image of raw image failed. ";               // -29987	raw sub image creation error
                    break;
                case Package3dErr.RawImgAdjustConfigFailed: res = "Process of adjust config failed after loading raw image. "; // -29984	adjust configuration with raw image
                    break;
                case Package3dErr.CfgFileNotExist: res = "Config file does not exist. ";                             // -29976	congifuration file not exists
                    break;
                case Package3dErr.CfgLoadFailed: res = "Load process of config file failed. ";                      // -29975	load process of configuration file failed
                    break;
                case Package3dErr.CfgSaveFailed: res = "Save process of config file failed. ";                      // -29974	save process of conifguration file failed
                    break;
                case Package3dErr.CfgSaveToTempFailed: res = "Saving config file to temp folder failed. ";          // -29973	copying configuration file to temp directory failed
                    break;
                case Package3dErr.CalibNotExist: res = "Data of calibration not available. ";                     // -29970	no calibration data available
                    break;
                case Package3dErr.CalibSaveFailed: res = "Save process of calibration failed. ";                  // -29971	saving calibration to temp file failed
                    break;
                case Package3dErr.CalibSaveToTempFailed: res = "Saving calibration to temp folder failed. ";          // -29972	copying calibration file to temp directory failed
                    break;
                case Package3dErr.PackageContentAlreadyExists: res = "Package content already exists. ";              // -29966	content of package already exists
                    break;
                case Package3dErr.PackageContentNotComplete: res = "Some content of the 3d package is missing. ";    // -29967	content of package is not complete
                    break;
                case Package3dErr.PackageLoadingCancelledByUser: res = "Loading process is cancelled by user. ";        // -29968	loading of 3d package was cancelled by user
                    break;
                case Package3dErr.PackageSavingCancelledByUser: res = "Saving process is cancelled by user. ";          // -29969	saving process of 3d package was canceled by user
                    break;
                case Package3dErr.PackageConfigNotExist: res = "Config file of the 3d package is missing. ";        // -29965	file of 3d package not exists
                    break;
                case Package3dErr.PackageHeightMapNotExist: res = "Height map of the 3d package is missing. ";       // -29963	height map of 3d package not exists
                    break;
                case Package3dErr.PackageRawImgNotExist: res = "Raw image of the 3d package is missing. ";           // -29964	raw image of 3d package not exists
                    break;
                case Package3dErr.PackageRectImgNotExist: res = "Rectified image of the 3d package is missing. ";    // -29962	rect img of 3d package not exists
                    break;
                case Package3dErr.PackageRectImgBNotExist: res = "Rectified image (B) of the 3d package is missing. "; // -29961	rect img B of 3d package not exists
                    break;
                case Package3dErr.PackageConfMapNotExist: res = "Confidence map of the 3d package is missing. ";   // -29960	conf map of 3d package not exists
                    break;
                case Package3dErr.PackagePointCloudNotExist: res = "Point cloud of the 3d package is missing. ";    // -29959	point cloud of 3d package not exists
                    break;
            }
            return (res);
        }
    }
}

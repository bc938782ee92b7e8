using System;
using System.Linq;
using cSharpWrapper;
namespace CalmeVan
{
    /// <summary>
    /// Local user settings persisted under HKCU; the timestamp entry decides whether the registry
    /// is read at all.
    /// </summary>
    public class ViewerLocalSettings
    {
        public bool m_doSmooth; /// If true, Smoothing will be applied on the pointcloud.
        public bool m_doUseCorPlane; /// If true, the reference plane will be used to orientate the pointcloud when displaying it.
        public float m_outlierInPercentMin; /// All values in the point cloud lower than the given value (in percent) will be removed.
        public float m_outlierInPercentMax; /// All values in the point cloud higher than the given value (in percent) will be removed.
        public bool m_doDisplayAxisScales; /// If true, scales of the axis are displayed on the axes of the pointcloud.
        public int m_resolution3D; /// Resolution of the point cloud in the application.
        public bool m_dispRangeSelected; /// If true, the display range is updated each time a 2D image changes (plane, minmax, colorscheme)
        public int m_timeoutInSec; /// Timeout for camera connection.
        public bool m_hideAxis; /// If true, axes of the point cloud will be hidden.
        public bool m_checkAutoUpdate; /// If true, on start an update check is done.
        public int m_timeStampOfLastUpdateCheck; /// Timestamp of the check, to determine, when the update check shall be done.
        public string m_tempFolder; /// A temporary folder used for local settings.
        private const string regPath = "Software\\LANVOVIO\\3D";   /// Path, where the local settings are stored in the registry.
        public int m_roiRadius; /// Radius of the ROI in pixel.
        public int m_roiForm; /// Form of the ROI. 0: rectangle, 1: elliptical.

        /// <summary>
        /// Constructor for a class containing all the local user settings that will be loaded from/saved to the registry.
        /// </summary>
        public ViewerLocalSettings()
        {
            string timeStampOfLastUpdateCheck = null;
            // A missing timestamp entry or a stored "0" both mean nothing was saved yet, so
            // defaults are used instead of parsing the registry.
            if (!helper.getRegKeyVal(ref timeStampOfLastUpdateCheck, "HKCU", regPath, "timeStampOfLastUpdateCheck", "0")
                || timeStampOfLastUpdateCheck == "0")
            {
                // there was no entry found in the registry -> setting the default values
                setDefaultLocalSettings();
            }
            else
            {
                loadLocalSettingsFromRegistry();
            }
        }

        /// <summary>
        /// Constructor for a class containing all the local user settings that will be loaded from/saved to the registry.
        /// Sets the values to the object given.
        /// </summary>
        /// <param name="_localSettings"> Object which values are taken.</param>
        public ViewerLocalSettings(ViewerLocalSettings _localSettings)
        {
            // Field-by-field copy; a new setting must be added here as well as to the defaults,
            // the writer and the loader.
            m_doSmooth = _localSettings.m_doSmooth;
            m_doUseCorPlane = _localSettings.m_doUseCorPlane;
            m_outlierInPercentMin = _localSettings.m_outlierInPercentMin;
            m_outlierInPercentMax = _localSettings.m_outlierInPercentMax;
            m_doDisplayAxisScales = _localSettings.m_doDisplayAxisScales;
            m_resolution3D = _localSettings.m_resolution3D;
            m_dispRangeSelected = _localSettings.m_dispRangeSelected;
            m_timeoutInSec = _localSettings.m_timeoutInSec;
            m_hideAxis = _localSettings.m_hideAxis;
            m_checkAutoUpdate = _localSettings.m_checkAutoUpdate;
            m_tempFolder = _localSettings.m_tempFolder;
            m_timeStampOfLastUpdateCheck = _localSettings.m_timeStampOfLastUpdateCheck;
            m_roiForm = _localSettings.m_roiForm;
            m_roiRadius = _localSettings.m_roiRadius;
        }

        /// <summary>
        /// Sets the default values for all the local settings.
        /// </summary>
        public void setDefaultLocalSettings()
        {
            m_doSmooth = false;
            m_doUseCorPlane = false;
            m_outlierInPercentMin = 0.0f;
            // The outlier range defaults to 0 to 100 percent, so no points are removed.
            m_outlierInPercentMax = 100.0f;
            m_doDisplayAxisScales = true;
            m_resolution3D = 10;
            m_dispRangeSelected = true;
            m_timeoutInSec = 120;
            m_hideAxis = false;
            m_checkAutoUpdate = true;
            m_timeStampOfLastUpdateCheck = 0;
            // GetTempPath already ends with a separator, so the subfolder is appended directly and
            // keeps a trailing backslash.
            m_tempFolder = System.IO.Path.GetTempPath() + @"Lanvovio\3D\";
            m_roiForm = (int)pcmRoiType.SQUARE;
            m_roiRadius = 10;
        }

        /// <summary>
        /// Writes all the local settings of the class to the registry.
        /// </summary>
        public void writeLocalSettingsToRegistry()
        {
            // Booleans are stored as "1" or "0"; the loader treats anything other than "1" as
            // false.
            if (m_doSmooth)
            {
                helper.setRegKeyVal(regPath, "doSmooth", "1");
            }
            else
            {
                helper.setRegKeyVal(regPath, "doSmooth", "0");
            }

            if (m_doUseCorPlane)
            {
                helper.setRegKeyVal(regPath, "doUseCorPlane", "1");
            }
            else
            {
                helper.setRegKeyVal(regPath, "doUseCorPlane", "0");
            }

            // Floats are written with one decimal, so finer values are rounded on save; the text
            // uses the current culture's decimal separator, which float.Parse on load also relies
            // on.
            String strOutlierPercentMin = m_outlierInPercentMin.ToString("0.0");
            helper.setRegKeyVal(regPath, "outlierPercentMin", strOutlierPercentMin);

            String strOutlierPercentMax = m_outlierInPercentMax.ToString("0.0");
            helper.setRegKeyVal(regPath, "outlierPercentMax", strOutlierPercentMax);

            if (m_doDisplayAxisScales)
            {
                helper.setRegKeyVal(regPath, "doDisplayAxisScales", "1");
            }
            else
            {
                helper.setRegKeyVal(regPath, "doDisplayAxisScales", "0");
            }

            String strResolution3D = m_resolution3D.ToString();
            helper.setRegKeyVal(regPath, "resolution3D", strResolution3D);

            if (m_dispRangeSelected)
            {
                helper.setRegKeyVal(regPath, "dispRangeSelected", "1");
            }
            else
            {
                helper.setRegKeyVal(regPath, "dispRangeSelected", "0");
            }

            String strTimeout = m_timeoutInSec.ToString();
            helper.setRegKeyVal(regPath, "timeoutInSec", strTimeout);

            if (m_hideAxis)
            {
                helper.setRegKeyVal(regPath, "hideAxis", "1");
            }
            else
            {
                helper.setRegKeyVal(regPath, "hideAxis", "0");
            }

            if (m_checkAutoUpdate)
            {
                helper.setRegKeyVal(regPath, "checkAutoUpdate", "1");
            }
            else
            {
                helper.setRegKeyVal(regPath, "checkAutoUpdate", "0");
            }

            // A null folder is not written, so any earlier registry value stays and is read back
            // on the next load.
            if (m_tempFolder != null)
            {
                helper.setRegKeyVal(regPath, "tempFolder", m_tempFolder);
            }

            // The timestamp of the last update check is not written here, so the constructor only
            // loads from the registry once that entry has been set elsewhere.
            helper.setRegKeyVal(regPath, "roiRadius", m_roiRadius.ToString());
            helper.setRegKeyVal(regPath, "roiForm", m_roiForm.ToString());
        }

        /// <summary>
        /// Loads all the local settings of the class from the registry.
        /// </summary>
        public void loadLocalSettingsFromRegistry()
        {
            // One buffer is reused for each read; each getRegKeyVal call passes its own fallback
            // default when the entry is missing.
            string settingValue = "";
            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "doSmooth", "0");
            m_doSmooth = (settingValue == "1") ? true : false;

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "doUseCorPlane", "0");
            m_doUseCorPlane = (settingValue == "1") ? true : false;

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "outlierPercentMin", "0");
            // float.Parse and int.Parse throw on a malformed registry value, which aborts loading
            // of all later settings.
            m_outlierInPercentMin = float.Parse(settingValue);

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "outlierPercentMax", "100");
            m_outlierInPercentMax = float.Parse(settingValue);

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "doDisplayAxisScales", "1");
            m_doDisplayAxisScales = (settingValue == "1") ? true : false;

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "resolution3D", "10");
            m_resolution3D = int.Parse(settingValue);

            // The fallback here is "0", unlike the default of true in setDefaultLocalSettings.
            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "dispRangeSelected", "0");
            m_dispRangeSelected = (settingValue == "1") ? true : false;

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "timeoutInSec", "120");
            m_timeoutInSec = int.Parse(settingValue);

            // The fallback here is "1", unlike the default of false in setDefaultLocalSettings.
            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "hideAxis", "1");
            m_hideAxis = (settingValue == "1") ? true : false;

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "checkAutoUpdate", "1");
            m_checkAutoUpdate = (settingValue == "1") ? true : false;

            // Reads straight into the field, with the same folder that setDefaultLocalSettings
            // uses as fallback.
            helper.getRegKeyVal(ref m_tempFolder, "HKCU", regPath, "tempFolder", System.IO.Path.GetTempPath() + @"Lanvovio\3D\");

            string strTimeStampOfLastUpdateCheck = "";
            helper.getRegKeyVal(ref strTimeStampOfLastUpdateCheck, "HKCU", regPath, "timeStampOfLastUpdateCheck", "0");
            m_timeStampOfLastUpdateCheck = int.Parse(strTimeStampOfLastUpdateCheck);

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "roiRadius", "10");
            m_roiRadius = int.Parse(settingValue);

            helper.getRegKeyVal(ref settingValue, "HKCU", regPath, "roiForm", "0");
            m_roiForm = int.Parse(settingValue);
        }
    }
}

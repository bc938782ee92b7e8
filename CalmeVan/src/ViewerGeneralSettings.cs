using System;
using System.Windows.Forms;
using System.IO;
using cSharpWrapper;
namespace CalmeVan
{
    /// <summary>
    /// Holds the general viewer settings that are not stored in the registry; every instance starts
    /// from the fixed defaults set by the parameterless constructor.
    /// </summary>
    public class ViewerGeneralSettings
    {
        public int m_imgChannel; /// Amount of channels, 3 if color, 1 if grayscale.
        public int m_imgBPP; /// Bits per pixel of the image.
        public string m_errTextLang; /// Language to display the error messages in.
        public int m_errTextMaxLength; /// Maximum length of the error textbox.       
        public string m_defaultConfigFile; /// Path to the public folder configuration file.       
        public string m_defaultCalibFile; /// Path to the public folder calibration file.

        /// <summary>
        /// Constructor for a class containing all the general user settings.
        /// Sets the default settings.
        /// </summary>
        public ViewerGeneralSettings()
        {
            // Channel count and bits per pixel go together: 3 channels at 8 bits each gives the 24
            // set below.
            m_imgChannel = 3;
            m_imgBPP = 24;
            m_errTextLang = "EN";
            m_errTextMaxLength = 2000;

            // The path separator is added here, so the public folder path is expected without a
            // trailing backslash.
            String publicFolder = helper.getPublicFolderPath();
            m_defaultConfigFile = System.IO.Path.Combine(publicFolder, "defaultConfig.ini");
            m_defaultCalibFile = System.IO.Path.Combine(publicFolder, "defaultCalibration.ini");
        }

        /// <summary>
        /// Constructor for a class containing all the general settings.
        /// Sets the values to the object given.
        /// </summary>
        /// <param name="_settings"> Object which values are taken.</param>
        public ViewerGeneralSettings(ViewerGeneralSettings _settings)
        {
            // Field-by-field copy; a new field must be added here too or copies will keep its
            // default.
            m_imgChannel = _settings.m_imgChannel;
            m_imgBPP = _settings.m_imgBPP;
            m_errTextLang = _settings.m_errTextLang;
            m_errTextMaxLength = _settings.m_errTextMaxLength;
            m_defaultConfigFile = _settings.m_defaultConfigFile;
            m_defaultCalibFile = _settings.m_defaultCalibFile;
        }
    }
}

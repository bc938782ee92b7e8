/*
 * Holds the viewer configuration that the main program also uses: the wrapper API instance, the
 * camera connection list, a developer flag, the current config file path and two settings objects.
 * The copy constructor builds a separate instance from an existing one, copying each member
 * through its own copy constructor or element by element.
 */
using CalmeVan;
using System;
using cSharpWrapper;

namespace CalmeVan
{
    public class config3DViewer
    {
        public cSharpWrapperApi api; // instance to common with main
        public CamConnectionInfo[] camConnInfoArr; // instance to common with main
        public Boolean enableDevloperMode; // common with main
        public string m_curConfigFileStr;

        public ViewerLocalSettings m_localSettings;
        public ViewerGeneralSettings m_generalSettings;
        /// <summary>
        /// Starts with no API and no cameras; the current config file defaults to the general
        /// settings' default file.
        /// </summary>
        public config3DViewer()
        {
            api = null;
            camConnInfoArr = null;
            enableDevloperMode = false;
            m_localSettings = new ViewerLocalSettings();
            m_generalSettings = new ViewerGeneralSettings();
            m_curConfigFileStr = m_generalSettings.m_defaultConfigFile;
        }
        public config3DViewer (config3DViewer _viewerCfg)
        {
            api = new cSharpWrapperApi(_viewerCfg.api);
            // A null camera array in the source leaves this one null.
            if (_viewerCfg.camConnInfoArr != null)
            {
                int count = _viewerCfg.camConnInfoArr.Length;
                camConnInfoArr = new CamConnectionInfo[count];
                for (int i = 0; i < count; i++)
                {
                    camConnInfoArr[i] = _viewerCfg.camConnInfoArr[i];
                }
            }
            

            m_localSettings = new ViewerLocalSettings(_viewerCfg.m_localSettings);
            m_generalSettings = new ViewerGeneralSettings(_viewerCfg.m_generalSettings);

            this.enableDevloperMode = _viewerCfg.enableDevloperMode;
            m_curConfigFileStr = _viewerCfg.m_curConfigFileStr;
        }
    }
}

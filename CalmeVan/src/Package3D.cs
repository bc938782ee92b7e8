/*
 * Loads, checks and saves one package made of a config file, a raw image and optional parts
 * (height map, rectified images A and B, point cloud, confidence map), one field per part. Loading
 * first checks for and loads the config, then checks that every part enabled by a calc flag
 * exists, and reads data only once all checks pass. Load and save return the first non-success
 * code as an int and stop there, so parts handled earlier stay filled or written.
 * packageContentAlreadyExists only reports whether any target file of the package is already
 * present.
 */
namespace CalmeVan
{
    /// <summary>
    /// This class bundles all data which belong to a certain binary (*.3Db) package
    /// </summary>
    public class Package3D
    {
        /// <summary>
        /// Holds the status of the last load or save step. A missing-file return does not store its
        /// code here, so m_res then stays Success.
        /// </summary>
        public Package3dGlobals.Package3dErr m_res;
        public CImgConfig m_imgCfg = new CImgConfig();
        public CImgRaw m_imgRaw = new CImgRaw();
        public CImgRect m_imgRect = new CImgRect();
        /// <summary>
        /// Kept apart from m_imgRect and used only with channel B, so the two rectified images each
        /// have their own instance.
        /// </summary>
        public CImgRect m_imgRectB = new CImgRect();
        public CImgHeightMap m_imgHeightMap = new CImgHeightMap();
        public CImgConfMap m_imgConfMap = new CImgConfMap();
        public CImgP3d m_imgP3d = new CImgP3d();

        public Package3D()
        {
        }

        public int loadComputed3DPackage(ref config3DViewer _lastConfig, ref config3DViewer _configuration, string _packageName, bool _isOffline)
        {
            // Reset so that a result from an earlier call does not remain.
            m_res = Package3dGlobals.Package3dErr.Success;

            // check that the config file exists and load it
            bool existed = m_imgCfg.sourceFileExists(_configuration, _packageName);
            if (!existed) return (int)Package3dGlobals.Package3dErr.PackageConfigNotExist;

            // The configuration is passed by ref and every calc flag below is read after this
            // call, so whatever this load writes into _configuration decides which parts are
            // checked and loaded.
            m_res = m_imgCfg.loadDataFrom(ref _configuration, _packageName, _isOffline);
            if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;

            // check that all required content of the package exists
            existed = m_imgRaw.sourceFileExists(_configuration, _packageName);
            // The raw image is required whatever the flags are, while each part below is checked
            // only when its calc flag is set.
            if (!existed) return (int)Package3dGlobals.Package3dErr.PackageRawImgNotExist;

            if (_configuration.api.config.doCalcHeightImage)
            {
                existed = m_imgHeightMap.sourceFileExists(_packageName);
                if (!existed) return (int)Package3dGlobals.Package3dErr.PackageHeightMapNotExist;
            }

            if (_configuration.api.config.doCalc3DPoints)
            {
                existed = m_imgP3d.sourceFileExists(_packageName);
                if (!existed) return (int)Package3dGlobals.Package3dErr.PackagePointCloudNotExist;
            }

            if (_configuration.api.config.doCalcRectifiedImage)
            {
                existed = m_imgRect.sourceFileExists(_packageName, (int)CImgRect.RectColorChannel.RectColorChannelA);
                if (!existed) return (int)Package3dGlobals.Package3dErr.PackageRectImgNotExist;
            }

            if (_configuration.api.config.doCalcRectifiedImageB)
            {
                existed = m_imgRectB.sourceFileExists(_packageName, (int)CImgRect.RectColorChannel.RectColorChannelB);
                if (!existed) return (int)Package3dGlobals.Package3dErr.PackageRectImgBNotExist;
            }

            if (_configuration.api.config.doCalcConfMap)
            {
                existed = m_imgConfMap.sourceFileExists(_packageName);
                if (!existed) return (int)Package3dGlobals.Package3dErr.PackageConfMapNotExist;
            }

            // load the content of the package
            m_res = m_imgRaw.loadDataFrom(ref _lastConfig, ref _configuration, _packageName, _isOffline);
            if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;

            if (_configuration.api.config.doCalcHeightImage)
            {
                m_res = m_imgHeightMap.loadDataFrom(_configuration, _packageName);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            if (_configuration.api.config.doCalcRectifiedImage)
            {
                m_res = m_imgRect.loadDataFrom(_configuration, _packageName, (int)CImgRect.RectColorChannel.RectColorChannelA);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            if (_configuration.api.config.doCalcRectifiedImageB)
            {
                m_res = m_imgRectB.loadDataFrom(_configuration, _packageName, (int)CImgRect.RectColorChannel.RectColorChannelB);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            // The point cloud is loaded after the rectified images, which is not the order of the
            // checks above. A failure here leaves the parts loaded before it in place.
            if (_configuration.api.config.doCalc3DPoints)
            {
                m_res = m_imgP3d.loadDataFrom(_configuration, _packageName);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            if (_configuration.api.config.doCalcConfMap)
            {
                // The result is not tested here because it is returned unchanged at the end.
                m_res = m_imgConfMap.loadDataFrom(_configuration, _packageName);
            }

            return (int)m_res;
        }

        /// <summary>
        /// Check if content of package already exists (some content missing in package is possible)
        /// </summary>
        public bool packageContentAlreadyExists(config3DViewer _configuration, string _packageName)
        {
            // Starts false and ORs in each check, so the result is true if any single target file
            // exists. For example, with only the height map present the result is true. The height
            // map is checked whatever doCalcHeightImage is, and the mask only when the raw image
            // holds a mask.
            bool existed = false;

            existed |= m_imgCfg.targetFileExists(_configuration, _packageName);
            existed |= m_imgRaw.targetFileExists(_configuration, _packageName);
            existed |= m_imgHeightMap.targetFileExists(_packageName);
            if (m_imgRaw.m_MaskImg_24bit != null)
            {
                existed |= m_imgRaw.targetMaskFileExists(_packageName);
            }
            if (_configuration.api.config.doCalcRectifiedImage)
            {
                existed |= m_imgRect.targetFileExists(_packageName, (int)(CImgRect.RectColorChannel.RectColorChannelA));
            }
            if (_configuration.api.config.doCalcRectifiedImageB)
            {
                existed |= m_imgRectB.targetFileExists(_packageName, (int)(CImgRect.RectColorChannel.RectColorChannelB));
            }
            if (_configuration.api.config.doCalc3DPoints)
            {
                existed |= m_imgP3d.targetFileExists(_packageName);
            }
            if (_configuration.api.config.doCalcConfMap)
            {
                existed |= m_imgConfMap.targetFileExists(_packageName);
            }

            return existed;
        }

        public int saveComputed3DPackage(config3DViewer _configuration, string _packageName, bool _isOffline)
        {
            m_res = Package3dGlobals.Package3dErr.Success;

            // Save config file to packaged.
            m_res = m_imgCfg.saveDataTo(_configuration, _packageName, _isOffline);
            // The config is written first, so a failure here returns before any image is saved.
            if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;

            // save raw and height image to package
            m_res = m_imgRaw.saveDataAs(_configuration, _packageName);
            if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;

            // The raw image is always saved. Each optional part is saved only when its calc flag
            // is set, in the same order as loading.
            if (_configuration.api.config.doCalcHeightImage)
            {
                m_res = m_imgHeightMap.saveDataAs(_configuration, _packageName);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            // write rect A
            if (_configuration.api.config.doCalcRectifiedImage)
            {
                m_res = m_imgRect.saveDataAs(_configuration, _packageName, (int)CImgRect.RectColorChannel.RectColorChannelA);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            // write rect B
            if (_configuration.api.config.doCalcRectifiedImageB)
            {
                m_res = m_imgRectB.saveDataAs(_configuration, _packageName, (int)CImgRect.RectColorChannel.RectColorChannelB);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            if (_configuration.api.config.doCalc3DPoints)
            {
                m_res = m_imgP3d.saveDataAs(_configuration, _packageName);
                if (m_res != Package3dGlobals.Package3dErr.Success) return (int)m_res;
            }

            if (_configuration.api.config.doCalcConfMap)
            {
                // The last step, so its result becomes the return value without a separate check.
                m_res = m_imgConfMap.saveDataAs(_configuration, _packageName);
            }

            return (int)m_res;
        }

    }
}

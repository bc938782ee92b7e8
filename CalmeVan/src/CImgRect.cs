/*
 * Loads and saves one rectified texture image of a 3D package, chosen by _rectChoice: 0 selects
 * the "_tex" image and any other value selects the "_texB" image. A ".dalvinia" package keeps the
 * texture as a loose file next to it, and sourceFileExists or targetFileExists stores that file's
 * path in m_componentFilePath. Any other path is treated as a zip archive searched by entry
 * suffix. Saving and loading do nothing and return Success unless the configuration enables
 * doCalcRectifiedImage or doCalcRectifiedImageB.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace CalmeVan
{
    public class CImgRect
    {
        /// <summary>
        /// Values 0 and 1 correspond to the _rectChoice codes for the "_tex" and "_texB" images.
        /// </summary>
        public enum RectColorChannel
        {
            RectColorChannelA = 0,
            RectColorChannelB = 1
        }

        /// <summary>
        /// The texture bitmap. In the zip branch each matching entry replaces it, so the last match
        /// in entry order wins.
        /// </summary>
        public System.Drawing.Bitmap m_rectImg = null;
        /// <summary>
        /// Backing stream for a Bitmap decoded from a zip entry. The Bitmap keeps reading from the
        /// stream it was built on, so the stream is held in a field and not disposed after
        /// decoding.
        /// </summary>
        private System.IO.Stream m_stream = null;
        /// <summary>
        /// Written only by sourceFileExists and targetFileExists; loading and saving read it in the
        /// ".dalvinia" layout.
        /// </summary>
        private string m_componentFilePath = "";

        public CImgRect()
        {
        }

        /// <summary>
        /// Sets m_componentFilePath only for a ".dalvinia" package, and both loading and saving depend
        /// on that path.
        /// </summary>
        public bool sourceFileExists(string _packageName, int _rectChoice = 0)
        {
            string fileExtension = "_tex.png";
            // Any nonzero choice selects B, so 1 and 2 both give "_texB.png".
            if (_rectChoice != 0)
            {
                fileExtension = "_texB.png";
            }

            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {
                var lastIndex = _packageName.LastIndexOf("_p3d.dalvinia");
                var subString = _packageName.Substring(0, lastIndex);

                m_componentFilePath = subString + fileExtension;

                if (File.Exists(m_componentFilePath) == true)
                    return true;
                else
                {
                    // The .bmp fallback keeps the same A/B choice, and the field holds the .bmp
                    // path even when false is returned.
                    fileExtension = _rectChoice == 0 ? "_tex.bmp" : "_texB.bmp";
                    m_componentFilePath = subString + fileExtension;

                    return File.Exists(m_componentFilePath);
                }

            }
            else
            {
                Boolean fileExists = false;

                using (ZipArchive zipFile = ZipFile.OpenRead(_packageName))
                {
                    foreach (ZipArchiveEntry entry in zipFile.Entries)
                    {
                        // Only the PNG suffix is accepted in zip archives. "run1_texB.png" does
                        // not end in "_tex.png", so neither choice matches the other's entry.
                        if (entry.FullName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                        {
                            fileExists = true;
                        }
                    }

                    return fileExists;
                }
            }
        }

        /// <summary>
        /// Sets the PNG path that saveDataAs writes to, so it must run before saving a ".dalvinia"
        /// package.
        /// </summary>
        public bool targetFileExists(string _packageName, int _rectChoice = 0)
        {
            string fileExtension = "_tex.png";
            if (_rectChoice != 0)
            {
                fileExtension = "_texB.png";
            }

            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {
                var lastIndex = _packageName.LastIndexOf("_p3d.dalvinia");
                var subString = _packageName.Substring(0, lastIndex);

                m_componentFilePath = subString + fileExtension;

                return File.Exists(m_componentFilePath);
            }
            else
            {
                // Zip packages have no component path to set, so false is returned without opening
                // the archive.
                return false;
            }
        }

        /// <summary>
        /// Writes m_rectImg as PNG: to m_componentFilePath for ".dalvinia", or as an entry named
        /// after the package for a zip. Returns RectImgDataIsNull when there is no image. Either
        /// enable flag is enough to save, whichever texture _rectChoice selects.
        /// </summary>
        public Package3dGlobals.Package3dErr saveDataAs(config3DViewer _configuration, string _packageName, int _rectChoice = 0)
        {
            string fileExtension = "_tex.png";
            if (_rectChoice != 0)
            {
                fileExtension = "_texB.png";
            }

            if (_configuration.api.config.doCalcRectifiedImage || _configuration.api.config.doCalcRectifiedImageB)
            {
                if (m_rectImg != null)
                {
                    if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
                    {
                        try
                        {
                            m_rectImg.Save(m_componentFilePath, System.Drawing.Imaging.ImageFormat.Png);
                            return Package3dGlobals.Package3dErr.Success;
                        }
                        catch (Exception)
                        {
                            return Package3dGlobals.Package3dErr.RectImgDataSaveFailed;
                        }
                    }
                    else
                    {
                        try
                        {
                            using (MemoryStream m_memoryStreamA = new MemoryStream())
                            {
                                m_rectImg.Save(m_memoryStreamA, System.Drawing.Imaging.ImageFormat.Png);
                                // Rewound so that CopyTo sends the whole encoded PNG into the
                                // entry.
                                m_memoryStreamA.Seek(0, SeekOrigin.Begin);

                                // For "C:\m\run1.zip" and choice 1 the entry is "run1_texB.png".
                                // ZipArchive adds it even when an entry with that name already
                                // exists.
                                string entryNameA = Path.GetFileNameWithoutExtension(_packageName) + fileExtension;

                                using (FileStream m_fileStreamA = new FileStream(_packageName, FileMode.OpenOrCreate))
                                {
                                    using (ZipArchive outStreamOnArchiveA = new ZipArchive(m_fileStreamA, ZipArchiveMode.Update, true))
                                    {
                                        using (Stream entryOutStreamA = outStreamOnArchiveA.CreateEntry(entryNameA, CompressionLevel.Optimal).Open())
                                        {
                                            m_memoryStreamA.CopyTo(entryOutStreamA);
                                            entryOutStreamA.Close();
                                        }
                                    }
                                    m_fileStreamA.Close();
                                }
                            }
                            return Package3dGlobals.Package3dErr.Success;
                        }
                        catch (Exception)
                        {
                            return Package3dGlobals.Package3dErr.RectImgDataSaveFailed;
                        }
                    }
                }
                else
                {
                    return Package3dGlobals.Package3dErr.RectImgDataIsNull;
                }
            }
            else
            {
                return Package3dGlobals.Package3dErr.Success;
            }
        }

        /// <summary>
        /// Loads m_rectImg for the chosen texture. The ".dalvinia" branch reads the path set by
        /// sourceFileExists and checks format and height; the zip branch only decodes the image.
        /// </summary>
        public Package3dGlobals.Package3dErr loadDataFrom(config3DViewer _configuration, string _packageName, int _rectChoice = 0)
        {
            string fileExtension = "_tex.png";
            if (_rectChoice != 0)
            {
                fileExtension = "_texB.png";
            }

            if (_configuration.api.config.doCalcRectifiedImage || _configuration.api.config.doCalcRectifiedImageB)
            {
                if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
                {
                    try
                    {
                        Boolean isGray = false;
                        helper.loadBmpWithoutLocking(ref m_rectImg, m_componentFilePath, ref isGray);

                        int width = 0;
                        int height = 0;

                        // With roiEnable the expected size is the ROI size, otherwise the full
                        // image size; only the height is used in the check below.
                        if (_configuration.api.config.roiEnable)
                        {
                            width = _configuration.api.config.roiWidth;
                            height = _configuration.api.config.roiHeight;
                        }
                        else
                        {
                            width = _configuration.api.config.imgWidth;
                            height = _configuration.api.config.imgHeight;
                        }

                        // The texture must be 24-bit RGB and exactly as tall as expected. Example:
                        // with roiEnable and roiHeight 600, a 24bpp image 600 high is accepted,
                        // and an 8-bit indexed image of the same size returns
                        // RectImgSizeOrFormatNotMatch.
                        if (m_rectImg != null &&
                            m_rectImg.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb &&
                            m_rectImg.Height == height)
                        {
                            return Package3dGlobals.Package3dErr.Success;
                        }
                        else
                        {
                            return Package3dGlobals.Package3dErr.RectImgSizeOrFormatNotMatch;
                        }
                    }
                    catch (Exception)
                    {
                        return Package3dGlobals.Package3dErr.RectImgDataLoadFailed;
                    }
                }
                else
                {
                    try
                    {
                        using (ZipArchive zipFile = ZipFile.OpenRead(_packageName))
                        {
                            foreach (ZipArchiveEntry entry in zipFile.Entries)
                            {
                                if (entry.FullName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                                {
                                    // A new stream is created for each match, and the Bitmap built
                                    // on it reads from it later, so it is not disposed here.
                                    m_stream = new MemoryStream();
                                    using (Stream entryStream = entry.Open())
                                    {
                                        entryStream.CopyTo(m_stream);
                                    }
                                    m_stream.Position = 0;

                                    m_rectImg = new System.Drawing.Bitmap(m_stream);
                                }
                            }

                            // Success is returned even when no entry matched, and m_rectImg then
                            // keeps whatever it held before.
                            return Package3dGlobals.Package3dErr.Success;
                        }
                    }
                    catch (Exception)
                    {
                        return Package3dGlobals.Package3dErr.RectImgDataLoadFailed;
                    }
                }
            }
            else
            {
                return Package3dGlobals.Package3dErr.Success;
            }
        }
    }
}

/*
 * Reads, checks and writes the raw camera images of a 3D package in one of two layouts: loose
 * image files whose names come from a "_p3d.dalvinia" package path, or entries inside a zip
 * archive. For the loose layout the path methods must run first. They store the component paths in
 * fields, and saveDataAs and loadDataFrom use those fields without working the paths out again.
 * loadDataFrom fills the source and mask bitmaps, checks their sizes against the configuration,
 * cuts one strip of width imgWidth per camera into the cut fields, and then passes the first
 * source image to helper.adjustCurrentConfig. The bitmaps and paths are public fields that all
 * methods share, and they keep their values between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace CalmeVan
{
    /// <summary>
    /// Holds the raw camera images of one package: a single side-by-side image for one camera (_AB)
    /// or one image per camera (_A, _B), plus an optional mask. A package is either a ".dalvinia" file
    /// with loose images beside it, or any other path, which is opened as a zip archive.
    /// </summary>
    public class CImgRaw
    {
        /// <summary>
        /// First raw image. With one camera it holds the whole side-by-side image, and both strips
        /// are cut from it; with more cameras it holds camera A's image.
        /// </summary>
        public System.Drawing.Bitmap m_sourceImgA = null;
        /// <summary>
        /// Camera B's image. It is read only when numCams is not 1, and it is written to a zip only
        /// when numCams is exactly 2.
        /// </summary>
        public System.Drawing.Bitmap m_sourceImgB = null;
        /// <summary>
        /// Optional mask. If it is null when a ".dalvinia" package is saved, the "_Mask.png" file
        /// beside the package is deleted; in the zip layout no mask entry is written.
        /// </summary>
        public System.Drawing.Bitmap m_MaskImg_24bit = null;
        /// <summary>
        /// Strip of width imgWidth that starts at offsetImageA and spans the full height, cut by
        /// loadDataFrom.
        /// </summary>
        public System.Drawing.Bitmap m_cutSourceImgA = null;
        /// <summary>
        /// Strip that starts at offsetImageB. With two cameras it is cut from m_sourceImgB but
        /// takes its height from m_sourceImgA, and the earlier size check makes those two heights
        /// equal.
        /// </summary>
        public System.Drawing.Bitmap m_cutSourceImgB = null;
        /// <summary>
        /// Path of the single side-by-side image used with one camera. When reading it may end up
        /// as the .bmp name; when saving it is always the .png name.
        /// </summary>
        public string m_componentFilePath = "";
        public string m_componentFilePathA = "";
        public string m_componentFilePathB = "";
        /// <summary>
        /// An empty string means sourceFileExists found no mask file next to the package, so
        /// loadDataFrom skips the mask and maskImgUsable stays false.
        /// </summary>
        public string m_componentFilePathMask = "";
        /// <summary>
        /// Grayscale flag of image A. In the zip branch it is true only for an 8-bit indexed pixel
        /// format; in the loose two-camera branch image B's flag must match it.
        /// </summary>
        public bool m_isGray;

        public CImgRaw()
        {
        }
        /// <summary>
        /// Resolves and records the component paths that loadDataFrom later reads, so it must run
        /// before loading a ".dalvinia" package. Returns true only if every raw image the camera count
        /// needs is present.
        /// </summary>
        public bool sourceFileExists(config3DViewer _configuration, string _packageName)
        {
            // The comparison is case-sensitive, so any extension other than exactly ".dalvinia"
            // sends the path to the zip branch below.
            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {
                // The package name ends in "_p3d.dalvinia": CImgConfig.sourceFileExists, checked
                // first, refuses any other ".dalvinia" name. For "C:\m\run1_p3d.dalvinia" the base
                // is "C:\m\run1", so the images are "C:\m\run1_AB.png" and so on.
                var lastIndex = _packageName.LastIndexOf("_p3d.dalvinia");
                var subString = _packageName.Substring(0, lastIndex);

                // The mask path is set only when the file exists and is cleared otherwise, so a
                // path left by an earlier package is not reused.
                m_componentFilePathMask = "";
                if (File.Exists(subString + "_Mask.png"))
                {
                    m_componentFilePathMask = subString + "_Mask.png";
                }

                // With one camera both views sit in one image, so only the _AB file is needed.
                if (_configuration.api.config.numCams == 1)
                {
                    m_componentFilePath = subString + "_AB.png";

                    // PNG is tried first. If it is missing, the field is switched to the .bmp
                    // name, so the field holds the .bmp path even when neither file exists and
                    // false is returned.
                    if (File.Exists(m_componentFilePath) == true)
                        return true;
                    else
                    {
                        m_componentFilePath = subString + "_AB.bmp";

                        return File.Exists(m_componentFilePath);
                    }
                }
                else
                {
                    m_componentFilePathA = subString + "_A.png";
                    m_componentFilePathB = subString + "_B.png";

                    // Both images must exist in the same format. An _A.png next to an _B.bmp
                    // returns false, because the fallback checks the two .bmp names together.
                    if (File.Exists(m_componentFilePathA) == true && File.Exists(m_componentFilePathB) == true)
                        return true;
                    else
                    {
                        m_componentFilePathA = subString + "_A.bmp";
                        m_componentFilePathB = subString + "_B.bmp";

                        return File.Exists(m_componentFilePathA) == true && File.Exists(m_componentFilePathB) == true;
                    }
                }
            }
            else
            {
                // In the zip layout, entry names are matched case-insensitively by suffix, at any
                // folder depth, so "run1_AB.png" and "sub/x_ab.PNG" both count. Only .png entries
                // are accepted, and no paths are stored.
                Boolean aFileExists = false;
                Boolean bFileExists = false;

                // ZipFile.OpenRead throws when the file is missing or is not a valid archive, and
                // the exception reaches the caller because nothing here catches it.
                using (ZipArchive zipFile = ZipFile.OpenRead(_packageName))
                {
                    if (_configuration.api.config.numCams == 1)
                    {
                        foreach (ZipArchiveEntry entry in zipFile.Entries)
                        {
                            if (entry.FullName.EndsWith("_AB.png", StringComparison.OrdinalIgnoreCase))
                            {
                                aFileExists = true;
                            }
                        }

                        if (aFileExists == true)
                            return true;
                        else
                            return false;

                    }
                    else
                    {
                        foreach (ZipArchiveEntry entry in zipFile.Entries)
                        {
                            // "x_AB.png" ends in neither "_A.png" nor "_B.png", so a one-camera
                            // entry never satisfies this two-camera check.
                            if (entry.FullName.EndsWith("_A.png", StringComparison.OrdinalIgnoreCase))
                            {
                                aFileExists = true;
                            }
                            if (entry.FullName.EndsWith("_B.png", StringComparison.OrdinalIgnoreCase))
                            {
                                bFileExists = true;
                            }
                        }

                        // Non-short-circuit & applied to two flags that are already computed; the
                        // result is the same as with &&.
                        return aFileExists & bFileExists;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the PNG target paths that saveDataAs writes to for a ".dalvinia" package, so it must
        /// run before saving. It reports whether those files already exist; it does not report
        /// whether saving is possible.
        /// </summary>
        public bool targetFileExists(config3DViewer _configuration, string _packageName)
        {
            // Unlike sourceFileExists there is no .bmp fallback, because saving always writes PNG.
            // The mask path is left as it is here; targetMaskFileExists sets it.
            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {
                var lastIndex = _packageName.LastIndexOf("_p3d.dalvinia");
                var subString = _packageName.Substring(0, lastIndex);

                if (_configuration.api.config.numCams == 1)
                {
                    m_componentFilePath = subString + "_AB.png";

                    return File.Exists(m_componentFilePath);
                }
                else
                {
                    m_componentFilePathA = subString + "_A.png";
                    m_componentFilePathB = subString + "_B.png";

                    return File.Exists(m_componentFilePathA) == true && File.Exists(m_componentFilePathB) == true;
                }
            }
            else
            {
                // Zip packages keep no component paths, so false is returned without opening the
                // archive.
                return false;
            }
        }

        /// <summary>
        /// Points m_componentFilePathMask at the "_Mask.png" file next to a ".dalvinia" package and
        /// reports whether that file exists. Unlike sourceFileExists, it keeps the path even when
        /// the file is missing, so a later save writes there. Any other path returns false and
        /// leaves the field unchanged.
        /// </summary>
        public bool targetMaskFileExists(string _packageName)
        {
            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {
                var lastIndex = _packageName.LastIndexOf("_p3d.dalvinia");
                var subString = _packageName.Substring(0, lastIndex);

                m_componentFilePathMask = subString + "_Mask.png";

                if (File.Exists(m_componentFilePathMask))
                {
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the raw images and the mask in the package's layout and returns a Package3dErr
        /// code for failed image writes. For ".dalvinia" it writes to the paths set earlier by
        /// targetFileExists and targetMaskFileExists; for any other path it adds PNG entries to the
        /// zip archive at that path.
        /// </summary>
        public Package3dGlobals.Package3dErr saveDataAs(config3DViewer _configuration, string _packageName)
        {
            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {

                if (_configuration.api.config.numCams == 1)
                {
                    // The image is checked before anything is written, so a null image leaves the
                    // existing files unchanged.
                    if (m_sourceImgA == null) return Package3dGlobals.Package3dErr.RawImgDataIsNull;

                    try
                    {
                        m_sourceImgA.Save(m_componentFilePath, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    catch (Exception)
                    {
                        return Package3dGlobals.Package3dErr.RawImgDataSaveFailed;
                    }
                }
                else
                {
                    if ((m_sourceImgA == null) || (m_sourceImgB == null))
                        return Package3dGlobals.Package3dErr.RawImgDataIsNull;

                    try
                    {
                        // If A is saved and B then fails, A's new file stays on disk while
                        // RawImgDataSaveFailed is returned.
                        m_sourceImgA.Save(m_componentFilePathA, System.Drawing.Imaging.ImageFormat.Png);
                        m_sourceImgB.Save(m_componentFilePathB, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    catch (Exception)
                    {
                        return Package3dGlobals.Package3dErr.RawImgDataSaveFailed;
                    }
                }

                // The mask is written only after the raw images succeed, and a mask failure is
                // reported separately as MaskImgDataSaveFailed.
                if (m_MaskImg_24bit != null)
                {
                    try
                    {
                        m_MaskImg_24bit.Save(m_componentFilePathMask, System.Drawing.Imaging.ImageFormat.Png);

                        return Package3dGlobals.Package3dErr.Success;
                    }
                    catch (Exception)
                    {
                        return Package3dGlobals.Package3dErr.MaskImgDataSaveFailed;
                    }
                }
                else
                {
                    // targetMaskFileExists first resets the mask path to the file next to this
                    // package. This makes the delete target this package's mask rather than a path
                    // left over from an earlier load.
                    if (targetMaskFileExists(_packageName) && File.Exists(m_componentFilePathMask))
                    {
                        File.Delete(m_componentFilePathMask);
                    }

                    return Package3dGlobals.Package3dErr.Success;
                }

            }
            else
            {
                try
                {
                    // Each image is encoded to PNG in memory and the stream is rewound to 0,
                    // because CopyTo reads from the current position; without the Seek the entry
                    // would be empty.
                    using (MemoryStream m_memoryStreamA = new MemoryStream())
                    {
                        m_sourceImgA.Save(m_memoryStreamA, System.Drawing.Imaging.ImageFormat.Png);
                        m_memoryStreamA.Seek(0, SeekOrigin.Begin);

                        // For "C:\m\run1.zip" the entry is "run1_AB.png" with one camera,
                        // otherwise "run1_A.png". The loader finds entries by suffix only, so the
                        // "run1" prefix is not checked on reading.
                        string entryNameA = _configuration.api.config.numCams == 1 ? Path.GetFileNameWithoutExtension(_packageName) + "_AB.png" : Path.GetFileNameWithoutExtension(_packageName) + "_A.png";

                        // The archive file is opened in update mode once per image, so each image
                        // is committed when its ZipArchive is disposed, before the next image is
                        // added. CreateEntry adds a new entry even when one with that name already
                        // exists.
                        using (FileStream m_fileStreamA = new FileStream(_packageName, FileMode.OpenOrCreate))
                        {
                            // leaveOpen is true, so disposing the archive does not close the
                            // FileStream; the explicit Close and the using block close it.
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

                    // B is added only when numCams is exactly 2.
                    if (_configuration.api.config.numCams == 2)
                    {
                        using (MemoryStream m_memoryStreamB = new MemoryStream())
                        {
                            m_sourceImgB.Save(m_memoryStreamB, System.Drawing.Imaging.ImageFormat.Png);
                            m_memoryStreamB.Seek(0, SeekOrigin.Begin);

                            using (FileStream m_fileStreamB = new FileStream(_packageName, FileMode.OpenOrCreate))
                            {
                                using (ZipArchive outStreamOnArchiveB = new ZipArchive(m_fileStreamB, ZipArchiveMode.Update, true))
                                {
                                    using (Stream entryOutStreamB = outStreamOnArchiveB.CreateEntry(Path.GetFileNameWithoutExtension(_packageName) + "_B.png", CompressionLevel.Optimal).Open())
                                    {
                                        m_memoryStreamB.CopyTo(entryOutStreamB);
                                        entryOutStreamB.Close();
                                    }
                                }
                                m_fileStreamB.Close();
                            }
                        }
                    }


                    // The mask has its own try block. A mask failure returns
                    // MaskImgDataSaveFailed, and the raw image entries already committed stay in
                    // the archive.
                    if (m_MaskImg_24bit != null)
                    {
                        try
                        {
                            using (MemoryStream m_memoryStreamMask = new MemoryStream())
                            {
                                m_MaskImg_24bit.Save(m_memoryStreamMask, System.Drawing.Imaging.ImageFormat.Png);
                                m_memoryStreamMask.Seek(0, SeekOrigin.Begin);

                                string entryNameMask = Path.GetFileNameWithoutExtension(_packageName) + "_Mask.png";

                                using (FileStream m_fileStreamMask = new FileStream(_packageName, FileMode.OpenOrCreate))
                                {
                                    using (ZipArchive outStreamOnArchiveMask = new ZipArchive(m_fileStreamMask, ZipArchiveMode.Update, true))
                                    {
                                        using (Stream entryOutStreamMask = outStreamOnArchiveMask.CreateEntry(entryNameMask, CompressionLevel.Optimal).Open())
                                        {
                                            m_memoryStreamMask.CopyTo(entryOutStreamMask);
                                            entryOutStreamMask.Close();
                                        }
                                    }
                                    m_fileStreamMask.Close();
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return Package3dGlobals.Package3dErr.MaskImgDataSaveFailed;
                        }
                    }

                    return Package3dGlobals.Package3dErr.Success;
                }
                catch (Exception)
                {
                    // Failures while writing the raw image entries end here, including the
                    // exception raised when m_sourceImgA or m_sourceImgB is null.
                    return Package3dGlobals.Package3dErr.RawImgDataSaveFailed;
                }
            }
        }

        /// <summary>
        /// Loads the raw images and the mask, checks them against the configuration, cuts one
        /// sub-image per camera, and then adjusts the configuration. In the ".dalvinia" branch it
        /// relies on the paths set by sourceFileExists.
        /// </summary>
        public Package3dGlobals.Package3dErr loadDataFrom(ref config3DViewer _lastConfig, ref config3DViewer _configuration, string _packageName, bool _isOffline)
        {
            // Stays false unless a mask loads and passes the width check; the value is then passed
            // to helper.adjustCurrentConfig.
            bool maskImgUsable = false;

            if (System.IO.Path.GetExtension(_packageName) == ".dalvinia")
            {
                try
                {
                    helper.disposeBitmap(ref m_MaskImg_24bit);
                    // An empty path means sourceFileExists found no mask beside the package, so
                    // the mask is not loaded.
                    if (m_componentFilePathMask != "")
                    {
                        helper.loadBmpWithoutLocking(ref m_MaskImg_24bit, m_componentFilePathMask, ref m_isGray);

                        if (m_MaskImg_24bit != null)
                        {
                            maskImgUsable = true;
                            // The mask is rejected only when its width differs from imgWidth and
                            // the strip at offsetImageA would also run past its right edge.
                            // Example: with imgWidth 1000 and offsetImageA 100, a mask 1050 wide
                            // gives 1100 > 1050 and is rejected, while a mask 2000 wide is kept.
                            if (m_MaskImg_24bit.Width != _configuration.api.config.imgWidth
                                && ((_configuration.api.config.offsetImageA + _configuration.api.config.imgWidth) > m_MaskImg_24bit.Width))
                            {
                                helper.infoBox("Mask image in package has different size than specified in configuration. Full image will be processed");
                                maskImgUsable = false;
                            }
                        }
                    }

                    if (_configuration.api.config.numCams == 1)
                    {
                        helper.loadBmpWithoutLocking(ref m_sourceImgA, m_componentFilePath, ref m_isGray);

                        // With one camera the side-by-side image must be exactly two strips wide:
                        // 3 - 1 = 2, so imgWidth 1000 requires a width of 2000.
                        if (m_sourceImgA.Width != _configuration.api.config.imgWidth * (3 - _configuration.api.config.numCams))
                        {
                            return Package3dGlobals.Package3dErr.RawImgSizeNotMatch;
                        }

                        // Both strips are imgWidth wide and span the full height, placed at
                        // offsetImageA and offsetImageB in the same _AB image. With imgWidth 1000
                        // and offsets 0 and 1000 they are the left and right halves. If the first
                        // cut fails, the || skips the second, and m_cutSourceImgB keeps its
                        // previous value.
                        if ((m_sourceImgA != null) && !helper.createSubImage(ref m_cutSourceImgA, m_sourceImgA, new System.Drawing.Rectangle(_configuration.api.config.offsetImageA, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)) ||
                            (m_sourceImgA != null) && !helper.createSubImage(ref m_cutSourceImgB, m_sourceImgA, new System.Drawing.Rectangle(_configuration.api.config.offsetImageB, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)))
                        {
                            return Package3dGlobals.Package3dErr.RawImgCreateSubImgFailed;
                        }


                        // The first source image and the mask flag go to adjustCurrentConfig,
                        // which receives _lastConfig by ref. A negative result counts as a failure
                        // only when _isOffline is false, so offline loading returns Success
                        // regardless of the result.
                        int ret = helper.adjustCurrentConfig(ref _lastConfig, _configuration, m_sourceImgA, true, maskImgUsable);
                        if (_isOffline == false && ret < 0)
                        {
                            // On this failure only the source image goes to disposeBitmap; the
                            // strips already cut stay in their fields.
                            helper.disposeBitmap(ref m_sourceImgA);
                            return Package3dGlobals.Package3dErr.RawImgAdjustConfigFailed;
                        }

                        return Package3dGlobals.Package3dErr.Success;
                    }
                    else
                    {
                        helper.loadBmpWithoutLocking(ref m_sourceImgA, m_componentFilePathA, ref m_isGray);
                        bool isGrayB = false;

                        // B gets its own grayscale flag so it can be compared with A's, which went
                        // into m_isGray.
                        helper.loadBmpWithoutLocking(ref m_sourceImgB, m_componentFilePathB, ref isGrayB);

                        if (m_isGray != isGrayB)
                        {
                            return Package3dGlobals.Package3dErr.RawImgGrayScaleNotMatch;
                        }

                        // A and B must match in both dimensions. The width check on A that follows
                        // then also holds for B, and A's height can be used for both strips.
                        if ((m_sourceImgA.Height != m_sourceImgB.Height) || (m_sourceImgA.Width != m_sourceImgB.Width))
                        {
                            return Package3dGlobals.Package3dErr.RawImgSizeNotMatch;
                        }
                        // With two cameras 3 - 2 = 1, so each image must be exactly imgWidth wide.
                        if (m_sourceImgA.Width != _configuration.api.config.imgWidth * (3 - _configuration.api.config.numCams))
                        {
                            return Package3dGlobals.Package3dErr.RawImgSizeNotMatch;
                        }

                        // Strip A is cut from image A at offsetImageA and strip B from image B at
                        // offsetImageB, both imgWidth wide.
                        if ((m_sourceImgA != null) && (m_sourceImgB != null) && !helper.createSubImage(ref m_cutSourceImgA, m_sourceImgA, new System.Drawing.Rectangle(_configuration.api.config.offsetImageA, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)) ||
                            (m_sourceImgA != null) && (m_sourceImgB != null) && !helper.createSubImage(ref m_cutSourceImgB, m_sourceImgB, new System.Drawing.Rectangle(_configuration.api.config.offsetImageB, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)))
                        {
                            return Package3dGlobals.Package3dErr.RawImgCreateSubImgFailed;
                        }


                        int ret = helper.adjustCurrentConfig(ref _lastConfig, _configuration, m_sourceImgA, true, maskImgUsable);
                        if (_isOffline == false && ret < 0)
                        {
                            helper.disposeBitmap(ref m_sourceImgA);
                            helper.disposeBitmap(ref m_sourceImgB);
                            return Package3dGlobals.Package3dErr.RawImgAdjustConfigFailed;
                        }
                        else
                        {
                            return Package3dGlobals.Package3dErr.Success;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception in the loose branch ends here, such as one thrown while
                    // loading a bitmap or reading a size from an image field that is still null.
                    return Package3dGlobals.Package3dErr.RawImgDataLoadFailed;
                }
            }
            else
            {
                try
                {
                    helper.disposeBitmap(ref m_MaskImg_24bit);
                    // Every entry is scanned, and each match replaces the bitmap set by the
                    // previous match. When the archive holds duplicate names, for example after
                    // repeated saves, the last one in entry order is used.
                    using (ZipArchive zipFile = ZipFile.OpenRead(_packageName))
                    {
                        foreach (ZipArchiveEntry entry in zipFile.Entries)
                        {
                            if (_configuration.api.config.numCams == 1)
                            {
                                if (entry.FullName.EndsWith("_AB.png", StringComparison.OrdinalIgnoreCase))
                                {
                                    var entryStream = entry.Open();
                                    // The entry is copied out because the archive is disposed at
                                    // the end of the using block, before the bitmaps are used.
                                    var entryCopy = new MemoryStream();
                                    entryStream.CopyTo(entryCopy);
                                    // CopyTo leaves the copy's position at its end. Without the
                                    // reset to 0, the Bitmap constructor would read from the end
                                    // and find no data.
                                    entryCopy.Position = 0;

                                    // The Bitmap is built from an in-memory copy of the entry,
                                    // which stays open for the Bitmap's lifetime.
                                    m_sourceImgA = new System.Drawing.Bitmap(entryCopy);
                                    // Only an 8-bit indexed pixel format counts as gray, and
                                    // m_isGray reflects image A only.
                                    m_isGray = m_sourceImgA.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                                    entryStream.Close();
                                }
                            }
                            else
                            {
                                if (entry.FullName.EndsWith("_A.png", StringComparison.OrdinalIgnoreCase))
                                {
                                    var entryStreamA = entry.Open();
                                    var entryCopyA = new MemoryStream();
                                    entryStreamA.CopyTo(entryCopyA);
                                    entryCopyA.Position = 0;

                                    m_sourceImgA = new System.Drawing.Bitmap(entryCopyA);
                                    m_isGray = m_sourceImgA.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                                    entryStreamA.Close();
                                }

                                if (entry.FullName.EndsWith("_B.png", StringComparison.OrdinalIgnoreCase))
                                {

                                    var entryStreamB = entry.Open();
                                    var entryCopyB = new MemoryStream();
                                    entryStreamB.CopyTo(entryCopyB);
                                    entryCopyB.Position = 0;

                                    m_sourceImgB = new System.Drawing.Bitmap(entryCopyB);

                                    entryStreamB.Close();
                                }
                            }

                            // The mask is matched for any camera count, independent of the camera
                            // branch above.
                            if (entry.FullName.EndsWith("_Mask.png", StringComparison.OrdinalIgnoreCase))
                            {
                                var entryStreamMask = entry.Open();
                                var entryCopyMask = new MemoryStream();
                                entryStreamMask.CopyTo(entryCopyMask);
                                entryCopyMask.Position = 0;

                                m_MaskImg_24bit = new System.Drawing.Bitmap(entryCopyMask);

                                entryStreamMask.Close();

                                if (m_MaskImg_24bit != null)
                                {
                                    maskImgUsable = true;
                                    // Same rule as the loose branch: the mask is rejected only
                                    // when its width differs from imgWidth and offsetImageA +
                                    // imgWidth exceeds it.
                                    if (m_MaskImg_24bit.Width != _configuration.api.config.imgWidth
                                        && ((_configuration.api.config.offsetImageA + _configuration.api.config.imgWidth) > m_MaskImg_24bit.Width))
                                    {
                                        helper.infoBox("Mask image in package has different size than specified in configuration. Full image will be processed");
                                        maskImgUsable = false;
                                    }
                                }
                            }
                        }

                        if (_configuration.api.config.numCams == 1)
                        {
                            // These checks run after the whole archive has been scanned, so the
                            // order of entries does not matter.
                            if (m_sourceImgA.Width != _configuration.api.config.imgWidth * (3 - _configuration.api.config.numCams))
                            {
                                return Package3dGlobals.Package3dErr.RawImgSizeNotMatch;
                            }

                            if ((m_sourceImgA != null) && !helper.createSubImage(ref m_cutSourceImgA, m_sourceImgA, new System.Drawing.Rectangle(_configuration.api.config.offsetImageA, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)) ||
                                (m_sourceImgA != null) && !helper.createSubImage(ref m_cutSourceImgB, m_sourceImgA, new System.Drawing.Rectangle(_configuration.api.config.offsetImageB, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)))
                            {
                                return Package3dGlobals.Package3dErr.RawImgCreateSubImgFailed;
                            }

                            int ret = helper.adjustCurrentConfig(ref _lastConfig, _configuration, m_sourceImgA, true, maskImgUsable);
                            if (_isOffline == false && ret < 0)
                            {
                                helper.disposeBitmap(ref m_sourceImgA);
                                return Package3dGlobals.Package3dErr.RawImgAdjustConfigFailed;
                            }

                            return Package3dGlobals.Package3dErr.Success;
                        }
                        else
                        {
                            // As in the loose branch, A and B must match in size before A's width
                            // is checked against imgWidth.
                            if ((m_sourceImgA.Height != m_sourceImgB.Height) || (m_sourceImgA.Width != m_sourceImgB.Width))
                            {
                                return Package3dGlobals.Package3dErr.RawImgSizeNotMatch;
                            }

                            if (m_sourceImgA.Width != _configuration.api.config.imgWidth * (3 - _configuration.api.config.numCams))
                            {
                                return Package3dGlobals.Package3dErr.RawImgSizeNotMatch;
                            }

                            if ((m_sourceImgA != null) && (m_sourceImgB != null) && !helper.createSubImage(ref m_cutSourceImgA, m_sourceImgA, new System.Drawing.Rectangle(_configuration.api.config.offsetImageA, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)) ||
                                (m_sourceImgA != null) && (m_sourceImgB != null) && !helper.createSubImage(ref m_cutSourceImgB, m_sourceImgB, new System.Drawing.Rectangle(_configuration.api.config.offsetImageB, 0, _configuration.api.config.imgWidth, m_sourceImgA.Height)))
                            {
                                return Package3dGlobals.Package3dErr.RawImgCreateSubImgFailed;
                            }

                            int ret = helper.adjustCurrentConfig(ref _lastConfig, _configuration, m_sourceImgA, true, maskImgUsable);
                            if (_isOffline == false && ret < 0)
                            {
                                helper.disposeBitmap(ref m_sourceImgA);
                                helper.disposeBitmap(ref m_sourceImgB);
                                return Package3dGlobals.Package3dErr.RawImgAdjustConfigFailed;
                            }
                            else
                            {
                                return Package3dGlobals.Package3dErr.Success;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Errors from opening the archive, copying an entry or decoding an image end
                    // here. So does the exception raised when an image field is still null because
                    // no entry matched.
                    return Package3dGlobals.Package3dErr.RawImgDataLoadFailed;
                }
            }
        }
    }
}

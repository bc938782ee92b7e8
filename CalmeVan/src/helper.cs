/*
 * Static helpers for a WinForms 3D viewer: registry settings, checks for remote sessions and the
 * OpenGL version, bitmap loading and conversion, memory estimation before images are accepted,
 * point-cloud export to STL and PLY, and drawing of region outlines on picture boxes. The main
 * path starts in loadRawImageFromDisk or loadMaskImageFromDisk. These pick a file, asking by
 * dialog when no name is given, read it through loadBmpWithoutLocking and then call
 * adjustCurrentConfig. That method writes the bitmap height into the current config, pushes it to
 * the API and runs estimateTotalMemory, which compares the estimated extra CPU and GPU memory with
 * what is free and may ask the user whether to go on. The only state carried between calls is the
 * "last" config3DViewer passed by reference, which estimateTotalMemory replaces with a copy of the
 * current config each time a load is accepted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;
using cSharpWrapper;
using System.Runtime.InteropServices;
using OpenTK.Graphics.OpenGL;
using QuantumConcepts.Formats.StereoLithography;


namespace CalmeVan
{
    /// <summary>
    /// All members are static and are called on the class itself; none of them use anything from
    /// the Form base class.
    /// </summary>
    class helper : Form
    {
        /// <summary>
        /// Native Win32 query used by useRemote; it returns an int for the requested system-metric
        /// index, and 0 when the metric is not set.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetSystemMetrics(int _nIndex);

        /// <summary>
        /// Native Win32 call that adds a folder to the search path Windows uses when loading native
        /// DLLs; it returns nonzero on success.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int SetDllDirectory(string lpPathName);


        /// <summary>
        /// Builds a readable dump of every value under the per-user settings key, one "name: value"
        /// line per value, in the order GetValueNames returns them. For example, values a = 1 and b
        /// = x give "a: 1" and "b: x" each followed by Environment.NewLine. ToString is applied to
        /// each raw value, so a binary or multi-string value prints its .NET type name instead of
        /// its contents. When the key is missing, the result is a single explanatory line instead.
        /// </summary>
        public static string getLocalSettingsFromReg()
        {
            String currMsg = "";
            string settingsKey = "Software\\LANVOVIO\\3D";

            // OpenSubKey returns null when the key does not exist, which selects the else branch;
            // the using block closes the key handle in both cases.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(settingsKey))
            {
                if (key != null)
                {
                    foreach (string keyName in key.GetValueNames())
                    {
                        currMsg = currMsg + keyName + ": ";
                        currMsg += key.GetValue(keyName).ToString();
                        currMsg += System.Environment.NewLine;
                    }
                }
                else
                {
                    currMsg = currMsg + "No local settting is found in registry." + System.Environment.NewLine;
                }
            }
            return currMsg;
        }

        /// <summary>
        /// Function used to check wether the session is remote. If not remote, GPU acceleration is needed, thus check for openGL is needed.
        /// </summary>
        /// <returns>returns true if remote is detected. Returns false if not remote. </returns>
        public static bool useRemote()
        {
            // GetSystemMetrics returns nonzero for this index when the process runs in a remote
            // desktop session, so any nonzero value maps to true.
            const int SM_REMOTESESSION = 0x1000;
            return GetSystemMetrics(SM_REMOTESESSION) != 0;
        }

        /// <summary>
        /// Reads the version string of the current OpenGL context through OpenTK, so a context must
        /// be current on the calling thread. The string is split on dots and spaces. For example
        /// "3.3.0 Build 27" yields {"3","3","0","Build","27"}, major 3, and returns false, while
        /// "2.0.1" yields major 2, minor 0 and returns true. Any string that splits into fewer than
        /// three parts, such as a bare "4.6", counts as not enough. int.Parse throws when the first
        /// two parts are not numbers.
        /// </summary>
        public static bool openGLVerNotEnough()
        {
            string[] versions = OpenTK.Graphics.OpenGL.GL.GetString(StringName.Version).Split('.', ' ');
            if (versions.Length >= 3)
            {
                int major = int.Parse(versions[0]);
                int minor = int.Parse(versions[1]);
                // Only versions below 2 or exactly 2.0 are rejected; 2.1 and every later version
                // pass.
                if (major < 2 || (major == 2 && minor == 0))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the object with BinaryFormatter; FileMode.Create overwrites an existing file, and
        /// the object's type and all types it references must be marked [Serializable] or Serialize
        /// throws.
        /// </summary>
        public static void SerializeObj<T>(T _srcObj, string filepath)
        {
            using (var FileStream = new FileStream(filepath, FileMode.Create))
            {
                var BinaryFormatter = new BinaryFormatter { };
                BinaryFormatter.Serialize(FileStream, _srcObj);
            }
        }
        /// <summary>
        /// Reads back an object written by SerializeObj. FileMode.Open throws when the file is
        /// missing, and the cast throws InvalidCastException when the stored object is not a T.
        /// </summary>
        public static T DeserializeObj<T>(string filepath)
        {
            using (var FileStream = new FileStream(filepath, FileMode.Open))
            {
                var BinaryFormatter = new BinaryFormatter { };
                return (T)BinaryFormatter.Deserialize(FileStream);
            }
        }

        /// <summary>
        /// Shows a modal error dialog with only an OK button; the call returns once the user closes
        /// it.
        /// </summary>
        public static void errorOccuredBox(string msg)
        {
            MessageBox.Show(msg, "An error occured!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Same modal pattern as errorOccuredBox, with a warning icon and title.
        /// </summary>
        public static void warningBox(string msg)
        {
            MessageBox.Show(msg, "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Same modal pattern as errorOccuredBox, with an information icon and title; the image
        /// loaders use it for their failure messages.
        /// </summary>
        public static void infoBox(string msg)
        {
            MessageBox.Show(msg, "Information!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Copies a rectangle of the source into a fresh 24bpp bitmap and hands it back through
        /// destinationImage. For example, a 1000x500 source and the rectangle (200, 0, 400, 500)
        /// give a 400x500 bitmap of source columns 200 to 599. The caller's old bitmap is disposed
        /// only after the new one has been drawn, so when any step throws, the method returns false
        /// and destinationImage is left as it was.
        /// </summary>
        public static bool createSubImage(ref Bitmap destinationImage, Bitmap sourceImage, Rectangle rectOfSource)
        {
            try
            {
                // A rectangle whose four fields are all zero means the whole source image; a
                // rectangle with zero size but a nonzero position is not matched here, and the
                // Bitmap constructor then throws, which yields false.
                if (rectOfSource.Width == 0 && rectOfSource.Height == 0 && rectOfSource.X == 0 && rectOfSource.Y == 0)
                {
                    rectOfSource = new Rectangle(0, 0, sourceImage.Width, sourceImage.Height);
                }

                // Create the image
                //
                Bitmap desImage = new Bitmap(rectOfSource.Width, rectOfSource.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                // Get the graphics
                //
                using (Graphics g = System.Drawing.Graphics.FromImage(desImage))
                {
                    // Copy the pixels of the original image to the new image
                    //
                    g.DrawImage(sourceImage, new Rectangle(0, 0, rectOfSource.Width, rectOfSource.Height), rectOfSource, GraphicsUnit.Pixel);
                }
                // The previous bitmap is disposed before the reference is replaced so its GDI+
                // resources are released instead of waiting for finalization.
                if (destinationImage != null)
                {
                    destinationImage.Dispose();
                    destinationImage = null;
                }
                destinationImage = desImage;
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Disposes and clears the caller's reference, so calling it again on the same variable, or
        /// on a null one, does nothing.
        /// </summary>
        public static void disposeBitmap(ref Bitmap b)
        {
            if (b != null)
            {
                b.Dispose();
                b = null;
            }
        }
        /// <summary>
        /// Centres a form's caption by prepending spaces to the trimmed title. sender must be a
        /// Form, otherwise the cast throws. Widths are measured with the form's Font. Example:
        /// client width 400 and title width 100 give start 150; with a space 4 px wide the loop
        /// runs for padding 0, 4, ..., 144 (37 times) after the initial space, so 38 spaces are
        /// prepended. The old padding is trimmed before measuring, so calling this on every resize
        /// does not pile up spaces.
        /// </summary>
        public static void updateTitelCenteredTextPosition(object sender)
        {
            Form fm = (System.Windows.Forms.Form)sender;

            double clientWidth = fm.ClientSize.Width;

            Graphics graphic = fm.CreateGraphics();

            // Math.Max clamps the offset to 0 when the title is wider than the client area, so the
            // loop then adds nothing beyond the single starting space.
            double start = Math.Max(0, clientWidth / 2 - (graphic.MeasureString(fm.Text.Trim(), fm.Font).Width / 2));


            double widthOneSpace = graphic.MeasureString(" ", fm.Font).Width;
            string newSpace = " ";
            for (double paddingWidth = 0; paddingWidth + widthOneSpace < start; paddingWidth = paddingWidth + widthOneSpace)
            {
                newSpace += " ";
            }

            string cleanTitle = fm.Text.Trim();
            fm.Text = newSpace + cleanTitle;
        }


        /// <summary>
        /// Maps a numeric type id to a display name using its decimal digits. Ids of 10000 or less
        /// give "Unknown Type". Ids 10200 to 10209 (id / 10 == 1020) give "Compact Camera".
        /// Otherwise the hundreds prefix t1 and the tens digit t2 are used: 11215 gives t1 = 112
        /// and t2 = 1, so "Dual Camera (Master)"; 12225 gives t1 = 122 and t2 = 2, so "Dual Camera
        /// (Slave)". A t2 other than 1 or 2 leaves plain "Dual Camera", and any other prefix stays
        /// "Unknown Type".
        /// </summary>
        public static string getCameraType(int _typeId)
        {
            string name = "Unknown Type";
            if (_typeId > 10000)
            {
                if (_typeId / 10 == 1020)
                {
                    name = "Compact Camera";
                }
                else
                {
                    int t1 = _typeId / 100;
                    int t2 = (_typeId - t1 * 100) / 10;
                    switch (t1)
                    {
                        case 102:
                        case 112:
                        case 122:
                            name = "Dual Camera";
                            if (t2 == 1)
                            {
                                name += " (Master)";
                            }
                            if (t2 == 2)
                            {
                                name += " (Slave)";
                            }
                            break;
                    }
                }
            }
            return name;
        }


        /// <summary>
        /// Returns the settings folder below the shared documents folder, creating it together with
        /// any missing parent folders on every call; CreateDirectory does nothing when the folder
        /// already exists and throws when it cannot be created.
        /// </summary>
        public static string getPublicFolderPath()
        {
            // Mono has no public documents folder; the user's documents folder stands in for it there.
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            if (documents == "")
                documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            // Path.Combine with four parts joins them with the platform's separator, so the same
            // code gives valid paths on Windows and Mono.
            string publicFolderPath = System.IO.Path.Combine(documents, "Lanvovio", "3D", "viewer settings");
            System.IO.Directory.CreateDirectory(publicFolderPath);
            return publicFolderPath;
        }
        /// <summary>
        /// Returns the parent of the folder that holds the entry executable. For example, an
        /// executable in X:\root\bin gives exeDir X:\root\bin, the last separator is found before
        /// "bin", and X:\root is returned.
        /// </summary>
        public static string getInstallFolderPath()
        {
            string exeDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            int index = exeDir.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            string rootDir = exeDir.Substring(0, index);
            return rootDir;
        }




        /// <summary>
        /// Scales srcBitmap into a new bitmap with nearest-neighbour sampling, so pixel values are
        /// copied and never blended. With keepRatio the result fits inside newWidth x newHeight: a
        /// 400x300 source and a 200x200 box give ratio min(0.5, 0.667) = 0.5 and a 200x150 result.
        /// The sizes are truncated, so a result below 1 px makes the Bitmap constructor throw.
        /// destBitmap is overwritten without being disposed, so the caller owns and must release
        /// any bitmap it held before.
        /// </summary>
        public static void resizeBitmapNoInterpolation(Bitmap srcBitmap, ref Bitmap destBitmap, int newWidth, int newHeight, bool keepRatio)
        {

            // A null source yields a null destination rather than an exception.
            if (srcBitmap == null)
            {
                destBitmap = null;
                return;
            }
            int widthNew = newWidth;
            int heightNew = newHeight;
            if (keepRatio)
            {
                var ratio = Math.Min(newWidth * 1.0f / srcBitmap.Width, newHeight * 1.0f / srcBitmap.Height);
                widthNew = (int)(ratio * srcBitmap.Width);
                heightNew = (int)(ratio * srcBitmap.Height);
            }
            destBitmap = new Bitmap(widthNew, heightNew);
            using (var g = Graphics.FromImage(destBitmap))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                // Half pixel offset puts sample points at pixel centres; without it
                // nearest-neighbour scaling shifts the image by half a pixel and cuts off part of
                // the edge row and column.
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                g.DrawImage(srcBitmap, 0, 0, widthNew, heightNew);
                g.Dispose();
            }
        }

        /// <summary>
        /// Reinterprets each sbyte as a byte (for example -1 becomes 255) and decodes the bytes as
        /// ASCII. Bytes above 127 become '?', and zero bytes become '\0' characters in the result,
        /// because unlike DecodeAscii nothing stops at a terminator.
        /// </summary>
        public static string SByteArrayToString(sbyte[] sbytes)
        {

            var bytes = Array.ConvertAll(sbytes, a => (byte)a);
            return Encoding.ASCII.GetString(bytes); // that is how you get the actual string

        }

        /// <summary>
        /// Inverse of SByteArrayToString: ASCII-encodes the string and copies each byte as an
        /// sbyte, so "AB" gives {65, 66}. Characters outside ASCII become '?' (63), and no
        /// terminating zero is appended.
        /// </summary>
        public static sbyte[] StringToSByte(string value)
        {
            var bytes = Encoding.ASCII.GetBytes(value);
            sbyte[] sbytes = new sbyte[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                sbytes[i] = (sbyte)bytes[i];
            }
            return sbytes;
        }



        /// <summary>
        /// Estimates the viewer's own buffers, in MB, for the mode where 3D points are calculated
        /// from raw images. Each term is bytes per pixel times imgWidth * imgHeight, divided by 1
        /// MiB in float, plus 1 and then truncated, so every buffer counts at least 1 MB. Example
        /// for 2000x1000 and numCams 1: the first term is 2000*1000*2*3*2*1 = 24,000,000 bytes,
        /// that is 22.9 + 1, truncated to 23 MB. Both outputs are reset to 0 first, so earlier
        /// values in the ref parameters never leak in.
        /// </summary>
        public static void estimateMemoryForViewer_Calculation(bool maskPresent, ref config3DViewer _viewerCfg, ref ulong neededCpuForViewerInMb, ref ulong  neededGpuForViewerInMb)
        {
            neededCpuForViewerInMb = 0;
            neededGpuForViewerInMb = 0;
            // One MiB in bytes (1,048,576), the divisor for every term below.
            ulong oneMb = 1024 * 1024;

            //********** CPU first *************
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * (3- _viewerCfg.api.config.numCams) *3 * 2 * _viewerCfg.api.config.numCams) / (float)oneMb + 1); //m_imgA_uw_8, m_imgB_uw_8*******************;  
            // The factor (3 - numCams) * numCams above is 2 for both one and two cameras, so that
            // term does not change between those two settings.
            if (maskPresent)                                                                              
            {                                                                                               
                neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight *2) / (float)oneMb + 1); //m_maskImg_u_8
            }
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3) / (float)oneMb + 1); //m_imgA_u_8
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight *3) / (float)oneMb + 1); //m_imgA_uw_8rgb
            // This preview buffer has a fixed size independent of the image: 1600*1200*3 =
            // 5,760,000 bytes, that is 5.49 + 1, truncated to 6 MB.
            neededCpuForViewerInMb += (ulong)(1.0f * 1600 * 1200 * 3 / oneMb + 1); //m_imgLowPreview
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 2) / oneMb + 1); //m_imgA_s_16rgb;                 ********
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3) / oneMb + 1); //m_imgScaled8bit;
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4) / oneMb + 1); //m_imgA_u_32rgb;
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 1) / oneMb + 1); //m_disp_s_16_full;     
            neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3) / oneMb + 1); //m_Scaled8bit;
            //for calculation of color 3d points from raw data:
            if (_viewerCfg.api.config.doCalc3DPoints)
            {
                // Transformation-table terms use 40 bytes per point of a grid thinned by
                // m_resolution3D in each direction. With 2000x1000 and m_resolution3D 2:
                // 1000*500*40 = 20,000,000 bytes, that is 19.07 + 1, truncated to 20 MB. These two
                // CPU terms are counted only when doCalc3DPoints is set.
                neededCpuForViewerInMb += (ulong)((40.0f * (_viewerCfg.api.config.imgWidth / _viewerCfg.m_localSettings.m_resolution3D) * (_viewerCfg.api.config.imgHeight / _viewerCfg.m_localSettings.m_resolution3D)) / oneMb+1); // m_lutToTransform[] in init of API
                neededCpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4 * 2) / oneMb + 1); //m_XYZ_flash_colors[]  in CalcColor3dPnts function
            }


            //********** GPU *************
            neededGpuForViewerInMb += (ulong)((1.0f * _viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4) / oneMb + 1); //m_disp_imageA_Gpu[]
            // The GPU table term is added whether or not doCalc3DPoints is set.
            neededGpuForViewerInMb += (ulong)((40.0f * (_viewerCfg.api.config.imgWidth / _viewerCfg.m_localSettings.m_resolution3D) * (_viewerCfg.api.config.imgHeight / _viewerCfg.m_localSettings.m_resolution3D)) / oneMb + 1); // m_ptr_lutToTransformx[] in init of API





        }

        /// <summary>
        /// Estimates the viewer's buffers, in MB, for the mode where precomputed data is loaded.
        /// Here each byte count is divided by 1 MiB in ulong arithmetic and 1 is added afterwards,
        /// so each term is floor(bytes / MiB) + 1. Example for 2000x1000: the first term is
        /// 2000*1000*3*2 = 12,000,000 bytes, 11 + 1 = 12 MB. The long literals widen only the
        /// multiplications that follow them; imgWidth * imgHeight is multiplied first. Both outputs
        /// are reset to 0 first.
        /// </summary>
        public static void estimateMemoryForViewer_LoadPreComputed(ref config3DViewer _viewerCfg, bool maskPresent, ref ulong neededCpuForViewerInMb, ref ulong neededGpuForViewerInMb)
        {

            neededCpuForViewerInMb = 0;
            neededGpuForViewerInMb = 0;
            ulong oneMb = 1024 * 1024;
            //********** CPU first *************
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3L * 2) / oneMb + 1;      // Correction/Masking/Rotating/Flipping - bim_imgA_u_8/imgA_uw_8/imgB_u_8/imgB_uw_8 in API                
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 2L) / oneMb + 1;      // Correction/Masking/Rotating/Flipping -  // m_disp_s_16_full in API  
            // With a mask two extra terms are added, the second with the same 4-bytes-per-pixel
            // size as the term after the block, so mask images raise the CPU estimate by roughly
            // seven bytes per pixel.
            if (maskPresent) {
                 neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3L) / oneMb + 1;  // Correction/Masking/Rotating/Flipping -  // m_maskImg_u_8 in API    
                 neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4L) / oneMb + 1;  // GenerateColorImage (See below)  - m_imgA_u_32rgb in API   
            }
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4L) / oneMb + 1;      // GenerateColorImage (See below)  - m_imgA_u_32rgb in API    
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3L) / oneMb + 1;      // GenerateColorImage (See below)  - m_imgA_uw_8rgb in API    
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3L * 2) / oneMb + 1;  // GenerateColorImage (See below)  - m_imgA_s_16rgb in API    
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 3L * 4) / oneMb + 1;  // GenerateColorImage (See below)  - m_imgScaled8bit in API    
            neededCpuForViewerInMb += (ulong)(40 * (_viewerCfg.api.config.imgWidth / _viewerCfg.m_localSettings.m_resolution3D) * (_viewerCfg.api.config.imgHeight / _viewerCfg.m_localSettings.m_resolution3D)) / oneMb + 1;   // m_lutToTransform[] in init of API  
            neededCpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4L * 2) / oneMb + 1;      // when flipping some memory is needed  



            //********** GPU *************
            neededGpuForViewerInMb += (ulong)(_viewerCfg.api.config.imgWidth * _viewerCfg.api.config.imgHeight * 4L) / oneMb + 1;   // Correction/Masking/Rotating/Flipping (See above) - d_imgA_s_16 in API 
            neededGpuForViewerInMb += (ulong)(40 * (_viewerCfg.api.config.imgWidth / _viewerCfg.m_localSettings.m_resolution3D) * (_viewerCfg.api.config.imgHeight / _viewerCfg.m_localSettings.m_resolution3D)) / oneMb + 1;           // m_ptr_lutToTransformx[] in init of API  


        }

        /// <summary>
        /// Combines the API's own estimate with estimateMemoryForViewer_Calculation for one config.
        /// The API writes its CPU and GPU needs into two stack locals through pointers, which is
        /// why the method is unsafe. A null config sets all four outputs to 0, so a missing "last"
        /// config counts as nothing in use.
        /// </summary>
        public static unsafe void estimateTotalMemory_FuncCalculation(ref config3DViewer _viewerCfg, ref ulong _cpuRamNeededForApi, ref ulong _gpuRamNeededForApi, ref ulong _cpuRamNeededForViewer, ref ulong _gpuRamNeededForViewer, bool maskPresent)
        {

            if (_viewerCfg != null)
            {
                ulong cpuRamNeededForApi = 0;
                ulong gpuRamNeededForApi = 0;
                // The address of a ref parameter can only be taken inside a fixed statement, so
                // the API writes into locals that are then copied to the ref outputs.
                _viewerCfg.api.getApiMemoryInformationFromConfig(_viewerCfg.api.config, _viewerCfg.api.config.imgWidth, _viewerCfg.api.config.imgHeight, maskPresent, &cpuRamNeededForApi, &gpuRamNeededForApi);
                _cpuRamNeededForApi = cpuRamNeededForApi;
                _gpuRamNeededForApi = gpuRamNeededForApi;
                ulong cpuRamNeededForViewer = 0;
                ulong gpuRamNeededForViewer = 0;
                estimateMemoryForViewer_Calculation(maskPresent, ref _viewerCfg, ref cpuRamNeededForViewer, ref gpuRamNeededForViewer);
                _cpuRamNeededForViewer = cpuRamNeededForViewer;
                _gpuRamNeededForViewer = gpuRamNeededForViewer;
            }
            else
            {
                _cpuRamNeededForApi = 0;
                _gpuRamNeededForApi = 0;
                _cpuRamNeededForViewer = 0;
                _gpuRamNeededForViewer = 0;
            }
  
        }
        /// <summary>
        /// Counterpart for the precomputed-data mode: the API part is always 0 here and only
        /// estimateMemoryForViewer_LoadPreComputed is counted. A null config likewise gives four
        /// zeros.
        /// </summary>
        public static void estimateTotalMemory_FuncLoadPreComputed(ref config3DViewer _viewerCfg,bool maskPresent, ref ulong _cpuRamNeededForApi, ref ulong _gpuRamNeededForApi, ref ulong _cpuRamNeededForViewer, ref ulong _gpuRamNeededForViewer)
        {
            if (_viewerCfg != null)
            {

                _cpuRamNeededForApi = 0;
                _gpuRamNeededForApi = 0;
                ulong cpuRamNeededForViewer = 0;
                ulong gpuRamNeededForViewer = 0;
                estimateMemoryForViewer_LoadPreComputed(ref _viewerCfg, maskPresent, ref cpuRamNeededForViewer, ref gpuRamNeededForViewer);
                _cpuRamNeededForViewer = cpuRamNeededForViewer;
                _gpuRamNeededForViewer = gpuRamNeededForViewer;
            }
            else
            {
                _cpuRamNeededForApi = 0;
                _gpuRamNeededForApi = 0;
                _cpuRamNeededForViewer = 0;
                _gpuRamNeededForViewer = 0;
            }
          
        }


        /// <summary>
        /// Converts a bitmap to 8bpp indexed grayscale. An input that is already 8bpp indexed is
        /// returned as the same object, so the caller must not dispose the original in that case;
        /// loadMaskImageFromDisk always passes a 24bpp bitmap from loadBmpWithoutLocking and
        /// therefore always gets a new one. Any other format is read as 24bpp through LockBits, and
        /// each pixel is weighted into a single byte.
        /// </summary>
        public static Bitmap MakeGrayscale(Bitmap original)
        {
            if (original.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                return original;
            }
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            // Mono's GDI+ gives bitmaps 0 dpi, which SetResolution refuses; they keep their own then.
            if (original.HorizontalResolution > 0 && original.VerticalResolution > 0)
                newBitmap.SetResolution(original.HorizontalResolution, original.VerticalResolution);
            //make an 8bpp grayscale palette for it

            System.Drawing.Imaging.ColorPalette pal = newBitmap.Palette;
            // A 256-entry palette with entry i = (i, i, i) makes each pixel's index equal to its
            // gray level, so the loop below can write gray values straight into the index bytes.
            for (int i = 0; i < pal.Entries.Length; i++)
            {
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }
            newBitmap.Palette = pal;


            // Locking with Format24bppRgb makes GDI+ convert any source format to 3-byte pixels,
            // stored in memory as blue, green, red. This is why the loop weights byte 0 by 0.11,
            // byte 1 by 0.59 and byte 2 by 0.30.
            System.Drawing.Imaging.BitmapData Dataorig = original.LockBits(new Rectangle(0, 0, original.Width, original.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData Datanew = newBitmap.LockBits(new Rectangle(0, 0, original.Width, original.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            int bytePerPixel = 3;
            unsafe
            {
                for (int y = 0; y < original.Height; ++y)
                {
                    // Rows are addressed through Stride because each row is padded to a multiple
                    // of 4 bytes: a 10-pixel row at 24bpp holds 30 bytes of data but has a stride
                    // of 32.
                    byte* rowOrig = (byte*)(void*)(Dataorig.Scan0 + (y * Dataorig.Stride));
                    byte* row8 = (byte*)(void*)(Datanew.Scan0 + (y * Datanew.Stride));
                    for (int x = 0; x < original.Width; ++x)
                    {
                        // Example pixel B = 50, G = 100, R = 200 gives 5.5 + 59 + 60 = 124.5,
                        // stored as 124. The weights sum to 1.0, so the result never exceeds 255.
                        byte v = ((byte)(rowOrig[x * bytePerPixel] * 0.11 + rowOrig[x * bytePerPixel + 1] * 0.59 + rowOrig[x * bytePerPixel + 2] * 0.30));
                        row8[x] = v;
                    }
                }
            }

            // Both bitmaps must be unlocked before newBitmap is returned or original is used
            // again, since a locked bitmap cannot be drawn or locked a second time.
            newBitmap.UnlockBits(Datanew);
            original.UnlockBits(Dataorig);

            return newBitmap;

        }



        /// <summary>
        /// Loads an image file into a new 24bpp bitmap and releases the file right away; a Bitmap
        /// built from a file name keeps the file locked for its lifetime, so the loaded copy is
        /// drawn into a fresh bitmap and disposed. Only 8bpp indexed (which sets isGray), 24bpp,
        /// 32bppArgb and 32bppRgb inputs are accepted. Any other format sets bmpOut to null and
        /// leaves isGray unchanged. Exceptions from opening the file, such as a missing file or
        /// invalid image data, are not caught here; only failures while copying are.
        /// </summary>
        public static void loadBmpWithoutLocking(ref Bitmap bmpOut, string fn, ref bool isGray)
        {
            using (Bitmap bmpIn = new Bitmap(fn))
            {
                if (bmpIn.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
                {
                    isGray = true;
                }
                else if (bmpIn.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb
                    && bmpIn.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb
                    && bmpIn.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppRgb)
                {

                    bmpOut = null;
                    return;
                }
                else
                {
                    isGray = false;
                }
                try
                {
                    // The output is always 24bpp, so gray inputs are expanded to three equal
                    // channels via their palette; the caller's previous bmpOut is not disposed
                    // here.
                    bmpOut = new Bitmap(bmpIn.Width, bmpIn.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    using (Graphics gr = Graphics.FromImage(bmpOut))
                    {
                        // Drawing into an explicit rectangle keeps the pixel size one to one;
                        // drawing at a point alone would scale by the file's DPI.
                        gr.DrawImage(bmpIn, new Rectangle(0, 0, bmpIn.Width, bmpIn.Height));
                    }

                    return;
                }
                catch
                {
                    bmpOut = null;
                    return;
                }
            }

        }



        /// <summary>
        /// Selects the whole text of the control, so the next keystroke replaces the value instead
        /// of inserting into it.
        /// </summary>
        public static void SelectNumericUpDownContent(NumericUpDown _numericUpDownObject)
        {
            _numericUpDownObject.Select(0, _numericUpDownObject.Text.Length);
        }
        /// <summary>
        /// Same whole-text selection for a ComboBox's edit portion.
        /// </summary>
        public static void SelectComboBoxContent(ComboBox _comboBoxObject)
        {
            _comboBoxObject.Select(0, _comboBoxObject.Text.Length);

        }
        /// <summary>
        /// Same whole-text selection for a TextBox.
        /// </summary>
        public static void SelectTextContent(TextBox _textBoxObject)
        {
            _textBoxObject.Select(0, _textBoxObject.Text.Length);
        }

        /// <summary>
        /// Free physical RAM in MiB as reported by performanceInfo; estimateTotalMemory uses it as
        /// the CPU budget.
        /// </summary>
        private static float getFreeMemoryInMB()
        {
            return performanceInfo.GetPhysicalAvailableMemoryInMiB();

        }
        /// <summary>
        /// Used RAM is total minus available, so getUsedMemoryInMB() + getFreeMemoryInMB() in
        /// estimateTotalMemory gives back the total.
        /// </summary>
        private static float getUsedMemoryInMB()
        {
            return performanceInfo.GetTotalMemoryInMiB() - performanceInfo.GetPhysicalAvailableMemoryInMiB();

        }


        /// <summary>
        /// Decides whether switching from _viewerCfg_last to _viewerCfg_current fits in memory,
        /// asking the user when it may not. While the API is started, the estimate for the last
        /// accepted config is subtracted from the current one, so only growth counts; otherwise the
        /// last estimate is 0 and the whole current need counts. onlyViewer picks the
        /// precomputed-data estimate, otherwise the calculation estimate. On acceptance,
        /// _viewerCfg_last becomes a copy of the current config. When the user answers No, false is
        /// returned and _viewerCfg_last is left unchanged.
        /// </summary>
        public static unsafe bool estimateTotalMemory(ref config3DViewer _viewerCfg_last, config3DViewer _viewerCfg_current, bool onlyViewer, bool _apiIsStarted, bool maskPresent)
        {
            ulong cpuNeededRamInMBForApi_last = 0;
            ulong gpuNeededRamInMBForApi_last = 0;
            ulong cpuNeededRamInMBForViewer_last = 0;
            ulong gpuNeededRamInMBForViewer_last = 0;
            ulong cpuNeededRamInMBForApi = 0;
            ulong gpuNeededRamInMBForApi = 0;
            ulong cpuNeededRamInMBForViewer = 0;
            ulong gpuNeededRamInMBForViewer = 0;

            if (_apiIsStarted)
            {
                if (!onlyViewer)
                {
                    estimateTotalMemory_FuncCalculation(ref _viewerCfg_last, ref cpuNeededRamInMBForApi_last, ref gpuNeededRamInMBForApi_last, ref cpuNeededRamInMBForViewer_last, ref gpuNeededRamInMBForViewer_last, maskPresent);
                    estimateTotalMemory_FuncCalculation(ref _viewerCfg_current, ref cpuNeededRamInMBForApi, ref gpuNeededRamInMBForApi, ref cpuNeededRamInMBForViewer, ref gpuNeededRamInMBForViewer, maskPresent);
                }
                else
                {
                    estimateTotalMemory_FuncLoadPreComputed(ref _viewerCfg_last, maskPresent, ref cpuNeededRamInMBForApi_last, ref gpuNeededRamInMBForApi_last, ref cpuNeededRamInMBForViewer_last, ref gpuNeededRamInMBForViewer_last);
                    estimateTotalMemory_FuncLoadPreComputed(ref _viewerCfg_current, maskPresent, ref cpuNeededRamInMBForApi, ref gpuNeededRamInMBForApi, ref cpuNeededRamInMBForViewer,  ref gpuNeededRamInMBForViewer);
                }
            }
            else
            {
                cpuNeededRamInMBForApi_last = 0;
                gpuNeededRamInMBForApi_last = 0;
                cpuNeededRamInMBForViewer_last = 0;
                gpuNeededRamInMBForViewer_last = 0;
                if (!onlyViewer)
                {
                    estimateTotalMemory_FuncCalculation(ref _viewerCfg_current, ref cpuNeededRamInMBForApi, ref gpuNeededRamInMBForApi, ref cpuNeededRamInMBForViewer, ref gpuNeededRamInMBForViewer, maskPresent);
                }
                else
                {
                    estimateTotalMemory_FuncLoadPreComputed(ref _viewerCfg_current, maskPresent, ref cpuNeededRamInMBForApi, ref gpuNeededRamInMBForApi, ref cpuNeededRamInMBForViewer, ref gpuNeededRamInMBForViewer);
                }
            }
            ulong cpuNeededTotal = cpuNeededRamInMBForApi + cpuNeededRamInMBForViewer;
            ulong cpuNeededTotal_last = cpuNeededRamInMBForApi_last + cpuNeededRamInMBForViewer_last;
            ulong gpuNeededTotal = gpuNeededRamInMBForApi + gpuNeededRamInMBForViewer;
            ulong gpuNeededTotal_last = gpuNeededRamInMBForApi_last + gpuNeededRamInMBForViewer_last;
            // Only an increase counts; a config needing less memory than the last one gives 0
            // rather than an unsigned wrap-around.
            ulong cpuAddedMemory = cpuNeededTotal > cpuNeededTotal_last ? cpuNeededTotal - cpuNeededTotal_last : 0; // in MB
            ulong gpuAddedMemory = gpuNeededTotal > gpuNeededTotal_last ? gpuNeededTotal - gpuNeededTotal_last : 0; // in MB

            ulong totalGpuMem = 0;
            ulong freeGpuMem = 0;
            ulong cpuAvailableMemInMb = 0;
            ulong cpuMaxMemInMb = 0;



            // GPU memory is queried for device index 0; a nonzero status means no GPU figures are
            // available and only the CPU check below runs.
            int statusbit = _viewerCfg_current.api.getGPUMemoryInformation(0, &totalGpuMem, &freeGpuMem);
            // Both CPU values are whole MB, because the float results are truncated by the ulong
            // casts.
            cpuAvailableMemInMb = (ulong)(helper.getFreeMemoryInMB());
            cpuMaxMemInMb = (ulong)(helper.getUsedMemoryInMB()+ helper.getFreeMemoryInMB());



            string head = "Memory Warning!";
            string text = "";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            bool doReturn = true;

            // The GPU totals are divided by 1024 before they are compared with the MB estimates.
            totalGpuMem /= 1024;
            freeGpuMem /= 1024;
            if (statusbit == 0)
            {
                // The budget is free memory minus 10% of total. Example: 16000 MB total and 4000
                // MB free leave 2400 MB, so an added 3000 MB triggers the warning. The subtraction
                // is done in double, so when free memory is below 10% of total the budget is
                // negative and even an added 0 MB triggers the warning.
                if (cpuAddedMemory > (cpuAvailableMemInMb - cpuMaxMemInMb*0.1))
                {
                    text += "Low CPU memory detected!\nAccording to estimation, " + cpuAddedMemory + " MB CPU will be further needed.\nMaybe the calculation cannot be executed correctly afterwards.\n";
                }
                // Same 10% reserve rule for the GPU, applied to free and total GPU memory.
                if (gpuAddedMemory > (freeGpuMem - totalGpuMem*0.1))
                {
                    text += "Low GPU memory detected!\nAccording to estimation, " + gpuAddedMemory + " MB GPU will be further needed.\nMaybe the calculation cannot be executed correctly afterwards.\n";
                }
                // Both warnings are collected into one dialog, so the user is asked at most once;
                // doReturn stays true when neither warning applies.
                if (text != "")
                {
                    text += "Do you still want to continue?";
                    doReturn = MessageBox.Show(text, head, buttons) == DialogResult.Yes ? true : false;
                }
            }
            else
            {
                if (cpuAddedMemory > (cpuAvailableMemInMb - cpuMaxMemInMb*0.1))
                {
                    text = "Low CPU memory detected!\nMaybe Maybe the calculation cannot be executed correctly afterwards.\nDo you still want to continue?";
                    doReturn = MessageBox.Show(text, head, buttons) == DialogResult.Yes ? true : false;
                }
            }
            if (doReturn)
            {
                // The api.config object gets its own copy in addition to the config3DViewer copy,
                // so later edits to the current config's api.config do not change the saved "last"
                // snapshot.
                _viewerCfg_last = new config3DViewer(_viewerCfg_current);
                _viewerCfg_last.api.config = new DALVINIAConfig(_viewerCfg_current.api.config);
            }
            return doReturn;
        }



        /// <summary>
        /// Makes the current config match the bitmap's height and then runs the memory check. A
        /// differing height is written to api.config.imgHeight and pushed with setConfig; the width
        /// is never changed here. Returns 0 on success, setConfig's negative status (after an error
        /// box) or positive status unchanged, and -1 when the user declines in estimateTotalMemory,
        /// after the old height has been restored and pushed again. The loaders treat only -1 as a
        /// refusal.
        /// </summary>
        public static int adjustCurrentConfig(ref config3DViewer _viewerCfg_last, config3DViewer _viewerCfg_current, Bitmap _bmpImage, bool _onlyViewer, bool maskPresent = false)
        {


            int status = 0;

            // Saved before any change so a declined memory check can put the config back as it
            // was.
            int oldImgHeight = _viewerCfg_current.api.config.imgHeight;


            //*********************** read image height from bitmap if it is present *********
            string msg = "";
            int lenOut = 0;
            if (_bmpImage.Height != _viewerCfg_current.api.config.imgHeight)
            {
                _viewerCfg_current.api.config.imgHeight = _bmpImage.Height;



                status |= _viewerCfg_current.api.setConfig();
                // Negative statuses are errors: errorToString fills msg with text in the
                // configured language and length before the box is shown.
                if (status < 0)
                {
                    _viewerCfg_current.api.errorToString(ref msg, _viewerCfg_current.m_generalSettings.m_errTextMaxLength, ref lenOut, status, _viewerCfg_current.m_generalSettings.m_errTextLang);
                    helper.errorOccuredBox("Set config file failed! ERR:" + status.ToString() + ". " + msg);

                    return status;
                }
                // A positive status is passed straight back without a message and without running
                // the memory check.
                if (status != 0)
                {
                    return status;
                }
            }

            bool apiIsStarted = _viewerCfg_current.api.isStarted();
            if (!estimateTotalMemory(ref _viewerCfg_last, _viewerCfg_current, _onlyViewer, apiIsStarted, maskPresent) )
            {
                _viewerCfg_current.api.config.imgHeight = oldImgHeight;


                // status is 0 on reaching this point, so it now holds just the result of restoring
                // the old height.
                status |= _viewerCfg_current.api.setConfig();
                if (status < 0)
                {
                    _viewerCfg_current.api.errorToString(ref msg, _viewerCfg_current.m_generalSettings.m_errTextMaxLength, ref lenOut, status, _viewerCfg_current.m_generalSettings.m_errTextLang);
                    helper.errorOccuredBox("Set config file failed! ERR:" + status.ToString() + ". " + msg);

                    return status;
                }
                // -1 is returned even though the restore succeeded, so callers can tell a refused
                // load from an error.
                return -1;

            }

            return status;
            
        }





        /// <summary>
        /// Decodes an ASCII buffer up to the first zero byte, or the whole buffer when there is
        /// none. For example {72, 105, 0, 88} gives "Hi". A null buffer makes Array.IndexOf throw
        /// ArgumentNullException.
        /// </summary>
        public static string DecodeAscii(byte[] buffer)
        {
            // find string terminator
            int len = Array.IndexOf(buffer, (byte)0, 0);

            if (len < 0)
            {
                len = buffer.Length; // no termination found
            }

            return Encoding.ASCII.GetString(buffer, 0, len); // here you go.
        }

        // _p3d: point cloud information
        // _imgWidth: Width of image, not ROI
        // _imgHeight: Height of image, not ROI
        // _startX: start Point at x-Direction of ROI _p3d[0]
        // _startY: start Point at y-Direction of ROI _p3d[0]
        // _roiWidth: width of ROI to be used
        // _roiHeight: height of ROI to be used
        // _sampleDist; sample distance between x and y for generation of STL.

        public static int generateSTLData(float[] _p3d, int _imgWidth, int _imgHeight, int _startX, int _startY, int _roiWidth, int _roiHeight, int _sampleDist, string _filename, bool _useZip = false)
        {
            // Builds a triangle mesh from the ROI of a point cloud laid out as x, y, z floats per
            // pixel, row by row, and saves it as binary STL, optionally inside a zip file. Every
            // input failure shows an error box and returns -20000; success returns 0, including
            // when the user refuses to overwrite an existing zip, in which case nothing is
            // written. _sampleDist must be at least 1, since 0 divides by zero when the grid size
            // is computed.
            if (_p3d == null)
            {
                errorOccuredBox("No calculated 3D data available.");
                return -20000;
            }

            if (_filename == "")
            {
                errorOccuredBox("File name is not set.");
                return -20000;
            }

            // The array must hold exactly three floats per image pixel; for a 640x480 image that
            // is 921,600 floats.
            if (_p3d.Length != _imgWidth * _imgHeight * 3)
            {
                errorOccuredBox("Point could data size doesnt correspond with image size.");
                return -20000;
            }

            // A start outside the image is reset to 0, not clamped to the nearest edge: _startX -5
            // or _startX equal to _imgWidth both become 0.
            if (_startX < 0 || _startX >= _imgWidth)
            {
                _startX = 0;
            }
            if (_startY < 0 || _startY >= _imgHeight)
            {
                _startY = 0;
            }
            // The ROI is cut so it ends at the image edge; a ROI that already fits is left as it
            // is.
            if (_roiWidth > _imgWidth - _startX)
            {
                _roiWidth = _imgWidth - _startX;
            }
            if (_roiHeight > _imgHeight - _startY)
            {
                _roiHeight = _imgHeight - _startY;
            }

            // Number of sample points per row: roiWidth 100 with _sampleDist 10 gives 99 / 10 + 1
            // = 10 points at offsets 0 to 90, so the last 9 pixel columns are not sampled. The
            // same rule applies to _dimY.
            int _dimX = (_roiWidth - 1) / _sampleDist + 1;
            int _dimY = (_roiHeight - 1) / _sampleDist + 1;

            int j, k;

            List<Facet> facetsList = new List<Facet>();

            //use a fan triangulation
            int startY, startX, endY, endX;
            // Each grid cell has corners p1 at top-left, p2 at top-right, p3 at bottom-right and
            // p4 at bottom-left, and is split along the p2 to p4 diagonal into two triangles with
            // the same vertex order.
            for (k = 0; k < _dimY - 1; k++)
            {
                for (j = 0; j < _dimX - 1; j++)
                {
                    startY = _startY + k * _sampleDist;
                    startX = _startX + j * _sampleDist;
                    endY = startY + _sampleDist;
                    endX = startX + _sampleDist;

                    float p1x, p1y, p1z, p2x, p2y, p2z, p3x, p3y, p3z, p4x, p4y, p4z;
                    p1x = _p3d[startY * _imgWidth * 3 + startX * 3];
                    p1y = _p3d[startY * _imgWidth * 3 + startX * 3 + 1];
                    p1z = _p3d[startY * _imgWidth * 3 + startX * 3 + 2];
                    p2x = _p3d[startY * _imgWidth * 3 + endX * 3];
                    p2y = _p3d[startY * _imgWidth * 3 + endX * 3 + 1];
                    p2z = _p3d[startY * _imgWidth * 3 + endX * 3 + 2];
                    p3x = _p3d[endY * _imgWidth * 3 + endX * 3];
                    p3y = _p3d[endY * _imgWidth * 3 + endX * 3 + 1];
                    p3z = _p3d[endY * _imgWidth * 3 + endX * 3 + 2];
                    p4x = _p3d[endY * _imgWidth * 3 + startX * 3];
                    p4y = _p3d[endY * _imgWidth * 3 + startX * 3 + 1];
                    p4z = _p3d[endY * _imgWidth * 3 + startX * 3 + 2];

                    // quad1 checks p1, quad2 checks p4 (startX, endY), quad3 checks p2 (endX,
                    // startY) and quad4 checks p3. So the first triangle needs p1, p4 and p2 valid
                    // and the second needs p4, p3 and p2, and a cell with one missing corner still
                    // keeps one triangle.
                    bool quad1 = pointInP3dIsValid(_p3d, _imgWidth, _imgHeight, 3, startX, startY);
                    bool quad2 = pointInP3dIsValid(_p3d, _imgWidth, _imgHeight, 3, startX, endY);
                    bool quad3 = pointInP3dIsValid(_p3d, _imgWidth, _imgHeight, 3, endX, startY);
                    bool quad4 = pointInP3dIsValid(_p3d, _imgWidth, _imgHeight, 3, endX, endY);
                    if (quad1 & quad2 & quad3)
                    {
                        List<Vertex> vertexCloud = new List<Vertex>() { new Vertex(p1x, p1y, p1z), new Vertex(p4x, p4y, p4z), new Vertex(p2x, p2y, p2z)};
                        // Facets are stored with a zero normal.
                        Facet facet = new Facet(new Normal(0, 0, 0), vertexCloud, 0);
                        facetsList.Add(facet);
                    }
                    if (quad2 & quad3 & quad4)
                    {
                        List<Vertex> vertexCloud = new List<Vertex>() { new Vertex(p4x, p4y, p4z), new Vertex(p3x, p3y, p3z), new Vertex(p2x, p2y, p2z) };
                        Facet facet = new Facet(new Normal(0, 0, 0), vertexCloud, 0);
                        facetsList.Add(facet);
                    }
                }
            }

            // The facet list can be empty when no cell has three valid corners; the document is
            // still saved.
            QuantumConcepts.Formats.StereoLithography.STLDocument stl = new QuantumConcepts.Formats.StereoLithography.STLDocument("generated STL of point cloud", facetsList);
            if (!_useZip)
            {
                stl.SaveAsBinary(_filename);
            }
            else
            {
                string msg = "The zip-file, in which the stl-file will be written, exists already. Overwrite?";
                string head = "Zip file exisiting!";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult res = DialogResult.No;

                // The zip name is _filename plus ".zip", and the user is asked only when that file
                // already exists; res stays No otherwise.
                if (File.Exists(_filename + ".zip"))
                {

                    res = MessageBox.Show(msg, head, buttons);

                }
                // Proceeds when the user agreed to overwrite or when no zip exists.
                if (res == DialogResult.Yes || !File.Exists(_filename + ".zip"))
                {

                    // The whole binary STL is built in memory first and then compressed into a
                    // single archive entry named after the file part of _filename.
                    MemoryStream ms = new MemoryStream();
                    stl.WriteBinary(ms);

                    // WriteBinary leaves the stream positioned at its end; without rewinding,
                    // CopyTo would copy nothing into the archive entry.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);

                    using (FileStream fs = new FileStream(_filename + ".zip", FileMode.Create))
                    {
                        // ZipArchive writes its central directory when it is disposed, so it has
                        // to be disposed before fs is closed; leaveOpen true keeps the archive
                        // from closing fs itself.
                        using (System.IO.Compression.ZipArchive arch = new System.IO.Compression.ZipArchive(fs, System.IO.Compression.ZipArchiveMode.Create, true))
                        using (Stream ds = arch.CreateEntry(Path.GetFileName(_filename), System.IO.Compression.CompressionLevel.Optimal).Open())
                        {
                            ms.CopyTo(ds);
                            ds.Close();
                        }
                        fs.Close();
                    }
                    ms.Close();
                }
            }

            return 0;

        }

        /// <summary>
        /// Tests one point of an interleaved point cloud. The index is (y * width + x) * _bpp, so x
        /// 10, y 2 in a 640-wide cloud with _bpp 3 reads index 3870. A point with x, y and z all 0
        /// counts as missing, and z must lie within [_zMin, _zMax] inclusive. A NaN z fails both
        /// comparisons and is invalid. Coordinates outside the array throw
        /// IndexOutOfRangeException, since no bounds are checked.
        /// </summary>
        public static bool pointInP3dIsValid(float[] _p3d, int _realWidth, int _realHeight, int _bpp, int _startX, int _startY, float _zMin = float.MinValue, float _zMax = float.MaxValue)
        {
            int startIndex = _startY * _bpp * _realWidth + _bpp * _startX;
            float px_1, py_1, pz_1;
            px_1 = _p3d[startIndex];
            py_1 = _p3d[startIndex + 1];
            pz_1 = _p3d[startIndex + 2];

            var isNonZero = px_1 != 0 || py_1 != 0 || pz_1 != 0;

            return pz_1 >= _zMin && pz_1 <= _zMax && isNonZero;
        }

        /// <summary>
        /// A cell is valid only when all four corners (x, y), (x + stepX, y), (x + stepX, y +
        /// stepY) and (x, y + stepY) pass pointInP3dIsValid with the same z range; all four are
        /// evaluated before the result is combined.
        /// </summary>
        public static bool quadInP3dIsValid(float[] _p3d, int _realWidth, int _realHeight, int _bpp, int _startX, int _startY, int _stepX, int _stepY, float _zMin = float.MinValue, float _zMax = float.MaxValue)
        {
            bool ok1 = pointInP3dIsValid(_p3d, _realWidth, _realHeight, _bpp, _startX, _startY, _zMin, _zMax);
            bool ok2 = pointInP3dIsValid(_p3d, _realWidth, _realHeight, _bpp, _startX + _stepX, _startY, _zMin, _zMax);
            bool ok3 = pointInP3dIsValid(_p3d, _realWidth, _realHeight, _bpp, _startX + _stepX, _startY + _stepY, _zMin, _zMax);
            bool ok4 = pointInP3dIsValid(_p3d, _realWidth, _realHeight, _bpp, _startX, _startY + _stepY, _zMin, _zMax);

            return ok1 && ok2 && ok3 && ok4;
        }


        /// <summary>
        /// Writes the ROI of a point cloud as an ASCII PLY file with per-vertex colour and quad
        /// faces. The grid follows the same sampling rule as generateSTLData, but no input is
        /// checked or clamped here, so the caller must pass a ROI that lies inside the image and a
        /// _sampleDist of at least 1. Every grid point is written as a vertex, including invalid
        /// ones, so face indices can be computed from grid positions alone. A face is written only
        /// for cells whose four corners are all valid.
        /// </summary>
        public static void generatePLY(float[] _p3d, int _imgWidth, int _imgHeight, int _startX, int _startY, int _roiWidth, int _roiHeight, int _sampleDist, string _filename, byte[] _rectImg = null)
        {



            int _dimX = (_roiWidth - 1) / _sampleDist + 1;
            int _dimY = (_roiHeight - 1) / _sampleDist + 1;


            List<Int32> faceIds = new List<Int32>();
            Int32 numFace = 0;
            //use a fan triangulation
            int startY, startX;
            for (int k = 0; k < _dimY - 1; k++)
            {
                for (int j = 0; j < _dimX - 1; j++)
                {
                    startY = _startY + k * _sampleDist;
                    startX = _startX + j * _sampleDist;

                    if (quadInP3dIsValid(_p3d, _imgWidth, _imgHeight, 3, startX, startY, _sampleDist, _sampleDist))
                    {
                        // Vertex indices are row-major in the sampling grid: with _dimX 10, the
                        // cell at k 0, j 0 gives the quad 0, 10, 11, 1.
                        Int32 v1 = k * _dimX + j;
                        Int32 v2 = (k + 1) * _dimX + j;
                        Int32 v3 = (k + 1) * _dimX + (j + 1);
                        Int32 v4 = k * _dimX + (j + 1);
                        faceIds.Add(v1);
                        faceIds.Add(v2);
                        faceIds.Add(v3);
                        faceIds.Add(v4);
                        numFace++;
                    }
                }
            }
            // The vertex and face counts are known before the header is written, because the faces
            // were collected first.
            var pwPly = new System.IO.StreamWriter(new FileStream(_filename, FileMode.Create), System.Text.Encoding.ASCII);

            pwPly.Write("ply\n");
            pwPly.Write("format ascii 1.0\n");
            // The header declares every grid point as a vertex, matching the loop below that
            // writes all _dimX * _dimY points.
            pwPly.Write("element vertex " + (_dimX * _dimY).ToString() + "\n");
            pwPly.Write("property float x\n");
            pwPly.Write("property float y\n");
            pwPly.Write("property float z\n");
            pwPly.Write("property uint8 red\n");
            pwPly.Write("property uint8 green\n");
            pwPly.Write("property uint8 blue\n");
            pwPly.Write("element face " + numFace.ToString() + "\n");
            pwPly.Write("property list uint8 int32 vertex_index\n");
            pwPly.Write("end_header\n");

            for (int j = 0; j < _dimY; j++)
            {
                for (int i = 0; i < _dimX; i++)
                {
                    startY = _startY + j * _sampleDist;
                    startX = _startX + i * _sampleDist;

                    float px, py, pz;
                    px = _p3d[startY * _imgWidth * 3 + startX * 3];
                    py = _p3d[startY * _imgWidth * 3 + startX * 3 + 1];
                    pz = _p3d[startY * _imgWidth * 3 + startX * 3 + 2];

                    int r, g, b;
                    r = 127;
                    g = 127;
                    b = 127;
                    // Without a colour image every vertex is mid-gray 127; with one, the image is
                    // read with the same 3-bytes-per-pixel layout as the point cloud.
                    if (_rectImg != null)
                    {
                        r = _rectImg[startY * _imgWidth * 3 + startX * 3];
                        g = _rectImg[startY * _imgWidth * 3 + startX * 3 + 1];
                        b = _rectImg[startY * _imgWidth * 3 + startX * 3 + 2];
                    }
                    // r takes the first byte of each triple and b the third, and they are written
                    // in the order b g r into the red, green and blue columns. Coordinates use
                    // en-US number formatting so the decimal separator is always '.', whatever the
                    // system locale.
                    pwPly.Write(px.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US").NumberFormat) + " " + py.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US").NumberFormat) + " " + pz.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US").NumberFormat) + " " + b.ToString() + " " + g.ToString() + " " + r.ToString() + "\n");
                }
            }
            for (int i = 0; i < numFace; i++)
            {
                // Each face line is the vertex count 4 followed by the four stored indices, in
                // line with the "list uint8 int32" property in the header.
                pwPly.Write("4 " + faceIds[i * 4].ToString() + " " + faceIds[i * 4 + 1].ToString() + " " + faceIds[i * 4 + 2].ToString() + " " + faceIds[i * 4 + 3].ToString() + "\n");

            }
            // Close flushes the StreamWriter buffer and closes the file stream; without it the end
            // of the file would be missing.
            pwPly.Close();
        }



        /// <summary>
        /// Parses a string of the form day, space, month, space, year, where only the first three
        /// characters of the month word are used and must be upper-case abbreviations such as
        /// "MAR". "UNLIMITED" or an empty string sets 9999, 12 and 31, the last day DateTime can
        /// hold. Any unknown abbreviation gives month 12. When the string cannot be split into
        /// three parts, the outputs are left untouched. int.Parse throws for a non-numeric day or
        /// year.
        /// </summary>
        public static void parseDateFromString(string _srcStr, ref int _year, ref int _month, ref int _day)
        {
            if (_srcStr == "UNLIMITED" || _srcStr == "")
            {
                _year = 9999;
                _month = 12;
                _day = 31;
                return;
            }

            int spacePos = -1;
            string day = "";
            string month = "";
            string year = "";

            spacePos = _srcStr.IndexOf(' ');
            if(spacePos >0)
            {
                day = _srcStr.Substring(0, spacePos);
                string monthAndYear = _srcStr.Substring(spacePos+1);

                spacePos = monthAndYear.IndexOf(' ');
                if (spacePos > 0)
                {
                    month = monthAndYear.Substring(0, 3);
                    // The year is everything after the second space, so extra words after it make
                    // int.Parse throw.
                    year = monthAndYear.Substring(spacePos + 1);
                }
            }
            if(day !="" && month != "" && year != "")
            {
                _day = int.Parse(day);
                _year = int.Parse(year);
                switch(month)
                {
                    case "JAN":
                        _month = 1;
                        break;
                    case "FEB":
                        _month = 2;
                        break;
                    case "MAR":
                        _month = 3;
                        break;
                    case "APR":
                        _month = 4;
                        break;
                    case "MAY":
                        _month = 5;
                        break;
                    case "JUN":
                        _month = 6;
                        break;
                    case "JUL":
                        _month = 7;
                        break;
                    case "AUG":
                        _month = 8;
                        break;
                    case "SEP":
                        _month = 9;
                        break;
                    case "OCT":
                        _month = 10;
                        break;
                    case "NOV":
                        _month = 11;
                        break;
                    case "DEC":
                        _month = 12;
                        break;
                    default:
                        _month = 12;
                        break;
                }
            }



        }

        /// <summary>
        /// Returns true when the expiry day parsed from _srcStr is less than 7 days away, and
        /// writes the whole days left, truncated toward zero: 3.6 days gives 3, and a day already
        /// past gives 0 or a negative number. The expiry day starts at midnight while now includes
        /// the time of day. A string the parser cannot split leaves all three parts at 0, and the
        /// DateTime constructor then throws ArgumentOutOfRangeException. When false is returned,
        /// _leftDays is not changed.
        /// </summary>
        public static bool expireSoon(string _srcStr, ref int _leftDays)
        {
            int year = 0, month = 0, day = 0;
            parseDateFromString(_srcStr,ref year ,ref month , ref day);
            var now = DateTime.Now;

            var diffDays = (new DateTime(year, month, day) - now).TotalDays;


            if(diffDays < 7)
            {
                _leftDays = (int)diffDays;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a string value from HKLM or HKCU, chosen case-insensitively; any other hive name
        /// falls back to HKCU. Returns true with the value when both key and value exist, otherwise
        /// writes _defaultVal and returns false. A value stored with a non-string type, such as a
        /// DWORD, makes the string cast throw InvalidCastException.
        /// </summary>
        public static bool getRegKeyVal(ref string _keyValOut, string _hive_HKLM_or_HKCU, string _keyFolder, string _keyName, string _defaultVal)
        {
            RegistryKey regKey;
            switch (_hive_HKLM_or_HKCU.ToUpper())
            {
                case "HKLM":
                    regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_keyFolder);
                    break;

                case "HKCU":
                default:
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(_keyFolder);
                    break;

            }

            if (regKey != null)
            {
                _keyValOut = (string)regKey.GetValue(_keyName);
                if (_keyValOut != null)
                {
                    return true;
                }

            }

            _keyValOut = _defaultVal;
            return false;

        }

        /// <summary>
        /// Refresh repaints the box synchronously, wiping any earlier outline, and the 2-pixel
        /// rectangle is then drawn straight onto the screen surface. The drawing is not kept by the
        /// control, so the next repaint of the box erases it.
        /// </summary>
        public static void drawRoiInPicBox(PictureBox pb, Rectangle paintRoi, Color c)
        {
            pb.Refresh();
            Graphics ctx = pb.CreateGraphics();
            float sz = 2.0f;
            Pen p = new Pen(c, sz);
            ctx.DrawRectangle(p, paintRoi.X, paintRoi.Y, paintRoi.Width, paintRoi.Height);
            p.Dispose();
            ctx.Dispose();
        }

        /// <summary>
        /// Writes a string (REG_SZ) value under HKCU, creating the key and any missing parent keys
        /// when it does not exist; an existing value of the same name is overwritten.
        /// </summary>
        public static void setRegKeyVal(string _keyFolder, string _keyName, string _keyVal)
        {
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(_keyFolder, true);
            if (registryKey != null)
            {
                registryKey.SetValue(_keyName, _keyVal);
            }
            else
            {
                registryKey = Registry.CurrentUser.CreateSubKey(_keyFolder, true);
                registryKey.SetValue(_keyName, _keyVal);
            }

        }



        /// <summary>
        /// Loads the raw camera image or images and prepares the cut-outs and the API's source
        /// descriptions. Empty file names are filled in by dialogs and written back through the ref
        /// parameters, so later calls reuse them. With one source, both cut-outs come from the same
        /// file at offsetImageA and offsetImageB. With two sources, B is read from a second file.
        /// Returns false on a cancelled dialog, a missing file, a refused memory check, an
        /// uninitialized API or a size or format mismatch; the last two also show a message.
        /// _isGray reports image A only.
        /// </summary>
        public static bool loadRawImageFromDisk(ref config3DViewer _viewerCfg_last, config3DViewer _viewerCfg, ref string _rawImgAFilename, ref string _rawImgBFilename, int _numSources, ref Bitmap _bmp_imgA, ref Bitmap _bmp_imgB, ref Bitmap _bmp_imgA_cut, ref Bitmap _bmp_imgB_cut, bool _doMemCheck, bool _isOffline, ref bool _isGray)
        {

            int status = 0;
            string msg = "";
            int lenOut = 0;
            bool unequalTypes = false;
            bool unequalWidth = false;
            bool returnValue = true;
            bool isGrayA = false;
            bool isGrayB = false;
            bool readOK = false;

            //***********************************************************************
            //              get Image A from disk
            //***********************************************************************
            OpenFileDialog fileDialog = new OpenFileDialog();
            // An existing name skips the dialog, so a file passed in programmatically is loaded
            // without asking.
            if (_rawImgAFilename.Equals(""))
            {
                fileDialog.Filter = "Image Files(*.gif; *.bmp; *.png)|*.gif; *.bmp; *.png";
                if (_numSources == 2)
                {
                    fileDialog.Title = "Open raw image A from camera A / master camera";
                }
                else
                {
                    fileDialog.Title = "Open raw image";
                }

                fileDialog.FileName = "";
                // A cancelled dialog leaves FileName empty, which the check below treats as a
                // cancellation.
                fileDialog.ShowDialog();
                _rawImgAFilename = fileDialog.FileName;
            }

            if (_rawImgAFilename == "")
            {
                returnValue = false;
                readOK = false;
                return false;
            }
            //***********************************************************************
            //              get Image B from disk
            //***********************************************************************
            if (System.IO.File.Exists(_rawImgAFilename))
            {
                // Any source count other than 1 takes the two-file path and asks for image B.
                if (_numSources == 1)
                {
                    readOK = true;

                }
                else
                {
                    if (_rawImgBFilename.Equals(""))
                    {
                        fileDialog.Filter = "Image Files(*.gif; *.bmp; *.png)|*.gif; *.bmp; *.png";
                        fileDialog.Title = "Open raw image from camera B / slave camera";
                        fileDialog.FileName = "";
                        fileDialog.ShowDialog();
                        _rawImgBFilename = fileDialog.FileName;
                    }
                    if (_rawImgBFilename == "" && _numSources == 2)
                    {
                        returnValue = false;
                        readOK = false;
                       return false;

                    }

                    if (System.IO.File.Exists(_rawImgBFilename))
                    {
                        readOK = true;
                    }
                    else
                    {
                        readOK = false;
                        returnValue = false; 
                        return false;
                    }
                }
            }
            else
            {
                returnValue = false;
                return false;
            }
            //***********************************************************************
            //              short RAW to display
            //***********************************************************************
            if (readOK)
            {
                // Exceptions from reading the file, such as invalid image data, propagate to the
                // caller; an unsupported pixel format comes back as a null bitmap instead.
                loadBmpWithoutLocking(ref _bmp_imgA, _rawImgAFilename, ref isGrayA);
                if (_bmp_imgA != null)
                {
                    //***********************************************************************
                    //              zone for memory usage check
                    //***********************************************************************
                    if (_doMemCheck)
                    {
                        // The memory check runs in calculation mode and may change imgHeight to
                        // the bitmap's height before the cut-outs are taken. Only -1, the user's
                        // refusal, stops the load; other statuses let it continue.
                        status = adjustCurrentConfig(ref _viewerCfg_last, _viewerCfg, _bmp_imgA, false);
                        if (status == -1)
                        {
                            disposeBitmap(ref _bmp_imgA);
                            returnValue = false;
                            readOK = false;
                            return false;
                        }
                    }
                    // Example: a 2560-wide side-by-side bitmap with imgWidth 1280, offsetImageA 0
                    // and offsetImageB 1280 gives A from columns 0 to 1279 and, for one source, B
                    // from columns 1280 to 2559.
                    createSubImage(ref _bmp_imgA_cut, _bmp_imgA, new Rectangle(_viewerCfg.api.config.offsetImageA, 0, _viewerCfg.api.config.imgWidth, _bmp_imgA.Height));
                    if (_numSources == 1)
                    {

                        createSubImage(ref _bmp_imgB_cut, _bmp_imgA, new Rectangle(_viewerCfg.api.config.offsetImageB, 0, _viewerCfg.api.config.imgWidth, _bmp_imgA.Height));
                    }
                    //***********************************************************************
                    //              check width from source image and width from configuration 
                    //***********************************************************************


                    if (_bmp_imgA.Width != _viewerCfg.api.config.imgWidth)
                    {
                        // && binds tighter than ||: for one camera a bitmap wider than imgWidth is
                        // accepted only when offsetImageB + imgWidth equals its width exactly,
                        // while for two cameras any width other than imgWidth is a mismatch.
                        if (_viewerCfg.api.config.numCams == 1 && (_viewerCfg.api.config.offsetImageB + _viewerCfg.api.config.imgWidth) != _bmp_imgA.Width || _viewerCfg.api.config.numCams == 2)
                        {
                            unequalWidth = true;
                        }

                    }
                    //***********************************************************************
                    //              Source image: private type define
                    //***********************************************************************
                    UInt64 imgSize = Convert.ToUInt64(_bmp_imgA.Width) * Convert.ToUInt64(_bmp_imgA.Height) * Convert.ToUInt64(_viewerCfg.m_generalSettings.m_imgChannel);

                    // Source descriptions are only set on an initialized API; otherwise the load
                    // returns false, although the cut-outs above have already been made.
                    if (_viewerCfg.api.isInitialized())
                    {

                        // Source 0 is image A, described as width, height, channels and bits per
                        // pixel, with a stride of width * channels (no row padding) and a total
                        // size computed in UInt64.
                        status |= _viewerCfg.api.setSrcImgInfo(0, _bmp_imgA.Width, _bmp_imgA.Height, _viewerCfg.m_generalSettings.m_imgChannel, _viewerCfg.m_generalSettings.m_imgBPP, _bmp_imgA.Width * _viewerCfg.m_generalSettings.m_imgChannel, imgSize);
                        if (status < 0)
                        {
                            _viewerCfg.api.errorToString(ref msg, _viewerCfg.m_generalSettings.m_errTextMaxLength, ref lenOut, status, _viewerCfg.m_generalSettings.m_errTextLang);
                            helper.infoBox("Can't set SrcImageInfo ! ERR:" + status.ToString() + ". " + msg);
                            unequalWidth = true;
                        }

                        // BGR is declared because that is the byte order of GDI+ 24bpp pixels.
                        status |= _viewerCfg.api.setSrcImgChannelOrder(0, channelOrder.CO_BGR);

                        if (status < 0)
                        {
                            _viewerCfg.api.errorToString(ref msg, _viewerCfg.m_generalSettings.m_errTextMaxLength, ref lenOut, status, _viewerCfg.m_generalSettings.m_errTextLang);
                            helper.infoBox("Can't set SrcImge channel order ! Err:" + status.ToString() + ". " + msg);
                            unequalWidth = true;
                        }
                        // status collects every call with |=, so image B is loaded only when every
                        // API call so far has returned 0.
                        if (_numSources == 2 && status == 0)
                        {
                            loadBmpWithoutLocking(ref _bmp_imgB, _rawImgBFilename, ref isGrayB);
                            if (_bmp_imgB != null)
                            {
                                if (isGrayA != isGrayB)
                                {
                                    unequalTypes = true;
                                }
                                createSubImage(ref _bmp_imgB_cut, _bmp_imgB, new Rectangle(_viewerCfg.api.config.offsetImageB, 0, _viewerCfg.api.config.imgWidth, _bmp_imgB.Height));

                                // Image B must be 24bpp and exactly as tall as A; a narrower or
                                // wider B is allowed as long as the B region at offsetImageB fits
                                // inside it.
                                if (_bmp_imgB.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb && _bmp_imgA.Height == _bmp_imgB.Height)
                                {
                                    if (_bmp_imgA.Width != _bmp_imgB.Width && (_viewerCfg.api.config.offsetImageB + _viewerCfg.api.config.imgWidth) > _bmp_imgB.Width)
                                    {
                                        unequalWidth = true;
                                    }

                                    //***********************************************************************
                                    //              Source image B: private type define
                                    //***********************************************************************
                                    status |= _viewerCfg.api.setSrcImgInfo(1, _bmp_imgB.Width, _bmp_imgB.Height, _viewerCfg.m_generalSettings.m_imgChannel, _viewerCfg.m_generalSettings.m_imgBPP, _bmp_imgB.Width * _viewerCfg.m_generalSettings.m_imgChannel, Convert.ToUInt64(_bmp_imgB.Width) * Convert.ToUInt64(_bmp_imgB.Height) * Convert.ToUInt64(_viewerCfg.m_generalSettings.m_imgChannel));
                                    if (status < 0)
                                    {
                                        _viewerCfg.api.errorToString(ref msg, _viewerCfg.m_generalSettings.m_errTextMaxLength, ref lenOut, status, _viewerCfg.m_generalSettings.m_errTextLang);
                                        helper.infoBox("Can't set SrcImageInfo B ! ERR:" + status.ToString() + ". " + msg);
                                        unequalWidth = true;
                                    }
                                    status |= _viewerCfg.api.setSrcImgChannelOrder(1, channelOrder.CO_BGR);
                                    if (status < 0)
                                    {
                                        _viewerCfg.api.errorToString(ref msg, _viewerCfg.m_generalSettings.m_errTextMaxLength, ref lenOut, status, _viewerCfg.m_generalSettings.m_errTextLang);
                                        helper.infoBox("Can't set SrcImge B channel order ! ERR:" + status.ToString() + ". " + msg);
                                        unequalWidth = true;
                                    }
                                }
                                else if (_bmp_imgB.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb)
                                {
                                    unequalTypes = true;
                                }
                                else
                                {
                                    unequalWidth = true;
                                }
                            }
                            else
                            {
                                returnValue = false;
                            }
                        }
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    returnValue = false;
                }
            }
            // Both messages can appear after one call; they are shown after all loading so the
            // user sees each problem once.
            if (unequalTypes)
            {
                infoBox("Raw image has wrong pixel format!");
            }
            if (unequalWidth)
            {
                infoBox("Raw image has wrong format or wrong size!");
            }
            // Any mismatch turns an otherwise successful load into false, while the loaded bitmaps
            // stay in the ref parameters.
            returnValue = returnValue && !unequalWidth && !unequalTypes;

            _isGray = isGrayA;
            return returnValue;
        }

        /// <summary>
        /// Loads a mask image, converts it to 8bpp grayscale and checks it against the configured
        /// width and source A's height. A mismatch shows a message and returns false, but the
        /// converted mask stays in _bmp_maskImg_8bit. The memory check, with maskPresent set, runs
        /// only for a mask of the right size, and a refusal disposes the mask. _isGray tells
        /// whether the file itself was 8bpp indexed. Any bitmap previously held in
        /// _bmp_maskImg_8bit is replaced without being disposed.
        /// </summary>
        public static bool loadMaskImageFromDisk(ref config3DViewer _viewerCfgLast, config3DViewer _viewerCfg, ref string _maskImgFilename, ref Bitmap _bmp_SrcImgA, ref Bitmap _bmp_maskImg_8bit, bool _doMemCheck, bool _isOffline, ref bool _isGray)
        {

            bool unequalWidth = false;
            bool returnValue = true;
            bool readOK = false;


            bool isGray = false;

            //***********************************************************************
            //              get Mask Image from disk
            //***********************************************************************
            OpenFileDialog fileDialog = new OpenFileDialog();
            if (_maskImgFilename.Equals(""))
            {
                fileDialog.Filter = "Image Files(*.gif; *.bmp; *.png)|*.gif; *.bmp; *.png";

                fileDialog.Title = "Load a Mask image";


                fileDialog.FileName = "";
                fileDialog.ShowDialog();
                _maskImgFilename = fileDialog.FileName;
            }
            // A cancelled dialog gives an empty name and ends the load with false, before any file
            // is touched.
            if (_maskImgFilename == "")
            {
                returnValue = false;
                readOK = false;
                return readOK;
            }
            if (System.IO.File.Exists(_maskImgFilename))
            {
                readOK = true;
            }
            else
            {
                returnValue = false;
                return false;
            }

            Bitmap bmp = null;
            //***********************************************************************
            //              read source image
            //***********************************************************************
            if (readOK)
            {

                loadBmpWithoutLocking(ref bmp, _maskImgFilename, ref isGray);
                if (bmp != null)
                {

                   

                    // The 24bpp copy from loadBmpWithoutLocking is only needed for the conversion,
                    // so it is disposed right after.
                    _bmp_maskImg_8bit = helper.MakeGrayscale(bmp);
                    bmp.Dispose();

                    bool isStarted = _viewerCfg.api.isStarted();

                    if (_bmp_maskImg_8bit.Width != _viewerCfg.api.config.imgWidth)
                    {
                        unequalWidth = true;
                    }
                    // Height is compared with the loaded source image rather than the config, so
                    // the mask must match the image currently shown.
                    if (_bmp_maskImg_8bit.Height != _bmp_SrcImgA.Height)
                    {
                        unequalWidth = true;
                    }
                    if (!unequalWidth)
                    {
                        //***********************************************************************
                        //              zone for memory usage check
                        //***********************************************************************
                        if (_doMemCheck)
                        {
                            // The mask has the same height as the source, so adjustCurrentConfig
                            // normally leaves imgHeight alone and mainly reruns the memory
                            // estimate with the mask buffers included.
                            int status = adjustCurrentConfig(ref _viewerCfgLast, _viewerCfg, _bmp_maskImg_8bit, false, true);
                            if (status == -1)
                            {
                                disposeBitmap(ref _bmp_maskImg_8bit);
                                returnValue = false;
                                readOK = false;
                                return false;
                            }
                        }
                    }

                }
                else 
                {
                    returnValue = false;
                }
            }


            if (unequalWidth)
            {
                helper.infoBox("Mask image has wrong size!. Please load mask image with right dimensions. Full image will be processed");
            }
            bool isStarted2 = _viewerCfg.api.isStarted();

           
            returnValue = returnValue && !unequalWidth;

            _isGray = isGray;

            return returnValue;

        }

        /// <summary>
        /// Converts a distance in mm into the viewer's gray scale. mmToDisp turns _relDist into
        /// disp, which is then mapped linearly from [dStart, dEnd] onto [1, 65535] and divided by
        /// 256. Example: dStart 0, dEnd 100, disp 50 gives 65534 / 100 * 50 + 1 = 32768, and 32768
        /// / 256 = 128.0; disp at dEnd gives about 255.996. Equal dStart and dEnd divide by zero in
        /// double arithmetic and give infinity or NaN rather than an exception. On failure the
        /// result is 0 and false is returned.
        /// </summary>
        public static unsafe bool convertRelDistToGray(config3DViewer _cfg, float _relDist, ref float _resScaledGray)
        {

            float disp;
            if (_cfg.api.mmToDisp(&disp, _relDist, false) == GDC_STATUS.GDC_SUCCESS)
            {
                _resScaledGray = ((float)(((double)ushort.MaxValue - 1) / (Convert.ToDouble(_cfg.api.config.dEnd - _cfg.api.config.dStart)) * Convert.ToDouble((disp - _cfg.api.config.dStart))) + 1) / 256.0f;
                return true;
            }
            _resScaledGray = 0;
            return false;
        }

        /// <summary>
        /// Resets the correction-plane and outlier settings both in memory and in HKCU under the
        /// same key that getLocalSettingsFromReg lists, so the defaults still hold after a restart.
        /// </summary>
        public static void changeToDefaultAfterUsingAbsoluteDStartDEndPcm(ref config3DViewer _cfg)
        {
            _cfg.m_localSettings.m_doUseCorPlane = false;
            _cfg.m_localSettings.m_outlierInPercentMin = 0;
            _cfg.m_localSettings.m_outlierInPercentMax = 100;

            helper.setRegKeyVal(@"Software\LANVOVIO\3D", "doUseCorPlane", "0");
            helper.setRegKeyVal(@"Software\LANVOVIO\3D", "outlierPercentMin", "0");
            helper.setRegKeyVal(@"Software\LANVOVIO\3D", "outlierPercentMax", "100");

        }

        /// <summary>
        /// Compares two regions of a disparity image. Each region's average gray value is scaled by
        /// 256 to the 16-bit range, the inverse of the division in convertRelDistToGray, and
        /// converted to mm by grayToMm. h1 and h2 are always written; the text and both distances
        /// only when both regions contain values. Example: resolutionX and resolutionY 0.1 mm with
        /// centres 30 px apart in x and 40 px in y give 3 and 4 mm, so distance2d 5 mm and, with a
        /// 12 mm height difference, distance3d 13 mm.
        /// </summary>
        public static unsafe string calcHeightDiff(Roi2Compare _roi1, Roi2Compare _roi2, float[] _dispFloat, int _imgWidth, int _imgHeight, config3DViewer _cfg, ref float h1, ref float h2, ref float distance2d, ref float distance3d)
        {
            string str = "";
            bool roi1HasValues = _roi1.calcAvgGrayValInRoi(_dispFloat, _imgWidth, _imgHeight);
            bool roi2HasValues = _roi2.calcAvgGrayValInRoi(_dispFloat, _imgWidth, _imgHeight);
            float DmmROI1 = 0;
            float DmmROI2 = 0;
            _cfg.api.grayToMm(&DmmROI1, ((UInt16)(_roi1.m_avgGrayVal * 256.0F)));
            _cfg.api.grayToMm(&DmmROI2, ((UInt16)(_roi2.m_avgGrayVal * 256.0F)));
            h1 = DmmROI1;
            h2 = DmmROI2;

            if (roi1HasValues & roi2HasValues)
            {
                str = str + "1st area (green) at: [" + _roi1.m_centerX + ", " + _roi1.m_centerY + "]\n";
                str = str + "2nd area (blue) at: [" + _roi2.m_centerX + ", " + _roi2.m_centerY + "]\n\n";
                str = str + "2nd area - 1st area:\n";
                str += "Diff Z = ";
                // Diff Z is DmmROI1 - DmmROI2, while X and Y are taken as roi2 minus roi1;
                // distance3d squares the height difference, so its sign does not affect the
                // distance.
                str += (DmmROI1 - DmmROI2).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
                str += " mm";

                float x_mm, y_mm;
                x_mm = _cfg.api.config.resolutionX * (_roi2.m_centerX - _roi1.m_centerX);
                y_mm = _cfg.api.config.resolutionY * (_roi2.m_centerY - _roi1.m_centerY);
                distance2d = (float) Math.Sqrt((double) (x_mm*x_mm + y_mm * y_mm));
                distance3d = (float)Math.Sqrt((double)(x_mm * x_mm + y_mm * y_mm + (DmmROI2-DmmROI1)*(DmmROI2- DmmROI1)));
                str += "\n";
                // InvariantCulture fixes '.' as the decimal separator whatever the user's locale.
                str = str + "Diff X = " + x_mm.ToString("0.000",System.Globalization.CultureInfo.InvariantCulture);
                str += " mm";
                str += "\n";
                str = str + "Diff Y = " + y_mm.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
                str += " mm";

            }

            return str;


        }

        /// <summary>
        /// Repaints the box and then outlines one region at its mouse coordinates, with a bounding
        /// box of 2 * radius around the centre. Shapes other than Square and Circle draw nothing
        /// after the repaint. As with drawRoiInPicBox, the outline is not kept across later
        /// repaints, and the pen stays owned by the caller.
        /// </summary>
        public static void drawRoiCompareRandInPicBox(PictureBox pb, Roi2Compare _roi, Pen _p)
        {
            pb.Refresh();
            Graphics ctx = pb.CreateGraphics();
            if (_roi.m_shape == Roi2Compare.roiShape.Square)
            {
                ctx.DrawRectangle(_p, _roi.m_centerXMouse - _roi.m_radiusMouse, _roi.m_centerYMouse - _roi.m_radiusMouse, 2 * _roi.m_radiusMouse, 2 * _roi.m_radiusMouse);
            }
            else if (_roi.m_shape == Roi2Compare.roiShape.Circle)
            {
                ctx.DrawEllipse(_p, _roi.m_centerXMouse - _roi.m_radiusMouse, _roi.m_centerYMouse - _roi.m_radiusMouse, 2 * _roi.m_radiusMouse, 2 * _roi.m_radiusMouse);
            }
            ctx.Dispose();
        }

        /// <summary>
        /// Draws both regions and a connecting line, each outline in its own pen framed by black
        /// lines b = 2 px outside and inside. Example: radius 10 at (50, 50) gives an outer black
        /// square from 38 to 62, the coloured one from 40 to 60 and an inner black one from 42 to
        /// 58. The shape of _roi2 decides the shape for both regions. The line is drawn after
        /// region 1 and before region 2, so region 2's frames cover its end. The three pens passed
        /// in are not disposed here.
        /// </summary>
        public static void drawConnection2RoisInPicBox(PictureBox pb, Roi2Compare _roi1, Roi2Compare _roi2, Pen _p1, Pen _p12, Pen _p2)
        {
            pb.Refresh();
            Graphics ctx = pb.CreateGraphics();
            Pen p_black = new Pen(Color.Black, 1);

            int b = 2;

            if (_roi2.m_shape == Roi2Compare.roiShape.Square)
            {
                ctx.DrawRectangle(p_black, _roi1.m_centerXMouse - _roi1.m_radiusMouse - b, _roi1.m_centerYMouse - _roi1.m_radiusMouse - b, 2 * (_roi1.m_radiusMouse + b), 2 * (_roi1.m_radiusMouse + b));
                ctx.DrawRectangle(_p1, _roi1.m_centerXMouse - _roi1.m_radiusMouse, _roi1.m_centerYMouse - _roi1.m_radiusMouse, 2 * _roi1.m_radiusMouse, 2 * _roi1.m_radiusMouse);
                // The inner frame is skipped when the radius is 2 px or less, because its size 2 *
                // (radius - b) would be zero or negative.
                if (_roi1.m_radiusMouse > b)
                {
                    ctx.DrawRectangle(p_black, _roi1.m_centerXMouse - _roi1.m_radiusMouse + b, _roi1.m_centerYMouse - _roi1.m_radiusMouse + b, 2 * (_roi1.m_radiusMouse - b), 2 * (_roi1.m_radiusMouse - b));

                }
                ctx.DrawLine(_p12, new PointF(_roi1.m_centerXMouse, _roi1.m_centerYMouse), new PointF(_roi2.m_centerXMouse, _roi2.m_centerYMouse));
                ctx.DrawRectangle(p_black, _roi2.m_centerXMouse - _roi2.m_radiusMouse - b, _roi2.m_centerYMouse - _roi2.m_radiusMouse - b, 2 * (_roi2.m_radiusMouse + b), 2 * (_roi2.m_radiusMouse + b));

                ctx.DrawRectangle(_p2, _roi2.m_centerXMouse - _roi2.m_radiusMouse, _roi2.m_centerYMouse - _roi2.m_radiusMouse, 2 * _roi2.m_radiusMouse, 2 * _roi2.m_radiusMouse);
                if (_roi2.m_radiusMouse > b)
                {
                    ctx.DrawRectangle(p_black, _roi2.m_centerXMouse - _roi2.m_radiusMouse + b, _roi2.m_centerYMouse - _roi2.m_radiusMouse + b, 2 * (_roi2.m_radiusMouse - b), 2 * (_roi2.m_radiusMouse - b));

                }
            }
            else if (_roi2.m_shape == Roi2Compare.roiShape.Circle)
            {
                ctx.DrawEllipse(p_black, _roi1.m_centerXMouse - _roi1.m_radiusMouse - b, _roi1.m_centerYMouse - _roi1.m_radiusMouse - b, 2 * (_roi1.m_radiusMouse + b), 2 * (_roi1.m_radiusMouse + b));
                ctx.DrawEllipse(_p1, _roi1.m_centerXMouse - _roi1.m_radiusMouse, _roi1.m_centerYMouse - _roi1.m_radiusMouse, 2 * _roi1.m_radiusMouse, 2 * _roi1.m_radiusMouse);
                if (_roi1.m_radiusMouse > b)
                {
                    ctx.DrawEllipse(p_black, _roi1.m_centerXMouse - _roi1.m_radiusMouse + b, _roi1.m_centerYMouse - _roi1.m_radiusMouse + b, 2 * (_roi1.m_radiusMouse - b), 2 * (_roi1.m_radiusMouse - b));

                }
                ctx.DrawLine(_p12, new PointF(_roi1.m_centerXMouse, _roi1.m_centerYMouse), new PointF(_roi2.m_centerXMouse, _roi2.m_centerYMouse));
                ctx.DrawEllipse(p_black, _roi2.m_centerXMouse - _roi2.m_radiusMouse - b, _roi2.m_centerYMouse - _roi2.m_radiusMouse - b, 2 * (_roi2.m_radiusMouse + b), 2 * (_roi2.m_radiusMouse + b));

                ctx.DrawEllipse(_p2, _roi2.m_centerXMouse - _roi2.m_radiusMouse, _roi2.m_centerYMouse - _roi2.m_radiusMouse, 2 * _roi2.m_radiusMouse, 2 * _roi2.m_radiusMouse);
                if (_roi2.m_radiusMouse > b)
                {
                    ctx.DrawEllipse(p_black, _roi2.m_centerXMouse - _roi2.m_radiusMouse + b, _roi2.m_centerYMouse - _roi2.m_radiusMouse + b, 2 * (_roi2.m_radiusMouse - b), 2 * (_roi2.m_radiusMouse - b));

                }
            }



            ctx.Dispose();
            p_black.Dispose();
        }
        /// <summary>
        /// With the ROI enabled the working width is the ROI width, otherwise the full image width.
        /// </summary>
        public static int getRealWidth(config3DViewer _cfg)
        {
            return _cfg.api.config.roiEnable ? _cfg.api.config.roiWidth : _cfg.api.config.imgWidth;
        }
        /// <summary>
        /// Same choice for the height: ROI height when the ROI is enabled, image height otherwise.
        /// </summary>
        public static int getRealHeight(config3DViewer _cfg)
        {
            return _cfg.api.config.roiEnable ? _cfg.api.config.roiHeight : _cfg.api.config.imgHeight;
        }

        /// <summary>
        /// Counts running processes whose name equals a fixed process name and returns true once
        /// the count reaches _multiInstance. With the default of 1 the result is true when at least
        /// one such process runs. The count includes the calling process when its own name matches,
        /// so detecting a second instance then needs _multiInstance 2.
        /// </summary>
        public static bool procIsRunning(string _procName, int _multiInstance = 1)
        {
            int instanceCount = 0;
            foreach (Process thisproc in Process.GetProcesses())
            {
                if (thisproc.ProcessName == "DALVINIA-Viewer")
                {
                    instanceCount++;
                }
            }

            if (instanceCount < _multiInstance)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true once at least _intervalSec seconds have passed since _refTime, with exactly
        /// _intervalSec counting as reached. Both times are local because DateTime.Now is used. A
        /// _refTime 5 s ago with a 10 s interval gives false, and a _refTime in the future gives a
        /// negative difference and also false.
        /// </summary>
        public static bool timeIntervalIsReached(DateTime _refTime, int _intervalSec)
        {
            if ((DateTime.Now - _refTime).TotalSeconds < _intervalSec)
            {
                return false;
            }

            return true;

        }




    }
}

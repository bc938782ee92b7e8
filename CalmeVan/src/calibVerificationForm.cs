/*
 * Checks a camera calibration against raw images and, if the check asks for it, adjusts and
 * overwrites that calibration. The constructor snapshots the shared viewer config and filenames,
 * fills the path boxes and camera labels, and crops any images passed in. The user may load
 * another config, which reinitializes the shared api and discards loaded images, or load raw
 * images from disk. Start copies the bitmaps into unmanaged buffers and runs verifyCalibration
 * through a progress form, then possibly adjustCalibration. Closing restores the snapshot config
 * onto m_viewerCfg.api and frees all bitmaps and buffers, so the state shared with the rest of the
 * viewer is changed only while this form is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace CalmeVan
{
   public partial class calibVerificationForm : Form
   {
      /// <summary>
      /// Shared viewer state; its api object is reconfigured by this form and restored in
      /// FormClosing.
      /// </summary>
      private config3DViewer m_viewerCfg;
      /// <summary>
      /// Config captured when the form opens; FormClosing assigns it back to api.config before
      /// setConfig and reinitialize.
      /// </summary>
      private cSharpWrapper.DALVINIAConfig m_oldCfg;
      /// <summary>
      /// Full raw images, cloned from the constructor inputs or loaded from disk; Start reads
      /// m_rawImgB only when numCams == 2.
      /// </summary>
      private System.Drawing.Bitmap m_rawImgA;
      private System.Drawing.Bitmap m_rawImgB;
      /// <summary>
      /// Crops of the raw images at the configured offsets and imgWidth; they feed the preview
      /// picture boxes.
      /// </summary>
      private System.Drawing.Bitmap m_rawImgA_cut;
      private System.Drawing.Bitmap m_rawImgB_cut;
      /// <summary>
      /// The cur* names track what is shown and loaded now, the old* names what was active at open
      /// time and is put back on close.
      /// </summary>
      private string m_curCfgFilename = "";
      private string m_oldCfgFilename = "";
      private string m_curCalibFilename = "";
      private string m_oldCalibFilename = "";
      /// <summary>
      /// Filled by helper.loadRawImageFromDisk and reset to empty before each load.
      /// </summary>
      private string m_rawImgAFilename = "";
      private string m_rawImgBFilename = "";
      /// <summary>
      /// Unmanaged 24-bit pixel buffers passed to verifyCalibration and adjustCalibration;
      /// allocated with AllocHGlobal in Start, freed before each reallocation and in FormClosing;
      /// m_ptr_imgB stays null for a compact camera.
      /// </summary>
      private unsafe byte* m_ptr_imgA = null;
      private unsafe byte* m_ptr_imgB = null; 
      /// <summary>
      /// Gates the copy into unmanaged buffers in Start; generateCutImage sets it false when there
      /// is no image or the calibration is older than v2.0, and loadRawImageFromDisk sets it from
      /// the helper result.
      /// </summary>
      private bool m_validRawImgIsLoaded = true;

      /// <summary>
      /// Shows the camera type, the sensor layout and the serial number of the given config in the
      /// info labels.
      /// </summary>
      public void updateCamInfo(cSharpWrapper.DALVINIAConfig _cfg)
      {
         label_camType.Text = _cfg.cameraType;
         // Only numCams == 2 reads "Dual"; 1 or any other value reads "Compact".
         label_numCams.Text = _cfg.numCams == 2 ? "Dual" : "Compact";
         label_serialno.Text = _cfg.serialnumber.ToString();
      }

      /// <summary>
      /// _rawImgA may be null, in which case generateCutImage disables Start until images are
      /// loaded from disk.
      /// </summary>
      public unsafe calibVerificationForm(config3DViewer _cfg,  System.Drawing.Bitmap _rawImgA, System.Drawing.Bitmap _rawImgB)
      {
         InitializeComponent();

         m_viewerCfg = _cfg;
         // Taken before any config load on this form can change api.config, so it holds the state
         // to restore on close.
         m_oldCfg = new cSharpWrapper.DALVINIAConfig(m_viewerCfg.api.config);
         
         m_curCfgFilename = m_viewerCfg.m_curConfigFileStr;
         m_oldCfgFilename = m_curCfgFilename;
         // The calibration filename comes from the config itself, not from a string kept by the
         // viewer.
         m_curCalibFilename = _cfg.api.config.calibrationFile;
         m_oldCalibFilename = m_curCalibFilename;
         textBox_curCfgPath.Text = m_curCfgFilename;
         textBox_curCalibPath.Text = m_curCalibFilename;
         updateCamInfo(_cfg.api.config);
         // Previews start empty; generateCutImage fills them only when the inputs are usable.
         pictureBox_rawImgA_calibVer.Image = null;
         pictureBox_rawImgB_calibVer.Image = null;

         // Make tooltips:
         string toolTip001 = "Current loaded configuration and calibration file \nare shown here.";
         string toolTip002 = "Click to use the above calibration file for verification";
         string toolTip003 = "Click to load another configuration file. \nIts corresponding calibration file will be applied for verification.";
         string toolTip004 = "The camera information from the current configuration file.";
   
         string toolTip006 = "If the raw images are loaded correctly, \nthey will be shown here.";
         string toolTip007 = "Click to select the raw image(s), \nwhich should be applied for calibration verification.";
         string toolTip008 = "Click to verify the current calibration by using the given raw images. \nThe process will probably last a few minutes.";
         string toolTip009 = "Click to close the verification window. \nThe original configuration will be applied again.";
         // Set all tooltips:      
         toolTip_verifyCalib.SetToolTip(textBox_curCalibPath, toolTip001);
         toolTip_verifyCalib.SetToolTip(textBox_curCfgPath, toolTip001);
         toolTip_verifyCalib.SetToolTip(btn_usingCurCfg, toolTip002);
         toolTip_verifyCalib.SetToolTip(btn_loadCfgForCalibVer, toolTip003);
         toolTip_verifyCalib.SetToolTip(groupBox_camInfo, toolTip004);
         toolTip_verifyCalib.SetToolTip(pictureBox_rawImgA_calibVer, toolTip006);
         toolTip_verifyCalib.SetToolTip(pictureBox_rawImgB_calibVer, toolTip006);
         toolTip_verifyCalib.SetToolTip(btn_loadRawImg, toolTip007);
         toolTip_verifyCalib.SetToolTip(btn_startVer, toolTip008);
         toolTip_verifyCalib.SetToolTip(btn_cancelVer, toolTip009);
      
         // Runs after InitializeComponent because it reads the picture box sizes and toggles
         // control state.
         generateCutImage(_cfg, _rawImgA, _rawImgB);
      }

      /// <summary>
      /// This button is hidden in the designer; when clicked it enables raw image loading only for
      /// calibration version 2.0 or newer.
      /// </summary>
      private void btn_usingCurCfg_Click(object sender, EventArgs e)
      {
         if (m_viewerCfg.api.config.calibrationVersion >= 2.0f)
         {
            groupBox_loadRawImgs.Enabled = true;
         }
         else
         {
            groupBox_loadRawImgs.Enabled = false;
            helper.infoBox("The chosen calibration is older than v2.0. The verification cannot be executed.");
         }
      }

      /// <summary>
      /// Loads a config chosen by the user through loadConfig, getConfig and reinitialize in that
      /// order; the first failing step is reported and the later ones are skipped.
      /// </summary>
      private void btn_loadCfgForCalibVer_Click(object sender, EventArgs e)
      {
          int iRet = 0;
          string err = "";
          int errLen = 0;

          string selectedFilename = "";
          OpenFileDialog of = new OpenFileDialog();
          of.Filter = "Lanvovio 3D Config (*.ini)|*.ini";
          // The dialog result is not checked; a cancelled dialog leaves FileName empty, which
          // returns here.
          of.ShowDialog();
          selectedFilename = of.FileName;
          if (selectedFilename == "")
              return;

          if (File.Exists(selectedFilename))
          {
              // Zero means success; any other value is turned into text by errorToString in the
              // else branch.
              iRet = m_viewerCfg.api.loadConfig(selectedFilename);
              if (iRet == 0)
              {
                  if (!m_viewerCfg.api.getConfig())
                  {
                      helper.errorOccuredBox("Can't get config file!");
                  }
                  else
                  {
                      // Only a negative result counts as a failure here.
                      iRet = m_viewerCfg.api.reinitialize();
                      if (iRet < 0)
                      {
                          m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);

                          helper.errorOccuredBox("Error while applying config file! ERR: " + iRet + ". " + err);
                      }
                      else
                      {
                          updateCamInfo(m_viewerCfg.api.config);
                          // The path boxes are updated only for a v2.0+ calibration; otherwise
                          // they keep the earlier paths while api.config already holds the new
                          // file.
                          if (m_viewerCfg.api.config.calibrationVersion >= 2.0f)
                          {
                              m_curCfgFilename = selectedFilename;
                              textBox_curCfgPath.Text = m_curCfgFilename;
                              textBox_curCalibPath.Text = m_viewerCfg.api.config.calibrationFile;

                              groupBox_loadRawImgs.Enabled = true;
                          }
                          else
                          {
                              groupBox_loadRawImgs.Enabled = false;
                              helper.infoBox("The chosen calibration is older than v2.0. The verification cannot be executed.");
                          }

                          // Since a new configuration is loaded, the calibration will be verified again for the new config. 
                          //(reset raw image:)
                          helper.disposeBitmap(ref m_rawImgA);
                          // Images loaded for the previous config no longer match the new one, so
                          // all full and cropped bitmaps are dropped.
                          helper.disposeBitmap(ref m_rawImgB);
                          helper.disposeBitmap(ref m_rawImgA_cut);
                          helper.disposeBitmap(ref m_rawImgB_cut);
                          // The previews are separate resized bitmaps, so they are disposed on
                          // their own before being cleared.
                          if (pictureBox_rawImgA_calibVer.Image != null)
                          {
                              pictureBox_rawImgA_calibVer.Image.Dispose();
                              pictureBox_rawImgA_calibVer.Image = null;
                          }
                          if (pictureBox_rawImgB_calibVer.Image != null)
                          {
                              pictureBox_rawImgB_calibVer.Image.Dispose();
                              pictureBox_rawImgB_calibVer.Image = null;
                          }                         
                      }
                  }
              }
              else
              {
                  m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);

                  helper.errorOccuredBox("Error while loading config file! ERR: " + iRet + ". " + err);
              }
          }

          // Reached for every chosen filename, even one that does not exist or failed to load;
          // Start is re-enabled only by a later successful raw image load.
          btn_startVer.Enabled = false;
      }

      private void btn_cancelVer_Click(object sender, EventArgs e)
      { 
         this.Close();
      }

      /// <summary>
      /// Runs on Cancel, after every verification outcome that closes the form, and on a window
      /// close; it puts back the config and filenames captured at open time.
      /// </summary>
      private unsafe void CalibrationVerifierWindow_FormClosing(object sender, FormClosingEventArgs e)
      {
         int iRet = 0;
         string err = "";
         int errLen = 0;
         // Since the load config button can be clicked before this calibration verification starts,
         // the verifier should be closed with the original config and calibration.
         // Everytime of clicking the load config button, a new raw image must be loaded.
         m_viewerCfg.api.config = m_oldCfg;
         m_viewerCfg.m_curConfigFileStr = m_oldCfgFilename; // will be shown in controlPanel
         m_curCfgFilename = m_oldCfgFilename;
         m_curCalibFilename = m_oldCalibFilename;
         textBox_curCfgPath.Text = m_oldCfgFilename;
         textBox_curCalibPath.Text = m_oldCalibFilename;
         // Keep every settings the same
         iRet = m_viewerCfg.api.setConfig();
         iRet = iRet | m_viewerCfg.api.reinitialize();
         // Written after reinitialize so the filename left in api.config is the original one.
         m_viewerCfg.api.config.calibrationFile = m_oldCalibFilename; // will be shown in controlPanel
         if (iRet < 0)
         {
            m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);
            helper.errorOccuredBox("Error while setting/reinitializing config file by clicking cancel button! ERR: " + iRet + ". " + err);
         }
         // Free the memory of raw images:
         helper.disposeBitmap(ref m_rawImgA);
         helper.disposeBitmap(ref m_rawImgB);
         helper.disposeBitmap(ref m_rawImgA_cut);
         helper.disposeBitmap(ref m_rawImgB_cut);
         // The buffers exist only after Start has run, hence the null checks; each pointer is
         // nulled so a second free cannot happen.
         if (m_ptr_imgA != null)
         {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)m_ptr_imgA);
            m_ptr_imgA = null;
         }
         if (m_ptr_imgB != null)
         {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)m_ptr_imgB);
            m_ptr_imgB = null;
         }
      }

      /// <summary>
      /// numCams == 1 loads one source image; any other value loads two, with empty filenames in
      /// both cases.
      /// </summary>
      private void btn_loadRawImg_Click(object sender, EventArgs e)
      {
         if (m_viewerCfg.api.config.numCams == 1)
         { // Compact camera:
            loadRawImageFromDisk("", "", 1);
         }
         else
         { // Dual camera:
            loadRawImageFromDisk("","", 2);
         }
      }

      /// <summary>
      /// Copies the current raw images into unmanaged memory, runs verification in a progress form
      /// and acts on its result code, optionally running adjustment.
      /// </summary>
      private unsafe void btn_startVer_Click(object sender, EventArgs e)
      {
         int iRet = 0;
         string err = "";
         int errLen = 0;
         // Verification needs at least image A; without it the form stays open.
         if (m_rawImgA == null)
         {
            helper.infoBox("No raw image is available. Please load the corresponding raw image(s) to verify calibration.");
            return;
         }
         // Since this function shouldn't affect the raw images in other windows, a clone will be generated for it.
         if (m_validRawImgIsLoaded == true)
         {
            // Buffers from an earlier Start are freed first so repeated clicks do not leak
            // unmanaged memory.
            if (m_ptr_imgA != null)
            {
               System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)m_ptr_imgA);
               m_ptr_imgA = null;
            }
            if (m_ptr_imgB != null)
            {
               System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)m_ptr_imgB);
               m_ptr_imgB = null;
            }
            // Locking as Format24bppRgb makes GDI+ deliver 3 bytes per pixel whatever the bitmap's
            // own pixel format is.
            System.Drawing.Imaging.BitmapData bitmapData = m_rawImgA.LockBits(new System.Drawing.Rectangle(0, 0, m_rawImgA.Width, m_rawImgA.Height),
            System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            IntPtr ptr = bitmapData.Scan0;
            // For a 4000 × 2000 image this is 2000 × 4000 × 3 = 24,000,000 bytes.
            UInt64 byteCount = (Convert.ToUInt64(m_rawImgA.Height) * Convert.ToUInt64(m_rawImgA.Width) * Convert.ToUInt64(3));
            // Convert.ToInt32 throws OverflowException when byteCount exceeds int.MaxValue, which
            // bounds the image size this path accepts.
            m_ptr_imgA = (byte*)(System.Runtime.InteropServices.Marshal.AllocHGlobal(Convert.ToInt32(byteCount)).ToPointer());
            // A managed staging array collects the packed rows, then one Marshal.Copy moves them
            // into the unmanaged buffer.
            byte[] rgbValues = new byte[byteCount];
            // The copy goes row by row using Stride, since GDI+ pads each row to a multiple of 4
            // bytes and the buffer is tightly packed as width × 3 per row.
            int rowBytes = m_rawImgA.Width * 3;
            // Row y starts at Scan0 + y × Stride and lands at y × rowBytes; for width 1001,
            // rowBytes is 3003 while Stride is 3004.
            for (int y = 0; y < m_rawImgA.Height; y++)
               System.Runtime.InteropServices.Marshal.Copy(new IntPtr(ptr.ToInt64() + (long)y * bitmapData.Stride), rgbValues, y * rowBytes, rowBytes);
            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, (IntPtr)m_ptr_imgA, Convert.ToInt32(byteCount));  // For old.NET framework 2 (since 32bit platform doesn't support 6GB imgae)
            // Unlocked only after both copies, while Scan0 is still valid.
            m_rawImgA.UnlockBits(bitmapData);

            // A compact camera holds both views in image A, so image B is copied only for a dual
            // camera.
            if (m_viewerCfg.api.config.numCams == 2)
            {               
               System.Drawing.Imaging.BitmapData bitmapData_imgB = m_rawImgB.LockBits(new System.Drawing.Rectangle(0, 0, m_rawImgB.Width, m_rawImgB.Height),
               System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
               IntPtr ptr_imgB = bitmapData_imgB.Scan0;
               UInt64 byteCount_imgB = (Convert.ToUInt64(m_rawImgB.Height) * Convert.ToUInt64(m_rawImgB.Width) * Convert.ToUInt64(3));
               m_ptr_imgB = (byte*)(System.Runtime.InteropServices.Marshal.AllocHGlobal(Convert.ToInt32(byteCount_imgB)).ToPointer());
               byte[] rgbValues_imgB = new byte[byteCount_imgB];
               int rowBytes_imgB = m_rawImgB.Width * 3;
               for (int y = 0; y < m_rawImgB.Height; y++)
                  System.Runtime.InteropServices.Marshal.Copy(new IntPtr(ptr_imgB.ToInt64() + (long)y * bitmapData_imgB.Stride), rgbValues_imgB, y * rowBytes_imgB, rowBytes_imgB);
               System.Runtime.InteropServices.Marshal.Copy(rgbValues_imgB, 0, (IntPtr)m_ptr_imgB, Convert.ToInt32(byteCount_imgB));   // For old.NET framework 2 (since 32bit platform doesn't support 6GB imgae)
               m_rawImgB.UnlockBits(bitmapData_imgB);
            }
         }

         // Main process of calibration verification (verifyCalibration called in lib):
         this.Enabled = false;
         // The worker runs runVerifyCalibration and getExecutionRes returns its int result; the
         // form stays disabled meanwhile so no other button can change the config or buffers.
         ProgressbarFormWithBgworker progressbar_verCalib = new ProgressbarFormWithBgworker("Calibration Verification", "Verification can last several minutes. \nPlease wait till the process is finished.",
             delegate() { return runVerifyCalibration(); });
         iRet = progressbar_verCalib.getExecutionRes();
         this.Enabled = true;
         
         // Process the verification results:
         if (iRet == 0)
         {
            // Zero means the calibration is valid; closing then restores the original config.
            helper.infoBox("Calibration verification is done successfully. The current calibration is valid!");
            this.Close();
         }
         else if (iRet == (int)cSharpWrapper.e3d_error.eIP_ERR_IMAGES_NOT_SUITABLE) // the given images are not suitable for verification
         {
            m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);
            string message = err + "\nThe chosen image(s) are not suitable for verification. Do you want to use other images? \nClick 'Yes' to load new images. Click 'No' to close the verification process";
            string caption = "Calibration verification not successful";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            // 'Yes' keeps the form open so new images can be loaded; any other answer closes it.
            if (System.Windows.Forms.MessageBox.Show(message, caption, buttons) != DialogResult.Yes)
               this.Close();
         }
         else if (iRet == (int)cSharpWrapper.e3d_error.eIP_ERR_CALIBRATION_ADJUST) // the calibration may need to be adjusted
         {
            m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);
            string message = err + "\nDo you want to adjust and overwrite the current calibration? \nClick 'Yes' to adjust and overwrite the calibration. \nClick 'No' to close the verification process without changing anything.";
            string caption = "Calibration may need to be adjusted";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            if (MessageBox.Show(message, caption, buttons) == DialogResult.Yes)
            {
               // The form is hidden during adjustment; acquisition is stopped first when isStarted
               // reports it running.
               this.Hide();
               // the acquisition must be stopped first
               if (m_viewerCfg.api.isStarted())
               {
                  m_viewerCfg.api.stopBlocking();
               }

               this.Enabled = false;
               // Same pattern as verification, now running runAdjustCalibration on the same
               // unmanaged buffers.
               ProgressbarFormWithBgworker progressbar_adjCalib = new ProgressbarFormWithBgworker("Adjust calibration", "Adjust calibration can last several minutes.\nPlease wait till the process is finished.",
                   delegate() { return runAdjustCalibration(); });
               iRet = progressbar_adjCalib.getExecutionRes();
               this.Enabled = true;

               // Every adjustment outcome ends by closing the form, which restores the original
               // config.
               if (iRet == 0)
               {
                  helper.infoBox("Current calibration is adjusted and overwritten successfully!");
                  this.Close();
               }
               else
               {
                  m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);
                  helper.infoBox("Calibration adjustment not successful. Err: " + iRet + " " + err);
                  this.Close();
               }
            }
            else
            {
               this.Close();
            }
         }
         else
         {
            // Any other code is shown with its text and closes the form.
            m_viewerCfg.api.errorToString(ref err, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref errLen, iRet, m_viewerCfg.m_generalSettings.m_errTextLang);
            helper.infoBox("Calibration verification not successful. Err: " + iRet + " " + err);
            this.Close();
         }
      }

      /// <summary>
      /// Prepares the images passed to the constructor: clones them, crops both views and shows
      /// previews, or disables Start when there is no image or the calibration is older than v2.0.
      /// </summary>
      private void generateCutImage(config3DViewer _cfg, System.Drawing.Bitmap _imgA, System.Drawing.Bitmap _imgB)
      {
         // Cut the corresponding images:
         if (_imgA == null || _cfg.api.config.calibrationVersion < 2.0)
         {
            m_validRawImgIsLoaded = false;
            btn_startVer.Enabled = false;
            // Only an old calibration disables the load group; a missing image leaves it enabled
            // so images can be loaded from disk.
            if (_cfg.api.config.calibrationVersion < 2.0)
            {
               groupBox_loadRawImgs.Enabled = false;
               helper.infoBox("The chosen calibration is older than v2.0. The verification cannot be executed.");
            }               
            return;
         }
         else
         {
            m_rawImgA_cut = null;
            m_rawImgB_cut = null;
            if (_imgA != null)
               m_rawImgA = new System.Drawing.Bitmap(_imgA);
            if (_imgB != null)
               m_rawImgB = new System.Drawing.Bitmap(_imgB);

            // read in the raw images:  
            if (_cfg.api.config.numCams == 1)
            {
               helper.createSubImage(ref m_rawImgA_cut, _imgA, new System.Drawing.Rectangle(_cfg.api.config.offsetImageA, 0, _cfg.api.config.imgWidth, _imgA.Height));
               helper.createSubImage(ref m_rawImgB_cut, _imgA, new System.Drawing.Rectangle(_cfg.api.config.offsetImageB, 0, _cfg.api.config.imgWidth, _imgA.Height));
            }
            else // (_cfg.api.config.numCams == 2)
            {
               helper.createSubImage(ref m_rawImgA_cut, _imgA, new System.Drawing.Rectangle(_cfg.api.config.offsetImageA, 0, _cfg.api.config.imgWidth, _imgA.Height));
               helper.createSubImage(ref m_rawImgB_cut, _imgB, new System.Drawing.Rectangle(_cfg.api.config.offsetImageB, 0, _cfg.api.config.imgWidth, _imgB.Height));
            }

            Bitmap tmp_imgA = null;
            Bitmap tmp_imgB = null;
            // Previews are resized copies sized to each picture box, leaving the crops unchanged.
            helper.resizeBitmapNoInterpolation(m_rawImgA_cut, ref tmp_imgA, this.pictureBox_rawImgA_calibVer.Width, this.pictureBox_rawImgA_calibVer.Height, true);
            helper.resizeBitmapNoInterpolation(m_rawImgB_cut, ref tmp_imgB, this.pictureBox_rawImgB_calibVer.Width, this.pictureBox_rawImgB_calibVer.Height, true);
            pictureBox_rawImgA_calibVer.Image = tmp_imgA;
            pictureBox_rawImgB_calibVer.Image = tmp_imgB;

            // enable buttons
            groupBox_loadRawImgs.Enabled = true;
            btn_startVer.Enabled = true;
         }
      }

      /// <summary>
      /// Lets the helper pick and load the raw images into the full and cropped bitmap fields, then
      /// shows previews or clears everything depending on the result.
      /// </summary>
      private bool loadRawImageFromDisk(string _fnInput, string _fnInput2, int _numSources)
      {
         config3DViewer tmp_cfg = m_viewerCfg;
         m_rawImgAFilename = ""; m_rawImgBFilename = "";
         bool isOverwrittenButNotLoaded = false;
         // The result becomes m_validRawImgIsLoaded, which decides whether Start copies the images
         // into unmanaged buffers.
         m_validRawImgIsLoaded = helper.loadRawImageFromDisk(ref tmp_cfg, m_viewerCfg, ref m_rawImgAFilename, ref m_rawImgBFilename, _numSources, ref m_rawImgA, ref m_rawImgB, ref m_rawImgA_cut, ref m_rawImgB_cut, false, true, ref isOverwrittenButNotLoaded);
         if (m_validRawImgIsLoaded)
         {  // valid raw image is loaded to verify calibration         
            btn_startVer.Enabled = true;
            Bitmap tmp_imgA = null;
            Bitmap tmp_imgB = null;
            helper.resizeBitmapNoInterpolation(m_rawImgA_cut, ref tmp_imgA, this.pictureBox_rawImgA_calibVer.Width, this.pictureBox_rawImgA_calibVer.Height, true);
            helper.resizeBitmapNoInterpolation(m_rawImgB_cut, ref tmp_imgB, this.pictureBox_rawImgB_calibVer.Width, this.pictureBox_rawImgB_calibVer.Height, true);
            pictureBox_rawImgA_calibVer.Image = tmp_imgA;
            pictureBox_rawImgB_calibVer.Image = tmp_imgB;
         }
         else
         {
            // On failure Start is disabled and the previews and all four bitmaps are disposed.
            btn_startVer.Enabled = false;
            if (pictureBox_rawImgA_calibVer.Image != null)
            {
               pictureBox_rawImgA_calibVer.Image.Dispose();
               pictureBox_rawImgA_calibVer.Image = null;
            }
            if (pictureBox_rawImgB_calibVer.Image != null)
            {
               pictureBox_rawImgB_calibVer.Image.Dispose();
               pictureBox_rawImgB_calibVer.Image = null;
            }           
            helper.disposeBitmap(ref m_rawImgA_cut);
            helper.disposeBitmap(ref m_rawImgB_cut);
            helper.disposeBitmap(ref m_rawImgA);
            helper.disposeBitmap(ref m_rawImgB);	
         }
         return m_validRawImgIsLoaded;
      }
      /// <summary>
      /// Called on the progress form's worker; for a compact camera m_ptr_imgB is null.
      /// </summary>
      private unsafe int runVerifyCalibration()
      {
         return m_viewerCfg.api.verifyCalibration(m_ptr_imgA, m_ptr_imgB);
      }
      /// <summary>
      /// Uses the buffers filled by the last Start; the caller stops acquisition before running it.
      /// </summary>
      private unsafe int runAdjustCalibration()
      {
         return m_viewerCfg.api.adjustCalibration(m_ptr_imgA, m_ptr_imgB);
      }
   }
}

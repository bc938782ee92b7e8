/*
 * Runs a timed calculation test on the raw images the main form has loaded and shows its progress.
 * The start click copies each camera's pixels and registers their layout with the engine, then
 * hands the iteration count to a background worker. The worker pins those copies and runs the
 * test, and each progress report reaches the UI thread to update the bar and labels. On completion
 * the button panel is enabled again and any non-zero result is shown as an error text. The
 * remaining buttons only raise events, so the owner decides which dialog opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using cSharpWrapper;

namespace CalmeVan
{
    public partial class performanceDlg : Form
    {
        /// <summary>
        /// Each of these four events is raised by one button; with no subscriber the click does
        /// nothing.
        /// </summary>
        public event EventHandler onOpenOptionsDlg;
        public event EventHandler onOpenLoadImgCompactDlg;
        public event EventHandler onOpenLoadImgDualDlg;
        public event EventHandler onOpenConfigDlg;

        private cSharpWrapperApi m_api;
        private Package3D m_pkg3d;
        private config3DViewer m_viewerCfg;
        /// <summary>
        /// Pixel copies made on the UI thread in btn_start_Click and read through pointers on the
        /// worker thread; m_dataB stays null with one camera.
        /// </summary>
        private byte[] m_dataA;
        private byte[] m_dataB;

        /// <summary>
        /// Performance test: the calculation runs several times on the loaded raw images and the lines per
        /// second and the duration are shown. Options, raw images and config are opened through the main
        /// form's handlers.
        /// </summary>
        public performanceDlg(cSharpWrapperApi _api, Package3D _pkg3d, config3DViewer _viewerCfg)
        {
            InitializeComponent();

            m_api = _api;
            m_pkg3d = _pkg3d;
            m_viewerCfg = _viewerCfg;
        }

        /// <summary>
        /// Hands the size of a raw image to the engine and returns a copy of its pixels.
        /// </summary>
        private byte[] getSourceData(int _camera, Bitmap _img)
        {
            // Locks as 24-bit RGB whatever the bitmap's own format, so the copy has three bytes
            // per pixel plus row padding; Stride is the padded row length, e.g. width 1001 gives
            // 3003 bytes rounded up to a stride of 3004.
            BitmapData data = _img.LockBits(new Rectangle(0, 0, _img.Width, _img.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            // The buffer covers every row including its padding, which is why the size given to
            // the engine is Stride * height rather than width * 3 * height.
            byte[] bytes = new byte[data.Stride * _img.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            // Stride goes to the engine as the pitch, but channel count and bits per pixel come
            // from the viewer config, not from the locked format.
            m_api.setSrcImgInfo(_camera, _img.Width, _img.Height, m_viewerCfg.m_generalSettings.m_imgChannel,
                m_viewerCfg.m_generalSettings.m_imgBPP, data.Stride, (ulong)bytes.Length);
            // GDI+ keeps 24-bit pixels in blue, green, red byte order, hence BGR.
            m_api.setSrcImgChannelOrder(_camera, channelOrder.CO_BGR);
            // Unlocked only after the copy, since Scan0 is valid only while the bits are locked;
            // the returned array no longer depends on the bitmap.
            _img.UnlockBits(data);
            return bytes;
        }

        private void btn_start_Click(object sender, EventArgs e)
        {
            // With two cameras both images are required; with one camera only image A is checked.
            if (m_pkg3d.m_imgRaw.m_sourceImgA == null || (m_api.config.numCams == 2 && m_pkg3d.m_imgRaw.m_sourceImgB == null))
            {
                helper.infoBox("No raw image is loaded. Please first load a raw image.");
                return;
            }

            m_dataA = getSourceData(0, m_pkg3d.m_imgRaw.m_sourceImgA);
            // Reset so a one-camera run never passes a buffer left from an earlier two-camera run.
            m_dataB = null;
            if (m_api.config.numCams == 2)
            {
                m_dataB = getSourceData(1, m_pkg3d.m_imgRaw.m_sourceImgB);
            }

            // the test reports the iterations and 4 steps before and after them
            progressBar.Maximum = (int)numericUpDown_iterations.Value + 4;
            // With 10 iterations the bar runs from 0 to 14.
            progressBar.Value = 0;
            label_linesPerSecVal.Text = "";
            label_durationVal.Text = "";
            // Stays disabled until RunWorkerCompleted enables it again.
            panel_buttons.Enabled = false;
            // The iteration count arrives boxed in e.Argument in DoWork.
            backgroundWorker.RunWorkerAsync((int)numericUpDown_iterations.Value);
        }

        private unsafe void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so no control is touched here; all UI updates go through
            // ReportProgress.
            DALVINIAPerformance performance = new DALVINIAPerformance(m_api.config);
            // fixed pins both arrays so the garbage collector cannot move them while the engine
            // reads through the pointers; a null m_dataB gives a null dataB.
            fixed (byte* dataA = m_dataA, dataB = m_dataB)
            {
                // The delegate forwards each step to ReportProgress, which raises ProgressChanged
                // on the UI thread; run's return code, 0 on success, becomes e.Result for
                // RunWorkerCompleted.
                e.Result = performance.run(dataA, dataB, (int)e.Argument,
                    delegate (int progress, ProgressState state) { backgroundWorker.ReportProgress(progress, state); });
            }
            performance.Dispose();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressState state = (ProgressState)e.UserState;
            // ProgressPercentage carries a step count here, measured against Maximum; the clamp
            // keeps Value inside the bar's range, as a larger value would throw.
            progressBar.Value = Math.Min(e.ProgressPercentage, progressBar.Maximum);
            label_info.Text = state.infoText;
            label_linesPerSecVal.Text = state.linesPerSecond.ToString("F1");
            label_durationVal.Text = state.testDurationSeconds.ToString("F2");
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panel_buttons.Enabled = true;
            // A non-zero code means the test failed; its text is looked up by code below.
            int ret = (int)e.Result;
            if (ret != 0)
            {
                string buffer = "";
                int len = 0;
                // buffer and len come back filled, with the text cut to the configured maximum
                // length.
                m_api.errorToString(ref buffer, m_viewerCfg.m_generalSettings.m_errTextMaxLength, ref len, ret, m_viewerCfg.m_generalSettings.m_errTextLang);
                helper.errorOccuredBox("Performance test failed! Err:" + ret + ". " + buffer);
            }
        }

        private void btn_options_Click(object sender, EventArgs e)
        {
            onOpenOptionsDlg?.Invoke(sender, e);
        }

        private void btn_loadImgCompact_Click(object sender, EventArgs e)
        {
            onOpenLoadImgCompactDlg?.Invoke(sender, e);
        }

        private void btn_loadImgDual_Click(object sender, EventArgs e)
        {
            onOpenLoadImgDualDlg?.Invoke(sender, e);
        }

        private void btn_loadConfig_Click(object sender, EventArgs e)
        {
            onOpenConfigDlg?.Invoke(sender, e);
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using CS_SoftwareManager;

namespace CalmeVan
{
    public partial class downloadProgressForm : Form
    {
        private int m_entryId;
        private string m_indexXml;
        private string m_destFile;
        private bool m_cancel;
        // Kept as a field so the delegate lives as long as the native download calls it.
        private callbackDelegate m_callback;
        private CSSoftwareManagerWrapperClass m_swManager = new CSSoftwareManagerWrapperClass();

        /// <summary>
        /// Downloads the entry of the index file to destFile with progress, then installs it.
        /// </summary>
        public downloadProgressForm(int _entryId, string _indexXml, string _destFile)
        {
            InitializeComponent();

            m_entryId = _entryId;
            m_indexXml = _indexXml;
            m_destFile = _destFile;
            m_callback = downloadProgress;
            label_info.Text = "Downloading " + System.IO.Path.GetFileName(_destFile) + " ...";
        }

        private int downloadProgress(IntPtr _ptr, double _totalToDownload, double _downloaded, double _totalToUpload, double _uploaded)
        {
            if (_totalToDownload > 0)
            {
                backgroundWorker.ReportProgress((int)(100.0 * _downloaded / _totalToDownload));
            }
            // A nonzero answer cancels the download.
            return m_cancel ? 1 : 0;
        }

        private void downloadProgressForm_Shown(object sender, EventArgs e)
        {
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool success = false;
            e.Result = m_swManager.downloadSoftware(ref success, m_entryId, m_indexXml, m_destFile, m_callback);
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Min(e.ProgressPercentage, 100);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int ret = (int)e.Result;
            if (ret != (int)CS_SM_ERR.CS_SM_OK)
            {
                helper.errorOccuredBox("Download of the new version failed. Error: " + ret.ToString());
                Close();
                return;
            }

            label_info.Text = "Installing " + System.IO.Path.GetFileName(m_destFile) + " ...";
            bool success = false;
            ret = m_swManager.installSoftware(ref success, m_entryId, m_indexXml, m_destFile);
            if (ret == (int)CS_SM_ERR.CS_SM_OK && success)
            {
                helper.infoBox("The new version is installed.");
            }
            else
            {
                helper.errorOccuredBox("Installation of the new version failed. Error: " + ret.ToString());
            }
            Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            m_cancel = true;
        }
    }
}

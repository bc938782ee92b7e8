using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVan
{
    /// <summary>
    /// The dialog both point cloud exports share: file name, sample distance, ROI only and zip file.
    /// The export itself is the generate button of the format's own form.
    /// </summary>
    public abstract partial class pointCloudExportForm : Form
    {
        protected config3DViewer m_viewerCfg;
        protected float[] m_p3d;
        protected Rectangle m_roi;
        private readonly string m_format, m_extension;

        /// <param name="_format">Name of the file format, e.g. "STL".</param>
        /// <param name="_extension">Its file extension without the dot, e.g. "stl".</param>
        protected pointCloudExportForm(config3DViewer _viewerCfg, float[] _p3d, bool _roiValid, Rectangle _roi, string _format, string _extension)
        {
            InitializeComponent();

            Text = "Export 3D-point cloud as " + _format + " file";
            m_format = _format;
            m_extension = _extension;
            m_viewerCfg = _viewerCfg;
            m_p3d = _p3d;
            m_roi = _roi;
            checkBox_useRoi.Enabled = _roiValid;
            checkBox_useRoi.Checked = _roiValid;
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = m_format + " Files(*." + m_extension + ")|*." + m_extension;
            saveDialog.Title = "Select a " + m_format + " file to save the point cloud";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_filename.Text = saveDialog.FileName;
            }
            saveDialog.Dispose();
        }

        protected abstract void btn_generate_Click(object sender, EventArgs e);

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

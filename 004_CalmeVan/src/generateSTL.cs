using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class generateSTL : Form
    {
        private config3DViewer m_viewerCfg;
        private float[] m_p3d;
        private Rectangle m_roi;

        /// <summary>
        /// Export of the point cloud as binary STL file, of the whole image or, if valid, of the ROI.
        /// </summary>
        public generateSTL(config3DViewer _viewerCfg, ref float[] _p3d, bool _roiValid, Rectangle _roi)
        {
            InitializeComponent();

            m_viewerCfg = _viewerCfg;
            m_p3d = _p3d;
            m_roi = _roi;
            checkBox_useRoi.Enabled = _roiValid;
            checkBox_useRoi.Checked = _roiValid;
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "STL Files(*.stl)|*.stl";
            saveDialog.Title = "Select a STL file to save the point cloud";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_filename.Text = saveDialog.FileName;
            }
            saveDialog.Dispose();
        }

        private void btn_generate_Click(object sender, EventArgs e)
        {
            int imgWidth = helper.getRealWidth(m_viewerCfg);
            int imgHeight = helper.getRealHeight(m_viewerCfg);
            int startX = 0;
            int startY = 0;
            int roiWidth = imgWidth;
            int roiHeight = imgHeight;
            if (checkBox_useRoi.Checked)
            {
                startX = m_roi.X;
                startY = m_roi.Y;
                roiWidth = m_roi.Width;
                roiHeight = m_roi.Height;
            }

            Cursor = Cursors.WaitCursor;
            int ret = helper.generateSTLData(m_p3d, imgWidth, imgHeight, startX, startY, roiWidth, roiHeight,
                (int)numericUpDown_sampleDist.Value, textBox_filename.Text, checkBox_useZip.Checked);
            Cursor = Cursors.Default;
            if (ret == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

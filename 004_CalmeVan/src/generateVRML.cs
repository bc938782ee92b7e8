using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class generateVRML : Form
    {
        private config3DViewer m_viewerCfg;
        private float[] m_p3d;
        private Rectangle m_roi;
        private Bitmap m_rectImg;

        /// <summary>
        /// Export of the point cloud as VRML file with the rectified image as texture (.wrl and .png, or both
        /// in a zip file), of the whole image or, if valid, of the ROI.
        /// </summary>
        public generateVRML(config3DViewer _viewerCfg, ref float[] _p3d, bool _roiValid, Rectangle _roi, ref Bitmap _rectImg)
        {
            InitializeComponent();

            m_viewerCfg = _viewerCfg;
            m_p3d = _p3d;
            m_roi = _roi;
            m_rectImg = _rectImg;
            checkBox_useRoi.Enabled = _roiValid;
            checkBox_useRoi.Checked = _roiValid;
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "VRML Files(*.wrl)|*.wrl";
            saveDialog.Title = "Select a VRML file to save the point cloud";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_filename.Text = saveDialog.FileName;
            }
            saveDialog.Dispose();
        }

        private void btn_generate_Click(object sender, EventArgs e)
        {
            if (textBox_filename.Text == "")
            {
                helper.errorOccuredBox("File name is not set.");
                return;
            }

            int startX = 0;
            int startY = 0;
            int roiWidth = 0;
            int roiHeight = 0;
            if (checkBox_useRoi.Checked)
            {
                startX = m_roi.X;
                startY = m_roi.Y;
                roiWidth = m_roi.Width;
                roiHeight = m_roi.Height;
            }

            // A ROI size of 0 makes CsVrml take the whole image.
            Cursor = Cursors.WaitCursor;
            CsVrml vrml = new CsVrml(ref m_p3d, helper.getRealWidth(m_viewerCfg), helper.getRealHeight(m_viewerCfg),
                (int)numericUpDown_sampleDist.Value, startX, startY, roiWidth, roiHeight, ref m_rectImg);
            vrml.generateMemStreamFromData(textBox_filename.Text);
            if (checkBox_useZip.Checked)
            {
                vrml.writeStreamToZipFile(textBox_filename.Text);
            }
            else
            {
                vrml.writeStreamToFile(textBox_filename.Text);
            }
            Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

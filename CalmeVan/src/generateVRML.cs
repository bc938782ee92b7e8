using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVan
{
    public class generateVRML : pointCloudExportForm
    {
        private Bitmap m_rectImg;

        /// <summary>
        /// Export of the point cloud as VRML file with the rectified image as texture (.wrl and .png, or both
        /// in a zip file), of the whole image or, if valid, of the ROI.
        /// </summary>
        public generateVRML(config3DViewer _viewerCfg, ref float[] _p3d, bool _roiValid, Rectangle _roi, ref Bitmap _rectImg)
            : base(_viewerCfg, _p3d, _roiValid, _roi, "VRML", "wrl")
        {
            m_rectImg = _rectImg;
        }

        protected override void btn_generate_Click(object sender, EventArgs e)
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
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVan
{
    public class generateSTL : pointCloudExportForm
    {
        /// <summary>
        /// Export of the point cloud as binary STL file, of the whole image or, if valid, of the ROI.
        /// </summary>
        public generateSTL(config3DViewer _viewerCfg, ref float[] _p3d, bool _roiValid, Rectangle _roi)
            : base(_viewerCfg, _p3d, _roiValid, _roi, "STL", "stl")
        {
        }

        protected override void btn_generate_Click(object sender, EventArgs e)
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
    }
}

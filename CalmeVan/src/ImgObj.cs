/*
 * Holds one image in several bitmap forms (the original, a region of interest, error-map overlays,
 * and copies meant for display without interpolation), together with the region rectangles and a
 * validity flag. It carries state only; the constructor starts every bitmap as null and every
 * rectangle as empty.
 */
using System.Linq;
using System.Drawing;

namespace CalmeVan
{
    public class ImgObj
    {
        public Bitmap m_img_Origin;
        public Bitmap m_img_Origin_For_PictureBox_NoInterpolation;
        public Bitmap m_img_Roi;
        public Bitmap m_img_Roi_For_PictureBox_NoInterpolation;

        public Bitmap m_img_With_ErrorMap_Origin;
        public Bitmap m_img_With_ErrorMap_NoInterpolation;

        public Rectangle m_Rect_ImgRoi; //area with respect to image coordinates
        public Rectangle m_Rect_MouseRoi; //roi defined from mouse input

        public bool m_ImgRoi_IsValid;

        public ImgObj()
        {
            m_img_Origin = null;
            m_img_Origin_For_PictureBox_NoInterpolation = null;
            // Copies m_img_Origin, which is still null here, so the ROI bitmap also starts null.
            m_img_Roi = m_img_Origin;
            m_img_Roi_For_PictureBox_NoInterpolation = null;
            m_img_With_ErrorMap_Origin = null;
            m_img_With_ErrorMap_NoInterpolation = null;
            m_Rect_ImgRoi = Rectangle.Empty;
            m_Rect_MouseRoi = Rectangle.Empty;
            m_ImgRoi_IsValid = false;
        }
    }
}

using System;

namespace CalmeVan
{
    /// <summary>
    /// One area of the area comparison. Fields prefixed m_center hold image pixel coordinates,
    /// fields with the suffix Mouse hold picture box coordinates. The area is 2 * radius + 1
    /// pixels wide, as a square or as the circle inside that square.
    /// </summary>
    public class Roi2Compare
    {
        public enum roiShape
        {
            Square = 0,
            Circle = 1,
        }

        public roiShape m_shape;
        public int m_radius;
        public float m_radiusMouse = 0.0f;
        public int m_centerX = 0;
        public int m_centerY = 0;
        public int m_centerXMouse = 0;
        public int m_centerYMouse = 0;
        public bool m_isSelected = false;
        public float m_avgGrayVal = 0.0f;

        /// <summary>
        /// Area of the size and shape saved in the local settings (radius 10, square, when none are
        /// saved); a click sets both again from the viewer's settings.
        /// </summary>
        public Roi2Compare()
        {
            ViewerLocalSettings settings = new ViewerLocalSettings();
            m_radius = settings.m_roiRadius;
            m_shape = (roiShape)settings.m_roiForm;
        }

        /// <param name="_radius">Radius in image pixels.</param>
        /// <param name="_form">0: square, 1: circle (ViewerLocalSettings.m_roiForm).</param>
        public Roi2Compare(int _radius, int _form)
        {
            m_radius = _radius;
            m_shape = (roiShape)_form;
        }

        /// <summary>
        /// Stores the mean of the non-zero values inside the area in m_avgGrayVal. Pixels outside
        /// the image are left out. Returns false, with a mean of 0, when the area holds no value.
        /// </summary>
        public bool calcAvgGrayValInRoi(float[] _values, int _width, int _height)
        {
            double sum = 0.0;
            int count = 0;

            for (int y = Math.Max(0, m_centerY - m_radius); y <= Math.Min(_height - 1, m_centerY + m_radius); y++)
            {
                for (int x = Math.Max(0, m_centerX - m_radius); x <= Math.Min(_width - 1, m_centerX + m_radius); x++)
                {
                    // The circle keeps the pixels whose centre lies within the radius.
                    if (m_shape == roiShape.Circle && (x - m_centerX) * (x - m_centerX) + (y - m_centerY) * (y - m_centerY) > m_radius * m_radius)
                        continue;

                    float val = _values[y * _width + x];
                    if (val != 0.0f)
                    {
                        sum += val;
                        count++;
                    }
                }
            }

            m_avgGrayVal = (count > 0) ? (float)(sum / count) : 0.0f;
            return count > 0;
        }
    }
}

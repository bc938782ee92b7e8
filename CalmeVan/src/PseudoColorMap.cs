using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CalmeVan
{
    /// <summary>
    /// Holds the pseudo-colour map of one region of the height map and passes it to registered
    /// listeners. Changing a field notifies nobody until one of the ...InListener methods is called.
    /// </summary>
    public class PseudoColorMap
    {
        /// <summary>
        /// Region in image pixels that m_pcmBmp covers.
        /// </summary>
        public Rectangle m_pcmRoi = new Rectangle();
        public bool m_pcmRoiIsValid = false;
        public bool m_drawPcm = false;
        public Bitmap m_pcmBmp = null;
        public Bitmap m_scalarBmp = null;
        /// <summary>
        /// Mean of the region's heights in gray / 256, as in the height map's float values.
        /// </summary>
        public float m_roiAvgDepthFloat = 0.0f;

        public List<IPcmapListener> m_pcmList = new List<IPcmapListener>();

        private const int scaleWidth = 100;
        private const int scaleHeight = 256;
        private const int scaleBarWidth = 30;

        public void addListener(IPcmapListener _listener)
        {
            // A listener is added only once, so each notify call reaches it once.
            if (!m_pcmList.Contains(_listener))
                m_pcmList.Add(_listener);
        }

        public void clearListenerList()
        {
            m_pcmList.Clear();
        }

        public void updateMapInListener()
        {
            foreach (IPcmapListener listener in m_pcmList)
                listener.updatePseudoColorMap(this);
        }

        public void setPcmInvalidInListener()
        {
            foreach (IPcmapListener listener in m_pcmList)
                listener.setPcmInvalid(this);
        }

        public void setPcmValidInListener()
        {
            foreach (IPcmapListener listener in m_pcmList)
                listener.setPcmValid(this);
        }

        /// <summary>
        /// Drops the region and its bitmap. The scale bitmap is kept, because the 3D view may still
        /// show it.
        /// </summary>
        public void resetPcm()
        {
            m_pcmRoi = Rectangle.Empty;
            m_pcmRoiIsValid = false;
            m_drawPcm = false;
            m_roiAvgDepthFloat = 0.0f;
            helper.disposeBitmap(ref m_pcmBmp);
        }

        /// <summary>
        /// Colours the heights of _roi (gray / 256, 0 = no value) from blue to red into _pcmBmp and
        /// draws the matching scale as a new _scalarBmp. With _useDefinedRange the colours span
        /// _minGray.._maxGray, else the region's own range between the "valid range" percentages of
        /// the local settings; values outside that valid range are marked out black like missing
        /// ones, and the correction plane, if chosen, is taken off first. The region's mean goes to
        /// m_roiAvgDepthFloat. Returns false, drawing nothing, when the region is empty, not inside
        /// the image, or holds no value.
        /// </summary>
        public unsafe bool calcPseudocolorMap(float[] _heights, int _width, int _height, ref config3DViewer _cfg, Rectangle _roi, ref Bitmap _pcmBmp, ref Bitmap _scalarBmp, bool _useDefinedRange, float _minGray, float _maxGray)
        {
            if (_heights == null || _roi.Width <= 0 || _roi.Height <= 0 || !new Rectangle(0, 0, _width, _height).Contains(_roi))
                return false;

            // Values of the region, row by row, and their mean.
            float[] vals = new float[_roi.Width * _roi.Height];
            double sum = 0.0;
            int count = 0;
            for (int y = 0; y < _roi.Height; y++)
            {
                for (int x = 0; x < _roi.Width; x++)
                {
                    float val = _heights[(_roi.Y + y) * _width + _roi.X + x];
                    vals[y * _roi.Width + x] = val;
                    if (val != 0.0f)
                    {
                        sum += val;
                        count++;
                    }
                }
            }
            m_roiAvgDepthFloat = (count > 0) ? (float)(sum / count) : 0.0f;
            if (count == 0)
            {
                // A region without values stays black; the callers show the scale bitmap, so one
                // must exist.
                if (_scalarBmp == null)
                    _scalarBmp = new Bitmap(scaleWidth, scaleHeight, PixelFormat.Format24bppRgb);
                return false;
            }

            float minVal = _minGray, maxVal = _maxGray;
            if (!_useDefinedRange)
            {
                // The correction plane is fitted to the region's values and taken off, keeping the
                // region's mean level.
                if (_cfg.m_localSettings.m_doUseCorPlane)
                {
                    compPlane plane = new compPlane();
                    plane.init();
                    for (int i = 0; i < vals.Length; i++)
                        if (vals[i] != 0.0f)
                            plane.add(i % _roi.Width, i / _roi.Width, vals[i]);
                    double ax = 0.0, ay = 0.0, a0 = 0.0;
                    if (plane.calcE(ref ax, ref ay, ref a0) != 0.0)
                        for (int i = 0; i < vals.Length; i++)
                            if (vals[i] != 0.0f)
                                vals[i] = (float)(vals[i] - (ax * (i % _roi.Width) + ay * (i / _roi.Width) + a0) + m_roiAvgDepthFloat);
                }

                // The range runs between the given percentages of the sorted values; 0 % and
                // 100 % are the smallest and the largest value.
                List<float> sorted = new List<float>(count);
                foreach (float val in vals)
                    if (val != 0.0f)
                        sorted.Add(val);
                sorted.Sort();
                minVal = sorted[(int)((count - 1) * Math.Min(Math.Max(_cfg.m_localSettings.m_outlierInPercentMin, 0.0f), 100.0f) / 100.0f)];
                maxVal = sorted[(int)((count - 1) * Math.Min(Math.Max(_cfg.m_localSettings.m_outlierInPercentMax, 0.0f), 100.0f) / 100.0f)];
            }

            if (_pcmBmp == null || _pcmBmp.Width != _roi.Width || _pcmBmp.Height != _roi.Height)
                _pcmBmp = new Bitmap(_roi.Width, _roi.Height, PixelFormat.Format24bppRgb);

            BitmapData bmData = _pcmBmp.LockBits(new Rectangle(0, 0, _roi.Width, _roi.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            int stride = bmData.Stride;
            byte[] pcmBytes = new byte[stride * _roi.Height];
            for (int y = 0; y < _roi.Height; y++)
            {
                for (int x = 0; x < _roi.Width; x++)
                {
                    float val = vals[y * _roi.Width + x];
                    // Missing values, and outliers of the region's own range, stay black.
                    if (val == 0.0f || (!_useDefinedRange && (val < minVal || val > maxVal)))
                        continue;
                    Color col = heightToColor(val, minVal, maxVal);
                    // Format24bppRgb stores bytes as B,G,R.
                    pcmBytes[y * stride + x * 3] = col.B;
                    pcmBytes[y * stride + x * 3 + 1] = col.G;
                    pcmBytes[y * stride + x * 3 + 2] = col.R;
                }
            }
            Marshal.Copy(pcmBytes, 0, bmData.Scan0, stride * _roi.Height);
            _pcmBmp.UnlockBits(bmData);

            // The scale: red for maxVal at the top row, blue for minVal at the bottom row, with the
            // distances to the camera of both ends and the middle in mm beside it. A new bitmap
            // is made, as the old one may still be shown.
            _scalarBmp = new Bitmap(scaleWidth, scaleHeight, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(_scalarBmp))
            {
                g.Clear(Color.White);
                for (int y = 0; y < scaleHeight; y++)
                {
                    float val = maxVal - (maxVal - minVal) * y / (scaleHeight - 1);
                    using (Pen pen = new Pen(heightToColor(val, minVal, maxVal)))
                        g.DrawLine(pen, 0, y, scaleBarWidth - 1, y);
                }
                using (Font font = new Font("Verdana", 7))
                {
                    for (int i = 0; i <= 2; i++)
                    {
                        float val = maxVal - (maxVal - minVal) * i / 2.0f;
                        float mm = 0.0f;
                        string text = (_cfg.api.grayToMm(&mm, (ushort)(val * 256.0f)) == 0) ? mm.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + " mm" : "--- mm";
                        g.DrawString(text, font, Brushes.Black, scaleBarWidth + 2, Math.Min(Math.Max(0, i * (scaleHeight - 1) / 2 - 6), scaleHeight - 13));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Blue for _minVal over cyan, green and yellow to red for _maxVal; values beyond the range
        /// get the colour of its end.
        /// </summary>
        private static Color heightToColor(float _val, float _minVal, float _maxVal)
        {
            float t = (_maxVal > _minVal) ? (_val - _minVal) / (_maxVal - _minVal) : 0.0f;
            t = Math.Min(Math.Max(t, 0.0f), 1.0f);

            // Four quarters between red (0) and blue (4).
            float h = 4.0f * (1.0f - t);
            int quarter = Math.Min((int)h, 3);
            int f = (int)(255.0f * (h - quarter));
            switch (quarter)
            {
                case 0: return Color.FromArgb(255, f, 0);
                case 1: return Color.FromArgb(255 - f, 255, 0);
                case 2: return Color.FromArgb(0, 255, f);
                default: return Color.FromArgb(0, 255 - f, 255);
            }
        }
    }
}

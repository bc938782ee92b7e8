/*
 * Builds the status text for the pixel under the cursor in an image tab and hands it to registered
 * ITabpageTextGenerator listeners. generateInfoText fills string fields for position, pixel
 * colour, height-map distance, confidence and ROI comparison. Which fields it fills depends on the
 * image type shown and on which calculations the configuration enables. It then joins the relevant
 * pieces into m_genInfo. A caller then runs updateTextInListener, which passes this object to each
 * listener so it can read the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace CalmeVan
{
    public class TabpageInfoText
    {
        public List<ITabpageTextGenerator> m_TabpageTextList = new List<ITabpageTextGenerator>();
        
        /// <summary>
        /// Partial texts that persist between calls: a section whose condition fails in
        /// generateInfoText keeps its text from an earlier call, and m_genInfo concatenates several
        /// of them.
        /// </summary>
        public string m_genInfo = "";
        public string m_posInfo = "";
        public string m_pixValInfo = "";
        public string m_distInfo = "";
        public string m_confInfo = "";
        public string m_diffToRoiInfo = "";
        public string m_roiMeanDistanceStr = "";
        public string m_roiPairInfo = "";

        public bool m_richTextBoxisVisible = false;

        public void updateTextInListener()
        {
            foreach (ITabpageTextGenerator listener in m_TabpageTextList)
                listener.updateText(this);
        }

        /// <summary>
        /// Marked unsafe because grayToMm receives the address of a local float to write into.
        /// pixelPosX and pixelPosY index the maps and bitmaps of the chosen image type directly, so
        /// they must lie inside them.
        /// </summary>
        unsafe public void generateInfoText(config3DViewer configuration, TabObject.imgType imgType, bool pcmRoiIsValid, float pcmRoiAvgDist, int pixelPosX, int pixelPosY,
                                             CImgHeightMap heightMapIn, Bitmap rectImg, Bitmap rectImgB, Bitmap rawImgCutA, Bitmap rawImgCutB, CImgConfMap confMapIn)
        {
            m_posInfo = "At Position  (X: " + pixelPosX + ", Y: " + pixelPosY + "): ";

            if (configuration.api.config.doCalcHeightImage && (imgType != TabObject.imgType.IMG_TYPE_RECTIMGB) && (imgType != TabObject.imgType.IMG_TYPE_RAWIMGA) && (imgType != TabObject.imgType.IMG_TYPE_RAWIMGB) && (imgType != TabObject.imgType.IMG_TYPE_MASKIMG))
            {
                m_distInfo = "Height map gray value : ";
                // The maps are read row-major at y*width+x, so with width 640 the pixel (3, 2) is
                // entry 1283. The float is scaled by 256 to a gray value, so 0.5 becomes 128,
                // which is then cast to UInt16 for grayToMm.
                float currentGray = heightMapIn.m_heightmapInFloat[pixelPosY * heightMapIn.width + pixelPosX] * 256.0f;
                float distMm = -1.0f;
                Int32 nRes = 0;
                decimal distMmDeciPoints = 0m;
                // A zero gray value skips the conversion, so nRes stays 0 and distMm stays -1.
                // That rounds to -1.000, and the text becomes "0 / (No Value); ". A nonzero result
                // code from grayToMm gives the "---" text instead.
                if (currentGray != 0.0f)
                {
                    nRes = configuration.api.grayToMm( &distMm, (UInt16)currentGray);
                }
                if (nRes == 0)
                {
                    distMmDeciPoints = decimal.Round((decimal)distMm, 3);
                    if (distMmDeciPoints < 0.0m)
                    {
                        m_distInfo += ((int)currentGray).ToString() + " / (No Value); ";
                    }
                    else
                    {
                        m_distInfo += ((int)currentGray).ToString() + ". Distance of current point to camera: " + distMmDeciPoints.ToString() + " mm. ";
                    }
                }
                else
                {
                    m_distInfo += ((int)currentGray).ToString() + " / --- mm; ";
                }

                float tmpDistMm = 0.0f;
                // The ROI comparison runs only for a valid ROI with a nonzero mean; otherwise the
                // ROI text is emptied and the difference text becomes a single space.
                if (pcmRoiIsValid && (pcmRoiAvgDist != 0.0f))
                {
                    // The ROI mean is scaled by 256 like the pixel value, so a mean of 0.5 gives 128.
                    nRes = configuration.api.grayToMm( &tmpDistMm, (UInt16)(pcmRoiAvgDist * 256));
                    decimal tmpDistMmDeciPoints = decimal.Round((decimal)tmpDistMm, 3);
                    if (nRes == 0)
                    {
                        m_roiMeanDistanceStr = tmpDistMmDeciPoints.ToString() + " mm. ";
                        // The difference is ROI minus point, both rounded to three places: an ROI
                        // of 500.000 mm and a point at 480.250 mm give 19.750. A point whose
                        // distance is negative gets no difference text.
                        if (distMmDeciPoints < 0.0m)
                        {
                            m_diffToRoiInfo = " ";
                        }
                        else
                        {
                            m_diffToRoiInfo = "The height difference from current point to marked ROI (mean) is: " + (tmpDistMmDeciPoints - distMmDeciPoints).ToString() + " mm. ";
                        }
                    }
                    else
                    {
                        m_roiMeanDistanceStr = "Mean distance of ROI not available.";
                        m_diffToRoiInfo = " ";
                    }

                }
                else
                {
                    m_roiMeanDistanceStr = "";
                    m_diffToRoiInfo = " ";
                }
            }

            // Exactly one of the four RGB blocks can match a given image type, so m_pixValInfo is
            // written at most once per call. The two rectified-image blocks also need their
            // calculation enabled.
            if (configuration.api.config.doCalcRectifiedImage && (imgType == TabObject.imgType.IMG_TYPE_RECTIMGA))
            {
                m_pixValInfo = "RGB value: ";
                Color currentColor = rectImg.GetPixel(pixelPosX, pixelPosY);
                m_pixValInfo += "R:" + currentColor.R + ", G:" + currentColor.G + ", B:" + currentColor.B + " ";
            }

            if (configuration.api.config.doCalcRectifiedImageB && (imgType == TabObject.imgType.IMG_TYPE_RECTIMGB))
            {
                m_pixValInfo = "RGB value: ";
                Color currentColor = rectImgB.GetPixel(pixelPosX, pixelPosY);
                m_pixValInfo += "R:" + currentColor.R + ", G:" + currentColor.G + ", B:" + currentColor.B + " ";
            }

            if (imgType == TabObject.imgType.IMG_TYPE_RAWIMGA)
            {
                m_pixValInfo = "RGB value: ";
                Color currentColor = rawImgCutA.GetPixel(pixelPosX, pixelPosY);
                m_pixValInfo += "R:" + currentColor.R + ", G:" + currentColor.G + ", B:" + currentColor.B + " ";
            }

            if (imgType == TabObject.imgType.IMG_TYPE_RAWIMGB)
            {
                m_pixValInfo = "RGB value: ";
                Color currentColor = rawImgCutB.GetPixel(pixelPosX, pixelPosY);
                m_pixValInfo += "R:" + currentColor.R + ", G:" + currentColor.G + ", B:" + currentColor.B + " ";
            }

            if (configuration.api.config.doCalcConfMap && (imgType == TabObject.imgType.IMG_TYPE_CONFMAP))
            {
                m_confInfo = "Confidence value: ";
                // Keeps three decimals by truncating, not rounding: 0.12389 becomes 123.89, is
                // truncated to 123, and then becomes 0.123.
                decimal decVal = decimal.Divide(Math.Truncate((decimal)(confMapIn.m_confMapInFloat[pixelPosY * confMapIn.width + pixelPosX] * 1000)), 1000);
                m_confInfo += decVal.ToString() + " ";
            }

            // The joined text depends on the image type. The mask image type matches no branch
            // here, so m_genInfo keeps its previous value for it.
            if (imgType == TabObject.imgType.IMG_TYPE_HEIGHTMAP)
            {
                m_genInfo = m_posInfo + m_distInfo + m_diffToRoiInfo;
            }
            else if (imgType == TabObject.imgType.IMG_TYPE_RECTIMGA)
            {
                m_genInfo = m_posInfo + m_pixValInfo + m_distInfo + m_diffToRoiInfo;
            }
            else if (imgType == TabObject.imgType.IMG_TYPE_RECTIMGB)
            {
                m_genInfo = m_posInfo + m_pixValInfo;
            }
            else if (imgType == TabObject.imgType.IMG_TYPE_CONFMAP)
            {
                m_genInfo = m_posInfo + m_confInfo + m_distInfo + m_diffToRoiInfo;
            }
            else if (imgType == TabObject.imgType.IMG_TYPE_RAWIMGA)
            {
                m_genInfo = m_posInfo + m_pixValInfo;
            }
            else if (imgType == TabObject.imgType.IMG_TYPE_RAWIMGB)
            {
                m_genInfo = m_posInfo + m_pixValInfo;
            }
        }

        
        public void addListener(ITabpageTextGenerator _listener)
        {
            if (!m_TabpageTextList.Contains(_listener))
                m_TabpageTextList.Add(_listener);
        }

        public void clearListenerList()
        {
            m_TabpageTextList.Clear();
        }
        
    }
}

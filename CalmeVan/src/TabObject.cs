/*
 * Shows one 2D image of the package, such as the height map, a rectified, raw or confidence image
 * or the mask, scaled into a zoom-mode picture box, and turns mouse input into three tools. A left
 * drag picks a region that is rendered as a pseudo-color overlay with a scalar legend. A right
 * drag picks a zoom region that is cropped, enlarged and panned with the scroll bars. Ctrl+left
 * click and then a left click place two ROIs whose height difference is shown in the text box.
 * State is shared through the PseudoColorMap, HandleZoomScroll, RoiComparePair and TabpageInfoText
 * objects, whose "InListener" calls publish changes and whose interface callbacks here apply them.
 * All screen and image conversion goes through mousePositionToPixelPosition and
 * pixelPositionToScreenPosition, and m_configuration must be set before any mouse or reset handler
 * runs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CalmeVan
{
    public partial class TabObject : UserControl, IPcmapListener, IScrollZoomListener, ITabpageTextGenerator, IRoiComparePair
    {
        // Basic/Global Variables
        public config3DViewer m_configuration;
        /// <summary>
        /// Pseudo-color overlay state: the image ROI, the rendered overlay m_pcmBmp, the legend
        /// m_scalarBmp and the m_drawPcm / m_pcmRoiIsValid flags. updatePseudoColorMap replaces
        /// this reference with the object it receives, so the tab and the sender then share one
        /// instance.
        /// </summary>
        public PseudoColorMap m_pcMapObj = new PseudoColorMap();
        /// <summary>
        /// Zoom ROI and scroll bar state. The scroll handlers and MouseUp write into it before
        /// notifying listeners, and updateZoomedRoi replaces the reference with the object it is
        /// given.
        /// </summary>
        public HandleZoomScroll m_scrollzoom = new HandleZoomScroll();
        /// <summary>
        /// Text shown in richTextBox1. Handlers fill m_roiPairInfo and m_richTextBoxisVisible, and
        /// updateTextInListener passes them on, which ends in updateText.
        /// </summary>
        public TabpageInfoText m_tabpageInfotext = new TabpageInfoText();
        /// <summary>
        /// The two ROIs used for the height comparison, plus m_previousRoiScrollX/Y, the zoom
        /// offset in image pixels at which the ROI screen centres were last valid.
        /// </summary>
        public RoiComparePair m_roiComparePair = new RoiComparePair();
        /// <summary>
        /// Source images: the height map (m_heightmapImg for its size, m_heightmapInFloat for the
        /// values), rectified, raw and confidence images used for the info text and the height
        /// difference. ROI placement is skipped while m_heightmapImg is null.
        /// </summary>
        public Package3D m_pkg3d = new Package3D();
        /// <summary>
        /// Image buffers: m_img_Origin is the full-resolution copy of the shown image, and the
        /// NoInterpolation members are the copies resized for the picture box. updateZoomedRoi
        /// never disposes these when it swaps the displayed image.
        /// </summary>
        public ImgObj m_imgObj = new ImgObj();

        /// <summary>
        /// Decides which tools the tab offers. RECTIMGB, RAWIMGA and RAWIMGB never receive an
        /// overlay. RAWIMGA and RAWIMGB apply a zoom locally instead of publishing it. MASKIMG
        /// ignores clicks and mouse moves and draws no ROI connection.
        /// </summary>
        public enum imgType
        {
            IMG_TYPE_NOT_DEFINED,
            IMG_TYPE_HEIGHTMAP,
            IMG_TYPE_RECTIMGA,
            IMG_TYPE_RECTIMGB,
            IMG_TYPE_CONFMAP,
            IMG_TYPE_RAWIMGA,
            IMG_TYPE_RAWIMGB,
            IMG_TYPE_MASKIMG,
        }

        /// <summary>
        /// m_imgZoomRoi and m_imgPcmRoi are in original-image pixels. m_mouseZoomRoi and
        /// m_mousePcmRoi are the dragged rectangles in picture box client pixels. An empty
        /// m_imgZoomRoi means the whole image is shown.
        /// </summary>
        public Rectangle m_imgZoomRoi, m_imgPcmRoi, m_mouseZoomRoi, m_mousePcmRoi;
        /// <summary>
        /// Smallest side, in pixels, that a dragged rectangle and its image rectangle must have.
        /// Smaller right drags cause no zoom, and smaller left drags produce no overlay.
        /// </summary>
        private const int minWindowSize = 2;
        /// <summary>
        /// When true, the visible area is m_imgZoomRoi and all coordinate mapping uses its size.
        /// When false, the whole m_img_Origin is mapped.
        /// </summary>
        public bool m_ImgRoi_IsValid;
        /// <summary>
        /// Drag start points in client pixels, stored on MouseDown. On a right release,
        /// m_pcmRoiStart/End also receive the corrected offsets returned by
        /// mousePositionToPixelPosition.
        /// </summary>
        private int m_zoomRoiStartX, m_zoomRoiStartY, m_pcmRoiStartX, m_pcmRoiStartY, m_pcmRoiEndX, m_pcmRoiEndY;
        /// <summary>
        /// Divisor between scroll bar value and zoom offset: offset = value / 91 × (image size −
        /// ROI size). MouseUp applies the inverse when a zoom is created, so a bar value of 91 maps
        /// to the largest offset.
        /// </summary>
        private float scrollbar_validArea = 91f;
        public imgType m_imgType;
        public bool m_roiNeedRest;

        //Events doubleclicked, rightclicked
        public event EventHandler m_pcmScalaDoubleClicked;
        /// <summary>
        /// Raised from the legend picture box: double-click with any button, and a single click
        /// only with the right button. Both pass on the original sender and event args.
        /// </summary>
        public event EventHandler m_pcmScalaRightClicked;

        /// <summary>
        /// The scroll bars start hidden and are brought in front of the picture box that fills the
        /// control, so they stay visible once a zoom shows them. Double buffering covers only this
        /// control's own painting.
        /// </summary>
        public TabObject()
        {
            InitializeComponent();

            vScrollBarTabpage.BringToFront();
            hScrollBarTabpage.BringToFront();

            //avoid flickering
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Drops the overlay through helper.disposeBitmap (by ref) and clears both flags, so
        /// updateZoomedRoi and updatePseudoColorMap stop compositing it. Then it empties and hides
        /// the legend. Listeners are not told.
        /// </summary>
        public void resetPseudoColorScalar()
        {
            helper.disposeBitmap(ref m_pcMapObj.m_pcmBmp);
            m_pcMapObj.m_pcmRoiIsValid = false;
            m_pcMapObj.m_drawPcm = false;
            pictureBoxPsceudoScalar.Image = null;
            pictureBoxPsceudoScalar.Refresh();
            pictureBoxPsceudoScalar.Visible = false;
        }

        /// <summary>
        /// The stored original is a clone, so the caller keeps its own bitmap. The display copy is
        /// resized from _bmp to the current picture box size. With a null bitmap the current state
        /// is kept and only a repaint happens.
        /// </summary>
        public void showOriginImgInTab(Bitmap _bmp)
        {
            if (_bmp != null)
            {
                m_imgObj.m_img_Origin = (Bitmap)_bmp.Clone();
                helper.resizeBitmapNoInterpolation(_bmp, ref m_imgObj.m_img_Origin_For_PictureBox_NoInterpolation, pictureBoxBitmapResult.Width, pictureBoxBitmapResult.Height, true);
                pictureBoxBitmapResult.Image = m_imgObj.m_img_Origin_For_PictureBox_NoInterpolation;
            }
            pictureBoxBitmapResult.Refresh();

        }

        /// <summary>
        /// Implements IPcmapListener
        /// </summary>
        /// <param name="_psMapObj"></param>
        public void setPcmInvalid(PseudoColorMap _psMapObj)
        {
            // Only the legend visibility changes; the passed map object is not read.
            pictureBoxPsceudoScalar.Visible = false;
        }

        /// <summary>
        /// Shows the legend box; the passed map object is not read, so the legend image must
        /// already be set.
        /// </summary>
        public void setPcmValid(PseudoColorMap _psMapObj)
        {
            pictureBoxPsceudoScalar.Visible = true;
        }
/// <summary>
        /// Implements ITabpageTextGenerator
        /// </summary>
        /// <param name="_text"></param>
        public void updateText(TabpageInfoText _text)
        {
            // Copies the shared text and its visibility flag into the read-only, disabled text box
            // in the bottom-right corner.
            richTextBox1.Font = new Font("Verdana", 7);
            richTextBox1.Text = _text.m_roiPairInfo;
            richTextBox1.Visible = _text.m_richTextBoxisVisible;
        }

        /// <summary>
        /// Implements IPcmapListener
        /// </summary>
        /// <param name="_psMapObj"></param>
        public void updatePseudoColorMap(PseudoColorMap _psMapObj)
        {
            // Acts only when an overlay is requested, its ROI is valid and a rendered bitmap
            // exists; any other state leaves the tab unchanged.
            if (_psMapObj.m_drawPcm && _psMapObj.m_pcmRoiIsValid && _psMapObj.m_pcmBmp != null)
            {
                // Tabs showing RECTIMGB or a raw image, and tabs without an image, ignore the
                // overlay.
                if (pictureBoxBitmapResult.Image != null && m_imgType != imgType.IMG_TYPE_RAWIMGA && m_imgType != imgType.IMG_TYPE_RAWIMGB && m_imgType != imgType.IMG_TYPE_RECTIMGB)//only picture boxes to get ROIs
                {
                    pictureBoxPsceudoScalar.Visible = true;
                    // The legend is cloned so the picture box holds its own bitmap, apart from the
                    // one in the map object.
                    pictureBoxPsceudoScalar.Image = (Bitmap)_psMapObj.m_scalarBmp.Clone();
                    pictureBoxPsceudoScalar.Refresh();

                    // Takes over the sender's map object and copies its ROI, so a later zoom or
                    // scroll composites the same overlay again.
                    m_pcMapObj = _psMapObj;
                    m_imgPcmRoi = new Rectangle(_psMapObj.m_pcmRoi.X, _psMapObj.m_pcmRoi.Y, _psMapObj.m_pcmRoi.Width, _psMapObj.m_pcmRoi.Height);

                    // The overlay is painted onto a fresh full-size copy, leaving m_img_Origin
                    // untouched. DrawImage with a destination rectangle stretches m_pcmBmp to the
                    // ROI in image pixels.
                    m_imgObj.m_img_With_ErrorMap_Origin = new Bitmap(m_imgObj.m_img_Origin);

                    using (var _gr1 = Graphics.FromImage(m_imgObj.m_img_With_ErrorMap_Origin))
                    {
                        _gr1.DrawImage(m_pcMapObj.m_pcmBmp, m_pcMapObj.m_pcmRoi);
                    }
                    // Cuts out the current zoom region, or the whole image when no zoom is set,
                    // before scaling it to the picture box.
                    if (m_imgZoomRoi != Rectangle.Empty)
                        m_imgObj.m_img_With_ErrorMap_NoInterpolation = m_imgObj.m_img_With_ErrorMap_Origin.Clone(m_imgZoomRoi, m_imgObj.m_img_With_ErrorMap_Origin.PixelFormat);
                    else
                        m_imgObj.m_img_With_ErrorMap_NoInterpolation = m_imgObj.m_img_With_ErrorMap_Origin.Clone(new System.Drawing.Rectangle(0, 0, m_imgObj.m_img_Origin.Width, m_imgObj.m_img_Origin.Height), m_imgObj.m_img_With_ErrorMap_Origin.PixelFormat);
                    // The same variable is both input and by-ref output, so the crop is replaced
                    // by its version sized to the picture box.
                    helper.resizeBitmapNoInterpolation(m_imgObj.m_img_With_ErrorMap_NoInterpolation, ref m_imgObj.m_img_With_ErrorMap_NoInterpolation, pictureBoxBitmapResult.Width, pictureBoxBitmapResult.Height, true);

                    pictureBoxBitmapResult.Image = m_imgObj.m_img_With_ErrorMap_NoInterpolation;
                    pictureBoxBitmapResult.Refresh();

                    // Passes the legend visibility on to the map's listeners, following m_drawPcm.
                    if (!m_pcMapObj.m_drawPcm)
                        m_pcMapObj.setPcmInvalidInListener();
                    else
                        m_pcMapObj.setPcmValidInListener();
                }
            }
        }

        /// <summary>
        /// Implements IScrollZoomListener
        /// </summary>
        /// <param name="_reset"></param>
        public void setScrollBarVisiInTabObj(bool _reset)
        {
            // With _reset the bars are hidden and set back to 0. Otherwise they follow the values
            // stored in m_scrollzoom.
            if (_reset)
            {
                hScrollBarTabpage.Visible  = false;
                vScrollBarTabpage.Visible  = false;

                hScrollBarTabpage.Value    = 0;
                vScrollBarTabpage.Value    = 0;
            }
            else
                updateScrollBarStatus(m_scrollzoom);
        }

        /// <summary>
        /// Copies visibility and position from the zoom object. The values must lie within each
        /// bar's Minimum..Maximum, which the designer leaves at their defaults, or the
        /// ScrollBar.Value setter throws.
        /// </summary>
        public void updateScrollBarStatus(HandleZoomScroll _hdlZoomScroll)
        {
            hScrollBarTabpage.Visible = _hdlZoomScroll.m_hBarVisible;
            vScrollBarTabpage.Visible = _hdlZoomScroll.m_vBarVisible;
            hScrollBarTabpage.Value = _hdlZoomScroll.m_hBarValue;
            vScrollBarTabpage.Value = _hdlZoomScroll.m_vBarValue;
        }

        /// <summary>
        /// Only detaches the bitmaps from both picture boxes. The buffers in m_imgObj and
        /// m_pcMapObj stay alive and can be shown again.
        /// </summary>
        public void clearDisplayImg()
        {
            pictureBoxBitmapResult.Image = null;
            pictureBoxBitmapResult.Refresh();
            pictureBoxPsceudoScalar.Image = null;
            pictureBoxPsceudoScalar.Refresh();
        }

        /// <summary>
        /// Implements IScrollZoomListener
        /// </summary>
        public void reset2DViewOfScrollZoom(HandleZoomScroll _hdlZoomScroll)
        {
            // Returns the tab to the unzoomed full image. It clears the zoom and overlay ROIs, the
            // legend and the ROI pair. The parameter is not read; the tab's own m_scrollzoom is
            // reset.
            m_scrollzoom.resetZoomScroll();

            hScrollBarTabpage.Visible = false;
            vScrollBarTabpage.Visible = false;

            m_ImgRoi_IsValid = false;
            m_imgZoomRoi = new Rectangle();
            m_imgPcmRoi = new Rectangle();
            m_mousePcmRoi = new Rectangle();
            m_mouseZoomRoi = new Rectangle();
            m_pcmRoiStartX = m_pcmRoiStartY = m_pcmRoiStartY = m_pcmRoiEndY = m_zoomRoiStartX = m_zoomRoiStartY = 0;

            // Rescales the original only if something is displayed, so an empty tab stays empty
            // after a reset.
            if (pictureBoxBitmapResult.Image != null)
            {
                helper.resizeBitmapNoInterpolation(m_imgObj.m_img_Origin, ref m_imgObj.m_img_Origin_For_PictureBox_NoInterpolation, pictureBoxBitmapResult.Width, pictureBoxBitmapResult.Height, true);
                pictureBoxBitmapResult.Image = m_imgObj.m_img_Origin_For_PictureBox_NoInterpolation;
                pictureBoxBitmapResult.Refresh();
            }

            pictureBoxPsceudoScalar.Image = null;
            pictureBoxPsceudoScalar.Refresh();
            pictureBoxPsceudoScalar.Visible = false;
            m_pcMapObj.resetPcm();

            // New ROIs take the configured radius and shape, so any ROIs placed earlier are
            // discarded. m_configuration must not be null here.
            m_roiComparePair.m_roi1 = new Roi2Compare(m_configuration.m_localSettings.m_roiRadius, m_configuration.m_localSettings.m_roiForm);
            m_roiComparePair.m_roi2 = new Roi2Compare(m_configuration.m_localSettings.m_roiRadius, m_configuration.m_localSettings.m_roiForm);

            // The text is only cleared in the shared object. It reaches the text box on the next
            // updateTextInListener call.
            m_tabpageInfotext.m_richTextBoxisVisible = false;
            m_tabpageInfotext.m_roiPairInfo = "";
        }

        private void pictureBoxPsceudoScalar_DoubleClick(object sender, EventArgs e)
        {
            m_pcmScalaDoubleClicked(sender, e);
        }

        private void pictureBoxPsceudoScalar_Click(object sender, EventArgs e)
        {
            // For mouse clicks the Click event carries MouseEventArgs, which is read here to pass
            // on only right clicks.
            if ((e as MouseEventArgs).Button == MouseButtons.Right)
                m_pcmScalaRightClicked(sender, e);
        }


        /// <summary>
        /// Places the comparison ROIs. Ctrl+left click sets the first ROI and starts a new pair. A
        /// later plain left click fixes the second ROI and computes the height difference. Nothing
        /// happens without a height map or on the mask image.
        /// </summary>
        private void pictureBoxBitmapResult_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_pkg3d.m_imgHeightMap.m_heightmapImg == null)
                return;
            if (m_imgType == imgType.IMG_TYPE_MASKIMG)
                return;

            // Screen pixels per image pixel under zoom layout, the smaller of the two axis ratios.
            // Example: a 1270x868 box and a 400x200 zoom ROI give 3.175 and 4.34, so 3.175.
            // Unzoomed, the height map size is used.
            float inputToScreenScaleFactor = 1.0f;
            if (m_ImgRoi_IsValid)
            {
                if (1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width <= 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height)
                    inputToScreenScaleFactor = 1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width;
                else
                    inputToScreenScaleFactor = 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height;
            }
            else
            {
                if (1f * pictureBoxBitmapResult.Width / m_pkg3d.m_imgHeightMap.m_heightmapImg.Width <= 1f * pictureBoxBitmapResult.Height / m_pkg3d.m_imgHeightMap.m_heightmapImg.Height)
                    inputToScreenScaleFactor = 1f * pictureBoxBitmapResult.Width / m_pkg3d.m_imgHeightMap.m_heightmapImg.Width;
                else
                    inputToScreenScaleFactor = 1f * pictureBoxBitmapResult.Height / m_pkg3d.m_imgHeightMap.m_heightmapImg.Height;
            }

            // Converts the configured radius from image pixels to screen pixels for drawing. The
            // +0.5 reaches the outer edge of the border pixels, so radius 5 at scale 3.175 gives
            // 5.5 × 3.175 ≈ 17.5 screen pixels.
            m_roiComparePair.m_roi1.m_radiusMouse = inputToScreenScaleFactor * ((m_configuration.m_localSettings.m_roiRadius + 0.5f));
            m_roiComparePair.m_roi1.m_shape = (Roi2Compare.roiShape)m_configuration.m_localSettings.m_roiForm;
            m_roiComparePair.m_roi2.m_radiusMouse = inputToScreenScaleFactor * ((m_configuration.m_localSettings.m_roiRadius + 0.5f));
            m_roiComparePair.m_roi2.m_shape = (Roi2Compare.roiShape)m_configuration.m_localSettings.m_roiForm;
            m_roiComparePair.m_roi1.m_radius = m_roiComparePair.m_roi2.m_radius = m_configuration.m_localSettings.m_roiRadius;

            if (e.Button == MouseButtons.Left)
            {
                // Ctrl+left starts over: the text is hidden and both ROIs are deselected before
                // the first one is placed.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    m_tabpageInfotext.m_richTextBoxisVisible = false;
                    m_roiComparePair.m_roi1.m_centerXMouse = e.X;
                    m_roiComparePair.m_roi1.m_centerYMouse = e.Y;
                    m_roiComparePair.m_roi1.m_isSelected = false;
                    m_roiComparePair.m_roi2.m_isSelected = false;
                    int xS1 = 0, yS1 = 0, xM1 = 0, yM1 = 0;
                    // Conversion without clamping. The return value is not used; an invalid point
                    // yields -1, and the bounds check below rejects it.
                    mousePositionToPixelPosition(m_roiComparePair.m_roi1.m_centerXMouse, m_roiComparePair.m_roi1.m_centerYMouse, ref m_roiComparePair.m_roi1.m_centerX, ref m_roiComparePair.m_roi1.m_centerY, ref xS1, ref yS1, false, ref xM1, ref yM1);
                    // The centre must lie strictly inside the height map, so pixels in row or
                    // column 0 are rejected as well.
                    if (m_roiComparePair.m_roi1.m_centerX < m_pkg3d.m_imgHeightMap.m_heightmapImg.Width && m_roiComparePair.m_roi1.m_centerX > 0 && m_roiComparePair.m_roi1.m_centerY < m_pkg3d.m_imgHeightMap.m_heightmapImg.Height && m_roiComparePair.m_roi1.m_centerY > 0)
                    {
                        // Only the first ROI is marked. MouseMove then lets the second ROI follow
                        // the cursor until the next plain left click.
                        m_roiComparePair.m_roi1.m_isSelected = true; m_roiComparePair.m_roi2.m_isSelected = false;
                        drawConnection();
                        m_roiComparePair.updateRoiPairInListener();
                        m_roiComparePair.updateDrawConnectionInListener();
                    }
                }
                else
                {
                    // A plain left click means something only while the first ROI exists; it then
                    // fixes the second ROI.
                    if (m_roiComparePair.m_roi1.m_isSelected)
                    {
                        m_roiComparePair.m_roi2.m_centerXMouse = e.X;
                        m_roiComparePair.m_roi2.m_centerYMouse = e.Y;
                        int xS2 = 0, yS2 = 0, xM2 = 0, yM2 = 0;
                        mousePositionToPixelPosition(m_roiComparePair.m_roi2.m_centerXMouse, m_roiComparePair.m_roi2.m_centerYMouse, ref m_roiComparePair.m_roi2.m_centerX, ref m_roiComparePair.m_roi2.m_centerY, ref xS2, ref yS2, false, ref xM2, ref yM2);

                        if (m_roiComparePair.m_roi2.m_centerX < m_pkg3d.m_imgHeightMap.m_heightmapImg.Width && m_roiComparePair.m_roi2.m_centerX > 0 && m_roiComparePair.m_roi2.m_centerY < m_pkg3d.m_imgHeightMap.m_heightmapImg.Height && m_roiComparePair.m_roi2.m_centerY > 0)
                        {
                            m_roiComparePair.m_roi2.m_isSelected = true;
                            drawConnection();
                            m_roiComparePair.updateRoiPairInListener();
                            m_roiComparePair.updateDrawConnectionInListener();

                            float avgM1 = 0.0F, avgM2 = 0.0F, stDevM1 = 0.0F, stDevM2 = 0.0F;
                            string roiPairInfo = "";
                            // helper.calcHeightDiff returns the text for the pair from the float
                            // height map. The averages and deviations it returns by ref are not
                            // used here.
                            roiPairInfo = helper.calcHeightDiff(m_roiComparePair.m_roi1, m_roiComparePair.m_roi2, m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_pkg3d.m_imgHeightMap.m_heightmapImg.Width, m_pkg3d.m_imgHeightMap.m_heightmapImg.Height, m_configuration, ref avgM1, ref avgM2, ref stDevM1, ref stDevM2);
                            // Stored only. The text is passed on the next time
                            // updateTextInListener runs, for example at the end of the next
                            // MouseMove.
                            m_tabpageInfotext.m_richTextBoxisVisible = true;
                            m_tabpageInfotext.m_roiPairInfo = roiPairInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-renders the display for the zoom region in _hdlZoomScroll. The source is the plain
        /// original when no overlay applies, the composite with the overlay when one is ready, and
        /// otherwise the whole original. The source is cropped, resized to the box and swapped in,
        /// and the old image is disposed when it is only a throwaway copy.
        /// </summary>
        public void updateZoomedRoi(HandleZoomScroll _hdlZoomScroll)
        {
            if (pictureBoxBitmapResult.Image != null)
            {
                // The tab keeps its own copy of the ROI but adopts the zoom object itself, so
                // later scroll changes write into the sender's instance.
                m_imgZoomRoi = new Rectangle(_hdlZoomScroll.m_imgRoi.X, _hdlZoomScroll.m_imgRoi.Y, _hdlZoomScroll.m_imgRoi.Width, _hdlZoomScroll.m_imgRoi.Height);
                m_scrollzoom = _hdlZoomScroll;
                m_ImgRoi_IsValid = _hdlZoomScroll.m_roi_isValid;

                Bitmap croppedImg = null;

                // Without an active overlay, and for image types that never get one, the plain
                // original is cropped.
                if (!m_pcMapObj.m_drawPcm || m_imgType == imgType.IMG_TYPE_RECTIMGB || m_imgType == imgType.IMG_TYPE_RAWIMGA || m_imgType == imgType.IMG_TYPE_RAWIMGB)
                {
                    // A ROI of zero width or height counts as "no zoom" and the whole image is
                    // cloned. Cropping with Format24bppRgb also converts the pixel format.
                    if (m_imgZoomRoi != Rectangle.Empty && m_imgZoomRoi.Width != 0 && m_imgZoomRoi.Height != 0 )
                        croppedImg = m_imgObj.m_img_Origin.Clone(m_imgZoomRoi, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    else
                        croppedImg = (Bitmap)m_imgObj.m_img_Origin.Clone();
                    
                }
                else if (m_pcMapObj.m_pcmBmp != null && m_pcMapObj.m_pcmRoi != Rectangle.Empty && m_pcMapObj.m_pcmRoi.Width != 0 && m_pcMapObj.m_pcmRoi.Height != 0)
                {
                    // Only the full-resolution composite is replaced here. The displayed image is
                    // always a separate crop or resize of it.
                    if (m_imgObj.m_img_With_ErrorMap_Origin != null)
                        m_imgObj.m_img_With_ErrorMap_Origin.Dispose();
                    m_imgObj.m_img_With_ErrorMap_Origin = new Bitmap(m_imgObj.m_img_Origin);

                    using (var _gr1 = Graphics.FromImage(m_imgObj.m_img_With_ErrorMap_Origin))
                    {
                        _gr1.DrawImage(m_pcMapObj.m_pcmBmp, m_pcMapObj.m_pcmRoi);
                    }

                    if (m_imgZoomRoi != Rectangle.Empty)
                        croppedImg = m_imgObj.m_img_With_ErrorMap_Origin.Clone(m_imgZoomRoi, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    else
                        croppedImg = (Bitmap)m_imgObj.m_img_With_ErrorMap_Origin.Clone();

                }
                else
                    croppedImg = (Bitmap)m_imgObj.m_img_Origin.Clone();

                Bitmap tempForCloning = null;

                // The crop is scaled to the box into a new variable. If the helper returns the
                // crop itself, the crop is now the display image and must stay alive.
                helper.resizeBitmapNoInterpolation(croppedImg, ref tempForCloning, pictureBoxBitmapResult.Width, pictureBoxBitmapResult.Height, true);
                if (!ReferenceEquals(croppedImg, tempForCloning))
                    croppedImg.Dispose();

                // The new image is set before the old one is disposed, so the picture box never
                // paints a disposed bitmap. Buffers kept in m_imgObj, and the new image itself,
                // are never disposed here.
                Image previousImg = pictureBoxBitmapResult.Image;
                pictureBoxBitmapResult.Image = tempForCloning;
                if (previousImg != null && previousImg != tempForCloning && previousImg != m_imgObj.m_img_Origin && previousImg != m_imgObj.m_img_Origin_For_PictureBox_NoInterpolation && previousImg != m_imgObj.m_img_With_ErrorMap_NoInterpolation)
                    previousImg.Dispose();

                pictureBoxBitmapResult.Refresh();

                // Passes the legend visibility on to the map's listeners, following m_drawPcm.
                if (!m_pcMapObj.m_drawPcm)
                    m_pcMapObj.setPcmInvalidInListener();
                else
                    m_pcMapObj.setPcmValidInListener();
            }
        }

        /// <summary>
        /// Pans the zoom region vertically. The display updates on every scroll step, but listeners
        /// and the ROI marker positions change only when the thumb is released.
        /// </summary>
        private void vScrollBarTabpage_Scroll(object sender, ScrollEventArgs e)
        {
            if (m_scrollzoom == null)
                return;

            // Maps the bar value to the ROI top. Example: image height 1000, ROI height 200, value
            // 45 gives (int)(45 / 91 × 800) = 395.
            m_imgZoomRoi.Y = (int)(vScrollBarTabpage.Value / scrollbar_validArea * (m_imgObj.m_img_Origin.Height - m_imgZoomRoi.Height));

            m_scrollzoom.m_imgRoi.Y = m_imgZoomRoi.Y;
            m_scrollzoom.m_vBarValue = vScrollBarTabpage.Value;
            m_scrollzoom.m_vBarVisible = vScrollBarTabpage.Visible;
            
            updateZoomedRoi(m_scrollzoom);

            // EndScroll fires when the thumb is released. Only then are the new zoom ROI and bar
            // state published.
            if (e.Type == ScrollEventType.EndScroll)
            {
                m_scrollzoom.updateScrollBarStatusInListener();
                m_scrollzoom.updateZoomedRoiInListener();

                // Moves the ROI marker screen centres by the pan distance in image pixels times
                // the screen scale. Example: previous Y 300, new Y 395, scale 4 means the markers
                // move up by 380 pixels.
                int _dx = m_imgZoomRoi.X;
                int _dy = m_imgZoomRoi.Y;

                float inputToScreenRatio = 1.0F;
                if (1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width < 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height)
                    inputToScreenRatio = 1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width;
                else
                    inputToScreenRatio = 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height;

                m_roiComparePair.m_roi1.m_centerXMouse -= (int)((_dx - m_roiComparePair.m_previousRoiScrollX) * inputToScreenRatio);
                m_roiComparePair.m_roi2.m_centerXMouse -= (int)((_dx - m_roiComparePair.m_previousRoiScrollX) * inputToScreenRatio);
                m_roiComparePair.m_roi1.m_centerYMouse -= (int)((_dy - m_roiComparePair.m_previousRoiScrollY) * inputToScreenRatio);
                m_roiComparePair.m_roi2.m_centerYMouse -= (int)((_dy - m_roiComparePair.m_previousRoiScrollY) * inputToScreenRatio);

                drawConnection();
                m_roiComparePair.updateRoiPairInListener();
                m_roiComparePair.updateDrawConnectionInListener();

                // The new offsets become the baseline for the next pan, so each pan shifts the
                // markers only by its own distance.
                m_roiComparePair.m_previousRoiScrollX = _dx;
                m_roiComparePair.m_previousRoiScrollY = _dy;
            }
        }

        /// <summary>
        /// Replaces both ROIs with default-built ones, redraws, publishes the empty pair, then
        /// clears and publishes the text.
        /// </summary>
        private void resetROICompare()
        {
            m_roiComparePair.m_roi1 = new Roi2Compare();
            m_roiComparePair.m_roi2 = new Roi2Compare();
            drawConnection();
            m_roiComparePair.updateRoiPairInListener();
            m_roiComparePair.updateDrawConnectionInListener();
            m_tabpageInfotext.m_roiPairInfo = "";
            m_tabpageInfotext.m_richTextBoxisVisible = false;
            m_tabpageInfotext.updateTextInListener();
        }
        /// <summary>
        /// The designer also wires this to the KeyUp events of both scroll bars, so the keys work
        /// while a bar has focus. R resets the 2D view and the pan baseline. A clears the ROI pair.
        /// </summary>
        public void TabObject_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.R)
            {
                m_scrollzoom.reset2DViewInListener();
                // Raw image tabs also redisplay their original and reset locally. Other image
                // types rely on the listener notification above.
                if (m_imgType == imgType.IMG_TYPE_RAWIMGA || m_imgType == imgType.IMG_TYPE_RAWIMGB)
                {
                    // Passes the tab's own original in. It is cloned, and the clone replaces
                    // m_img_Origin.
                    showOriginImgInTab(m_imgObj.m_img_Origin);
                    reset2DViewOfScrollZoom(m_scrollzoom);
                }
                m_roiComparePair.m_previousRoiScrollX = m_roiComparePair.m_previousRoiScrollY = 0;
            }
            if (e.KeyCode == Keys.A)
                resetROICompare();
        }

        /// <summary>
        /// Horizontal version of vScrollBarTabpage_Scroll, using X and widths. Example: image width
        /// 1600, ROI width 400, value 91 gives offset 1200, the rightmost position.
        /// </summary>
        private void hScrollBarTabpage_Scroll(object sender, ScrollEventArgs e)
        {
            if (m_scrollzoom == null)
                return;

            // Offset = value / 91 × horizontal slack in image pixels, truncated to an int.
            m_imgZoomRoi.X = (int)(hScrollBarTabpage.Value / scrollbar_validArea * (m_imgObj.m_img_Origin.Width - m_imgZoomRoi.Width));

            m_scrollzoom.m_imgRoi.X = m_imgZoomRoi.X;
            m_scrollzoom.m_hBarValue = hScrollBarTabpage.Value;
            m_scrollzoom.m_hBarVisible =hScrollBarTabpage.Visible;

            updateZoomedRoi(m_scrollzoom);


            // Only on release are the bar state and zoom ROI published and the ROI markers moved
            // by the pan distance.
            if (e.Type == ScrollEventType.EndScroll)//gets called when released
            {
                m_scrollzoom.updateScrollBarStatusInListener();
                m_scrollzoom.updateZoomedRoiInListener();

                int _dx = m_imgZoomRoi.X;
                int _dy = m_imgZoomRoi.Y;

                float inputToScreenRatio = 1.0F;
                if (1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width < 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height)
                    inputToScreenRatio = 1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width;
                else
                    inputToScreenRatio = 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height;

                m_roiComparePair.m_roi1.m_centerXMouse -= (int)((_dx - m_roiComparePair.m_previousRoiScrollX) * inputToScreenRatio);
                m_roiComparePair.m_roi2.m_centerXMouse -= (int)((_dx - m_roiComparePair.m_previousRoiScrollX) * inputToScreenRatio);
                m_roiComparePair.m_roi1.m_centerYMouse -= (int)((_dy - m_roiComparePair.m_previousRoiScrollY) * inputToScreenRatio);
                m_roiComparePair.m_roi2.m_centerYMouse -= (int)((_dy - m_roiComparePair.m_previousRoiScrollY) * inputToScreenRatio);

                drawConnection();
                m_roiComparePair.updateRoiPairInListener();
                m_roiComparePair.updateDrawConnectionInListener();

                m_roiComparePair.m_previousRoiScrollX = _dx;
                m_roiComparePair.m_previousRoiScrollY = _dy;
            }
        }

        /// <summary>
        /// Focusing the control lets the R and A keys reach TabObject_KeyUp after a click on the
        /// image. A left press starts the overlay rectangle, and a right press starts a new zoom
        /// rectangle and drops the previous one.
        /// </summary>
        private void pictureBoxBitmapResult_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();

            if (e.Button == MouseButtons.Left)
            {
                m_pcmRoiStartX = e.X;
                m_pcmRoiStartY = e.Y;
            }
            if (e.Button == MouseButtons.Right)
            {
                m_mouseZoomRoi = Rectangle.Empty;
                m_zoomRoiStartX = e.X;
                m_zoomRoiStartY = e.Y;
            }

        }

        /// <summary>
        /// While the mouse moves, this draws the rubber band of an ongoing drag, updates the pixel
        /// info text, moves the second ROI with the cursor or previews a ROI at the cursor, and
        /// finally publishes the text.
        /// </summary>
        private void pictureBoxBitmapResult_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_imgType == imgType.IMG_TYPE_MASKIMG)
                return;

            if (pictureBoxBitmapResult.Image != null)
            {
                // Overlay dragging needs an overlay-capable image type and height image
                // calculation enabled in the configuration.
                if (e.Button == MouseButtons.Left && m_imgType != imgType.IMG_TYPE_RECTIMGB && m_imgType != imgType.IMG_TYPE_RAWIMGA && m_imgType != imgType.IMG_TYPE_RAWIMGB && m_imgType != imgType.IMG_TYPE_MASKIMG && m_configuration.api.config.doCalcHeightImage)
                {
                    // Orders the corners so the rectangle stays positive in any drag direction.
                    // Example: start (100,80), cursor (60,120) gives X 60, Y 80, width 40, height
                    // 40.
                    m_mousePcmRoi.Height = Math.Abs(e.Y - m_pcmRoiStartY);
                    m_mousePcmRoi.Width = Math.Abs(e.X - m_pcmRoiStartX);
                    m_mousePcmRoi.Y = Math.Min(e.Y, m_pcmRoiStartY);
                    m_mousePcmRoi.X = Math.Min(e.X, m_pcmRoiStartX);

                    // The helper draws straight onto the picture box, not into the bitmap, so the
                    // outline disappears on the next repaint.
                    helper.drawRoiInPicBox(pictureBoxBitmapResult, m_mousePcmRoi, Color.YellowGreen);

                    // Dragging an overlay deselects both ROIs. This lets MouseUp publish the new
                    // overlay, since it does so only while no ROI is selected.
                    m_roiComparePair.m_roi1.m_isSelected = false;
                    m_roiComparePair.m_roi2.m_isSelected = false;
                }
                else if (e.Button == MouseButtons.Right && m_imgType != imgType.IMG_TYPE_MASKIMG)
                {
                    m_mouseZoomRoi.Height = Math.Abs(e.Y - m_zoomRoiStartY);
                    m_mouseZoomRoi.Width = Math.Abs(e.X - m_zoomRoiStartX);
                    m_mouseZoomRoi.Y = Math.Min(e.Y, m_zoomRoiStartY);
                    m_mouseZoomRoi.X = Math.Min(e.X, m_zoomRoiStartX);

                    helper.drawRoiInPicBox(pictureBoxBitmapResult, m_mouseZoomRoi, Color.RoyalBlue);
                }

                // The info text is generated only when the cursor maps to a valid image pixel,
                // since the conversion returns false and -1 coordinates outside the image.
                int _currMouseXforInfotext = -1, _currMouseYforInfotext = -1;
                int screenCoorX = 0, screenCoorY = 0, tempScreenX = 0, tempScreenY = 0;

                //Control Infotext visibility and content
                if (mousePositionToPixelPosition(e.X, e.Y, ref _currMouseXforInfotext, ref _currMouseYforInfotext, ref screenCoorX, ref screenCoorY, false, ref tempScreenX, ref tempScreenY))
                    m_tabpageInfotext.generateInfoText(m_configuration, m_imgType, m_pcMapObj.m_pcmRoiIsValid, m_pcMapObj.m_roiAvgDepthFloat, _currMouseXforInfotext, _currMouseYforInfotext, m_pkg3d.m_imgHeightMap, m_pkg3d.m_imgRect.m_rectImg, m_pkg3d.m_imgRectB.m_rectImg, m_pkg3d.m_imgRaw.m_cutSourceImgA, m_pkg3d.m_imgRaw.m_cutSourceImgB, m_pkg3d.m_imgConfMap);

                // After Ctrl+left click, the second ROI follows the cursor and the height
                // difference is recomputed on every move that stays inside the height map.
                if (m_roiComparePair.m_roi1.m_isSelected && !m_roiComparePair.m_roi2.m_isSelected)
                {
                    m_roiComparePair.m_roi2.m_centerXMouse = e.X;
                    m_roiComparePair.m_roi2.m_centerYMouse = e.Y;
                    int xS2 = 0, yS2 = 0, xM2 = 0, yM2 = 0;
                    mousePositionToPixelPosition(m_roiComparePair.m_roi2.m_centerXMouse, m_roiComparePair.m_roi2.m_centerYMouse, ref m_roiComparePair.m_roi2.m_centerX, ref m_roiComparePair.m_roi2.m_centerY, ref xS2, ref yS2, false, ref xM2, ref yM2);

                    if (m_roiComparePair.m_roi2.m_centerX < m_pkg3d.m_imgHeightMap.m_heightmapImg.Width && m_roiComparePair.m_roi2.m_centerX > 0 && m_roiComparePair.m_roi2.m_centerY < m_pkg3d.m_imgHeightMap.m_heightmapImg.Height && m_roiComparePair.m_roi2.m_centerY > 0)
                    {
                        drawConnection();
                        m_roiComparePair.updateRoiPairInListener();
                        m_roiComparePair.updateDrawConnectionInListener();

                        float avgM1 = 0.0F, avgM2 = 0.0F, stDevM1 = 0.0F, stDevM2 = 0.0F;
                        string roiPairInfo = "";
                        roiPairInfo = helper.calcHeightDiff(m_roiComparePair.m_roi1, m_roiComparePair.m_roi2, m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_pkg3d.m_imgHeightMap.m_heightmapImg.Width, m_pkg3d.m_imgHeightMap.m_heightmapImg.Height, m_configuration, ref avgM1, ref avgM2, ref stDevM1, ref stDevM2);
                        m_tabpageInfotext.m_richTextBoxisVisible = true;
                        m_tabpageInfotext.m_roiPairInfo = roiPairInfo;
                    }

                }

                // With both ROIs fixed, the connection is redrawn and a ROI preview follows the
                // cursor: a blue outline at the radius, framed by black outlines 2 pixels outside
                // and inside it. The inner black outline is drawn only when the radius exceeds 2.
                // Example: radius 17.5 gives sides 39, 35 and 31.
                if (m_roiComparePair.m_roi1.m_isSelected && m_roiComparePair.m_roi2.m_isSelected)
                {
                    drawConnection();

                    Roi2Compare tempRoi = new Roi2Compare();
                    tempRoi.m_shape = m_roiComparePair.m_roi2.m_shape;
                    tempRoi.m_radiusMouse = m_roiComparePair.m_roi2.m_radiusMouse;
                    tempRoi.m_centerXMouse = e.X; tempRoi.m_centerYMouse = e.Y;
                    int xS2 = 0, yS2 = 0, xM2 = 0, yM2 = 0;
                    mousePositionToPixelPosition(tempRoi.m_centerXMouse, tempRoi.m_centerYMouse, ref tempRoi.m_centerX, ref tempRoi.m_centerY, ref xS2, ref yS2, false, ref xM2, ref yM2);


                    // CreateGraphics paints over the current frame only, so the preview is erased
                    // by the next Refresh.
                    Graphics g = pictureBoxBitmapResult.CreateGraphics();
                    Pen blueDraw = new Pen(Color.RoyalBlue, 3);
                    Pen blackDraw = new Pen(Color.Black, 1);
                    int margin = 2;
                    if ((int)tempRoi.m_shape == (int)Roi2Compare.roiShape.Square)
                    {
                        g.DrawRectangle(blackDraw, tempRoi.m_centerXMouse - tempRoi.m_radiusMouse - margin, tempRoi.m_centerYMouse - tempRoi.m_radiusMouse - margin, 2 * (tempRoi.m_radiusMouse + margin), 2 * (tempRoi.m_radiusMouse + margin));
                        g.DrawRectangle(blueDraw, tempRoi.m_centerXMouse - tempRoi.m_radiusMouse, tempRoi.m_centerYMouse - tempRoi.m_radiusMouse, 2 * tempRoi.m_radiusMouse, 2 * tempRoi.m_radiusMouse);
                        if (tempRoi.m_radiusMouse > margin)
                            g.DrawRectangle(blackDraw, tempRoi.m_centerXMouse - tempRoi.m_radiusMouse + margin, tempRoi.m_centerYMouse - tempRoi.m_radiusMouse + margin, 2 * (tempRoi.m_radiusMouse - margin), 2 * (tempRoi.m_radiusMouse - margin));
                    }
                    else if (tempRoi.m_shape == Roi2Compare.roiShape.Circle)
                    {
                        g.DrawEllipse(blackDraw, tempRoi.m_centerXMouse - tempRoi.m_radiusMouse - margin, tempRoi.m_centerYMouse - tempRoi.m_radiusMouse - margin, 2 * (tempRoi.m_radiusMouse + margin), 2 * (tempRoi.m_radiusMouse + margin));
                        g.DrawEllipse(blueDraw, tempRoi.m_centerXMouse - tempRoi.m_radiusMouse, tempRoi.m_centerYMouse - tempRoi.m_radiusMouse, 2 * tempRoi.m_radiusMouse, 2 * tempRoi.m_radiusMouse);
                        if (tempRoi.m_radiusMouse > margin)
                            g.DrawEllipse(blackDraw, tempRoi.m_centerXMouse - tempRoi.m_radiusMouse + margin, tempRoi.m_centerYMouse - tempRoi.m_radiusMouse + margin, 2 * (tempRoi.m_radiusMouse - margin), 2 * (tempRoi.m_radiusMouse - margin));
                    }
                    g.Dispose();
                    blackDraw.Dispose();
                    blueDraw.Dispose();
                }

                m_tabpageInfotext.updateTextInListener();


            }


        }
        /// <summary>
        /// Finishes a drag. A left release turns the rectangle into an overlay ROI and renders the
        /// pseudo-color map. A right release turns it into a zoom ROI and clears the ROI pair. A
        /// middle release resets the 2D view through the listeners.
        /// </summary>
        private void pictureBoxBitmapResult_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_imgType != imgType.IMG_TYPE_RECTIMGB && m_imgType != imgType.IMG_TYPE_RAWIMGA && m_imgType != imgType.IMG_TYPE_RAWIMGB)
            {
                int pcmRoiStartX = 0, pcmRoiStartY = 0, pcmRoiEndX = 0, pcmRoiEndY = 0, tempXforCorrectSize1 = 0, tempYforCorrectSize1 = 0, tempXforCorrectSize2 = 0, tempYforCorrectSize2 = 0;
                int tempStartX = -1, tempStartY = -1, tempEndX = -1, tempEndY = -1;
                // With adjustToBorders, both corners are clamped into the drawn image area. The
                // overlay is built only if both conversions report a valid pixel.
                if (mousePositionToPixelPosition(m_mousePcmRoi.X, m_mousePcmRoi.Y, ref pcmRoiStartX, ref pcmRoiStartY, ref tempStartX, ref tempStartY, true, ref tempXforCorrectSize1, ref tempYforCorrectSize1) && mousePositionToPixelPosition(m_mousePcmRoi.X + m_mousePcmRoi.Width, m_mousePcmRoi.Y + m_mousePcmRoi.Height, ref pcmRoiEndX, ref pcmRoiEndY, ref tempEndX, ref tempEndY,true,  ref tempXforCorrectSize2, ref tempYforCorrectSize2))
                {
                    // Trims the drag rectangle to the clamped corners. Example: the image starts
                    // at x 150 and the drag starts at 100 with width 300, giving X 150 and width
                    // 250.
                    if (tempStartX != -1)
                    {
                        m_mousePcmRoi.Width = m_mousePcmRoi.Width - (tempStartX - m_mousePcmRoi.X);
                        m_mousePcmRoi.X = tempStartX;
                    }
                    if (tempStartY != -1)
                    {
                        m_mousePcmRoi.Height = m_mousePcmRoi.Height - (tempStartY - m_mousePcmRoi.Y);
                        m_mousePcmRoi.Y = tempStartY;
                    }
                    if (tempEndX != -1) m_mousePcmRoi.Width = tempEndX - m_mousePcmRoi.X;
                    if (tempEndY != -1) m_mousePcmRoi.Height = tempEndY - m_mousePcmRoi.Y;

                    // The +1 includes the end pixel: start 10 and end 49 give width 40.
                    m_imgPcmRoi = new Rectangle(pcmRoiStartX, pcmRoiStartY, pcmRoiEndX - pcmRoiStartX + 1, pcmRoiEndY - pcmRoiStartY + 1);
                    // The ROI is stored even if it is too small. In that case the flags keep their
                    // previous values.
                    m_pcMapObj.m_pcmRoi = m_imgPcmRoi;

                    // Needs at least 2x2 image pixels, the same minimum as for zoom.
                    if (m_imgPcmRoi.Width >= minWindowSize && m_imgPcmRoi.Height >= minWindowSize)
                    {
                        m_pcMapObj.m_pcmBmp = new Bitmap(m_imgPcmRoi.Width, m_imgPcmRoi.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                        // PcmVisualPara loads its values through readValuesFromReg. With
                        // m_useAbsoluteDStartDEnd false the map is calculated with no range given
                        // (false, 0, 0). Otherwise the start and end distances for blue and red
                        // are first turned into gray values by helper.convertRelDistToGray.
                        PcmVisualPara _para = new PcmVisualPara();
                        _para.readValuesFromReg();
                        float definedMinDist = 0;
                        float definedMaxDist = 0;
                        if (!_para.m_useAbsoluteDStartDEnd)
                        {
                            m_pcMapObj.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_imgObj.m_img_Origin.Width, m_imgObj.m_img_Origin.Height, ref m_configuration, m_imgPcmRoi, ref m_pcMapObj.m_pcmBmp, ref m_pcMapObj.m_scalarBmp, false, 0, 0);
                        }
                        else
                        {
                            helper.convertRelDistToGray(m_configuration, _para.m_definedStartDistMmBlue, ref definedMinDist);
                            helper.convertRelDistToGray(m_configuration, _para.m_definedEndDistMmRed, ref definedMaxDist);
                            m_pcMapObj.calcPseudocolorMap(m_pkg3d.m_imgHeightMap.m_heightmapInFloat, m_imgObj.m_img_Origin.Width, m_imgObj.m_img_Origin.Height, ref m_configuration, m_imgPcmRoi, ref m_pcMapObj.m_pcmBmp, ref m_pcMapObj.m_scalarBmp, true, definedMinDist, definedMaxDist);
                        }
                        // Enables the overlay for overlay-capable image types and clears the flags
                        // for the others.
                        if (m_imgType != imgType.IMG_TYPE_RECTIMGB && m_imgType != imgType.IMG_TYPE_RAWIMGA && m_imgType != imgType.IMG_TYPE_RAWIMGB)
                        {
                            m_pcMapObj.m_drawPcm = true;
                            m_pcMapObj.m_pcmRoiIsValid = true;
                        }
                        else
                        {
                            m_pcMapObj.m_drawPcm = false;
                            m_pcMapObj.m_pcmRoiIsValid = false;
                        }

                        // The overlay is published only while no ROI pair is active, and the text
                        // box is hidden at the same time.
                        if (!m_roiComparePair.m_roi2.m_isSelected && !m_roiComparePair.m_roi1.m_isSelected)
                        {
                            m_pcMapObj.updateMapInListener();
                            m_tabpageInfotext.m_richTextBoxisVisible = false;
                        }
                    }
                }

            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right release always turns the overlay off, whether or not a zoom results.
                m_pcMapObj.m_pcmRoiIsValid = false;
                m_pcMapObj.m_drawPcm = false;

                if (m_mouseZoomRoi.Width >= minWindowSize && m_mouseZoomRoi.Height >= minWindowSize)
                {
                    int imgZoomRoiStartX = 0, imgZoomRoiStartY = 0, imgZoomRoiEndX = 0, imgZoomRoiEndY = 0;
                    int tempStartX = -1, tempStartY = -1, tempEndX = -1, tempEndY = -1;

                    // Both corners are clamped. The corrected offsets are written into the
                    // m_pcmRoiStart/End fields.
                    if (mousePositionToPixelPosition(m_mouseZoomRoi.X, m_mouseZoomRoi.Y, ref imgZoomRoiStartX, ref imgZoomRoiStartY, ref tempStartX, ref tempStartY, true, ref m_pcmRoiStartX, ref m_pcmRoiStartY) && mousePositionToPixelPosition(m_mouseZoomRoi.X + m_mouseZoomRoi.Width, m_mouseZoomRoi.Y + m_mouseZoomRoi.Height, ref imgZoomRoiEndX, ref imgZoomRoiEndY, ref tempEndX, ref tempEndY, true, ref m_pcmRoiEndX, ref m_pcmRoiEndY))
                    {
                        if (tempStartX != -1) m_mouseZoomRoi.X = tempStartX;
                        if (tempStartY != -1) m_mouseZoomRoi.Y = tempStartY;
                        if (tempEndX != -1) m_mouseZoomRoi.Width = tempEndX - m_mouseZoomRoi.X;
                        if (tempEndY != -1) m_mouseZoomRoi.Height = tempEndY - m_mouseZoomRoi.Y;

                        // No +1 here, so the end is exclusive: corners 100 and 300 give width 200.
                        // The ROI is checked again because clamping can shrink it below the
                        // minimum.
                        m_imgZoomRoi = new Rectangle(imgZoomRoiStartX, imgZoomRoiStartY, imgZoomRoiEndX - imgZoomRoiStartX, imgZoomRoiEndY - imgZoomRoiStartY);
                        if (m_imgZoomRoi.Width >= minWindowSize && m_imgZoomRoi.Height >= minWindowSize)
                        {
                            m_scrollzoom.m_roi_isValid = m_ImgRoi_IsValid = true;

                            if (m_ImgRoi_IsValid && pictureBoxBitmapResult.Image != null)
                            {
                                // Inverse of the scroll mapping: value = offset × 91 / slack.
                                // Example: Y 395, image height 1000, ROI height 200 gives
                                // (int)(395 × 91 / 800) = 44.
                                m_scrollzoom.m_vBarValue = vScrollBarTabpage.Value = (int)(m_imgZoomRoi.Y * scrollbar_validArea / (m_imgObj.m_img_Origin.Height - m_imgZoomRoi.Height));
                                m_scrollzoom.m_hBarValue = hScrollBarTabpage.Value = (int)(m_imgZoomRoi.X * scrollbar_validArea / (m_imgObj.m_img_Origin.Width - m_imgZoomRoi.Width));
                                m_scrollzoom.m_vBarVisible = vScrollBarTabpage.Visible = true;
                                m_scrollzoom.m_hBarVisible = hScrollBarTabpage.Visible = true;
                                vScrollBarTabpage.BringToFront();
                                hScrollBarTabpage.BringToFront();
                            }
                        }
                        else
                            m_scrollzoom.m_roi_isValid = m_ImgRoi_IsValid = false;

                    }

                    // Raw image tabs apply the zoom themselves. Other types publish the ROI and
                    // bar state, hide the legend, and store the offset as the new pan baseline.
                    if (m_imgType == imgType.IMG_TYPE_RAWIMGA || m_imgType == imgType.IMG_TYPE_RAWIMGB)
                    {
                        m_scrollzoom.m_imgRoi = m_imgZoomRoi;
                        updateZoomedRoi(m_scrollzoom);
                    }
                    else
                    {
                        m_scrollzoom.m_imgRoi = new Rectangle(m_imgZoomRoi.X, m_imgZoomRoi.Y, m_imgZoomRoi.Width, m_imgZoomRoi.Height);
                        m_scrollzoom.updateZoomedRoiInListener();
                        m_scrollzoom.updateScrollBarStatusInListener();
                        m_pcMapObj.setPcmInvalidInListener();

                        m_roiComparePair.m_previousRoiScrollX = m_imgZoomRoi.X;
                        m_roiComparePair.m_previousRoiScrollY = m_imgZoomRoi.Y;
                    }
                }

                // Any right release clears the text and rebuilds the ROI pair from the
                // configuration, then publishes both.
                m_tabpageInfotext.m_richTextBoxisVisible = false;
                m_tabpageInfotext.m_roiPairInfo = "";
                m_tabpageInfotext.updateTextInListener();
                m_roiComparePair.m_roi1 = new Roi2Compare(m_configuration.m_localSettings.m_roiRadius, m_configuration.m_localSettings.m_roiForm);
                m_roiComparePair.m_roi2 = new Roi2Compare(m_configuration.m_localSettings.m_roiRadius, m_configuration.m_localSettings.m_roiForm);
                m_roiComparePair.updateRoiPairInListener();
            }
            else if (e.Button == MouseButtons.Middle)
            {
                m_scrollzoom.reset2DViewInListener();
            }
        }


        private void pictureBoxBitmapResult_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After a resize the ROI markers are recomputed from their stored image pixel centres, so
        /// they stay on the same pixels under the new layout.
        /// </summary>
        private void TabObject_Resize(object sender, EventArgs e)
        {
            pixelPositionToScreenPosition(m_roiComparePair.m_roi1.m_centerX, m_roiComparePair.m_roi1.m_centerY, ref m_roiComparePair.m_roi1.m_centerXMouse, ref m_roiComparePair.m_roi1.m_centerYMouse);
            pixelPositionToScreenPosition(m_roiComparePair.m_roi2.m_centerX, m_roiComparePair.m_roi2.m_centerY, ref m_roiComparePair.m_roi2.m_centerXMouse, ref m_roiComparePair.m_roi2.m_centerYMouse);
        }

        /// <summary>
        /// Maps an image pixel to client coordinates under zoom layout. The pixel is taken relative
        /// to the visible area, its centre (+0.5) is scaled, and half of the unused space on the
        /// other axis is added. Example: unzoomed 1000x500 image in a 1270x868 box gives scale 1.27
        /// and a top margin of 116.5, so pixel (100,100) maps to (127,244).
        /// </summary>
        public bool pixelPositionToScreenPosition(int _pixelX, int _pixelY, ref int _screenX, ref int _screenY)
        {
            float imgCurrToBitmapCurrScale = 1.0f;
            if (m_ImgRoi_IsValid)
            {
                if (1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width < 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height)
                {
                    imgCurrToBitmapCurrScale = 1f * pictureBoxBitmapResult.Width / m_imgZoomRoi.Width;
                    _screenX = (int)((_pixelX - m_imgZoomRoi.X + 0.5f) * imgCurrToBitmapCurrScale);
                    _screenY = (int)((_pixelY - m_imgZoomRoi.Y + 0.5f) * imgCurrToBitmapCurrScale + (pictureBoxBitmapResult.Height - imgCurrToBitmapCurrScale * m_imgZoomRoi.Height) / 2f);
                }
                else
                {
                    imgCurrToBitmapCurrScale = 1f * pictureBoxBitmapResult.Height / m_imgZoomRoi.Height;
                    _screenX = (int)((_pixelX - m_imgZoomRoi.X + 0.5f) * imgCurrToBitmapCurrScale + (pictureBoxBitmapResult.Width - imgCurrToBitmapCurrScale * m_imgZoomRoi.Width) / 2f);
                    _screenY = (int)((_pixelY - m_imgZoomRoi.Y + 0.5f) * imgCurrToBitmapCurrScale);
                }
            }
            else
            {
                // Without a zoom ROI the original image gives the size, so nothing can be mapped
                // before an image is shown.
                if (m_imgObj.m_img_Origin == null)
                    return false;
                if (1f * pictureBoxBitmapResult.Width / m_imgObj.m_img_Origin.Width < 1f * pictureBoxBitmapResult.Height / m_imgObj.m_img_Origin.Height)
                {
                    imgCurrToBitmapCurrScale = 1f * pictureBoxBitmapResult.Width / m_imgObj.m_img_Origin.Width;
                    _screenX = (int)((_pixelX + 0.5f) * imgCurrToBitmapCurrScale);
                    _screenY = (int)((_pixelY + 0.5f) * imgCurrToBitmapCurrScale + (pictureBoxBitmapResult.Height - imgCurrToBitmapCurrScale * m_imgObj.m_img_Origin.Height) / 2f);
                }
                else
                {
                    imgCurrToBitmapCurrScale = 1f * pictureBoxBitmapResult.Height / m_imgObj.m_img_Origin.Height;
                    _screenX = (int)((_pixelX + 0.5f) * imgCurrToBitmapCurrScale + (pictureBoxBitmapResult.Width - imgCurrToBitmapCurrScale * m_imgObj.m_img_Origin.Width) / 2f);
                    _screenY = (int)((_pixelY + 0.5f) * imgCurrToBitmapCurrScale);
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a client position to an image pixel. It fits the visible area (zoom ROI or whole
        /// image) to the box, finds the margins left by the letterbox, optionally clamps the
        /// position into the drawn band, and subtracts the margin and scales back. Returns false
        /// with pixel -1 when the point misses the image.
        /// </summary>
        public bool mousePositionToPixelPosition(int mouseX, int mouseY, ref int pixelPosX, ref int pixelPosY, ref int modMouseX, ref int modMouseY, bool adjustToBorders, ref int correctedOffsetX, ref int correctedOffsetY)
        {
            int height = -100, width = -100;
            if (m_ImgRoi_IsValid)
            {
                height = m_imgZoomRoi.Height; width = m_imgZoomRoi.Width;
            }
            else
            {
                if (pictureBoxBitmapResult.Image != null)
                {
                    height = m_imgObj.m_img_Origin.Height; width = m_imgObj.m_img_Origin.Width;
                }
                else
                    return false;
            }

            float imgScaleFactorToScreen = -1, screenScaleToRoiScreenWidth = -1, aboveRoiScreenWidth = 0.0F, leftRoiScreenWidth = 0.0F, emptyAreaAboveScreenWidth = 0.0F, emptyAreaLeftScreenWidth = 0.0F;
            int startValidX = 0, startValidY = 0, endValidX, endValidY = pictureBoxBitmapResult.ClientSize.Width;
            bool validPosition = false;
            bool hasWhiteSpaceHorizontally = false, hasWhiteSpaceVertically = false;
            // Compares the two axis scales. If the height scale is smaller, the image fills the
            // height and margins appear left and right; otherwise it fills the width and margins
            // appear above and below.
            float RelRatio = 1.0F * pictureBoxBitmapResult.ClientSize.Height / height;
            float horiRatio = 1.0F * pictureBoxBitmapResult.ClientSize.Width / width;
            if (RelRatio < horiRatio)
            {
                // aboveRoiScreenWidth and emptyAreaAboveScreenWidth hold the horizontal margins
                // here, for the whole image and for the zoom ROI.
                screenScaleToRoiScreenWidth = pictureBoxBitmapResult.ClientSize.Height * 1f / height;
                imgScaleFactorToScreen = pictureBoxBitmapResult.ClientSize.Height * 1f / m_imgObj.m_img_Origin.Height;
                aboveRoiScreenWidth = (pictureBoxBitmapResult.ClientSize.Width - m_imgObj.m_img_Origin.Width * imgScaleFactorToScreen) / 2.0f;
                emptyAreaAboveScreenWidth = (pictureBoxBitmapResult.ClientSize.Width - m_imgZoomRoi.Width * screenScaleToRoiScreenWidth) / 2.0f;

                hasWhiteSpaceHorizontally = true;
            }
            else
            {
                // leftRoiScreenWidth and emptyAreaLeftScreenWidth hold the vertical margins here,
                // for the whole image and for the zoom ROI.
                screenScaleToRoiScreenWidth = pictureBoxBitmapResult.ClientSize.Width * 1f / width;
                imgScaleFactorToScreen = pictureBoxBitmapResult.ClientSize.Width * 1f / m_imgObj.m_img_Origin.Width;
                leftRoiScreenWidth = (pictureBoxBitmapResult.ClientSize.Height - m_imgObj.m_img_Origin.Height * imgScaleFactorToScreen) / 2.0f;
                emptyAreaLeftScreenWidth = (pictureBoxBitmapResult.ClientSize.Height - m_imgZoomRoi.Height * screenScaleToRoiScreenWidth) / 2.0f;

                hasWhiteSpaceVertically = true;
            }

            // Without a zoom, the margins of the whole image replace the zoom ROI margins computed
            // above.
            if (!m_ImgRoi_IsValid)
            {
                emptyAreaAboveScreenWidth = aboveRoiScreenWidth;
                emptyAreaLeftScreenWidth = leftRoiScreenWidth;
            }

            // Client band where the image is drawn, rounded inward: start is ceiled and end is
            // floored.
            startValidX = (int)Math.Ceiling(emptyAreaAboveScreenWidth);
            startValidY = (int)Math.Ceiling(emptyAreaLeftScreenWidth);
            endValidX = (int)Math.Floor(pictureBoxBitmapResult.ClientSize.Width - emptyAreaAboveScreenWidth);
            endValidY = (int)Math.Floor(pictureBoxBitmapResult.ClientSize.Height - emptyAreaLeftScreenWidth);
            correctedOffsetX = startValidX; correctedOffsetY = startValidY;

            // Clamps the position into the band and returns it through modMouseX/Y, which callers
            // use to trim their drag rectangles.
            if (adjustToBorders)
            {
                modMouseX = Math.Min((Math.Max(startValidX, mouseX)), endValidX);
                mouseX = modMouseX;
                modMouseY = Math.Min((Math.Max(startValidY, mouseY)), endValidY);
                mouseY = modMouseY;
            }

            if (m_ImgRoi_IsValid)
            {
                // Example: zoom ROI (200,100,400,200) in a 1270x868 client area gives scale 3.175
                // and a top margin of 116.5. The mouse point (635,434) then maps to pixel
                // (400,200).
                pixelPosX = (int)((mouseX - emptyAreaAboveScreenWidth) / screenScaleToRoiScreenWidth + m_imgZoomRoi.X);
                pixelPosY = (int)((mouseY - emptyAreaLeftScreenWidth) / screenScaleToRoiScreenWidth + m_imgZoomRoi.Y);
                correctedOffsetX = (int)(startValidX + mouseX - emptyAreaAboveScreenWidth);
                correctedOffsetY = (int)(startValidY + mouseY - emptyAreaLeftScreenWidth);
            }
            else
            {
                pixelPosX = (int)((mouseX - aboveRoiScreenWidth) / imgScaleFactorToScreen);
                pixelPosY = (int)((mouseY - leftRoiScreenWidth) / imgScaleFactorToScreen);
                correctedOffsetX = (int)(startValidX + mouseX - aboveRoiScreenWidth);
                correctedOffsetY = (int)(startValidY + mouseY - leftRoiScreenWidth);
            }

            // With clamping the pixel is kept within 0..size−1, so a drag beyond the edge ends on
            // the border pixel.
            if (adjustToBorders)
            {
                pixelPosX = Math.Min((Math.Max(0, pixelPosX)), m_imgObj.m_img_Origin.Width - 1);
                pixelPosY = Math.Min((Math.Max(0, pixelPosY)), m_imgObj.m_img_Origin.Height - 1);
            }

            // The pixel must lie inside the original. On each axis that has margins, the position
            // must also lie within the band; the filled axis is not checked.
            if (pixelPosX >= 0 && pixelPosY >= 0 && pixelPosX < m_imgObj.m_img_Origin.Width && pixelPosY < m_imgObj.m_img_Origin.Height)
                if ((mouseX >= startValidX && mouseX <= endValidX) || hasWhiteSpaceVertically)
                    if ((mouseY >= startValidY && mouseY <= endValidY) || hasWhiteSpaceHorizontally)
                        validPosition = true;
                    else
                    {
                        pixelPosX = pixelPosY = -1;
                    }
                else
                {
                    pixelPosX = pixelPosY = -1;
                }
            else
            {
                pixelPosX = pixelPosY = -1;
            }

            return validPosition;
        }

        /// <summary>
        /// Adopts the ROI objects by reference, so this tab and the sender then share them, and
        /// takes over the pan baseline. Nothing is redrawn here.
        /// </summary>
        public void setRoiPair(RoiComparePair _roiPair)
        {
            m_roiComparePair.m_roi1 = _roiPair.m_roi1;
            m_roiComparePair.m_roi2 = _roiPair.m_roi2;

            m_roiComparePair.m_roi1.m_isSelected = _roiPair.m_roi1.m_isSelected;
            m_roiComparePair.m_roi2.m_isSelected = _roiPair.m_roi2.m_isSelected;

            m_roiComparePair.m_previousRoiScrollX = _roiPair.m_previousRoiScrollX;
            m_roiComparePair.m_previousRoiScrollY = _roiPair.m_previousRoiScrollY;
        }

        /// <summary>
        /// Draws both ROIs and their connection through the helper, with 3-pixel YellowGreen and
        /// RoyalBlue pens that are disposed afterwards. Nothing is drawn for the mask image or when
        /// no image is shown.
        /// </summary>
        public void drawConnection()
        {
            if (m_imgType == imgType.IMG_TYPE_MASKIMG)
                return;

            if (pictureBoxBitmapResult.Image != null)
            {
                Pen redDraw1 = new Pen(Color.YellowGreen, 3);
                Pen yellowDraw1 = new Pen(Color.YellowGreen, 3);
                Pen blueDraw1 = new Pen(Color.RoyalBlue, 3);

                helper.drawConnection2RoisInPicBox(pictureBoxBitmapResult, m_roiComparePair.m_roi1, m_roiComparePair.m_roi2, redDraw1, yellowDraw1, blueDraw1);

                redDraw1.Dispose(); yellowDraw1.Dispose(); blueDraw1.Dispose();
            }

        }

        /// <summary>
        /// A new image invalidates any placed ROIs, so the pair and its text are cleared and
        /// published.
        /// </summary>
        public void onNewImageCalculated()
        {
            resetROICompare();
        }
    }
}

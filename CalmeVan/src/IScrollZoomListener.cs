using System.Windows.Forms;
using cSharpWrapper;
using CalmeVan.Properties;
namespace CalmeVan
{
    /// <summary>
    /// Interface to tell the viewer, that something has changed, the 2d image shall be updated upon that.
    /// </summary>
    public interface IScrollZoomListener
    {
        /// <summary>
        /// Sets new ROI start and end coordinates into the given members in the CalmeVan class and calls displayRoiKoords() to update the Rectangles in the PictureBox(es).
        /// </summary>
        /// <param name="_hdlZoomScroll">Handler Class that handles 2D display Scrolling and Zooming</param>
        void updateZoomedRoi(HandleZoomScroll _hdlZoomScroll);

        /// <summary>
        /// Updates the scroll bars.
        /// </summary>
        /// <param name="_hdlZoomScroll">Handler Class that handles 2D display Scrolling and Zooming</param>
        void updateScrollBarStatus(HandleZoomScroll _hdlZoomScroll);
        
        /// <summary>
        /// Resets the 2D view of the scroll zoom.
        /// </summary>
        /// <param name="_hdlZoomScroll">Handler Class that handles 2D display Scrolling and Zooming</param>
        void reset2DViewOfScrollZoom(HandleZoomScroll _hdlZoomScroll);
    }    
}

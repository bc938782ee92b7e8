using System.Windows.Forms;
using cSharpWrapper;
namespace CalmeVan
{
    /// <summary>
    /// Interface to report to the difference window, if a pair is created/removed.
    /// </summary>
    public interface IRoiComparePair
    {
        /// <summary>
        /// Called when a ROI comparison pair is created or removed.
        /// </summary>
        void setRoiPair(RoiComparePair _roiPair);
        void drawConnection();
    }
}

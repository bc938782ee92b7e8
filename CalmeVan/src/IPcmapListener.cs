using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using cSharpWrapper;
namespace CalmeVan
{
    /// <summary>
    /// Interface to send a new generated bitmap to the PictureBox(es) of the Viewer.
    /// </summary>
    public interface IPcmapListener
    {
        /// <summary>
        /// Updates the PictureBox(es) of the Viewer with the given _psMapObj.bitmap.
        /// </summary>
        /// <param name="_psMapObj">PseudoColorMap Object including bitmap.</param>
        void updatePseudoColorMap(PseudoColorMap _psMapObj);

        /// <summary>
        /// Sets all PictureBoxes of the Viewer to invalid.
        /// </summary>
        /// <param name="_psMapObj">Object that contains the bitmap that shall be invalidated. Needed to differ threads.</param>
        void setPcmInvalid(PseudoColorMap _psMapObj);

        /// <summary>
        /// Sets all PictureBoxes of the Viewer to valid.
        /// </summary>
        /// <param name="_psMapObj">Object that contains the bitmap that shall be set to valid. Needed to differ threads.</param>
        void setPcmValid(PseudoColorMap _psMapObj);
    }
}

using System;
using System.Collections.Generic;

namespace CalmeVan
{
    /// <summary>
    /// Holds the two areas of the area comparison and passes them to registered listeners.
    /// Changing a field notifies nobody until one of the ...InListener methods is called.
    /// </summary>
    public class RoiComparePair
    {
        public Roi2Compare m_roi1 = new Roi2Compare();
        public Roi2Compare m_roi2 = new Roi2Compare();

        /// <summary>
        /// Zoom region offset at the last scroll, the baseline for moving the area markers.
        /// </summary>
        public int m_previousRoiScrollX = 0;
        public int m_previousRoiScrollY = 0;

        public List<IRoiComparePair> m_roiPairList = new List<IRoiComparePair>();

        public void addListener(IRoiComparePair _listener)
        {
            // A listener is added only once, so each notify call reaches it once.
            if (!m_roiPairList.Contains(_listener))
                m_roiPairList.Add(_listener);
        }

        public void clearListenerList()
        {
            m_roiPairList.Clear();
        }

        public void updateRoiPairInListener()
        {
            foreach (IRoiComparePair listener in m_roiPairList)
                listener.setRoiPair(this);
        }

        public void updateDrawConnectionInListener()
        {
            foreach (IRoiComparePair listener in m_roiPairList)
                listener.drawConnection();
        }
    }
}

/*
 * Holds the zoom and scroll state of a 2D image view and pushes it to registered
 * IScrollZoomListener objects. That state is the ROI rectangle, its validity flag, and the
 * scroll-bar positions and visibility. Callers set the public fields and then call one of the
 * three notify methods. Each notify method passes this object to every listener, which reads the
 * fields itself. resetZoomScroll clears the state but notifies no listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace CalmeVan
{
    public class HandleZoomScroll
    {
        public Rectangle m_imgRoi = new Rectangle();
        public bool m_roi_isValid = false;
        public int m_vBarValue = 0;
        public int m_hBarValue = 0;
        public bool m_vBarVisible = false;
        public bool m_hBarVisible = false;

        public List<IScrollZoomListener> m_scrollzoomList = new List<IScrollZoomListener> ();

        public void addListener( IScrollZoomListener _listener )
        {
            // A listener added twice stays in the list once, so each notify call reaches it only
            // once.
            if( !m_scrollzoomList.Contains( _listener ) )
                m_scrollzoomList.Add( _listener );
        }

        public void clearListenerList()
        {
            m_scrollzoomList.Clear();
        }

        public void resetZoomScroll()
        {
            m_hBarValue = 0;
            m_vBarValue = 0;
            m_hBarVisible = false;
            m_vBarVisible = false;
            m_roi_isValid = false;
            m_imgRoi = Rectangle.Empty;
        }

        public void reset2DViewInListener()
        {
            foreach( IScrollZoomListener listener in m_scrollzoomList )
                        listener.reset2DViewOfScrollZoom( this );
        }

        public void updateZoomedRoiInListener()
        {
            foreach (IScrollZoomListener listener in m_scrollzoomList)
                listener.updateZoomedRoi( this ) ;
        }

        public void updateScrollBarStatusInListener()
        {
            foreach (IScrollZoomListener listener in m_scrollzoomList)
                listener.updateScrollBarStatus( this );
        }
    }
}

using System;
using System.Windows.Forms;

namespace CalmeVan
{
    /// <summary>
    /// Reports mouse activity anywhere in the application. Start adds a message filter once; later
    /// calls do nothing. MouseAction is raised for every mouse message (move, buttons, wheel).
    /// </summary>
    static class globalMouseHook
    {
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;

        private static mouseFilter m_filter = null;

        public static event EventHandler MouseAction;

        public static void Start()
        {
            if (m_filter == null)
            {
                m_filter = new mouseFilter();
                Application.AddMessageFilter(m_filter);
            }
        }

        private class mouseFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST && MouseAction != null)
                {
                    MouseAction(null, EventArgs.Empty);
                }
                // The message always goes on to its window.
                return false;
            }
        }
    }
}

// Stand-in for OpenTK's Windows Forms GLControl, which the OpenTK 2.0.0 package does not ship.
// A UserControl whose own X11 window (Mono's Windows Forms driver, System.Windows.Forms.XplatUIX11)
// gets a real OpenTK graphics context, made current on the thread that creates the window (the UI
// thread), so GL calls draw into it (Mesa under Xvfb). Only the members the viewer uses.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private IGraphicsContext context;
        private IWindowInfo windowInfo;
        private bool vsync;

        public GLControl()
        {
            // GL draws the whole window: no background or buffered Windows Forms painting over it.
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false);
        }

        /// <summary>Swap interval 1 (true) or 0; kept until the context exists.</summary>
        public bool VSync
        {
            get { return vsync; }
            set
            {
                vsync = value;
                if (context != null)
                {
                    context.SwapInterval = value ? 1 : 0;
                }
            }
        }

        public void SwapBuffers()
        {
            context.SwapBuffers();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            Type xplatui = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            IntPtr display = (IntPtr)xplatui.GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            int screen = (int)xplatui.GetField("ScreenNo", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            IntPtr rootWindow = (IntPtr)xplatui.GetField("RootWindow", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            windowInfo = Utilities.CreateX11WindowInfo(display, screen, Handle, rootWindow, IntPtr.Zero);
            context = new GraphicsContext(GraphicsMode.Default, windowInfo);
            context.MakeCurrent(windowInfo);
            ((IGraphicsContextInternal)context).LoadAll();
            context.SwapInterval = vsync ? 1 : 0;

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Mesa's software GLX takes a new window size only at a buffer swap: one swap here (the
        /// last frame again) lets the next frame be drawn at the new size, so that it is kept
        /// whole over a second swap, as when the viewer repaints inside its Paint handler.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (context != null)
            {
                context.SwapBuffers();
            }
            base.OnResize(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (context != null)
            {
                context.Dispose();
                context = null;
            }
            base.OnHandleDestroyed(e);
        }
    }
}

using System.Windows.Forms;

namespace CalmeVan
{
    /// <summary>
    /// A TabControl that swallows key presses, so they never reach the base handling.
    /// </summary>
    public class myTabControl : TabControl
    {
        // disable keys on tabpage control
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // base is not called, so key presses are ignored
        }
    }


}

/*
 * Declares, inside the main form, two flag enumerations whose values equal the Windows memory
 * allocation type and page protection constants, plus three callback delegate types.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace CalmeVan
{
    ///////////////////////////////////////////////////////////////////////
    // Main form
    ///////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Main form
    /// </summary>
    public partial class mainForm : Form, IScrollZoomListener, IPcmapListener, ITabpageTextGenerator, IRoiComparePair
    {
        // memory allocation flags
        [Flags]
        public enum AllocationType : int
        {
            /// <summary>
            /// The values can be OR-ed together, e.g. Commit | Reserve = 0x3000.
            /// </summary>
            Commit = 0x1000,
            Reserve = 0x2000,
            Decommit = 0x4000,
            Release = 0x8000,
            Reset = 0x80000,
            Physical = 0x400000,
            TopDown = 0x100000,
            WriteWatch = 0x200000,
            LargePages = 0x20000000
        }

        // memory protection flags
        [Flags]
        public enum MemoryProtection : int
        {
            Execute = 0x10,
            ExecuteRead = 0x20,
            ExecuteReadWrite = 0x40,
            ExecuteWriteCopy = 0x80,
            NoAccess = 0x01,
            ReadOnly = 0x02,
            ReadWrite = 0x04,
            WriteCopy = 0x08,
            /// <summary>
            /// The three modifier flags are combined with one base protection, e.g. ReadWrite |
            /// GuardModifierflag = 0x104.
            /// </summary>
            GuardModifierflag = 0x100,
            NoCacheModifierflag = 0x200,
            WriteCombineModifierflag = 0x400
        }

        // control handling      
        delegate void SetKeyTextCallback(int keyCode);
        /// <summary>
        /// Takes no arguments, like SetMotionTextCallback, unlike the key callback which carries a
        /// key code.
        /// </summary>
        delegate void SetDeviceTextCallback();
        delegate void SetMotionTextCallback();
    }
}

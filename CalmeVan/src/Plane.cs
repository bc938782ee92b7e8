using System;
namespace CalmeVan
{
    /// <summary>
    /// Enum with the planes of the coordinate system.
    /// </summary>
    internal enum plane
    {
        /// <summary>
        /// Values 0 to 2 identify a pair of coordinate axes.
        /// </summary>
        XY = 0,
        XZ = 1,
        YZ = 2,
    }
}

/*
 * Integer result codes for the viewer: zero means success, and failures are negative.
 */
namespace CalmeVan
{
    internal enum CSViewerErrorType
    {
        Successful = 0,
        Unknown = -99,
        CantCreateTCPConnection = -98,
    }
}

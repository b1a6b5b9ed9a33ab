// Stand-in for Windows' SHDocVw type library: a build on Windows references the real interop assembly instead.
namespace SHDocVw
{
    /// <summary>
    /// Commands of IWebBrowser2.ExecWB
    /// </summary>
    public enum OLECMDID
    {
        /// <summary>
        /// Zooms the page, layout included
        /// </summary>
        OLECMDID_OPTICAL_ZOOM = 63
    }
}

// Stand-in for Windows' MSHTML type library: a build on Windows references the real interop assembly instead.
namespace mshtml
{
    /// <summary>
    /// The screen a page is shown on
    /// </summary>
    public interface IHTMLScreen2
    {
        /// <summary>
        /// Gets the screen's horizontal dots per inch, zoom included.
        /// </summary>
        int deviceXDPI { get; }
    }
}

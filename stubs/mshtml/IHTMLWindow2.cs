// Stand-in for Windows' MSHTML type library: a build on Windows references the real interop assembly instead.
namespace mshtml
{
    /// <summary>
    /// A page's window
    /// </summary>
    public interface IHTMLWindow2
    {
        /// <summary>
        /// Gets the screen the page is shown on.
        /// </summary>
        object screen { get; }
    }
}

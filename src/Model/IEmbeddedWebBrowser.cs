namespace EmbeddedWebBrowserPL.Model
{
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Embedded web browser that a host places over one of its own elements
    /// </summary>
    public interface IEmbeddedWebBrowser
    {
        /// <summary>
        /// Visible WB window
        /// </summary>
        void VisibleWBWindow();

        /// <summary>
        /// Hide WB window
        /// </summary>
        void HideWBWindow();

        /// <summary>
        /// Get placment location from main page
        /// </summary>
        /// <param name="placementTarget">Target framework Element</param>
        void GetPlacement(FrameworkElement placementTarget);

        /// <summary>
        /// set target URL
        /// </summary>
        /// <param name="targetURL">target url</param>
        /// <param name="webContentsType">WebContentsType</param>
        void SetTargetURL(string targetURL, WebContentsType webContentsType);

        /// <summary>
        /// set white list specifing the port that can be opened by url scheme.
        /// </summary>
        /// <param name="whiteList">list of urls</param>
        void SetWhiteList(List<string> whiteList);
    }
}

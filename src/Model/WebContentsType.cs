namespace EmbeddedWebBrowserPL.Model
{
    /// <summary>
    /// Kind of contents that the embedded web browser displays
    /// </summary>
    public enum WebContentsType
    {
        /// <summary>
        /// A web site, limited to the white list
        /// </summary>
        Web,

        /// <summary>
        /// A local manual page
        /// </summary>
        Local,

        /// <summary>
        /// A search in the manual
        /// </summary>
        Search
    }
}

// Stand-in for Windows' SHDocVw type library: a build on Windows references the real interop assembly instead.
namespace SHDocVw
{
    /// <summary>
    /// The web browser's ActiveX control
    /// </summary>
    public interface IWebBrowser2
    {
        /// <summary>
        /// Runs a command of the control.
        /// </summary>
        /// <param name="cmdID">The command</param>
        /// <param name="cmdexecopt">How it runs</param>
        /// <param name="pvaIn">Its input</param>
        /// <param name="pvaOut">Its output</param>
        void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, object pvaIn, object pvaOut);
    }
}

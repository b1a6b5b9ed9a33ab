// Stand-in for Windows' SHDocVw type library: a build on Windows references the real interop assembly instead.
namespace SHDocVw
{
    /// <summary>
    /// How a command of IWebBrowser2.ExecWB runs
    /// </summary>
    public enum OLECMDEXECOPT
    {
        /// <summary>
        /// Runs the command without asking the user
        /// </summary>
        OLECMDEXECOPT_DONTPROMPTUSER = 2
    }
}

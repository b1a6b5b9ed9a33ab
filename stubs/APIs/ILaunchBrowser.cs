// Stand-in for the host application's toolkit: the browser launch service's contract.
namespace PELVOVANCareToolkit.APIs
{
    /// <summary>
    /// Browser launch service
    /// </summary>
    public interface ILaunchBrowser
    {
        /// <summary>
        /// Tells whether a connection to the internet is allowed now.
        /// </summary>
        /// <param name="checkNetwork">Whether the network state is checked</param>
        /// <param name="showMessage">Whether the user is told when it is not allowed</param>
        /// <returns>true if a connection is allowed</returns>
        bool IsConnectionAllowed(bool checkNetwork, bool showMessage);
    }
}

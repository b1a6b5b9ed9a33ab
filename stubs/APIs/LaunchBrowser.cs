// Stand-in for the host application's toolkit: a browser launch service that allows a connection while the machine has a network.
namespace PELVOVANCareToolkit.APIs
{
    using System.ComponentModel.Composition;
    using System.Net.NetworkInformation;

    /// <summary>
    /// Browser launch service that answers from the machine's network state
    /// </summary>
    [Export(typeof(ILaunchBrowser))]
    public class LaunchBrowser : ILaunchBrowser
    {
        /// <summary>
        /// Tells whether a connection to the internet is allowed now: it is while a network is available.
        /// </summary>
        /// <param name="checkNetwork">Whether the network state is checked; this stand-in always checks it</param>
        /// <param name="showMessage">Whether the user is told when it is not allowed; this stand-in tells nobody</param>
        /// <returns>true if a connection is allowed</returns>
        public bool IsConnectionAllowed(bool checkNetwork, bool showMessage)
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}

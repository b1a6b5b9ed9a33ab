// Stand-in for the host application's toolkit: where a subscriber is called.
namespace PELVOVANCareToolkit.PubSub
{
    /// <summary>
    /// The thread a subscriber is called on
    /// </summary>
    public enum DispatchThread
    {
        /// <summary>
        /// The UI thread
        /// </summary>
        UIThread
    }
}

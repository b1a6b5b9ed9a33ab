// Stand-in for the host application's toolkit: the message published when the manual is updated.
namespace PELVOVANCareToolkit.PubSub
{
    /// <summary>
    /// Published when a new version of the manual is installed
    /// </summary>
    public class ReloadManualVersionXME
    {
    }
}

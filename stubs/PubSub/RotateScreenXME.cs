// Stand-in for the host application's toolkit: the message published when the screen turns.
namespace PELVOVANCareToolkit.PubSub
{
    /// <summary>
    /// Published when the screen is rotated or its settings change
    /// </summary>
    public class RotateScreenXME
    {
    }
}

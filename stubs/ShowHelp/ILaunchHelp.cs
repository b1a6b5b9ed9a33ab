// Stand-in for the host application's toolkit: the help viewer's contract.
namespace PELVOVANCareToolkit.ShowHelp
{
    /// <summary>
    /// The host's help viewer
    /// </summary>
    public interface ILaunchHelp
    {
        /// <summary>
        /// Shows a help topic.
        /// </summary>
        /// <param name="topicId">The topic number</param>
        void ShowHelp(int topicId);
    }
}

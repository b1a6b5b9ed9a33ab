// Stand-in for the host application's help viewer: writes the topic number to Trace.
namespace PELVOVANCareToolkit.ShowHelp
{
    using System.ComponentModel.Composition;
    using System.Diagnostics;

    /// <summary>
    /// Help viewer that writes the topic it is asked for to Trace
    /// </summary>
    [Export(typeof(ILaunchHelp))]
    public class LaunchHelp : ILaunchHelp
    {
        /// <summary>
        /// Shows a help topic.
        /// </summary>
        /// <param name="topicId">The topic number</param>
        public void ShowHelp(int topicId)
        {
            Trace.WriteLine(topicId, "Help");
        }
    }
}

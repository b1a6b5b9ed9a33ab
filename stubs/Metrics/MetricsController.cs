// Stand-in for the host application's metrics service: writes each item as one line to Trace.
namespace PELVOVANCareToolkit.Metrics
{
    using System.Diagnostics;

    /// <summary>
    /// Metrics of the user's actions
    /// </summary>
    public static class MetricsController
    {
        /// <summary>
        /// Logs one metrics item.
        /// </summary>
        /// <param name="category">The item's category</param>
        /// <param name="screen">The screen it happened on</param>
        /// <param name="element">The element that was used</param>
        /// <param name="action">What was done</param>
        /// <param name="values">Further values</param>
        public static void LogItem(string category, string screen, string element, string action, string[] values)
        {
            Trace.WriteLine(string.Join(",", category, screen, element, action, string.Join(",", values)), "Metrics");
        }
    }
}

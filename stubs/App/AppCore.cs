// Stand-in for the host application's toolkit: the application's services and UI dispatcher.
namespace PELVOVANCareToolkit.App
{
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// The host application's core
    /// </summary>
    public static class AppCore
    {
        /// <summary>
        /// Gets or sets the application's services; the host sets it.
        /// </summary>
        public static ApplicationService ApplicationService { get; set; }

        /// <summary>
        /// Gets the WPF application's dispatcher.
        /// </summary>
        public static Dispatcher UIDispatcher
        {
            get { return Application.Current.Dispatcher; }
        }
    }
}

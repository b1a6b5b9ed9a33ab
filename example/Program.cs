/*
 * Starts a WPF window whose only content is a Border, then, once the window has loaded, composes
 * the MEF catalogs, gets the embedded browser and places it over that Border. The browser is then
 * given the white list and the start address. Minimizing the window hides the browser's window,
 * and display setting changes are published as RotateScreenXME messages.
 */
namespace EmbeddedWebBrowserPL.Example
{
    using System;
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using EmbeddedWebBrowserPL.Model;
    using Microsoft.Win32;
    using PELVOVANCareToolkit.App;
    using PELVOVANCareToolkit.PubSub;

    /// <summary>
    /// Example host: a main window whose one element the embedded web browser covers
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the host and shows the url over its main window.
        /// </summary>
        /// <param name="args">url [Web|Local|Search] [white-list entry ...]</param>
        /// <returns>The exit code</returns>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no address the usage line is printed and the exit code is 1.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: ExampleHost <url> [Web|Local|Search] [white-list entry ...]");
                return 1;
            }

            // Parsing ignores case, so "local" gives Local; an unknown name throws before any
            // window exists.
            var contentsType = args.Length > 1 ? (WebContentsType)Enum.Parse(typeof(WebContentsType), args[1], true) : WebContentsType.Web;
            var application = new Application();
            var placementTarget = new Border();
            var mainWindow = new Window { Title = "Example host", Width = 1024, Height = 768, Content = placementTarget };
            application.MainWindow = mainWindow;
            mainWindow.Loaded += (sender, e) =>
            {
                var container = new CompositionContainer(new AggregateCatalog(
                    new AssemblyCatalog(typeof(IEmbeddedWebBrowser).Assembly),
                    new AssemblyCatalog(typeof(AppCore).Assembly)));
                // GetInstanceOf lookups then resolve from the same two catalogs as the browser.
                AppCore.ApplicationService = new ApplicationService(container);
                var browser = container.GetExportedValue<IEmbeddedWebBrowser>();
                // Arguments after the first two form the white list, so two or fewer give an empty
                // list.
                browser.SetWhiteList(args.Skip(2).ToList());
                browser.GetPlacement(placementTarget);
                browser.SetTargetURL(args[0], contentsType);

                mainWindow.StateChanged += (s, a) =>
                {
                    // Normal and Maximized both show the browser window again.
                    if (mainWindow.WindowState == WindowState.Minimized)
                    {
                        browser.HideWBWindow();
                    }
                    else
                    {
                        browser.VisibleWBWindow();
                    }
                };
                // Publish calls each subscriber through the UI dispatcher.
                SystemEvents.DisplaySettingsChanged += (s, a) => CrossModuleCommunication<RotateScreenXME>.Publish(new RotateScreenXME());
            };

            return application.Run(mainWindow);
        }
    }
}

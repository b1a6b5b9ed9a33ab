namespace EmbeddedWebBrowserPL.View
{
    using EmbeddedWebBrowserPL.Model;
    using Microsoft.Win32;
    using mshtml;
    using SHDocVw;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using PELVOVANCareToolkit.APIs;
    using PELVOVANCareToolkit.App;
    using PELVOVANCareToolkit.KnownPath;
    using PELVOVANCareToolkit.Localization;
    using PELVOVANCareToolkit.Metrics;
    using PELVOVANCareToolkit.PubSub;
    using PELVOVANCareToolkit.ShowHelp;
    using Forms = System.Windows.Forms;
    
    /// <summary>
    /// EmbeddedWebBrowser View
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IEmbeddedWebBrowser))]
    public partial class EmbeddedWebBrowser : Window, IEmbeddedWebBrowser, IDisposable
    {
        #region Member Variables
        /// <summary>
        /// Define for context menu zoom action
        /// </summary>
        private const int SEVENTY_FIVE_PER_ZOOM = 75;

        /// <summary>
        /// Define for context menu zoom action
        /// </summary>
        private const int ONE_HUNDRED_PER_ZOOM = 100;

        /// <summary>
        /// Define for context menu zoom action
        /// </summary>
        private const int ONE_HUNDRED_MORE_PER_ZOOM = 125;

        /// <summary>
        /// Define for context menu zoom action
        /// </summary>
        private const int ONE_HUNDRED_FIFTY_PER_ZOOM = 150;

        /// <summary>
        /// Define for context menu zoom action
        /// </summary>
        private const int TWO_HUNDRED_PER_ZOOM = 200;

        /// <summary>
        /// Define for context menu zoom action
        /// </summary>
        private const int FOUR_HUNDRED_PER_ZOOM = 400;

        /// <summary>
        /// Zoom step of one zoom in or zoom out action
        /// </summary>
        private const int ZoomInOutOnceLvl = 25;

        /// <summary>
        /// Minimum zoom value
        /// </summary>
        private const int MinZoomValue = 10;

        /// <summary>
        /// Maximum zoom value
        /// </summary>
        private const int MaxZoomValue = 1000;

        /// <summary>
        /// Define for getting max width
        /// </summary>
        private const double OPEN_WITH_BROWSER_MAXWIDTH = 9;

        /// <summary>
        /// Define for Getting zoom
        /// </summary>
        private const int LOGPIXELSX = 88; // Logical pixels/inch in X

        /// <summary>
        /// Define for Getting zoom
        /// </summary>
        private const int LOGPIXELSY = 90; // Logical pixels/inch in Y

        /// <summary>
        /// Folder of the local host manual server
        /// </summary>
        private const string LocalHostFileName = @"\inetsrv\";

        /// <summary>
        /// Base path for Pelvovan manual
        /// </summary>
        private const string PelvovanManualFilePath = @"\Sony Corporation\PELVOVAN Care\BasicManual";

        /// <summary>
        /// User Choice when we set web browser path
        /// </summary>
        private const string DefaultBrowserDataPath = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.html\UserChoice";

        /// <summary>
        /// User Choice when we set web browser path
        /// </summary>
        private const string HttpUserChoicePath = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";

        /// <summary>
        /// Shell open path when we set web browser path
        /// </summary>
        private const string DefaultBrowserPath = @"\Shell\open\command";

        /// <summary>
        /// Following are for HighContrasMode.
        /// </summary>
        private const string ZOOM_SELECTED_IMAGE_PATH = @"Assets\circle.png";

        /// <summary>
        /// Following are for HighContrasMode.
        /// </summary>
        private const string ZOOM_SELECTED_HighContrastWhite_PATH = @"Assets\circleHighContrastWhite.png";

        /// <summary>
        /// Following are for HighContrasMode.
        /// </summary>
        private const string ZOOM_SELECTED_HighContrastBlack_PATH = @"Assets\circleHighContrastBlack.png";

        /// <summary>
        /// Browser launch service
        /// </summary>
        [Import(typeof(ILaunchBrowser))]
        private ILaunchBrowser _launchBrowser = null;

        #region context menu strip 
        
        /// <summary>
        /// WebBrower FrameworkElement
        /// </summary>
        private FrameworkElement _placementTarget = null;

        /// <summary>
        /// The Display contents Type
        /// </summary>
        private WebContentsType _contentType;

        /// <summary>
        /// The white list
        /// </summary>
        private List<string> _whiteList = null;

        /// <summary>
        /// ContextMenuStrip Member
        /// </summary>
        private Forms.ContextMenuStrip _rightContextMenuStrip;

        /// <summary>
        /// Submene
        /// </summary>
        private Forms.ToolStripDropDownItem _toolStrip;

        /// <summary>
        /// Context Menu initial flag
        /// </summary>
        private bool _initContextMenu;

        /// <summary>
        /// HtmlDocument Member
        /// </summary>
        private Forms.HtmlDocument _htmlDocument;
        #endregion

        /// <summary>
        /// The current URI
        /// </summary>
        private Uri _currentUri;

        /// <summary>
        /// View model
        /// </summary>
        private EmbeddedWebBrowserModel _viewModel = new EmbeddedWebBrowserModel();

        /// <summary>
        /// The current URL
        /// </summary>
        private string _currentURL = string.Empty;

        /// <summary>
        /// The navigating URL
        /// </summary>
        private string _navigatingURL = string.Empty;

        /// <summary>
        /// Zoom count
        /// </summary>
        private int zoomCount = ONE_HUNDRED_PER_ZOOM;

        /// <summary>
        /// Whether first move the window, if first move window, just calling Hide method.
        /// </summary>
        private bool _firstMoveWindow = true;
        #region Localization Service

        /// <summary>
        /// localizeService member variable
        /// </summary>
        [Import]
        private ILocalizationService _localizationService;

        /// <summary>
        /// The local path of the current URL
        /// </summary>
        private string _localCurrentUrl = string.Empty;

        /// <summary>
        /// The target URL
        /// </summary>
        private string _targetUrl = string.Empty;
        #endregion
        #endregion Member Variables

        /// <summary>
        /// The prompt bar
        /// </summary>
        private Forms.ToolBar promptBar = new Forms.ToolBar();

        /// <summary>
        /// The _textbox
        /// </summary>
        private Forms.TextBox _textbox = new Forms.TextBox();

        /// <summary>
        /// The prompt bar's Yes button
        /// </summary>
        private Forms.Button yesButton = new Forms.Button();

        /// <summary>
        /// The prompt bar's No button
        /// </summary>
        private Forms.Button noButton = new Forms.Button();

        /// <summary>
        /// The selected zoom level image
        /// </summary>
        private System.Drawing.Image image;
        
        /// <summary>
        /// WkHTML2X_1.2 bug, when F1 key pressed, trigger this event tewice, Number of records in the event
        /// </summary>
        private short f1KeyDown; // Number of records in the event

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the EmbeddedWebBrowser class
        /// </summary>
        public EmbeddedWebBrowser()
        {
            this.InitializeComponent();
            // The window is shown before the subscriptions and the Owner assignment. Its later
            // visibility is driven through VisibleWBWindow and HideWBWindow.
            this.Show();

            // Follow screen rotation.
            CrossModuleCommunication<RotateScreenXME>.Subscribe(this.RotateScreenEvent, DispatchThread.UIThread);
            // Both handlers are dispatched to the UI thread, because they touch the window and the
            // browser control.
            CrossModuleCommunication<ReloadManualVersionXME>.Subscribe(this.ReloadForUpdate, DispatchThread.UIThread);
            this.DataContext = this._viewModel;

            // With the built-in menu off, the ContextMenuStrip from InitContextMenu is the one the
            // user sees.
            this._webBrowser.IsWebBrowserContextMenuEnabled = false;
            this._webBrowser.ScriptErrorsSuppressed = false;

            // Owner in this window sets in settings windows show event.
            this.Owner = Application.Current.MainWindow;
        }
        #endregion

        /// <summary>
        /// Gets the _ web browser.
        /// </summary>
        /// <value>The _ web browser.</value>
        private Forms.WebBrowser _webBrowser
        {
            get
            {
                return this.WebBrowserControl;
            }
        }

        /// <summary>
        /// Releases all resources used by the IDisposable object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Releases resources.
        /// </summary>
        /// <param name="disposing">disposing resource</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        #region Implements IEmbeddedWebBrowser

        /// <summary>
        /// Visible WB window
        /// </summary>
        public void VisibleWBWindow()
        {
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hide WB window
        /// </summary>
        public void HideWBWindow()
        {
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Get placment location from main page
        /// </summary>
        /// <param name="placementTarget">Target framework Element</param>
        public void GetPlacement(FrameworkElement placementTarget)
        {
            this._placementTarget = placementTarget;
            // Every call adds another SizeChanged handler, while the initial move happens only on
            // the first call.
            _placementTarget.SizeChanged += (sender, args) => this.OnSizeLocationChanged();

            if (this._firstMoveWindow)
            {
                this.Show();
                this.MoveWBWindow();
                this._firstMoveWindow = false;
            }
        }

        /// <summary>
        /// set target URL
        /// </summary>
        /// <param name="targetURL">target url</param>
        /// <param name="webContentsType">WebContentsType</param>
        public void SetTargetURL(string targetURL, WebContentsType webContentsType)
        {
            Uri targetUri = null;
            this._targetUrl = targetURL;
            this._contentType = webContentsType;
            this._currentURL = targetURL;

            // set address box with current URL.
            try
            {
                // A parse failure is swallowed. _currentUri then keeps its previous value and
                // targetUri stays null.
                _currentUri = new Uri(this._currentURL);
                targetUri = new Uri(targetURL);
            }
            catch
            {
            }

            // This runs before the Search-to-Local switch below. The title box is hidden for both
            // types, so the switch does not change the setup. For any other type the prompt bar is
            // built here.
            this.InitByContentsType();

            // Ready to navigate target url.
            if (!string.IsNullOrEmpty(targetURL))
            {
                // When the local server folder under Program Files (x86) is missing or empty, the
                // manual is served from disk instead. The URL's local path is mapped under
                // PelvovanManualFilePath on the system drive, and the content type becomes Local.
                if (this._contentType == WebContentsType.Search)
                {
                    // 01.00.00.05 support addtional manual language by IIS
                    // 01.00.00.07  add for addtional manual language.
                    string path, systemDrive;
                    var knownPathManager = new KnownPathManager();
                    path = knownPathManager.GetKnownPath(KnownPathManager.PathEnum.PF_x86);
                    systemDrive = knownPathManager.GetKnownPath(KnownPathManager.PathEnum.SystemDrive);

                    // The destination path
                    path = path + EmbeddedWebBrowser.LocalHostFileName;

                    // Select items from the collection that match the extensions
                    var files = Directory.Exists(path) ? Directory.GetFiles(path) : new string[0];

                    // Not exist IIS directory
                    if (0 == files.Length)
                    {
                        // "/en/index.html" becomes systemDrive + PelvovanManualFilePath +
                        // "\en\index.html". _currentURL keeps the http form until the Navigating
                        // event replaces it.
                        string newStr = targetUri.LocalPath;
                        newStr = newStr.Replace('/', '\\');
                        newStr = systemDrive + EmbeddedWebBrowser.PelvovanManualFilePath + newStr;
                        this._contentType = WebContentsType.Local;
                        this._localCurrentUrl = newStr;

                        // Navigate WebBrowser Control
                        this._webBrowser.Navigate(newStr);
                    }
                    else
                    {
                        // Navigate WebBrowser Control
                        this._webBrowser.Navigate(this._currentURL);
                    }
                }
                else
                {
                    // Navigate WebBrowser Control
                    this._webBrowser.Navigate(this._currentURL);
                }
            }
        }

        /// <summary>
        /// set white list specifing the port that can be opened by url scheme.
        /// </summary>
        /// <param name="whiteList">list of urls</param>
        public void SetWhiteList(List<string> whiteList)
        {
            this._whiteList = whiteList;
        }
        #endregion        

        /// <summary>
        /// To Close this window, since main window is MainWindow<T>, be careful.
        /// </summary>
        /// <param name="e">KeyEventArgs</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Alt, Alt+Space and Alt+F4 are swallowed so the keyboard cannot open the system menu
            // or close this window. base.OnKeyDown is never called, so no other key reaches the
            // base handler either.
            if (e.SystemKey == Key.LeftAlt ||
                e.SystemKey == Key.RightAlt ||
                e.SystemKey == Key.Space ||
                e.SystemKey == Key.F4)
            {
                e.Handled = true;
            }
        }
        #region Private Methods

        /// <summary>
        /// Init by contents type
        /// </summary>
        private void InitByContentsType()
        {
            if (this._contentType == WebContentsType.Local || this._contentType == WebContentsType.Search)
            {
                this.TitleBox.Visibility = Visibility.Hidden;
            }
            else
            {
                InitPromptBar();
            }
        }
        
        /// <summary>
        /// Prevents the WebBrowser from processing and re-issuing keystrokes that it believes
        /// the containing form should process.
        /// </summary>
        /// <param name="sender">The WebBrowser</param>
        /// <param name="e">PreviewKeyDownEventArgs</param>
        private void WebBrowserControl_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // WkHTML12X bug, if hit F1, pop-up trigger twice. So we use f1KeyDown member 
            // variable to avoid trigger two times.
            if (e.KeyCode == System.Windows.Forms.Keys.F1 && this.f1KeyDown == 0)
            {
                // Show Help.
                ILaunchHelp pLaunchHelp = AppCore.ApplicationService.GetInstanceOf<ILaunchHelp>();
                if (null != pLaunchHelp)
                {
                    pLaunchHelp.ShowHelp(30200);
                }

                // The counter runs 0 → 1 → 2 inside this one call, so after help is shown it
                // already stands at 2. The next PreviewKeyDown of any key, not only F1, finds it
                // non-zero, shows no help and resets it to 0 below. So the second event of a
                // doubled F1 is absorbed, and help appears again on the press after that.
                this.f1KeyDown = (short)(this.f1KeyDown + 1); // Increment the counter every time the event is triggered.
            }

            // This is reached in the same call that just set the counter to 1, so it moves on to 2
            // at once. A counter left at 1 by other means would also pass through here.
            if (this.f1KeyDown == 1)
            {
                this.f1KeyDown = (short)(this.f1KeyDown + 1); // Increment the counter every time the event is triggered.
            }
            else if (this.f1KeyDown == 2)
            {
                // Resetting only at 2 means exactly one key event is swallowed after each help
                // display.
                this.f1KeyDown = 0; // Clear counter, ready to show help again.
            }

            // Ctrl+O and Ctrl+L are marked as input keys so they stay with the control. Ctrl+N
            // refreshes the page instead.
            if (e.Control)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.O || e.KeyCode == System.Windows.Forms.Keys.L)
                {
                    e.IsInputKey = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.N)
                {
                    this._webBrowser.Refresh(Forms.WebBrowserRefreshOption.IfExpired);
                }
            }
        }

        /// <summary>
        /// Reload manual
        /// </summary>
        /// <param name="obj">Communication Event Arg.</param>
        private void ReloadForUpdate(PELVOVANCareToolkit.PubSub.ReloadManualVersionXME obj)
        {
            this._webBrowser.Refresh(Forms.WebBrowserRefreshOption.IfExpired);
        }

        /// <summary>
        /// Rotate Screen Event
        /// </summary>
        /// <param name="obj">Communication Event Arg.</param>
        private void RotateScreenEvent(RotateScreenXME obj)
        {
            try
            {
                // Exceptions are swallowed, e.g. a rotation that arrives before GetPlacement has
                // set _placementTarget.
                AppCore.UIDispatcher.Invoke(() => this.MoveWBWindow());
            }
            catch
            {
            }
        }

        #region Context Menu

        /// <summary>
        /// Init context menu
        /// </summary>
        private void InitContextMenu()
        {
            this._rightContextMenuStrip = new Forms.ContextMenuStrip();
            if (this._localizationService == null)
            {
                // For unit test.
                this._localizationService = AppCore.ApplicationService.GetInstanceOf<ILocalizationService>();
            }

            // A missing resource shows its key in brackets, e.g. "[09.02_Menu_2b]", instead of
            // leaving the item blank.
            string zoomStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_Menu_2b") ?? string.Format("[{0}]", "09.02_Menu_2b");
            string backStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "01.0_Tooltip_1a") ?? string.Format("[{0}]", "01.0_Tooltip_1a");
            string forwardStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "01.0_Tooltip_2a") ?? string.Format("[{0}]", "01.0_Tooltip_2a");
            string zoomInStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_Menu_2c") ?? string.Format("[{0}]", "09.02_Menu_2c");
            string zoomOutStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_Menu_2d") ?? string.Format("[{0}]", "09.02_Menu_2d");
            string sevenFivePerStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_SubMenu_2d3") ?? string.Format("[{0}]", "09.02_SubMenu_2d3");
            string onehundredPerStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_SubMenu_2d4") ?? string.Format("[{0}]", "09.02_SubMenu_2d4");
            string onehundredMorePerStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_SubMenu_2d5") ?? string.Format("[{0}]", "09.02_SubMenu_2d5");
            string onehundredHalfPerStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_SubMenu_2d6") ?? string.Format("[{0}]", "09.02_SubMenu_2d6");
            string twohundredPerStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_SubMenu_2d7") ?? string.Format("[{0}]", "09.02_SubMenu_2d7");
            string fourHundredPerStr = (string)this._localizationService.GetLocalizedResource(string.Empty, "09.02_SubMenu_2d8") ?? string.Format("[{0}]", "09.02_SubMenu_2d8");

            // ContextMenu_Opening uses Items[0] for back and Items[1] for forward, so these two
            // must stay first.
            this._rightContextMenuStrip.Items.Add(backStr, null, this.CM_GoBack);
            this._rightContextMenuStrip.Items.Add(forwardStr, null, this.CM_GoForward);     
            // Refresh and Stop are added only for web content. Items from the separator on shift
            // by two, but nothing looks them up by index.
            if (this._contentType == WebContentsType.Web)
            {
                this._rightContextMenuStrip.Items.Add("Refresh", null, this.CM_Refresh);
                this._rightContextMenuStrip.Items.Add("Stop", null, this.CM_Stop);
            }

            this._rightContextMenuStrip.Items.Add("-");

            // Items.Add(string) creates a ToolStripMenuItem, which is a ToolStripDropDownItem, so
            // the cast holds.
            this._toolStrip = (Forms.ToolStripDropDownItem)this._rightContextMenuStrip.Items.Add(zoomStr);
            this._toolStrip.DropDownItems.Add(zoomInStr, null, this.ZoomIn);
            this._toolStrip.DropDownItems.Add(zoomOutStr, null, this.ZoomOut);
            this._toolStrip.DropDownItems.Add("-");

            // CleanImage and DropDown_Opening expect the presets at indices 3 to 8, so nothing may
            // be inserted above them.
            this._toolStrip.DropDownItems.Add(sevenFivePerStr, null, this.SeventyFivePerZoom); //// 75%
            this._toolStrip.DropDownItems.Add(onehundredPerStr, null, this.OneHundredPerZoom); //// 100%
            this._toolStrip.DropDownItems.Add(onehundredMorePerStr, null, this.OneHundredMorePerZoom); //// 125%
            this._toolStrip.DropDownItems.Add(onehundredHalfPerStr, null, this.OneHundredHalfPerZoom); //// 150%
            this._toolStrip.DropDownItems.Add(twohundredPerStr, null, this.TwoHundredPerZoom); //// 200%
            this._toolStrip.DropDownItems.Add(fourHundredPerStr, null, this.FourHundredPerZoom); //// 400%

            this._rightContextMenuStrip.Opening += this.ContextMenu_Opening;

            // No need to put dynamically.
            this._toolStrip.DropDownOpening += this.DropDown_Opening;//// Refresh even when the opening

            // Suppress web Script Error.
            if (null != this._htmlDocument)
            {
                this._htmlDocument.Window.Error += this.Window_Error;
            }

            // Only on versions below 6.2 does the menu use RendererForHighContrast.
            // DropDown_Opening picks the high-contrast markers under the same version test.
            if (Environment.OSVersion.Version < new Version(6, 2))
            {
                this._rightContextMenuStrip.RenderMode = Forms.ToolStripRenderMode.Professional;
                this._rightContextMenuStrip.Renderer = new RendererForHighContrast();
            }

            // This is the only context menu shown, because the control's own menu was turned off
            // in the constructor.
            this._webBrowser.ContextMenuStrip = this._rightContextMenuStrip;
            this._initContextMenu = true;
        }

        /// <summary>
        /// Suppress web script error
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void Window_Error(object sender, Forms.HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Zoom According to Level.
        /// </summary>
        /// <param name="zoom">Zoom Level</param>
        private void Zoom(int zoom)
        {
            // The zoom value is a percentage, e.g. 125 means 125%.
            var webBrowser = (IWebBrowser2)this.WebBrowserControl.ActiveXInstance;
            webBrowser.ExecWB(OLECMDID.OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, zoom, IntPtr.Zero);
        }

        /// <summary>
        /// ZoomIn Process
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void ZoomIn(object sender, EventArgs e)
        {
            // The step is 25. 100 → 125, and 990 → 1015, which is clamped to 1000. A count of zero
            // or less is left as it is and applied again.
            if (0 < this.zoomCount)
            {
                // 01.00.00.08  add for 2nd
                this.zoomCount = this.zoomCount + ZoomInOutOnceLvl;
                if (MaxZoomValue < this.zoomCount)
                {
                    this.zoomCount = MaxZoomValue;
                }
            }

            this.Zoom(this.zoomCount);
        }

        /// <summary>
        /// ZoomOut Process
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void ZoomOut(object sender, EventArgs e)
        {
            // 100 → 75. 30 → 5, which is raised to the minimum of 10. A count of zero or less is
            // left unchanged.
            if (0 < this.zoomCount)
            {
                // 01.00.00.08  add for 2nd
                this.zoomCount = this.zoomCount - ZoomInOutOnceLvl;
                if (MinZoomValue > this.zoomCount)
                {
                    this.zoomCount = MinZoomValue;
                }
            }

            this.Zoom(this.zoomCount);
        }
        
        /// <summary>
        /// 75% Zoom.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void SeventyFivePerZoom(object sender, EventArgs e)
        {
            this.zoomCount = SEVENTY_FIVE_PER_ZOOM;

            this.Zoom(this.zoomCount);
        }
        
        /// <summary>
        /// 100% Zoom.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void OneHundredPerZoom(object sender, EventArgs e)
        {
            this.zoomCount = ONE_HUNDRED_PER_ZOOM;

            this.Zoom(this.zoomCount);
        }
        
        /// <summary>
        /// 125% Zoom.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void OneHundredMorePerZoom(object sender, EventArgs e)
        {
            this.zoomCount = ONE_HUNDRED_MORE_PER_ZOOM;

            this.Zoom(this.zoomCount);
        }
        
        /// <summary>
        /// 150% Zoom.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void OneHundredHalfPerZoom(object sender, EventArgs e)
        {
            this.zoomCount = ONE_HUNDRED_FIFTY_PER_ZOOM;

            this.Zoom(this.zoomCount);
        }
        
        /// <summary>
        /// 200% Zoom.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void TwoHundredPerZoom(object sender, EventArgs e)
        {
            this.zoomCount = TWO_HUNDRED_PER_ZOOM;

            this.Zoom(this.zoomCount);
        }
        
        /// <summary>
        /// 400% Zoom.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void FourHundredPerZoom(object sender, EventArgs e)
        {
            this.zoomCount = FOUR_HUNDRED_PER_ZOOM;

            this.Zoom(this.zoomCount);
        }

        /// <summary>
        /// Execute GoBack webbrowser method.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void CM_GoBack(object sender, System.EventArgs e)
        {
            this._webBrowser.GoBack();
        }

        /// <summary>
        /// Execute GoForward webbrowser method.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void CM_GoForward(object sender, System.EventArgs e)
        {
            this._webBrowser.GoForward();
        }

        /// <summary>
        /// Execute Refresh webbrowser method.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void CM_Refresh(object sender, System.EventArgs e)
        {
            this._webBrowser.Refresh();
        }

        /// <summary>
        /// Execute Stop webbrowser method.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">event argurment</param>
        private void CM_Stop(object sender, System.EventArgs e)
        {
            this._webBrowser.Stop();
        }

        /// <summary>
        /// Contexit Menu Opening.
        /// </summary>
        /// <param name="sender">ContextMenuStrip</param>
        /// <param name="e">CancelEventArgs</param>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // 01.00.00.09 validate back or forward
            // Back
            if (this._webBrowser.CanGoBack)
            {
                this._rightContextMenuStrip.Items[0].Enabled = true;
            }
            else
            {
                this._rightContextMenuStrip.Items[0].Enabled = false;
            }

            // Forward
            if (this._webBrowser.CanGoForward)
            {
                this._rightContextMenuStrip.Items[1].Enabled = true;
            }
            else
            {
                this._rightContextMenuStrip.Items[1].Enabled = false;
            }

            // The menu always opens. Only the back and forward items change state.
            e.Cancel = false;
        }

        /// <summary>
        /// Determines whether this instance is in high contrast white mode.
        /// </summary>
        /// <returns>
        /// True: is high contrast white color.
        /// </returns>
        private bool IsInHighContrastWhiteMode()
        {
            bool result = false;
            // GetSysColor returns 0x00BBGGRR with a zero top byte, so the reference color, all
            // zeros, matches only a pure black highlight. For black the byte order does not
            // matter.
            uint color = GetSysColor(COLOR_HIGHLIGHT);

            var referColorFrontBackGround = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            var convertColor = System.Drawing.Color.FromArgb((int)color);

            if (referColorFrontBackGround == convertColor)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Zoom Dorp Down Opening.
        /// </summary>
        /// <param name="sender">ToolStripDropDown</param>
        /// <param name="e">EventArgs</param>
        private void DropDown_Opening(object sender, EventArgs e)
        {
            try
            {
                // Release the image of the last opening before loading the next one.
                this.CleanImage();
                // The previous image is disposed only after CleanImage has taken it off every
                // item, so no item still points at a disposed image.
                this.image?.Dispose();
                // Image.FromFile resolves these relative paths against the process's current
                // directory. If loading throws, the catch below also skips the zoomCount refresh.
                if (System.Windows.Forms.SystemInformation.HighContrast && Environment.OSVersion.Version < new Version(6, 2))
                {
                    if (this.IsInHighContrastWhiteMode())
                    {
                        this.image = System.Drawing.Image.FromFile(ZOOM_SELECTED_HighContrastWhite_PATH);
                    }
                    else
                    {
                        this.image = System.Drawing.Image.FromFile(ZOOM_SELECTED_HighContrastBlack_PATH);
                    }
                }
                else
                {
                    this.image = System.Drawing.Image.FromFile(ZOOM_SELECTED_IMAGE_PATH);
                }

                // This runs again after the load so the old marker is gone before the new one is
                // assigned.
                this.CleanImage(); 
                // zoomCount is replaced with the measured zoom before the marker is placed, so
                // ZoomIn and ZoomOut then step from the page's actual level.
                this.zoomCount = this.GetCurrentZoom();

                // Only a level equal to one of the six presets gets the marker. After ZoomIn from
                // 150 to 175, none is marked.
                if (null != this.image)
                {
                    // 01.00.00.08  add for 2nd
                    switch (this.zoomCount)
                    {
                        // These indices follow the order set in InitContextMenu: zoom in, zoom
                        // out, separator, then the presets from 75 at index 3 to 400 at index 8.
                        case SEVENTY_FIVE_PER_ZOOM:
                            this._toolStrip.DropDownItems[3].Image = this.image;
                            break;
                        case ONE_HUNDRED_PER_ZOOM:
                            this._toolStrip.DropDownItems[4].Image = this.image;
                            break;
                        case ONE_HUNDRED_MORE_PER_ZOOM:
                            this._toolStrip.DropDownItems[5].Image = this.image;
                            break;
                        case ONE_HUNDRED_FIFTY_PER_ZOOM:
                            this._toolStrip.DropDownItems[6].Image = this.image;
                            break;
                        case TWO_HUNDRED_PER_ZOOM:
                            this._toolStrip.DropDownItems[7].Image = this.image;
                            break;
                        case FOUR_HUNDRED_PER_ZOOM:
                            this._toolStrip.DropDownItems[8].Image = this.image;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion Context Menu
        
        /// <summary>
        /// Delete all image in menu.
        /// </summary>
        private void CleanImage()
        {
            // zoom menu is start at index 3.
            for (int i = 3; i < this._toolStrip.DropDownItems.Count; i++)
            {
                this._toolStrip.DropDownItems[i].Image = null;
            }
        }

        /// <summary>
        /// Get Current Zoom
        /// </summary>
        /// <returns>Zoom Value</returns>
        private int GetCurrentZoom()
        {
            // default is 100.
            int result = ONE_HUNDRED_PER_ZOOM;
            // When there is no document or a COM cast fails, 100 is returned.
            try
            {
                if (null != this._webBrowser.Document &&
                    this._webBrowser.Document.Window.DomWindow is IHTMLWindow2)
                {
                    IHTMLWindow2 phtmlWindow2 = this._webBrowser.Document.Window.DomWindow as IHTMLWindow2;
                    if (phtmlWindow2.screen is IHTMLScreen2)
                    {
                        IHTMLScreen2 phtmlscreen2 = phtmlWindow2.screen as IHTMLScreen2;
                        // The zoom is measured from the page's reported DPI against 96. 144 →
                        // 14400 / 96 = 150. Integer division truncates, so 119 would give 123 and
                        // 191 would give 198, which is why those two are mapped to 125 and 200.
                        result = (phtmlscreen2.deviceXDPI * ONE_HUNDRED_PER_ZOOM) / 96;
                        if (119 == phtmlscreen2.deviceXDPI)
                        {
                            result = ONE_HUNDRED_MORE_PER_ZOOM;
                        }
                        else if (191 == phtmlscreen2.deviceXDPI)
                        {
                            result = TWO_HUNDRED_PER_ZOOM;
                        }
                    }
                }
            }
            catch (Exception)
            {                
            }

            return result;
        }
        
        #region User32.dll and Gdi32.dll define for getting zoom
        
        /// <summary>
        /// Gets a handle that identifies a device context (DC) for the client area of a 
        /// specified window or for the entire screen. You can use the returned handle in 
        /// subsequent GDI functions to draw in the DC. The device context is an opaque 
        /// data structure, whose values are used internally by GDI.
        /// </summary>
        /// <param name="ptr">IntPtr value of the object we will get it</param>
        /// <returns>Return a hdc has been exactly created</returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetDC(IntPtr ptr);

        /// <summary>
        /// Releases a device context (DC), freeing it for use by other applications. 
        /// The effect of the ReleaseDC function depends on the type of DC. 
        /// It frees only common and window DCs. It has no effect on class or private DCs.
        /// </summary>
        /// <param name="hWnd">A handle to the window whose DC is to be released.</param>
        /// <param name="hDc">A handle to the DC to be released.</param>
        /// <returns>int value</returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// Creates a device context (DC) for a device using the specified name.
        /// The device context created by this function is intended for a direct 
        /// application access to a device.
        /// Because some graphics device interface (GDI) functions cannot be called 
        /// safely on a DC created by this function, an alternative to using the 
        /// CreateDC function is to use the CreateIC function. If the specified device 
        /// supports it, CreateIC creates an information context for the device. An 
        /// information context is a more efficient way to get information about the 
        /// device without creating a device context.
        /// </summary>
        /// <param name="lpszDriver">Pointer to a null-terminated character string that 
        /// specifies the file name (without extension) of the device driver.E.g. "DISPLAY"</param>
        /// <param name="lpszDevice"> Pointer to a null-terminated character string that 
        /// specifies the name of the output device (the name that appears in the Print Manager). </param>
        /// <param name="lpszOutput">This parameter is ignored and should be set to NULL.</param>
        /// <param name="lpInitData">Pointer to a DEVMODE structure containing device-specific 
        /// initialization data for the device driver. The DocumentProperties function 
        /// retrieves this structure filled in for a given device. 
        /// If this parameter is NULL, the driver uses the default initialization (if any) 
        /// specified by the user.</param>
        /// <returns>Return the handle for hdc we created if successful, otherwise 0.</returns>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateDC(
           string lpszDriver, //// device driver name
           string lpszDevice, //// device name
           string lpszOutput, //// not used; should be NULL
           long lpInitData);  //// optional printer data          
        
        /// <summary>
        /// Retrieves device-specific information about a specified device, it returns required value.
        /// </summary>
        /// <param name="hdc">The device context.</param>
        /// <param name="nIndex">What we want to know in this device.</param>
        /// <returns>The value information about the specified device.</returns>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        #region define get color
        /// <summary>
        /// Add For High Contrast whilte color
        /// </summary>
        private const int COLOR_HIGHLIGHT = 13;
        
        /// <summary>
        /// Retrieves the current color of the specified display element. 
        /// Display elements are the parts of a window and the display 
        /// that appear on the system display screen.
        /// </summary>
        /// <param name="nIndex">Indentifiers to use in calling the GetSysColor function.</param>
        /// <returns>The red, green, blue (RGB) color value of the given element.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetSysColor(int nIndex); 
        #endregion

        #endregion User32.dll and Gdi32.dll define

        /// <summary>
        /// Init support information
        /// </summary>
        private void InitPromptBar()
        {
            this.promptBar.AutoSize = true;
            this.promptBar.Dock = Forms.DockStyle.Top;
            this._textbox.Text = "name";
            this._textbox.Height = 20;
            this._textbox.Width = 850;
            this._textbox.TextAlign = Forms.HorizontalAlignment.Left;
            this._textbox.Location = new System.Drawing.Point(10, 15);
            this._textbox.ReadOnly = true;
            this._textbox.BorderStyle = Forms.BorderStyle.None;
            this.yesButton.Location = new System.Drawing.Point(920, 10);
            this.noButton.Location = new System.Drawing.Point(1020, 10);
            this.yesButton.Text = "Yes";
            this.noButton.Text = "No";

            // Ready for high contrast
            this.yesButton.FlatStyle = Forms.FlatStyle.System;
            this.noButton.FlatStyle = Forms.FlatStyle.System;
            // Removing the handlers before adding them keeps one handler per button when the
            // prompt bar is built again by a later SetTargetURL.
            this.yesButton.Click -= this.YesButton_Click;
            this.noButton.Click -= this.NoButton_Click;
            this.yesButton.Click += this.YesButton_Click;
            this.noButton.Click += this.NoButton_Click;
            this.promptBar.Controls.Add(this._textbox);
            this.promptBar.Controls.Add(this.yesButton);
            this.promptBar.Controls.Add(this.noButton);
            this._webBrowser.Controls.Add(this.promptBar);
            // The bar starts hidden. Navigating shows it only for a web address that is not on the
            // list.
            this.promptBar.Visible = false;
        }

        /// <summary>
        /// Click the Yes button handle.
        /// </summary>
        /// <param name="sender">The Yes button</param>
        /// <param name="e">event arguments</param>
        private void YesButton_Click(object sender, EventArgs e)
        {
            if (this._launchBrowser == null)
            {
                ////// For unit test.
                this._launchBrowser = AppCore.ApplicationService.GetInstanceOf<ILaunchBrowser>();
            }

            // The page is opened outside only when the connection policy allows it and the address
            // is absolute http or https. The bar is hidden either way.
            if (this._launchBrowser.IsConnectionAllowed(true, true) && IsWebAddress(this._navigatingURL))
            {
                try
                {
                    Process.Start(this._navigatingURL);
                }
                catch (Exception)
                {
                }
            }

            this.promptBar.Visible = false;
        }

        /// <summary>
        /// Checks whether the string is an absolute http or https address.
        /// </summary>
        /// <param name="url">url string</param>
        /// <returns>true if the string is an absolute http or https address, otherwise false.</returns>
        private static bool IsWebAddress(string url)
        {
            Uri uri;
            // A relative address, or a scheme such as file or mailto, returns false.
            return !string.IsNullOrEmpty(url)
                && Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Click the No button handle.
        /// </summary>
        /// <param name="sender">The No button</param>
        /// <param name="e">even arguments</param>
        private void NoButton_Click(object sender, EventArgs e)
        {
            this.promptBar.Visible = false;
        }

        /// <summary>
        /// The move WebBrowser window function, calculates the right 
        /// screen offset as location and sizes the window
        /// </summary>
        private void MoveWBWindow()
        {
            // get the offset from the owner
            Point p = this._placementTarget.TranslatePoint(default(Point), Owner);

            // get size 
            Point s = new Point(this._placementTarget.ActualWidth, this._placementTarget.ActualHeight);

            // transform to screen
            HwndSource owner = (HwndSource)PresentationSource.FromVisual(Owner);
            CompositionTarget ct = owner.CompositionTarget;
            // The placement target's offset and size are converted from device-independent units
            // to pixels. At 144 DPI, (100, 50) becomes (150, 75).
            p = ct.TransformToDevice.Transform(p);
            s = ct.TransformToDevice.Transform(s);

            // set position now
            LocationPoint.POINT p1 = new LocationPoint.POINT(p);
        
            // calculate location of point relative to client location
            LocationPoint.ClientToScreen(owner.Handle, ref p1);

            // ClientToScreen has already turned the offset into screen coordinates. The size stays
            // in pixels and needs no such change.
            LocationPoint.POINT size = new LocationPoint.POINT(s);

            // the size of the WebBrowser window
            IntPtr intPtr = new WindowInteropHelper(this).Handle;

            // The address bar width is recalculated before every move, so it follows the new
            // width.
            this.GetWidthByDiffDpi(size.X);
            // Repaint is false, so the window is not redrawn as part of this move.
            LocationPoint.MoveWindow(intPtr, p1.X, p1.Y, size.X, size.Y, false);
        }

        /// <summary>
        /// Get dpi and calculate address bar width.
        /// </summary>
        /// <param name="screenSizeX">Screen size</param>
        private void GetWidthByDiffDpi(int screenSizeX)
        {
            //// Get the dpi of current environment and calculate width of address bar and default emage button.
            IntPtr screnHdc = GetDC(IntPtr.Zero);
            int deviceCapsX = GetDeviceCaps(screnHdc, EmbeddedWebBrowser.LOGPIXELSX);
            int deviceCapsY = GetDeviceCaps(screnHdc, EmbeddedWebBrowser.LOGPIXELSY);
            // The screen DC is released as soon as both values are read.
            ReleaseDC(IntPtr.Zero, screnHdc);

            // The scale is the screen's logical DPI against 96. With 1920 px at 144 DPI, rateX is
            // 1.5 and the width is 1280 units. A 200-unit button leaves 1280 − 200 − 9 × 1.5 =
            // 1066.5 for the bar.
            double rateX = deviceCapsX / 96.0;
            double rateY = deviceCapsY / 96.0;
            if (this.DefaultButton.ActualWidth > 0)
            {
                this._viewModel.DefaultButtonWidth = this.DefaultButton.ActualWidth;

                // Get address box item width. On this scale.
                this._viewModel.AddressBarWidth = ((screenSizeX / rateX) - this._viewModel.DefaultButtonWidth) - (OPEN_WITH_BROWSER_MAXWIDTH * rateX);
            }
            else
            {
                // Before the button has been measured, 200 units times the scale is assumed. At
                // 1.5 that gives 300, leaving 980 for the bar and no margin.
                this._viewModel.DefaultButtonWidth = 200 * rateX;
                this._viewModel.AddressBarWidth = (screenSizeX / rateX) - this._viewModel.DefaultButtonWidth;
            }
        }

        /// <summary>
        /// event when application size changed
        /// </summary>
        private void OnSizeLocationChanged()
        {
            // This repeats MoveWBWindow step for step, so a change to either must be copied to the
            // other.
            Point p = this._placementTarget.TranslatePoint(default(Point), Owner);

            // get size
            Point s = new Point(this._placementTarget.ActualWidth, this._placementTarget.ActualHeight);

            // transform to screen
            HwndSource owner = (HwndSource)PresentationSource.FromVisual(Owner);
            CompositionTarget ct = owner.CompositionTarget;
            p = ct.TransformToDevice.Transform(p);
            s = ct.TransformToDevice.Transform(s);

            // set position now
            LocationPoint.POINT p1 = new LocationPoint.POINT(p);
        
            // calculate location of point relative to client location
            LocationPoint.ClientToScreen(owner.Handle, ref p1);

            LocationPoint.POINT size = new LocationPoint.POINT(s);

            // the size of the WebBrowser window
            IntPtr intPtr = new WindowInteropHelper(this).Handle;

            this.GetWidthByDiffDpi(size.X);
            LocationPoint.MoveWindow(intPtr, p1.X, p1.Y, size.X, size.Y, false);
        }

        /// <summary>
        /// WebBrowser Document Complete
        /// </summary>
        /// <param name="sender">The sender<</param>
        /// <param name="e">Event Argument</param>
        private void WebBrowserControl_DocumentCompleted(object sender, Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // HtmlDocument
            this._htmlDocument = this._webBrowser.Document;
            // The error handler is attached to each new document, because a new page brings a new
            // window object.
            this._htmlDocument.Window.Error += this.Window_Error;

            // Init context menu
            if (!this._initContextMenu)
            {
                this.InitContextMenu();
            }

            // The progress indicator is swapped for the browser once the document is interactive
            // or complete. The same test runs in Navigating and Navigated.
            if (this._webBrowser.ReadyState >= Forms.WebBrowserReadyState.Interactive)
            {
                this.WebBrowserHost.Visibility = Visibility.Visible;
                this.ProgressIndicator.Visibility = Visibility.Hidden;
            }                       
        }

        /// <summary>
        /// WebBrowser naviagtion
        /// </summary>
        /// <param name="sender">The sender<</param>
        /// <param name="e">Event Argument</param>
        private void WebBrowserControl_Navigating(object sender, Forms.WebBrowserNavigatingEventArgs e)
        {          
            // e.Url is read without a null check. Both address fields follow every navigation,
            // including ones cancelled further down.
            this._currentUri = e.Url;
            this._currentURL = e.Url.ToString();
            if (this._contentType != WebContentsType.Local)
            {
                this._viewModel.Address = e.Url.ToString();
            }
            else
            {
                this._localCurrentUrl = e.Url.LocalPath;
                if (!string.IsNullOrEmpty(this._localCurrentUrl))
                {
                    this._viewModel.Address = this._localCurrentUrl;
                }
            }

            if (WebContentsType.Web == this._contentType)
            {
                if (this._launchBrowser == null)
                {
                    ////// For unit test.
                    this._launchBrowser = AppCore.ApplicationService.GetInstanceOf<ILaunchBrowser>();
                }

                // Web content goes through the connection policy first. When it is refused, the
                // reachability probe below is skipped.
                if (!this._launchBrowser.IsConnectionAllowed(true, true))
                {
                    e.Cancel = true;
                }
                else if (IsWebAddress(this._currentURL))
                {
                    // Check whether the URL can be reached.
                    try
                    {
                        // GetResponse is synchronous. Navigating runs on the UI thread, so the
                        // window waits here until the server answers or the request fails.
                        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(this._currentURL);
                        HttpWebResponse http = (HttpWebResponse)req.GetResponse();
                        http.Close();                   
                    }
                    catch (WebException ex)
                    {
                        // If proxy authentication error, we don't have to calculate in here.
                        if (ex.Status == WebExceptionStatus.ProtocolError || ex.Status == WebExceptionStatus.ConnectFailure)
                        {
                            // A 407 proxy authentication reply is let through so the control can
                            // handle the proxy itself. Any other protocol error or connect failure
                            // shows the message and cancels. Other WebException statuses, such as
                            // a timeout, leave the navigation running.
                            HttpWebResponse errorResponse = ex.Response as HttpWebResponse;
                            if (errorResponse == null || errorResponse.StatusCode != HttpStatusCode.ProxyAuthenticationRequired)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                                e.Cancel = true;
                            }
                        }
                    }            
                }
            }

            // This must be set before IsManagedSites runs below, because that method reads
            // _navigatingURL first and falls back to _currentURL only when it is empty.
            this._navigatingURL = e.Url.ToString();

            // Block URL if URL is not sony on site.
            if (this._contentType == WebContentsType.Web && !this.IsManagedSites())
            {
                // This runs even when a check above has already cancelled the navigation, so the
                // prompt can still appear. Yes on the prompt opens _navigatingURL in the default
                // browser.
                e.Cancel = true;
                this._textbox.Text = "URL: " + this._navigatingURL + " is not Sony managed site, would you like open with default browser?";
                this.promptBar.Visible = true;
            }

            if (this._webBrowser.ReadyState >= Forms.WebBrowserReadyState.Interactive)
            {
                this.WebBrowserHost.Visibility = Visibility.Visible;
                this.ProgressIndicator.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Webbrowser.Navigated Event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event Argument</param>
        private void WebBrowserControl_Navigated(object sender, Forms.WebBrowserNavigatedEventArgs e)
        {
            // The window is repositioned on every navigation, which needs GetPlacement to have set
            // _placementTarget first.
            this.MoveWBWindow();
            this._currentUri = e.Url;
            this._currentURL = e.Url.ToString();

            // Init context menu
            if (!this._initContextMenu)
            {
                this.InitContextMenu();
            }

            // Local content shows a file-system path in the address box, while all other types
            // show the full URL.
            if (this._contentType == WebContentsType.Local)
            {
                this._localCurrentUrl = e.Url.LocalPath;
                this._viewModel.Address = this._localCurrentUrl;
            }
            else
            {
                this._viewModel.Address = this._currentURL;
            }

            if (this._webBrowser.ReadyState >= Forms.WebBrowserReadyState.Interactive)
            {
                this.WebBrowserHost.Visibility = Visibility.Visible;
                this.ProgressIndicator.Visibility = Visibility.Hidden;                
            }

            // When select search
            if (e.Url != null && e.Url.ToString().Contains("search="))
            {
                // Search result URLs get the last chosen zoom again after each navigation.
                this.Zoom(this.zoomCount);
            }
        }

        /// <summary>
        /// When Document Changed.
        /// </summary>
        /// <param name="sender">The sender<</param>
        /// <param name="e">Event Argument</param>
        private void WebBrowserControl_StatusTextChanged(object sender, EventArgs e)
        {
            this._viewModel.Status = this._webBrowser.StatusText;
        }

        /// <summary>
        /// Checks whether the string is a well-formed http or https URL.
        /// </summary>
        /// <param name="strUrl">url string</param>
        /// <returns>true if the string is a well-formed http or https URL, otherwise false.</returns>
        private bool IsManagedURL(string strUrl)
        {            
            const string strRegex = @"^http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?";
            Regex re = new Regex(strRegex);
            bool result = false;

            if (re.IsMatch(strUrl))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// White list contain port.
        /// </summary>
        /// <returns>Return bool value, true is in to white list, false is nort in to white list</returns>
        private bool IsManagedSites()
        {
            bool result = false;

            if (!string.IsNullOrEmpty(this._navigatingURL))
            {
                // Only the scheme, host and port are matched, not the path or query.
                var site = new Uri(this._navigatingURL).GetComponents(UriComponents.SchemeAndServer, UriFormat.UriEscaped);
                // Every entry is checked even after a match. The result only turns true, so the
                // order of the list does not matter.
                foreach (var list in this._whiteList)
                {
                    if (-1 < site.IndexOf(list))
                    {
                        result = true;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(this._currentURL))
            {
                var site = new Uri(this._currentURL).GetComponents(UriComponents.SchemeAndServer, UriFormat.UriEscaped);
                foreach (var list in this._whiteList)
                {
                    if (-1 < site.IndexOf(list))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get defult browser path from registory.
        /// </summary>
        /// <returns>Default browser path</returns>
        private string GetDefaultBrowserPath()
        {
            // The lookup order is: the http URL association ProgId, then the .html file-extension
            // ProgId, then that ProgId's open command in HKCR. Only when the second lookup throws
            // does it use HKCR http\shell\open\command. OpenSubKey returns null for a missing key,
            // so a missing key shows up as an exception caught here.
            bool IsCatchException = false;
            string result = string.Empty;
            string key = string.Empty;

            // Get Windows 'User choice' defaut browser
            try
            {
                RegistryKey httpUserChoice = Registry.CurrentUser.OpenSubKey(HttpUserChoicePath);
                key = httpUserChoice.GetValue("Progid").ToString();
                httpUserChoice.Close();
            }
            catch
            {
                IsCatchException = true;
            }

            // If the Windows 10 path doesn't exist, try the Windows 7-8 browser
            if (IsCatchException || string.IsNullOrEmpty(key))
            {
                // The flag is cleared before the second lookup. A failure in the first lookup
                // therefore only counts if this one fails too.
                try
                {
                    IsCatchException = false;

                    // Get the 'windows 7/8' default browser path
                    RegistryKey defaultBrowserData = Registry.CurrentUser.OpenSubKey(DefaultBrowserDataPath);
                    key = defaultBrowserData.GetValue("Progid").ToString();
                    defaultBrowserData.Close();
                }
                catch
                {
                    IsCatchException = true;
                }
            }

            // If both Windows 10 and Windows 7-8 path fails, try the default browser earlier than Win7
            try
            {
                // When a lookup succeeds but its ProgId is empty, neither branch launches anything
                // and the result stays empty.
                if (!IsCatchException)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        try
                        {
                            key = key + EmbeddedWebBrowser.DefaultBrowserPath;

                            // Open command line of web browser.
                            RegistryKey defaultOpen = Registry.ClassesRoot.OpenSubKey(key);
                            string keyValue = defaultOpen.GetValue(string.Empty).ToString();

                            //// "c:\program files\internet explorer\iexplore.exe" -nohome
                            //// "C:\Program Files\Mozilla Firefox\firefox.exe" -url "%1"
                            //// "C:\Program Files\Google\Chrome\Application\chrome.exe" --single-argument %1
                            //// C:\Program Files\Internet Explorer\iexplore.exe -new "%1"                        
                            Regex regex = new Regex("\"([^\"]+)\"");
                            // Only the first quoted part is taken. "\"C:\x\firefox.exe\" -url
                            // \"%1\"" gives C:\x\firefox.exe. An unquoted command such as
                            // C:\x\iexplore.exe -new "%1" gives "%1" without quotes, and a command
                            // with no quotes gives an empty result.
                            MatchCollection match = regex.Matches(keyValue);

                            // Get default borowser path.
                            if (match.Count > 0)
                            {
                                result = match[0].Groups[1].Value;
                            }

                            defaultOpen.Close();
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // This fallback is reached only when both ProgId lookups threw.
                    try
                    {
                        // Get default path
                        RegistryKey defaultOpen = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command");
                        string keyValue = defaultOpen.GetValue(string.Empty).ToString();

                        ////"c:\program files\internet explorer\iexplore.exe" -nohome
                        Regex regex = new Regex("\"([^\"]+)\"");
                        MatchCollection match = regex.Matches(keyValue);

                        // Get deault web browser path.
                        if (match.Count > 0)
                        {
                            result = match[0].Groups[1].Value;
                        }

                        defaultOpen.Close();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Button click opens the current page in the default browser.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Mouse event args</param>
        private void DefaultButton_Click(object sender, RoutedEventArgs e)
        {
            // The metric is logged and the page refreshed before the content type is checked, so
            // this happens even when nothing is opened.
            MetricsController.LogItem("AboutYourPELVOVAN", "PELVOVANManual", "OpenWithBrowser", "Click", new string[0]);
            this._webBrowser.Refresh(Forms.WebBrowserRefreshOption.IfExpired);
            string strOpenWebBrowserPath = this.GetDefaultBrowserPath();
            bool isOpenSucceed = true;

            // Event process for manual.
            if (this._contentType == WebContentsType.Local)
            {
                if (!string.IsNullOrEmpty(this._currentURL))
                {
                    // Open Web Manual process.
                    string strManualPageOpenTarget = this._currentURL;
                    // A manual page that is not on disk is opened only if its path contains
                    // SEARCH, in any case. Any other missing page shows the localized message and
                    // returns without starting a browser.
                    if (!File.Exists(this._localCurrentUrl))
                    {
                        if (this._localCurrentUrl.ToUpperInvariant().Contains("SEARCH"))
                        {
                            // Search URL
                            ////// %3F -> ?
                            strManualPageOpenTarget = this._currentUri.AbsoluteUri;
                            // The navigation escaped the query mark. Turning %3F back into ? lets
                            // the browser see the query again, e.g. "…/search%3Fq=a" becomes
                            // "…/search?q=a".
                            strManualPageOpenTarget = strManualPageOpenTarget.Replace("%3F", "?");
                            strManualPageOpenTarget = strManualPageOpenTarget.Replace("%3f", "?");
                        }
                        else
                        {
                            // Localize Message.
                            var localizeService = AppCore.ApplicationService.GetInstanceOf<ILocalizationService>();
                            if (localizeService != null)
                            {
                                string message = localizeService.GetLocalizedResource<String>(null, "05.00_Message_12");
                                string caption = localizeService.GetLocalizedResource<String>(null, "02.00_Logo_A");

                                // Popup dialog
                                System.Windows.MessageBox.Show(this.Owner, message, caption);
                            }

                            return;
                        }
                    }

                    // Start Process use open execute
                    try
                    {
                        // With no default browser path found, nothing is started. isOpenSucceed
                        // stays true, so the retry below is skipped too.
                        if (!string.IsNullOrEmpty(strOpenWebBrowserPath))
                        {
                            // Quotes inside the target become %22, so they cannot end the
                            // surrounding quoted argument early. "a\"b" is passed as "\"a%22b\"".
                            string strArgument = "\"" + strManualPageOpenTarget.Replace("\"", "%22") + "\"";
                            Process.Start(strOpenWebBrowserPath, strArgument);
                        }
                    }
                    catch
                    {
                        isOpenSucceed = false;
                    }

                    // Support Custom default browser connection path.
                    if (!isOpenSucceed)
                    {
                        // The retry runs only when starting the browser threw. It opens the URL
                        // first given to SetTargetURL instead of the current page.
                        try
                        {
                            string strArgument = "\"" + (this._targetUrl ?? string.Empty).Replace("\"", "%22") + "\"";
                            Process.Start(strOpenWebBrowserPath, strArgument);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (this._contentType == WebContentsType.Search)
            {
                // Search and web pages open through the shell association, and only http or https
                // addresses are passed on. Web content also has to pass the connection policy.
                if (IsWebAddress(this._currentURL))
                {
                    // Start Process
                    try
                    {
                        Process.Start(this._currentURL);                        
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                if (this._launchBrowser == null)
                {
                    ////// For unit test.
                    this._launchBrowser = AppCore.ApplicationService.GetInstanceOf<ILaunchBrowser>();
                }

                if (this._launchBrowser.IsConnectionAllowed(true, true))
                {
                    if (IsWebAddress(this._currentURL))
                    {
                        // Start Process
                        try
                        {
                            Process.Start(this._currentURL);                          
                        }
                        catch
                        {
                        }
                    }   
                }
            }
        }
        
        /// <summary>
        /// When Document Title Changed.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event Argument</param>
        private void WebBrowserControl_DocumentTitleChanged(object sender, EventArgs e)
        {
            this._viewModel.Title = this._webBrowser.DocumentTitle;
        }

        /// <summary>
        /// Window visible change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event argument</param>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool isVisible = (bool)e.NewValue;
            // Every time the window becomes visible the progress indicator shows again, until the
            // next navigation event hides it.
            if (isVisible)
            {
                this.ProgressIndicator.Visibility = Visibility.Visible;
            }
            else
            {
                this.ProgressIndicator.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}

namespace EmbeddedWebBrowserPL.View
{
    using System.Windows.Controls;

    /// <summary>
    /// Busy indicator: a dashed ring that turns while it is shown
    /// </summary>
    public partial class CircularProgressBar : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the CircularProgressBar class
        /// </summary>
        public CircularProgressBar()
        {
            this.InitializeComponent();
        }
    }
}

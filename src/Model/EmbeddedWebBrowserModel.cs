namespace EmbeddedWebBrowserPL.Model
{
    using System.ComponentModel;

    /// <summary>
    /// EmbeddedWebBrowser view model
    /// </summary>
    public class EmbeddedWebBrowserModel : INotifyPropertyChanged
    {
        #region Member Variables
        /// <summary>
        /// The page title
        /// </summary>
        private string _title;

        /// <summary>
        /// The page address
        /// </summary>
        private string _address;

        /// <summary>
        /// The status text
        /// </summary>
        private string _status;

        /// <summary>
        /// The address bar width
        /// </summary>
        private double _addressBarWidth;

        /// <summary>
        /// The open with browser button width
        /// </summary>
        private double _defaultButtonWidth;
        #endregion Member Variables

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties
        /// <summary>
        /// Gets or sets the page title.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; this.OnPropertyChanged("Title"); }
        }

        /// <summary>
        /// Gets or sets the page address.
        /// </summary>
        public string Address
        {
            get { return this._address; }
            set { this._address = value; this.OnPropertyChanged("Address"); }
        }

        /// <summary>
        /// Gets or sets the status text.
        /// </summary>
        public string Status
        {
            get { return this._status; }
            set { this._status = value; this.OnPropertyChanged("Status"); }
        }

        /// <summary>
        /// Gets or sets the address bar width.
        /// </summary>
        public double AddressBarWidth
        {
            get { return this._addressBarWidth; }
            set { this._addressBarWidth = value; this.OnPropertyChanged("AddressBarWidth"); }
        }

        /// <summary>
        /// Gets or sets the open with browser button width.
        /// </summary>
        public double DefaultButtonWidth
        {
            get { return this._defaultButtonWidth; }
            set { this._defaultButtonWidth = value; this.OnPropertyChanged("DefaultButtonWidth"); }
        }
        #endregion Properties

        /// <summary>
        /// Raises PropertyChanged.
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

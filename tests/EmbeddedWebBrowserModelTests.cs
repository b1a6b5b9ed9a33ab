namespace EmbeddedWebBrowserPL.Tests
{
    using System.Collections.Generic;
    using EmbeddedWebBrowserPL.Model;
    using Xunit;

    /// <summary>
    /// Tests of the view model that the window's text boxes and bar widths are bound to
    /// </summary>
    public class EmbeddedWebBrowserModelTests
    {
        /// <summary>
        /// Setting each bound property raises PropertyChanged with that property's name.
        /// </summary>
        [Fact]
        public void SettingABoundPropertyNotifiesItsName()
        {
            var model = new EmbeddedWebBrowserModel();
            var changed = new List<string>();
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            model.Title = "Title";
            model.Address = "http://localhost/";
            model.Status = "Done";
            model.AddressBarWidth = 600;
            model.DefaultButtonWidth = 200;

            Assert.Equal(new[] { "Title", "Address", "Status", "AddressBarWidth", "DefaultButtonWidth" }, changed);
        }
    }
}

// Stand-in for the host application's toolkit: a localization service that reads the English strings of Strings.restext.
namespace PELVOVANCareToolkit.Localization
{
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localization service over the embedded English strings
    /// </summary>
    [Export(typeof(ILocalizationService))]
    public class LocalizationService : ILocalizationService
    {
        /// <summary>
        /// The embedded strings
        /// </summary>
        private readonly ResourceManager _resources = new ResourceManager("PELVOVANCareToolkit.Localization.Strings", typeof(LocalizationService).Assembly);

        /// <summary>
        /// Gets a localized resource.
        /// </summary>
        /// <param name="resourceSet">The set that holds the key; this stand-in has one set</param>
        /// <param name="key">The resource key</param>
        /// <returns>The resource, or null for a key it doesn't hold</returns>
        public object GetLocalizedResource(string resourceSet, string key)
        {
            return this._resources.GetObject(key, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Gets a localized resource of type T.
        /// </summary>
        /// <typeparam name="T">The resource's type</typeparam>
        /// <param name="resourceSet">The set that holds the key; this stand-in has one set</param>
        /// <param name="key">The resource key</param>
        /// <returns>The resource, or null for a key it doesn't hold</returns>
        public T GetLocalizedResource<T>(string resourceSet, string key)
        {
            return (T)this.GetLocalizedResource(resourceSet, key);
        }
    }
}

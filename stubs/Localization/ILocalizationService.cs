// Stand-in for the host application's toolkit: the localization service's contract.
namespace PELVOVANCareToolkit.Localization
{
    /// <summary>
    /// Localized resources of the host application
    /// </summary>
    public interface ILocalizationService
    {
        /// <summary>
        /// Gets a localized resource.
        /// </summary>
        /// <param name="resourceSet">The set that holds the key, empty or null for the default set</param>
        /// <param name="key">The resource key</param>
        /// <returns>The resource, or null for a key it doesn't hold</returns>
        object GetLocalizedResource(string resourceSet, string key);

        /// <summary>
        /// Gets a localized resource of type T.
        /// </summary>
        /// <typeparam name="T">The resource's type</typeparam>
        /// <param name="resourceSet">The set that holds the key, empty or null for the default set</param>
        /// <param name="key">The resource key</param>
        /// <returns>The resource, or null for a key it doesn't hold</returns>
        T GetLocalizedResource<T>(string resourceSet, string key);
    }
}

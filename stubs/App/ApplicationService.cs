// Stand-in for the host application's toolkit: hands out the MEF exports of the host's container.
namespace PELVOVANCareToolkit.App
{
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;

    /// <summary>
    /// The host application's services, read from its CompositionContainer
    /// </summary>
    public class ApplicationService
    {
        /// <summary>
        /// The host's container
        /// </summary>
        private readonly CompositionContainer _container;

        /// <summary>
        /// Initializes a new instance of the ApplicationService class
        /// </summary>
        /// <param name="container">The host's container</param>
        public ApplicationService(CompositionContainer container)
        {
            this._container = container;
        }

        /// <summary>
        /// Gets the export of T.
        /// </summary>
        /// <typeparam name="T">The exported type</typeparam>
        /// <returns>The exported value, or null where there is none</returns>
        public T GetInstanceOf<T>() where T : class
        {
            var export = this._container.GetExports<T>().FirstOrDefault();
            return export == null ? null : export.Value;
        }
    }
}

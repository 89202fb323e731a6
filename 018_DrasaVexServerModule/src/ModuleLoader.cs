using Unity;
using DrasaVex.Core;

namespace DrasaVex.Server.Module
{
    /// <summary>
    /// Loads nothing; it exists so the module has a loader to register.
    /// </summary>
    public class ModuleLoader : IB2ModuleLoader
    {
        public ModuleLoader(IUnityContainer container)
        {
            
            _container = container;
            // Name is the runtime type's full name, matching the key B2Module registers this
            // loader under.
            Name = GetType().ToString();

        }
        private readonly IUnityContainer _container;

        public string Name { get; set; }

        public void Load()
        {

            // no current requirements to load model class, etc, however this method still needs to exist to implement the interface.

        }
    }
}

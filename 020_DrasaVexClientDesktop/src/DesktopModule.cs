/*
 * Registers ModuleLoader as a named IB2ModuleLoader in the Unity container given to the
 * constructor, once Initialize runs.
 */
using Unity;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop
{
    public class DesktopModule : IB2Module
    {
        private readonly IUnityContainer _container;

        public DesktopModule(IUnityContainer container)
        {
            _container = container;
        }
        
        public void Initialize()
        {
            // Keyed by full type name, so a resolve must pass that name or use ResolveAll.
            _container.RegisterType<IB2ModuleLoader, ModuleLoader>(typeof(ModuleLoader).FullName);
        }
     }
}

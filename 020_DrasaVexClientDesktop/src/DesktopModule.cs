using Unity;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop
{
    public class DesktopModule : IB2Module
    {
        private readonly IUnityContainer _сontainer;

        public DesktopModule(IUnityContainer container)
        {
            _сontainer = container;
        }
        
        public void Initialize()
        {
            // Named registration: callers must resolve with ModuleLoader's full type name. No
            // lifetime is given, so each resolve creates a new instance.
            _сontainer.RegisterType<IB2ModuleLoader, ModuleLoader>(typeof(ModuleLoader).FullName);
        }
     }
}

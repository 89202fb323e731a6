/*
 * Unity module entry point: Initialize registers ModuleLoaderService as the IB2ModuleLoader
 * implementation, named by that class's full type name.
 */
using Unity;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller
{
    public class MainModule : IB2Module
    {
        private readonly IUnityContainer _container;
        public MainModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            _container.RegisterType<IB2ModuleLoader, ModuleLoaderService>(typeof(ModuleLoaderService).FullName);
        }
    }
}

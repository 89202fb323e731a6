/*
 * Stores a Unity container and, once Initialize is called, registers a loader type and two service
 * instances in it under fixed names.
 */
using Unity;
using DrasaVex.Core;
using DrasaVex.Server.AppService;
using Csla.Server.Hosts;
using DrasaVex.InternalServices;

namespace DrasaVex.Server.Module
{
    public class B2Module : IB2Module
    {
        private readonly IUnityContainer _container;

        public B2Module(IUnityContainer container)
        {
            _container = container;
        }
        public void Initialize()
        {
            // Registered under the loader's full type name, so resolving it needs that same name
            // as key.
            _container.RegisterType<IB2ModuleLoader, ModuleLoader>(typeof(ModuleLoader).FullName);

            IAppService wcfportalAppService = new WcfAppService<WcfPortal>(null);
            // RegisterInstance makes every resolve under this name return this one object.
            _container.RegisterInstance("Server.WcfPortalAppService", wcfportalAppService);

            IAppService wcfqueriesAppService = new WcfQueriesAppService((B2WcfQueries)null);
            _container.RegisterInstance("Server.WcfQueriesAppService", wcfqueriesAppService);
        }
    }
}

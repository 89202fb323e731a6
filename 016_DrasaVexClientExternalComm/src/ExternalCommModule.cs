/*
 * Registers the module's loader with the Unity container when the module is initialized.
 */
using Unity;
using DrasaVex.Core;

namespace DrasaVex.Client.ExternalComm
{
    /// <summary>
    /// Считывание заглушки для регистрации сервисов-загрузчиков
    /// </summary>
    public class ExternalCommModule : IB2Module
    {
        private readonly IUnityContainer _container;
        public ExternalCommModule(IUnityContainer container)
        {
            _container = container;
        }

        public void Initialize()
        {
            // A named registration keyed by the loader's full type name, so it sits beside other
            // IB2ModuleLoader registrations and does not replace the unnamed default.
            _container.RegisterType<IB2ModuleLoader, ModuleLoader>(typeof(ModuleLoader).FullName);
        }
    }
}

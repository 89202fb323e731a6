using CommonServiceLocator;
using NLog;
using Prism.Events;
using Unity;
using Unity.ServiceLocation;

namespace DrasaVex.Core
{
    /// <summary>
    /// Start of the desktop client and of the application server: builds the container, makes it the
    /// current service locator, gives one event aggregator to all, and lets the subclass add its modules.
    /// The subclass then runs the loaders the modules registered (IB2ModuleLoader).
    /// </summary>
    public abstract class B2Bootstrapper
    {
        protected static readonly Logger Logger = LogManager.GetLogger("B2Bootstrapper");

        public IUnityContainer Container { get; private set; }

        public virtual void Run()
        {
            Logger.Info("Создание контейнера.");
            Container = new UnityContainer();
            Container.RegisterInstance(new EventAggregator());
            var locator = new UnityServiceLocator(Container);
            ServiceLocator.SetLocatorProvider(() => locator);
            Logger.Info("Настройка модулей.");
            ConfigureModules();
        }

        protected abstract void ConfigureModules();
    }

    /// <summary>A module registers its loader and services in the container.</summary>
    public interface IB2Module
    {
        void Initialize();
    }

    /// <summary>Registered by a module under its full type name; the bootstrapper runs every one.</summary>
    public interface IB2ModuleLoader
    {
        string Name { get; }
        void Load();
    }

    /// <summary>A service the application server starts and stops with itself.</summary>
    public interface IAppService
    {
        void RunService();
        void StopService();
    }
}

/*
 * Extends B2Bootstrapper for the service host. Its module configuration initialises a single
 * B2Module against the shared container. Run does the base bootstrapping, then loads every
 * IB2ModuleLoader registered in that container before returning.
 */
using System;using System.Collections.Generic;using System.ComponentModel;using System.Configuration.Install;using System.Linq;using System.Threading.Tasks;using Unity;using DrasaVex.Core;using DrasaVex.Server.Module;namespace DrasaVex.Server.WindowsService
{
    public class WinServiceBootstrapper : B2Bootstrapper
    {
        protected override void ConfigureModules()
        {
            var module = new B2Module(Container);
            try
            {
                module.Initialize();
            }
            catch
            {
                // Logs which module failed, then rethrows so the failure still reaches the caller
                // of Run.
                Logger.Error("Ошибка при инициализации модуля {0}.", module.GetType());
                throw;
            }
        }

        public override void Run()
        {
            base.Run();
            WaitWhileAllModuleLoadedAndContinue();
        }

        private void WaitWhileAllModuleLoadedAndContinue()
        {
            // The loading is waited on synchronously, so Run returns only after all loaders
            // finish. A loader exception stops the remaining loaders and surfaces from Wait
            // wrapped in an AggregateException.
            Task task = new Task(() =>
            {
                var modules = Container.ResolveAll<IB2ModuleLoader>();
                foreach (var moduleLoader in modules)
                {
                    try
                    {
                        moduleLoader.Load();
                    }
                    catch
                    {
                        Logger.Error("Ошибка при загрузке модуля {0}.", moduleLoader.Name);
                        throw;
                    }
                }
            });
            task.Start();
            task.Wait();
        }
    }
}

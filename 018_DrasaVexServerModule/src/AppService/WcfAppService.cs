/*
 * Runs one WCF service type in a ServiceHost that can be started, restarted and stopped.
 * RunService stops any current host, then builds a new one through the overridable CreateHost and
 * opens it. The new host is stored only after Open succeeds. StopService clears the field first
 * and closes the host, aborting it if Close throws. The subclass can host one given instance
 * instead of the per-type host.
 */
using System;
using System.ServiceModel;
using DrasaVex.Core;
using DrasaVex.InternalServices;
using NLog;

namespace DrasaVex.Server.AppService
{
    /// <summary>Hosts the WCF service T on the endpoints the server config names for it (system.serviceModel/services).</summary>
    public class WcfAppService<T> : IAppService
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Uri[] _baseAddresses;
        private ServiceHost _host;

        public WcfAppService(params Uri[] baseAddresses)
        {
            // A null params array becomes empty, so CreateHost never receives null.
            _baseAddresses = baseAddresses ?? new Uri[0];
        }

        protected virtual ServiceHost CreateHost(Uri[] baseAddresses) => new ServiceHost(typeof(T), baseAddresses);

        public void RunService()
        {
            StopService();
            var host = CreateHost(_baseAddresses);
            host.Open();
            _host = host;
            foreach (var endpoint in host.Description.Endpoints)
                Logger.Info("Служба {0} открыта: {1}", typeof(T).FullName, endpoint.Address);
        }

        public void StopService()
        {
            var host = _host;
            // The field is cleared before closing, so a second call returns at the null check.
            _host = null;
            if (host == null) return;
            try { host.Close(); }
            catch { host.Abort(); }
            Logger.Info("Служба {0} закрыта.", typeof(T).FullName);
        }
    }

    /// <summary>Hosts the query service IB2WcfQueries: the given instance, or one B2WcfQueries per call.</summary>
    public class WcfQueriesAppService : WcfAppService<B2WcfQueries>
    {
        private readonly B2WcfQueries _instance;

        public WcfQueriesAppService(B2WcfQueries instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// A null instance falls back to the type-based host built by the base class.
        /// </summary>
        protected override ServiceHost CreateHost(Uri[] baseAddresses) =>
            _instance == null ? base.CreateHost(baseAddresses) : new ServiceHost(_instance, baseAddresses);
    }
}

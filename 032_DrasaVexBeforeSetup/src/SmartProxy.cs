/*
 * A CSLA data portal proxy that sends every create, fetch, update and delete to the remote server
 * through a WcfProxy built from the application's appSettings. Each operation builds a fresh proxy
 * and forwards its arguments unchanged, except for the sync flag.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using Csla.DataPortalClient;
using Csla.Server;

namespace DrasaVex.BeforeSetup
{
    public class SmartProxy : IDataPortalProxy, IDataPortalServer
    {
        /// <summary>
        /// The proxy is built anew on each call from eight appSettings keys; objectType plays no
        /// part in choosing it.
        /// </summary>
        private WcfProxy GetProxy(Type objectType)
        {
            WcfProxy proxy = new WcfProxy(
                ConfigurationManager.AppSettings["ServerUrl"],
                ConfigurationManager.AppSettings["CloseTimeout"],
                ConfigurationManager.AppSettings["MaxBufferPoolSize"],
                ConfigurationManager.AppSettings["MaxBufferSize"],
                ConfigurationManager.AppSettings["MaxReceivedMessageSize"],
                ConfigurationManager.AppSettings["ReceiveTimeout"],
                ConfigurationManager.AppSettings["SendTimeout"],
                ConfigurationManager.AppSettings["WcfSecMode"]);

            return proxy;
        }

        /// <summary>
        /// Always reports a remote server, so the portal treats calls as crossing a process
        /// boundary.
        /// </summary>
        public bool IsServerRemote
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The caller's isSync flag is dropped; every forwarded call passes true, and the same
        /// holds for the other three operations.
        /// </summary>
        public Task<DataPortalResult> Create(Type objectType, object criteria, DataPortalContext context, bool isSync)
        {
            return GetProxy(objectType).Create(objectType, criteria, context, true);
        }

        public Task<DataPortalResult> Fetch(Type objectType, object criteria, DataPortalContext context, bool isSync)
        {
            return GetProxy(objectType).Fetch(objectType, criteria, context, true);
        }

        public Task<DataPortalResult> Update(object obj, DataPortalContext context, bool isSync)
        {
            // The type comes from the object itself, so a null obj throws here before anything
            // reaches the server.
            return GetProxy(obj.GetType()).Update(obj, context, true);
        }

        public Task<DataPortalResult> Delete(Type objectType, object criteria, DataPortalContext context, bool isSync)
        {
            return GetProxy(objectType).Delete(objectType, criteria, context, true);
        }
    }
}

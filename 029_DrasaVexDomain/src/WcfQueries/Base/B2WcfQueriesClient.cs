/*
 * Wraps a WCF channel to the IB2WcfQueries service. The constructors only pass an endpoint
 * configuration name, an address or a binding on to ClientBase. Both call methods forward a query
 * type and an argument object over the channel. The service signals a failure by returning an
 * Exception as its result, so each method checks the returned object and throws it wrapped in
 * WcfQueriesServerException. Any other result, including null, goes back to the caller unchanged.
 */
#region Using

using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using DrasaVex.InternalServices;

#endregion

namespace DrasaVex.Domain.WcfQueries.Base
{
    public class B2WcfQueriesClient : ClientBase<IB2WcfQueries>, IB2WcfQueries
    {
        #region Public Methods

        public B2WcfQueriesClient()
        {
        }

        public B2WcfQueriesClient(string aEndpointConfigurationName) : base(aEndpointConfigurationName)
        {
        }

        public B2WcfQueriesClient(string aEndpointConfigurationName, string aRemoteAddress) : 
            base(aEndpointConfigurationName, aRemoteAddress)
        {
        }

        public B2WcfQueriesClient(string aEndpointConfigurationName, EndpointAddress aRemoteAddress) : 
            base(aEndpointConfigurationName, aRemoteAddress)
        {
        }

        public B2WcfQueriesClient(Binding aBinding, EndpointAddress aRemoteAddress) : 
            base(aBinding, aRemoteAddress)
        {
        }

        /// <summary>
        /// Синхронный вызов однозапросного сервиса. 
        /// Если сервис вернул исключение, оно выбрасывается в виде WcfQueriesServerException.
        /// </summary>
        public object SingleCall(int aQueryType, object aArgs)
        {
            object lResult = null;

            // The result comes back as a plain object, so its shape depends on the query type that
            // was sent.
            lResult = Channel.SingleCall(aQueryType, aArgs);

            // A returned exception is treated as a server failure rather than as a value, which
            // keeps callers from mistaking it for data.
            Exception lException = lResult as Exception;
            if (lException != null)
                throw new WcfQueriesServerException(lException);
            return lResult;
        }

        /// <summary>
        /// Синхронный вызов однозапросного сервиса решателя. 
        /// Если сервис вернул исключение, оно выбрасывается в виде WcfQueriesServerException.
        /// </summary>
        public object SingleSolverCall(int aQueryType, object aArgs)
        {
            // Follows the same contract as SingleCall but uses the service's solver operation.
            object lResult = Channel.SingleSolverCall(aQueryType, aArgs);
            Exception lException = lResult as Exception;
            if (lException != null)
                throw new WcfQueriesServerException(lException);
            return lResult;
        }

        #endregion
    }
}

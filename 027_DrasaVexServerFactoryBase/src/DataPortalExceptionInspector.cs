using System;
using Csla.Server;
using NLog;

namespace DrasaVex.Server.Factory.Base
{
    /// <summary>
    /// Runs on the server for every failed data request. It logs the original error, then rethrows
    /// it wrapped, so the client receives GenericBusinessException.
    /// </summary>
    public class DataPortalExceptionInspector : IDataPortalExceptionInspector
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public DataPortalExceptionInspector()
        {
        }

        /// <summary>
        /// Intercept exceptions on server side of all CSLA DataPortal calls.
        /// </summary>
        public void InspectException(Type objectType, object businessObject, object criteria, string methodName, Exception ex)
        {
            Logger.Error(ex);

            // we can wrap the exception to control what gets returned to the client
            throw new GenericBusinessException(ex);
        }
    }
}

/*
 * Serves as the CSLA client proxy that LoadWcfConfig registers under CslaDataPortalProxy. Each
 * operation creates a new WcfProxy from the appSettings values current at that moment and forwards
 * to it, passing true for isSync whatever the caller supplied.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using Csla;
using Csla.Core;
using Csla.DataPortalClient;
using Csla.Reflection;
using Csla.Security;
using Csla.Server;

namespace DrasaVex.Client.Cli
{
  // Прокси портала данных: передаёт вызовы в WcfProxy с параметрами канала из appSettings
  public class SmartProxy : Csla.DataPortalClient.IDataPortalProxy, Csla.Server.IDataPortalServer
  {
    private WcfProxy GetProxy(Type objectType)
    {
      // Missing settings arrive as null; none of these strings is parsed until WcfProxy builds its
      // binding.
      WcfProxy result =  new WcfProxy(ConfigurationManager.AppSettings["ServerUrl"],
        ConfigurationManager.AppSettings["CloseTimeout"],
        ConfigurationManager.AppSettings["MaxBufferPoolSize"],
        ConfigurationManager.AppSettings["MaxBufferSize"],
        ConfigurationManager.AppSettings["MaxReceivedMessageSize"],
        ConfigurationManager.AppSettings["ReceiveTimeout"],
        ConfigurationManager.AppSettings["SendTimeout"],
        ConfigurationManager.AppSettings["WcfSecMode"]);
      return result;
    }


    /// <summary>
    /// Tells CSLA that the portal runs on a remote server.
    /// </summary>
    public bool IsServerRemote { get { return true; } }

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
      return GetProxy(obj.GetType()).Update(obj, context, true);
    }

    public Task<DataPortalResult> Delete(Type objectType, object criteria, DataPortalContext context, bool isSync)
    {
      return GetProxy(objectType).Delete(objectType, criteria, context, true);
    }
  }
}

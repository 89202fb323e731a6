/*
 * Exists only to make a round trip through the data portal to the factory named in its
 * ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.PingAppServer.Info
{
    //class declaration
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PingAppServer.Info.PingAppServerInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PingAppServerInfo : ReadOnlyBase<PingAppServerInfo>
    {
        #region Business Properties and Methods

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static void Ping()
        {
            // Takes no criteria and throws away the fetched object, so the caller learns only
            // whether the call returned or threw.
            DataPortal.Fetch<PingAppServerInfo>();
        }

        #endregion
    } // class definition end
}

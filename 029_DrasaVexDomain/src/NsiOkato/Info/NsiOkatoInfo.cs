/*
 * Read-only record with an int key, a code and a name, loaded by the factory named in its
 * attribute. Besides serving as an item of NsiOkatoInfoList, it can be fetched on its own by code
 * through GetOkatoByCode.
 */
using System;
using System.Security.Principal;
using Csla;
using Csla.DataPortalClient;
using Csla.Serialization;
using Csla.Security;
using Csla.Server;
using DrasaVex.Domain.NsiOkato.Info;

namespace DrasaVex.Domain.NsiOkato.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkato.Info.NsiOkatoInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiOkatoInfo : ReadOnlyBase<NsiOkatoInfo>
    {
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);

        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public string Name
        {
            get { return GetProperty(NameProperty); }
        }


        /// <summary>
        /// The code string itself is the criteria, so the factory's fetch overload that takes a
        /// string answers this call.
        /// </summary>
        public static NsiOkatoInfo GetOkatoByCode(string code)
        {
            return DataPortal.Fetch<NsiOkatoInfo>(code);
        }
    }
}

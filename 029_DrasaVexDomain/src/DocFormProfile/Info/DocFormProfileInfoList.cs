/*
 * Read-only list of DocFormProfileInfo rows. GetList passes the optional form id, null included,
 * as the fetch criteria, and the ObjectFactory attribute names the factory that performs the
 * fetch.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.DocFormProfile.Info
{
    [Serializable]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocFormProfile.Info.DocFormProfileInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFormProfileInfoList : ReadOnlyListBase<DocFormProfileInfoList, DocFormProfileInfo>
    {
        public static DocFormProfileInfoList GetList(Guid? docFormId)
        {
            return DataPortal.Fetch<DocFormProfileInfoList>(docFormId);
        }
    }
}

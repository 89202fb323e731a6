/*
 * Read-only list of DocCollabInfo entries. GetList hands the criteria to DataPortal.Fetch, and the
 * ObjectFactory attribute routes that fetch to the named SQL Server factory type.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.DocCollab.Criteria;

namespace DrasaVex.Domain.DocCollab.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocCollab.Info.DocCollabInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocCollabInfoList : ReadOnlyListBase<DocCollabInfoList, DocCollabInfo>
    {
        public static DocCollabInfoList GetList(DocCollabCriteria criteria)
        {
            return DataPortal.Fetch<DocCollabInfoList>(criteria);
        }
    }
}

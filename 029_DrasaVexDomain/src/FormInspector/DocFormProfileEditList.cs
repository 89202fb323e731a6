/*
 * Loads the profile rows of one document form. The ObjectFactory attribute makes the CSLA data
 * portal send the fetch to the named factory type, with the form id as criteria.
 */
using Csla;
using System;
using Csla.Server;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.DocFormProfileEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFormProfileEditList : BusinessListBase<DocFormProfileEditList, DocFormProfileEdit>
    {
        public static DocFormProfileEditList GetList(Guid docFormId)
        {
            return DataPortal.Fetch<DocFormProfileEditList>(docFormId);
        }

        public static DocFormProfileEditList Save(DocFormProfileEditList lst)
        {
            return null;
        }
    }
}

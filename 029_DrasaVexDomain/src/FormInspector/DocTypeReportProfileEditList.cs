/*
 * Loads the report profile entries of one document type through the CSLA data portal. The portal
 * passes the type id as criteria to the factory named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable()]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.DocTypeReportProfileEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocTypeReportProfileEditList
        : Csla.BusinessListBase<DocTypeReportProfileEditList, DocTypeReportProfileEdit>
    {
        public static DocTypeReportProfileEditList GetList(Guid docTypeId)
        {
            return DataPortal.Fetch<DocTypeReportProfileEditList>(docTypeId);
        }
    }
}

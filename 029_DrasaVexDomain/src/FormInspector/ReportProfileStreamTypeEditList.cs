/*
 * Editable list of ReportStreamTypeEdit items chosen for a given document type, filled by its
 * named object factory.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.ReportProfileStreamTypeEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportProfileStreamTypeEditList : BusinessListBase<ReportProfileStreamTypeEditList, ReportStreamTypeEdit>
    {
        #region Business Methods
        /// <summary>
        /// Sends docTypeId as criteria through the data portal; items share their element type with
        /// ReportStreamTypeEditList.
        /// </summary>
        public static ReportProfileStreamTypeEditList get(System.Guid docTypeId)
        {
            return Csla.DataPortal.Fetch<ReportProfileStreamTypeEditList>(docTypeId);
        }
        #endregion
    }

}

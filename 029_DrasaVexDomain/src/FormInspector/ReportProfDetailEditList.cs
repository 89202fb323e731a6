/*
 * Editable list of ReportProfDetailEdit children, filled by the factory class named in its
 * ObjectFactory attribute.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.ReportProfDetailEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportProfDetailEditList : BusinessListBase<ReportProfDetailEditList, ReportProfDetailEdit>
    {
        #region Business Methods
        /// <summary>
        /// Passes formID as the Fetch criteria, so the factory picks which rows to load for that
        /// one form.
        /// </summary>
        public static ReportProfDetailEditList GetList(System.Guid formID)
        {
            return Csla.DataPortal.Fetch<ReportProfDetailEditList>(formID);
        }
        #endregion
    }

}

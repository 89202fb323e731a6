/*
 * Editable list of ReportStreamTypeEdit items, fetched through its named object factory by one of
 * two entry points.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.ReportStreamTypeEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamTypeEditList : BusinessListBase<ReportStreamTypeEditList, ReportStreamTypeEdit>
    {
        #region Business Methods
        /// <summary>
        /// Fetches with no criteria, so the factory's parameterless fetch decides what to load.
        /// </summary>
        public static ReportStreamTypeEditList GetReportStreamTypes()
        {
            return Csla.DataPortal.Fetch<ReportStreamTypeEditList>();
        }
        /// <summary>
        /// Passes the bool as criteria, so the factory's bool overload is used instead.
        /// </summary>
        public static ReportStreamTypeEditList GetReportStreamTypes(bool b)
        {
            return Csla.DataPortal.Fetch<ReportStreamTypeEditList>(b);
        }
        #endregion
    }

}

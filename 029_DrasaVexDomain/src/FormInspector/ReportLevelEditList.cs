/*
 * Fetches report levels by a string criteria and saves them. The CSLA data portal routes both
 * calls to the factory named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable()]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.ReportLevelEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportLevelEditList
        : Csla.BusinessListBase<ReportLevelEditList, ReportLevelEdit>
    {
        public static ReportLevelEditList GetList(string criteria)
        {
            return DataPortal.Fetch<ReportLevelEditList>(criteria);
        }

        /// <summary>
        /// Keep the returned list, since the data portal may return a new instance.
        /// </summary>
        public static ReportLevelEditList Save(ReportLevelEditList list)
        {
            return DataPortal.Update(list) as ReportLevelEditList;
        }
    }
}

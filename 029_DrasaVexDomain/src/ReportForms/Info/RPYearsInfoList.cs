/*
 * Read-only list of year entries stored as strings, fetched through the CSLA data portal from the
 * factory type named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.RPYearsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RPYearsInfoList : ReadOnlyListBase<RPYearsInfoList, RPYearsInfo>
    {
        public static RPYearsInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<RPYearsInfoList>();
        }
    }

    [Serializable]
    public class RPYearsInfo : ReadOnlyBase<RPYearsInfo>
    {
        public static readonly PropertyInfo<string> pYear = RegisterProperty<string>(c => c.Year);

        /// <summary>
        /// Year is loaded once here and stays fixed; no friendly name is registered for it, so CSLA
        /// falls back to the property name.
        /// </summary>
        public RPYearsInfo(string aYear)
        {
            LoadProperty(pYear, aYear);
        }

        public string Year
        {
            get { return GetProperty(pYear); }
        }
    }
}

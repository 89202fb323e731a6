/*
 * Read-only list of report stream types, each with a Guid Id, a display name and an integer code,
 * fetched through the CSLA data portal from the factory type named in the ObjectFactory attribute.
 * Items are filled once by their constructor and expose getters only.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.ReportStreamTypeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamTypeInfoList : ReadOnlyListBase<ReportStreamTypeInfoList, ReportStreamTypeInfo>
    {
        public static ReportStreamTypeInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<ReportStreamTypeInfoList>();
        }
    }

    [Serializable]
    public class ReportStreamTypeInfo : ReadOnlyBase<ReportStreamTypeInfo>
    {
        public static readonly PropertyInfo<Guid> pId = RegisterProperty<Guid>(c => c.Id, "ID");
        public static readonly PropertyInfo<string> pReportTypeName = RegisterProperty<string>(c => c.ReportTypeName, "Наименование типа комплекта отчетности");
        public static readonly PropertyInfo<int> pCode = RegisterProperty<int>(c => c.Code, "Код типа комплекта отчетности");

        /// <summary>
        /// Arguments map in order to Id, name and code; LoadProperty stores them directly without
        /// running business or authorization rules, which suits a read-only object built by the
        /// factory.
        /// </summary>
        public ReportStreamTypeInfo(Guid aID, string aReportTypeName, int aCode)
        {
            LoadProperty(pId, aID);
            LoadProperty(pReportTypeName, aReportTypeName);
            LoadProperty(pCode, aCode);
        }
        public Guid Id
        {
            get { return GetProperty(pId); }
        }

        public string ReportTypeName
        {
            get { return GetProperty(pReportTypeName); }
        }

        public int Code
        {
            get { return GetProperty(pCode); }
        }
    }

}

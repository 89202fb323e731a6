/*
 * Defines HeadInfoList, fetched through the CSLA data portal with the given criteria, and
 * PersonNameInfo, the shared read-only record of Id, short name and full name that HeadInfo and
 * the item types of the other person lists extend. Values are set once in the constructor with
 * LoadProperty and are only read afterwards through GetProperty, so items cannot be edited after
 * the factory builds them.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.HeadInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class HeadInfoList : ReadOnlyListBase<HeadInfoList, HeadInfo>
    {
        public static HeadInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<HeadInfoList>(criteria);
        }
    }

    [Serializable]
    public class PersonNameInfo : ReadOnlyBase<PersonNameInfo>
    {
        /// <summary>
        /// These are registered against PersonNameInfo, so every derived item type shares these
        /// three property slots; the string is the friendly name CSLA reports for the property.
        /// </summary>
        public static readonly PropertyInfo<Guid> pID = RegisterProperty<Guid>(p => p.Id, "ID имени");
        public static readonly PropertyInfo<string> pShortName = RegisterProperty<string>(p => p.ShortName, "Фамилия И.О.");
        public static readonly PropertyInfo<string> pFullName = RegisterProperty<string>(p => p.FullName, "Фамилия Имя Отчество");

        public PersonNameInfo(Guid Id, string ShortName, string FullName)
        {
            LoadProperty(pID, Id);
            LoadProperty(pShortName, ShortName);
            LoadProperty(pFullName, FullName);
        }

        public Guid Id
        {
            get { return GetProperty(pID); }
        }

        public string ShortName
        {
            get { return GetProperty(pShortName); }
        }

        public string FullName
        {
            get { return GetProperty(pFullName); }
        }

    }

    [Serializable]
    public class HeadInfo : PersonNameInfo
    {
        public HeadInfo(Guid Id, string ShortName, string FullName)
            : base(Id, ShortName, FullName)
        {
        }
    }
}

/*
 * Read-only snapshot of one report period together with its report level, loaded by
 * ReportPeriodInfoFactory. GetById wraps the period Guid in a ReportPeriodByID criteria object and
 * sends it through DataPortal.Fetch, which returns the filled instance. Period fields such as
 * name, alias, index and dates sit beside copies of the level's id, parent id, alias, type, names,
 * navigation order and visibility. A caller therefore gets both without fetching ReportLevelInfo
 * separately.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportLevel.Info;

namespace DrasaVex.Domain.ReportPeriod.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Info.ReportPeriodInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]  
    /// <summary>
    /// Информация об отчетном периоде
    /// </summary>
    public class ReportPeriodInfo : ReadOnlyBase<ReportPeriodInfo>
    {
        /// <summary>
        /// Most getters use ReadProperty, which skips CSLA read authorization. PeriodName,
        /// B2WLevelId and PeriodFullName use GetProperty, so only those three return their type
        /// default to a caller whose read is denied.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }
        //---
        public static readonly PropertyInfo<string> PeriodNameProperty = RegisterProperty<string>(c => c.PeriodName);
        public string PeriodName
        {
            get { return GetProperty(PeriodNameProperty); }
        }
        //---
        public static readonly PropertyInfo<string> PeriodAliasProperty = RegisterProperty<string>(c => c.PeriodAlias);
        public string PeriodAlias
        {
            get { return ReadProperty(PeriodAliasProperty); }
        }
        //---
        public static readonly PropertyInfo<short?> PeriodIndexProperty = RegisterProperty<short?>(c => c.PeriodIndex);
        public short? PeriodIndex
        {
            get { return ReadProperty(PeriodIndexProperty); }
        }
        //---
        public static readonly PropertyInfo<DateTime?> BeginDateProperty = RegisterProperty<DateTime?>(c => c.BeginDate);
        public DateTime? BeginDate
        {
            get { return ReadProperty(BeginDateProperty); }
        }
        //---
        public static readonly PropertyInfo<DateTime?> EndDateProperty = RegisterProperty<DateTime?>(c => c.EndDate);
        public DateTime? EndDate
        {
            get { return ReadProperty(EndDateProperty); }
        }
        //---
        public static readonly PropertyInfo<Guid> ReportLevelIdProperty = RegisterProperty<Guid>(c => c.ReportLevelId);
        public Guid ReportLevelId
        {
            get { return ReadProperty(ReportLevelIdProperty); }
        }
        //---
        public static readonly PropertyInfo<Guid> ReportLevelParentIdProperty = RegisterProperty<Guid>(c => c.ReportLevelParentId);
        public Guid ReportLevelParentId
        {
            get { return ReadProperty(ReportLevelParentIdProperty); }
        }
        //---
        public static readonly PropertyInfo<string> ReportLevelAliasProperty = RegisterProperty<string>(c => c.ReportLevelAlias);
        public string ReportLevelAlias
        {
            get { return ReadProperty(ReportLevelAliasProperty); }
        }
        //---
        public static readonly PropertyInfo<PeriodType> ReportLevelTypeProperty = RegisterProperty<PeriodType>(c => c.ReportLevelType);
        public PeriodType ReportLevelType
        {
            get { return ReadProperty(ReportLevelTypeProperty); }
        }
        //---
        public static readonly PropertyInfo<string> ReportLevelTypeStrProperty = RegisterProperty<string>(c => c.ReportLevelTypeStr);
        public string ReportLevelTypeStr
        {
            get { return ReadProperty(ReportLevelTypeStrProperty); }
        }
        //---
        public static readonly PropertyInfo<string> ReportLevelNameProperty = RegisterProperty<string>(c => c.ReportLevelName);
        public string ReportLevelName
        {
            get { return ReadProperty(ReportLevelNameProperty); }
        }
        //---
        public static readonly PropertyInfo<string> ReportLevelAltNameProperty = RegisterProperty<string>(c => c.ReportLevelAltName);
        public string ReportLevelAltName
        {
            get { return ReadProperty(ReportLevelAltNameProperty); }
        }
        //---
        public static readonly PropertyInfo<int> ReportLevelNavOrderNumProperty = RegisterProperty<int>(c => c.ReportLevelNavOrderNum);
        public int ReportLevelNavOrderNum
        {
            get { return ReadProperty(ReportLevelNavOrderNumProperty); }
        }
        //---
        public static readonly PropertyInfo<bool> ReportLevelVisibleProperty = RegisterProperty<bool>(c => c.ReportLevelVisible);
        public bool ReportLevelVisible
        {
            get { return ReadProperty(ReportLevelVisibleProperty); }
        }
        //---
        public static readonly PropertyInfo<int?> B2WLevelIdProperty = RegisterProperty<int?>(c => c.B2WLevelId);
        public int? B2WLevelId
        {
            get { return GetProperty(B2WLevelIdProperty); }
        }
        //---
        public static readonly PropertyInfo<string> PeriodFullNameProperty = RegisterProperty<string>(c => c.PeriodFullName);
        public string PeriodFullName
        {
            get { return GetProperty(PeriodFullNameProperty); }
            private set { LoadProperty(PeriodFullNameProperty, value); }
        }

        /// <summary>
        /// Wrapping the Guid in ReportPeriodByID lets the factory tell this fetch apart from others
        /// by argument type. Failures inside the factory reach the caller as a DataPortalException.
        /// </summary>
        public static ReportPeriodInfo GetById(Guid reportPeriodId)
        {
            return DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(reportPeriodId));
        }


        // Для Csla. Фабрикам требуются конструкторы по умолчанию 
        public ReportPeriodInfo(){}


    }
}

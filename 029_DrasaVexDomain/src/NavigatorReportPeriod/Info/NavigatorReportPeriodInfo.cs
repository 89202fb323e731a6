/*
 * Holds one read-only row of the navigator's report period view. The row carries the report
 * stream, level and tax payer Guids, the period and level labels, nullable document counts by
 * stage, the item type and a SolvPower decorator. Each value is a CSLA managed property exposed
 * through a getter only, so callers cannot change it. Some getters use ReadProperty and others
 * GetProperty, and the two differ in whether CSLA's read authorization rules are applied.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportPeriod.Info
{
	/// <summary>
	/// Serializable so instances can travel across the CSLA data portal, for example inside
	/// NavigatorReportPeriodInfoList.
	/// </summary>
	[Serializable]
	public class NavigatorReportPeriodInfo : ReadOnlyBase<NavigatorReportPeriodInfo>
	{
		#region Properties

        //СВ-05-22
        
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>( p => p.Id);
		public Guid Id
		{
			// ReadProperty returns the stored value without checking any authorization rule.
			get { return ReadProperty(IdProperty); }
		}

        public static readonly PropertyInfo<string> LevelNameProperty = RegisterProperty<string>(p => p.LevelName);
        public string LevelName
        {
            // GetProperty checks read authorization first; if a rule denies access, CSLA returns
            // the type's default value, here null, instead of the stored name.
            get { return GetProperty(LevelNameProperty); }
        }

        /// <summary>
        /// The second argument is the friendly display name CSLA attaches to this property.
        /// </summary>
        public static readonly PropertyInfo<string> PeriodAliasProperty = RegisterProperty<string>(p => p.PeriodAlias, "Номер периоду");
        public string PeriodAlias
        {
            get { return ReadProperty(PeriodAliasProperty); }
           
        }

        /// <summary>
        /// Nullable, so a missing count stays null rather than reading as zero; the ready and sent
        /// counts below work the same way.
        /// </summary>
        public static readonly PropertyInfo<int?> DocumnetsInProgressProperty = RegisterProperty<int?>(p => p.DocumnetsInProgress);
        public int? DocumnetsInProgress
        {
            get { return GetProperty(DocumnetsInProgressProperty); }
        }

        public static readonly PropertyInfo<int?> DocumentsReadyProperty = RegisterProperty<int?>(p => p.DocumentsReady);
        public int? DocumentsReady
        {
            get { return ReadProperty(DocumentsReadyProperty); }
        }

        public static readonly PropertyInfo<int?> DocumentsSentProperty = RegisterProperty<int?>(p => p.DocumentsSent);
        public int? DocumentsSent
        {
            get { return ReadProperty(DocumentsSentProperty); }
        }

        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(p => p.ItemType);
        public NavigatorItemType ItemType
        {
            get { return ReadProperty(ItemTypeProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(p => p.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        public static readonly PropertyInfo<Guid> ReportLevelIdProperty = RegisterProperty<Guid>(p => p.ReportLevelId);
        public Guid ReportLevelId
        {
            get { return ReadProperty(ReportLevelIdProperty); }
        }
        
        public static readonly PropertyInfo<string> ReportLevelAliasProperty = RegisterProperty<string>(p => p.ReportLevelAlias);
        public string ReportLevelAlias
        {
            get { return ReadProperty(ReportLevelAliasProperty); }
        }

        public static readonly PropertyInfo<string> ReportLevelTypeProperty = RegisterProperty<string>(p => p.ReportLevelType);
        public string ReportLevelType
        {
            get { return ReadProperty(ReportLevelTypeProperty); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(p => p.TaxPayerId,"Тип платника");
        public Guid TaxPayerId
        {
            // Read through authorization rules, so a denied read yields the Guid default rather
            // than the stored id.
            get { return GetProperty(TaxPayerIdProperty); }
        }

        #region Навигатор ЕДВВ
        /// <summary>
        /// Декоратор. Чи мають право ідити далі в роботу
        /// </summary>
        public static readonly PropertyInfo<SolvPower> LicDecorProperty = RegisterProperty<SolvPower>(p => p.LicDecor);
        /// <summary>
        /// Декоратор. Чи мають право ідити далі в роботу
        /// </summary>
        public SolvPower LicDecor
        {
            // Like LevelName, this passes through read authorization, so a denied caller sees the
            // default SolvPower value.
            get { return GetProperty(LicDecorProperty); }
        }
        #endregion

        //END СВ-05-22

        #endregion
    }
}

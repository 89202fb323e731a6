/*
 * Holds one set of reporting settings as a CSLA editable business object: taxpayer, receivers,
 * signers and agency-specific fields, kept as managed properties. Instances come from
 * NewReportStream or GetReportStreamEdit through the data portal, and the ObjectFactory attribute
 * names the server factory type for those calls. After editing codes, RefreshDisplayName derives
 * ReportStreamName, and ReportStreamShortName when AutoName is on, in the form "[codes] short
 * name". GetReportStreamFullName builds that same format without an instance, and
 * GetShortDisplayName strips the bracket part off again. Rules registered in AddBusinessRules are
 * exposed to DevExpress editors through the IDXDataErrorInfo methods.
 */
using System;
using System.Text.RegularExpressions;
using Csla;
using Csla.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
using Csla.Rules;
using Csla.Rules.CommonRules;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DrasaVex.Domain.ReportStream.Edit
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
	/// <summary>
	/// Комплект отчетности.
	/// </summary>
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Edit.ReportStreamEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class ReportStreamEdit : BusinessBase<ReportStreamEdit>, IDXDataErrorInfo
	{
		#region Поля

		/// <summary>
		/// Идентификатор отчета. 16-ричное, например, 3dc62062-b4aa-e149-8496-4294c0a82329.
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		/// <summary>
		/// Идентификатор налогоплательщика.
		/// </summary>
		public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
		/// <summary>
		/// Тип налогоплательщика
		/// </summary>
		public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeValueProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerTypeValue);
		/// <summary>
		/// ИНН налогоплательщика.
		/// </summary>
		public static readonly PropertyInfo<string> TaxPayerInnProperty = RegisterProperty<string>(c => c.TaxPayerInn);
		/// <summary>
		/// КПП налогоплательщика.
		/// </summary>
		public static readonly PropertyInfo<string> TaxPayerKppProperty = RegisterProperty<string>(c => c.TaxPayerKpp);
		/// <summary>
		/// Наименование налогоплательщика.
		/// </summary>
		public static readonly PropertyInfo<string> TaxPayerNameProperty = RegisterProperty<string>(c => c.TaxPayerName);
        /// <summary>
        /// Тип комплекта отчетности
        /// </summary>
		public static readonly PropertyInfo<ReportStreamType?> ReportStreamTypeProperty = RegisterProperty<ReportStreamType?>(c => c.ReportStreamTypeValue, "Тип комплекта отчетности");
        /// <summary>
        /// Полное наименование комплекта отчетности.
        /// </summary>
		public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        /// <summary>
        /// Краткое наименование комплекта отчетности.
        /// </summary>
		public static readonly PropertyInfo<string> ReportStreamShortNameProperty = RegisterProperty<string>(c => c.ReportStreamShortName);

        /// <summary>
        /// Код удаленного узла вручения (НО представителя плательщика) (DeliveryKpp).
        /// </summary>
        public static readonly PropertyInfo<string> DeliveryKppProperty = RegisterProperty<string>(c => c.DeliveryKpp);

        /// <summary>
        /// Идентификатор получателя (первого).
        /// </summary>
		public static readonly PropertyInfo<Guid> ReceiverIdProperty = RegisterProperty<Guid>(c => c.ReceiverId);

		/// <summary>
		/// Идентификатор получателя (второго).
		/// </summary>
		public static readonly PropertyInfo<Guid?> ReceiverId2Property = RegisterProperty<Guid?>(c => c.ReceiverId2);

		/// <summary>
		/// Код Подразделения ФСС.
		/// </summary>
		public static readonly PropertyInfo<string> FssSubCodeProperty = RegisterProperty<string>(c => c.FssSubCode);

		/// <summary>
		/// Номер Фонда ТФОМС.
		/// </summary>
		public static readonly PropertyInfo<string> TfomsNumberProperty = RegisterProperty<string>(c => c.TfomsNumber);

		/// <summary>
		/// ОКАТО.
		/// </summary>
		public static readonly PropertyInfo<string> OkatoProperty = RegisterProperty<string>(c => c.Okato);

		/// <summary>
		/// ОКТМО.
		/// </summary>
		public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);

		/// <summary>
		/// Идентификатор подписанта (руководитель).
		/// </summary>
		public static readonly PropertyInfo<Guid?> HeadSignIdProperty = RegisterProperty<Guid?>(c => c.HeadSignId);

		/// <summary>
		/// Является ли подписант (руководитель) - руководителем.
		/// </summary>
		public static readonly PropertyInfo<bool> IsHeadSignProperty = RegisterProperty<bool>(c => c.IsHeadSign);

		/// <summary>
		/// Идентификатор подписанта (представитель).
		/// </summary>
		public static readonly PropertyInfo<Guid?> EnvoySignIdProperty = RegisterProperty<Guid?>(c => c.EnvoySignId);

		/// <summary>
		/// Является ли подписант (представитель) - представителем.
		/// </summary>
		public static readonly PropertyInfo<bool> IsEnvoySignProperty = RegisterProperty<bool>(c => c.IsEnvoySign);

		/// <summary>
		/// Идентификатор подписанта (главный бухгалтер).
		/// </summary>
		public static readonly PropertyInfo<Guid?> AccGeneralSignIdProperty = RegisterProperty<Guid?>(c => c.AccGeneralSignId);

		/// <summary>
		/// Является ли подписант (главный бухгалтер) - главным бухгалтером.
		/// </summary>
		public static readonly PropertyInfo<bool> IsAccGeneralSignProperty = RegisterProperty<bool>(c => c.IsAccGeneralSign);

		/// <summary>
		/// Идентификатор подписанта (исполнитель).
		/// </summary>
		public static readonly PropertyInfo<Guid?> ExecutorSignIdProperty = RegisterProperty<Guid?>(c => c.ExecutorSignId);

		/// <summary>
		/// Является ли подписант (исполнитель) - исполнителем.
		/// </summary>
		public static readonly PropertyInfo<bool> IsExecutorSignProperty = RegisterProperty<bool>(c => c.IsExecutorSign);

		/// <summary>
		/// Пользовательский код юр. лица.
		/// </summary>
		public static readonly PropertyInfo<Guid> TaxPayerSubjectIdProperty = RegisterProperty<Guid>(c => c.TaxPayerSubjectId);

		/// <summary>
		/// Автоматическое формирование имени.
		/// </summary>
		public static readonly PropertyInfo<bool> AutoNameProperty = RegisterProperty<bool>(c => c.AutoName);

		#region Для АСК НДС

		/// <summary>
		/// Код получателя.
		/// </summary>
		public static readonly PropertyInfo<string> ReceiverCodeProperty = RegisterProperty<string>(c => c.ReceiverCode);

		/// <summary>
		/// Имя получателя.
		/// </summary>
		public static readonly PropertyInfo<string> ReceiverNameProperty = RegisterProperty<string>(c => c.ReceiverName);

		/// <summary>
		/// Код второго получателя.
		/// </summary>
		public static readonly PropertyInfo<string> ReceiverCode2Property = RegisterProperty<string>(c => c.ReceiverCode2);

		/// <summary>
		/// Имя второго получателя.
		/// </summary>
		public static readonly PropertyInfo<string> ReceiverName2Property = RegisterProperty<string>(c => c.ReceiverName2);

		#endregion

		#region Для OFR

        /// <summary>
        /// Идентификатор абонента ОФР.
        /// </summary>
		public static readonly PropertyInfo<string> OfrAbonentCodeProperty = RegisterProperty<string>(c => c.OfrAbonentCode);

        /// <summary>
        /// Тип декларанта.
        /// </summary>
		public static readonly PropertyInfo<int?> OfrDeclarantTypeProperty = RegisterProperty<int?>(c => c.OfrDeclarantType);

        /// <summary>
        /// SWIFT-код зарубежного банка.
        /// </summary>
		public static readonly PropertyInfo<string> SwiftCodeProperty = RegisterProperty<string>(c => c.SwiftCode);

        /// <summary>
        /// BIC.
        /// </summary>
		public static readonly PropertyInfo<string> OfrNationalBicProperty = RegisterProperty<string>(c => c.OfrNationalBic);

        /// <summary>
        /// Номер регистрации (идентификатор) в иностранном налоговом органе (global intermediary identification number (GIIN)).
        /// </summary>
		public static readonly PropertyInfo<string> OfrForeignTaxCodeProperty = RegisterProperty<string>(c => c.OfrForeignTaxCode, "Номер регистрации (идентификатор) в иностранном налоговом органе (GIIN)");

        /// <summary>
        /// Наименование абонента латинскими буквами.
        /// </summary>
		public static readonly PropertyInfo<string> OfrForeignNameProperty = RegisterProperty<string>(c => c.OfrForeignName, "Наименование абонента латинскими буквами");
		
        #endregion

        #region Для ПФР

        /// <summary>
        /// Номер ТФОМС.
        /// </summary>
		public static readonly PropertyInfo<string> TfomsNumberSelfProperty = RegisterProperty<string>(c => c.TfomsNumberSelf);

        /// <summary>
        /// Является ли второй получатель отчетности - СФР.
        /// </summary>
		public static readonly PropertyInfo<bool> IsSecondReceiverProperty = RegisterProperty<bool>(c => c.IsSecondReceiver);

		#endregion

		#region Для Росфинмониторинга

		/// <summary>
		/// ИНН/ОГРН юрлица/ИП для Росфинмониторинга.
		/// </summary>
		public static readonly PropertyInfo<string> RfmIdentifierProperty = RegisterProperty<string>(c => c.RfmIdentifier);

		#endregion

		#region Для Росалкогольрегулирование

        /// <summary>
        /// Последний месяц в кармане ответственности.
        /// </summary>
		public static readonly PropertyInfo<int?> LastMonthProperty = RegisterProperty<int?>(c => c.LastMonth);

        /// <summary>
        /// Последний год в кармане ответственности.
        /// </summary>
		public static readonly PropertyInfo<int?> LastYearProperty = RegisterProperty<int?>(c => c.LastYear);

        /// <summary>
        /// Лицензии для отчетности в Росалкогольрегулирование.
        /// </summary>
		public static readonly PropertyInfo<ReportStreamOfrLicenseEditList> LicensesProperty = RegisterProperty<ReportStreamOfrLicenseEditList>(c => c.Licenses);

        #endregion

        #region FATCA

        /// <summary>
        /// Пароль для входа в ПК ЕИАС.
        /// </summary>
        public static readonly PropertyInfo<string> FatcaPasswordProperty = RegisterProperty<string>(c => c.FatcaPassword);

        /// <summary>
        /// Email сотрудника для входа в почту в ПК ЕИАС.
        /// </summary>
        public static readonly PropertyInfo<string> FatcaMailProperty = RegisterProperty<string>(c => c.FatcaMail);

        #endregion

        #endregion

        #region Свойства

        /// <summary>
        /// Идентификатор отчета. 16-ричное, например, 3dc62062-b4aa-e149-8496-4294c0a82329.
        /// </summary>
        public Guid Id
		{
			// All accessors go through CSLA managed fields: SetProperty raises change
			// notification, marks the object dirty and runs the rules whose primary property is
			// the one being set, so assigning Id or any other field is never a plain field write.
			get { return GetProperty(IdProperty); }
			set { SetProperty(IdProperty, value); }
		}

		/// <summary>
		/// Идентификатор налогоплательщика.
		/// </summary>
		public Guid TaxPayerId
		{
			get { return GetProperty(TaxPayerIdProperty); }
			set { SetProperty(TaxPayerIdProperty, value); }
		}

		/// <summary>
		/// Тип налогоплательщика
		/// </summary>
		public TaxPayerTypeEnum TaxPayerTypeValue
		{
			get { return GetProperty(TaxPayerTypeValueProperty); }
			set { SetProperty(TaxPayerTypeValueProperty, value); }
		}

		/// <summary>
		/// ИНН налогоплательщика.
		/// </summary>
		public string TaxPayerInn
		{
			get { return GetProperty(TaxPayerInnProperty); }
			set { SetProperty(TaxPayerInnProperty, value); }
		}

		/// <summary>
		/// КПП налогоплательщика.
		/// </summary>
		public string TaxPayerKpp
		{
			get { return GetProperty(TaxPayerKppProperty); }
			set { SetProperty(TaxPayerKppProperty, value); }
		}

		/// <summary>
		/// Наименование налогоплательщика.
		/// </summary>
		public string TaxPayerName
		{
			get { return GetProperty(TaxPayerNameProperty); }
			set { SetProperty(TaxPayerNameProperty, value); }
		}

        /// <summary>
        /// Тип комплекта отчетности
        /// </summary>
		public ReportStreamType? ReportStreamTypeValue
        {
			// Setting the type runs only the Required rule on this property. The receiver, KPP,
			// GIIN and foreign-name rules are keyed to their own properties, so after a type
			// change call CheckBusinessRules if their results must reflect the new type.
			get { return GetProperty(ReportStreamTypeProperty); }
			set { SetProperty(ReportStreamTypeProperty, value); }
        }

		/// <summary>
		/// Полное наименование комплекта отчетности.
		/// </summary>
		public string ReportStreamName
        {
			get { return GetProperty(ReportStreamNameProperty); }
			set { SetProperty(ReportStreamNameProperty, value); }
        }

		/// <summary>
		/// Краткое наименование комплекта отчетности.
		/// </summary>
		public string ReportStreamShortName
        {
			get { return GetProperty(ReportStreamShortNameProperty); }
			// RefreshDisplayName reads this value when AutoName is false and appends it unchanged
			// after the bracketed codes. When AutoName is true, it overwrites this value instead.
			set {
				SetProperty(ReportStreamShortNameProperty, value);
			}
        }

        /// <summary>
        /// Код удаленного узла вручения (НО представителя плательщика) (DeliveryKpp).
        /// </summary>
		public string DeliveryKpp
        {
			// Used as the last code in the bracket of every display name built by
			// RefreshDisplayName and GetReportStreamFullName, and validated by DeliveryKppRule
			// unless the taxpayer is an individual.
			get { return GetProperty(DeliveryKppProperty); }
			set { SetProperty(DeliveryKppProperty, value); }
        }

        /// <summary>
        /// Идентификатор получателя (первого).
        /// </summary>
		public Guid ReceiverId
		{
			// A Guid.Empty value counts as "not set": ReceiverIdRequiredRule reports an error for
			// it when the type is Fns.
			get { return GetProperty(ReceiverIdProperty); }
			set { SetProperty(ReceiverIdProperty, value); }
		}

		/// <summary>
		/// Идентификатор получателя (второго).
		/// </summary>
		public Guid? ReceiverId2
		{
			get { return GetProperty(ReceiverId2Property); }
			set { SetProperty(ReceiverId2Property, value); }
		}

		/// <summary>
		/// Код Подразделения ФСС.
		/// </summary>
		public string FssSubCode
		{
			get { return GetProperty(FssSubCodeProperty); }
			set { SetProperty(FssSubCodeProperty, value); }
		}

		/// <summary>
		/// Номер Фонда ТФОМС.
		/// </summary>
		public string TfomsNumber
		{
			get { return GetProperty(TfomsNumberProperty); }
			set { SetProperty(TfomsNumberProperty, value); }
		}

		/// <summary>
		/// ОКАТО.
		/// </summary>
		public string Okato
		{
			get { return GetProperty(OkatoProperty); }
			set { SetProperty(OkatoProperty, value); }
		}
		/// <summary>
		/// ОКТМО.
		/// </summary>
		public string Oktmo
		{
			get { return GetProperty(OktmoProperty); }
			set { SetProperty(OktmoProperty, value); }
		}

		/// <summary>
		/// Идентификатор подписанта (руководитель).
		/// </summary>
		public Guid? HeadSignId
        {
			get { return GetProperty(HeadSignIdProperty); }
			set { SetProperty(HeadSignIdProperty, value); }
        }

		/// <summary>
		/// Является ли подписант (руководитель) - руководителем.
		/// </summary>
		public bool IsHeadSign
        {
			get { return GetProperty(IsHeadSignProperty); }
			set { SetProperty(IsHeadSignProperty, value); }
        }

		/// <summary>
		/// Идентификатор подписанта (представитель).
		/// </summary>
		public Guid? EnvoySignId
        {
			get { return GetProperty(EnvoySignIdProperty); }
			set { SetProperty(EnvoySignIdProperty, value); }
        }

		/// <summary>
		/// Является ли подписант (представитель) - представителем.
		/// </summary>
		public bool IsEnvoySign
        {
			get { return GetProperty(IsEnvoySignProperty); }
			set { SetProperty(IsEnvoySignProperty, value); }
        }

		/// <summary>
		/// Идентификатор подписанта (главный бухгалтер).
		/// </summary>
		public Guid? AccGeneralSignId
        {
			get { return GetProperty(AccGeneralSignIdProperty); }
			set { SetProperty(AccGeneralSignIdProperty, value); }
        }

		/// <summary>
		/// Является ли подписант (главный бухгалтер) - главным бухгалтером.
		/// </summary>
		public bool IsAccGeneralSign
        {
			get { return GetProperty(IsAccGeneralSignProperty); }
			set { SetProperty(IsAccGeneralSignProperty, value); }
        }

		/// <summary>
		/// Идентификатор подписанта (исполнитель).
		/// </summary>
		public Guid? ExecutorSignId
        {
			get { return GetProperty(ExecutorSignIdProperty); }
			set { SetProperty(ExecutorSignIdProperty, value); }
        }

		/// <summary>
		/// Является ли подписант (исполнитель) - исполнителем.
		/// </summary>
		public bool IsExecutorSign
        {
			get { return GetProperty(IsExecutorSignProperty); }
			set { SetProperty(IsExecutorSignProperty, value); }
        }

		/// <summary>
		/// Пользовательский код юр. лица.
		/// </summary>
		public Guid TaxPayerSubjectId
		{
			get { return GetProperty(TaxPayerSubjectIdProperty); }
			set { SetProperty(TaxPayerSubjectIdProperty, value); }
		}

		/// <summary>
		/// Автоматическое формирование имени.
		/// </summary>
		public bool AutoName
		{
			// Switches RefreshDisplayName between generating the short name itself (true) and
			// keeping the user-entered ReportStreamShortName (false). DataPortal_Create loads it
			// as true.
			get { return GetProperty(AutoNameProperty); }
			set { SetProperty(AutoNameProperty, value); }
		}

		/// <summary>
		/// CSLA's IsValid also takes child objects such as Licenses into account, whereas the
		/// IDXDataErrorInfo methods below check only IsSelfValid.
		/// </summary>
		public bool IsValidObject { get { return IsValid; } }

		#region Для АСК НДС

		/// <summary>
		/// Код получателя.
		/// </summary>
		public string ReceiverCode
		{
			// For Fns, Pfr, RosStat, Rpn, FsRar and FinMarket this is the first code
			// RefreshDisplayName puts into both the full and the short name.
			get { return GetProperty(ReceiverCodeProperty); }
			set { SetProperty(ReceiverCodeProperty, value); }
		}

		/// <summary>
		/// Имя получателя.
		/// </summary>
		public string ReceiverName
        {
			get { return GetProperty(ReceiverNameProperty); }
			set { SetProperty(ReceiverNameProperty, value); }
        }

		/// <summary>
		/// Код второго получателя.
		/// </summary>
		public string ReceiverCode2
		{
			// The second code: for Fns it is added as the "имущ." part only when ReceiverCode is
			// also filled, for Fss it is preferred over ReceiverCode, and for the default branches
			// it is used only when ReceiverCode is blank.
			get { return GetProperty(ReceiverCode2Property); }
			set { SetProperty(ReceiverCode2Property, value); }
		}

		/// <summary>
		/// Имя второго получателя.
		/// </summary>
		public string ReceiverName2
        {
			get { return GetProperty(ReceiverName2Property); }
			set { SetProperty(ReceiverName2Property, value); }
        }

		#endregion

		#region Для OFR

        /// <summary>
        /// Идентификатор абонента ОФР.
        /// </summary>
		public string OfrAbonentCode
        {
			get { return GetProperty(OfrAbonentCodeProperty); }
			set { SetProperty(OfrAbonentCodeProperty, value); }
        }

        /// <summary>
        /// Тип декларанта.
        /// </summary>
		public int? OfrDeclarantType
        {
			get { return GetProperty(OfrDeclarantTypeProperty); }
			set { SetProperty(OfrDeclarantTypeProperty, value); }
        }

        /// <summary>
        /// SWIFT-код зарубежного банка.
        /// </summary>
		public string SwiftCode
        {
			get { return GetProperty(SwiftCodeProperty); }
			set { SetProperty(SwiftCodeProperty, value); }
        }

        /// <summary>
        /// BIC.
        /// </summary>
		public string OfrNationalBic
        {
			get { return GetProperty(OfrNationalBicProperty); }
			set { SetProperty(OfrNationalBicProperty, value); }
        }
		
        /// <summary>
        /// Номер регистрации (идентификатор) в иностранном налоговом органе (global intermediary identification number (GIIN)).
        /// </summary>
		public string OfrForeignTaxCode
        {
			// Setting this runs GiinFormatRule. OFRNameRule also reads this value but is keyed to
			// OfrForeignName, so changing only this property does not re-run it.
			get { return GetProperty(OfrForeignTaxCodeProperty); }
			set { SetProperty(OfrForeignTaxCodeProperty, value); }
        }

        /// <summary>
        /// Наименование абонента латинскими буквами.
        /// </summary>
		public string OfrForeignName
		{
			get { return GetProperty(OfrForeignNameProperty); }
			set { SetProperty(OfrForeignNameProperty, value); }
		}
		
        #endregion

        #region Для ПФР

        /// <summary>
        /// Номер ТФОМС.
        /// </summary>
		public string TfomsNumberSelf
        {
			get { return GetProperty(TfomsNumberSelfProperty); }
			set { SetProperty(TfomsNumberSelfProperty, value); }
        }

        /// <summary>
        /// Является ли второй получатель отчетности - СФР.
        /// </summary>
		public bool IsSecondReceiver
        {
			get { return GetProperty(IsSecondReceiverProperty); }
			set { SetProperty(IsSecondReceiverProperty, value); }
        }

		#endregion

		#region Для Росфинмониторинга

		/// <summary>
		/// ИНН/ОГРН юрлица/ИП для Росфинмониторинга.
		/// </summary>
		public string RfmIdentifier
		{
			get { return GetProperty(RfmIdentifierProperty); }
			set { SetProperty(RfmIdentifierProperty, value); }
		}

		#endregion

		#region Для Росалкогольрегулирование

        /// <summary>
        /// Последний месяц в кармане ответственности.
        /// </summary>
		public int? LastMonth
        {
			get { return GetProperty(LastMonthProperty); }
			set { SetProperty(LastMonthProperty, value); }
        }

        /// <summary>
        /// Последний год в кармане ответственности.
        /// </summary>
		public int? LastYear
        {
			get { return GetProperty(LastYearProperty); }
			set { SetProperty(LastYearProperty, value); }
        }

        /// <summary>
        /// Лицензии для отчетности в Росалкогольрегулирование.
        /// </summary>
		public ReportStreamOfrLicenseEditList Licenses
        {
			// Child list held as a managed property. Its validity counts toward IsValid and
			// IsValidObject but not toward IsSelfValid.
			get { return GetProperty(LicensesProperty); }
			set { SetProperty(LicensesProperty, value); }
        }

        #endregion

		#region FATCA

		/// <summary>
		/// Пароль для входа в ПК ЕИАС.
		/// </summary>
		public string FatcaPassword
		{
			get { return GetProperty(FatcaPasswordProperty); }
			set { SetProperty(FatcaPasswordProperty, value); }
		}

		/// <summary>
		/// Email сотрудника для входа в почту в ПК ЕИАС.
		/// </summary>
		public string FatcaMail
		{
			get { return GetProperty(FatcaMailProperty); }
			set { SetProperty(FatcaMailProperty, value); }
		}

		#endregion

		#endregion

		#region Фабричные методы

		public static ReportStreamEdit NewReportStream(Guid taxPayerId)
		{
			// The tax payer id is passed as the create criteria, so whatever handles the create
			// receives it as its only argument.
			return DataPortal.Create<ReportStreamEdit>(taxPayerId);
		}

		public static ReportStreamEdit GetReportStreamEdit(Guid id)
		{
			// Loads an existing report stream by its Id through the data portal fetch.
			return DataPortal.Fetch<ReportStreamEdit>(id);
		}

		#endregion

		#region Методы

		#region Public

		/// <summary>
		/// Обновляет полное наименование по текущим атрибутам.
		/// </summary>
		public void RefreshDisplayName()
		{
			// Stays empty only for the null type, and every listed type assigns a non-empty
			// literal prefix. So the block after the switch is skipped only when no type is
			// chosen.
			string fullName = string.Empty;
			switch (ReportStreamTypeValue)
			{
				// No type chosen yet: nothing is built and both names are left as they were.
				case null:
					break;
				case ReportStreamType.Fns:
					fullName = "в ИФНС " + ReceiverCode;
					// The "имущ." suffix needs both codes. With only ReceiverCode2 filled, the
					// result is just "в ИФНС " followed by an empty code.
					if (!string.IsNullOrEmpty(ReceiverCode) && !string.IsNullOrEmpty(ReceiverCode2))
						fullName += ", имущ. " + ReceiverCode2;
					break;
				case ReportStreamType.Fss:
					fullName = "в ФСС " + ReceiverCode2;
					break;
				case ReportStreamType.Pfr:
					// Pieces are added only for non-blank codes. Leading spaces and the trailing
					// comma left here are removed by the Trim chain below, e.g. with only
					// ReceiverCode "7701" this becomes "РСВ, НДФЛ и СФР,  ИФНС 7701, " and then
					// "РСВ, НДФЛ и СФР,  ИФНС 7701".
					fullName = "РСВ, НДФЛ и СФР, "
						+ (string.IsNullOrWhiteSpace(ReceiverCode) ? "" : " ИФНС " + ReceiverCode + ", ")
						+ (string.IsNullOrWhiteSpace(ReceiverCode2) ? "" : " СФР " + ReceiverCode2);
					break;
				case ReportStreamType.RosStat:
					fullName = "в Росстат " + ReceiverCode;
					break;
				case ReportStreamType.Rpn:
					fullName = "в Росприроднадзор " + ReceiverCode;
					break;
				case ReportStreamType.FsRar:
					fullName = "в Росалкогольрегулирование " + ReceiverCode;
					break;
				case ReportStreamType.FinMarket:
					fullName = "отч.ОФР, ИФНС " + ReceiverCode;
					break;
				case ReportStreamType.RosFinMon:
					fullName = "в Росфинмониторинг ";
					break;
				case ReportStreamType.B2B:
					fullName = "Документы B2B ";
					break;
				case ReportStreamType.TrustMcd:
					fullName = "Доверенности (МЧД)";
					break;
				default:
					// Any enum value not listed above stops the refresh with an exception before
					// either name is changed, so a new ReportStreamType member needs its own case
					// here.
					throw new ArgumentOutOfRangeException();
			}

			if (!string.IsNullOrEmpty(fullName))
			{
				// Builds the bracket part of the name, the codes identifying receiver and KPP. The
				// branches must mirror GetReportStreamFullName so that names made on either path
				// look the same.
				if (ReportStreamTypeValue == ReportStreamType.Pfr)
				{
					// Empty codes contribute nothing, e.g. only DeliveryKpp "770101001" gives ",
					// 770101001", which the Trim chain later turns into "770101001".
					ReportStreamName = (string.IsNullOrWhiteSpace(ReceiverCode) ? "" : ReceiverCode)
										+ (string.IsNullOrWhiteSpace(ReceiverCode2) ? "" : ", " + ReceiverCode2)
										+ (string.IsNullOrWhiteSpace(DeliveryKpp) ? "" : ", " + DeliveryKpp);
				}
				else if (ReportStreamTypeValue == ReportStreamType.RosFinMon)
				{
					ReportStreamName = "ФСФМ, " + DeliveryKpp;
				}
				else if (ReportStreamTypeValue == ReportStreamType.B2B || ReportStreamTypeValue == ReportStreamType.TrustMcd)
				{
					ReportStreamName = DeliveryKpp;
				}
				else if (ReportStreamTypeValue == ReportStreamType.Fss)
				{
					// ReceiverCode2 wins when filled, else ReceiverCode. An empty DeliveryKpp
					// leaves a trailing ", " that the Trim chain removes.
					ReportStreamName = (string.IsNullOrWhiteSpace(ReceiverCode2) ? ReceiverCode : ReceiverCode2) + ", " + DeliveryKpp;
				}
				else if (ReportStreamTypeValue == ReportStreamType.Fns && !string.IsNullOrEmpty(ReceiverCode) && !string.IsNullOrEmpty(ReceiverCode2))
				{
					// Example: ReceiverCode "7701", ReceiverCode2 "7702", DeliveryKpp "770101001"
					// give "7701, имущ. 7702, 770101001".
					ReportStreamName = ReceiverCode + ", имущ. " + ReceiverCode2 + ", " + DeliveryKpp;
				}
				else
				{
					// Covers RosStat, Rpn, FsRar, FinMarket and Fns without both codes.
					// ReceiverCode is used unless blank, then ReceiverCode2.
					ReportStreamName = (string.IsNullOrWhiteSpace(ReceiverCode) ? ReceiverCode2 : ReceiverCode) + ", " + DeliveryKpp;
				}

				if(AutoName)
				{
					// Trim, then Trim(','), then Trim strips spaces and commas at both ends only.
					// With the Fns example above the result is "[7701, имущ. 7702, 770101001] в
					// ИФНС 7701, имущ. 7702", and the short name becomes "в ИФНС 7701, имущ.
					// 7702".
					ReportStreamName = "[" + ReportStreamName.Trim().Trim(',').Trim() + "] " + fullName.Trim().Trim(',').Trim();
					ReportStreamShortName = fullName.Trim().Trim(',').Trim();
				}
                else
                {
					// преобразование полного имени, чтобы взять оттуда короткое.
					ReportStreamName = "[" + ReportStreamName.Trim().Trim(',').Trim() + "] " + ReportStreamShortName;
				}

			}
		}

		/// <summary>
		/// Возвращает текст без кода получателя.
		/// </summary>
		public static string GetShortDisplayName(string name)
		{
			// Null, empty or whitespace input is returned as given, so callers may get null back.
			if (string.IsNullOrWhiteSpace(name))
			{
				return name;
			}

			// A name without the closing bracket is taken to have no code prefix and is returned
			// whole.
			if (name.IndexOf("]", StringComparison.Ordinal) == -1)
			{
				return name;
			}

			// Takes the text between the first and any second ']', trimmed. For example "[7701,
			// 770101001] в Росстат 7701" gives "в Росстат 7701", and any text after a second ']'
			// is dropped.
			return name.Split(']')[1].Trim();
		}

		/// <summary>
		/// Возвращает полное наименование комлекта отчетности.
		/// </summary>
		/// <param name="reportStreamType">Тип комлекта отчетности.</param>
		/// <param name="receiverCode">Код получателя.</param>
		/// <param name="receiverCode2">Код второго получателя.</param>
		/// <param name="deliveryKpp">КПП.</param>
		/// <param name="shortName">Краткое название комлекта отчетности.</param>
		/// <param name="ofrForeignTaxCode"></param>
		/// <returns></returns>
		public static string GetReportStreamFullName(ReportStreamType reportStreamType, string receiverCode, string receiverCode2, string deliveryKpp, string shortName, string ofrForeignTaxCode)
		{
			string fullNameBefore;
			// Static counterpart of the bracket logic in RefreshDisplayName. Unlike the instance
			// method, the Fns branch adds the "имущ." part whenever receiverCode2 is non-blank,
			// even if receiverCode is blank, and FinMarket also appends the foreign tax code.
			switch (reportStreamType)
			{
				case ReportStreamType.Fns:
					fullNameBefore = (string.IsNullOrWhiteSpace(receiverCode) ? "" : receiverCode) + (string.IsNullOrWhiteSpace(receiverCode2) ? "" : ", имущ. " + receiverCode2) + (string.IsNullOrWhiteSpace(deliveryKpp) ? "" : ", " + deliveryKpp);
					break;
				case ReportStreamType.Pfr:
					fullNameBefore = (string.IsNullOrWhiteSpace(receiverCode) ? "" : receiverCode) + (string.IsNullOrWhiteSpace(receiverCode2) ? "" : ", " + receiverCode2) + (string.IsNullOrWhiteSpace(deliveryKpp) ? "" : ", " + deliveryKpp);
					break;
				case ReportStreamType.Fss:
					fullNameBefore = (string.IsNullOrWhiteSpace(receiverCode2) ? receiverCode : receiverCode2) + (string.IsNullOrWhiteSpace(deliveryKpp) ? "" : ", " + deliveryKpp);
					break;
                case ReportStreamType.RosFinMon:
					fullNameBefore = "ФСФМ, " + deliveryKpp;
					break;
                case ReportStreamType.B2B:
                case ReportStreamType.TrustMcd:
                    fullNameBefore = deliveryKpp;
					break;
				case ReportStreamType.FinMarket:
					// Example: receiverCode "7701", deliveryKpp "770101001", ofrForeignTaxCode
					// "AB12CD.12345.SP.001" give "7701, 770101001, AB12CD.12345.SP.001". A blank
					// foreign tax code adds nothing.
					fullNameBefore = (string.IsNullOrWhiteSpace(receiverCode) ? receiverCode2 : receiverCode) + ", " + deliveryKpp + (!string.IsNullOrWhiteSpace(ofrForeignTaxCode) ? ", " + ofrForeignTaxCode : "");
					break;
				default:
					fullNameBefore = (string.IsNullOrWhiteSpace(receiverCode) ? receiverCode2 : receiverCode) + ", " + deliveryKpp;
					break;
			}

			// shortName is appended as given, without trimming, so a null shortName leaves just
			// "[codes] ".
			return "[" + fullNameBefore.Trim().Trim(',').Trim() + "] " + shortName;
		}

		#endregion

		#region Protected

		/// <summary>
		/// Составление бизнес правил
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Base rules are added first. Each rule below is attached to its primary property and
			// runs when that property is set through SetProperty or when CheckBusinessRules runs
			// all rules.
			base.AddBusinessRules();

			// Uses the friendly name registered for the type property in its message.
			BusinessRules.AddRule(new Required(ReportStreamTypeProperty));
			BusinessRules.AddRule(new ReceiverIdRequiredRule(ReceiverIdProperty));
            BusinessRules.AddRule(new DeliveryKppRule(DeliveryKppProperty));

			// Both FinMarket rules use PrimaryProperty.FriendlyName in their messages, which is
			// why those two properties were registered with display names.
			BusinessRules.AddRule(new GiinFormatRule(OfrForeignTaxCodeProperty));
			BusinessRules.AddRule(new OFRNameRule(OfrForeignNameProperty));
		}

		#endregion

		#region Validate

		public void CheckBusinessRules()
		{
			// Runs every registered rule at once, so dependencies between properties that the
			// per-property triggers miss are picked up, e.g. after the type or OfrForeignTaxCode
			// changes.
			BusinessRules.CheckRules();
		}

		#endregion

		#region IDXDataErrorInfo

		/// <summary>
		/// Called by the DevExpress error provider for each bound property. info.ErrorText is set
		/// only when a broken rule exists for that property, otherwise it is left untouched.
		/// </summary>
		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			if (!IsSelfValid)
			{
				// Only the first broken rule for the property is shown, even if several fail.
				var brokenRule = BusinessRules.GetBrokenRules().GetFirstBrokenRule(propertyName);
				if (brokenRule != null)
				{
					info.ErrorText = brokenRule.Description;
				}
			}
		}

		public void GetError(ErrorInfo info)
		{
			if (!IsSelfValid)
			{
				// Collects the descriptions of all broken rules of Error severity into one text.
				// Warnings and information results are not included.
				info.ErrorText = BusinessRules.GetBrokenRules().ToString(RuleSeverity.Error);
			}
		}
		#endregion

		#region События

		/// <summary>
		/// Вызывается когда формируется новый комлект отчетности.
		/// </summary>
		[RunLocal]
		protected override void DataPortal_Create()
		{
            base.DataPortal_Create();
			// LoadProperty sets the value without running rules or marking the property as
			// changed, so a new object starts with automatic naming on.
			LoadProperty(AutoNameProperty, true);
		}

		#endregion

		#endregion

		#region Правила (Business Rules)

		public class ReceiverIdRequiredRule : BusinessRule
		{
			public ReceiverIdRequiredRule(IPropertyInfo primaryProperty)
				: base(primaryProperty)
			{ }

			protected override void Execute(RuleContext context)
			{
				// The primary property is a non-nullable Guid, so the unboxing cast relies on the
				// rule being attached to ReceiverIdProperty.
				var receiverId = (Guid)ReadProperty(context.Target, PrimaryProperty);
				var target = (ReportStreamEdit)context.Target;

				var fieldName = string.Empty;
				// Only the Fns type with Guid.Empty produces an error. All other types, and a null
				// type, pass regardless of the receiver id.
				if (target.ReportStreamTypeValue != null && receiverId == Guid.Empty)
				{
					switch (target.ReportStreamTypeValue)
					{
						case ReportStreamType.Fns:
							fieldName = "ИФНС";
							context.AddErrorResult(string.Format("Значение \"{0}\" не может быть пустым.", fieldName));
							break;
						default: fieldName = string.Empty; break;
					}
				}
			}
		}
		public class ReceiverCodeRequiredRule : BusinessRule
		{
			public ReceiverCodeRequiredRule(IPropertyInfo primaryProperty)
				: base(primaryProperty)
			{ }

			protected override void Execute(RuleContext context)
			{
				var propValue = (string)ReadProperty(context.Target, PrimaryProperty);
				var target = (ReportStreamEdit)context.Target;

				if (target.ReportStreamTypeValue != null)
				{
					// Fns is excluded here; its receiver is checked through
					// ReceiverIdRequiredRule. For any other non-null type an empty value is an
					// error.
					if ((target.ReportStreamTypeValue != ReportStreamType.Fns) && (string.IsNullOrEmpty(propValue)))
					{
						var fieldName = string.Empty;
						switch (target.ReportStreamTypeValue)
						{
							case ReportStreamType.Fss:
								fieldName = "код отделения ФСС";
								break;
							case ReportStreamType.Pfr:
								fieldName = string.Empty;
								break;
							case ReportStreamType.RosStat:
								fieldName = "код отделения Росстата";
								break;
							case ReportStreamType.Rpn:
								fieldName = string.Empty;
								break;
							case ReportStreamType.FsRar:
								fieldName = string.Empty;
								break;
							case ReportStreamType.FinMarket:
								fieldName = string.Empty;
								break;

							default: fieldName = string.Empty; break;
						}
						// fieldName is filled only for Fss and RosStat. For the other types the
						// message carries no field name.
						context.AddErrorResult(string.Format("Не указан {0}.", fieldName));
					}
				}
			}
		}
		public class ReceiverNameRequiredRule : BusinessRule
		{
			public ReceiverNameRequiredRule(IPropertyInfo primaryProperty)
				: base(primaryProperty)
			{ }

			protected override void Execute(RuleContext context)
			{
				var propValue = (string)ReadProperty(context.Target, PrimaryProperty);
				var target = (ReportStreamEdit)context.Target;

				if (target.ReportStreamTypeValue != null)
				{
					// Same shape as ReceiverCodeRequiredRule: any non-null type except Fns with an
					// empty value fails.
					if ((target.ReportStreamTypeValue != ReportStreamType.Fns) && (string.IsNullOrEmpty(propValue)))
					{
						var fieldName = string.Empty;
						switch (target.ReportStreamTypeValue)
						{
							case ReportStreamType.Fss:
								fieldName = "наименование отделения ФСС";
								break;
							case ReportStreamType.Pfr:
								fieldName = string.Empty;
								break;
							case ReportStreamType.RosStat:
								fieldName = "наименование отделения Росстата";
								break;
							case ReportStreamType.Rpn:
								fieldName = string.Empty;
								break;
							case ReportStreamType.FsRar:
								fieldName = string.Empty;
								break;
							case ReportStreamType.FinMarket:
								fieldName = string.Empty;
								break;

							default: fieldName = string.Empty; break;
						}
						// Only Fss and RosStat give a named field. Every other type yields the
						// message without a name.
						context.AddErrorResult(string.Format("Не указано {0}.", fieldName));
					}
				}
			}
		}
		public class DeliveryKppRule : BusinessRule
		{
			public DeliveryKppRule(IPropertyInfo primaryProperty)
				: base(primaryProperty)
			{ }

			protected override void Execute(RuleContext context)
			{
				var currentKpp = (string)ReadProperty(context.Target, PrimaryProperty);
				var reportStream = (ReportStreamEdit)context.Target;

				// Individual taxpayers are exempt from both the presence and the format check,
				// whatever the KPP holds.
				if (reportStream.TaxPayerTypeValue == TaxPayerTypeEnum.Individual)
				{
					return;
				}

				// Null and empty are treated alike. Whitespace-only values reach the format check
				// instead.
				if (string.IsNullOrEmpty(currentKpp))
				{
					context.AddErrorResult(string.Format("Должен быть заполнен КПП по месту сдачи"));
					return;
				}

				// Pattern: four digits, two characters each a digit or an uppercase Latin letter,
				// then three digits. The pattern is not anchored, so IsMatch looks for such a
				// nine-character run anywhere in the value, e.g. "7701AB001" passes.
				var rg = new Regex(@"\d{4}[\dA-Z][\dA-Z]\d{3}");
				if (!rg.IsMatch(currentKpp))
				{
					context.AddErrorResult(string.Format("Нарушен формат КПП: 4 цифры, 2 цифры или латинские буквы и 3 цифры"));
				}
			}
		}

		#region FinMarket

		#region FinMarket Abonents

		public class GiinFormatRule : BusinessRule
		{
			public GiinFormatRule(IPropertyInfo primaryProperty)
				: base(primaryProperty)
			{ }

			protected override void Execute(RuleContext context)
			{
				var propValue = (string)ReadProperty(context.Target, PrimaryProperty);
				var target = (ReportStreamEdit)context.Target;

				if (target.ReportStreamTypeValue != null)
				{
					// Applies only to the FinMarket type. An empty value is accepted here, so the
					// field stays optional.
					if ((target.ReportStreamTypeValue.Value == ReportStreamType.FinMarket) && !string.IsNullOrEmpty(propValue))
					{
						// Expects six characters, each a digit or an uppercase letter other than
						// O, a dot, five more such characters, a dot, one of the listed two-letter
						// codes, one more character and three digits. The pattern is unanchored,
						// like the KPP check.
						var rg = new Regex(@"(\d|[A-N]|[P-Z]){6}\.(\d|[A-N]|[P-Z]){5}\.(LE|SL|ME|BR|SP|SF|SD|SS|SB).(\d){3}");
						if (!rg.IsMatch(propValue))
						{
							context.AddErrorResult(string.Format("Неверный формат поля {0}.", PrimaryProperty.FriendlyName));
						}
					}
				}
			}
		}

		#endregion

		public class OFRNameRule : BusinessRule
		{
			public OFRNameRule(IPropertyInfo primaryProperty)
				: base(primaryProperty)
			{ }

			protected override void Execute(RuleContext context)
			{
				var propValue = (string)ReadProperty(context.Target, PrimaryProperty);
				var target = (ReportStreamEdit)context.Target;

				if (target.ReportStreamTypeValue != null)
				{
					if (target.ReportStreamTypeValue.Value == ReportStreamType.FinMarket)
					{
						// For FinMarket the Latin name is required only when OfrForeignTaxCode is
						// filled and differs from the one fixed literal compared here. A blank tax
						// code or that exact literal lets an empty name pass.
						if (string.IsNullOrEmpty(propValue) && target.OfrForeignTaxCode != "000000.00000.LE.643" && !string.IsNullOrWhiteSpace(target.OfrForeignTaxCode))
						{
							context.AddErrorResult(string.Format("Не указано {0}.", PrimaryProperty.FriendlyName));
						}
					}
				}
			}
		}

		#endregion

		#endregion
	}
}

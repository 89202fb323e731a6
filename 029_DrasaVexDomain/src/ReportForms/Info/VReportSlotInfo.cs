using System;
using Csla;
using Csla.Server;
using System.ComponentModel.DataAnnotations;


namespace DrasaVex.Domain.ReportForms.Info
{
	/// <summary>
	/// Класс инфо-объекта СЛОТ в комплекте отчетности
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.VReportSlotInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class VReportSlotInfo : ReadOnlyBase<VReportSlotInfo>
	{
		#region Propety definitions

		/// <summary>
		/// Определение свойства ID документа (Copy Of [DOC_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid?> propDOC_ID = RegisterProperty<Guid?>(p => p.DOC_ID, "ID документа");
		/// <summary>
		/// ID документа (Copy Of [DOC_ID])
		/// </summary>
		public Guid? DOC_ID
		{
			// The setter calls LoadProperty rather than SetProperty, so assigning a value runs no
			// business rules and no authorization check. Setting it does not make this read-only
			// object dirty. Code outside the class can fill the value through this setter.
			get { return GetProperty(propDOC_ID); }
			set { LoadProperty(propDOC_ID, value); }
		}

		/// <summary>
		/// Определение свойства ID комплекта отчетности (Copy Of [REPORT_STREAM_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid> propReportStream_ID = RegisterProperty<Guid>(p => p.REPORT_STREAM_ID, "ID комплекта отчетности");
		
		/// <summary>
		/// ID комплекта отчетности (Copy Of [REPORT_STREAM_ID])
		/// </summary>
		public Guid REPORT_STREAM_ID
		{
			get { return GetProperty(propReportStream_ID); }
			set { LoadProperty(propReportStream_ID, value); }
		}

		/// <summary>
		/// This property has no setter and no Display attribute. Its value can only be loaded
		/// through LoadProperty with this PropertyInfo. Grids take the friendly name given in the
		/// registration as its caption.
		/// </summary>
		public static readonly PropertyInfo<string> propReportStreamTypeName =
			RegisterProperty<string>(p => p.reportStreamTypeName, "Наименование комплекта отчетности");

		public string reportStreamTypeName
		{
			get { return GetProperty(propReportStreamTypeName); }
		}

		/// <summary>
		/// Until a value is loaded, this reads as 0, the default for int. A code of 0 therefore
		/// cannot be told apart from a value that was never loaded.
		/// </summary>
		public static readonly PropertyInfo<int> propReportStreamTypeCode =
			RegisterProperty<int>(p => p.reportStreamTypeCode, "Код комплекта отчетности");

		public int reportStreamTypeCode
		{
			get { return GetProperty(propReportStreamTypeCode); }
		}

		public static readonly PropertyInfo<string> propReportStreamKPP =
			RegisterProperty<string>(p => p.REPORT_STREAM_KPP, "КПП комплекта отчетности");
		public string REPORT_STREAM_KPP
		{
			get { return GetProperty(propReportStreamKPP); }
		}

		/// <summary>
		/// Определение свойства Период отчетности-Год (Copy Of [REPORT_PERIOD_INDEX])
		/// </summary>
		public static readonly PropertyInfo<int> propREPORT_PERIOD_INDEX = RegisterProperty<int>(p => p.REPORT_PERIOD_INDEX, "Период отчетности-Год");

		/// <summary>
		/// This is a derived display value and has no registered property. It is rebuilt on every
		/// read from REPORT_PERIOD_INDEX and REPORT_PERIOD_LEVEL_NAME, joined by one space. For
		/// example, an index of 4 and a level name of "X" give "4 X". If the level name is null, C#
		/// concatenation treats it as empty, and the result is "4 " with a trailing space.
		/// </summary>
		public string periodIndexLevel
		{
			// This uses the public getters, so it depends on the same read authorization that
			// GetProperty applies to each of the two values.
			get { return REPORT_PERIOD_INDEX + " " + REPORT_PERIOD_LEVEL_NAME; }
		}
		/// <summary>
		/// Период отчетности-Год (Copy Of [REPORT_PERIOD_INDEX])
		/// </summary>
		[Display(Name = "Период отчетности-Год")]
		public int REPORT_PERIOD_INDEX
		{
			// GetProperty checks read authorization. When reading is denied, it returns the
			// default for the type, here 0, and does not throw.
			get { return GetProperty(propREPORT_PERIOD_INDEX); }
			set { LoadProperty(propREPORT_PERIOD_INDEX, value); }
		}

		/// <summary>
		/// Определение свойства Период отчетности - уровень (Copy Of [REPORT_PERIOD_LEVEL_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_PERIOD_LEVEL_NAME = RegisterProperty<string>(p => p.REPORT_PERIOD_LEVEL_NAME, "Период отчетности - уровень");
		/// <summary>
		/// Период отчетности - уровень (Copy Of [REPORT_PERIOD_LEVEL_NAME])
		/// </summary>
		[Display(Name = "Период отчетности - уровень")]
		public string REPORT_PERIOD_LEVEL_NAME
		{
			get { return GetProperty(propREPORT_PERIOD_LEVEL_NAME); }
			set { LoadProperty(propREPORT_PERIOD_LEVEL_NAME, value); }
		}

		/// <summary>
		/// Определение свойства Период отчетности - Синоним наименования типа уровеня (Copy Of [REPORT_PERIOD_LEVEL_ALIAS])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_PERIOD_LEVEL_ALIAS = RegisterProperty<string>(p => p.REPORT_PERIOD_LEVEL_ALIAS, "Период отчетности - Синоним наименования типа уровеня");
		/// <summary>
		/// Период отчетности - Синоним наименования типа уровеня (Copy Of [REPORT_PERIOD_LEVEL_ALIAS])
		/// </summary>
		[Display(Name = "Период отчетности - Синоним наименования типа уровеня")]
		public string REPORT_PERIOD_LEVEL_ALIAS
		{
			get { return GetProperty(propREPORT_PERIOD_LEVEL_ALIAS); }
		}

		/// <summary>
		/// Определение свойства Период отчетности - Тип уровеня (Copy Of [REPORT_PERIOD_LEVEL_TYPE])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_PERIOD_LEVEL_TYPE = RegisterProperty<string>(p => p.REPORT_PERIOD_LEVEL_TYPE, "Период отчетности - Тип уровеня");
		/// <summary>
		/// Период отчетности - Тип уровеня (Copy Of [REPORT_PERIOD_LEVEL_TYPE])
		/// </summary>
		[Display(Name = "Период отчетности - Тип уровеня")]
		public string REPORT_PERIOD_LEVEL_TYPE
		{
			get { return GetProperty(propREPORT_PERIOD_LEVEL_TYPE); }
		}

		/// <summary>
		/// Определение свойства Период отчетности - Дата начала периода (Copy Of [REPORT_PERIOD_BEGIN_DATE])
		/// </summary>
		public static readonly PropertyInfo<DateTime> propREPORT_PERIOD_BEGIN_DATE = RegisterProperty<DateTime>(p => p.REPORT_PERIOD_BEGIN_DATE, "Период отчетности - Дата начала периода");
		/// <summary>
		/// Период отчетности - Дата начала периода (Copy Of [REPORT_PERIOD_BEGIN_DATE])
		/// </summary>
		[Display(Name = "Период отчетности - Дата начала периода")]
		public DateTime REPORT_PERIOD_BEGIN_DATE
		{
			// The type is not nullable, so a period with no loaded start date reads as
			// DateTime.MinValue, not null.
			get { return GetProperty(propREPORT_PERIOD_BEGIN_DATE); }
		}

		/// <summary>
		/// Определение свойства Наименование формы док-та (Copy Of [DOC_FORM_DOC_TYPE_REGULAR_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propDOC_FORM_DOC_TYPE_REGULAR_NAME = RegisterProperty<string>(p => p.DOC_FORM_DOC_TYPE_REGULAR_NAME, "Наименование формы док-та");
		/// <summary>
		/// Наименование формы док-та (Copy Of [DOC_FORM_DOC_TYPE_REGULAR_NAME])
		/// </summary>
		[Display(Name = "Наименование формы док-та")]
		public string DOC_FORM_DOC_TYPE_REGULAR_NAME
		{
			get { return GetProperty(propDOC_FORM_DOC_TYPE_REGULAR_NAME); }
		}


		/// <summary>
		/// Определение свойства ID формы док-та (Copy Of [DOC_FORM_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid> propDOC_FORM_ID = RegisterProperty<Guid>(p => p.DOC_FORM_ID, "ID формы док-та");
		/// <summary>
		/// ID формы док-та (Copy Of [DOC_FORM_ID])
		/// </summary>
		[Display(Name = "ID формы док-та")]
		public Guid DOC_FORM_ID
		{
			get { return GetProperty(propDOC_FORM_ID); }
			set { LoadProperty(propDOC_FORM_ID, value); }
		}

		/// <summary>
		/// Определение свойства ID отчетного периода (Copy Of [REPORT_PERIOD_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid> propREPORT_PERIOD_ID = RegisterProperty<Guid>(p => p.REPORT_PERIOD_ID);
		/// <summary>
		/// ID отчетного периода (Copy Of [REPORT_PERIOD_ID])
		/// </summary>
		public Guid REPORT_PERIOD_ID
		{
			get { return GetProperty(propREPORT_PERIOD_ID); }
			set { LoadProperty(propREPORT_PERIOD_ID, value); }
		}

		/// <summary>
		/// Определение свойства ID налогоплательщика (Copy Of [TAX_PAYER_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid> propTAX_PAYER_ID = RegisterProperty<Guid>(p => p.TAX_PAYER_ID);
		/// <summary>
		/// ID налогоплательщика (Copy Of [TAX_PAYER_ID])
		/// </summary>
		[Display(Name = "ID налогоплательщика")]
		public Guid TAX_PAYER_ID
		{
			get { return GetProperty(propTAX_PAYER_ID); }
			set { LoadProperty(propTAX_PAYER_ID, value); }
		}

		/// <summary>
		/// Определение свойства Номер шаблона формы (Copy Of [DOC_FORM_NUM])
		/// </summary>
		public static readonly PropertyInfo<string> propDOC_FORM_NUM = RegisterProperty<string>(p => p.DOC_FORM_NUM);
		/// <summary>
		/// Номер шаблона формы (Copy Of [DOC_FORM_NUM])
		/// </summary>
		[Display(Name = "Номер шаблона формы")]
		public string DOC_FORM_NUM
		{
			get { return GetProperty(propDOC_FORM_NUM); }
		}

		/// <summary>
		/// Определение свойства ID типа документа (Copy Of [DOC_TYPE_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid> propDOC_TYPE_ID = RegisterProperty<Guid>(p => p.DOC_TYPE_ID);
		/// <summary>
		/// ID типа документа (Copy Of [DOC_TYPE_ID])
		/// </summary>
		[Display(Name = "ID типа документа")]
		public Guid DOC_TYPE_ID
		{
			get { return GetProperty(propDOC_TYPE_ID); }
		}

		public static readonly PropertyInfo<string> propDocTypeName =
			RegisterProperty<string>(p => p.docTypeName);

		[Display(Name = "Наименование типа документа")]
		public string docTypeName
		{
			get { return GetProperty(propDocTypeName); }
		}

		/// <summary>
		/// Определение свойства Экземпляр (Copy Of [DOC_VERSION])
		/// </summary>
		public static readonly PropertyInfo<byte[]> propDOC_VERSION = RegisterProperty<byte[]>(p => p.DOC_VERSION, "Экземпляр");
		/// <summary>
		/// Экземпляр (Copy Of [DOC_VERSION])
		/// </summary>
		[Display(Name = "Экземпляр")]
		public byte[] DOC_VERSION
		{
			// The array held in the field store is returned as it is.
			get { return GetProperty(propDOC_VERSION); }
		}

		/// <summary>
		/// Определение свойства Состояние (Copy Of [DOC_STATUS])
		/// </summary>
		public static readonly PropertyInfo<int> propDOC_STATUS = RegisterProperty<int>(p => p.DOC_STATUS, "Состояние");
		/// <summary>
		/// Состояние (Copy Of [DOC_STATUS])
		/// </summary>
		[Display(Name = "Состояние")]
		public int DOC_STATUS
		{
			get { return GetProperty(propDOC_STATUS); }
			set { LoadProperty(propDOC_STATUS, value); }
		}

		/// <summary>
		/// Определение свойства ТКС (Copy Of [DOC_KON_STATUS])
		/// </summary>
		public static readonly PropertyInfo<int> propDOC_KON_STATUS = RegisterProperty<int>(p => p.DOC_KON_STATUS, "ТКС");
		/// <summary>
		/// ТКС (Copy Of [DOC_KON_STATUS])
		/// </summary>
		[Display(Name = "ТКС")]
		public int DOC_KON_STATUS
		{
			get { return GetProperty(propDOC_KON_STATUS); }
		}

		/// <summary>
		/// Определение свойства ИД в К-Лайт (Copy Of [KON_DC_GUID])
		/// </summary>
		public static readonly PropertyInfo<string> propKonDC_GUID = RegisterProperty<string>(p => p.KonDC_GUID, "ИД в К-Лайт");
		/// <summary>
		/// ИД в К-Лайт (Copy Of [KON_DC_GUID])
		/// </summary>
		[Display(Name = "ИД в К-Лайт")]
		public string KonDC_GUID
		{
			get { return GetProperty(propKonDC_GUID); }
		}

		/// <summary>
		/// Определение свойства ИНН (Copy Of [REPORT_STREAM_SENDER_INN])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_STREAM_SENDER_INN = RegisterProperty<string>(p => p.REPORT_STREAM_SENDER_INN, "ИНН");
		/// <summary>
		/// ИНН (Copy Of [REPORT_STREAM_SENDER_INN])
		/// </summary>
		[Display(Name = "ИНН")]
		public string REPORT_STREAM_SENDER_INN
		{
			get { return GetProperty(propREPORT_STREAM_SENDER_INN); }
		}

		/// <summary>
		/// Определение свойства КПП (Copy Of [REPORT_STREAM_SENDER_KPP])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_STREAM_SENDER_KPP = RegisterProperty<string>(p => p.REPORT_STREAM_SENDER_KPP, "КПП");
		/// <summary>
		/// КПП (Copy Of [REPORT_STREAM_SENDER_KPP])
		/// </summary>
		[Display(Name = "КПП")]
		public string REPORT_STREAM_SENDER_KPP
		{
			get { return GetProperty(propREPORT_STREAM_SENDER_KPP); }
		}

		/// <summary>
		/// Определение свойства Наименование/ФИО (Copy Of [REPORT_STREAM_SENDER_SHORT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_STREAM_SENDER_SHORT_NAME = RegisterProperty<string>(p => p.REPORT_STREAM_SENDER_SHORT_NAME, "Наименование/ФИО");
		/// <summary>
		/// Наименование/ФИО (Copy Of [REPORT_STREAM_SENDER_SHORT_NAME])
		/// </summary>
		[Display(Name = "Наименование/ФИО")]
		public string REPORT_STREAM_SENDER_SHORT_NAME
		{
			get { return GetProperty(propREPORT_STREAM_SENDER_SHORT_NAME); }
		}

		/// <summary>
		/// Определение свойства Комплект отчетности (Copy Of [REPORT_STREAM_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_STREAM_NAME = RegisterProperty<string>(p => p.REPORT_STREAM_NAME, "Комплект отчетности");
		/// <summary>
		/// Комплект отчетности (Copy Of [REPORT_STREAM_NAME])
		/// </summary>
		[Display(Name = "Комплект отчетности")]
		public string REPORT_STREAM_NAME
		{
			get { return GetProperty(propREPORT_STREAM_NAME); }
		}

		/// <summary>
		/// Определение свойства К организации (Copy Of [REPORT_STREAM_RECEIVER_SHORT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_STREAM_RECEIVER_SHORT_NAME = RegisterProperty<string>(p => p.REPORT_STREAM_RECEIVER_SHORT_NAME, "К организации");
		/// <summary>
		/// К организации (Copy Of [REPORT_STREAM_RECEIVER_SHORT_NAME])
		/// </summary>
		[Display(Name = "К организации")]
		public string REPORT_STREAM_RECEIVER_SHORT_NAME
		{
			get { return GetProperty(propREPORT_STREAM_RECEIVER_SHORT_NAME); }
		}

		/// <summary>
		/// Определение свойства Срок сдачи (Copy Of [SLOT_DATE_OF_REPORT])
		/// </summary>
		public static readonly PropertyInfo<DateTime?> propSLOT_DATE_OF_REPORT = RegisterProperty<DateTime?>(p => p.SLOT_DATE_OF_REPORT, "Срок сдачи");
		/// <summary>
		/// Срок сдачи (Copy Of [SLOT_DATE_OF_REPORT])
		/// </summary>
		[Display(Name = "Срок сдачи")]
		public DateTime? SLOT_DATE_OF_REPORT
		{
			// This is nullable, so a slot without a deadline is null and not DateTime.MinValue.
			// Callers must handle null before they compare dates.
			get { return GetProperty(propSLOT_DATE_OF_REPORT); }
		}

		/// <summary>
		/// Определение свойства Руководитель (Copy Of [DOC_HEAD_SIGN_SHORT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propDOC_HEAD_SIGN_SHORT_NAME = RegisterProperty<string>(p => p.DOC_HEAD_SIGN_SHORT_NAME, "Руководитель");
		/// <summary>
		/// Руководитель (Copy Of [DOC_HEAD_SIGN_SHORT_NAME])
		/// </summary>
		[Display(Name = "Руководитель")]
		public string DOC_HEAD_SIGN_SHORT_NAME
		{
			get { return GetProperty(propDOC_HEAD_SIGN_SHORT_NAME); }
		}

		/// <summary>
		/// Определение свойства Гл.бухгалтер (Copy Of [DOC_ACC_GENERAL_SIGN_SHORT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propDOC_ACC_GENERAL_SIGN_SHORT_NAME = RegisterProperty<string>(p => p.DOC_ACC_GENERAL_SIGN_SHORT_NAME, "Гл.бухгалтер");
		/// <summary>
		/// Гл.бухгалтер (Copy Of [DOC_ACC_GENERAL_SIGN_SHORT_NAME])
		/// </summary>
		[Display(Name = "Гл.бухгалтер")]
		public string DOC_ACC_GENERAL_SIGN_SHORT_NAME
		{
			get { return GetProperty(propDOC_ACC_GENERAL_SIGN_SHORT_NAME); }
		}

		/// <summary>
		/// Определение свойства Исполнитель (Copy Of [DOC_EXECUTOR_SIGN_SHORT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propDOC_EXECUTOR_SIGN_SHORT_NAME = RegisterProperty<string>(p => p.DOC_EXECUTOR_SIGN_SHORT_NAME, "Исполнитель");
		/// <summary>
		/// Исполнитель (Copy Of [DOC_EXECUTOR_SIGN_SHORT_NAME])
		/// </summary>
		[Display(Name = "Исполнитель")]
		public string DOC_EXECUTOR_SIGN_SHORT_NAME
		{
			get { return GetProperty(propDOC_EXECUTOR_SIGN_SHORT_NAME); }
		}

		/// <summary>
		/// Определение свойства Представитель (Copy Of [DOC_ENVOY_SIGN_SHORT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propDOC_ENVOY_SIGN_SHORT_NAME = RegisterProperty<string>(p => p.DOC_ENVOY_SIGN_SHORT_NAME, "Представитель");
		/// <summary>
		/// Представитель (Copy Of [DOC_ENVOY_SIGN_SHORT_NAME])
		/// </summary>
		[Display(Name = "Представитель")]
		public string DOC_ENVOY_SIGN_SHORT_NAME
		{
			get { return GetProperty(propDOC_ENVOY_SIGN_SHORT_NAME); }
		}

		/// <summary>
		/// Определение свойства Дата подписания (Copy Of [DOC_SIGNING_DATE])
		/// </summary>
		public static readonly PropertyInfo<DateTime?> propDOC_SIGNING_DATE = RegisterProperty<DateTime?>(p => p.DOC_SIGNING_DATE, "Дата подписания");
		/// <summary>
		/// Дата подписания (Copy Of [DOC_SIGNING_DATE])
		/// </summary>
		[Display(Name = "Дата подписания")]
		public DateTime? DOC_SIGNING_DATE
		{
			// This is null while the document has not been signed, or when no signing date was
			// loaded.
			get { return GetProperty(propDOC_SIGNING_DATE); }
		}

		/// <summary>
		/// Определение свойства Номер документа (Copy Of [DOC_NUMBER])
		/// </summary>
		public static readonly PropertyInfo<int> propDOC_NUMBER = RegisterProperty<int>(p => p.DOC_NUMBER, "Номер документа");
		/// <summary>
		/// Номер документа (Copy Of [DOC_NUMBER])
		/// </summary>
		[Display(Name = "Номер документа")]
		public int DOC_NUMBER
		{
			// This is the only number field with a public setter that goes through LoadProperty.
			// The instance number and the correction number below can only be filled through the
			// registered PropertyInfo.
			get { return GetProperty(propDOC_NUMBER); }
			set { LoadProperty(propDOC_NUMBER, value); }
		}

		/// <summary>
		/// Определение свойства Код гос.органа (Copy Of [STATE_AGENCY_CODE])
		/// </summary>
		public static readonly PropertyInfo<string> propSTATE_AGENCY_CODE = RegisterProperty<string>(p => p.STATE_AGENCY_CODE, "Код гос.органа");
		/// <summary>
		/// Код гос.органа (Copy Of [STATE_AGENCY_CODE])
		/// </summary>
		[Display(Name = "Код гос.органа")]
		public string STATE_AGENCY_CODE
		{
			get { return GetProperty(propSTATE_AGENCY_CODE); }
		}

		/// <summary>
		/// Определение свойства Экземпляр документа (Copy Of [DOC_INSTANCE_NUMBER])
		/// </summary>
		public static readonly PropertyInfo<int> propDOC_INSTANCE_NUMBER = RegisterProperty<int>(p => p.DOC_INSTANCE_NUMBER, "Экземпляр документа");
		/// <summary>
		/// Экземпляр документа (Copy Of [DOC_INSTANCE_NUMBER])
		/// </summary>
		[Display(Name = "Экземпляр документа")]
		public int DOC_INSTANCE_NUMBER
		{
			get { return GetProperty(propDOC_INSTANCE_NUMBER); }
		}

		/// <summary>
		/// Определение свойства Номер корректировки (Copy Of [DOC_CORRECTION_NUMBER])
		/// </summary>
		public static readonly PropertyInfo<int> propDOC_CORRECTION_NUMBER = RegisterProperty<int>(p => p.DOC_CORRECTION_NUMBER, "Номер корректировки");
		/// <summary>
		/// Номер корректировки (Copy Of [DOC_CORRECTION_NUMBER])
		/// </summary>
		[Display(Name = "Номер корректировки")]
		public int DOC_CORRECTION_NUMBER
		{
			// An unloaded correction number reads as 0, the same as a correction number that
			// really is 0.
			get { return GetProperty(propDOC_CORRECTION_NUMBER); }
		}

		/// <summary>
		/// Определение свойства subject_id руководителя организации (Copy Of [DOC_HEAD_SIGN_SUBJECT_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid?> propDOC_HEAD_SIGN_SUBJECT_ID = RegisterProperty<Guid?>(p => p.DOC_HEAD_SIGN_SUBJECT_ID, "subject_id руководителя организации");
		/// <summary>
		/// subject_id руководителя организации (Copy Of [DOC_HEAD_SIGN_SUBJECT_ID])
		/// </summary>
		[Display(Name = "subject_id руководителя организации")]
		public Guid? DOC_HEAD_SIGN_SUBJECT_ID
		{
			// This is null when no head signer is recorded. It is separate from IS_HEAD_SIGN,
			// which is a plain bool and defaults to false.
			get { return GetProperty(propDOC_HEAD_SIGN_SUBJECT_ID); }
		}

		/// <summary>
		/// Определение свойства subject_id представителя организации (Copy Of [DOC_ENVOY_SIGN_SUBJECT_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid?> propDOC_ENVOY_SIGN_SUBJECT_ID = RegisterProperty<Guid?>(p => p.DOC_ENVOY_SIGN_SUBJECT_ID, "subject_id представителя организации");
		/// <summary>
		/// subject_id представителя организации (Copy Of [DOC_ENVOY_SIGN_SUBJECT_ID])
		/// </summary>
		[Display(Name = "subject_id представителя организации")]
		public Guid? DOC_ENVOY_SIGN_SUBJECT_ID
		{
			get { return GetProperty(propDOC_ENVOY_SIGN_SUBJECT_ID); }
		}

		/// <summary>
		/// Определение свойства subject_id гл. бухгалтера (Copy Of [DOC_ACC_GENERAL_SIGN_SUBJECT_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid?> propDOC_ACC_GENERAL_SIGN_SUBJECT_ID = RegisterProperty<Guid?>(p => p.DOC_ACC_GENERAL_SIGN_SUBJECT_ID, "subject_id гл. бухгалтера");
		/// <summary>
		/// subject_id гл. бухгалтера (Copy Of [DOC_ACC_GENERAL_SIGN_SUBJECT_ID])
		/// </summary>
		[Display(Name = "subject_id гл. бухгалтера")]
		public Guid? DOC_ACC_GENERAL_SIGN_SUBJECT_ID
		{
			get { return GetProperty(propDOC_ACC_GENERAL_SIGN_SUBJECT_ID); }
		}

		/// <summary>
		/// Определение свойства taxpayer_id налогопалательщика (Copy Of [REPORT_STREAM_SENDER_ID])
		/// </summary>
		public static readonly PropertyInfo<Guid?> propREPORT_STREAM_SENDER_ID = RegisterProperty<Guid?>(p => p.REPORT_STREAM_SENDER_ID, "taxpayer_id налогопалательщика");
		/// <summary>
		/// taxpayer_id налогопалательщика (Copy Of [REPORT_STREAM_SENDER_ID])
		/// </summary>
		[Display(Name = "taxpayer_id налогопалательщика")]
		public Guid? REPORT_STREAM_SENDER_ID
		{
			get { return GetProperty(propREPORT_STREAM_SENDER_ID); }
		}

		/// <summary>
		/// Определение свойства Наименование сдаваемого документа (Copy Of [SLOT_NAME])
		/// </summary>
		public static readonly PropertyInfo<string> propSLOT_NAME = RegisterProperty<string>(p => p.SLOT_NAME);
		/// <summary>
		/// Наименование сдаваемого документа (Copy Of [SLOT_NAME])
		/// </summary>
		public string SLOT_NAME
		{
			get { return GetProperty(propSLOT_NAME); }
			set { LoadProperty(propSLOT_NAME, value); }
		}

		/// <summary>
		/// Полное название отправителя
		/// </summary>
		public static readonly PropertyInfo<string> propREPORT_STREAM_SENDER_FULL_NAME = RegisterProperty<string>(p => p.REPORT_STREAM_SENDER_FULL_NAME);
		/// <summary>
		/// Полное название отправителя
		/// </summary>
		public string REPORT_STREAM_SENDER_FULL_NAME
		{
			get { return GetProperty(propREPORT_STREAM_SENDER_FULL_NAME); }
		}

		/// <summary>
		/// Определение свойства Код формы отчетного документа МНС РФ (Copy Of [KND])
		/// </summary>
		public static readonly PropertyInfo<string> propKND = RegisterProperty<string>(p => p.KND, "КНД");
		/// <summary>
		/// Код формы отчетного документа МНС РФ (Copy Of [KND])
		/// </summary>
		[Display(Name = "КНД")]
		public string KND
		{
			get { return GetProperty(propKND); }
		}
		/// <summary>
		/// Определение свойства признак подписи руководителя (Copy Of [IS_HEAD_SIGN])
		/// </summary>
		public static readonly PropertyInfo<bool> propIS_HEAD_SIGN = RegisterProperty<bool>(p => p.IS_HEAD_SIGN, "признак подписи руководителя");
		/// <summary>
		/// признак подписи руководителя (Copy Of [IS_HEAD_SIGN])
		/// </summary>
		[Display(Name = "признак подписи руководителя")]
		public bool IS_HEAD_SIGN
		{
			// A bool flag defaults to false when it is not loaded. "Not loaded" and "no signature"
			// therefore look the same.
			get { return GetProperty(propIS_HEAD_SIGN); }
		}
		/// <summary>
		/// Определение свойства признак подписи гл. бухгалтера (Copy Of [IS_ACC_GENERAL_SIGN])
		/// </summary>
		public static readonly PropertyInfo<bool> propIS_ACC_GENERAL_SIGN = RegisterProperty<bool>(p => p.IS_ACC_GENERAL_SIGN, "признак подписи гл. бухгалтера");
		/// <summary>
		/// признак подписи гл. бухгалтера (Copy Of [IS_ACC_GENERAL_SIGN])
		/// </summary>
		[Display(Name = "признак подписи гл. бухгалтера")]
		public bool IS_ACC_GENERAL_SIGN
		{
			get { return GetProperty(propIS_ACC_GENERAL_SIGN); }
		}
		/// <summary>
		/// Определение свойства признак подписи исполнителя (Copy Of [IS_EXECUTOR_SIGN])
		/// </summary>
		public static readonly PropertyInfo<bool> propIS_EXECUTOR_SIGN = RegisterProperty<bool>(p => p.IS_EXECUTOR_SIGN, "признак подписи исполнителя");
		/// <summary>
		/// признак подписи исполнителя (Copy Of [IS_EXECUTOR_SIGN])
		/// </summary>
		[Display(Name = "признак подписи исполнителя")]
		public bool IS_EXECUTOR_SIGN
		{
			get { return GetProperty(propIS_EXECUTOR_SIGN); }
		}
		/// <summary>
		/// Определение свойства признак подписи представителя (Copy Of [IS_ENVOY_SIGN])
		/// </summary>
		public static readonly PropertyInfo<bool> propIS_ENVOY_SIGN = RegisterProperty<bool>(p => p.IS_ENVOY_SIGN, "признак подписи представителя");
		/// <summary>
		/// признак подписи представителя (Copy Of [IS_ENVOY_SIGN])
		/// </summary>
		[Display(Name = "признак подписи представителя")]
		public bool IS_ENVOY_SIGN
		{
			get { return GetProperty(propIS_ENVOY_SIGN); }
		}

		/// <summary>
		/// The properties from here on follow a different naming pattern, XxxProperty instead of
		/// propXxx. They are registered without friendly names.
		/// </summary>
		public static readonly PropertyInfo<string> DocNoteProperty = RegisterProperty<string>(c => c.DocNote);

		public string DocNote
		{
			get { return GetProperty(DocNoteProperty); }
		}

		public static readonly PropertyInfo<int> CalcStatusProperty = RegisterProperty<int>(c => c.CalcStatus);

		public int CalcStatus
		{
			// ReadProperty skips the read authorization check that GetProperty performs. This
			// status and the two below are returned even where the other properties would return
			// their defaults.
			get { return ReadProperty(CalcStatusProperty); }
		}

		public static readonly PropertyInfo<int> CheckStatusProperty = RegisterProperty<int>(c => c.CheckStatus);

		public int CheckStatus
		{
			// This also uses ReadProperty, so no authorization check applies.
			get { return ReadProperty(CheckStatusProperty); }
		}

		public static readonly PropertyInfo<int> XsdCheckStatusProperty = RegisterProperty<int>(c => c.XsdCheckStatus);

		public int XsdCheckStatus
		{
			// This also uses ReadProperty, so no authorization check applies.
			get { return ReadProperty(XsdCheckStatusProperty); }
		}


		/// <summary>
		/// Определение свойства Создание уточнений разрешено (Copy Of [CAN_CORRECT])
		/// </summary>
		public static readonly PropertyInfo<bool> propCanCorrect = RegisterProperty<bool>(p => p.CanCorrect, "Создание уточнений разрешено");
		/// <summary>
		/// Создание уточнений разрешено (Copy Of [CAN_CORRECT])
		/// </summary>
		[Display(Name = "Создание уточнений разрешено")]
		public bool CanCorrect
		{
			// An unloaded value reads as false, which means corrections are treated as not
			// allowed.
			get { return GetProperty(propCanCorrect); }
		}

		/// <summary>
		/// Определение свойства Создание экземпляров разрешено (Copy Of [CAN_INSTANTIATE])
		/// </summary>
		public static readonly PropertyInfo<bool> propCanInstantiate = RegisterProperty<bool>(p => p.CanInstantiate, "Создание экземпляров разрешено");
		/// <summary>
		/// Создание экземпляров разрешено (Copy Of [CAN_INSTANTIATE])
		/// </summary>
		[Display(Name = "Создание экземпляров разрешено")]
		public bool CanInstantiate
		{
			// An unloaded value reads as false, which means creating instances is treated as not
			// allowed.
			get { return GetProperty(propCanInstantiate); }
		}

		/// <summary>
		/// Определение свойства Признак наличия документооборота КЭ
		/// </summary>
		public static readonly PropertyInfo<bool> propKonDcExist = RegisterProperty<bool>(p => p.KonDcExist, "Признак наличия документооборота КЭ");
		/// <summary>
		/// Признак наличия документооборота КЭ
		/// </summary>
		[Display(Name = "Признак наличия документооборота КЭ")]
		public bool KonDcExist
		{
			// The value is not read from propKonDcExist. It is computed on every access from
			// KonDC_GUID, so loading propKonDcExist has no effect on what this getter returns.
			get
			{
				// Both null and an empty string count as "no document flow". Any other text counts
				// as present, including whitespace only. If reading KonDC_GUID is denied,
				// GetProperty returns null, and this then reports false.
				return !string.IsNullOrEmpty(KonDC_GUID);
			}
		}

		/// <summary>
		/// Определение свойства Признак документооборот сохранен
		/// </summary>
		public static readonly PropertyInfo<bool> propWorkflowExist = RegisterProperty<bool>(p => p.WorkflowExist, "Признак документооборот сохранен");
		/// <summary>
		/// Определение свойства Признак документооборот сохранен (Copy Of [WORKFLOW_EXIST])
		/// </summary>
		[Display(Name = "Признак документооборот сохранен")]
		public bool WorkflowExist
		{
			// This is the stored flag, unlike KonDcExist, which is derived.
			get { return GetProperty(propWorkflowExist); }
		}

		/// <summary>
		/// Статус ТКС
		/// </summary>
		public static readonly PropertyInfo<short?> propTksStatus = RegisterProperty<short?>(p => p.TksStatus, "Статус ТКС");
		/// <summary>
		/// Статус ТКС
		/// </summary>
		[Display(Name = "Статус ТКС")]
		public short? TksStatus
		{
			// This is nullable, so null means no status has been set, as distinct from a status
			// code of 0.
			get { return GetProperty(propTksStatus); }
		}

		/// <summary>
		/// Дата установки статуса ТКС
		/// </summary>
		public static readonly PropertyInfo<DateTime?> propTksStatusDate = RegisterProperty<DateTime?>(p => p.TksStatusDate, "Дата установки статуса ТКС");
		/// <summary>
		/// Дата установки статуса ТКС
		/// </summary>
		[Display(Name = "Дата установки статуса ТКС")]
		public DateTime? TksStatusDate
		{
			// This is null while TksStatus has not been set.
			get { return GetProperty(propTksStatusDate); }
		}

		/// <summary>
		/// Сервис, установивший статус ТКС
		/// </summary>
		public static readonly PropertyInfo<string> propTksService = RegisterProperty<string>(p => p.TksService, "Сервис ТКС");
		/// <summary>
		/// Сервис, установивший статус ТКС
		/// </summary>
		[Display(Name = "Сервис ТКС")]
		public string TksService
		{
			get { return GetProperty(propTksService); }
		}

		/// <summary>
		/// Комментарий ТКС
		/// </summary>
		public static readonly PropertyInfo<string> propTksComment = RegisterProperty<string>(p => p.TksComment, "Комментарий ТКС");
		/// <summary>
		/// Комментарий ТКС
		/// </summary>
		[Display(Name = "Комментарий ТКС")]
		public string TksComment
		{
			get { return GetProperty(propTksComment); }
		}

		#endregion
	}
}

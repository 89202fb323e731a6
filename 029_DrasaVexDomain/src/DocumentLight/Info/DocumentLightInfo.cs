/*
 * Holds a read-only, minimal snapshot of one document: its id, form, period, report stream,
 * status, the signers with their flags, ids and warrants, and its numbers, dates, tax-service
 * identifiers, note, taxpayer and receiving tax office. Callers get an instance through
 * GetDocument, which asks the CSLA data portal to fetch it; the ObjectFactory attribute sends that
 * fetch to the factory type it names. Every property pairs a static PropertyInfo key with an
 * accessor that reads through GetProperty and writes through LoadProperty, so values live in
 * CSLA's field manager. GetDocumentName then builds a display name from the loaded form name,
 * instance number and correction number.
 */
#region

using System;
using Csla;
using DrasaVex.Domain.Enums;

#endregion

namespace DrasaVex.Domain.DocumentLight.Info
{
	/// <summary>
	///     ДокументИнфо регистра сведений DocumentLight
	///     Описывает минимально возможную версию Document
	/// </summary>
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Info.DocumentLightInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DocumentLightInfo : ReadOnlyBase<DocumentLightInfo>
	{
		#region Свойства

		#region Реквизиты

		/// <summary>
		///     Идентификатор
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

		/// <summary>
		/// Every property below follows the same pattern: the static PropertyInfo registered just
		/// above is the key, and the value is stored by CSLA under that key, not in a C# backing
		/// field.
		/// </summary>
		public Guid Id
		{
			// GetProperty reads through CSLA, which applies any read authorization rules
			// registered for this property before returning the value.
			get { return GetProperty(IdProperty); }
			// LoadProperty stores the value without running business rules. Because the setter is
			// private, code outside the class cannot assign the id through this property.
			private set { LoadProperty(IdProperty, value); }
		}

		/// <summary>
		///     Бланк документа
		/// </summary>
		public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);

		public Guid DocFormId
		{
			get { return GetProperty(DocFormIdProperty); }
			private set { LoadProperty(DocFormIdProperty, value); }
		}

		/// <summary>
		/// Has no summary of its own. GetDocumentName uses it as the start of the display name.
		/// </summary>
		public static readonly PropertyInfo<string> DocFormNameProperty = RegisterProperty<string>(c => c.DocFormName);

		public string DocFormName
		{
			get { return GetProperty(DocFormNameProperty); }
			private set { LoadProperty(DocFormNameProperty, value); }
		}
		/// <summary>
		/// Kept as a string, unlike the integer DocNumber, so the value is held exactly as loaded.
		/// </summary>
		public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);

		public string DocFormNum
		{
			get { return GetProperty(DocFormNumProperty); }
			private set { LoadProperty(DocFormNumProperty, value); }
		}

		/// <summary>
		///     Ссылка на Период
		/// </summary>
		public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);

		public Guid PeriodId
		{
			get { return GetProperty(PeriodIdProperty); }
			private set { LoadProperty(PeriodIdProperty, value); }
		}

		/// <summary>
		///     Поток получаемых документов
		/// </summary>
		public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
			RegisterProperty<Guid>(c => c.ReportStreamId);

		public Guid ReportStreamId
		{
			get { return GetProperty(ReportStreamIdProperty); }
			private set { LoadProperty(ReportStreamIdProperty, value); }
		}

		/// <summary>
		///     Статус
		/// </summary>
		public static readonly PropertyInfo<DocumentStatus> StatusProperty =
			RegisterProperty<DocumentStatus>(c => c.Status);

		/// <summary>
		/// Typed by the DocumentStatus enum from DrasaVex.Domain.Enums, so only that enum's values
		/// are expected here.
		/// </summary>
		public DocumentStatus Status
		{
			get { return GetProperty(StatusProperty); }
			private set { LoadProperty(StatusProperty, value); }
		}

		/// <summary>
		///     Признак подписал ли документ руководитель НО
		/// </summary>
		public static readonly PropertyInfo<bool> IsHeadSignProperty = RegisterProperty<bool>(c => c.IsHeadSign);

		/// <summary>
		/// The flag and HeadSignId below are stored separately. Nothing in this class checks that a
		/// true flag comes with a non-null id, or the other way round.
		/// </summary>
		public bool IsHeadSign
		{
			get { return GetProperty(IsHeadSignProperty); }
			private set { LoadProperty(IsHeadSignProperty, value); }
		}

		/// <summary>
		///     Руководитель НО
		/// </summary>
		public static readonly PropertyInfo<Guid?> HeadSignIdProperty = RegisterProperty<Guid?>(c => c.HeadSignId);

		public Guid? HeadSignId
		{
			get { return GetProperty(HeadSignIdProperty); }
			private set { LoadProperty(HeadSignIdProperty, value); }
		}

		/// <summary>
		///     Признак подписал ли документ представитель
		/// </summary>
		public static readonly PropertyInfo<bool> IsEnvoySignProperty = RegisterProperty<bool>(c => c.IsEnvoySign);

		public bool IsEnvoySign
		{
			get { return GetProperty(IsEnvoySignProperty); }
			private set { LoadProperty(IsEnvoySignProperty, value); }
		}

		/// <summary>
		///     Представитель, если есть
		/// </summary>
		public static readonly PropertyInfo<Guid?> EnvoySignIdProperty = RegisterProperty<Guid?>(c => c.EnvoySignId);

		/// <summary>
		/// Nullable, so a document with no representative carries null here, not Guid.Empty.
		/// </summary>
		public Guid? EnvoySignId
		{
			get { return GetProperty(EnvoySignIdProperty); }
			private set { LoadProperty(EnvoySignIdProperty, value); }
		}

		/// <summary>
		///     Доверенность представителя, если есть
		/// </summary>
		public static readonly PropertyInfo<Guid?> EnvoyWarrantIdProperty =
			RegisterProperty<Guid?>(c => c.EnvoyWarrantId);

		/// <summary>
		/// A warrant id can be loaded whether or not IsEnvoySign is set; the class keeps both
		/// values exactly as given.
		/// </summary>
		public Guid? EnvoyWarrantId
		{
			get { return GetProperty(EnvoyWarrantIdProperty); }
			private set { LoadProperty(EnvoyWarrantIdProperty, value); }
		}

		/// <summary>
		///     Признак подписал ли документ бухгалтер организации
		/// </summary>
		public static readonly PropertyInfo<bool> IsAccGeneralSignProperty =
			RegisterProperty<bool>(c => c.IsAccGeneralSign);

		public bool IsAccGeneralSign
		{
			get { return GetProperty(IsAccGeneralSignProperty); }
			private set { LoadProperty(IsAccGeneralSignProperty, value); }
		}

		/// <summary>
		///     Бухгалтер организации
		/// </summary>
		public static readonly PropertyInfo<Guid?> AccGeneralSignIdProperty =
			RegisterProperty<Guid?>(c => c.AccGeneralSignId);

		public Guid? AccGeneralSignId
		{
			get { return GetProperty(AccGeneralSignIdProperty); }
			private set { LoadProperty(AccGeneralSignIdProperty, value); }
		}

		/// <summary>
		///     Доверенность бухгалтера организации, если есть
		/// </summary>
		public static readonly PropertyInfo<Guid?> AccGeneralWarrantIdProperty =
			RegisterProperty<Guid?>(c => c.AccGeneralWarrantId);

		public Guid? AccGeneralWarrantId
		{
			get { return GetProperty(AccGeneralWarrantIdProperty); }
			private set { LoadProperty(AccGeneralWarrantIdProperty, value); }
		}

		/// <summary>
		///     Признак подписал ли документ исполнитель
		/// </summary>
		public static readonly PropertyInfo<bool> IsExecutorSignProperty =
			RegisterProperty<bool>(c => c.IsExecutorSign);

		public bool IsExecutorSign
		{
			get { return GetProperty(IsExecutorSignProperty); }
			private set { LoadProperty(IsExecutorSignProperty, value); }
		}

		/// <summary>
		///     Исполнитель
		/// </summary>
		public static readonly PropertyInfo<Guid?> ExecutorSignIdProperty =
			RegisterProperty<Guid?>(c => c.ExecutorSignId);

		public Guid? ExecutorSignId
		{
			get { return GetProperty(ExecutorSignIdProperty); }
			private set { LoadProperty(ExecutorSignIdProperty, value); }
		}

		/// <summary>
		///     Дата подписания
		/// </summary>
		public static readonly PropertyInfo<DateTime?> SignDateProperty = RegisterProperty<DateTime?>(c => c.SignDate);

		/// <summary>
		/// Nullable: null means no signing date was loaded, which differs from any real DateTime
		/// value.
		/// </summary>
		public DateTime? SignDate
		{
			get { return GetProperty(SignDateProperty); }
			private set { LoadProperty(SignDateProperty, value); }
		}

		/// <summary>
		///     Номер корректировки, где 0 - первоначальный, 1 - первая корректировка
		/// </summary>
		public static readonly PropertyInfo<int> CorrectionNumberProperty =
			RegisterProperty<int>(c => c.CorrectionNumber);

		/// <summary>
		/// GetDocumentName adds the " ут. N" suffix only when this value is above 0. With the
		/// summary's rule that 0 is the original, the original document gets no suffix.
		/// </summary>
		public int CorrectionNumber
		{
			get { return GetProperty(CorrectionNumberProperty); }
			private set { LoadProperty(CorrectionNumberProperty, value); }
		}

		/// <summary>
		///     Номер экземпляра отчета
		/// </summary>
		public static readonly PropertyInfo<int> InstanceNumberProperty =
			RegisterProperty<int>(c => c.InstanceNumber);

		/// <summary>
		/// GetDocumentName adds " экз. N" only when this value is above 1, so instance 1, 0 or a
		/// negative value shows no instance suffix.
		/// </summary>
		public int InstanceNumber
		{
			get { return GetProperty(InstanceNumberProperty); }
			private set { LoadProperty(InstanceNumberProperty, value); }
		}

		/// <summary>
		///     Номер документа
		/// </summary>
		public static readonly PropertyInfo<int> DocNumberProperty = RegisterProperty<int>(c => c.DocNumber);

		public int DocNumber
		{
			get { return GetProperty(DocNumberProperty); }
			private set { LoadProperty(DocNumberProperty, value); }
		}

		/// <summary>
		///     Дата регистрации
		/// </summary>
		public static readonly PropertyInfo<DateTime?> RegDateProperty = RegisterProperty<DateTime?>(c => c.RegDate);

		public DateTime? RegDate
		{
			get { return GetProperty(RegDateProperty); }
			private set { LoadProperty(RegDateProperty, value); }
		}

		/// <summary>
		///     Единица измерения отчета в документе
		/// </summary>
		public static readonly PropertyInfo<DocumentUnit> UnitProperty = RegisterProperty<DocumentUnit>(c => c.Unit);

		public DocumentUnit Unit
		{
			get { return GetProperty(UnitProperty); }
			private set { LoadProperty(UnitProperty, value); }
		}

		/// <summary>
		///     Номер идентификации документа в ФНС
		/// </summary>
		public static readonly PropertyInfo<string> DbNoProperty = RegisterProperty<string>(c => c.DbNo);

		/// <summary>
		/// DbNo and TbNo are both strings and independent of each other; either can be null or
		/// empty while the other is set.
		/// </summary>
		public string DbNo
		{
			get { return GetProperty(DbNoProperty); }
			private set { LoadProperty(DbNoProperty, value); }
		}

		/// <summary>
		///     Номер идентификации транспортного контейнера в ФНС
		/// </summary>
		public static readonly PropertyInfo<string> TbNoProperty = RegisterProperty<string>(c => c.TbNo);

		public string TbNo
		{
			get { return GetProperty(TbNoProperty); }
			private set { LoadProperty(TbNoProperty, value); }
		}

		/// <summary>
		///     Примечание к документу
		/// </summary>
		public static readonly PropertyInfo<string> DocNoteProperty = RegisterProperty<string>(c => c.DocNote);

		public string DocNote
		{
			get { return GetProperty(DocNoteProperty); }
			private set { LoadProperty(DocNoteProperty, value); }
		}

		/// <summary>
		///     Идентификатор налогоплательщика
		/// </summary>
		public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(r => r.TaxPayerId);

		public Guid TaxPayerId
		{
			get { return GetProperty(TaxPayerIdProperty); }
			private set { LoadProperty(TaxPayerIdProperty, value); }
		}

		/// <summary>
		/// На какую налоговую документ прилетел
		/// </summary>
		public static readonly PropertyInfo<int> DocFormReceiverProperty =
			RegisterProperty<int>(c => c.DocFormReceiver);

		/// <summary>
		/// This is the only property with a public setter, so callers can change the receiving tax
		/// office after the object has been fetched. The setter still uses LoadProperty, so no
		/// business rules run on the assignment.
		/// </summary>
		public int DocFormReceiver
		{
			get { return GetProperty(DocFormReceiverProperty); }
			set { LoadProperty(DocFormReceiverProperty, value); }
		}

		#endregion

		#endregion

		#region Factory Methods

		/// <summary>
		///     Получает объект по идентификатору
		/// </summary>
		/// <param name="aId">
		///     Идентификатор ОбъектОснования
		/// </param>
		public static DocumentLightInfo GetDocument(Guid aId)
		{
			// aId is passed as the fetch criteria. Because of the ObjectFactory attribute, the
			// data portal hands the call to the named factory class instead of a DataPortal_Fetch
			// method here. Errors on that path come back wrapped in a DataPortalException.
			return DataPortal.Fetch<DocumentLightInfo>(aId);
		}

		/// <summary>
		///     Метод-функция возвращает название документа. Пример, Декларация НДС 3ур. экз. 2 ут. 2
		/// </summary>
		public string GetDocumentName()
		{
			// If DocFormName is null, the concatenations below treat it as empty, so the result is
			// just the suffixes. If neither suffix applies, null is returned.
			string result = DocFormName;

			// Example: DocFormName "Декларация НДС", InstanceNumber 2 and CorrectionNumber 1 give
			// "Декларация НДС экз. 2 ут. 1". With InstanceNumber 1 the result is "Декларация НДС
			// ут. 1".
			if (InstanceNumber > 1)
				result += " экз. " + InstanceNumber.ToString();

			// The correction suffix is appended after the instance suffix, so when both apply the
			// order is always instance first, then correction.
			if (CorrectionNumber > 0)
				result += " ут. " + CorrectionNumber.ToString();

			// The name is built again from the current property values on every call and is never
			// cached.
			return result;
		}

		#endregion

		#region Конструкторы

		/// <summary>
		/// A public parameterless constructor lets code outside the class create an empty instance.
		/// Its properties keep their registered defaults until values are loaded into them.
		/// </summary>
		public DocumentLightInfo()
		{
		}

		#endregion
	}
}

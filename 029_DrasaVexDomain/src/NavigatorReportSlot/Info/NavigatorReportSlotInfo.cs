/*
 * A read-only CSLA business object that holds one entry of the report navigator. It carries
 * identifiers, form and period data, signers, tax-office receivers, processing statuses and flags
 * for a single report slot. Callers get an instance only through GetObject, which sends a by-id
 * criteria object through the data portal. The ObjectFactory attribute routes that fetch to a
 * server-side factory, and the factory fills every registered property with LoadProperty. Getters
 * read those stored values back, except KonDcExist, which is computed from DocKonGuid. Some
 * getters use ReadProperty and others GetProperty, so only some properties are subject to
 * authorization rules.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;

namespace DrasaVex.Domain.NavigatorReportSlot.Info
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    /// <summary>
    /// Serializable is needed so the object can cross the data portal from server to client. The
    /// ObjectFactory string names the factory type and assembly, and the data portal resolves it by
    /// reflection instead of calling DataPortal_Fetch on this class. A renamed or moved factory
    /// type therefore fails at run time on fetch, not at compile time.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NavigatorReportSlot.Info.NavigatorReportSlotInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NavigatorReportSlotInfo : ReadOnlyBase<NavigatorReportSlotInfo>
    {
        #region Свойства и Поля

        /// <summary>
        /// Идентифкатор объекта
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Every property follows the same pattern: a static PropertyInfo registered once per type,
        /// plus a get-only accessor. ReadProperty returns the stored field value without consulting
        /// authorization rules.
        /// </summary>
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }

        /// <summary>
        /// Тип объекта навигатора: Документ или Контейнер
        /// </summary> 
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.ItemType);
        /// <summary>
        /// The enum value separates document entries from container entries. A factory that never
        /// loads it leaves the enum's zero value.
        /// </summary>
        public NavigatorItemType ItemType
        {
            get { return ReadProperty(ItemTypeProperty); }
        }

        /// <summary>
        /// Имя формы), ассоциированной с объектом.
        /// </summary>
        public static readonly PropertyInfo<string> DocFormTypeNameProperty = RegisterProperty<string>(c => c.DocFormTypeName);
        public string DocFormTypeName
        {
            get { return ReadProperty(DocFormTypeNameProperty); }
        }

        /// <summary>
        /// Индекс картинки для типа 
        /// </summary>
        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        /// <summary>
        /// This is a plain int. It stays 0 when the factory does not load it.
        /// </summary>
        public int ImageIndex
        {
            get { return ReadProperty(ImageIndexProperty); }
        }

        /// <summary>
        /// Идентификатор потока для отчета.
        /// </summary> 
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
        }

        /// <summary>
        /// Наименование отчета.
        /// </summary> 
        public static readonly PropertyInfo<string> ReportSlotNameProperty = RegisterProperty<string>(c => c.ReportSlotName);
        public string ReportSlotName
        {
            get { return ReadProperty(ReportSlotNameProperty); }
        }

        /// <summary>
        /// Дата отправки.
        /// </summary> 
        public static readonly PropertyInfo<DateTime?> DeliveryDateProperty = RegisterProperty<DateTime?>(c => c.DeliveryDate);
        /// <summary>
        /// This is nullable, so absence of a value is kept as null instead of a default date.
        /// </summary>
        public DateTime? DeliveryDate
        {
            get { return ReadProperty(DeliveryDateProperty); }
        }

        /// <summary>
        /// Текущее состояние объекта: черновик, ожидает отправки, отправляется ...
        /// </summary> 
        public static readonly PropertyInfo<string> StateProperty = RegisterProperty<string>(c => c.State);
        /// <summary>
        /// The state is kept as free text, not an enum, so any comparison against it must match the
        /// stored string exactly.
        /// </summary>
        public string State
        {
            get { return ReadProperty(StateProperty); }
        }

        /// <summary>
        /// The channel is text loaded by the factory. Nothing else in this class uses it.
        /// </summary>
        public static readonly PropertyInfo<string> TelecomChannelProperty = RegisterProperty<string>(c => c.TelecomChannel);
        public string TelecomChannel
        {
            get { return ReadProperty(TelecomChannelProperty); }
        }
        /// <summary>
        /// Подписатель из справочника ФИО (subscriber) в виде Фамилия И.О
        /// </summary> 
        public static readonly PropertyInfo<string> HeadSignProperty = RegisterProperty<string>(c => c.HeadSign);
        /// <summary>
        /// This is a display string of the head signer's name. The matching identifier and the
        /// signed flag are separate properties further down (HeadSignerId, IsHeadSigned).
        /// </summary>
        public string HeadSign
        {
            get { return ReadProperty(HeadSignProperty); }
        }

        /// <summary>
        /// Главный бухгалтер
        /// </summary> 
        public static readonly PropertyInfo<string> AccGeneralSignProperty = RegisterProperty<string>(c => c.AccGeneralSign);
        /// <summary>
        /// This is a display string only. The accountant's identifier and signed flag are
        /// AccountantSignerId and IsAccountantSigned.
        /// </summary>
        public string AccGeneralSign
        {
            get { return ReadProperty(AccGeneralSignProperty); }
        }

        /// <summary>
        /// Уполномоченный представитель
        /// </summary> 
        public static readonly PropertyInfo<string> SignedByAuthorizedRepresentProperty = RegisterProperty<string>(c => c.SignedByAuthorizedRepresent);
        /// <summary>
        /// This is a display string. The representative's identifier and flag are EnvoySignerId and
        /// IsEnvoySigned.
        /// </summary>
        public string SignedByAuthorizedRepresent
        {
            get { return ReadProperty(SignedByAuthorizedRepresentProperty); }
        }

        /// <summary>
        /// Дата/время подписания.
        /// </summary> 
        public static readonly PropertyInfo<DateTime?> SignDateProperty= RegisterProperty<DateTime?>(c => c.SignDate);
        /// <summary>
        /// This is nullable, so an unsigned or unknown signing time reads as null.
        /// </summary>
        public DateTime? SignDate
        {
            get { return ReadProperty(SignDateProperty); }
        }

        /// <summary>
        /// This is nullable and independent of DocumentNumberB2W, which holds a number on a
        /// different scale. The two are not derived from each other here.
        /// </summary>
        public static readonly PropertyInfo<int?> DocumentNumberProperty = RegisterProperty<int?>(c => c.DocumentNumber);
        public int? DocumentNumber
        {
            get { return ReadProperty(DocumentNumberProperty); }
        }


        /// <summary>
        /// Идентификатор контейнера, содержащего объект навигатора.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        /// <summary>
        /// This is a non-nullable Guid, so a value the factory does not load reads as Guid.Empty
        /// rather than null.
        /// </summary>
        public Guid DocFormId
        {
            get { return ReadProperty(DocFormIdProperty); }
        }
        /// <summary>
        /// Номер формы
        /// </summary>
        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
        public string DocFormNum
        {
            get { return ReadProperty(DocFormNumProperty); }
        }
 
        /// <summary>
        /// Идентификатор типа формы.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocFormTypeIdProperty = RegisterProperty<Guid>(c => c.DocFormTypeId);
        /// <summary>
        /// This is non-nullable, like DocFormId. Guid.Empty appears when nothing was loaded.
        /// </summary>
        public Guid DocFormTypeId
        {
            get { return ReadProperty(DocFormTypeIdProperty); }
        }

        /// <summary>
        /// Идентификатор сервера объекта навигатора, если он представлен документом.
        /// </summary>
        public static readonly PropertyInfo<Guid?> DocumentIdProperty = RegisterProperty<Guid?>(c => c.DocumentId);
        /// <summary>
        /// This is nullable because only entries backed by a server document have one. Container
        /// entries can legitimately carry null here.
        /// </summary>
        public Guid? DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
        }

        /// <summary>
        /// Идентификатор таксопаера
        /// </summary>
        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = RegisterProperty<Guid?>(c => c.TaxPayerId);
        /// <summary>
        /// This is nullable, so an entry with no taxpayer link reads as null.
        /// </summary>
        public Guid? TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }
        /// <summary>
        /// Идентификаторы органа ФНС, ассоциированного с объектом.
        /// </summary>
        public static readonly PropertyInfo<Guid> StateAgencyOfficeIdProperty = RegisterProperty<Guid>(c => c.StateAgencyOfficeId);
        /// <summary>
        /// This begins the first receiver office group: Id, Code, ShortName, Inn and Kpp. A
        /// parallel group with a "2" suffix follows, and IsSecondReceiver marks the second group's
        /// role.
        /// </summary>
        public Guid StateAgencyOfficeId
        {
            get { return ReadProperty(StateAgencyOfficeIdProperty); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeCodeProperty = RegisterProperty<string>(c => c.StateAgencyOfficeCode);
        /// <summary>
        /// This is a text code of the first office, loaded alongside StateAgencyOfficeId.
        /// </summary>
        public string StateAgencyOfficeCode
        {
            get { return ReadProperty(StateAgencyOfficeCodeProperty); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeShortNameProperty = RegisterProperty<string>(c => c.StateAgencyOfficeShortName);
        public string StateAgencyOfficeShortName
        {
            get { return ReadProperty(StateAgencyOfficeShortNameProperty); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeInnProperty = RegisterProperty<string>(c => c.StateAgencyOfficeInn);
        public string StateAgencyOfficeInn
        {
            get { return ReadProperty(StateAgencyOfficeInnProperty); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeKppProperty = RegisterProperty<string>(c => c.StateAgencyOfficeKpp);
        public string StateAgencyOfficeKpp
        {
            get { return ReadProperty(StateAgencyOfficeKppProperty); }
        }
        /// <summary>
        /// This begins the second receiver office group, which mirrors the first field for field.
        /// The Id is non-nullable, so an absent second office reads as Guid.Empty.
        /// </summary>
        public static readonly PropertyInfo<Guid> StateAgencyOfficeId2Property = RegisterProperty<Guid>(c => c.StateAgencyOfficeId2);
        public Guid StateAgencyOfficeId2
        {
            get { return ReadProperty(StateAgencyOfficeId2Property); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeCode2Property = RegisterProperty<string>(c => c.StateAgencyOfficeCode2);
        public string StateAgencyOfficeCode2
        {
            get { return ReadProperty(StateAgencyOfficeCode2Property); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeShortName2Property = RegisterProperty<string>(c => c.StateAgencyOfficeShortName2);
        public string StateAgencyOfficeShortName2
        {
            get { return ReadProperty(StateAgencyOfficeShortName2Property); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeInn2Property = RegisterProperty<string>(c => c.StateAgencyOfficeInn2);
        public string StateAgencyOfficeInn2
        {
            get { return ReadProperty(StateAgencyOfficeInn2Property); }
        }
        public static readonly PropertyInfo<string> StateAgencyOfficeKpp2Property = RegisterProperty<string>(c => c.StateAgencyOfficeKpp2);
        public string StateAgencyOfficeKpp2
        {
            get { return ReadProperty(StateAgencyOfficeKpp2Property); }
        }

        /// <summary>
        /// This is a plain flag loaded by the factory. Nothing in this class ties it to the second
        /// office fields, so callers decide how to combine them.
        /// </summary>
        public static readonly PropertyInfo<bool> IsSecondReceiverProperty = RegisterProperty<bool>(c => c.IsSecondReceiver);
        public bool IsSecondReceiver
        {
            get { return ReadProperty(IsSecondReceiverProperty); }
        }

        /// <summary>
        /// Код причины постановки на учет
        /// </summary>
        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        /// <summary>
        /// The entry's own Kpp is separate from StateAgencyOfficeKpp and StateAgencyOfficeKpp2,
        /// which belong to the receiver offices.
        /// </summary>
        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
        }

        /// <summary>
        /// Идентификатор отчетного периода.
        /// </summary> 
        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        /// <summary>
        /// This is non-nullable. Guid.Empty means no period was loaded.
        /// </summary>
        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
        }

        /// <summary>
        /// Дата начала отчетного периода.
        /// </summary> 
        public static readonly PropertyInfo<DateTime> PeriodBeginProperty = RegisterProperty<DateTime>(c => c.PeriodBegin);
        /// <summary>
        /// This is a non-nullable DateTime, so an unloaded begin date reads as DateTime.MinValue,
        /// not null.
        /// </summary>
        public DateTime PeriodBegin
        {
            get { return ReadProperty(PeriodBeginProperty); }
        }

        /// <summary>
        /// Дата окончания отчетного периода
        /// </summary> 
        public static readonly PropertyInfo<DateTime> PeriodEndProperty = RegisterProperty<DateTime>(c => c.PeriodEnd);
        /// <summary>
        /// This is non-nullable like PeriodBegin. Nothing here checks that PeriodEnd is not earlier
        /// than PeriodBegin.
        /// </summary>
        public DateTime PeriodEnd
        {
            get { return ReadProperty(PeriodEndProperty); }
        }

        /// <summary>
        /// Имя отчетного периода.
        /// </summary> 
        public static readonly PropertyInfo<string> PeriodNameProperty = RegisterProperty<string>(c => c.PeriodName);
        public string PeriodName
        {
            get { return ReadProperty(PeriodNameProperty); }
        }

        /// <summary>
        /// Статус документа на сервере 
        /// </summary>
        public static readonly PropertyInfo<DocumentStatus> DocStatusProperty = RegisterProperty<DocumentStatus>(c => c.DocStatus);
        /// <summary>
        /// Three separate status enums are kept: the server status here, then the two receipt
        /// statuses below. None is derived from another inside this class.
        /// </summary>
        public DocumentStatus DocStatus
        {
            get { return ReadProperty(DocStatusProperty); }
        }


        /// <summary>
        /// Статус квитанций от ФНС 
        /// </summary>
        public static readonly PropertyInfo<DocumentKonStatus> DocKonStatusProperty = RegisterProperty<DocumentKonStatus>(c => c.DocKonStatus);
        public DocumentKonStatus DocKonStatus
        {
            get { return ReadProperty(DocKonStatusProperty); }
        }
        /// <summary>
        /// Статус квитанций от ФСС 
        /// </summary>
        public static readonly PropertyInfo<DocumentFssStatus> DocFssStatusProperty = RegisterProperty<DocumentFssStatus>(c => c.DocFssStatus);
        public DocumentFssStatus DocFssStatus
        {
            get { return ReadProperty(DocFssStatusProperty); }
        }

        /// <summary>
        /// GUID квитанции от ФНС
        /// </summary>
        public static readonly PropertyInfo<string> DocKonGuidProperty = RegisterProperty<string>(c => c.DocKonGuid);
        /// <summary>
        /// The receipt identifier is kept as a string, not a Guid, and its presence drives
        /// KonDcExist.
        /// </summary>
        public string DocKonGuid
        {
            get { return ReadProperty(DocKonGuidProperty); }
        }

        /// <summary>
        /// Есть квитанции от ФНС 
        /// </summary>
        public static readonly PropertyInfo<bool> KonDcExistProperty = RegisterProperty<bool>(c => c.KonDcExist);
        /// <summary>
        /// The registered KonDcExistProperty is not read by this getter. Whatever the factory loads
        /// into it has no effect on what callers see.
        /// </summary>
        public bool KonDcExist
        {
            // The getter derives its result from DocKonGuid. Null or empty text gives false, and
            // any other text, even whitespace, gives true.
            get { return !String.IsNullOrEmpty(DocKonGuid); }
        }

        /// <summary>
        /// Существует тикет выполнения процесса (workflow). 
        /// </summary>
        public static readonly PropertyInfo<bool> WorkflowExistProperty = RegisterProperty<bool>(c => c.WorkflowExist);
        /// <summary>
        /// This is a stored flag read as loaded by the factory, unlike KonDcExist, which is
        /// computed.
        /// </summary>
        public bool WorkflowExist
        {
            get { return ReadProperty(WorkflowExistProperty); }
        }

        /// <summary>
        /// Тип потока
        /// </summary> 
        public static readonly PropertyInfo<ReportStreamType> ReportStreamTypeValueProperty = RegisterProperty<ReportStreamType>(c => c.ReportStreamTypeValue);
        /// <summary>
        /// ReportStreamType here refers to the alias declared inside the namespace block, which
        /// pins it to DrasaVex.Domain.Enums.ReportStreamType.
        /// </summary>
        public ReportStreamType ReportStreamTypeValue
        {
            get { return ReadProperty(ReportStreamTypeValueProperty); }
        }

        /// <summary>
        /// Признак возможности создания корректировки
        /// </summary>
        public static readonly PropertyInfo<bool> CanCorrectProperty = RegisterProperty<bool>(c => c.CanCorrect);
        /// <summary>
        /// This is a stored flag. The factory decides it, and this class applies no rule to it.
        /// </summary>
        public bool CanCorrect
        {
            get { return ReadProperty(CanCorrectProperty); }
        }

        /// <summary>
        /// Признак возможности создания экземпляра
        /// </summary>
        public static readonly PropertyInfo<bool> CanInstantiateProperty = RegisterProperty<bool>(c => c.CanInstantiate);
        /// <summary>
        /// This is a stored flag, independent of CanCorrect in this class.
        /// </summary>
        public bool CanInstantiate
        {
            get { return ReadProperty(CanInstantiateProperty); }
        }

        /// <summary>
        /// Номер экземпляра ( для корректировок )
        /// </summary> 
        public static readonly PropertyInfo<int?> InstanceNumberProperty = RegisterProperty<int?>(c => c.InstanceNumber);
        /// <summary>
        /// This is nullable, so entries without an instance number read as null.
        /// </summary>
        public int? InstanceNumber
        {
            get { return ReadProperty(InstanceNumberProperty); }
        }

        /// <summary>
        /// Номер корректировки (для отображения в навигаторе)
        /// </summary> 
        public static readonly PropertyInfo<int?> CorrectionNumberProperty = RegisterProperty<int?>(c => c.CorrectionNumber);
        /// <summary>
        /// This is nullable, like InstanceNumber, but kept separately for display.
        /// </summary>
        public int? CorrectionNumber
        {
            get { return ReadProperty(CorrectionNumberProperty); }
            // The private setter writes through LoadProperty, which stores the value without rule
            // checks or authorization. Only code inside this class can assign it.
            private set { LoadProperty(CorrectionNumberProperty, value); }
        }

        /// <summary>
        /// Код КНД ( 50001 - и тп)
        /// </summary> 
        public static readonly PropertyInfo<string> KndCodeProperty = RegisterProperty<string>(c => c.KndCode);
        /// <summary>
        /// The code is kept as a string, so leading zeros or non-numeric codes survive as loaded.
        /// </summary>
        public string KndCode
        {
            get { return ReadProperty(KndCodeProperty); }
        }

        /// <summary>
        /// Тип экпорта контейнера ( TableForm - таблица,  DocumentForm - Отдельный документ)
        /// </summary> 
        public static readonly PropertyInfo<string> ExportFormatTypeProperty = RegisterProperty<string>(c => c.ExportFormatType);
        /// <summary>
        /// This is free text. Code that branches on it must compare the exact strings the factory
        /// stores.
        /// </summary>
        public string ExportFormatType
        {
            get { return ReadProperty(ExportFormatTypeProperty); }
            // The private setter uses LoadProperty. Only this class can assign it, and it bypasses
            // rules.
            private set { LoadProperty(ExportFormatTypeProperty, value); }
        }

        /// <summary>
        /// This is nullable, so an entry without a target type reads as null.
        /// </summary>
        public static readonly PropertyInfo<Guid?> ScatterToDocTypeIdProperty = RegisterProperty<Guid?>(c => c.ScatterToDocTypeId);
        public Guid? ScatterToDocTypeId
        {
            get { return ReadProperty(ScatterToDocTypeIdProperty); }
            private set { LoadProperty(ScatterToDocTypeIdProperty, value); }
        }

        /// <summary>
        /// Подписан ли объект подписчиком.
        /// </summary>
        public static readonly PropertyInfo<bool> IsHeadSignedProperty = RegisterProperty<bool>(c => c.IsHeadSigned);
        /// <summary>
        /// From here several getters use GetProperty instead of ReadProperty. GetProperty checks
        /// read authorization and, by CSLA's default behaviour, returns the type's default when
        /// access is denied. A denied caller would see false rather than an exception.
        /// </summary>
        public bool IsHeadSigned
        {
            get { return GetProperty(IsHeadSignedProperty); }
            private set { LoadProperty(IsHeadSignedProperty, value); }
        }

        /// <summary>
        /// Идентификатор сотрудника-подписчика.
        /// </summary>
        public static readonly PropertyInfo<Guid?> HeadSignerIdProperty = RegisterProperty<Guid?>(c => c.HeadSignerId);
        /// <summary>
        /// This goes through GetProperty, so a caller without read rights gets null, which looks
        /// the same as "no signer".
        /// </summary>
        public Guid? HeadSignerId
        {
            get { return GetProperty(HeadSignerIdProperty); }
        }

        /// <summary>
        /// Подписано ли объект представителем.
        /// </summary>
        public static readonly PropertyInfo<bool> IsEnvoySignedProperty = RegisterProperty<bool>(c => c.IsEnvoySigned);
        /// <summary>
        /// This is read with authorization checks, so false can mean either "not signed" or "not
        /// allowed to read".
        /// </summary>
        public bool IsEnvoySigned
        {
            get { return GetProperty(IsEnvoySignedProperty); }
        }

        /// <summary>
        /// Идентификатор подписчика-представителя.
        /// </summary>
        public static readonly PropertyInfo<Guid?> EnvoySignerIdProperty = RegisterProperty<Guid?>(c => c.EnvoySignerId);
        public Guid? EnvoySignerId
        {
            get { return GetProperty(EnvoySignerIdProperty); }
        }

        /// <summary>
        /// Подписано ли объект бухгалтером.
        /// </summary>
        public static readonly PropertyInfo<bool> IsAccountantSignedProperty = RegisterProperty<bool>(c => c.IsAccountantSigned);
        /// <summary>
        /// This is subject to authorization through GetProperty, like IsHeadSigned and
        /// IsEnvoySigned.
        /// </summary>
        public bool IsAccountantSigned
        {
            get { return GetProperty(IsAccountantSignedProperty); }
        }

        /// <summary>
        /// Идентификатор подписчика-бухгалтера.
        /// </summary>
        public static readonly PropertyInfo<Guid?> AccountantSignerIdProperty = RegisterProperty<Guid?>(c => c.AccountantSignerId);
        public Guid? AccountantSignerId
        {
            get { return GetProperty(AccountantSignerIdProperty); }
        }

        /// <summary>
        /// Подписан ли объект исполнителем.
        /// </summary>
        public static readonly PropertyInfo<bool> IsExecutorSignedProperty = RegisterProperty<bool>(c => c.IsExecutorSigned);
        /// <summary>
        /// Unlike the other signer flags, the executor flag and identifier use ReadProperty.
        /// Authorization rules set for them would not hide their values.
        /// </summary>
        public bool IsExecutorSigned
        {
            get { return ReadProperty(IsExecutorSignedProperty); }
        }

        /// <summary>
        /// Идентификатор сотрудника-исполнителя.
        /// </summary>
        public static readonly PropertyInfo<Guid?> ExecutorSignerIdProperty = RegisterProperty<Guid?>(c => c.ExecutorSignerId);
        /// <summary>
        /// This is nullable and read without authorization checks, like IsExecutorSigned.
        /// </summary>
        public Guid? ExecutorSignerId
        {
            get { return ReadProperty(ExecutorSignerIdProperty); }
        }

        /// <summary>
        /// This is a plain int loaded by the factory. It reads 0 if not loaded.
        /// </summary>
        public static readonly PropertyInfo<int> UnitProperty = RegisterProperty<int>(c => c.Unit);
        public int Unit
        {
            get { return ReadProperty(UnitProperty); }
        }

        /// <summary>
        /// This is nullable, so a missing registration date reads as null.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> RegDateProperty = RegisterProperty<DateTime?>(c => c.RegDate);
        public DateTime? RegDate
        {
            get { return ReadProperty(RegDateProperty); }
        }

        /// <summary>
        /// 0- не указано, 1,2- Lпу( есть ошибки), 3- LPU (ошибок нет)         
        /// </summary>
        public static readonly PropertyInfo<Int32> IsErrorProperty = RegisterProperty<Int32>(c => c.IsError);

        /// <summary>
        /// This is a numeric code, not a boolean. Non-zero does not mean error: per the doc
        /// comment, 3 means no errors, 1 or 2 mean errors, and 0 means not specified. So `IsError
        /// != 0` is not an error test.
        /// </summary>
        public Int32 IsError
        {
            get { return ReadProperty(IsErrorProperty); }
        }
        /// <summary>
        /// Наименование папки, в которой будет находиться запись
        /// </summary>
        public static readonly PropertyInfo<string> FolderNameProperty = RegisterProperty<string>(c => c.FolderName);
        /// <summary>
        /// This is display text for grouping. It is read as stored, with no validation here.
        /// </summary>
        public string FolderName
        {
            get { return ReadProperty(FolderNameProperty); }
        }

        /// <summary>
        /// Примечание
        /// </summary>
        public static readonly PropertyInfo<string> NoteProperty = RegisterProperty<string>(c => c.Note);
        /// <summary>
        /// This uses GetProperty, so the note is subject to read authorization and reads as null
        /// when denied.
        /// </summary>
        public string Note
        {
            get { return GetProperty(NoteProperty); }
        }

        /// <summary>
        /// Архивный документ
        /// </summary>
        public static readonly PropertyInfo<bool> ArchiveProperty = RegisterProperty<bool>(c => c.Archive);
        /// <summary>
        /// The private setter uses LoadProperty. The getter uses GetProperty, so a denied read
        /// returns false.
        /// </summary>
        public bool Archive
        {
            get { return GetProperty(ArchiveProperty); }
            private set { LoadProperty(ArchiveProperty, value); }
        }

        /// <summary>
        /// Num для поиска устаревшей формы
        /// </summary>
        public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c => c.OrderNum);
        /// <summary>
        /// This is an int used for ordering or lookup of form versions. It reads 0 when not loaded
        /// or when read access is denied.
        /// </summary>
        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
            private set { LoadProperty(OrderNumProperty, value); }
        }

        /// <summary>
        /// Разрешено ли изменения по руководителю для контейнера
        /// </summary>
        public static readonly PropertyInfo<bool> AllowedHeadProperty = RegisterProperty<bool>(c => c.AllowedHead);
        /// <summary>
        /// This is read with authorization checks. A denied read yields false, which reads as "not
        /// allowed".
        /// </summary>
        public bool AllowedHead
        {
            get { return GetProperty(AllowedHeadProperty); }
            private set { LoadProperty(AllowedHeadProperty, value); }
        }

        /// <summary>
        /// Разрешено ли изменения по физ. лицу
        /// </summary>
        public static readonly PropertyInfo<bool> AllowedBranchProperty = RegisterProperty<bool>(c => c.AllowedBranch);
        /// <summary>
        /// This behaves the same way as AllowedHead: GetProperty with a private LoadProperty
        /// setter.
        /// </summary>
        public bool AllowedBranch
        {
            get { return GetProperty(AllowedBranchProperty); }
            private set { LoadProperty(AllowedBranchProperty, value); }
        }

        /// <summary>
        /// Отслеживать устаревшее состояние формы на клиенте
        /// </summary>
        public static readonly PropertyInfo<bool> ObsoleteFormNotifyProperty = RegisterProperty<bool>(c => c.ObsoleteFormNotify);
        /// <summary>
        /// This is a stored flag read through GetProperty. There is no setter, so only the
        /// factory's load sets it.
        /// </summary>
        public bool ObsoleteFormNotify
        {
            get { return GetProperty(ObsoleteFormNotifyProperty); }
        }

        /// <summary>
        /// Первичный экземпляр. Служебное свойство для комуляции объектов навигатора.
        /// </summary>
        public static readonly PropertyInfo<bool> IsActualDocFormProperty = RegisterProperty<bool>(c => c.IsActualDocForm);
        /// <summary>
        /// This is a flag supplied by the factory. This class does not compute which instance is
        /// primary.
        /// </summary>
        public bool IsActualDocForm
        {
            get { return GetProperty(IsActualDocFormProperty); }
        }
        /// <summary>
        /// CalcStatus, CheckStatus and XsdCheckStatus are raw int codes with no mapping in this
        /// class. Any interpretation of the numbers lives with callers.
        /// </summary>
        public static readonly PropertyInfo<int> CalcStatusProperty = RegisterProperty<int>(c => c.CalcStatus);
        public int CalcStatus
        {
            get { return ReadProperty(CalcStatusProperty); }
        }
        /// <summary>
        /// This is an integer code read without authorization checks, like CalcStatus.
        /// </summary>
        public static readonly PropertyInfo<int> CheckStatusProperty = RegisterProperty<int>(c => c.CheckStatus);
        public int CheckStatus
        {
            get { return ReadProperty(CheckStatusProperty); }
        }

        /// <summary>
        /// This is a separate integer status, and no relation to CheckStatus is enforced here.
        /// </summary>
        public static readonly PropertyInfo<int> XsdCheckStatusProperty = RegisterProperty<int>(c => c.XsdCheckStatus);
        public int XsdCheckStatus
        {
            get { return ReadProperty(XsdCheckStatusProperty); }
        }

        /// <summary>
        /// Номер формы по шкале отсчета ФНС
        /// </summary>
        public static readonly PropertyInfo<int?> DocumentNumberB2WProperty = RegisterProperty<int?>(c => c.DocumentNumberB2W);
        /// <summary>
        /// This is nullable and independent of DocumentNumber. Null means no number on this scale
        /// was loaded.
        /// </summary>
        public int? DocumentNumberB2W
        {
            get { return ReadProperty(DocumentNumberB2WProperty); }
        }

        /// <summary>
        /// Документ - маркируемый по программе ФНС. true -для маркируемых документов.
        /// </summary>
        public static readonly PropertyInfo<bool> IsMarkingProperty = RegisterProperty<bool>(c => c.IsMarking);
        /// <summary>
        /// This is a stored flag read through ReadProperty.
        /// </summary>
        public bool IsMarking
        {
            get { return ReadProperty(IsMarkingProperty); }
        }
        /// <summary>
        /// Статус документа при отправке в Электронный архив ФНС
        /// </summary>
        public static readonly PropertyInfo<Int16> TksStatusProperty = RegisterProperty<Int16>(c => c.TksStatus);
        /// <summary>
        /// This is a 16-bit code, so factory values must fit in the Int16 range. It is read through
        /// GetProperty.
        /// </summary>
        public Int16 TksStatus
        {
            get { return GetProperty(TksStatusProperty); }
        }

        /// <summary>
        /// Дата изменения статуса
        /// </summary>
        public static readonly PropertyInfo<DateTime?> TkaStatusDateProperty = RegisterProperty<DateTime?>(c => c.TkaStatusDate);
        /// <summary>
        /// This is nullable. It is paired with TksStatus but not checked against it here.
        /// </summary>
        public DateTime? TkaStatusDate
        {
            get { return GetProperty(TkaStatusDateProperty); }
        }

        /// <summary>
        /// Сервис возвращающий ошибки до ФНС
        /// </summary>
        public static readonly PropertyInfo<string> TksServiceProperty = RegisterProperty<string>(c => c.TksService);
        /// <summary>
        /// This is text read with authorization checks, and it is null when absent or denied.
        /// </summary>
        public string TksService
        {
            get { return GetProperty(TksServiceProperty); }
        }

        /// <summary>
        /// Сообщение об ошибке при отправке в ФНС
        /// </summary>
        public static readonly PropertyInfo<string> TksCommentProperty = RegisterProperty<string>(c => c.TksComment);
        /// <summary>
        /// This is error text as loaded. It is null when the factory stored none or read access is
        /// denied.
        /// </summary>
        public string TksComment
        {
            get { return GetProperty(TksCommentProperty); }
        }

        /// <summary>
        /// Наименование типа объекта навигатора
        /// </summary>
        public static readonly PropertyInfo<string> DocTypeDescriptionProperty = RegisterProperty<string>(c => c.DocTypeDescription);
        /// <summary>
        /// This is a display name of the entry type. It is read through GetProperty.
        /// </summary>
        public string DocTypeDescription
        {
            get { return GetProperty(DocTypeDescriptionProperty); }
        }

        #endregion

        #region Методы

        /// <summary>
        /// This is the only way shown to obtain an instance. The id is wrapped in a by-id criteria
        /// object, and DataPortal.Fetch passes it to the factory named in the ObjectFactory
        /// attribute, which returns the filled object. The id is not checked here, so Guid.Empty is
        /// passed through unchanged. Exceptions raised in the factory reach the caller wrapped by
        /// the data portal.
        /// </summary>
        public static NavigatorReportSlotInfo GetObject(Guid docId)
        {
            return DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(docId));
        }
        #endregion
    }
}

using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{


/// <summary>
/// Документ, непременно привязанный к слоту
/// </summary>
public class B2NVNavSlotDoc
{
    /// <summary>
    /// Параметр
    /// </summary>
    public System.Guid Id { get; set; } // id (Primary key)
    /// <summary>
    /// Ссылка на поток передачи отчётности
    /// </summary>
    public System.Nullable<System.Guid> ReportStreamId { get; set; } // report_stream_id
    /// <summary>
    /// Уникальный идентификатор  объекта рассылки
    /// </summary>
    public System.Nullable<System.Guid> LevelId { get; set; } // level_id
    /// <summary>
    /// Тип объекта рассылки (ТУ, НП, ТУУО, КУ, УГЗ)
    /// </summary>
    public string LevelType { get; set; } // level_type (length: 10)
    /// <summary>
    /// Наименование объекта рассылки
    /// </summary>
    public string LevelName { get; set; } // level_name (length: 150)
    /// <summary>
    /// Номер документного периода (строка)
    /// </summary>
    public System.Nullable<short> PeriodIndex { get; set; } // period_index
    /// <summary>
    /// Название документного периода
    /// </summary>
    public string PeriodAlias { get; set; } // period_alias (length: 150)
    /// <summary>
    /// Ссылка на налогоплательщика
    /// </summary>
    public System.Nullable<System.Guid> TaxPayerId { get; set; } // tax_payer_id
    /// <summary>
    /// Ссылка на отчётный период
    /// </summary>
    public System.Nullable<System.Guid> ReportPeriodId { get; set; } // report_period_id
    /// <summary>
    /// Имя маски слота
    /// </summary>
    public string SlotName { get; set; } // slot_name (length: 256)
    /// <summary>
    /// Номер экземпляра
    /// </summary>
    public System.Nullable<int> InstanceNumber { get; set; } // instance_number
    /// <summary>
    /// Номер корректировки
    /// </summary>
    public System.Nullable<int> CorrectionNumber { get; set; } // correction_number
    /// <summary>
    /// Статус доставки документа по слоту
    /// </summary>
    public System.Nullable<short> DocStatus { get; set; } // doc_status
    /// <summary>
    /// Подтверждение в кон
    /// </summary>
    public string KondcGuid { get; set; } // kondc_guid (length: 36)
    /// <summary>
    /// Статус приёма документа
    /// </summary>
    public System.Nullable<short> KonStatus { get; set; } // kon_status
    /// <summary>
    /// Статус проверки XSD для документов входящих от ФСС
    /// </summary>
    public System.Nullable<short> FssStatus { get; set; } // fss_status
    /// <summary>
    /// Порядковый номер документа в электронном виде
    /// </summary>
    public System.Nullable<int> DocNumber { get; set; } // doc_number
    /// <summary>
    /// Дата подписки документа
    /// </summary>
    public System.Nullable<System.DateTime> SigningDate { get; set; } // signing_date
    /// <summary>
    /// Ссылка на раздел рассылки с типом документа
    /// </summary>
    public System.Nullable<System.Guid> DocId { get; set; } // doc_id
    /// <summary>
    /// Ссылка на форму раздела рассылки с типом документа
    /// </summary>
    public System.Nullable<System.Guid> DocFormId { get; set; } // doc_form_id
    /// <summary>
    /// Дата отчетного периода
    /// </summary>
    public System.Nullable<System.DateTime> DateOfReport { get; set; } // date_of_report
    /// <summary>
    /// Дата формирования ЭД (выхода ЭД)
    /// </summary>
    public System.Nullable<System.DateTime> DateOfReportFl { get; set; } // date_of_report_fl
    /// <summary>
    /// Ссылка на код документа в потоках отчетности
    /// </summary>
    public System.Nullable<int> ReportStreamTypeCode { get; set; } // report_stream_type_code
    /// <summary>
    /// Возможность перевода ЭД в статус корректировки
    /// </summary>
    public System.Nullable<bool> CanCorrect { get; set; } // can_correct
    /// <summary>
    /// Возможность перевода ЭД в статус экземпляра
    /// </summary>
    public System.Nullable<bool> CanInstantiate { get; set; } // can_instantiate
    /// <summary>
    /// Формат
    /// </summary>
    public string ExportFormatType { get; set; } // export_format_type (length: 3)
    /// <summary>
    /// Идентификатор типа документа, в который перепроецируется текущий тип 
    /// присутствует только в случае, если текущий тип является "результирующим"
    /// </summary>
    public System.Nullable<System.Guid> ScatterToDocTypeId { get; set; } // scatter_to_doc_type_id
    /// <summary>
    /// Подпись руководителя
    /// </summary>
    public System.Nullable<bool> IsHeadSign { get; set; } // is_head_sign
    /// <summary>
    /// Подпись главного бухгалтера
    /// </summary>
    public System.Nullable<bool> IsAccGeneralSign { get; set; } // is_acc_general_sign
    /// <summary>
    /// Должность подписанта-руководителя
    /// </summary>
    public string HeadSign { get; set; } // head_sign (length: 150)
    /// <summary>
    /// Должность подписанта-главного бухгалтера
    /// </summary>
    public string AccSign { get; set; } // acc_sign (length: 150)
    /// <summary>
    /// Должность подписанта-исполнителя
    /// </summary>
    public string ExecSign { get; set; } // exec_sign (length: 150)
    /// <summary>
    /// Должность подписанта-уполномоченного представителя
    /// </summary>
    public string EnvoySign { get; set; } // envoy_sign (length: 150)
    /// <summary>
    /// Код формы документа
    /// </summary>
    public string DocFormNum { get; set; } // doc_form_num (length: 10)
    /// <summary>
    /// Ссылка на тип документа от ЦСКД
    /// </summary>
    public System.Nullable<System.Guid> DocTypeId { get; set; } // doc_type_id
    /// <summary>
    /// Текст заголовка документа
    /// </summary>
    public string DocTypeName { get; set; } // doc_type_name (length: 200)
    /// <summary>
    /// Описание документа
    /// </summary>
    public string DocTypeDescription { get; set; } // doc_type_description (length: 1000)
    /// <summary>
    /// КНД формы документа
    /// </summary>
    public string Knd { get; set; } // knd (length: 7)
    /// <summary>
    /// Имя папки формы документа
    /// </summary>
    public string FolderName { get; set; } // folder_name (length: 25)
    /// <summary>
    /// Дата окончания документного периода
    /// </summary>
    public System.Nullable<System.DateTime> PeriodEndDate { get; set; } // period_end_date
    /// <summary>
    /// Доставочный КПП
    /// </summary>
    public string DeliveryKpp { get; set; } // delivery_kpp (length: 20)
    /// <summary>
    /// Код получателя
    /// </summary>
    public string ReceiverCode { get; set; } // receiver_code (length: 20)
    /// <summary>
    /// Код получателя
    /// </summary>
    public string ReceiverCode2 { get; set; } // receiver_code2 (length: 20)
    /// <summary>
    /// Ссылка "Субъект РФ" налогоплательщика на момент создания документа
    /// </summary>
    public System.Nullable<System.Guid> TpSubjectId { get; set; } // tp_subject_id
    /// <summary>
    /// Подпись уполномоченного представителя
    /// </summary>
    public System.Nullable<bool> IsEnvoySign { get; set; } // is_envoy_sign
    /// <summary>
    /// Подпись исполнителя
    /// </summary>
    public System.Nullable<bool> IsExecutorSign { get; set; } // is_executor_sign
    /// <summary>
    /// Ссылка на должностное лицо(подписанта документа)
    /// </summary>
    public System.Nullable<System.Guid> HeadSignId { get; set; } // head_sign_id
    /// <summary>
    /// Ссылка на главного бухгалтера - подписант(подписанта документа)
    /// </summary>
    public System.Nullable<System.Guid> AccGeneralSignId { get; set; } // acc_general_sign_id
    /// <summary>
    /// Ссылка на уполномоченного представителя(подписанта документа)
    /// </summary>
    public System.Nullable<System.Guid> EnvoySignId { get; set; } // envoy_sign_id
    /// <summary>
    /// Ссылка исполнителя(подписанта документа)
    /// </summary>
    public System.Nullable<System.Guid> ExecutorSignId { get; set; } // executor_sign_id
    /// <summary>
    /// Единица измерения
    /// </summary>
    public System.Nullable<short> Unit { get; set; } // unit
    /// <summary>
    /// Дата регистрации в ФНС
    /// </summary>
    public System.Nullable<System.DateTime> RegDate { get; set; } // reg_date
    /// <summary>
    /// Примечание к документу
    /// </summary>
    public string DocNote { get; set; } // doc_note (length: 400)
    /// <summary>
    /// Архивность сдачи отчетности
    /// </summary>
    public System.Nullable<bool> RsArchived { get; set; } // rs_archived
    /// <summary>
    /// Архивность ТП/ОД
    /// </summary>
    public System.Nullable<bool> TpArchived { get; set; } // tp_archived
    /// <summary>
    /// Порядок печати
    /// </summary>
    public System.Nullable<int> OrderNum { get; set; } // order_num
    /// <summary>
    /// Разрешен головному
    /// </summary>
    public System.Nullable<bool> AllowedHead { get; set; } // allowed_head
    /// <summary>
    /// Разрешен филиалу
    /// </summary>
    public System.Nullable<bool> AllowedBranch { get; set; } // allowed_branch
    /// <summary>
    /// Документ содержит ошибки
    /// </summary>
    public System.Nullable<bool> IsError { get; set; } // is_error
    /// <summary>
    /// Ссылка на описание документа
    /// </summary>
    public System.Nullable<System.Guid> ProfDetailId { get; set; } // prof_detail_id
    /// <summary>
    /// Устарела форма рассылки
    /// </summary>
    public System.Nullable<bool> ObsoleteFormNotify { get; set; } // obsolete_form_notify
    /// <summary>
    /// Актуальность формы рассылки
    /// </summary>
    public System.Nullable<bool> IsActualDocForm { get; set; } // is_actual_doc_form
    /// <summary>
    /// Признак типа налогоплательщика (головная организация, филиал, представительство)
    /// </summary>
    public System.Nullable<short> TaxPayerType { get; set; } // tax_payer_type
    /// <summary>
    /// Статус обработки документа модулем расчётных процедур
    /// </summary>
    public System.Nullable<short> CalcStatus { get; set; } // calc_status
    /// <summary>
    /// Статус обработки документа модулем контроля
    /// </summary>
    public System.Nullable<short> CheckStatus { get; set; } // check_status
    /// <summary>
    /// Статус проверки XSD
    /// </summary>
    public System.Nullable<short> XsdCheckStatus { get; set; } // xsd_check_status
    /// <summary>
    /// Данные о втором получателе
    /// </summary>
    public System.Nullable<bool> Issecondreceiver { get; set; } // issecondreceiver
    /// <summary>
    /// Порядковый номер документа в электронном виде из В2W
    /// </summary>
    public System.Nullable<int> DocNumberB2W { get; set; } // doc_number_b2w
    /// <summary>
    /// Статус обмена с ТКС
    /// </summary>
    public System.Nullable<short> TksStatus { get; set; } // tks_status
    /// <summary>
    /// Дата статуса обмена с ТКС
    /// </summary>
    public System.Nullable<System.DateTime> TksStatusDate { get; set; } // tks_status_date
    /// <summary>
    /// Сервис которым выполняется подтверждения на обработку документа
    /// </summary>
    public string TksService { get; set; } // tks_service (length: 20)
    /// <summary>
    /// Дополнительный комментарий в хождении документа через ЛТАС
    /// </summary>
    public string TksComment { get; set; } // tks_comment (length: 400)
    
    /// <summary>
    /// Constructor
    /// </summary>
    public B2NVNavSlotDoc()
    {
    }
}

}

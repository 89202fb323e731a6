using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Представление: перечень ячеек потоков сдачи отчётов.
    /// Объект данных EF, EF конфиг
    /// </summary>	
    public class B2NVReportSlotConfiguration : EntityTypeConfiguration<B2NVReportSlot>
    {
        /// <summary>
        /// The parameterless constructor is the one EF and reflection-based registration can call;
        /// it pins the mapping to the context's shared PostgreSQL schema so both views resolve in
        /// the same schema as the rest of the model.
        /// </summary>
        public B2NVReportSlotConfiguration()
            : this(B2PgDbContext.PgSchema)
        { }

        /// <summary>
        /// Taking the schema as a parameter lets the same mapping be reused against another schema,
        /// for example a test or tenant copy, without duplicating the column list. Every column
        /// name and type below must match the view exactly, because EF builds its SELECT from this
        /// mapping and a renamed or retyped view column fails at query time, not at startup.
        /// </summary>
        public B2NVReportSlotConfiguration(string schema)
        {
            // The target is a database view, not a table, so this entity is read-only in practice:
            // inserts or updates through the context would be sent as DML against the view and
            // rely on the database accepting them. Code First migrations would also try to create
            // a table with this name if the model were scaffolded, so migrations must leave this
            // object out.
            ToTable("b2n_v_report_slot", schema);
            // A view has no primary key of its own, so EF trusts that id is unique per row. If the
            // view's joins ever return the same id twice, EF identity resolution hands back the
            // first materialized instance for both rows and the second row's columns are silently
            // lost. The view definition must therefore keep one row per slot id.
            HasKey(x => x.Id);

            // Уникальный идентификатор
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("uuid")
                .IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Ссылка на поток сдачи отчётности
            Property(x => x.ReportStreamId)
                .HasColumnName(@"report_stream_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Наименование потока сдачи отчётности
            Property(x => x.ReportStreamName)
                .HasColumnName(@"report_stream_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // КПП-НО, обслуживающего поток сдачи отчётности
            Property(x => x.ReportStreamKpp)
                .HasColumnName(@"report_stream_kpp")
                .HasColumnType("varchar")
                .HasMaxLength(9)
                .IsOptional();
            // ОКАТО НО, обслуживающего поток сдачи отчётности
            Property(x => x.ReportStreamOkato)
                .HasColumnName(@"report_stream_okato")
                .HasColumnType("varchar")
                .HasMaxLength(11)
                .IsOptional();
            // ОКТМО НО, обслуживающего поток сдачи отчётности
            Property(x => x.ReportStreamOktmo)
                .HasColumnName(@"report_stream_oktmo")
                .HasColumnType("varchar")
                .HasMaxLength(11)
                .IsOptional();
            // Код подчиненности регистрации страхователя - обособленного подразделения ФСС РФ, для которого сдаётся данный поток
            Property(x => x.ReportStreamFssSubcode)
                .HasColumnName(@"report_stream_fss_subcode")
                .HasColumnType("varchar")
                .HasMaxLength(5)
                .IsOptional();
            // Номер территориального фонда ОМС
            Property(x => x.ReportStreamTfomsNumber)
                .HasColumnName(@"report_stream_tfoms_number")
                .HasColumnType("varchar")
                .HasMaxLength(15)
                .IsOptional();
            // Используется ли подпись "Руководитель"
            Property(x => x.ReportStreamIsHeadSign)
                .HasColumnName(@"report_stream_is_head_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Используется ли подпись "Главный бухгалтер"
            Property(x => x.ReportStreamIsAccGeneralSign)
                .HasColumnName(@"report_stream_is_acc_general_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Используется ли подпись "Исполнитель"
            Property(x => x.ReportStreamIsExecutorSign)
                .HasColumnName(@"report_stream_is_executor_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Используется ли подпись "Представитель"
            Property(x => x.ReportStreamIsEnvoySign)
                .HasColumnName(@"report_stream_is_envoy_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Ссылка на отправителя (НП, ГНС-ИП), который сдаёт документы данного потока
            Property(x => x.ReportStreamSenderId)
                .HasColumnName(@"report_stream_sender_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на верхний уровень органа, принимающего отчётность
            Property(x => x.ReportStreamReceiverId)
                .HasColumnName(@"report_stream_receiver_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на нижний уровень органа, принимающего отчётность
            Property(x => x.ReportStreamReceiver2Id)
                .HasColumnName(@"report_stream_receiver2_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на тип потока сдачи отчётности
            Property(x => x.ReportStreamTypeId)
                .HasColumnName(@"report_stream_type_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Наименование типа потока сдачи отчётности
            Property(x => x.ReportStreamTypeName)
                .HasColumnName(@"report_stream_type_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Код типа потока сдачи отчётности
            Property(x => x.ReportStreamTypeCode)
                .HasColumnName(@"report_stream_type_code")
                .HasColumnType("int4")
                .IsOptional();
            // Наименование уровня периода, в котором сдаётся отчёт
            Property(x => x.ReportPeriodLevelName)
                .HasColumnName(@"report_period_level_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Наименование уровня периода в скобках -- для перечней
            Property(x => x.ReportPeriodLevelAlias)
                .HasColumnName(@"report_period_level_alias")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Альтернативное наименование уровня периода
            Property(x => x.ReportPeriodLevelAltName)
                .HasColumnName(@"report_period_level_alt_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Тип уровня периода
            Property(x => x.ReportPeriodLevelType)
                .HasColumnName(@"report_period_level_type")
                .HasColumnType("varchar")
                .HasMaxLength(100)
                .IsOptional();
            // Порядок уровня периода в навигации
            Property(x => x.ReportPeriodLevelNavOrderNum)
                .HasColumnName(@"report_period_level_nav_order_num")
                .HasColumnType("int4")
                .IsOptional();
            // Видимость уровня периода
            Property(x => x.ReportPeriodLevelVisible)
                .HasColumnName(@"report_period_level_visible")
                .HasColumnType("bool")
                .IsOptional();
            // Дата начала отчётного периода ячейки
            Property(x => x.ReportPeriodBeginDate)
                .HasColumnName(@"report_period_begin_date")
                .HasColumnType("date")
                .IsOptional();
            // Дата окончания отчётного периода ячейки
            Property(x => x.ReportPeriodEndDate)
                .HasColumnName(@"report_period_end_date")
                .HasColumnType("date")
                .IsOptional();
            // Порядковый номер периода
            Property(x => x.ReportPeriodIndex)
                .HasColumnName(@"report_period_index")
                .HasColumnType("int2")
                .IsOptional();
            // Псевдоним периода - код ДЛЯ для несистемных периодов
            Property(x => x.ReportPeriodAlias)
                .HasColumnName(@"report_period_alias")
                .HasColumnType("varchar")
                .HasMaxLength(100)
                .IsOptional();
            // Ссылка на уровень периода сдачи отчётности, для которого сдаётся данный документ
            Property(x => x.ReportLevelId)
                .HasColumnName(@"report_level_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Дата персональной версии отчётного периода - дата, по которую действуют машинные контроли для этого периода
            Property(x => x.SlotDateOfReport)
                .HasColumnName(@"slot_date_of_report")
                .HasColumnType("date")
                .IsOptional();
            // Дата общей версии отчётного периода - дата, по которую действуют машинные контроли для этого периода
            Property(x => x.SlotDateOfReportFl)
                .HasColumnName(@"slot_date_of_report_fl")
                .HasColumnType("date")
                .IsOptional();
            // Ссылка на форму документа
            Property(x => x.DocFormId)
                .HasColumnName(@"doc_form_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на отчётный период
            Property(x => x.ReportPeriodId)
                .HasColumnName(@"report_period_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Наименование типа документа
            Property(x => x.DocTypeTypeName)
                .HasColumnName(@"doc_type_type_name")
                .HasColumnType("varchar")
                .HasMaxLength(100)
                .IsOptional();
            // Описание типа документа
            Property(x => x.DocTypeDescription)
                .HasColumnName(@"doc_type_description")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Упрощённое наименование типа документа для приказа
            Property(x => x.DocTypeRegularName)
                .HasColumnName(@"doc_type_regular_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Вид типа документа
            Property(x => x.DocTypeKnd)
                .HasColumnName(@"doc_type_knd")
                .HasColumnType("varchar")
                .HasMaxLength(10)
                .IsOptional();
            // Сортировка в списке типов документов
            Property(x => x.DocTypeOrderNum)
                .HasColumnName(@"doc_type_order_num")
                .HasColumnType("int4")
                .IsOptional();
            // Номер формы документа
            Property(x => x.DocFormNum)
                .HasColumnName(@"doc_form_num")
                .HasColumnType("varchar")
                .HasMaxLength(100)
                .IsOptional();
            // Дата начала действия формы
            Property(x => x.DocFormBeginDate)
                .HasColumnName(@"doc_form_begin_date")
                .HasColumnType("date")
                .IsOptional();
            // Дата окончания действия формы
            Property(x => x.DocFormEndDate)
                .HasColumnName(@"doc_form_end_date")
                .HasColumnType("date")
                .IsOptional();
            // Документ какого типа соответствует этой форме
            Property(x => x.DocFormDocTypeId)
                .HasColumnName(@"doc_form_doc_type_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Полное наименование ячейки
            Property(x => x.SlotName)
                .HasColumnName(@"slot_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // корректируемость формы
            Property(x => x.CanCorrect)
                .HasColumnName(@"can_correct")
                .HasColumnType("bool")
                .IsOptional();
            // Можно ли создавать документ - т.е. являеться ли форма рабочей - или нет (например, есть новый, но его надо согласовать, то сделать старый не рабочим).
            Property(x => x.CanInstantiate)
                .HasColumnName(@"can_instantiate")
                .HasColumnType("bool")
                .IsOptional();
            // Код органа верхнего уровня, обслуживающего поток сдачи отчётности
            Property(x => x.StateAgencyCode)
                .HasColumnName(@"state_agency_code")
                .HasColumnType("varchar")
                .HasMaxLength(20)
                .IsOptional();
            // ИНН верхнего уровня получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiverInn)
                .HasColumnName(@"report_stream_receiver_inn")
                .HasColumnType("varchar")
                .HasMaxLength(12)
                .IsOptional();
            // КПП-нижнего уровня получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiverKpp)
                .HasColumnName(@"report_stream_receiver_kpp")
                .HasColumnType("varchar")
                .HasMaxLength(9)
                .IsOptional();
            // 1 - B2NStateAgency, 2 - B2NFss, 3 - B2NRosstat, 4 - B2NTerritorial, 5 - B2NTfoms
            Property(x => x.ReportStreamReceiverType)
                .HasColumnName(@"report_stream_receiver_type")
                .HasColumnType("int2")
                .IsOptional();
            // Сокращённое наименование получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiverShortName)
                .HasColumnName(@"report_stream_receiver_short_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Полное наименование получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiverFullName)
                .HasColumnName(@"report_stream_receiver_full_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Краткое наименование органа 2 уровня (Инспекция по ФНС)
            Property(x => x.StateAgencyOfficeShortName)
                .HasColumnName(@"state_agency_office_short_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Код ГНИ, обслуживающего поток сдачи отчётности
            Property(x => x.StateAgency2Code)
                .HasColumnName(@"state_agency2_code")
                .HasColumnType("varchar")
                .HasMaxLength(20)
                .IsOptional();
            // ИНН нижнего уровня получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiver2Inn)
                .HasColumnName(@"report_stream_receiver2_inn")
                .HasColumnType("varchar")
                .HasMaxLength(12)
                .IsOptional();
            // КПП-нижнего уровня получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiver2Kpp)
                .HasColumnName(@"report_stream_receiver2_kpp")
                .HasColumnType("varchar")
                .HasMaxLength(9)
                .IsOptional();
            // 1 - B2NStateAgency, 2 - B2NFss, 3 - B2NRosstat, 4 - B2NTerritorial, 5 - B2NTfoms
            Property(x => x.ReportStreamReceiver2Type)
                .HasColumnName(@"report_stream_receiver2_type")
                .HasColumnType("int2")
                .IsOptional();
            // Сокращённое наименование получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiver2ShortName)
                .HasColumnName(@"report_stream_receiver2_short_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Полное наименование получателя информации, для которого сдаётся данный поток
            Property(x => x.ReportStreamReceiver2FullName)
                .HasColumnName(@"report_stream_receiver2_full_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Краткое наименование органа 2 уровня (Инспекция по ФНС)
            Property(x => x.StateAgency2OfficeShortName)
                .HasColumnName(@"state_agency2_office_short_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Ссылка на отправителя документа
            Property(x => x.StreamSenderSubjectId)
                .HasColumnName(@"stream_sender_subject_id")
                .HasColumnType("uuid")
                .IsOptional();
            // ИНН отправителя документа
            Property(x => x.StreamSenderInn)
                .HasColumnName(@"stream_sender_inn")
                .HasColumnType("varchar")
                .HasMaxLength(12)
                .IsOptional();
            // Код по КПП отправителя документа
            Property(x => x.StreamSenderKpp)
                .HasColumnName(@"stream_sender_kpp")
                .HasColumnType("varchar")
                .HasMaxLength(9)
                .IsOptional();
            // 1 - B2NOrgSb, 2 - B2NIndvEntpr, 3 - B2NIndiv
            Property(x => x.StreamSenderType)
                .HasColumnName(@"stream_sender_type")
                .HasColumnType("int2")
                .IsOptional();
            // Краткое наименование отправителя
            Property(x => x.StreamSenderShortName)
                .HasColumnName(@"stream_sender_short_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Полное наименование отправителя
            Property(x => x.StreamSenderFullName)
                .HasColumnName(@"stream_sender_full_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // признак архивности налогоплательщика
            Property(x => x.TaxPayerArchived)
                .HasColumnName(@"tax_payer_archived")
                .HasColumnType("bool")
                .IsOptional();
            // 1 - OrgSb, 2 - IndvEntpr, 3 - Indiv
            Property(x => x.TaxPayerType)
                .HasColumnName(@"tax_payer_type")
                .HasColumnType("int2")
                .IsOptional();
            // Ссылка на налогоплательщика, с которым связан отправитель
            Property(x => x.TaxPayerId)
                .HasColumnName(@"tax_payer_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на субъекта налогоплательщика
            Property(x => x.TaxPayerSubjectId)
                .HasColumnName(@"tax_payer_subject_id")
                .HasColumnType("uuid")
                .IsOptional();
            // ИНН налогоплательщика
            Property(x => x.TaxPayerInn)
                .HasColumnName(@"tax_payer_inn")
                .HasColumnType("varchar")
                .HasMaxLength(12)
                .IsOptional();
            // Код по КПП налогоплательщика
            Property(x => x.TaxPayerKpp)
                .HasColumnName(@"tax_payer_kpp")
                .HasColumnType("varchar")
                .HasMaxLength(9)
                .IsOptional();
            // 1 - B2NOrgSb, 2 - B2NIndvEntpr, 3 - B2NIndiv
            Property(x => x.TaxPayerSubjectType)
                .HasColumnName(@"tax_payer_subject_type")
                .HasColumnType("int2")
                .IsOptional();
            // Краткое наименование налогоплательщика
            Property(x => x.TaxPayerShortName)
                .HasColumnName(@"tax_payer_short_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Полное наименование налогоплательщика
            Property(x => x.TaxPayerFullName)
                .HasColumnName(@"tax_payer_full_name")
                .HasColumnType("varchar")
                .HasMaxLength(500)
                .IsOptional();
            // Ссылка на документ
            Property(x => x.DocId)
                .HasColumnName(@"doc_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Статус документа
            Property(x => x.DocStatus)
                .HasColumnName(@"doc_status")
                .HasColumnType("int4")
                .IsOptional();
            // Номер документа в справочнике документов
            Property(x => x.DocNumber)
                .HasColumnName(@"doc_number")
                .HasColumnType("int4")
                .IsOptional();
            // Дата подписания читабельной части документа
            Property(x => x.DocSigningDate)
                .HasColumnName(@"doc_signing_date")
                .HasColumnType("date")
                .IsOptional();
            // 0 - сконвертирован, 1 - не сконвертирован из-за ошибки, 2 - не сконвертирован, так как это вложенный документ
            Property(x => x.DocKonStatus)
                .HasColumnName(@"doc_kon_status")
                .HasColumnType("int2")
                .IsOptional();
            // GUID сконвертировавшей документ кондшины
            Property(x => x.DocKondcGuid)
                .HasColumnName(@"doc_kondc_guid")
                .HasColumnType("varchar")
                .IsOptional();
            // Порядковый номер документа в стреме
            Property(x => x.DocInstanceNumber)
                .HasColumnName(@"doc_instance_number")
                .HasColumnType("int4")
                .IsOptional();
            // Номер корректировки документа
            Property(x => x.DocCorrectionNumber)
                .HasColumnName(@"doc_correction_number")
                .HasColumnType("int4")
                .IsOptional();
            // Ссылка на тип документа
            Property(x => x.DocTypeId)
                .HasColumnName(@"doc_type_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Признак, используется ли подпись "Руководитель"
            Property(x => x.DocIsHeadSign)
                .HasColumnName(@"doc_is_head_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Ссылка на подпись "Руководитель"
            Property(x => x.DocHeadSignId)
                .HasColumnName(@"doc_head_sign_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Признак, используется ли подпись "Главный бухгалтер"
            Property(x => x.DocIsAccGeneralSign)
                .HasColumnName(@"doc_is_acc_general_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Ссылка на подпись "Главный бухгалтер"
            Property(x => x.DocAccGeneralSignId)
                .HasColumnName(@"doc_acc_general_sign_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Признак, используется ли подпись "Исполнитель"
            Property(x => x.DocIsExecutorSign)
                .HasColumnName(@"doc_is_executor_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Ссылка на подпись "Исполнитель"
            Property(x => x.DocExecutorSignId)
                .HasColumnName(@"doc_executor_sign_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Признак, используется ли подпись "Представитель"
            Property(x => x.DocIsEnvoySign)
                .HasColumnName(@"doc_is_envoy_sign")
                .HasColumnType("bool")
                .IsOptional();
            // Ссылка на подпись "Представитель"
            Property(x => x.DocEnvoySignId)
                .HasColumnName(@"doc_envoy_sign_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на налогоплательщика, которому принадлежит документ
            Property(x => x.DocTaxPayerId)
                .HasColumnName(@"doc_tax_payer_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Строка-примечание к документу
            Property(x => x.DocNote)
                .HasColumnName(@"doc_note")
                .HasColumnType("varchar")
                .IsOptional();
            // Статус расчётов документа
            Property(x => x.CalcStatus)
                .HasColumnName(@"calc_status")
                .HasColumnType("int2")
                .IsOptional();
            // Статус проверок документа
            Property(x => x.CheckStatus)
                .HasColumnName(@"check_status")
                .HasColumnType("int2")
                .IsOptional();
            // Статус проверки по XSD
            Property(x => x.XsdCheckStatus)
                .HasColumnName(@"xsd_check_status")
                .HasColumnType("int2")
                .IsOptional();
            // Ссылка на субъекта, которой подписал читабельную часть документа
            Property(x => x.DocHeadSignSubjectId)
                .HasColumnName(@"doc_head_sign_subject_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Краткое наименование подписанта
            Property(x => x.DocHeadSignShortName)
                .HasColumnName(@"doc_head_sign_short_name")
                .HasColumnType("varchar")
                .IsOptional();
            // Ссылка на субъекта, которой подписал читабельную часть документа
            Property(x => x.DocAccGeneralSignSubjectId)
                .HasColumnName(@"doc_acc_general_sign_subject_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Краткое наименование подписанта
            Property(x => x.DocAccGeneralSignShortName)
                .HasColumnName(@"doc_acc_general_sign_short_name")
                .HasColumnType("varchar")
                .IsOptional();
            // Ссылка на субъекта, которой подписал читабельную часть документа
            Property(x => x.DocExecutorSignSubjectId)
                .HasColumnName(@"doc_executor_sign_subject_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Краткое наименование подписанта
            Property(x => x.DocExecutorSignShortName)
                .HasColumnName(@"doc_executor_sign_short_name")
                .HasColumnType("varchar")
                .IsOptional();
            // Ссылка на субъекта, которой подписал читабельную часть документа
            Property(x => x.DocEnvoySignSubjectId)
                .HasColumnName(@"doc_envoy_sign_subject_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Краткое наименование подписанта
            Property(x => x.DocEnvoySignShortName)
                .HasColumnName(@"doc_envoy_sign_short_name")
                .HasColumnType("varchar")
                .IsOptional();
        }
    }
}

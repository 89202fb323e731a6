/*
 * Maps the B2NVNavReportSlot entity to the PostgreSQL relation b2n_v_nav_report_slot through the
 * Entity Framework 6 fluent API, fixing column names, store types, nullability and string lengths
 * for every listed property. The parameterless constructor forwards B2PgDbContext.PgSchema to the
 * schema constructor, so an instance built without arguments maps into that schema, while the
 * second constructor lets a caller pick another one. All mapping work happens inside that
 * constructor, and it takes effect only when the instance is added to a model builder's
 * configurations before the context builds its model.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  using System.Data.Entity.ModelConfiguration;

  // ReSharper disable once InconsistentNaming
  /// <summary>
  ///   Конфигурация объекта данных "Вид документа в слоте отчетности"
  /// </summary>
  public class B2NVNavReportSlotConfiguration : EntityTypeConfiguration<B2NVNavReportSlot>
  {
    /// <summary>
    ///   Создает экземпляр B2NVNavReportSlotConfiguration
    /// </summary>
    public B2NVNavReportSlotConfiguration ()
      : this (B2PgDbContext.PgSchema)
    {
    }

    /// <summary>
    ///   Создает экземпляр B2NVNavReportSlotConfiguration
    /// </summary>
    /// <param name="schema">Схема</param>
    public B2NVNavReportSlotConfiguration (string schema)
    {
      // Only the schema varies between instances; the table name is fixed, so two configurations
      // with different schemas point at same-named relations in different schemas.
      ToTable ("b2n_v_nav_report_slot", schema);
      // Id is the sole key, so EF identifies and tracks each slot by it alone; attaching two
      // objects with the same Id to one context conflicts.
      HasKey (t => t.Id);
      
      // With DatabaseGeneratedOption.None EF writes the Id held by the object on insert and reads
      // no key back, so code creating rows must assign a distinct Guid before SaveChanges.
      Property (t => t.Id).HasColumnName (@"id").HasColumnType (@"uuid").IsRequired ().HasDatabaseGeneratedOption (System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
      // From here on every column is IsOptional and therefore nullable, so code reading these
      // values must handle null for each of them.
      Property (t => t.ReportStreamId).HasColumnName (@"report_stream_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.LevelId).HasColumnName (@"level_id").HasColumnType (@"uuid").IsOptional ();
      // HasMaxLength sets the varchar length facet, and with EF validation enabled SaveChanges
      // rejects a longer string; LevelType takes at most 100 characters, so a 101-character value
      // fails.
      Property (t => t.LevelType).HasColumnName (@"level_type").HasColumnType (@"varchar").IsOptional().HasMaxLength (100);
      Property (t => t.LevelName).HasColumnName (@"level_name").HasColumnType (@"varchar").IsOptional().HasMaxLength (500);
      // int2 is PostgreSQL's two-byte smallint with a range of -32768 to 32767, used here and for
      // status columns such as DocStatus and CalcStatus; int4 columns such as InstanceNumber take
      // four bytes.
      Property (t => t.PeriodIndex).HasColumnName (@"period_index").HasColumnType (@"int2").IsOptional ();
      Property (t => t.PeriodAlias).HasColumnName (@"period_alias").HasColumnType (@"varchar").IsOptional().HasMaxLength (100);
      Property (t => t.TaxPayerId).HasColumnName (@"tax_payer_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.ReportPeriodId).HasColumnName (@"report_period_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.SlotName).HasColumnName (@"slot_name").HasColumnType (@"varchar").IsOptional().HasMaxLength (500);
      Property (t => t.InstanceNumber).HasColumnName (@"instance_number").HasColumnType (@"int4").IsOptional ();
      Property (t => t.CorrectionNumber).HasColumnName (@"correction_number").HasColumnType (@"int4").IsOptional ();
      Property (t => t.DocStatus).HasColumnName (@"doc_status").HasColumnType (@"int2").IsOptional ();
      Property (t => t.KondcGuid).HasColumnName (@"kondc_guid").HasColumnType (@"varchar").IsOptional().HasMaxLength (255);
      Property (t => t.KonStatus).HasColumnName (@"kon_status").HasColumnType (@"int2").IsOptional ();
      Property (t => t.FssStatus).HasColumnName (@"fss_status").HasColumnType (@"int2").IsOptional ();
      Property (t => t.DocNumber).HasColumnName (@"doc_number").HasColumnType (@"int4").IsOptional ();
      // A date column keeps only the calendar day, so the time part of a DateTime written to
      // SigningDate or the other date columns is not stored.
      Property (t => t.SigningDate).HasColumnName (@"signing_date").HasColumnType (@"date").IsOptional ();
      Property (t => t.DocId).HasColumnName (@"doc_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.DocFormId).HasColumnName (@"doc_form_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.DateOfReport).HasColumnName (@"date_of_report").HasColumnType (@"date").IsOptional ();
      Property (t => t.DateOfReportFl).HasColumnName (@"date_of_report_fl").HasColumnType (@"date").IsOptional ();
      Property (t => t.ReportStreamTypeCode).HasColumnName (@"report_stream_type_code").HasColumnType (@"int4").IsOptional ();
      // These bool columns are nullable as well, so each flag has three states: true, false and
      // null.
      Property (t => t.CanCorrect).HasColumnName (@"can_correct").HasColumnType (@"bool").IsOptional ();
      Property (t => t.CanInstantiate).HasColumnName (@"can_instantiate").HasColumnType (@"bool").IsOptional ();
      Property (t => t.ExportFormatType).HasColumnName (@"export_format_type").HasColumnType (@"varchar").IsOptional().HasMaxLength (50);
      Property (t => t.ScatterToDocTypeId).HasColumnName (@"scatter_to_doc_type_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.IsHeadSign).HasColumnName (@"is_head_sign").HasColumnType (@"bool").IsOptional ();
      Property (t => t.IsAccGeneralSign).HasColumnName (@"is_acc_general_sign").HasColumnType (@"bool").IsOptional ();
      // HeadSign and ExecSign are varchar without a length, which PostgreSQL accepts as unbounded,
      // and EF applies no length check to them.
      Property (t => t.HeadSign).HasColumnName (@"head_sign").HasColumnType (@"varchar").IsOptional();
      // IsUnicode(false) only marks the property as non-Unicode in the model; the explicit text
      // type still decides the store column, and the same holds for EnvoySign.
      Property (t => t.AccSign).HasColumnName (@"acc_sign").HasColumnType (@"text").IsOptional().IsUnicode(false);
      Property (t => t.ExecSign).HasColumnName (@"exec_sign").HasColumnType (@"varchar").IsOptional();
      Property (t => t.EnvoySign).HasColumnName (@"envoy_sign").HasColumnType (@"text").IsOptional().IsUnicode(false);
      Property (t => t.DocFormNum).HasColumnName (@"doc_form_num").HasColumnType (@"varchar").IsOptional().HasMaxLength (100);
      Property (t => t.DocTypeId).HasColumnName (@"doc_type_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.DocTypeName).HasColumnName (@"doc_type_name").HasColumnType (@"varchar").IsOptional().HasMaxLength (100);
      Property (t => t.DocTypeDescription).HasColumnName (@"doc_type_description").HasColumnType (@"varchar").IsOptional().HasMaxLength (500);
      // Knd is capped at 10 characters, the shortest bounded strings here besides DeliveryKpp at
      // 9; an 11-character Knd fails validation.
      Property (t => t.Knd).HasColumnName (@"knd").HasColumnType (@"varchar").IsOptional().HasMaxLength (10);
      // FolderName allows up to 4000 characters, the widest bounded string in this mapping.
      Property (t => t.FolderName).HasColumnName (@"folder_name").HasColumnType (@"varchar").IsOptional().HasMaxLength (4000);
      Property (t => t.PeriodEndDate).HasColumnName (@"period_end_date").HasColumnType (@"date").IsOptional ();
      Property (t => t.DeliveryKpp).HasColumnName (@"delivery_kpp").HasColumnType (@"varchar").IsOptional().HasMaxLength (9);
      // ReceiverCode and ReceiverCode2 share the same 20-character limit and are mapped as
      // independent columns.
      Property (t => t.ReceiverCode).HasColumnName (@"receiver_code").HasColumnType (@"varchar").IsOptional().HasMaxLength (20);
      Property (t => t.ReceiverCode2).HasColumnName (@"receiver_code2").HasColumnType (@"varchar").IsOptional().HasMaxLength (20);
      Property (t => t.TpSubjectId).HasColumnName (@"tp_subject_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.IsEnvoySign).HasColumnName (@"is_envoy_sign").HasColumnType (@"bool").IsOptional ();
      Property (t => t.IsExecutorSign).HasColumnName (@"is_executor_sign").HasColumnType (@"bool").IsOptional ();
      // The sign identifier columns are plain uuid values with no relationship configured here, so
      // EF neither loads nor enforces a related entity through them.
      Property (t => t.HeadSignId).HasColumnName (@"head_sign_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.AccGeneralSignId).HasColumnName (@"acc_general_sign_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.EnvoySignId).HasColumnName (@"envoy_sign_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.ExecutorSignId).HasColumnName (@"executor_sign_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.Unit).HasColumnName (@"unit").HasColumnType (@"int2").IsOptional ();
      Property (t => t.RegDate).HasColumnName (@"reg_date").HasColumnType (@"date").IsOptional ();
      Property (t => t.DocNote).HasColumnName (@"doc_note").HasColumnType (@"varchar").IsOptional().HasMaxLength (250);
      Property (t => t.RsArchived).HasColumnName (@"rs_archived").HasColumnType (@"bool").IsOptional ();
      Property (t => t.TpArchived).HasColumnName (@"tp_archived").HasColumnType (@"bool").IsOptional ();
      Property (t => t.OrderNum).HasColumnName (@"order_num").HasColumnType (@"int4").IsOptional ();
      Property (t => t.AllowedHead).HasColumnName (@"allowed_head").HasColumnType (@"bool").IsOptional ();
      Property (t => t.AllowedBranch).HasColumnName (@"allowed_branch").HasColumnType (@"bool").IsOptional ();
      Property (t => t.IsError).HasColumnName (@"is_error").HasColumnType (@"bool").IsOptional ();
      Property (t => t.ProfDetailId).HasColumnName (@"prof_detail_id").HasColumnType (@"uuid").IsOptional ();
      Property (t => t.ObsoleteFormNotify).HasColumnName (@"obsolete_form_notify").HasColumnType (@"bool").IsOptional ();
      Property (t => t.IsActualDocForm).HasColumnName (@"is_actual_doc_form").HasColumnType (@"bool").IsOptional ();
      Property (t => t.TaxPayerType).HasColumnName (@"tax_payer_type").HasColumnType (@"int2").IsOptional ();
      Property (t => t.CalcStatus).HasColumnName (@"calc_status").HasColumnType (@"int2").IsOptional ();
      Property (t => t.CheckStatus).HasColumnName (@"check_status").HasColumnType (@"int2").IsOptional ();
      Property (t => t.XsdCheckStatus).HasColumnName (@"xsd_check_status").HasColumnType (@"int2").IsOptional ();
      // The property name is mapped as it stands to the issecondreceiver column, unlike most
      // columns here, which use underscores between words.
      Property (t => t.Issecondreceiver).HasColumnName (@"issecondreceiver").HasColumnType (@"bool").IsOptional ();
      // DocNumberB2W is a separate int4 column from DocNumber, and nothing in this mapping ties
      // their values together.
      Property (t => t.DocNumberB2W).HasColumnName (@"doc_number_b2w").HasColumnType (@"int4").IsOptional ();
      Property (t => t.TksStatus).HasColumnName (@"tks_status").HasColumnType (@"int2").IsOptional ();
      Property (t => t.TksStatusDate).HasColumnName (@"tks_status_date").HasColumnType (@"date").IsOptional ();
      Property (t => t.TksService).HasColumnName (@"tks_service").HasColumnType (@"varchar").IsOptional().HasMaxLength (50);
      // This is the last explicit mapping; EF still maps any other entity property not listed here
      // by its own conventions, with default column naming, rather than leaving it out.
      Property (t => t.TksComment).HasColumnName (@"tks_comment").HasColumnType (@"varchar").IsOptional().HasMaxLength (100);
    }
  }
}

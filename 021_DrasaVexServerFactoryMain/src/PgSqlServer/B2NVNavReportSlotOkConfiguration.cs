/*
 * Maps the B2NVNavReportSlotOk entity onto the PostgreSQL relation b2n_v_nav_report_slot_ok for
 * Entity Framework 6 Code First. The parameterless constructor passes B2PgDbContext.PgSchema to
 * the schema constructor, which does all the work. That constructor names the table and sets Id as
 * the key. It then binds each entity property to a snake_case column with an explicit PostgreSQL
 * type, nullability and, for most strings, a maximum length. EF reads these settings only when an
 * instance is added to a DbModelBuilder's configurations, before the model is built.
 */
#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

#endregion Using

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Each property configured below must exist on B2NVNavReportSlotOk with a compatible CLR type,
    /// or building the model fails. Any entity property not named here keeps EF's conventions, so
    /// its column name would not follow the snake_case pattern used here.
    /// </summary>
    public class B2NVNavReportSlotOkConfiguration : EntityTypeConfiguration<B2NVNavReportSlotOk>
    {
        /// <summary>
        /// Gives the configuration a no-argument form bound to the schema held in
        /// B2PgDbContext.PgSchema, so a caller needs no schema of its own.
        /// </summary>
        public B2NVNavReportSlotOkConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }

        /// <summary>
        /// Accepts the schema so the same column mapping can be pointed at a different schema. Only
        /// ToTable uses the argument; every other setting is the same whatever schema is given.
        /// </summary>
        public B2NVNavReportSlotOkConfiguration(string schema)
        {
            // Table and schema together form the qualified name in generated SQL, so a wrong
            // schema shows up as a missing-relation error at query time, not at model build.
            ToTable("b2n_v_nav_report_slot_ok", schema);
            // Id is the only key, so within one context two rows that share an Id are tracked as
            // the same entity instance.
            HasKey(x => x.Id);
            // Because of DatabaseGeneratedOption.None, EF sends the Id held by the entity on
            // insert and reads nothing back. The caller must therefore assign a real uuid before
            // adding a new row.
            Property(x => x.Id)
              .HasColumnName("id")
              .HasColumnType("uuid")
              .IsRequired()
              .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Each IsOptional mapping marks its column as nullable in the model, so EF accepts
            // null for it on save and expects null on read.
            Property(x => x.ReportStreamId)
              .HasColumnName("report_stream_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.LevelId)
              .HasColumnName("level_id")
              .HasColumnType("uuid")
              .IsOptional();
            // With EF validation on, a LevelType longer than 100 characters fails SaveChanges
            // before any SQL runs. For example, 101 characters is rejected and 100 passes.
            Property(x => x.LevelType)
              .HasColumnName("level_type")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(100);
            Property(x => x.LevelName)
              .HasColumnName("level_name")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(500);
            // int2 is PostgreSQL smallint, which holds -32768 to 32767. A value outside that range
            // is rejected by the database, not by EF.
            Property(x => x.PeriodIndex)
              .HasColumnName("period_index")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.PeriodAlias)
              .HasColumnName("period_alias")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(100);
            Property(x => x.TaxPayerId)
              .HasColumnName("tax_payer_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.ReportPeriodId)
              .HasColumnName("report_period_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.SlotName)
              .HasColumnName("slot_name")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(500);
            // int4 is a 32-bit integer column, matching the range of a C# int.
            Property(x => x.InstanceNumber)
              .HasColumnName("instance_number")
              .HasColumnType("int4")
              .IsOptional();
            Property(x => x.CorrectionNumber)
              .HasColumnName("correction_number")
              .HasColumnType("int4")
              .IsOptional();
            Property(x => x.DocStatus)
              .HasColumnName("doc_status")
              .HasColumnType("int2")
              .IsOptional();
            // The varchar(255) limit here is enforced by EF validation from HasMaxLength, and
            // again by the database if its column has the same limit.
            Property(x => x.KondcGuid)
              .HasColumnName("kondc_guid")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(255);
            Property(x => x.KonStatus)
              .HasColumnName("kon_status")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.FssStatus)
              .HasColumnName("fss_status")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.DocNumber)
              .HasColumnName("doc_number")
              .HasColumnType("int4")
              .IsOptional();
            // A PostgreSQL date column stores no time of day, so any time part of the value is not
            // kept and a read returns midnight.
            Property(x => x.SigningDate)
              .HasColumnName("signing_date")
              .HasColumnType("date")
              .IsOptional();
            Property(x => x.DocId)
              .HasColumnName("doc_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.DocFormId)
              .HasColumnName("doc_form_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.DateOfReport)
              .HasColumnName("date_of_report")
              .HasColumnType("date")
              .IsOptional();
            Property(x => x.DateOfReportFl)
              .HasColumnName("date_of_report_fl")
              .HasColumnType("date")
              .IsOptional();
            Property(x => x.ReportStreamTypeCode)
              .HasColumnName("report_stream_type_code")
              .HasColumnType("int4")
              .IsOptional();
            // A nullable bool column has three states (true, false and null), so code reading it
            // must handle null separately from false.
            Property(x => x.CanCorrect)
              .HasColumnName("can_correct")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.CanInstantiate)
              .HasColumnName("can_instantiate")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.ExportFormatType)
              .HasColumnName("export_format_type")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(50);
            Property(x => x.ScatterToDocTypeId)
              .HasColumnName("scatter_to_doc_type_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.IsHeadSign)
              .HasColumnName("is_head_sign")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.IsAccGeneralSign)
              .HasColumnName("is_acc_general_sign")
              .HasColumnType("bool")
              .IsOptional();
            // head_sign is varchar with no HasMaxLength, so EF applies no length check to it. Any
            // limit comes only from the database column.
            Property(x => x.HeadSign)
              .HasColumnName("head_sign")
              .HasColumnType("varchar")
              .IsOptional();
            // acc_sign is text marked non-Unicode, unlike the varchar head_sign above. envoy_sign
            // below repeats the same text, non-Unicode shape.
            Property(x => x.AccSign)
              .HasColumnName("acc_sign")
              .HasColumnType("text")
              .IsOptional()
              .IsUnicode(false);
            Property(x => x.ExecSign)
              .HasColumnName("exec_sign")
              .HasColumnType("varchar")
              .IsOptional();
            Property(x => x.EnvoySign)
              .HasColumnName("envoy_sign")
              .HasColumnType("text")
              .IsOptional()
              .IsUnicode(false);
            // DocFormNum is a string of up to 100 characters, even though the name suggests a
            // number.
            Property(x => x.DocFormNum)
              .HasColumnName("doc_form_num")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(100);
            Property(x => x.DocTypeId)
              .HasColumnName("doc_type_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.DocTypeName)
              .HasColumnName("doc_type_name")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(100);
            Property(x => x.DocTypeDescription)
              .HasColumnName("doc_type_description")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(500);
            // Knd allows at most 10 characters, the shortest limit among these string mappings
            // apart from delivery_kpp.
            Property(x => x.Knd)
              .HasColumnName("knd")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(10);
            // folder_name allows 4000 characters, the largest limit in this mapping.
            Property(x => x.FolderName)
              .HasColumnName("folder_name")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(4000);
            Property(x => x.PeriodEndDate)
              .HasColumnName("period_end_date")
              .HasColumnType("date")
              .IsOptional();
            // delivery_kpp is limited to 9 characters. A 10-character value fails validation, and
            // a 9-character one passes.
            Property(x => x.DeliveryKpp)
              .HasColumnName("delivery_kpp")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(9);
            // receiver_code and receiver_code2 share the same shape (optional varchar(20)), so a
            // change to one usually needs the same change to the other.
            Property(x => x.ReceiverCode)
              .HasColumnName("receiver_code")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(20);
            Property(x => x.ReceiverCode2)
              .HasColumnName("receiver_code2")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(20);
            Property(x => x.TpSubjectId)
              .HasColumnName("tp_subject_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.IsEnvoySign)
              .HasColumnName("is_envoy_sign")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.IsExecutorSign)
              .HasColumnName("is_executor_sign")
              .HasColumnType("bool")
              .IsOptional();
            // The four sign id columns, head, acc_general, envoy and executor, are optional uuids.
            // No relationship is configured for them here, so EF treats them as plain values.
            Property(x => x.HeadSignId)
              .HasColumnName("head_sign_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.AccGeneralSignId)
              .HasColumnName("acc_general_sign_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.EnvoySignId)
              .HasColumnName("envoy_sign_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.ExecutorSignId)
              .HasColumnName("executor_sign_id")
              .HasColumnType("uuid")
              .IsOptional();
            // Unit is stored as int2, so its values must fit the smallint range.
            Property(x => x.Unit)
              .HasColumnName("unit")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.RegDate)
              .HasColumnName("reg_date")
              .HasColumnType("date")
              .IsOptional();
            Property(x => x.DocNote)
              .HasColumnName("doc_note")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(250);
            // rs_archived and tp_archived are separate nullable flags, so each can be null on its
            // own.
            Property(x => x.RsArchived)
              .HasColumnName("rs_archived")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.TpArchived)
              .HasColumnName("tp_archived")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.OrderNum)
              .HasColumnName("order_num")
              .HasColumnType("int4")
              .IsOptional();
            Property(x => x.AllowedHead)
              .HasColumnName("allowed_head")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.AllowedBranch)
              .HasColumnName("allowed_branch")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.IsError)
              .HasColumnName("is_error")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.ProfDetailId)
              .HasColumnName("prof_detail_id")
              .HasColumnType("uuid")
              .IsOptional();
            Property(x => x.ObsoleteFormNotify)
              .HasColumnName("obsolete_form_notify")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.IsActualDocForm)
              .HasColumnName("is_actual_doc_form")
              .HasColumnType("bool")
              .IsOptional();
            Property(x => x.TaxPayerType)
              .HasColumnName("tax_payer_type")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.CalcStatus)
              .HasColumnName("calc_status")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.CheckStatus)
              .HasColumnName("check_status")
              .HasColumnType("int2")
              .IsOptional();
            Property(x => x.XsdCheckStatus)
              .HasColumnName("xsd_check_status")
              .HasColumnType("int2")
              .IsOptional();
            // The column name issecondreceiver has no underscores, unlike the others, and the
            // property keeps the same spelling. Renaming the property still needs this exact
            // column name.
            Property(x => x.Issecondreceiver)
              .HasColumnName("issecondreceiver")
              .HasColumnType("bool")
              .IsOptional();
            // The B2W suffix becomes lowercase b2w in the column name. HasColumnName carries that
            // name; EF's default mapping would not produce it.
            Property(x => x.DocNumberB2W)
              .HasColumnName("doc_number_b2w")
              .HasColumnType("int4")
              .IsOptional();
            Property(x => x.TksStatus)
              .HasColumnName("tks_status")
              .HasColumnType("int2")
              .IsOptional();
            // Like signing_date, tks_status_date holds only a calendar day.
            Property(x => x.TksStatusDate)
              .HasColumnName("tks_status_date")
              .HasColumnType("date")
              .IsOptional();
            Property(x => x.TksService)
              .HasColumnName("tks_service")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(50);
            // This is the last column mapped. A new column added to the relation needs both a
            // property on the entity and a matching Property block here.
            Property(x => x.TksComment)
              .HasColumnName("tks_comment")
              .HasColumnType("varchar")
              .IsOptional()
              .HasMaxLength(100);
        }
    }
}

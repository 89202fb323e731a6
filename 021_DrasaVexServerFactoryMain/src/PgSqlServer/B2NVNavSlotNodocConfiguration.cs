/*
 * Tells Entity Framework how to store and read the B2NVNavSlotNodoc entity in PostgreSQL: which
 * relation it uses, which column holds each property, and each column's database type, nullability
 * and length limit. The parameterless constructor passes B2PgDbContext.PgSchema to the schema
 * overload, so every mapping rule is set in one place. A caller can also pass another schema to
 * the overload and the same mapping will point at a relation of that name there. Id is the only
 * required, key column. Every other property is optional and maps to a nullable column. No
 * behaviour runs per query: the rules are read once, when the context builds its model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Конфигурация параметров сущности
    /// </summary>
    public class B2NVNavSlotNodocConfiguration : EntityTypeConfiguration<B2NVNavSlotNodoc>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public B2NVNavSlotNodocConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public B2NVNavSlotNodocConfiguration(string schema)
        {
            // The relation name is fixed, and only the schema varies between the two constructors,
            // so the same mapping can point at relations with this name in different schemas.
            // Renaming the relation here without renaming it in the database makes every query
            // against this entity fail at run time.
            ToTable("b2n_v_nav_slot_nodoc", schema);
            // Id alone is the key, so Entity Framework tracks and compares rows of this entity by
            // this one value. Two rows that come back with the same id are treated as one entity
            // instance.
            HasKey(x => x.Id);
            // DatabaseGeneratedOption.None means Entity Framework neither expects the database to
            // create the id nor reads one back after an insert. Code that adds a new instance must
            // set Id itself, or it will save the default, all-zero Guid.
            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // The uuid columns from here on hold identifiers of other records, but none of them is
            // set up as a relationship here. They load as plain nullable values with no navigation
            // and no foreign key checked by the model.
            Property(x => x.ReportStreamId)
                .HasColumnName("report_stream_id")
                .HasColumnType("uuid")
                .IsOptional();
            Property(x => x.LevelId)
                .HasColumnName("level_id")
                .HasColumnType("uuid")
                .IsOptional();
            // HasMaxLength is checked by Entity Framework validation when the context saves. A
            // LevelType of 101 characters stops the save with a validation error before any SQL is
            // sent, so the limits here must stay in step with the column definitions.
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
            // int2 is a 16-bit column, limited to -32768 through 32767, so a larger period index
            // cannot be stored in it.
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
            // int4 is a 32-bit column. InstanceNumber and CorrectionNumber are both optional, so a
            // missing value comes back as null, not as zero.
            Property(x => x.InstanceNumber)
                .HasColumnName("instance_number")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.CorrectionNumber)
                .HasColumnName("correction_number")
                .HasColumnType("int4")
                .IsOptional();
            // DocStatus, KonStatus and FssStatus are small int2 codes. This mapping gives no
            // meaning to any code value.
            Property(x => x.DocStatus)
                .HasColumnName("doc_status")
                .HasColumnType("int2")
                .IsOptional();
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
            // A date column stores no time of day. A DateTime saved with a time part comes back at
            // midnight, so code that compares SigningDate values must not rely on a time
            // component.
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
            // The bool columns are nullable, so each of these flags can be true, false or null.
            // Code that reads them has to choose how to treat null.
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
            // The text columns that hold signatures have no length limit here, unlike the varchar
            // columns. IsUnicode(false) marks them non-Unicode in the model only, and no size
            // check runs before saving.
            Property(x => x.HeadSign)
                .HasColumnName("head_sign")
                .HasColumnType("text")
                .IsOptional()
                .IsUnicode(false);
            Property(x => x.AccSign)
                .HasColumnName("acc_sign")
                .HasColumnType("text")
                .IsOptional()
                .IsUnicode(false);
            Property(x => x.ExecSign)
                .HasColumnName("exec_sign")
                .HasColumnType("text")
                .IsOptional()
                .IsUnicode(false);
            Property(x => x.EnvoySign)
                .HasColumnName("envoy_sign")
                .HasColumnType("text")
                .IsOptional()
                .IsUnicode(false);
            // DocFormNum is limited to 100 characters and DocTypeDescription below it to 500. Each
            // limit is checked on save in the same way as LevelType.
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
            // Knd allows at most 10 characters, so an 11-character value fails validation when the
            // context saves.
            Property(x => x.Knd)
                .HasColumnName("knd")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(10);
            // FolderName allows up to 4000 characters, the largest limit in this mapping. This
            // column can hold much longer values than the others.
            Property(x => x.FolderName)
                .HasColumnName("folder_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(4000);
            Property(x => x.PeriodEndDate)
                .HasColumnName("period_end_date")
                .HasColumnType("date")
                .IsOptional();
            // DeliveryKpp allows at most 9 characters. A value of 9 characters saves, and a value
            // of 10 is rejected by validation before the database is called.
            Property(x => x.DeliveryKpp)
                .HasColumnName("delivery_kpp")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(9);
            // ReceiverCode and ReceiverCode2 share the same 20-character limit, so a change to one
            // limit will usually need the same change to the other.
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
            // IsEnvoySign and IsExecutorSign are stored apart from EnvoySign and ExecSign above.
            // The model does not tie a flag to its text, so they can disagree in stored data.
            Property(x => x.IsEnvoySign)
                .HasColumnName("is_envoy_sign")
                .HasColumnType("bool")
                .IsOptional();
            Property(x => x.IsExecutorSign)
                .HasColumnName("is_executor_sign")
                .HasColumnType("bool")
                .IsOptional();
            // HeadSignId, AccGeneralSignId, EnvoySignId and ExecutorSignId are stored alongside
            // the text signature columns. Nothing in this mapping links an id column to its text
            // column.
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
            Property(x => x.Unit)
                .HasColumnName("unit")
                .HasColumnType("int2")
                .IsOptional();
            // RegDate is also a date column, so only its day is kept.
            Property(x => x.RegDate)
                .HasColumnName("reg_date")
                .HasColumnType("date")
                .IsOptional();
            Property(x => x.DocNote)
                .HasColumnName("doc_note")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(250);
            // RsArchived and TpArchived are separate nullable flags. Filtering on one does not
            // filter on the other.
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
            // The column is issecondreceiver, in lowercase and with no underscores, unlike the
            // other names. Writing is_second_receiver here would point at a column the query
            // cannot find.
            Property(x => x.Issecondreceiver)
                .HasColumnName("issecondreceiver")
                .HasColumnType("bool")
                .IsOptional();
            // DocNumberB2W is kept in its own int4 column, separate from DocNumber, so the two
            // numbers can differ for the same row.
            Property(x => x.DocNumberB2W)
                .HasColumnName("doc_number_b2w")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.TksStatus)
                .HasColumnName("tks_status")
                .HasColumnType("int2")
                .IsOptional();
            // TksStatusDate is a date column too, so the time of a TKS status change is not kept.
            Property(x => x.TksStatusDate)
                .HasColumnName("tks_status_date")
                .HasColumnType("date")
                .IsOptional();
            Property(x => x.TksService)
                .HasColumnName("tks_service")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            // TksComment allows at most 100 characters, and TksService above it allows 50. Longer
            // text fails validation when the context saves, so callers must shorten it before
            // assigning.
            Property(x => x.TksComment)
                .HasColumnName("tks_comment")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(100);
        }
    }
}

/*
 * Maps the B2NVBranchReportSlot entity onto the b2n_v_branch_report_slot table for the Entity
 * Framework model, giving each property an explicit column name and a PostgreSQL column type. The
 * parameterless constructor chains to the schema-taking one with B2PgDbContext.PgSchema, so both
 * routes build the same mapping and differ only in the schema the table is looked up in. The
 * mapping takes effect only once this configuration is added to a model builder.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
	public class B2NVBranchReportSlotConfiguration : EntityTypeConfiguration<B2NVBranchReportSlot>
	{
		public B2NVBranchReportSlotConfiguration()
			 : this(B2PgDbContext.PgSchema)
		{

		}
		public B2NVBranchReportSlotConfiguration(string schema)
		{
			ToTable("b2n_v_branch_report_slot", schema);
			// Id is the only key and the only required column. DatabaseGeneratedOption.None makes
			// EF send the Id it holds in the INSERT rather than read one back from the database. A
			// new entity must therefore carry its own Id before saving, and reusing an Id collides
			// on the key.
			HasKey(x => x.Id);
			Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
			// Every column from here down is optional, so it maps to a nullable column. Column
			// names are spelled out, so each one must match the database exactly; a new column
			// needs both a line here and a matching entity property.
			Property(x => x.ReportStreamId).HasColumnName("report_stream_id").HasColumnType("uuid").IsOptional();
			Property(x => x.LevelId).HasColumnName("level_id").HasColumnType("uuid").IsOptional();
			// HasMaxLength on a varchar column gives varchar(100). EF validates the length on
			// SaveChanges and rejects a longer string before any SQL is sent.
			Property(x => x.LevelType).HasColumnName("level_type").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			Property(x => x.LevelName).HasColumnName("level_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			// int2 is PostgreSQL smallint, holding -32768 to 32767; the same width applies to the
			// other int2 columns, while int4 columns are 32-bit integer.
			Property(x => x.PeriodIndex).HasColumnName("period_index").HasColumnType("int2").IsOptional();
			Property(x => x.PeriodAlias).HasColumnName("period_alias").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			Property(x => x.TaxPayerId).HasColumnName("tax_payer_id").HasColumnType("uuid").IsOptional();
			Property(x => x.ReportPeriodId).HasColumnName("report_period_id").HasColumnType("uuid").IsOptional();
			Property(x => x.SlotName).HasColumnName("slot_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			Property(x => x.InstanceNumber).HasColumnName("instance_number").HasColumnType("int4").IsOptional();
			Property(x => x.CorrectionNumber).HasColumnName("correction_number").HasColumnType("int4").IsOptional();
			Property(x => x.DocStatus).HasColumnName("doc_status").HasColumnType("int2").IsOptional();
			Property(x => x.KondcGuid).HasColumnName("kondc_guid").HasColumnType("varchar").IsOptional().HasMaxLength(255);
			Property(x => x.KonStatus).HasColumnName("kon_status").HasColumnType("int2").IsOptional();
			Property(x => x.FssStatus).HasColumnName("fss_status").HasColumnType("int2").IsOptional();
			Property(x => x.DocNumber).HasColumnName("doc_number").HasColumnType("int4").IsOptional();
			// A date column stores only the calendar day, so any time of day on the property is
			// dropped on save.
			Property(x => x.SigningDate).HasColumnName("signing_date").HasColumnType("date").IsOptional();
			Property(x => x.DocId).HasColumnName("doc_id").HasColumnType("uuid").IsOptional();
			Property(x => x.DocFormId).HasColumnName("doc_form_id").HasColumnType("uuid").IsOptional();
			Property(x => x.DateOfReport).HasColumnName("date_of_report").HasColumnType("date").IsOptional();
			Property(x => x.DateOfReportFl).HasColumnName("date_of_report_fl").HasColumnType("date").IsOptional();
			Property(x => x.ReportStreamTypeCode).HasColumnName("report_stream_type_code").HasColumnType("int4").IsOptional();
			Property(x => x.CanCorrect).HasColumnName("can_correct").HasColumnType("bool").IsOptional();
			Property(x => x.CanInstantiate).HasColumnName("can_instantiate").HasColumnType("bool").IsOptional();
			Property(x => x.ExportFormatType).HasColumnName("export_format_type").HasColumnType("varchar").IsOptional().HasMaxLength(50);
			Property(x => x.ScatterToDocTypeId).HasColumnName("scatter_to_doc_type_id").HasColumnType("uuid").IsOptional();
			Property(x => x.IsHeadSign).HasColumnName("is_head_sign").HasColumnType("bool").IsOptional();
			Property(x => x.IsAccGeneralSign).HasColumnName("is_acc_general_sign").HasColumnType("bool").IsOptional();
			Property(x => x.DocFormNum).HasColumnName("doc_form_num").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			Property(x => x.DocTypeId).HasColumnName("doc_type_id").HasColumnType("uuid").IsOptional();
			Property(x => x.DocTypeName).HasColumnName("doc_type_name").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			Property(x => x.Knd).HasColumnName("knd").HasColumnType("varchar").IsOptional().HasMaxLength(10);
			// At 4000 characters this is the widest text column in the mapping.
			Property(x => x.FolderName).HasColumnName("folder_name").HasColumnType("varchar").IsOptional().HasMaxLength(4000);
			Property(x => x.PeriodEndDate).HasColumnName("period_end_date").HasColumnType("date").IsOptional();
			// Capped at 9 characters, the same limit as tp_kpp further down.
			Property(x => x.DeliveryKpp).HasColumnName("delivery_kpp").HasColumnType("varchar").IsOptional().HasMaxLength(9);
			Property(x => x.ReceiverCode).HasColumnName("receiver_code").HasColumnType("varchar").IsOptional().HasMaxLength(20);
			Property(x => x.TpSubjectId).HasColumnName("tp_subject_id").HasColumnType("uuid").IsOptional();
			Property(x => x.TpShortName).HasColumnName("tp_short_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			Property(x => x.TpKpp).HasColumnName("tp_kpp").HasColumnType("varchar").IsOptional().HasMaxLength(9);
			Property(x => x.ReportStreamName).HasColumnName("report_stream_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			Property(x => x.BranchParentId).HasColumnName("branch_parent_id").HasColumnType("uuid").IsOptional();
			Property(x => x.DocNote).HasColumnName("doc_note").HasColumnType("varchar").IsOptional().HasMaxLength(250);
			Property(x => x.RsArchived).HasColumnName("rs_archived").HasColumnType("bool").IsOptional();
			Property(x => x.TpArchived).HasColumnName("tp_archived").HasColumnType("bool").IsOptional();
			Property(x => x.OrderNum).HasColumnName("order_num").HasColumnType("int4").IsOptional();
			Property(x => x.TaxPayerType).HasColumnName("tax_payer_type").HasColumnType("int2").IsOptional();
			Property(x => x.DocNumberB2W).HasColumnName("doc_number_b2w").HasColumnType("int4").IsOptional();
		}
	}
}

/*
 * Maps the B2NVNavSlotDoc entity onto the PostgreSQL relation b2n_v_nav_slot_doc through the
 * Entity Framework 6 fluent API. The parameterless constructor passes B2PgDbContext.PgSchema to
 * the schema overload, so both constructors produce the same mapping and differ only in schema.
 * The schema overload sets the table and key, then the column name, database type, nullability and
 * length of each property. It finishes by calling InitializePartial, so another part of this
 * partial class can add settings after all of these.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
	using System.Linq.Expressions;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.ModelConfiguration;


	/// <summary>
	/// Конфигурация сущности B2NVNavSlotDoc
	/// </summary>
	public partial class B2NVNavSlotDocConfiguration : EntityTypeConfiguration<B2NVNavSlotDoc>
	{
		/// <summary>
		/// Chains to the overload below, so a context that registers this configuration without
		/// arguments maps the entity into the schema held by B2PgDbContext.PgSchema.
		/// </summary>
		public B2NVNavSlotDocConfiguration() : this(B2PgDbContext.PgSchema)
		{
		}

		/// <summary>
		/// The schema value is used only in the ToTable call. The property mappings below do not
		/// depend on it, so the same column layout applies in any schema passed in.
		/// </summary>
		public B2NVNavSlotDocConfiguration(string schema)
		{
			ToTable("b2n_v_nav_slot_doc", schema);
			// Id is the single key column. Entity Framework tracks and updates rows by this value
			// alone, so two loaded rows with the same id would be treated as one entity.
			this.HasKey(x => x.Id);

			// DatabaseGeneratedOption.None tells Entity Framework to send Id in the insert instead
			// of reading a generated value back. Code that creates a new entity must therefore
			// assign the Guid before SaveChanges.
			this.Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
			// IsOptional marks this column and every later one as nullable in the model, so Id is
			// the only property Entity Framework requires on save.
			this.Property(x => x.ReportStreamId).HasColumnName("report_stream_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.LevelId).HasColumnName("level_id").HasColumnType("uuid").IsOptional();
			// HasMaxLength feeds Entity Framework validation as well as the column type. For
			// example, a 101-character LevelType fails validation on SaveChanges while the default
			// validation is on, before any SQL is sent.
			this.Property(x => x.LevelType).HasColumnName("level_type").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			this.Property(x => x.LevelName).HasColumnName("level_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			// int2 is PostgreSQL smallint, which holds -32768 to 32767. The same range applies to
			// the other int2 status columns below, while the int4 columns hold 32-bit values.
			this.Property(x => x.PeriodIndex).HasColumnName("period_index").HasColumnType("int2").IsOptional();
			this.Property(x => x.PeriodAlias).HasColumnName("period_alias").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			this.Property(x => x.TaxPayerId).HasColumnName("tax_payer_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.ReportPeriodId).HasColumnName("report_period_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.SlotName).HasColumnName("slot_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			this.Property(x => x.InstanceNumber).HasColumnName("instance_number").HasColumnType("int4").IsOptional();
			this.Property(x => x.CorrectionNumber).HasColumnName("correction_number").HasColumnType("int4").IsOptional();
			this.Property(x => x.DocStatus).HasColumnName("doc_status").HasColumnType("int2").IsOptional();
			this.Property(x => x.KondcGuid).HasColumnName("kondc_guid").HasColumnType("varchar").IsOptional().HasMaxLength(255);
			this.Property(x => x.KonStatus).HasColumnName("kon_status").HasColumnType("int2").IsOptional();
			this.Property(x => x.FssStatus).HasColumnName("fss_status").HasColumnType("int2").IsOptional();
			this.Property(x => x.DocNumber).HasColumnName("doc_number").HasColumnType("int4").IsOptional();
			// A PostgreSQL date column keeps no time of day. A DateTime with a time part is stored
			// as the date alone and reads back at midnight, which applies to every date column
			// here.
			this.Property(x => x.SigningDate).HasColumnName("signing_date").HasColumnType("date").IsOptional();
			this.Property(x => x.DocId).HasColumnName("doc_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.DocFormId).HasColumnName("doc_form_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.DateOfReport).HasColumnName("date_of_report").HasColumnType("date").IsOptional();
			this.Property(x => x.DateOfReportFl).HasColumnName("date_of_report_fl").HasColumnType("date").IsOptional();
			this.Property(x => x.ReportStreamTypeCode).HasColumnName("report_stream_type_code").HasColumnType("int4").IsOptional();
			this.Property(x => x.CanCorrect).HasColumnName("can_correct").HasColumnType("bool").IsOptional();
			this.Property(x => x.CanInstantiate).HasColumnName("can_instantiate").HasColumnType("bool").IsOptional();
			this.Property(x => x.ExportFormatType).HasColumnName("export_format_type").HasColumnType("varchar").IsOptional().HasMaxLength(50);
			this.Property(x => x.ScatterToDocTypeId).HasColumnName("scatter_to_doc_type_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.IsHeadSign).HasColumnName("is_head_sign").HasColumnType("bool").IsOptional();
			this.Property(x => x.IsAccGeneralSign).HasColumnName("is_acc_general_sign").HasColumnType("bool").IsOptional();
			this.Property(x => x.HeadSign).HasColumnName("head_sign").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			// Unlike HeadSign and ExecSign, which are limited to 500 characters of varchar,
			// AccSign and EnvoySign are text columns with no HasMaxLength. Entity Framework
			// therefore applies no length check to them.
			this.Property(x => x.AccSign).HasColumnName("acc_sign").HasColumnType("text").IsOptional().IsUnicode(false);
			this.Property(x => x.ExecSign).HasColumnName("exec_sign").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			this.Property(x => x.EnvoySign).HasColumnName("envoy_sign").HasColumnType("text").IsOptional().IsUnicode(false);
			this.Property(x => x.DocFormNum).HasColumnName("doc_form_num").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			this.Property(x => x.DocTypeId).HasColumnName("doc_type_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.DocTypeName).HasColumnName("doc_type_name").HasColumnType("varchar").IsOptional().HasMaxLength(100);
			this.Property(x => x.DocTypeDescription).HasColumnName("doc_type_description").HasColumnType("varchar").IsOptional().HasMaxLength(500);
			this.Property(x => x.Knd).HasColumnName("knd").HasColumnType("varchar").IsOptional().HasMaxLength(10);
			// At 4000 characters this is the largest declared length in the mapping. Values longer
			// than that fail the same save-time validation as the other limited strings.
			this.Property(x => x.FolderName).HasColumnName("folder_name").HasColumnType("varchar").IsOptional().HasMaxLength(4000);
			this.Property(x => x.PeriodEndDate).HasColumnName("period_end_date").HasColumnType("date").IsOptional();
			// The limit of 9 characters is enforced on save in the same way. An input of 10
			// characters is rejected before any database call.
			this.Property(x => x.DeliveryKpp).HasColumnName("delivery_kpp").HasColumnType("varchar").IsOptional().HasMaxLength(9);
			this.Property(x => x.ReceiverCode).HasColumnName("receiver_code").HasColumnType("varchar").IsOptional().HasMaxLength(20);
			this.Property(x => x.ReceiverCode2).HasColumnName("receiver_code2").HasColumnType("varchar").IsOptional().HasMaxLength(20);
			this.Property(x => x.TpSubjectId).HasColumnName("tp_subject_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.IsEnvoySign).HasColumnName("is_envoy_sign").HasColumnType("bool").IsOptional();
			this.Property(x => x.IsExecutorSign).HasColumnName("is_executor_sign").HasColumnType("bool").IsOptional();
			this.Property(x => x.HeadSignId).HasColumnName("head_sign_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.AccGeneralSignId).HasColumnName("acc_general_sign_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.EnvoySignId).HasColumnName("envoy_sign_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.ExecutorSignId).HasColumnName("executor_sign_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.Unit).HasColumnName("unit").HasColumnType("int2").IsOptional();
			this.Property(x => x.RegDate).HasColumnName("reg_date").HasColumnType("date").IsOptional();
			this.Property(x => x.DocNote).HasColumnName("doc_note").HasColumnType("varchar").IsOptional().HasMaxLength(250);
			this.Property(x => x.RsArchived).HasColumnName("rs_archived").HasColumnType("bool").IsOptional();
			this.Property(x => x.TpArchived).HasColumnName("tp_archived").HasColumnType("bool").IsOptional();
			this.Property(x => x.OrderNum).HasColumnName("order_num").HasColumnType("int4").IsOptional();
			this.Property(x => x.AllowedHead).HasColumnName("allowed_head").HasColumnType("bool").IsOptional();
			this.Property(x => x.AllowedBranch).HasColumnName("allowed_branch").HasColumnType("bool").IsOptional();
			this.Property(x => x.IsError).HasColumnName("is_error").HasColumnType("bool").IsOptional();
			this.Property(x => x.ProfDetailId).HasColumnName("prof_detail_id").HasColumnType("uuid").IsOptional();
			this.Property(x => x.ObsoleteFormNotify).HasColumnName("obsolete_form_notify").HasColumnType("bool").IsOptional();
			this.Property(x => x.IsActualDocForm).HasColumnName("is_actual_doc_form").HasColumnType("bool").IsOptional();
			this.Property(x => x.TaxPayerType).HasColumnName("tax_payer_type").HasColumnType("int2").IsOptional();
			this.Property(x => x.CalcStatus).HasColumnName("calc_status").HasColumnType("int2").IsOptional();
			this.Property(x => x.CheckStatus).HasColumnName("check_status").HasColumnType("int2").IsOptional();
			this.Property(x => x.XsdCheckStatus).HasColumnName("xsd_check_status").HasColumnType("int2").IsOptional();
			// The column name has no underscores, unlike its neighbours. Changing either the
			// property name or the column string breaks the match with the existing column.
			this.Property(x => x.Issecondreceiver).HasColumnName("issecondreceiver").HasColumnType("bool").IsOptional();
			this.Property(x => x.DocNumberB2W).HasColumnName("doc_number_b2w").HasColumnType("int4").IsOptional();
			this.Property(x => x.TksStatus).HasColumnName("tks_status").HasColumnType("int2").IsOptional();
			this.Property(x => x.TksStatusDate).HasColumnName("tks_status_date").HasColumnType("date").IsOptional();
			this.Property(x => x.TksService).HasColumnName("tks_service").HasColumnType("varchar").IsOptional().HasMaxLength(50);
			this.Property(x => x.TksComment).HasColumnName("tks_comment").HasColumnType("varchar").IsOptional().HasMaxLength(100);

			// This runs only after every built-in mapping is set, so an implementation in another
			// part of the class can add settings or change those above. If no part implements it,
			// the call does nothing.
			InitializePartial();
		}

		/// <summary>
		/// A partial method that returns void and takes no parameters is implicitly private. It is
		/// optional to implement, which is why the constructor can call it unconditionally.
		/// </summary>
		partial void InitializePartial();
	}
}

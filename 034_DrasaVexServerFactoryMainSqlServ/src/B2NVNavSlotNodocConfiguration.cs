namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVNavSlotNodocConfiguration : EntityTypeConfiguration<B2NVNavSlotNodoc>
    {
        public B2NVNavSlotNodocConfiguration()
            : this("dbo")
        {
        }

        public B2NVNavSlotNodocConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_NAV_SLOT_NODOC");
            HasKey(x => new {x.ReportStreamId,x.LevelId,x.LevelType,x.LevelName,x.TaxPayerId,x.DocFormId,x.ReportStreamTypeCode,x.CanCorrect,x.CanInstantiate,x.HeadSign,x.AccSign,x.ExecSign,x.EnvoySign,x.DocTypeId,x.DocTypeName,x.DocTypeDescription,x.DeliveryKpp,x.TpSubjectId,x.RsArchived,x.TpArchived,x.OrderNum,x.AllowedHead,x.AllowedBranch,x.IsError,x.ProfDetailId,x.ObsoleteFormNotify,x.IsActualDocForm,x.Issecondreceiver});

            Property(x => x.ReportStreamId).HasColumnName(@"REPORT_STREAM_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.LevelId).HasColumnName(@"LEVEL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.LevelType).HasColumnName(@"LEVEL_TYPE").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.LevelName).HasColumnName(@"LEVEL_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.PeriodIndex).HasColumnName(@"PERIOD_INDEX").IsOptional().HasColumnType("smallint");
            Property(x => x.PeriodAlias).HasColumnName(@"PERIOD_ALIAS").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.TaxPayerId).HasColumnName(@"TAX_PAYER_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportPeriodId).HasColumnName(@"REPORT_PERIOD_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.SlotName).HasColumnName(@"SLOT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.InstanceNumber).HasColumnName(@"INSTANCE_NUMBER").IsOptional().HasColumnType("int");
            Property(x => x.CorrectionNumber).HasColumnName(@"CORRECTION_NUMBER").IsOptional().HasColumnType("int");
            Property(x => x.DocStatus).HasColumnName(@"DOC_STATUS").IsOptional().HasColumnType("smallint");
            Property(x => x.KonDcGuid).HasColumnName(@"KonDC_GUID").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(255);
            Property(x => x.KonStatus).HasColumnName(@"KON_STATUS").IsOptional().HasColumnType("smallint");
            Property(x => x.FssStatus).HasColumnName(@"FSS_STATUS").IsOptional().HasColumnType("smallint");
            Property(x => x.DocNumber).HasColumnName(@"DOC_NUMBER").IsOptional().HasColumnType("int");
            Property(x => x.SigningDate).HasColumnName(@"SIGNING_DATE").IsOptional().HasColumnType("date");
            Property(x => x.DocId).HasColumnName(@"DOC_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocFormId).HasColumnName(@"DOC_FORM_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DateOfReport).HasColumnName(@"DATE_OF_REPORT").IsOptional().HasColumnType("date");
            Property(x => x.DateOfReportFl).HasColumnName(@"DATE_OF_REPORT_FL").IsOptional().HasColumnType("date");
            Property(x => x.ReportStreamTypeCode).HasColumnName(@"REPORT_STREAM_TYPE_CODE").IsRequired().HasColumnType("int");
            Property(x => x.CanCorrect).HasColumnName(@"CAN_CORRECT").IsRequired().HasColumnType("bit");
            Property(x => x.CanInstantiate).HasColumnName(@"CAN_INSTANTIATE").IsRequired().HasColumnType("bit");
            Property(x => x.ExportFormatType).HasColumnName(@"EXPORT_FORMAT_TYPE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.ScatterToDocTypeId).HasColumnName(@"SCATTER_TO_DOC_TYPE_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.IsHeadSign).HasColumnName(@"IS_HEAD_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.IsAccGeneralSign).HasColumnName(@"IS_ACC_GENERAL_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.HeadSign).HasColumnName(@"HEAD_SIGN").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1);
            Property(x => x.AccSign).HasColumnName(@"ACC_SIGN").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1);
            Property(x => x.ExecSign).HasColumnName(@"EXEC_SIGN").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1);
            Property(x => x.EnvoySign).HasColumnName(@"envoy_sign").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1);
            Property(x => x.DocFormNum).HasColumnName(@"DOC_FORM_NUM").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.DocTypeId).HasColumnName(@"DOC_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DocTypeName).HasColumnName(@"DOC_TYPE_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.DocTypeDescription).HasColumnName(@"DOC_TYPE_DESCRIPTION").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.Knd).HasColumnName(@"KND").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.FolderName).HasColumnName(@"FOLDER_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(4000);
            Property(x => x.PeriodEndDate).HasColumnName(@"PERIOD_END_DATE").IsOptional().HasColumnType("date");
            Property(x => x.DeliveryKpp).HasColumnName(@"DELIVERY_KPP").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReceiverCode).HasColumnName(@"RECEIVER_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.ReceiverCode2).HasColumnName(@"RECEIVER_CODE2").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.TpSubjectId).HasColumnName(@"TP_SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.IsEnvoySign).HasColumnName(@"IS_ENVOY_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.IsExecutorSign).HasColumnName(@"IS_EXECUTOR_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.HeadSignId).HasColumnName(@"HEAD_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.AccGeneralSignId).HasColumnName(@"ACC_GENERAL_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.EnvoySignId).HasColumnName(@"ENVOY_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ExecutorSignId).HasColumnName(@"EXECUTOR_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Unit).HasColumnName(@"UNIT").IsOptional().HasColumnType("tinyint");
            Property(x => x.RegDate).HasColumnName(@"REG_DATE").IsOptional().HasColumnType("date");
            Property(x => x.DocNote).HasColumnName(@"DOC_NOTE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            Property(x => x.RsArchived).HasColumnName(@"RS_ARCHIVED").IsRequired().HasColumnType("bit");
            Property(x => x.TpArchived).HasColumnName(@"TP_ARCHIVED").IsRequired().HasColumnType("bit");
            Property(x => x.OrderNum).HasColumnName(@"ORDER_NUM").IsRequired().HasColumnType("int");
            Property(x => x.AllowedHead).HasColumnName(@"ALLOWED_HEAD").IsRequired().HasColumnType("bit");
            Property(x => x.AllowedBranch).HasColumnName(@"ALLOWED_BRANCH").IsRequired().HasColumnType("bit");
            Property(x => x.IsError).HasColumnName(@"IS_ERROR").IsRequired().HasColumnType("int");
            Property(x => x.ProfDetailId).HasColumnName(@"PROF_DETAIL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ObsoleteFormNotify).HasColumnName(@"OBSOLETE_FORM_NOTIFY").IsRequired().HasColumnType("int");
            Property(x => x.IsActualDocForm).HasColumnName(@"IS_ACTUAL_DOC_FORM").IsRequired().HasColumnType("int");
            Property(x => x.TaxPayerType).HasColumnName(@"TAX_PAYER_TYPE").IsOptional().HasColumnType("smallint");
            Property(x => x.CalcStatus).HasColumnName(@"CALC_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.CheckStatus).HasColumnName(@"CHECK_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.XsdCheckStatus).HasColumnName(@"XSD_CHECK_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.Issecondreceiver).HasColumnName(@"ISSECONDRECEIVER").IsRequired().HasColumnType("bit");
            Property(x => x.DocNumberB2W).HasColumnName(@"DOC_NUMBER_B2W").IsOptional().HasColumnType("int");
            Property(x => x.TksStatus).HasColumnName(@"TKS_STATUS").IsOptional().HasColumnType("smallint");
            Property(x => x.TksStatusDate).HasColumnName(@"TKS_STATUS_DATE").IsOptional().HasColumnType("date");
            Property(x => x.TksService).HasColumnName(@"TKS_SERVICE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.TksComment).HasColumnName(@"TKS_COMMENT").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
        }
    }
}

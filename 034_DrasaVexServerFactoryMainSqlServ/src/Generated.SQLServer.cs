namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVBranchReportSlotConfiguration: System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NVBranchReportSlot>
    {
        public B2NVBranchReportSlotConfiguration()
            : this("dbo")
        {
        }
 
        public B2NVBranchReportSlotConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_BRANCH_REPORT_SLOT");
            HasKey(x => new {
                x.ReportStreamId, x.LevelId, x.LevelType, x.LevelName, x.TaxPayerId, x.DocFormId, x.ReportStreamTypeCode, x.CanCorrect, x.CanInstantiate, x.DocTypeId, x.DocTypeName, x.DeliveryKpp, x.TpSubjectId, x.TpShortName, x.ReportStreamName, x.BranchParentId, x.RsArchived, x.TpArchived, x.OrderNum
            }
            );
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
            Property(x => x.DocFormNum).HasColumnName(@"DOC_FORM_NUM").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.DocTypeId).HasColumnName(@"DOC_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DocTypeName).HasColumnName(@"DOC_TYPE_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.Knd).HasColumnName(@"KND").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.FolderName).HasColumnName(@"FOLDER_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(4000);
            Property(x => x.PeriodEndDate).HasColumnName(@"PERIOD_END_DATE").IsOptional().HasColumnType("date");
            Property(x => x.DeliveryKpp).HasColumnName(@"DELIVERY_KPP").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReceiverCode).HasColumnName(@"RECEIVER_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.TpSubjectId).HasColumnName(@"TP_SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.TpShortName).HasColumnName(@"TP_SHORT_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.TpKpp).HasColumnName(@"TP_KPP").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReportStreamName).HasColumnName(@"REPORT_STREAM_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.BranchParentId).HasColumnName(@"BRANCH_PARENT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DocNote).HasColumnName(@"DOC_NOTE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            Property(x => x.RsArchived).HasColumnName(@"RS_ARCHIVED").IsRequired().HasColumnType("bit");
            Property(x => x.TpArchived).HasColumnName(@"TP_ARCHIVED").IsRequired().HasColumnType("bit");
            Property(x => x.OrderNum).HasColumnName(@"ORDER_NUM").IsRequired().HasColumnType("int");
            Property(x => x.TaxPayerType).HasColumnName(@"TAX_PAYER_TYPE").IsOptional().HasColumnType("smallint");
            Property(x => x.DocNumberB2W).HasColumnName(@"DOC_NUMBER_B2W").IsOptional().HasColumnType("int");
        }
    }
}

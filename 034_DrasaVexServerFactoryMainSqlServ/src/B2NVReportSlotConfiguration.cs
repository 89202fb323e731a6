using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVReportSlotConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NVReportSlot>
    {
        public B2NVReportSlotConfiguration() : this("dbo")
        {
        }
    
        public B2NVReportSlotConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_REPORT_SLOT");
            HasKey(x => new {  x.ReportStreamId, x.ReportStreamName, x.ReportStreamKpp, x.ReportStreamIsHeadSign, x.ReportStreamIsAccGeneralSign, x.ReportStreamIsExecutorSign, x.ReportStreamIsEnvoySign, x.ReportStreamSenderId, x.ReportStreamReceiverId, x.ReportStreamTypeId, x.ReportStreamTypeCode, x.ReportPeriodLevelName, x.ReportPeriodLevelAlias, x.ReportPeriodLevelType, x.ReportPeriodLevelVisible, x.ReportLevelId,  x.DocTypeTypeName, x.DocTypeDescription, x.DocTypeOrderNum, x.DocFormBeginDate, x.DocFormDocTypeId, x.CanCorrect, x.CanInstantiate, x.ReportStreamReceiverType, x.ReportStreamReceiverShortName, x.StateAgencyOfficeShortName, x.StreamSenderSubjectId, x.StreamSenderType, x.StreamSenderShortName, x.TaxPayerArchived, x.TaxPayerId, x.TaxPayerSubjectId, x.TaxPayerSubjectType, x.TaxPayerShortName, x.DocStatus });
            Property(x => x.ReportStreamId).HasColumnName(@"REPORT_STREAM_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamName).HasColumnName(@"REPORT_STREAM_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportStreamKpp).HasColumnName(@"REPORT_STREAM_KPP").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReportStreamOkato).HasColumnName(@"REPORT_STREAM_OKATO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(11);
            Property(x => x.ReportStreamOktmo).HasColumnName(@"REPORT_STREAM_OKTMO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(11);
            Property(x => x.ReportStreamFssSubcode).HasColumnName(@"REPORT_STREAM_FSS_SUBCODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(5);
            Property(x => x.ReportStreamTfomsNumber).HasColumnName(@"REPORT_STREAM_TFOMS_NUMBER").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(15);
            Property(x => x.ReportStreamIsHeadSign).HasColumnName(@"REPORT_STREAM_IS_HEAD_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.ReportStreamIsAccGeneralSign).HasColumnName(@"REPORT_STREAM_IS_ACC_GENERAL_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.ReportStreamIsExecutorSign).HasColumnName(@"REPORT_STREAM_IS_EXECUTOR_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.ReportStreamIsEnvoySign).HasColumnName(@"REPORT_STREAM_IS_ENVOY_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.ReportStreamSenderId).HasColumnName(@"REPORT_STREAM_SENDER_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamReceiverId).HasColumnName(@"REPORT_STREAM_RECEIVER_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamReceiver2Id).HasColumnName(@"REPORT_STREAM_RECEIVER2_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamTypeId).HasColumnName(@"REPORT_STREAM_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamTypeName).HasColumnName(@"REPORT_STREAM_TYPE_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportStreamTypeCode).HasColumnName(@"REPORT_STREAM_TYPE_CODE").IsRequired().HasColumnType("int");
            Property(x => x.ReportPeriodLevelName).HasColumnName(@"REPORT_PERIOD_LEVEL_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportPeriodLevelAlias).HasColumnName(@"REPORT_PERIOD_LEVEL_ALIAS").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportPeriodLevelAltName).HasColumnName(@"REPORT_PERIOD_LEVEL_ALT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportPeriodLevelType).HasColumnName(@"REPORT_PERIOD_LEVEL_TYPE").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.ReportPeriodLevelNavOrderNum).HasColumnName(@"REPORT_PERIOD_LEVEL_NAV_ORDER_NUM").IsOptional().HasColumnType("int");
            Property(x => x.ReportPeriodLevelVisible).HasColumnName(@"REPORT_PERIOD_LEVEL_VISIBLE").IsRequired().HasColumnType("bit");
            Property(x => x.ReportPeriodBeginDate).HasColumnName(@"REPORT_PERIOD_BEGIN_DATE").IsOptional().HasColumnType("date");
            Property(x => x.ReportPeriodEndDate).HasColumnName(@"REPORT_PERIOD_END_DATE").IsOptional().HasColumnType("date");
            Property(x => x.ReportPeriodIndex).HasColumnName(@"REPORT_PERIOD_INDEX").IsOptional().HasColumnType("smallint");
            Property(x => x.ReportPeriodAlias).HasColumnName(@"REPORT_PERIOD_ALIAS").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.ReportLevelId).HasColumnName(@"REPORT_LEVEL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.SlotDateOfReport).HasColumnName(@"SLOT_DATE_OF_REPORT").IsOptional().HasColumnType("date");
            Property(x => x.SlotDateOfReportFl).HasColumnName(@"SLOT_DATE_OF_REPORT_FL").IsOptional().HasColumnType("date");
            Property(x => x.DocFormId).HasColumnName(@"DOC_FORM_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ReportPeriodId).HasColumnName(@"REPORT_PERIOD_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocTypeTypeName).HasColumnName(@"DOC_TYPE_TYPE_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.DocTypeDescription).HasColumnName(@"DOC_TYPE_DESCRIPTION").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DocTypeRegularName).HasColumnName(@"DOC_TYPE_REGULAR_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DocTypeKnd).HasColumnName(@"DOC_TYPE_KND").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.DocTypeOrderNum).HasColumnName(@"DOC_TYPE_ORDER_NUM").IsRequired().HasColumnType("int");
            Property(x => x.DocFormNum).HasColumnName(@"DOC_FORM_NUM").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.DocFormBeginDate).HasColumnName(@"DOC_FORM_BEGIN_DATE").IsRequired().HasColumnType("date");
            Property(x => x.DocFormEndDate).HasColumnName(@"DOC_FORM_END_DATE").IsOptional().HasColumnType("date");
            Property(x => x.DocFormDocTypeId).HasColumnName(@"DOC_FORM_DOC_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.SlotName).HasColumnName(@"SLOT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.CanCorrect).HasColumnName(@"CAN_CORRECT").IsRequired().HasColumnType("bit");
            Property(x => x.CanInstantiate).HasColumnName(@"CAN_INSTANTIATE").IsRequired().HasColumnType("bit");
            Property(x => x.StateAgencyCode).HasColumnName(@"STATE_AGENCY_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.ReportStreamReceiverInn).HasColumnName(@"REPORT_STREAM_RECEIVER_INN").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(12);
            Property(x => x.ReportStreamReceiverKpp).HasColumnName(@"REPORT_STREAM_RECEIVER_KPP").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReportStreamReceiverType).HasColumnName(@"REPORT_STREAM_RECEIVER_TYPE").IsRequired().HasColumnType("smallint");
            Property(x => x.ReportStreamReceiverShortName).HasColumnName(@"REPORT_STREAM_RECEIVER_SHORT_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportStreamReceiverFullName).HasColumnName(@"REPORT_STREAM_RECEIVER_FULL_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.StateAgencyOfficeShortName).HasColumnName(@"STATE_AGENCY_OFFICE_SHORT_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.StateAgency2Code).HasColumnName(@"STATE_AGENCY2_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.ReportStreamReceiver2Inn).HasColumnName(@"REPORT_STREAM_RECEIVER2_INN").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(12);
            Property(x => x.ReportStreamReceiver2Kpp).HasColumnName(@"REPORT_STREAM_RECEIVER2_KPP").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReportStreamReceiver2Type).HasColumnName(@"REPORT_STREAM_RECEIVER2_TYPE").IsOptional().HasColumnType("smallint");
            Property(x => x.ReportStreamReceiver2ShortName).HasColumnName(@"REPORT_STREAM_RECEIVER2_SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ReportStreamReceiver2FullName).HasColumnName(@"REPORT_STREAM_RECEIVER2_FULL_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.StateAgency2OfficeShortName).HasColumnName(@"STATE_AGENCY2_OFFICE_SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.StreamSenderSubjectId).HasColumnName(@"STREAM_SENDER_SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.StreamSenderInn).HasColumnName(@"STREAM_SENDER_INN").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(12);
            Property(x => x.StreamSenderKpp).HasColumnName(@"STREAM_SENDER_KPP").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.StreamSenderType).HasColumnName(@"STREAM_SENDER_TYPE").IsRequired().HasColumnType("smallint");
            Property(x => x.StreamSenderShortName).HasColumnName(@"STREAM_SENDER_SHORT_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.StreamSenderFullName).HasColumnName(@"STREAM_SENDER_FULL_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.TaxPayerArchived).HasColumnName(@"TAX_PAYER_ARCHIVED").IsRequired().HasColumnType("bit");
            Property(x => x.TaxPayerType).HasColumnName(@"TAX_PAYER_TYPE").IsOptional().HasColumnType("smallint");
            Property(x => x.TaxPayerId).HasColumnName(@"TAX_PAYER_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.TaxPayerSubjectId).HasColumnName(@"TAX_PAYER_SUBJECT_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.TaxPayerInn).HasColumnName(@"TAX_PAYER_INN").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(12);
            Property(x => x.TaxPayerKpp).HasColumnName(@"TAX_PAYER_KPP").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.TaxPayerSubjectType).HasColumnName(@"TAX_PAYER_SUBJECT_TYPE").IsRequired().HasColumnType("smallint");
            Property(x => x.TaxPayerShortName).HasColumnName(@"TAX_PAYER_SHORT_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.TaxPayerFullName).HasColumnName(@"TAX_PAYER_FULL_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DocId).HasColumnName(@"DOC_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocStatus).HasColumnName(@"DOC_STATUS").IsRequired().HasColumnType("int");
            Property(x => x.DocNumber).HasColumnName(@"DOC_NUMBER").IsOptional().HasColumnType("int");
            Property(x => x.DocSigningDate).HasColumnName(@"DOC_SIGNING_DATE").IsOptional().HasColumnType("date");
            Property(x => x.DocKonStatus).HasColumnName(@"DOC_KON_STATUS").IsOptional().HasColumnType("smallint");
            Property(x => x.DocVersion).HasColumnName(@"DOC_VERSION").IsOptional().HasColumnType("timestamp").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            Property(x => x.DocKonDcGuid).HasColumnName(@"DOC_KonDC_GUID").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(255);
            Property(x => x.DocInstanceNumber).HasColumnName(@"DOC_INSTANCE_NUMBER").IsOptional().HasColumnType("int");
            Property(x => x.DocCorrectionNumber).HasColumnName(@"DOC_CORRECTION_NUMBER").IsOptional().HasColumnType("int");
            Property(x => x.DocTypeId).HasColumnName(@"DOC_TYPE_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocIsHeadSign).HasColumnName(@"DOC_IS_HEAD_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.DocHeadSignId).HasColumnName(@"DOC_HEAD_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocIsAccGeneralSign).HasColumnName(@"DOC_IS_ACC_GENERAL_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.DocAccGeneralSignId).HasColumnName(@"DOC_ACC_GENERAL_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocIsExecutorSign).HasColumnName(@"DOC_IS_EXECUTOR_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.DocExecutorSignId).HasColumnName(@"DOC_EXECUTOR_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocIsEnvoySign).HasColumnName(@"DOC_IS_ENVOY_SIGN").IsOptional().HasColumnType("bit");
            Property(x => x.DocEnvoySignId).HasColumnName(@"DOC_ENVOY_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocTaxPayerId).HasColumnName(@"DOC_TAX_PAYER_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocNote).HasColumnName(@"DOC_NOTE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            Property(x => x.CalcStatus).HasColumnName(@"CALC_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.CheckStatus).HasColumnName(@"CHECK_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.XsdCheckStatus).HasColumnName(@"XSD_CHECK_STATUS").IsOptional().HasColumnType("tinyint");
            Property(x => x.DocHeadSignSubjectId).HasColumnName(@"DOC_HEAD_SIGN_SUBJECT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocHeadSignShortName).HasColumnName(@"DOC_HEAD_SIGN_SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DocAccGeneralSignSubjectId).HasColumnName(@"DOC_ACC_GENERAL_SIGN_SUBJECT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocAccGeneralSignShortName).HasColumnName(@"DOC_ACC_GENERAL_SIGN_SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DocExecutorSignSubjectId).HasColumnName(@"DOC_EXECUTOR_SIGN_SUBJECT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocExecutorSignShortName).HasColumnName(@"DOC_EXECUTOR_SIGN_SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DocEnvoySignSubjectId).HasColumnName(@"DOC_ENVOY_SIGN_SUBJECT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocEnvoySignShortName).HasColumnName(@"DOC_ENVOY_SIGN_SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
        }
    }
}

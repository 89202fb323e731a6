using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_REPORT_STREAM
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportStreamConfiguration : EntityTypeConfiguration<B2NReportStream>
    {
        public B2NReportStreamConfiguration()
            : this("dbo")
        {
        }
    
        public B2NReportStreamConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_STREAM");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.SenderId).HasColumnName("SENDER_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReceiverId).HasColumnName("RECEIVER_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Kpp).HasColumnName("KPP").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.ReportStreamTypeId).HasColumnName("REPORT_STREAM_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.Okato).HasColumnName("OKATO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(11);
            Property(x => x.Oktmo).HasColumnName("OKTMO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(11);
            Property(x => x.FssSubcode).HasColumnName("FSS_SUBCODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(5);
            Property(x => x.TfomsNumber).HasColumnName("TFOMS_NUMBER").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(15);
            Property(x => x.IsHeadSign).HasColumnName("IS_HEAD_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.HeadSignId).HasColumnName("HEAD_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.IsEnvoySign).HasColumnName("IS_ENVOY_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.EnvoySignId).HasColumnName("ENVOY_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.IsAccGeneralSign).HasColumnName("IS_ACC_GENERAL_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.AccGeneralSignId).HasColumnName("ACC_GENERAL_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.IsExecutorSign).HasColumnName("IS_EXECUTOR_SIGN").IsRequired().HasColumnType("bit");
            Property(x => x.ExecutorSignId).HasColumnName("EXECUTOR_SIGN_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.AutoName).HasColumnName("AUTO_NAME").IsRequired().HasColumnType("bit");
            Property(x => x.OfrAbonentCode).HasColumnName("OFR_ABONENT_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.OfrDeclarantType).HasColumnName("OFR_DECLARANT_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.SwiftCode).HasColumnName("SWIFT_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.OfrNationalBic).HasColumnName("OFR_NATIONAL_BIC").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.OfrForeignTaxCode).HasColumnName("OFR_FOREIGN_TAX_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.TfomsNumberSelf).HasColumnName("TFOMS_NUMBER_SELF").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(15);
            Property(x => x.OfrForeignName).HasColumnName("OFR_FOREIGN_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(150);
            Property(x => x.Archived).HasColumnName("ARCHIVED").IsRequired().HasColumnType("bit");
            Property(x => x.Receiver2Id).HasColumnName("RECEIVER2_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Issecondreceiver).HasColumnName("ISSECONDRECEIVER").IsRequired().HasColumnType("bit");
            Property(x => x.Rfmidentifier).HasColumnName("RFMIDENTIFIER").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(40);
            Property(x => x.LastYear).HasColumnName("LAST_YEAR").IsOptional().HasColumnType("int");
            Property(x => x.LastMonth).HasColumnName("LAST_MONTH").IsOptional().HasColumnType("int");
            Property(x => x.FatcaPassword).HasColumnName("FATCA_PASSWORD").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.FatcaMail).HasColumnName("FATCA_MAIL").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            HasOptional(a => a.B2NEmployee_AccGeneralSignId).WithMany(b => b.B2NReportStream_AccGeneralSignId).HasForeignKey(c => c.AccGeneralSignId);
            HasOptional(a => a.B2NEmployee_ExecutorSignId).WithMany(b => b.B2NReportStream_ExecutorSignId).HasForeignKey(c => c.ExecutorSignId);
            HasOptional(a => a.B2NEmployee_HeadSignId).WithMany(b => b.B2NReportStream_HeadSignId).HasForeignKey(c => c.HeadSignId);
            HasOptional(a => a.B2NEnvoy).WithMany(b => b.B2NReportStream).HasForeignKey(c => c.EnvoySignId);
            HasOptional(a => a.B2NStateAgencyOffice_Receiver2Id).WithMany(b => b.B2NReportStream_Receiver2Id).HasForeignKey(c => c.Receiver2Id);
            HasRequired(a => a.B2NReportStreamType).WithMany(b => b.B2NReportStream).HasForeignKey(c => c.ReportStreamTypeId);
            HasRequired(a => a.B2NStateAgencyOffice_ReceiverId).WithMany(b => b.B2NReportStream_ReceiverId).HasForeignKey(c => c.ReceiverId);
            HasRequired(a => a.B2NTaxPayer).WithMany(b => b.B2NReportStream).HasForeignKey(c => c.SenderId);
        }
    }

}

using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_REPORT_PROF_DETAILS
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportProfDetailsConfiguration : EntityTypeConfiguration<B2NReportProfDetails>
    {
        public B2NReportProfDetailsConfiguration()
            : this("dbo")
        {
        }
    
        public B2NReportProfDetailsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_PROF_DETAILS");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReportProfileId).HasColumnName("REPORT_PROFILE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.DateOfReport).HasColumnName("DATE_OF_REPORT").IsOptional().HasColumnType("date");
            Property(x => x.ReportPeriodId).HasColumnName("REPORT_PERIOD_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.DocFormId).HasColumnName("DOC_FORM_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.FullPath).HasColumnName("FULL_PATH").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(4000);
            Property(x => x.DateOfReportFl).HasColumnName("DATE_OF_REPORT_FL").IsOptional().HasColumnType("date");
            HasOptional(a => a.B2NDocForm).WithMany(b => b.B2NReportProfDetails).HasForeignKey(c => c.DocFormId);
            HasOptional(a => a.B2NReportPeriod).WithMany(b => b.B2NReportProfDetails).HasForeignKey(c => c.ReportPeriodId);
            HasRequired(a => a.B2NReportProfile).WithMany(b => b.B2NReportProfDetails).HasForeignKey(c => c.ReportProfileId);
        }
    }

}

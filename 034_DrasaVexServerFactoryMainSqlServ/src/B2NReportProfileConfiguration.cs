using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_REPORT_PROFILE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportProfileConfiguration : EntityTypeConfiguration<B2NReportProfile>
    {
        public B2NReportProfileConfiguration()
            : this("dbo")
        {
        }
    
        public B2NReportProfileConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_PROFILE");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DocTypeId).HasColumnName("DOC_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportLevelId).HasColumnName("REPORT_LEVEL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.ReportStreamTypeId).HasColumnName("REPORT_STREAM_TYPE_ID").IsOptional().HasColumnType("uniqueidentifier");
            HasOptional(a => a.B2NReportStreamType).WithMany(b => b.B2NReportProfile).HasForeignKey(c => c.ReportStreamTypeId);
            HasRequired(a => a.B2NDocType).WithMany(b => b.B2NReportProfile).HasForeignKey(c => c.DocTypeId);
            HasRequired(a => a.B2NReportLevel).WithMany(b => b.B2NReportProfile).HasForeignKey(c => c.ReportLevelId);
        }
    }

}

using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_REPORT_PERIOD
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportPeriodConfiguration : EntityTypeConfiguration<B2NReportPeriod>
    {
        public B2NReportPeriodConfiguration()
            : this("dbo")
        {
        }
    
        public B2NReportPeriodConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_PERIOD");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReportLevelId).HasColumnName("REPORT_LEVEL_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.PeriodIndex).HasColumnName("PERIOD_INDEX").IsOptional().HasColumnType("smallint");
            Property(x => x.BeginDate).HasColumnName("BEGIN_DATE").IsOptional().HasColumnType("date");
            Property(x => x.EndDate).HasColumnName("END_DATE").IsOptional().HasColumnType("date");
            Property(x => x.PeriodAlias).HasColumnName("PERIOD_ALIAS").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            HasRequired(a => a.B2NReportLevel).WithMany(b => b.B2NReportPeriod).HasForeignKey(c => c.ReportLevelId);
        }
    }

}

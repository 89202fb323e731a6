/*
 * Maps the report period entity onto b2n_report_period for Entity Framework 6, linking each period
 * to exactly one report level.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NReportPeriod
    public class B2NReportPeriodConfiguration : EntityTypeConfiguration<B2NReportPeriod>
    {
        public B2NReportPeriodConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NReportPeriodConfiguration(string schema)
        {
            ToTable("b2n_report_period", schema);

            // Id is a uuid assigned by the application before insert.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Non-null foreign key to the report level. Without cascade delete, a level's periods
            // must be removed before the level.
            Property(x => x.ReportLevelId).HasColumnName("report_level_id").HasColumnType("uuid").IsRequired();
            Property(x => x.PeriodIndex).IsOptional().HasColumnName("period_index").HasColumnType("int2");
            // Begin and end dates are both optional date columns; this mapping does not require
            // both or check their order.
            Property(x => x.BeginDate).IsOptional().HasColumnName("begin_date").HasColumnType("date");
            Property(x => x.EndDate).IsOptional().HasColumnName("end_date").HasColumnType("date");
            Property(x => x.PeriodAlias).IsOptional().HasColumnName("period_alias").HasColumnType("varchar").HasMaxLength(100);

            
            // Foreign keys
            HasRequired(a => a.B2NReportLevel).WithMany(b => b.B2NReportPeriod).HasForeignKey(c => c.ReportLevelId).WillCascadeOnDelete(false);
        }
    }

}

/*
 * Maps the report profile entity onto b2n_report_profile for Entity Framework 6, tying each
 * profile to a required document type and report level and an optional report stream type. Details
 * rows in turn reference profiles through report_profile_id.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NReportProfile
    public class B2NReportProfileConfiguration : EntityTypeConfiguration<B2NReportProfile>
    {
        public B2NReportProfileConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NReportProfileConfiguration(string schema)
        {
            ToTable("b2n_report_profile", schema);

            // Id is a uuid set by the application before insert.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DocTypeId).HasColumnName("doc_type_id").HasColumnType("uuid").IsRequired();
            // Required like doc_type_id, so neither may be null; deleting either principal does
            // not cascade to its profiles.
            Property(x => x.ReportLevelId).HasColumnName("report_level_id").HasColumnType("uuid").IsRequired();
            // Nullable; a profile without a stream type stores null here.
            Property(x => x.ReportStreamTypeId).IsOptional().HasColumnName("report_stream_type_id").HasColumnType("uuid");

            
            // Foreign keys
            HasOptional(a => a.B2NReportStreamType).WithMany(b => b.B2NReportProfile).HasForeignKey(c => c.ReportStreamTypeId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NDocType).WithMany(b => b.B2NReportProfile).HasForeignKey(c => c.DocTypeId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NReportLevel).WithMany(b => b.B2NReportProfile).HasForeignKey(c => c.ReportLevelId).WillCascadeOnDelete(false);
        }
    }

}

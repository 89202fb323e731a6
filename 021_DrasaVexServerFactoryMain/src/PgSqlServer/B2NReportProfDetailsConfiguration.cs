/*
 * Maps the report profile details entity onto b2n_report_prof_details for Entity Framework 6. Each
 * row must belong to one report profile and may also point to a report period and a document form;
 * none of the three relationships cascade deletes.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NReportProfDetails
    public class B2NReportProfDetailsConfiguration : EntityTypeConfiguration<B2NReportProfDetails>
    {
        public B2NReportProfDetailsConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NReportProfDetailsConfiguration(string schema)
        {
            ToTable("b2n_report_prof_details", schema);

            // Id is a uuid supplied by the application, not the database.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ReportProfileId).HasColumnName("report_profile_id").HasColumnType("uuid").IsRequired();
            Property(x => x.DateOfReport).IsOptional().HasColumnName("date_of_report").HasColumnType("date");
            // Nullable, so details can exist without a period; the matching relationship is
            // declared with HasOptional.
            Property(x => x.ReportPeriodId).IsOptional().HasColumnName("report_period_id").HasColumnType("uuid");
            Property(x => x.DocFormId).IsOptional().HasColumnName("doc_form_id").HasColumnType("uuid");
            // Allows up to 4000 characters, the largest limit in these mappings.
            Property(x => x.FullPath).IsOptional().HasColumnName("full_path").HasColumnType("varchar").HasMaxLength(4000);
            // A second optional date column beside date_of_report; each can be null on its own.
            Property(x => x.DateOfReportFl).IsOptional().HasColumnName("date_of_report_fl").HasColumnType("date");

            
            // Foreign keys
            HasOptional(a => a.B2NDocForm).WithMany(b => b.B2NReportProfDetails).HasForeignKey(c => c.DocFormId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NReportPeriod).WithMany(b => b.B2NReportProfDetails).HasForeignKey(c => c.ReportPeriodId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NReportProfile).WithMany(b => b.B2NReportProfDetails).HasForeignKey(c => c.ReportProfileId).WillCascadeOnDelete(false);
        }
    }

}

/*
 * Maps the B2NReportStreamLicense entity onto the b2n_report_stream_license table for Entity
 * Framework. The parameterless constructor forwards B2PgDbContext.PgSchema to the schema
 * constructor, which then sets the table, the key, the column names and types, and two optional
 * links: one to B2NReportStream and one to B2NReportStreamOfrlictype.
 */
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NReportStreamLicense" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NReportStreamLicenseConfiguration : EntityTypeConfiguration<B2NReportStreamLicense>
    {
        /// <summary>
        /// Конструктор класса B2NReportStreamLicenseConfiguration
        /// </summary>  
        public B2NReportStreamLicenseConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NReportStreamLicenseConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NReportStreamLicenseConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_report_stream_license", schema);
            // Список полей типа key 
            this.HasKey(x => x.Id);
            // The database does not generate the uuid key, so a new license must have its Id set
            // in code before it is saved.
            this.Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Nullable uuid that serves as the foreign key for the B2NReportStream link declared
            // below, so a license can be stored without a stream.
            this.Property(x => x.ReportStreamId)
                .HasColumnName("report_stream_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Mapped as varchar limited to 255 characters; the same limit is used for
            // license_issuer.
            this.Property(x => x.LicenseNo)
                .HasColumnName("license_no")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            // The PostgreSQL date type keeps only the day, so any time part of the value is not
            // stored; end_date below behaves the same way.
            this.Property(x => x.BeginDate)
                .HasColumnName("begin_date")
                .HasColumnType("date")
                .IsOptional();
            this.Property(x => x.EndDate)
                .HasColumnName("end_date")
                .HasColumnType("date")
                .IsOptional();
            this.Property(x => x.LicenseIssuer)
                .HasColumnName("license_issuer")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            // Declared as int4 so it matches the int4 Id of B2NReportStreamOfrlictype, which this
            // column references.
            this.Property(x => x.ReportStreamOfrlictypeId)
                .HasColumnName("report_stream_ofrlictype_id")
                .HasColumnType("int4")
                .IsOptional();
            // Optional one-to-many link: each stream exposes its licenses through its
            // B2NReportStreamLicense collection, joined on ReportStreamId.
            this.HasOptional(a => a.B2NReportStream)
                .WithMany(b => b.B2NReportStreamLicense )
                .HasForeignKey(c => c.ReportStreamId);
            // Cascade delete is turned off, so deleting a license type does not delete the
            // licenses that point to it.
            this.HasOptional(a => a.B2NReportStreamOfrlictype)
                .WithMany(b => b.B2NReportStreamLicense)
                .HasForeignKey(c => c.ReportStreamOfrlictypeId)
                .WillCascadeOnDelete(false);
        }// End B2NReportStreamLicenseConfiguration
    }// End B2NReportStreamLicenseConfiguration
}// End Namespace

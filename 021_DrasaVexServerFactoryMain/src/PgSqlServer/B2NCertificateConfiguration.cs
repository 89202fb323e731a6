/*
 * Maps the B2NCertificate entity onto the b2n_certificate table for Entity Framework 6 through the
 * fluent configuration API, giving each column its name, PostgreSQL type, nullability and length
 * limit. The mapping runs when the model is built. Its last statement ties each certificate to an
 * optional certificate type through type_id.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCertificateConfiguration : EntityTypeConfiguration<B2NCertificate>
    {
        /// <summary>
        /// Uses the schema held in B2PgDbContext.PgSchema by passing it to the other constructor,
        /// which takes a schema explicitly.
        /// </summary>
        public B2NCertificateConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NCertificateConfiguration(string schema)
        {
            ToTable("b2n_certificate", schema);
            HasKey(x => x.Id);

            // The database never generates this uuid key, so a new certificate must have its Id
            // set before it is saved.
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.TypeId)
                .HasColumnName(@"type_id")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.Series)
                .HasColumnName(@"series")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(15);
            Property(x => x.Number)
                .HasColumnName(@"number")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(25);
            Property(x => x.IssueDate)
                .HasColumnName(@"issue_date")
                .HasColumnType("date")
                .IsOptional();
            Property(x => x.IssueOrgCode)
                .HasColumnName(@"issue_org_code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(20);
            Property(x => x.IssueOrg)
                .HasColumnName(@"issue_org")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(250);
            Property(x => x.DocTypeName)
                .HasColumnName(@"doc_type_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(250);
            // A null TypeId means the certificate has no type. Deleting a type does not cascade to
            // the certificates that reference it.
            HasOptional(a => a.B2NCertificateType).WithMany(b => b.B2NCertificate).HasForeignKey(c => c.TypeId).WillCascadeOnDelete(false);
        }
    }
}

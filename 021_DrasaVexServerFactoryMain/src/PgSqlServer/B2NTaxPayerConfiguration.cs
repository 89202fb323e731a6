/*
 * Maps B2NTaxPayer to b2n_tax_payer and ties each tax payer to exactly one B2NSubject through
 * SubjectId. A subject can own many tax payers through its B2NTaxPayer collection. The key is
 * assigned by the application, TaxPayerType is a nullable smallint and Archived is a required
 * boolean.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NTaxPayerConfiguration
        : EntityTypeConfiguration<B2NTaxPayer>
    {
        public B2NTaxPayerConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NTaxPayerConfiguration(string schema) 
        {

            ToTable("b2n_tax_payer", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.SubjectId)
                .HasColumnName("subject_id")
                .HasColumnType("uuid")
                .IsRequired();

            Property(x => x.TaxPayerType)
                .HasColumnName("tax_payer_type")
                .HasColumnType("int2")
                .IsOptional();

            Property(x => x.Archived)
                .HasColumnName("archived")
                .HasColumnType("bool")
                .IsRequired();

            // Cascade delete is off, so deleting a subject leaves its tax payer rows in place
            // instead of removing them.
            HasRequired(a => a.B2NSubject)
                .WithMany(b => b.B2NTaxPayer)
                .HasForeignKey(c => c.SubjectId)
                .WillCascadeOnDelete(false);
        }
    }
}

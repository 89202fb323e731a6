/*
 * Maps B2NInsurance to the b2n_insurance table, in B2PgDbContext.PgSchema unless another schema is
 * passed, with an optional link to B2NLegalPerson.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NInsurance Configuration.
    /// </summary>
    public class B2NInsuranceConfiguration : EntityTypeConfiguration<B2NInsurance>
    {
        public B2NInsuranceConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NInsuranceConfiguration(string schema)
        {
            ToTable("b2n_insurance", schema);
            HasKey(x => x.Id);

            // The uuid key is not database-generated, so code must assign a Guid before the row is
            // saved.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("legal_person_id").HasColumnType("uuid").IsOptional();
            Property(x => x.RegNumber).HasColumnName("reg_number").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            // Cascade delete is switched off, so removing a B2NLegalPerson does not remove its
            // insurance rows through this relationship.
            HasOptional(a => a.B2NLegalPerson).WithMany(b => b.B2NInsurance).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }
}

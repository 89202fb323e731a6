/*
 * Maps the B2NBudgetOrg entity to b2n_budget_org as a required dependent of a legal person. It
 * adds two optional text columns of 500 and 32 characters.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBudgetOrgConfiguration : EntityTypeConfiguration<B2NBudgetOrg>
    {
        public B2NBudgetOrgConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NBudgetOrgConfiguration(string schema)
        {
            ToTable("b2n_budget_org", schema);
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // This is the required key behind the HasRequired link below. One legal person may
            // have many such rows, and deleting the legal person is not cascaded to them.
            Property(x => x.LegalPersonId).HasColumnName("legal_person_id").HasColumnType("uuid").IsRequired();
            Property(x => x.RbsName).HasColumnName("rbs_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
            Property(x => x.RbsCode).HasColumnName("rbs_code").HasColumnType("varchar").IsOptional().HasMaxLength(32);
            
    		// Relationships
            HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NBudgetOrg).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }
}

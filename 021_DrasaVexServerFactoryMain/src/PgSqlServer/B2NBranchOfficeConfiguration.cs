/*
 * Maps b2n_branch_office as a link table that pairs a parent entity with a child entity, each
 * through its own required uuid foreign key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBranchOfficeConfiguration : EntityTypeConfiguration<B2NBranchOffice>
    {
        public B2NBranchOfficeConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NBranchOfficeConfiguration(string schema)
        {
            ToTable("b2n_branch_office", schema);
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ParentId).HasColumnName("parent_id").HasColumnType("uuid").IsRequired();
            Property(x => x.ChildId).HasColumnName("child_id").HasColumnType("uuid").IsRequired();

            // Relationships
            HasRequired(a => a.Child).WithMany(b => b.B2NBranchOffice_ChildId).HasForeignKey(c => c.ChildId).WillCascadeOnDelete(false);
            // Each side names its own inverse collection, so EF keeps the two foreign keys apart,
            // and neither delete is cascaded. No unique rule on the pair is set here, so the same
            // parent and child can be linked twice under different ids.
            HasRequired(a => a.Parent).WithMany(b => b.B2NBranchOffice_ParentId).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }
}

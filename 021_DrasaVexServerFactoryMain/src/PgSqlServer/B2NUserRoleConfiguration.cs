/*
 * Maps the B2NUserRole join entity to b2n_user_role, linking users to roles many-to-many with an
 * optional ordering number. Its key is the pair of both foreign keys, so a user can hold a given
 * role only once. Neither relationship cascades on delete.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NUserRoleConfiguration
        : EntityTypeConfiguration<B2NUserRole>
    {
        public B2NUserRoleConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NUserRoleConfiguration(string schema) 
        {

            ToTable("b2n_user_role", schema);
            // The key order is RoleId then UserId, so DbSet.Find must get the role id first, as in
            // Find(roleId, userId).
            HasKey(x => new { x.RoleId, x.UserId });

            Property(x => x.RoleId)
                .HasColumnName("role_id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.UserId)
                .HasColumnName("user_id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // OrderNum is nullable and has no uniqueness rule, so two roles of one user may share
            // a number.
            Property(x => x.OrderNum)
                .HasColumnName("order_num")
                .HasColumnType("int4")
                .IsOptional();

            HasRequired(a => a.B2NRole)
                .WithMany(b => b.B2NUserRole)
                .HasForeignKey(c => c.RoleId)
                .WillCascadeOnDelete(false);

            HasRequired(a => a.B2NUser)
                .WithMany(b => b.B2NUserRole)
                .HasForeignKey(c => c.UserId)
                .WillCascadeOnDelete(false);

        }
    }
}

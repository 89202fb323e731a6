/*
 * Maps B2NUser to b2n_user. It has a Guid key the application assigns, a required user name, and
 * an optional password, name parts and comment. It also has user type, disabled and domain flags.
 * Users link to roles through B2NUserRole, which refers back here through the user's B2NUserRole
 * collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NUserConfiguration
        : EntityTypeConfiguration<B2NUser>
    {
        public B2NUserConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NUserConfiguration(string schema) 
        {

            ToTable("b2n_user", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // UserName is the only required text column; every other string in this mapping may be
            // null.
            Property(x => x.UserName)
                .HasColumnName("user_name")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(255);

            // UserPassword may be null and is limited to 500 characters by EF validation.
            Property(x => x.UserPassword)
                .HasColumnName("user_password")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);

            Property(x => x.FirstName)
                .HasColumnName("first_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);

            Property(x => x.PatrName)
                .HasColumnName("patr_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);

            Property(x => x.LastName)
                .HasColumnName("last_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);

            Property(x => x.Comment)
                .HasColumnName("comment")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);

            Property(x => x.UserType)
                .HasColumnName("user_type")
                .HasColumnType("int4")
                .IsOptional();

            // Disabled is a nullable bool, so a row may hold true, false or null and readers must
            // handle null. DomainUser below is required and always true or false.
            Property(x => x.Disabled)
                .HasColumnName("disabled")
                .HasColumnType("bool")
                .IsOptional();

            Property(x => x.DomainUser)
                .HasColumnName("domain_user")
                .HasColumnType("bool")
                .IsRequired();

        }
    }
}

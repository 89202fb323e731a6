using System.CodeDom.Compiler;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_USER_ROLE
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NUserRoleConfiguration : EntityTypeConfiguration<B2NUserRole>
    {
        public B2NUserRoleConfiguration() : this("dbo")
        {
        }

        public B2NUserRoleConfiguration(string schema)
        {            
            ToTable(schema + ".B2N_USER_ROLE");

            HasKey(x => new { x.RoleId, x.UserId});

            // Properties
            Property(x => x.RoleId)
                .HasColumnName("ROLE_ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.UserId)
                .HasColumnName("USER_ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.OrderNum)
                .HasColumnName("ORDER_NUM")
				.IsOptional()
				.HasColumnType("int")			
            ;

            // Relationships
            HasRequired(a => a.B2NRole).WithMany(b => b.B2NUserRole).HasForeignKey(c => c.RoleId); //  (FK_B2N_USER_ROLE_TO_ROLE)
            HasRequired(a => a.B2NUser).WithMany(b => b.B2NUserRole).HasForeignKey(c => c.UserId); //  (FK_B2N_USER_ROLE_TO_USER)
        }
    }

}
// </auto-generated>

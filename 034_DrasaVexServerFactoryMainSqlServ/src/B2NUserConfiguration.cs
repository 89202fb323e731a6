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
    // B2N_USER
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NUserConfiguration : EntityTypeConfiguration<B2NUser>
    {
        public B2NUserConfiguration() : this("dbo")
        {
        }

        public B2NUserConfiguration(string schema)
        {            
            ToTable(schema + ".B2N_USER");

            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.UserName)
                .HasColumnName("USER_NAME")
                .IsRequired()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(255)
            ;
            Property(x => x.UserPassword)
                .HasColumnName("USER_PASSWORD")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(500)
            ;
            Property(x => x.FirstName)
                .HasColumnName("FIRST_NAME")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(255)
            ;
            Property(x => x.PatrName)
                .HasColumnName("PATR_NAME")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(255)
            ;
            Property(x => x.LastName)
                .HasColumnName("LAST_NAME")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(255)
            ;
            Property(x => x.Comment)
                .HasColumnName("COMMENT")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(500)
            ;
            Property(x => x.UserType)
                .HasColumnName("USER_TYPE")
				.IsOptional()
				.HasColumnType("int")			
            ;
            Property(x => x.Disabled)
                .HasColumnName("DISABLED")
				.IsOptional()
				.HasColumnType("bit")			
            ;
            Property(x => x.DomainUser)
                .HasColumnName("DOMAIN_USER")
                .IsRequired()
				.HasColumnType("bit")			
            ;
        }
    }

}
// </auto-generated>

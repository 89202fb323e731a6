using System;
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
    // B2N_SUBJECT
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSubjectConfiguration : EntityTypeConfiguration<B2NSubject>
    {
        public B2NSubjectConfiguration() : this("dbo")
        {
        }

        public B2NSubjectConfiguration(string schema)
        {            
            ToTable(schema + ".B2N_SUBJECT");

            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.Inn)
                .HasColumnName("INN")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(12)
            ;
            Property(x => x.Kpp)
                .HasColumnName("KPP")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(9)
            ;
            Property(x => x.ShortName)
                .HasColumnName("SHORT_NAME")
                .IsRequired()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(500)
            ;
            Property(x => x.Type)
                .HasColumnName("TYPE")
                .IsRequired()
				.HasColumnType("smallint")
            ;
            Property(x => x.FullName)
                .HasColumnName("FULL_NAME")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(500)
            ;
        }
    }

}
// </auto-generated>

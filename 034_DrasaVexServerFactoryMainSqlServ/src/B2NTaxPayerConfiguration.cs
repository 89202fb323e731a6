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
    // B2N_TAX_PAYER
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NTaxPayerConfiguration : EntityTypeConfiguration<B2NTaxPayer>
    {
        public B2NTaxPayerConfiguration() : this("dbo")
        {
        }

        public B2NTaxPayerConfiguration(string schema)
        {            
            ToTable(schema + ".B2N_TAX_PAYER");

            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.SubjectId)
                .HasColumnName("SUBJECT_ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
            ;
            Property(x => x.TaxPayerType)
                .HasColumnName("TAX_PAYER_TYPE")
				.IsOptional()
				.HasColumnType("smallint")			
            ;
            Property(x => x.Archived)
                .HasColumnName("ARCHIVED")
                .IsRequired()
				.HasColumnType("bit")			
            ;

            // Relationships
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NTaxPayer).HasForeignKey(c => c.SubjectId); //  (FK_B2N_TAX_PAYER_SUBJECT)
        }
    }

}
// </auto-generated>

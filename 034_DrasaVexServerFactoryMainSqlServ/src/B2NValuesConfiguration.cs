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
    // B2N_VALUES
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NValuesConfiguration : EntityTypeConfiguration<B2NValues>
    {
        public B2NValuesConfiguration() : this("dbo")
        {
        }

        public B2NValuesConfiguration(string schema)
        {            
            ToTable(schema + ".B2N_VALUES");

            HasKey(x => x.DataKey);

            // Properties
            Property(x => x.DataKey)
                .HasColumnName("DATA_KEY")
                .IsRequired()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(32)			
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.DataValue)
                .HasColumnName("DATA_VALUE")
				.IsOptional()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(4000)
            ;
        }
    }

}
// </auto-generated>

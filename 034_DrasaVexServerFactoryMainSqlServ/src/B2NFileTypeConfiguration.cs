using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_FILE_TYPE
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFileTypeConfiguration : EntityTypeConfiguration<B2NFileType>
    {
        public B2NFileTypeConfiguration()
            : this("dbo")
        {
        }
 
        public B2NFileTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_FILE_TYPE");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("int")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.Name)
               .HasColumnName(@"NAME")
               .IsRequired()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);
        }
    }
}

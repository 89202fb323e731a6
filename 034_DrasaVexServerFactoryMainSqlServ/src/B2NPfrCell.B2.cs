using System.CodeDom.Compiler;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;

// B2NPfrCell
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_PFR_CELL
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrCellConfiguration : EntityTypeConfiguration<B2NPfrCell>
    {
        public B2NPfrCellConfiguration()
            : this("dbo")
        {
        }
 
        public B2NPfrCellConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_CELL");
            HasKey(x => new { x.SubdocId, x.Key, x.TableNum, x.LineNum, x.MiniNum, x.MicroNum, x.NanoNum });
 
            // Properties
            Property(x => x.SubdocId)
                .HasColumnName("SUBDOC_ID")
                .IsRequired()
                .HasColumnType("bigint")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Key)
                .HasColumnName("KEY")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.TableNum)
                .HasColumnName("TABLE_NUM")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.LineNum)
                .HasColumnName("LINE_NUM")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.MiniNum)
                .HasColumnName("MINI_NUM")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.MicroNum)
                .HasColumnName("MICRO_NUM")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.NanoNum)
                .HasColumnName("NANO_NUM")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Value)
                .HasColumnName("VALUE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(1000);
 
            // Relationships
            this.HasRequired(a => a.B2NPfrSubdoc)
                .WithMany(b => b.B2NPfrCell)
                .HasForeignKey(c => c.SubdocId);
        }
    }
}

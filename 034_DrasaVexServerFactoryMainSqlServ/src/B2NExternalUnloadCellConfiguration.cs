using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_EXTERNAL_UNLOAD_CELL
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalUnloadCellConfiguration : EntityTypeConfiguration<B2NExternalUnloadCell>
    {
        public B2NExternalUnloadCellConfiguration()
            : this("dbo")
        {
        }
 
        public B2NExternalUnloadCellConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EXTERNAL_UNLOAD_CELL");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("int")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity);
            Property(x => x.ExtDocId)
               .HasColumnName(@"EXT_DOC_ID")
               .IsRequired()
               .HasColumnType("int");
            Property(x => x.ExtAttrId)
               .HasColumnName(@"EXT_ATTR_ID")
               .IsRequired()
               .HasColumnType("int");
            Property(x => x.CellSheet)
               .HasColumnName(@"CELL_SHEET")
               .IsOptional()
               .HasColumnType("int");
            Property(x => x.CellRow)
               .HasColumnName(@"CELL_ROW")
               .IsOptional()
               .HasColumnType("int");
            Property(x => x.CellValue)
               .HasColumnName(@"CELL_VALUE")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(8000);

            // Foreign keys
            HasRequired(a => a.B2NExternalAttribute).WithMany(b => b.B2NExternalUnloadCell).HasForeignKey(c => c.ExtAttrId);
            HasRequired(a => a.B2NExternalUnloadDoc).WithMany(b => b.B2NExternalUnloadCell).HasForeignKey(c => c.ExtDocId);
        }
    }
}

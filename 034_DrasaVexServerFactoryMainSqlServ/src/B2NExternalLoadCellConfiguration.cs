namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.ModelConfiguration;

// B2N_EXTERNAL_LOAD_CELL
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalLoadCellConfiguration : EntityTypeConfiguration<B2NExternalLoadCell>
    {
        public B2NExternalLoadCellConfiguration()
            : this("dbo")
        {
        }
 
        public B2NExternalLoadCellConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EXTERNAL_LOAD_CELL");
            HasKey(x => x.Id);
			
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(x => x.ExtDocId).HasColumnName("EXT_DOC_ID").IsRequired().HasColumnType("int");
            Property(x => x.ExtAttrId).HasColumnName("EXT_ATTR_ID").IsRequired().HasColumnType("int");
            Property(x => x.CellSheet).HasColumnName("CELL_SHEET").IsOptional().HasColumnType("int");
            Property(x => x.CellRow).HasColumnName("CELL_ROW").IsOptional().HasColumnType("int");
            Property(x => x.CellValue).HasColumnName("CELL_VALUE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(8000);
 
            // Foreign keys
            HasRequired(a => a.B2NExternalAttribute).WithMany(b => b.B2NExternalLoadCell).HasForeignKey(c => c.ExtAttrId);
            HasRequired(a => a.B2NExternalLoadDoc).WithMany(b => b.B2NExternalLoadCell).HasForeignKey(c => c.ExtDocId);
        }
    }

}

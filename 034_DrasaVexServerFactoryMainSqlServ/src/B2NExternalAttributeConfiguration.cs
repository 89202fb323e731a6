namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.ModelConfiguration;

// B2N_EXTERNAL_ATTRIBUTE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalAttributeConfiguration : EntityTypeConfiguration<B2NExternalAttribute>
    {
        public B2NExternalAttributeConfiguration()
            : this("dbo")
        {
        }
 
        public B2NExternalAttributeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EXTERNAL_ATTRIBUTE");
            HasKey(x => x.Id);
			
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ExtTemplateId).HasColumnName("EXT_TEMPLATE_ID").IsOptional().HasColumnType("int");
            Property(x => x.AttrType).HasColumnName("ATTR_TYPE").IsOptional().HasColumnType("tinyint");
            Property(x => x.XmlPath).HasColumnName("XML_PATH").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(8000);
            Property(x => x.CellNum).HasColumnName("CELL_NUM").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(12);
            Property(x => x.PartNum).HasColumnName("PART_NUM").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.ColNum).HasColumnName("COL_NUM").IsOptional().HasColumnType("tinyint");
            Property(x => x.ChildColNum).HasColumnName("CHILD_COL_NUM").IsOptional().HasColumnType("tinyint");
            Property(x => x.AttrDescription).HasColumnName("ATTR_DESCRIPTION").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(8000);
            Property(x => x.IsDynamicSheet).HasColumnName("IS_DYNAMIC_SHEET").IsOptional().HasColumnType("bit");
            Property(x => x.IsDynamicRow).HasColumnName("IS_DYNAMIC_ROW").IsOptional().HasColumnType("bit");
            Property(x => x.IsRequired).HasColumnName("IS_REQUIRED").IsOptional().HasColumnType("tinyint");
 
            // Foreign keys
            HasOptional(a => a.B2NExternalTemplate).WithMany(b => b.B2NExternalAttribute).HasForeignKey(c => c.ExtTemplateId);
        }
    }

}

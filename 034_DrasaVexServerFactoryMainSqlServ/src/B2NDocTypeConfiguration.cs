namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DOC_TYPE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDocType>
    {
        public B2NDocTypeConfiguration() : this("dbo")
        {
        }

        public B2NDocTypeConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DOC_TYPE");
            this.HasKey(x => x.Id);

            this.Property(x => x.Id).HasColumnName(@"ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.TypeName).HasColumnName(@"TYPE_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            this.Property(x => x.Description).HasColumnName(@"DESCRIPTION").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            this.Property(x => x.RegularName).HasColumnName(@"REGULAR_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            this.Property(x => x.Knd).HasColumnName(@"KND").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            this.Property(x => x.Isaccumulable).HasColumnName(@"ISACCUMULABLE").IsOptional().HasColumnType("bit");
            this.Property(x => x.ScaleIndex).HasColumnName(@"SCALE_INDEX").IsOptional().HasColumnType("tinyint");
            this.Property(x => x.GroupNo).HasColumnName(@"GROUP_NO").IsRequired().HasColumnType("smallint");
            this.Property(x => x.OrderNum).HasColumnName(@"ORDER_NUM").IsRequired().HasColumnType("int");            
        }
    }

}

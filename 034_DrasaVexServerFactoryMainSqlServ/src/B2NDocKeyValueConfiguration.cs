namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DOC_KEY_VALUE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocKeyValueConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDocKeyValue>
    {
        public B2NDocKeyValueConfiguration() : this("dbo")
        {
        }

        public B2NDocKeyValueConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DOC_KEY_VALUE");
            this.HasKey(x => x.Id);
            
            this.Property(x => x.Id).HasColumnName(@"ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.DocId).HasColumnName(@"DOC_ID").IsRequired().HasColumnType("uniqueidentifier");            
            this.Property(x => x.KeyCell).HasColumnName(@"KEY_CELL").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(28);
            this.Property(x => x.KeyTemplate).HasColumnName(@"KEY_TEMPLATE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(12);
            this.Property(x => x.Value).HasColumnName(@"VALUE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(4000);            
            this.Property(x => x.Isedited).HasColumnName(@"ISEDITED").IsRequired().HasColumnType("bit");
            this.Property(x => x.ObjValueLink).HasColumnName(@"OBJ_VALUE_LINK").IsOptional().HasColumnType("uniqueidentifier");

            // Foreign keys
            this.HasOptional(a => a.B2NSlobObject).WithMany(b => b.B2NDocKeyValue).HasForeignKey(c => c.ObjValueLink); // FK_B2N_DOC_KEY_VALUE_B2N_SLOB_OBJECT
            this.HasRequired(a => a.B2NDocument).WithMany(b => b.B2NDocKeyValue).HasForeignKey(c => c.DocId); // FK_B2N_DOC_KEY_VALUE_B2N_DOCUMENT
            this.HasMany(t => t.B2NDocKeyValue_ParentId) // B2N_REL_DOC_KEY_VALUE
                .WithMany(t => t.B2NDocKeyValue_ChildId)
                .Map(m =>
                {
                    m.ToTable("B2N_REL_DOC_KEY_VALUE", "dbo");
                    m.MapLeftKey("CHILD_ID");
                    m.MapRightKey("PARENT_ID");
                });
        }
    }

}

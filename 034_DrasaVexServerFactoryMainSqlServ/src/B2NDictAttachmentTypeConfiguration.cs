namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DICT_ATTACHMENT_TYPE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDictAttachmentTypeConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDictAttachmentType>
    {
        public B2NDictAttachmentTypeConfiguration() : this("dbo")
        {
        }

        public B2NDictAttachmentTypeConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DICT_ATTACHMENT_TYPE");
            this.HasKey(x => x.Id);

            this.Property(x => x.Id).HasColumnName(@"ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.AttachmentSet).HasColumnName(@"ATTACHMENT_SET").IsRequired().HasColumnType("int");
            this.Property(x => x.FileTypeId).HasColumnName(@"FILE_TYPE_ID").IsOptional().HasColumnType("int");
            this.Property(x => x.Name).HasColumnName(@"NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            this.Property(x => x.OrderNum).HasColumnName(@"ORDER_NUM").IsOptional().HasColumnType("int");
            this.Property(x => x.AttachmentType).HasColumnName(@"ATTACHMENT_TYPE").IsOptional().HasColumnType("int");

            // Foreign keys
            this.HasOptional(a => a.B2NFileType).WithMany(b => b.B2NDictAttachmentType).HasForeignKey(c => c.FileTypeId); // FK_B2N_DICT_ATTACHMENT_TYPE_B2N_FILE_TYPE
            this.HasRequired(a => a.B2NDictAttachmentSet).WithMany(b => b.B2NDictAttachmentType).HasForeignKey(c => c.AttachmentSet); // FK_B2N_DICT_ATTACHMENT_TYPE_B2N_DICT_ATTACHMENT_SET
        }
    }

}

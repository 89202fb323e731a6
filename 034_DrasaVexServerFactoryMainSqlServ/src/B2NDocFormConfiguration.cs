namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DOC_FORM
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocFormConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDocForm>
    {
        public B2NDocFormConfiguration() : this("dbo")
        {
        }

        public B2NDocFormConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DOC_FORM");
            this.HasKey(x => x.Id);

            this.Property(x => x.Id).HasColumnName(@"ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.DocTypeId).HasColumnName(@"DOC_TYPE_ID").IsRequired().HasColumnType("uniqueidentifier");
            this.Property(x => x.BeginDate).HasColumnName(@"BEGIN_DATE").IsRequired().HasColumnType("date");
            this.Property(x => x.EndDate).HasColumnName(@"END_DATE").IsOptional().HasColumnType("date");
            this.Property(x => x.DocFormNum).HasColumnName(@"DOC_FORM_NUM").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            this.Property(x => x.CanCorrect).HasColumnName(@"CAN_CORRECT").IsRequired().HasColumnType("bit");
            this.Property(x => x.CanInstantiate).HasColumnName(@"CAN_INSTANTIATE").IsRequired().HasColumnType("bit");
            this.Property(x => x.ExportFormatType).HasColumnName(@"EXPORT_FORMAT_TYPE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            this.Property(x => x.AltName).HasColumnName(@"ALT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            this.Property(x => x.ScatterToDocTypeId).HasColumnName(@"SCATTER_TO_DOC_TYPE_ID").IsOptional().HasColumnType("uniqueidentifier");
            this.Property(x => x.AttachmentsSet).HasColumnName(@"ATTACHMENTS_SET").IsRequired().HasColumnType("tinyint");
            this.Property(x => x.Disabled).HasColumnName(@"DISABLED").IsRequired().HasColumnType("bit");
            this.Property(x => x.SignExec).HasColumnName(@"SIGN_EXEC").IsRequired().HasColumnType("bit");
            this.Property(x => x.XmlFormatDate).HasColumnName(@"XML_FORMAT_DATE").IsOptional().HasColumnType("date");
            this.Property(x => x.XmlFormatScheme).HasColumnName(@"XML_FORMAT_SCHEME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            this.Property(x => x.XmlFormatVersion).HasColumnName(@"XML_FORMAT_VERSION").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            this.Property(x => x.DocFormReceiverId).HasColumnName(@"DOC_FORM_RECEIVER_ID").IsOptional().HasColumnType("int");

            // Foreign keys
            this.HasOptional(a => a.B2NDocFormReceiver).WithMany(b => b.B2NDocForm).HasForeignKey(c => c.DocFormReceiverId); // FK_B2N_DOC_FORM_B2N_DOC_FORM_RECEIVER
            this.HasOptional(a => a.B2NDocType_ScatterToDocTypeId).WithMany(b => b.B2NDocForm_ScatterToDocTypeId).HasForeignKey(c => c.ScatterToDocTypeId); // FK_B2N_DOC_FORM_B2N_DOC_TYPE_VAL
            this.HasRequired(a => a.B2NDocType_DocTypeId).WithMany(b => b.B2NDocForm_DocTypeId).HasForeignKey(c => c.DocTypeId); // FK_B2N_DOC_FORM_B2N_DOC_TYPE_ORD
        }
    }

}

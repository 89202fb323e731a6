#pragma warning disable 1591    // Ignore "Missing XML Comment" warning

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    /// <summary>
    /// EntityTypeConfiguration for table "dbo.B2N_WORKFLOW_DOCUMENT"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWorkflowDocumentConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NWorkflowDocument>
    {
        public B2NWorkflowDocumentConfiguration() : this("dbo")
        {
        }

        public B2NWorkflowDocumentConfiguration(string schema)
        {
            ToTable(schema + ".B2N_WORKFLOW_DOCUMENT");
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WorkflowCode)
                .HasColumnName("WORKFLOW_CODE")
                .IsOptional()
                .IsFixedLength()
                .IsUnicode(false)
                .HasColumnType("char")
                .HasMaxLength(2);
            Property(x => x.DocumentCode)
                .HasColumnName("DOCUMENT_CODE")
                .IsOptional()
                .IsFixedLength()
                .IsUnicode(false)
                .HasColumnType("char")
                .HasMaxLength(2);
            Property(x => x.DocumentName)
                .HasColumnName("DOCUMENT_NAME")
                .IsRequired()
                .IsUnicode(false)
                .HasColumnType("varchar");
            Property(x => x.DocId)
                .HasColumnName("DOC_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.ParentWorkflowDocId)
                .HasColumnName("PARENT_WORKFLOW_DOC_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.LinkType)
                .HasColumnName("LINK_TYPE")
                .IsOptional()
                .HasColumnType("tinyint");
            Property(x => x.DocFileId)
                .HasColumnName("DOC_FILE_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.ReceiverDate)
                .HasColumnName("RECEIVER_DATE")
                .IsOptional()
                .HasColumnType("datetime");
            Property(x => x.Knd)
                .HasColumnName("KND")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(20);

            // Foreign keys
            HasOptional(a => a.B2NDocument).WithMany(b => b.B2NWorkflowDocument).HasForeignKey(c => c.DocId);
            HasOptional(a => a.B2NFile).WithMany(b => b.B2NWorkflowDocument).HasForeignKey(c => c.DocFileId);
            HasOptional(a => a.B2NWorkflowDocument1).WithMany(b => b.B2NWorkflowDocument2).HasForeignKey(c => c.ParentWorkflowDocId);
        }
    }

}
#pragma warning restore 1591

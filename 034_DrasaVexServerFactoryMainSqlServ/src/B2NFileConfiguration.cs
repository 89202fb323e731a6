using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_FILE
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFileConfiguration : EntityTypeConfiguration<B2NFile>
    {
        public B2NFileConfiguration()
            : this("dbo")
        {
        }
 
        public B2NFileConfiguration(string schema)
        {
            ToTable(schema + ".B2N_FILE");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("uniqueidentifier")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.FileName)
               .HasColumnName(@"FILE_NAME")
               .IsRequired()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);
            Property(x => x.FileData)
               .HasColumnName(@"FILE_DATA")
               .IsOptional()
               .HasColumnType("varbinary");
            Property(x => x.DocumentId)
               .HasColumnName(@"DOCUMENT_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.FileType)
               .HasColumnName(@"FILE_TYPE")
               .IsRequired()
               .HasColumnType("int");
            Property(x => x.AttachmentType)
               .HasColumnName(@"ATTACHMENT_TYPE")
               .IsRequired()
               .HasColumnType("int");
            Property(x => x.IsArchived)
               .HasColumnName(@"IS_ARCHIVED")
               .IsRequired()
               .HasColumnType("tinyint");
            Property(x => x.Modified)
               .HasColumnName(@"MODIFIED")
               .IsOptional()
               .HasColumnType("datetime");
            Property(x => x.SubFolder)
               .HasColumnName(@"SUB_FOLDER")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);

            // Foreign keys
            HasOptional(a => a.B2NDocument).WithMany(b => b.B2NFile).HasForeignKey(c => c.DocumentId);
            HasRequired(a => a.B2NFileType).WithMany(b => b.B2NFile).HasForeignKey(c => c.FileType);
        }
    }
}

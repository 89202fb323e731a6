/*
 * Maps B2NFile onto b2n_file for Entity Framework 6, including the file contents as a bytea
 * column. Each file must point to a B2NFileType row and may point to a B2NDocument. Neither link
 * cascades on delete, so EF does not remove files along with their type or document.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NFileConfiguration : EntityTypeConfiguration<B2NFile>
  {
    public B2NFileConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NFileConfiguration(string schema)
    {
      ToTable("b2n_file", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.FileName).HasColumnName("file_name").HasColumnType("varchar").IsRequired().HasMaxLength(500);
      Property(x => x.DocumentId).HasColumnName("document_id").HasColumnType("uuid").IsOptional();
      Property(x => x.FileType).HasColumnName("file_type").HasColumnType("int4").IsRequired();
      Property(x => x.AttachmentType).HasColumnName("attachment_type").HasColumnType("int4").IsRequired();
      // IsArchived is a required int2 column rather than a boolean, so the database holds it as a
      // 16-bit number.
      Property(x => x.IsArchived).HasColumnName("is_archived").HasColumnType("int2").IsRequired();
      Property(x => x.Modified).HasColumnName("modified").HasColumnType("timestamp").IsOptional();
      // FileData is nullable, so a row can exist with no bytes stored.
      Property(x => x.FileData).HasColumnName("file_data").HasColumnType("bytea").IsOptional();
      Property(x => x.SubFolder).HasColumnName("sub_folder").HasColumnType("varchar").IsOptional().HasMaxLength(500);

      // Foreign keys
      HasOptional(a => a.B2NDocument).WithMany(b => b.B2NFile).HasForeignKey(c => c.DocumentId).WillCascadeOnDelete(false);
      HasRequired(a => a.B2NFileType).WithMany(b => b.B2NFile).HasForeignKey(c => c.FileType).WillCascadeOnDelete(false);
    }
  }
}

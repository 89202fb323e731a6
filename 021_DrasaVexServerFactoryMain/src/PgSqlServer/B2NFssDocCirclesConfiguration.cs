/*
 * Maps B2NFssDocCircles onto b2n_fss_doc_circles for Entity Framework 6. Each row is tied to one
 * required document and holds a required server file id and server address. It can also reference
 * up to three files: doc text, last html and ticket. The last html and ticket references each have
 * a matching date. All four links have cascade delete turned off.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NFssDocCirclesConfiguration : EntityTypeConfiguration<B2NFssDocCircles>
  {
    public B2NFssDocCirclesConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NFssDocCirclesConfiguration(string schema)
    {
      ToTable("b2n_fss_doc_circles", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.DocId).HasColumnName("doc_id").HasColumnType("uuid").IsRequired();
      // SrvFileId is text of at most 50 characters, not a uuid like the other ids here.
      Property(x => x.SrvFileId).HasColumnName("srv_file_id").HasColumnType("varchar").IsRequired().HasMaxLength(50);
      Property(x => x.SendDate).HasColumnName("send_date").HasColumnType("date").IsOptional();
      Property(x => x.ServerAddress).HasColumnName("server_address").HasColumnType("varchar").IsRequired().HasMaxLength(250);
      Property(x => x.DocTextFileId).HasColumnName("doc_text_file_id").HasColumnType("uuid").IsOptional();
      Property(x => x.LastHtmlFileId).HasColumnName("last_html_file_id").HasColumnType("uuid").IsOptional();
      Property(x => x.LastHtmlDate).HasColumnName("last_html_date").HasColumnType("date").IsOptional();
      Property(x => x.TicketFileId).HasColumnName("ticket_file_id").HasColumnType("uuid").IsOptional();
      Property(x => x.TicketDate).HasColumnName("ticket_date").HasColumnType("date").IsOptional();

      // Foreign keys
      HasOptional(a => a.DocTextFile).WithMany(b => b.B2NFssDocCircles_DocTextFileId).HasForeignKey(c => c.DocTextFileId).WillCascadeOnDelete(false);
      // Each file-reference column has its own navigation and its own inverse collection, so EF
      // keeps the three roles separate.
      HasOptional(a => a.LastHtmlFile).WithMany(b => b.B2NFssDocCircles_LastHtmlFileId).HasForeignKey(c => c.LastHtmlFileId).WillCascadeOnDelete(false);
      HasOptional(a => a.TicketFile).WithMany(b => b.B2NFssDocCircles_TicketFileId).HasForeignKey(c => c.TicketFileId).WillCascadeOnDelete(false);
      // The document link is required but does not cascade, so deleting a document leaves these
      // rows to be removed separately.
      HasRequired(a => a.B2NDocument).WithMany(b => b.B2NFssDocCircles).HasForeignKey(c => c.DocId).WillCascadeOnDelete(false);
    }
  }
}

using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_FSS_DOC_CIRCLES
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFssDocCirclesConfiguration : EntityTypeConfiguration<B2NFssDocCircles>
    {
        public B2NFssDocCirclesConfiguration()
            : this("dbo")
        {
        }
 
        public B2NFssDocCirclesConfiguration(string schema)
        {
            ToTable(schema + ".B2N_FSS_DOC_CIRCLES");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("uniqueidentifier")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.DocId)
               .HasColumnName(@"DOC_ID")
               .IsRequired()
               .HasColumnType("uniqueidentifier");
            Property(x => x.SrvFileId)
               .HasColumnName(@"SRV_FILE_ID")
               .IsRequired()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(50);
            Property(x => x.SendDate)
               .HasColumnName(@"SEND_DATE")
               .IsOptional()
               .HasColumnType("datetime");
            Property(x => x.ServerAddress)
               .HasColumnName(@"SERVER_ADDRESS")
               .IsRequired()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(250);
            Property(x => x.DocTextFileId)
               .HasColumnName(@"DOC_TEXT_FILE_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.LastHtmlFileId)
               .HasColumnName(@"LAST_HTML_FILE_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.LastHtmlDate)
               .HasColumnName(@"LAST_HTML_DATE")
               .IsOptional()
               .HasColumnType("datetime");
            Property(x => x.TicketFileId)
               .HasColumnName(@"TICKET_FILE_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.TicketDate)
               .HasColumnName(@"TICKET_DATE")
               .IsOptional()
               .HasColumnType("datetime");

            // Foreign keys
            HasOptional(a => a.B2NFile_DocTextFileId).WithMany(b => b.B2NFssDocCircles_DocTextFileId).HasForeignKey(c => c.DocTextFileId);
            HasOptional(a => a.B2NFile_LastHtmlFileId).WithMany(b => b.B2NFssDocCircles_LastHtmlFileId).HasForeignKey(c => c.LastHtmlFileId);
            HasOptional(a => a.B2NFile_TicketFileId).WithMany(b => b.B2NFssDocCircles_TicketFileId).HasForeignKey(c => c.TicketFileId);
            HasRequired(a => a.B2NDocument).WithMany(b => b.B2NFssDocCircles).HasForeignKey(c => c.DocId);
        }
    }
}

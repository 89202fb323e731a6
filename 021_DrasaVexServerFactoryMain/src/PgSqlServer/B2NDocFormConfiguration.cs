/*
 * Maps B2NDocForm to b2n_doc_form. Each row describes a form of a document type with a validity
 * period, flags, export and XML format details, and an attachment set number. Three relationships
 * hang off it: a required document type, an optional second document type through
 * scatter_to_doc_type_id, and an optional receiver. B2NDocFormProfileConfiguration keys its rows
 * on this table's id.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDocFormConfiguration : EntityTypeConfiguration<B2NDocForm>
    {
        public B2NDocFormConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NDocFormConfiguration(string schema)
        {
            ToTable("b2n_doc_form", schema);
            HasKey(x => x.Id);

            // The caller supplies this uuid key. The profile table's doc_form_id refers to it.
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DocTypeId)
                .HasColumnName(@"doc_type_id")
                .HasColumnType("uuid")
                .IsRequired();
            // Both period columns use the PostgreSQL date type, so they keep only the calendar
            // day.
            Property(x => x.BeginDate)
                .HasColumnName(@"begin_date")
                .HasColumnType("date")
                .IsRequired();
            Property(x => x.EndDate)
                .HasColumnName(@"end_date")
                .HasColumnType("date")
                .IsOptional();
            Property(x => x.DocFormNum)
                .HasColumnName(@"doc_form_num")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(100);
            // CanCorrect, CanInstantiate, Disabled and SignExec are all required, so each row
            // stores an explicit true or false for them.
            Property(x => x.CanCorrect)
                .HasColumnName(@"can_correct")
                .HasColumnType("bool")
                .IsRequired();
            Property(x => x.CanInstantiate)
                .HasColumnName(@"can_instantiate")
                .HasColumnType("bool")
                .IsRequired();
            Property(x => x.ExportFormatType)
                .HasColumnName(@"export_format_type")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            Property(x => x.AltName)
                .HasColumnName(@"alt_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
            Property(x => x.ScatterToDocTypeId)
                .HasColumnName(@"scatter_to_doc_type_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Stored as int2, which limits the value to -32768 through 32767. This mapping
            // declares no relationship for it.
            Property(x => x.AttachmentsSet)
                .HasColumnName(@"attachments_set")
                .HasColumnType("int2")
                .IsRequired();
            Property(x => x.Disabled)
                .HasColumnName(@"disabled")
                .HasColumnType("bool")
                .IsRequired();
            Property(x => x.SignExec)
                .HasColumnName(@"sign_exec")
                .HasColumnType("bool")
                .IsRequired();
            // The three XML format columns are each optional on their own, so any of them may be
            // null whatever the others hold.
            Property(x => x.XmlFormatDate)
                .HasColumnName(@"xml_format_date")
                .HasColumnType("date")
                .IsOptional();
            Property(x => x.XmlFormatScheme)
                .HasColumnName(@"xml_format_scheme")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(250);
            Property(x => x.XmlFormatVersion)
                .HasColumnName(@"xml_format_version")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            Property(x => x.DocFormReceiverId)
                .HasColumnName(@"doc_form_receiver_id")
                .HasColumnType("int4")
                .IsOptional();
            // Deleting a receiver does not cascade to the forms that reference it.
            HasOptional(a => a.B2NDocFormReceiver).WithMany(b => b.B2NDocForm).HasForeignKey(c => c.DocFormReceiverId).WillCascadeOnDelete(false);
            // ScatterToDocType and DocType each name a separate inverse collection, so EF keeps
            // scatter_to_doc_type_id and doc_type_id as two distinct foreign keys instead of
            // pairing them.
            HasOptional(a => a.ScatterToDocType).WithMany(b => b.B2NDocForm_ScatterToDocTypeId).HasForeignKey(c => c.ScatterToDocTypeId).WillCascadeOnDelete(false);
            // Every form must have a document type. Deleting that type does not cascade to its
            // forms.
            HasRequired(a => a.DocType).WithMany(b => b.B2NDocForm_DocTypeId).HasForeignKey(c => c.DocTypeId).WillCascadeOnDelete(false);
        }
    }
}

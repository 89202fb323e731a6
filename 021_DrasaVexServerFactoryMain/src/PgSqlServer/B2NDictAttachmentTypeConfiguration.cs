/*
 * Maps B2NDictAttachmentType to b2n_dict_attachment_type and links each row to two other tables: a
 * required attachment set and an optional file type. The caller supplies the id. Among the non-key
 * columns, only attachment_set is required.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDictAttachmentTypeConfiguration : EntityTypeConfiguration<B2NDictAttachmentType>
    {
        public B2NDictAttachmentTypeConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NDictAttachmentTypeConfiguration(string schema)
        {
            ToTable("b2n_dict_attachment_type", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // AttachmentSet is a plain int4 column rather than a navigation property. The required
            // relationship at the end uses it as the foreign key to B2NDictAttachmentSet.
            Property(x => x.AttachmentSet)
                .HasColumnName(@"attachment_set")
                .HasColumnType("int4")
                .IsRequired();
            Property(x => x.FileTypeId)
                .HasColumnName(@"file_type_id")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.Name)
                .HasColumnName(@"name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
            Property(x => x.OrderNum)
                .HasColumnName(@"order_num")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.AttachmentType)
                .HasColumnName(@"attachment_type")
                .HasColumnType("int4")
                .IsOptional();
            // A null FileTypeId means the row has no file type. Deleting a file type does not
            // cascade.
            HasOptional(a => a.B2NFileType).WithMany(b => b.B2NDictAttachmentType).HasForeignKey(c => c.FileTypeId).WillCascadeOnDelete(false);
            // Every attachment type must belong to an existing set, and deleting a set does not
            // cascade to its types.
            HasRequired(a => a.B2NDictAttachmentSet).WithMany(b => b.B2NDictAttachmentType).HasForeignKey(c => c.AttachmentSet).WillCascadeOnDelete(false);
        }
    }
}

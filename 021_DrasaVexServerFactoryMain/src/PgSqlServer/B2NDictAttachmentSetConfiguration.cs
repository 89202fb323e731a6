/*
 * Maps B2NDictAttachmentSet to b2n_dict_attachment_set, which has an int4 key supplied by the
 * caller and a required name of up to 500 characters. Rows of b2n_dict_attachment_type refer to it
 * through their required attachment_set column.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDictAttachmentSetConfiguration : EntityTypeConfiguration<B2NDictAttachmentSet>
    {
        public B2NDictAttachmentSetConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NDictAttachmentSetConfiguration(string schema)
        {
            ToTable("b2n_dict_attachment_set", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Unlike the optional name in the attachment type table, this name cannot be null.
            Property(x => x.Name)
                .HasColumnName(@"name")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(500);
        }
    }
}

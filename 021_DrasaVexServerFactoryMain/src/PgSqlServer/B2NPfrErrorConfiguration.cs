/*
 * Maps error entries to b2n_pfr_error. Each entry has an int8 key supplied by the caller and a
 * required link to its owning subdocument through SubdocId. Cascade delete is off, so removing a
 * subdocument does not remove its errors.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrErrorConfiguration
        : EntityTypeConfiguration<B2NPfrError>
    {
        public B2NPfrErrorConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }
        
        public B2NPfrErrorConfiguration(string schema)
        {
            ToTable("b2n_pfr_error", schema);
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("int8").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // SubdocId is required both here and in the relationship, so an error cannot be stored
            // without a subdocument id.
            Property(x => x.SubdocId).HasColumnName("subdoc_id").HasColumnType("int8").IsRequired();
            Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.Place).HasColumnName("place").HasColumnType("varchar").IsOptional().HasMaxLength(200);
            Property(x => x.Level).HasColumnName("level").HasColumnType("int2").IsRequired();
            // Text accepts up to 2000 characters; a longer message fails EF validation on save.
            Property(x => x.Text).HasColumnName("text").HasColumnType("varchar").IsOptional().HasMaxLength(2000);
            
            // Foreign keys
            HasRequired(a => a.B2NPfrSubdoc).WithMany(b => b.B2NPfrError).HasForeignKey(c => c.SubdocId).WillCascadeOnDelete(false);
        }
    }
}

/*
 * Maps cells loaded from external documents to the b2n_external_load_cell table. Each cell must
 * belong to one load document and one external attribute, has optional sheet and row numbers, and
 * holds a value of up to 8000 characters.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NExternalLoadCellConfiguration : EntityTypeConfiguration<B2NExternalLoadCell>
    {
        public B2NExternalLoadCellConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NExternalLoadCellConfiguration(string schema)
        {
            ToTable("b2n_external_load_cell", schema);
            HasKey(x => x.Id);

            // Ids are int4 values set by the caller, not by the database.
            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.ExtDocId).HasColumnName("ext_doc_id").HasColumnType("int4").IsRequired();
            Property(x => x.ExtAttrId).HasColumnName("ext_attr_id").HasColumnType("int4").IsRequired();
            Property(x => x.CellSheet).HasColumnName("cell_sheet").HasColumnType("int4").IsOptional();
            Property(x => x.CellRow).HasColumnName("cell_row").HasColumnType("int4").IsOptional();
            Property(x => x.CellValue).HasColumnName("cell_value").HasColumnType("varchar").IsOptional().HasMaxLength(8000);

            // Foreign keys
            HasRequired(a => a.B2NExternalAttribute).WithMany(b => b.B2NExternalLoadCell).HasForeignKey(c => c.ExtAttrId).WillCascadeOnDelete(false);
            // The attribute link above has cascade delete off, but this document link sets no
            // option. Entity Framework's one-to-many cascade-delete convention therefore applies,
            // and by default it removes a document's cells when the document is deleted.
            HasRequired(a => a.B2NExternalLoadDoc).WithMany(b => b.B2NExternalLoadCell).HasForeignKey(c => c.ExtDocId);

        }
    }

}

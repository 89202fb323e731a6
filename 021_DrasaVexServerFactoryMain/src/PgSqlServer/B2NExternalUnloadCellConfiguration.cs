/*
 * Maps the B2NExternalUnloadCell entity onto the b2n_external_unload_cell table for an Entity
 * Framework 6 model. The constructor records the table, key, column types and two required
 * relationships. None of it takes effect until a context's model builder adds an instance of this
 * class.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NExternalUnloadCellConfiguration : EntityTypeConfiguration<B2NExternalUnloadCell>
  {
    public B2NExternalUnloadCellConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NExternalUnloadCellConfiguration(string schema)
    {
      ToTable("b2n_external_unload_cell", schema);
      HasKey(x => x.Id);

      // Database generation is switched off, so the application must set every Id before
      // inserting.
      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.ExtDocId).HasColumnName("ext_doc_id").HasColumnType("int4").IsRequired();
      Property(x => x.ExtAttrId).HasColumnName("ext_attr_id").HasColumnType("int4").IsRequired();
      Property(x => x.CellSheet).HasColumnName("cell_sheet").HasColumnType("int4").IsOptional();
      Property(x => x.CellRow).HasColumnName("cell_row").HasColumnType("int4").IsOptional();
      Property(x => x.CellValue).HasColumnName("cell_value").HasColumnType("varchar").IsOptional().HasMaxLength(8000);

      // Foreign keys
      HasRequired(a => a.B2NExternalAttribute).WithMany(b => b.B2NExternalUnloadCell).HasForeignKey(c => c.ExtAttrId).WillCascadeOnDelete(false);
      // Unlike the attribute link above, this relationship does not turn cascade delete off. EF6's
      // default convention for required relationships therefore applies, and under it deleting a
      // document also deletes its cells.
      HasRequired(a => a.B2NExternalUnloadDoc).WithMany(b => b.B2NExternalUnloadCell).HasForeignKey(c => c.ExtDocId);
    }
  }
}

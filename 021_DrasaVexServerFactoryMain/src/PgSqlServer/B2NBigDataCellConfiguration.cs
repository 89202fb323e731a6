/*
 * Maps the cell entity to b2n_big_data_cell, the lowest level of a part, row and cell chain. Each
 * cell belongs to exactly one row through the required row_id key, and a row holds many cells.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBigDataCellConfiguration : EntityTypeConfiguration<B2NBigDataCell>
    {
        public B2NBigDataCellConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NBigDataCellConfiguration(string schema)
        {
            ToTable("b2n_big_data_cell", schema);
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("int8").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.RowId).HasColumnName("row_id").HasColumnType("int4").IsRequired();
            // An int2 column holds values up to 32767, so a column number above that cannot be
            // stored.
            Property(x => x.ColNum).HasColumnName("col_num").HasColumnType("int2").IsRequired();
            // This is nullable text of up to 500 characters, so a cell with no value can be stored
            // as null.
            Property(x => x.CellValue).HasColumnName("cell_value").HasColumnType("varchar").IsOptional().HasMaxLength(500);
            
    		// Relationships
            HasRequired(a => a.B2NBigDataRow).WithMany(b => b.B2NBigDataCell).HasForeignKey(c => c.RowId).WillCascadeOnDelete(false);
        }
    }
}

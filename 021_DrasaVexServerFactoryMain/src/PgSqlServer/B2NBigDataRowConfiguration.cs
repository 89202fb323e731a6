/*
 * Maps the row entity to b2n_big_data_row. Each row must belong to one part through part_id, and a
 * part holds many rows through its B2NBigDataRow collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBigDataRowConfiguration : EntityTypeConfiguration<B2NBigDataRow>
    {
        public B2NBigDataRowConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NBigDataRowConfiguration(string schema)
        {
            ToTable("b2n_big_data_row", schema);
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PartId).HasColumnName("part_id").HasColumnType("int4").IsRequired();
            // This is nullable and of type int8, the same type as the cell key, and it is mapped
            // only as a column with no navigation configured here.
            Property(x => x.ParentCellId).HasColumnName("parent_cell_id").HasColumnType("int8").IsOptional();
            
    		// Relationships
            HasRequired(a => a.B2NBigDataPart).WithMany(b => b.B2NBigDataRow).HasForeignKey(c => c.PartId).WillCascadeOnDelete(false);
        }
    }
}

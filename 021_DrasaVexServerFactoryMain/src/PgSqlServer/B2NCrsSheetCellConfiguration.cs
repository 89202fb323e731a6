/*
 * Maps B2NCrsSheetCell to b2n_crs_sheet_cell, where each row stores one keyed value belonging to a
 * sheet in b2n_crs_sheet.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCrsSheetCellConfiguration : EntityTypeConfiguration<B2NCrsSheetCell>
    {
        public B2NCrsSheetCellConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NCrsSheetCellConfiguration(string schema)
        {
            ToTable("b2n_crs_sheet_cell", schema);
            // The key is the pair (CrsSheetId, CellKey), in that order, so a sheet can hold each
            // cell key only once. For example, sheet 7 may have any number of distinct keys but
            // only one row for a given key.
            HasKey(x => new { x.CrsSheetId, x.CellKey });

            Property(x => x.CrsSheetId)
                .HasColumnName(@"crs_sheet_id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.CellKey)
                .HasColumnName(@"cell_key")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(30)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.CellValue)
                .HasColumnName(@"cell_value")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(4000);
            // Every cell needs its sheet. Unlike the other relationships in these mappings, this
            // one does not switch off cascade delete, so it follows the model's cascade
            // convention.
            HasRequired(a => a.B2NCrsSheet).WithMany(b => b.B2NCrsSheetCell).HasForeignKey(c => c.CrsSheetId);
        }
    }
}

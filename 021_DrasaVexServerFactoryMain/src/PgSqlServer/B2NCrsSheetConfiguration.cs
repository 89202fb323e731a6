/*
 * Maps B2NCrsSheet to the b2n_crs_sheet table. Its rows own the cells mapped by
 * B2NCrsSheetCellConfiguration and may point to a document through doc_id. Apart from the int4
 * key, every column is nullable, so a sheet row can be stored with only its Id set.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCrsSheetConfiguration : EntityTypeConfiguration<B2NCrsSheet>
    {
        public B2NCrsSheetConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NCrsSheetConfiguration(string schema)
        {
            ToTable("b2n_crs_sheet", schema);
            HasKey(x => x.Id);

            // The caller assigns sheet ids, not the database. The cell table's crs_sheet_id refers
            // to this value.
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // This optional uuid is the foreign key used by the document relationship at the end
            // of the constructor.
            Property(x => x.DocId)
                .HasColumnName(@"doc_id")
                .HasColumnType("uuid")
                .IsOptional();
            Property(x => x.DocRefId)
                .HasColumnName(@"doc_ref_id")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(60);
            Property(x => x.CorrDocRefId)
                .HasColumnName(@"corr_doc_ref_id")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(60);
            // The column is int2, so only values from -32768 to 32767 can be stored in it.
            Property(x => x.ModeWork)
                .HasColumnName(@"mode_work")
                .HasColumnType("int2")
                .IsOptional();
            Property(x => x.PayerNo)
                .HasColumnName(@"payer_no")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            Property(x => x.Caption)
                .HasColumnName(@"caption")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(400);
            Property(x => x.FormVersion)
                .HasColumnName(@"form_version")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(20);
            Property(x => x.NumSheet)
                .HasColumnName(@"num_sheet")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.Excluded)
                .HasColumnName(@"excluded")
                .HasColumnType("bool")
                .IsOptional();
            // A sheet with a null DocId is attached to no document. Deleting a document does not
            // cascade to its sheets.
            HasOptional(a => a.B2NDocument).WithMany(b => b.B2NCrsSheet).HasForeignKey(c => c.DocId).WillCascadeOnDelete(false);
        }
    }
}

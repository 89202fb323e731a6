/*
 * Maps cell rows to b2n_pfr_cell, where each value is addressed by its subdocument plus six
 * integer coordinates. The seven-part composite key makes that whole tuple unique. Every key part
 * is required and is supplied by the caller, since the database generates none of them. A required
 * link with cascade delete off ties each cell to an existing subdocument through SubdocId.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrCellConfiguration
        : EntityTypeConfiguration<B2NPfrCell>
    {
        public B2NPfrCellConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }
        
        public B2NPfrCellConfiguration(string schema)
        {
            ToTable("b2n_pfr_cell", schema);
            // Key order follows the anonymous type's member order. For example, cells (10, 3, 1,
            // 2, 0, 0, 0) and (10, 3, 1, 2, 0, 0, 1) are distinct rows because only NanoNum
            // differs, while saving the first tuple twice violates the key.
            HasKey(x => new {
                x.SubdocId,
                x.Key,
                x.TableNum,
                x.LineNum,
                x.MiniNum,
                x.MicroNum,
                x.NanoNum,
            });

            Property(x => x.SubdocId).HasColumnName("subdoc_id").HasColumnType("int8").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.Key).HasColumnName("key").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.TableNum).HasColumnName("table_num").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.LineNum).HasColumnName("line_num").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.MiniNum).HasColumnName("mini_num").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.MicroNum).HasColumnName("micro_num").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.NanoNum).HasColumnName("nano_num").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // Value is the only non-key column; it may be null and holds at most 1000 characters.
            Property(x => x.Value).HasColumnName("value").HasColumnType("varchar").IsOptional().HasMaxLength(1000);
            
            // Foreign keys
            HasRequired(a => a.B2NPfrSubdoc).WithMany(b => b.B2NPfrCell).HasForeignKey(c => c.SubdocId).WillCascadeOnDelete(false);
        }
    }
}

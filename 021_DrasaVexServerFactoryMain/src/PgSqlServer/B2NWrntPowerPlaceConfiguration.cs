/*
 * Maps the power place entity to b2n_wrnt_power_place with a caller-assigned uuid key, three short
 * nullable varchar columns and an optional link to a warrant, whose B2NWrntPowerPlace collection
 * lists its places.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
     // <summary>
     // EntityTypeConfiguration for b2n_wrnt_power_place table
     // </summary>
    public class B2NWrntPowerPlaceConfiguration : EntityTypeConfiguration<B2NWrntPowerPlace>
    {
        public B2NWrntPowerPlaceConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NWrntPowerPlaceConfiguration(string schema)
        {
            this.ToTable("b2n_wrnt_power_place", schema);

            this.HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // WarrantId is nullable, so a place can exist with no warrant, and deleting a warrant
            // does not cascade to its places.
            Property(x => x.WarrantId).HasColumnName("warrant_id").HasColumnType("uuid").IsOptional();
            // Inn, Kpp and Okato are capped at 12, 9 and 11 characters, and each may be NULL.
            Property(x => x.Inn).HasColumnName("inn").HasColumnType("varchar").IsOptional().HasMaxLength(12);
            Property(x => x.Kpp).HasColumnName("kpp").HasColumnType("varchar").IsOptional().HasMaxLength(9);
            Property(x => x.Okato).HasColumnName("okato").HasColumnType("varchar").IsOptional().HasMaxLength(11);

            // Foreign keys
            this.HasOptional(a => a.B2NWarrant).WithMany(b => b.B2NWrntPowerPlace).HasForeignKey(c => c.WarrantId).WillCascadeOnDelete(false); // FK_b2n_wrnt_power_place_warrant
        }
    }
}

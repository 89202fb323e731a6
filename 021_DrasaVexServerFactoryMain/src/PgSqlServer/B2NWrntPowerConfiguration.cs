/*
 * Maps the power entity to b2n_wrnt_power with a caller-assigned uuid key, a required int4
 * reference to a power type and an optional uuid reference to a power place. Both associations are
 * reached back through collections on the referenced entities, and neither cascades deletes.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
     // <summary>
     // EntityTypeConfiguration for b2n_wrnt_power table
     // </summary>
    public class B2NWrntPowerConfiguration : EntityTypeConfiguration<B2NWrntPower>
    {
        public B2NWrntPowerConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NWrntPowerConfiguration(string schema)
        {
            this.ToTable("b2n_wrnt_power", schema);

            this.HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WrntPowerTypeId).HasColumnName("wrnt_power_type_id").HasColumnType("int4").IsRequired();
            Property(x => x.WrntPowerPlaceId).HasColumnName("wrnt_power_place_id").HasColumnType("uuid").IsOptional();

            // Foreign keys
            this.HasOptional(a => a.B2NWrntPowerPlace).WithMany(b => b.B2NWrntPower).HasForeignKey(c => c.WrntPowerPlaceId).WillCascadeOnDelete(false); // FK_b2n_wrnt_power_wrnt_power_place
            // Because this reference is required, a power needs a WrntPowerTypeId matching an
            // existing type, and deleting a type that powers still use is not cascaded by EF.
            this.HasRequired(a => a.B2NWrntPowerType).WithMany(b => b.B2NWrntPower).HasForeignKey(c => c.WrntPowerTypeId).WillCascadeOnDelete(false); // FK_b2n_wrnt_power_wrnt_power_type
        }
    }
}

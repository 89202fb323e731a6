/*
 * Maps the power type lookup to b2n_wrnt_power_type with an int4 key and optional code and name
 * columns; no navigations are configured from this side.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
     // <summary>
     // EntityTypeConfiguration for b2n_wrnt_power_type table
     // </summary>
    public class B2NWrntPowerTypeConfiguration : EntityTypeConfiguration<B2NWrntPowerType>
    {
        public B2NWrntPowerTypeConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NWrntPowerTypeConfiguration(string schema)
        {
            this.ToTable("b2n_wrnt_power_type", schema);

            this.HasKey(x => x.Id);

            // With DatabaseGeneratedOption.None, no id comes from a sequence, so each type id must
            // be set by the caller and stay unique.
            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Name).HasColumnName("name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
        }
    }
}

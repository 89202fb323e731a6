/*
 * Maps the b2n_nsi_fatca_ffi table. It has two varchar columns and is keyed by the giin string,
 * not by a number or uuid.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiFatcaFfiConfiguration : EntityTypeConfiguration<B2NNsiFatcaFfi>
  {
    public B2NNsiFatcaFfiConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiFatcaFfiConfiguration(string schema)
    {
      ToTable("b2n_nsi_fatca_ffi", schema);
      // The string key must be supplied, is required, and is limited to 30 characters, so two rows
      // cannot share a giin.
      HasKey(x => x.Giin);

      Property(x => x.Giin).HasColumnName("giin").HasColumnType("varchar").IsRequired().HasMaxLength(30).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.Fin).HasColumnName("fin").HasColumnType("varchar").IsOptional().HasMaxLength(150);
    }
  }
}

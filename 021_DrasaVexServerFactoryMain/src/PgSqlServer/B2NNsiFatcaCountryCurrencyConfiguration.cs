/*
 * Maps the b2n_nsi_fatca_country_currency table, which links a country to a currency and carries
 * the crs_info_exchange flag. Its key is an application-assigned uuid.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiFatcaCountryCurrencyConfiguration : EntityTypeConfiguration<B2NNsiFatcaCountryCurrency>
  {
    public B2NNsiFatcaCountryCurrencyConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiFatcaCountryCurrencyConfiguration(string schema)
    {
      ToTable("b2n_nsi_fatca_country_currency", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // Both ids are int4, matching the int4 keys of the currency and country tables, and either
      // may be null.
      Property(x => x.CurrencyId).HasColumnName("currency_id").HasColumnType("int4").IsOptional();
      Property(x => x.CountryId).HasColumnName("country_id").HasColumnType("int4").IsOptional();
      // This flag is required, so it maps to a non-nullable bool column.
      Property(x => x.CrsInfoExchange).HasColumnName("crs_info_exchange").HasColumnType("bool").IsRequired();

      // Foreign keys
      HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NNsiFatcaCountryCurrency).HasForeignKey(c => c.CountryId).WillCascadeOnDelete(false);
      // Cascade delete is off, so deleting a country or currency does not delete the rows that
      // point to it.
      HasOptional(a => a.B2NNsiCurrency).WithMany(b => b.B2NNsiFatcaCountryCurrency).HasForeignKey(c => c.CurrencyId).WillCascadeOnDelete(false);
    }
  }
}

/*
 * Maps the b2n_nsi_currency reference table, keyed by an int4 id, with short numeric and ISO codes
 * and two names. The FATCA country-currency mapping refers to this table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiCurrencyConfiguration : EntityTypeConfiguration<B2NNsiCurrency>
  {
    public B2NNsiCurrencyConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiCurrencyConfiguration(string schema)
    {
      ToTable("b2n_nsi_currency", schema);
      HasKey(x => x.Id);

      // The key is an int4 assigned by the application.
      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // Both codes are optional but limited to 3 characters.
      Property(x => x.NumberCode).HasColumnName("number_code").HasColumnType("varchar").IsOptional().HasMaxLength(3);
      Property(x => x.IsoCode).HasColumnName("iso_code").HasColumnType("varchar").IsOptional().HasMaxLength(3);
      Property(x => x.CurrName).HasColumnName("curr_name").HasColumnType("varchar").IsOptional().HasMaxLength(50);
      Property(x => x.EngCurrName).HasColumnName("eng_curr_name").HasColumnType("varchar").IsOptional().HasMaxLength(50);
    }
  }
}

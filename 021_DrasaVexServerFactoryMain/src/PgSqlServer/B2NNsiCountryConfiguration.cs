/*
 * Maps the b2n_nsi_country reference table, keyed by an int4 id, with its names, codes, visibility
 * flag, comment and sort order. The FATCA country-currency mapping refers to this table by its id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiCountryConfiguration : EntityTypeConfiguration<B2NNsiCountry>
  {
    public B2NNsiCountryConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiCountryConfiguration(string schema)
    {
      ToTable("b2n_nsi_country", schema);
      HasKey(x => x.Id);

      // Unlike the uuid-keyed tables, this key is an int4, and the application still supplies it.
      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.ShortName).HasColumnName("short_name").HasColumnType("varchar").IsRequired().HasMaxLength(255);
      Property(x => x.FullName).HasColumnName("full_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      // The number code, the two-letter code and the short name are required. The three-letter
      // code is optional but still limited to 3 characters.
      Property(x => x.NumberCode).HasColumnName("number_code").HasColumnType("varchar").IsRequired().HasMaxLength(4);
      Property(x => x.Alpha2).HasColumnName("alpha2").HasColumnType("varchar").IsRequired().HasMaxLength(2);
      Property(x => x.Alpha3).HasColumnName("alpha3").HasColumnType("varchar").IsOptional().HasMaxLength(3);
      // Visible is stored as a nullable int2, not a bool.
      Property(x => x.Visible).HasColumnName("visible").HasColumnType("int2").IsOptional();
      Property(x => x.Comment).HasColumnName("comment").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      // The order number is required, so every country needs one in a non-nullable int4.
      Property(x => x.OrderNum).HasColumnName("order_num").HasColumnType("int4").IsRequired();
      Property(x => x.EngName).HasColumnName("eng_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
    }
  }
}

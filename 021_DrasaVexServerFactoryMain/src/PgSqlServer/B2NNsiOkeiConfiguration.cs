/*
 * Maps the b2n_nsi_okei reference table. It has an application-assigned int4 id, an optional short
 * code, a name and an integer category.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiOkeiConfiguration : EntityTypeConfiguration<B2NNsiOkei>
  {
    public B2NNsiOkeiConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiOkeiConfiguration(string schema)
    {
      ToTable("b2n_nsi_okei", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // The code is limited to 3 characters, so longer values fail EF's check when saving.
      Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsOptional().HasMaxLength(3);
      Property(x => x.Name).HasColumnName("name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      // The category is an optional int4, so it may be null.
      Property(x => x.Category).HasColumnName("category").HasColumnType("int4").IsOptional();
    }
  }
}

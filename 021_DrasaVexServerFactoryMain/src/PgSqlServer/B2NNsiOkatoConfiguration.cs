/*
 * Maps the b2n_nsi_okato reference table. It has an application-assigned int4 id and an optional
 * code and name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiOkatoConfiguration : EntityTypeConfiguration<B2NNsiOkato>
  {
    public B2NNsiOkatoConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiOkatoConfiguration(string schema)
    {
      ToTable("b2n_nsi_okato", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // The code is limited to 11 characters and the name to 500, the longest text column in these
      // mappings.
      Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsOptional().HasMaxLength(11);
      Property(x => x.Name).HasColumnName("name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
    }
  }
}

/*
 * Maps the b2n_nsi_cbc reference table, keyed by an application-assigned uuid, with an optional
 * int4 id_b2w, a code, two names and a pair of dates. The history mapping links its rows to this
 * table through that key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiCbcConfiguration : EntityTypeConfiguration<B2NNsiCbc>
  {
    public B2NNsiCbcConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiCbcConfiguration(string schema)
    {
      ToTable("b2n_nsi_cbc", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.IdB2W).HasColumnName("id_b2w").HasColumnType("int4").IsOptional();
      Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsOptional().HasMaxLength(50);
      Property(x => x.FullName).HasColumnName("full_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      Property(x => x.ShortName).HasColumnName("short_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      // Both dates map to PostgreSQL date, which stores no time of day, and either one may be
      // null.
      Property(x => x.BeginDate).HasColumnName("begin_date").HasColumnType("date").IsOptional();
      Property(x => x.EndDate).HasColumnName("end_date").HasColumnType("date").IsOptional();
    }
  }
}

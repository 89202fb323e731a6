/*
 * Maps the licence entity onto the b2n_licenses table with its columns, types and length limits.
 * It uses the context's shared schema unless a schema is passed in. The mapping declares no
 * relationships, so the table stands alone in the model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NLicensesConfiguration : EntityTypeConfiguration<B2NLicenses>
  {
    public B2NLicensesConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NLicensesConfiguration(string schema)
    {
      ToTable("b2n_licenses", schema);
      HasKey(x => x.Id);

      // The key is a uuid assigned by the application, not generated by the database, so it must
      // be set before insert.
      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // Every integer column here is required and maps to a non-nullable int4. No licence row can
      // be saved without values for the types, the term, the three counts, the key number,
      // dont_remind_later and the bind type.
      Property(x => x.MainType).HasColumnName("main_type").HasColumnType("int4").IsRequired();
      Property(x => x.SubType).HasColumnName("sub_type").HasColumnType("int4").IsRequired();
      Property(x => x.TermYear).HasColumnName("term_year").HasColumnType("int4").IsRequired();
      Property(x => x.TermMonth).HasColumnName("term_month").HasColumnType("int4").IsRequired();
      // Every string column in this table is an optional varchar capped at 200 characters. A null
      // is stored as NULL, but a longer string fails EF's check when saving.
      Property(x => x.Inn).HasColumnName("inn").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.Kpp).HasColumnName("kpp").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.Sid).HasColumnName("sid").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.UsersCount).HasColumnName("users_count").HasColumnType("int4").IsRequired();
      Property(x => x.BranchesCount).HasColumnName("branches_count").HasColumnType("int4").IsRequired();
      Property(x => x.ItemsCount).HasColumnName("items_count").HasColumnType("int4").IsRequired();
      Property(x => x.Anchor).HasColumnName("anchor").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.KeyNum).HasColumnName("key_num").HasColumnType("int4").IsRequired();
      Property(x => x.Signature).HasColumnName("signature").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.DontRemindLater).HasColumnName("dont_remind_later").HasColumnType("int4").IsRequired();
      Property(x => x.UniqueHash).HasColumnName("unique_hash").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.BindType).HasColumnName("bind_type").HasColumnType("int4").IsRequired();
    }
  }
}

/*
 * Maps B2NKladrAbbrevs to the b2n_kladr_abbrevs table, in B2PgDbContext.PgSchema unless another
 * schema is passed, as a small integer key with short and full name columns.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NKladrAbbrevs Configuration.
    /// </summary>
    public class B2NKladrAbbrevsConfiguration : EntityTypeConfiguration<B2NKladrAbbrevs>
    {
        public B2NKladrAbbrevsConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NKladrAbbrevsConfiguration(string schema)
        {
            ToTable("b2n_kladr_abbrevs", schema);
            HasKey(x => x.Id);

            // The int2 key is not database-generated, so code must supply it; its type matches the
            // int2 abbrev_id column that B2NKladrObjects points at.
            Property(x => x.Id).HasColumnName("id").HasColumnType("int2").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("short_name").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.FullName).HasColumnName("full_name").HasColumnType("varchar").IsOptional().HasMaxLength(30);
        }
    }
}

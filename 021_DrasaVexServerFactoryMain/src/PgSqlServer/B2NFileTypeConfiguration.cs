/*
 * Maps B2NFileType onto b2n_file_type for Entity Framework 6. It has an int4 key assigned by the
 * application and a required name of up to 500 characters. B2NFileConfiguration points its
 * required FileType column at this key.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NFileTypeConfiguration : EntityTypeConfiguration<B2NFileType>
  {
    public B2NFileTypeConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NFileTypeConfiguration(string schema)
    {
      ToTable("b2n_file_type", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.Name).HasColumnName("name").HasColumnType("varchar").IsRequired().HasMaxLength(500);
    }
  }
}

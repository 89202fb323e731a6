/*
 * Maps B2NVersion onto the b2n_version table, keyed jointly on version_number and actual, with the
 * schema defaulting to B2PgDbContext.PgSchema as in the slot configuration.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
	public class B2NVersionConfiguration : EntityTypeConfiguration<B2NVersion>
	{
		public B2NVersionConfiguration()
			 : this(B2PgDbContext.PgSchema)
		{

		}
		public B2NVersionConfiguration(string schema)
		{
			ToTable("b2n_version", schema);
			// Because actual is part of the key, one version number can appear twice, once per
			// bool value, but each pair is unique.
			HasKey(x => new   // Составной первичный ключ (composite primary key)
			{
				x.VersionNumber,
				x.Actual,
			});
			// Both key parts use DatabaseGeneratedOption.None, so the application supplies them.
			Property(x => x.VersionNumber).HasColumnName("version_number").HasColumnType("varchar").IsRequired().HasMaxLength(50).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
			Property(x => x.Actual).HasColumnName("actual").HasColumnType("bool").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
		}
	}
}

/*
 * Maps B2NValues to b2n_values as a key-value table. The key is a required string of up to 32
 * characters supplied by the application, and the value is a nullable string of up to 4000
 * characters. No relationships are declared.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NValuesConfiguration
        : EntityTypeConfiguration<B2NValues>
    {
        public B2NValuesConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NValuesConfiguration(string schema) 
        {

            ToTable("b2n_values", schema);
            HasKey(x => x.DataKey);

            // As the primary key, DataKey must be unique, so inserting a second row with an
            // existing key fails.
            Property(x => x.DataKey)
                .HasColumnName("data_key")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(32)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.DataValue)
                .HasColumnName("data_value")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(4000);
        }
    }
}

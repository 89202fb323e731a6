/*
 * Maps the volume entity onto the b2n_pfr_volume table for Entity Framework 6; subdocuments point
 * at it through their volume_id foreign key.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NPfrVolume
    public class B2NPfrVolumeConfiguration : EntityTypeConfiguration<B2NPfrVolume>
    {
        public B2NPfrVolumeConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NPfrVolumeConfiguration(string schema)
        {
            ToTable("b2n_pfr_volume", schema);

            // Id is an int4 key that is not database-generated, so each new volume needs an
            // application-assigned unique value.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.DocId).HasColumnName("doc_id").HasColumnType("uuid").IsRequired();
            // Required and limited to 30 characters.
            Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsRequired().HasMaxLength(30);
        }
    }

}

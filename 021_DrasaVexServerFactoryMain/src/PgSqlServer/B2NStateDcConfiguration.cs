/*
 * Maps B2NStateDc to table b2n_state_dc in the chosen schema. The Guid key is assigned by the
 * application, and the other five columns are all required: SubdocId, DcCookie, DcType, DcState
 * and LegacyFlag. No relationships to other entities are declared.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NStateDcConfiguration
        : EntityTypeConfiguration<B2NStateDc>
    {
        public B2NStateDcConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NStateDcConfiguration(string schema) 
        {

            ToTable("b2n_state_dc", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // SubdocId is int8, a 64-bit bigint, unlike the 32-bit int4 columns that follow.
            Property(x => x.SubdocId)
                .HasColumnName("subdoc_id")
                .HasColumnType("int8")
                .IsRequired();

            // DcCookie is required and capped at 100 characters, so EF validation rejects null or
            // longer values on SaveChanges before any SQL runs.
            Property(x => x.DcCookie)
                .HasColumnName("dc_cookie")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(100);

            Property(x => x.DcType)
                .HasColumnName("dc_type")
                .HasColumnType("int4")
                .IsRequired();

            Property(x => x.DcState)
                .HasColumnName("dc_state")
                .HasColumnType("int4")
                .IsRequired();

            Property(x => x.LegacyFlag)
                .HasColumnName("legacy_flag")
                .HasColumnType("int4")
                .IsRequired();

        }
    }
}

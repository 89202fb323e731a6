/*
 * Maps the part entity to b2n_big_data_part, the top of the part, row and cell chain. It has an
 * application-assigned int4 key, a required code of up to 20 characters and a required document
 * uuid.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBigDataPartConfiguration : EntityTypeConfiguration<B2NBigDataPart>
    {
        public B2NBigDataPartConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NBigDataPartConfiguration(string schema)
        {
            ToTable("b2n_big_data_part", schema);
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Code).HasColumnName("code").HasColumnType("varchar").IsRequired().HasMaxLength(20);
            // This is a plain required column, and no relationship is configured for it here.
            Property(x => x.DocumentId).HasColumnName("document_id").HasColumnType("uuid").IsRequired();
        }
    }
}

/*
 * Maps the B2NBank entity to b2n_bank as a dependent of a legal person. The legal_person_id column
 * is a required uuid, and one legal person can own many bank rows through its B2NBank collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBankConfiguration : EntityTypeConfiguration<B2NBank>
    {
        public B2NBankConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NBankConfiguration(string schema)
        {
            ToTable("b2n_bank", schema);
            HasKey(x => x.Id);

            // The key is assigned by the application, not by the database.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // This is required, matching the HasRequired relationship below, so a bank row cannot
            // be saved without a legal person key.
            Property(x => x.LegalPersonId).HasColumnName("legal_person_id").HasColumnType("uuid").IsRequired();
            Property(x => x.RegNumber).HasColumnName("reg_number").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.Bik).HasColumnName("bik").HasColumnType("varchar").IsOptional().HasMaxLength(9);
            Property(x => x.Mfo).HasColumnName("mfo").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.ReportReceiver).HasColumnName("report_receiver").HasColumnType("varchar").IsOptional().HasMaxLength(500);
            
    		// Relationships
            HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NBank).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
        }
    }
}

/*
 * Maps B2NDocFormReceiver to b2n_doc_form_receiver, which has an int4 key supplied by the caller
 * and two optional text columns of up to 512 characters. Doc forms refer to a receiver through
 * their optional doc_form_receiver_id, set up in B2NDocFormConfiguration.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDocFormReceiverConfiguration : EntityTypeConfiguration<B2NDocFormReceiver>
    {
        public B2NDocFormReceiverConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NDocFormReceiverConfiguration(string schema)
        {
            ToTable("b2n_doc_form_receiver", schema);
            HasKey(x => x.Id);

            // The database does not generate this id, so each new receiver needs an id chosen by
            // the caller that does not clash with existing rows.
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Agency)
                .HasColumnName(@"agency")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(512);
            Property(x => x.Office)
                .HasColumnName(@"office")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(512);
        }
    }
}

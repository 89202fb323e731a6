/*
 * Maps B2NCertificateType to the b2n_certificate_type table, with an int4 key, pattern and name
 * columns, and an optional link to a certificate group through group_id.
 * B2NCertificateConfiguration points its type_id at this table's id, so the mappings form a chain
 * from certificate to type to group.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NCertificateTypeConfiguration : EntityTypeConfiguration<B2NCertificateType>
    {
        /// <summary>
        /// Passes the shared B2PgDbContext.PgSchema value to the constructor that takes a schema.
        /// </summary>
        public B2NCertificateTypeConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NCertificateTypeConfiguration(string schema)
        {
            ToTable("b2n_certificate_type", schema);
            HasKey(x => x.Id);

            // The database does not generate this int4 id. Callers supply it, and certificates
            // store it in their type_id column to refer to a type.
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.GroupId)
                .HasColumnName(@"group_id")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.Code)
                .HasColumnName(@"code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(2);
            Property(x => x.SeriePatern)
                .HasColumnName(@"serie_patern")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(15);
            Property(x => x.NumberPattern)
                .HasColumnName(@"number_pattern")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(25);
            Property(x => x.Name)
                .HasColumnName(@"name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(80);
            Property(x => x.OrderNum)
                .HasColumnName(@"order_num")
                .HasColumnType("int4")
                .IsOptional();
            Property(x => x.AbbrevName)
                .HasColumnName(@"abbrev_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(80);
            // Deleting a group leaves its types in place rather than cascading. A type with a null
            // GroupId belongs to no group.
            HasOptional(a => a.B2NCertificateGroup).WithMany(b => b.B2NCertificateType).HasForeignKey(c => c.GroupId).WillCascadeOnDelete(false);
        }
    }
}

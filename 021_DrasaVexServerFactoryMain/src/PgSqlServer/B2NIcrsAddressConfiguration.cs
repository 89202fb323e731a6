/*
 * Maps B2NIcrsAddress onto b2n_icrs_address for Entity Framework 6. Both person keys are nullable
 * and nothing here requires exactly one of them. An address row can therefore belong to a legal
 * person, a private person, both or neither.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NIcrsAddressConfiguration : EntityTypeConfiguration<B2NIcrsAddress>
  {
    public B2NIcrsAddressConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NIcrsAddressConfiguration(string schema)
    {
      ToTable("b2n_icrs_address", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.LegalPersonId).HasColumnName("legal_person_id").HasColumnType("int4").IsOptional();
      Property(x => x.PrivatePersonId).HasColumnName("private_person_id").HasColumnType("int4").IsOptional();
      // Address type and country are short strings capped at 10 and 5 characters. EF6 validation
      // rejects longer values when saving.
      Property(x => x.AddressType).HasColumnName("address_type").HasColumnType("varchar").IsOptional().HasMaxLength(10);
      Property(x => x.AddressCountry).HasColumnName("address_country").HasColumnType("varchar").IsOptional().HasMaxLength(5);
      Property(x => x.AddressFix).HasColumnName("address_fix").HasColumnType("varchar").IsOptional().HasMaxLength(4000);
      Property(x => x.AddressFixFree).HasColumnName("address_fix_free").HasColumnType("varchar").IsOptional().HasMaxLength(4000);
      Property(x => x.AddressFree).HasColumnName("address_free").HasColumnType("varchar").IsOptional().HasMaxLength(4000);

      // Foreign keys
      HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsAddress).HasForeignKey(c => c.LegalPersonId);
      // Both links are optional and set no cascade option. EF6's default convention does not
      // cascade optional relationships, so deleting a person does not delete its addresses.
      HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsAddress).HasForeignKey(c => c.PrivatePersonId);
    }
  }
}

/*
 * Maps B2NForeignOrgRep onto b2n_foreign_org_rep for Entity Framework 6. Each row belongs to a
 * required legal person. It may also name two countries, one for registration and one for
 * location, reached through two separately named collections on the country side. None of the
 * three links cascades on delete.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NForeignOrgRepConfiguration : EntityTypeConfiguration<B2NForeignOrgRep>
  {
    public B2NForeignOrgRepConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NForeignOrgRepConfiguration(string schema)
    {
      ToTable("b2n_foreign_org_rep", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // LegalPersonId is required here because it backs the required legal-person relationship
      // below.
      Property(x => x.LegalPersonId).HasColumnName("legal_person_id").HasColumnType("uuid").IsRequired();
      Property(x => x.OrgName).HasColumnName("org_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
      Property(x => x.ForeignTpCode).HasColumnName("foreign_tp_code").HasColumnType("varchar").IsOptional().HasMaxLength(100);
      Property(x => x.RegCountryId).HasColumnName("reg_country_id").HasColumnType("int4").IsOptional();
      Property(x => x.RegCountryAddress).HasColumnName("reg_country_address").HasColumnType("varchar").IsOptional().HasMaxLength(500);
      Property(x => x.LocationCountryId).HasColumnName("location_country_id").HasColumnType("int4").IsOptional();

      // Foreign keys
      HasOptional(a => a.LocationCountry).WithMany(b => b.B2NForeignOrgRep_LocationCountryId).HasForeignKey(c => c.LocationCountryId).WillCascadeOnDelete(false);
      // Each country key is paired with its own inverse collection, so EF keeps the registration
      // and location links apart instead of mixing them.
      HasOptional(a => a.RegCountry).WithMany(b => b.B2NForeignOrgRep_RegCountryId).HasForeignKey(c => c.RegCountryId).WillCascadeOnDelete(false);
      // Cascade delete is off, so deleting a legal person through EF does not remove its
      // representatives.
      HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NForeignOrgRep).HasForeignKey(c => c.LegalPersonId).WillCascadeOnDelete(false);
    }
  }
}

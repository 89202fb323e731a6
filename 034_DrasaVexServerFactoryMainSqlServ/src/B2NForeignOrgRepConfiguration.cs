using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_FOREIGN_ORG_REP
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NForeignOrgRepConfiguration : EntityTypeConfiguration<B2NForeignOrgRep>
    {
        public B2NForeignOrgRepConfiguration()
            : this("dbo")
        {
        }
 
        public B2NForeignOrgRepConfiguration(string schema)
        {
            ToTable(schema + ".B2N_FOREIGN_ORG_REP");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("uniqueidentifier")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId)
               .HasColumnName(@"LEGAL_PERSON_ID")
               .IsRequired()
               .HasColumnType("uniqueidentifier");
            Property(x => x.OrgName)
               .HasColumnName(@"ORG_NAME")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);
            Property(x => x.ForeignTpCode)
               .HasColumnName(@"FOREIGN_TP_CODE")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(100);
            Property(x => x.RegCountryId)
               .HasColumnName(@"REG_COUNTRY_ID")
               .IsOptional()
               .HasColumnType("int");
            Property(x => x.RegCountryAddress)
               .HasColumnName(@"REG_COUNTRY_ADDRESS")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);
            Property(x => x.LocationCountryId)
               .HasColumnName(@"LOCATION_COUNTRY_ID")
               .IsOptional()
               .HasColumnType("int");

            // Foreign keys
            HasOptional(a => a.B2NNsiCountry_LocationCountryId).WithMany(b => b.B2NForeignOrgRep_LocationCountryId).HasForeignKey(c => c.LocationCountryId);
            HasOptional(a => a.B2NNsiCountry_RegCountryId).WithMany(b => b.B2NForeignOrgRep_RegCountryId).HasForeignKey(c => c.RegCountryId);
            HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NForeignOrgRep).HasForeignKey(c => c.LegalPersonId);
        }
    }
}

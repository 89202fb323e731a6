/*
 * Maps the country entity onto b2n_ifatca_country with the same column layout as the citizenship
 * mapping. That layout is an application-assigned int4 key, an optional subject_id foreign key to
 * the subject, and a country code capped at five characters.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  using System.Data.Entity.ModelConfiguration;
  using System.Linq.Expressions;
  using System.ComponentModel.DataAnnotations.Schema;

  // B2N_IFATCA_COUNTRY
  public class B2NIfatcaCountryConfiguration: EntityTypeConfiguration<B2NIfatcaCountry>
  {
    public B2NIfatcaCountryConfiguration(): 
			this(B2PgDbContext.PgSchema)
    {
    }

    public B2NIfatcaCountryConfiguration(string schema)
    {
			ToTable("b2n_ifatca_country", schema);

      HasKey(x => x.Id);		

			// Properties
      // id - IfatcaCountryId
      Property(x => x.Id)
				.HasColumnName("id")
				.HasColumnType("int4")
				.IsRequired()
 				.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      
      // A null subject_id leaves the row unattached, since the subject relationship is declared
      // optional.
      Property(x => x.SubjectId)
				.HasColumnName("subject_id")
				.HasColumnType("int4")
				.IsOptional();

      Property(x => x.CountryCode)
				.HasColumnName("country_code")
				.HasColumnType("varchar")
				.IsOptional()
				.HasMaxLength(5);


			// Relationships
			this.HasOptional(a => a.B2NIfatcaSubject)
				.WithMany(b => b.B2NIfatcaCountry)
				.HasForeignKey(c => c.SubjectId);
    }
  }
}

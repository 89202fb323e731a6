/*
 * Maps the citizenship entity onto b2n_ifatca_citizenship for Entity Framework 6. It declares an
 * application-assigned int4 key, an optional country code of at most five characters, and an
 * optional subject_id that links many rows to one subject.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  using System.Data.Entity.ModelConfiguration;
  using System.Linq.Expressions;
  using System.ComponentModel.DataAnnotations.Schema;

  // B2N_IFATCA_CITIZENSHIP
  public class B2NIfatcaCitizenshipConfiguration: EntityTypeConfiguration<B2NIfatcaCitizenship>
  {
    public B2NIfatcaCitizenshipConfiguration(): 
			this(B2PgDbContext.PgSchema)
    {
    }

    public B2NIfatcaCitizenshipConfiguration(string schema)
    {
			ToTable("b2n_ifatca_citizenship", schema);

      // The key on id is not database generated, so callers must assign it before insert.
      HasKey(x => x.Id);		

			// Properties
      // id - IfatcaCitizenshipId
      Property(x => x.Id)
				.HasColumnName("id")
				.HasColumnType("int4")
				.IsRequired()
 				.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      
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
				.WithMany(b => b.B2NIfatcaCitizenship)
				.HasForeignKey(c => c.SubjectId);
    }
  }
}

/*
 * Maps the thirdparty entity onto the b2n_icrs_thirdparty table for Entity Framework 6. It fixes
 * the column names, PostgreSQL types, lengths and optionality, and links the entity as an optional
 * child of both the legal person and the private person entities.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  using System.Data.Entity.ModelConfiguration;
  using System.Linq.Expressions;
  using System.ComponentModel.DataAnnotations.Schema;

  // B2N_ICRS_THIRDPARTY
  public class B2NIcrsThirdpartyConfiguration: EntityTypeConfiguration<B2NIcrsThirdparty>
  {
    /// <summary>
    /// Falls back to B2PgDbContext.PgSchema; a caller that needs another schema passes it to the
    /// second constructor.
    /// </summary>
    public B2NIcrsThirdpartyConfiguration(): 
			this(B2PgDbContext.PgSchema)
    {
    }

    public B2NIcrsThirdpartyConfiguration(string schema)
    {
			ToTable("b2n_icrs_thirdparty", schema);

      // Id is the key and is never generated by the database, so each row's id must be set before
      // saving.
      HasKey(x => x.Id);		

			// Properties
      // id - IcrsThirdpartyId
      Property(x => x.Id)
				.HasColumnName("id")
				.HasColumnType("int4")
				.IsRequired()
 				.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      
      Property(x => x.LegalPersonId)
				.HasColumnName("legal_person_id")
				.HasColumnType("int4")
				.IsOptional();

      Property(x => x.PrivatePersonId)
				.HasColumnName("private_person_id")
				.HasColumnType("int4")
				.IsOptional();

      Property(x => x.Inn)
				.HasColumnName("inn")
				.HasColumnType("varchar")
				.IsOptional()
				.HasMaxLength(12);

      Property(x => x.Kpp)
				.HasColumnName("kpp")
				.HasColumnType("varchar")
				.IsOptional()
				.HasMaxLength(9);

      Property(x => x.ShortName)
				.HasColumnName("short_name")
				.HasColumnType("varchar")
				.IsOptional()
				.HasMaxLength(4000);


			// Relationships
			this.HasOptional(a => a.B2NIcrsLegalPerson)
				.WithMany(b => b.B2NIcrsThirdparty)
				.HasForeignKey(c => c.LegalPersonId);

			// Both links are optional and independent, so a row may reference a legal person, a
			// private person, both or neither.
			this.HasOptional(a => a.B2NIcrsPrivatePerson)
				.WithMany(b => b.B2NIcrsThirdparty)
				.HasForeignKey(c => c.PrivatePersonId);
    }
  }
}

/*
 * Maps the legal-person entity onto the b2n_legal_person table in Entity Framework 6's code-first
 * model. It gives each property its snake_case column, PostgreSQL type, nullability and length
 * limit. Both constructors end in the same mapping, and the parameterless one only supplies the
 * context's shared schema. Beyond the plain columns it wires four optional links, to a
 * certificate, a subject and two addresses, and none of them cascades deletes.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NLegalPersonConfiguration : EntityTypeConfiguration<B2NLegalPerson>
  {
    /// <summary>
    /// Chaining to the schema overload keeps every mapping step in one place, so a change there
    /// applies to both ways of building the configuration.
    /// </summary>
    public B2NLegalPersonConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NLegalPersonConfiguration(string schema)
    {
      ToTable("b2n_legal_person", schema);
      HasKey(x => x.Id);

      // The database never generates the key, so the application must assign the uuid before
      // insert; EF writes whatever value the property holds.
      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.SubjectId).HasColumnName("subject_id").HasColumnType("uuid").IsOptional();
      Property(x => x.RegAddressId).HasColumnName("reg_address_id").HasColumnType("uuid").IsOptional();
      Property(x => x.IsSameAddress).HasColumnName("is_same_address").HasColumnType("bool").IsOptional();
      Property(x => x.PostAddressId).HasColumnName("post_address_id").HasColumnType("uuid").IsOptional();
      // Each length limit becomes part of the varchar column, and EF checks it when saving, so a
      // 14-character value here is rejected.
      Property(x => x.Ogrn).HasColumnName("ogrn").HasColumnType("varchar").IsOptional().HasMaxLength(13);
      Property(x => x.PfrNumber).HasColumnName("pfr_number").HasColumnType("varchar").IsOptional().HasMaxLength(40);
      Property(x => x.Okpo).HasColumnName("okpo").HasColumnType("varchar").IsOptional().HasMaxLength(10);
      Property(x => x.IndustryName).HasColumnName("industry_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      Property(x => x.Phone).HasColumnName("phone").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.Fax).HasColumnName("fax").HasColumnType("varchar").IsOptional().HasMaxLength(200);
      Property(x => x.Email).HasColumnName("email").HasColumnType("varchar").IsOptional().HasMaxLength(100);
      // Apart from the key, this is the only required column, so every row must carry a category
      // in a non-nullable int4.
      Property(x => x.LpCategory).HasColumnName("lp_category").HasColumnType("int4").IsRequired();
      Property(x => x.Ocogu).HasColumnName("ocogu").HasColumnType("varchar").IsOptional().HasMaxLength(50);
      Property(x => x.Okato).HasColumnName("okato").HasColumnType("varchar").IsOptional().HasMaxLength(50);
      Property(x => x.FssRegNumber).HasColumnName("fss_reg_number").HasColumnType("varchar").IsOptional().HasMaxLength(10);
      Property(x => x.FssAddCode).HasColumnName("fss_add_code").HasColumnType("varchar").IsOptional().HasMaxLength(50);
      Property(x => x.Oktmo).HasColumnName("oktmo").HasColumnType("varchar").IsOptional().HasMaxLength(50);
      Property(x => x.InnRegCertificateId).HasColumnName("inn_reg_certificate_id").HasColumnType("uuid").IsOptional();
      Property(x => x.OkvedCode).HasColumnName("okved_code").HasColumnType("varchar").IsOptional().HasMaxLength(10);
      Property(x => x.OkvedName).HasColumnName("okved_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      Property(x => x.OkfsCode).HasColumnName("okfs_code").HasColumnType("varchar").IsOptional().HasMaxLength(10);
      Property(x => x.OkfsName).HasColumnName("okfs_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      Property(x => x.OkopfCode).HasColumnName("okopf_code").HasColumnType("varchar").IsOptional().HasMaxLength(10);
      Property(x => x.OkopfName).HasColumnName("okopf_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
      Property(x => x.BookRegNum).HasColumnName("book_reg_num").HasColumnType("varchar").IsOptional().HasMaxLength(32);
      Property(x => x.BookOrderNum).HasColumnName("book_order_num").HasColumnType("varchar").IsOptional().HasMaxLength(32);


      // Foreign keys
      HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NLegalPerson).HasForeignKey(c => c.InnRegCertificateId).WillCascadeOnDelete(false);
      // Each link is optional because its foreign key column is nullable. Cascade delete is
      // switched off, so removing a subject, certificate or address does not remove legal-person
      // rows that point to it.
      HasOptional(a => a.B2NSubject).WithMany(b => b.B2NLegalPerson).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
      // The two address links use separate foreign keys and separate inverse collections, so EF
      // keeps them as two distinct relationships.
      HasOptional(a => a.PostAddress).WithMany(b => b.B2NLegalPerson_PostAddressId).HasForeignKey(c => c.PostAddressId).WillCascadeOnDelete(false);
      HasOptional(a => a.RegAddress).WithMany(b => b.B2NLegalPerson_RegAddressId).HasForeignKey(c => c.RegAddressId).WillCascadeOnDelete(false);
    }
  }
}

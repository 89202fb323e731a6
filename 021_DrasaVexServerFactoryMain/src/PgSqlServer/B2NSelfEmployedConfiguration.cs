/*
 * Maps the B2NSelfEmployed entity onto the b2n_self_employed table for Entity Framework. The
 * parameterless constructor forwards B2PgDbContext.PgSchema to the schema constructor. That
 * constructor sets the table and the uuid key, maps each code and registration number to a
 * length-limited varchar column, and links the record to an optional B2NPrivatePerson through
 * private_person_id. All columns except the key are optional, so a row may leave any of them null.
 */
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NSelfEmployed" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NSelfEmployedConfiguration : EntityTypeConfiguration<B2NSelfEmployed>
    {
        /// <summary>
        /// Конструктор класса B2NSelfEmployedConfiguration
        /// </summary>  
        public B2NSelfEmployedConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NSelfEmployedConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NSelfEmployedConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_self_employed", schema);
            // Список полей типа key 
            this.HasKey(x => x.Id);
            // The key is not generated by the database, so code creating a record must assign the
            // Id before saving.
            this.Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Limited to 15 characters, the tightest limit among the code columns here.
            this.Property(x => x.Ogrnip)
                .HasColumnName("ogrnip")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(15);
            // pfr_regnum and pfr_regnum_self below share the same 14-character limit.
            this.Property(x => x.PfrRegnum)
                .HasColumnName("pfr_regnum")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(14);
            this.Property(x => x.PfrRegnumSelf)
                .HasColumnName("pfr_regnum_self")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(14);
            // fss_regnum and fss_regnum_self below share a 10-character limit, as do okved_code
            // and okpo.
            this.Property(x => x.FssRegnum)
                .HasColumnName("fss_regnum")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(10);
            this.Property(x => x.FssRegnumSelf)
                .HasColumnName("fss_regnum_self")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(10);
            this.Property(x => x.OkvedCode)
                .HasColumnName("okved_code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(10);
            // Names get 255 characters while their codes get 10 or 50, so okved_name is far wider
            // than okved_code.
            this.Property(x => x.OkvedName)
                .HasColumnName("okved_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            this.Property(x => x.Okpo)
                .HasColumnName("okpo")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(10);
            // Nullable uuid used as the foreign key of the B2NPrivatePerson link declared at the
            // end, so a record may exist without a person.
            this.Property(x => x.PrivatePersonId)
                .HasColumnName("private_person_id")
                .HasColumnType("uuid")
                .IsOptional();
            // okfs_code and okopf_code below both allow 50 characters, and their name columns
            // allow 255.
            this.Property(x => x.OkfsCode)
                .HasColumnName("okfs_code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            this.Property(x => x.OkfsName)
                .HasColumnName("okfs_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            this.Property(x => x.OkopfCode)
                .HasColumnName("okopf_code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            this.Property(x => x.OkopfName)
                .HasColumnName("okopf_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            // book_reg_num and book_order_num below each allow up to 32 characters.
            this.Property(x => x.BookRegNum)
                .HasColumnName("book_reg_num")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(32);
            this.Property(x => x.BookOrderNum)
                .HasColumnName("book_order_num")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(32);
            // Also limited to 50 characters, the same as the okfs and okopf codes.
            this.Property(x => x.Oktmo)
                .HasColumnName("oktmo")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(50);
            // Optional one-to-many link joined on PrivatePersonId: each person exposes these
            // records through its B2NSelfEmployed collection. Cascade delete is off, so deleting a
            // person does not delete its self-employed rows.
            this.HasOptional(a => a.B2NPrivatePerson)
                .WithMany(b => b.B2NSelfEmployed )
                .HasForeignKey(c => c.PrivatePersonId)
                .WillCascadeOnDelete(false);
        }// End B2NSelfEmployedConfiguration
    }// End B2NSelfEmployedConfiguration
}// End Namespace

/*
 * Maps the subdocument entity onto the b2n_pfr_subdoc table for Entity Framework 6. It sets column
 * names, PostgreSQL types, nullability and varchar limits, and adds a required many-to-one link to
 * the volume entity through VolumeId. The settings apply once an instance is added to a model
 * builder's configurations.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NPfrSubdoc
    public class B2NPfrSubdocConfiguration : EntityTypeConfiguration<B2NPfrSubdoc>
    {
        /// <summary>
        /// Uses the shared B2PgDbContext.PgSchema; the other constructor maps the table into any
        /// named schema.
        /// </summary>
        public B2NPfrSubdocConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NPfrSubdocConfiguration(string schema)
        {
            ToTable("b2n_pfr_subdoc", schema);

            // Id is the only key and is not database-generated, so code must set a unique int8
            // value before each insert.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("int8").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Int4 to match the volume table's int4 key. The relationship at the end makes it a
            // non-null foreign key without cascade delete, so a volume's subdocuments must be
            // removed before the volume itself.
            Property(x => x.VolumeId).HasColumnName("volume_id").HasColumnType("int4").IsRequired();
            Property(x => x.PfrPersonId).HasColumnName("pfr_person_id").HasColumnType("uuid").IsOptional();
            // int2 is 16-bit, so values must lie between -32768 and 32767.
            Property(x => x.SubdocType).HasColumnName("subdoc_type").HasColumnType("int2").IsRequired();
            Property(x => x.Surname).IsOptional().HasColumnName("surname").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Name).IsOptional().HasColumnName("name").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Patronymic).IsOptional().HasColumnName("patronymic").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Repyear).IsOptional().HasColumnName("repyear").HasColumnType("int2");
            Property(x => x.Repmonth).IsOptional().HasColumnName("repmonth").HasColumnType("int2");
            Property(x => x.Corrtype).IsOptional().HasColumnName("corrtype").HasColumnType("int2");
            Property(x => x.Num).IsOptional().HasColumnName("num").HasColumnType("int4");
            Property(x => x.Data1).IsOptional().HasColumnName("data1").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Data2).IsOptional().HasColumnName("data2").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Data3).IsOptional().HasColumnName("data3").HasColumnType("varchar").HasMaxLength(50);
            // Allows 50 characters, unlike the 14-character snils column of the private person
            // table.
            Property(x => x.Snils).IsOptional().HasColumnName("snils").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Inn).IsOptional().HasColumnName("inn").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Birthdate).IsOptional().HasColumnName("birthdate").HasColumnType("date");
            Property(x => x.PaspType).IsOptional().HasColumnName("pasp_type").HasColumnType("int4");
            Property(x => x.PaspSeries).IsOptional().HasColumnName("pasp_series").HasColumnType("varchar").HasMaxLength(70);
            Property(x => x.PaspNumber).IsOptional().HasColumnName("pasp_number").HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.CustomId).IsOptional().HasColumnName("custom_id").HasColumnType("varchar").HasMaxLength(250);

            
            // Foreign keys
            HasRequired(a => a.B2NPfrVolume).WithMany(b => b.B2NPfrSubdoc).HasForeignKey(c => c.VolumeId).WillCascadeOnDelete(false);
        }
    }

}

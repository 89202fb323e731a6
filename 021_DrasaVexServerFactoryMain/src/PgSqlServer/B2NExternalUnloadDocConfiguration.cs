/*
 * Maps B2NExternalUnloadDoc onto b2n_external_unload_doc for Entity Framework 6. The schema is
 * either passed in or taken from B2PgDbContext.PgSchema. Besides the columns, it declares one
 * optional, non-cascading link to a template, so a document can exist without one.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NExternalUnloadDocConfiguration : EntityTypeConfiguration<B2NExternalUnloadDoc>
  {
    /// <summary>
    /// This parameterless form lets a context create the configuration without naming a schema.
    /// </summary>
    public B2NExternalUnloadDocConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NExternalUnloadDocConfiguration(string schema)
    {
      ToTable("b2n_external_unload_doc", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.ExtTemplateId).HasColumnName("ext_template_id").HasColumnType("int4").IsOptional();
      // int2 columns hold 16-bit values, so status and the three period fields accept only -32768
      // to 32767.
      Property(x => x.Status).HasColumnName("status").HasColumnType("int2").IsOptional();
      Property(x => x.Inn).HasColumnName("inn").HasColumnType("varchar").IsOptional().HasMaxLength(12);
      Property(x => x.Kpp).HasColumnName("kpp").HasColumnType("varchar").IsOptional().HasMaxLength(9);
      Property(x => x.PeriodType).HasColumnName("period_type").HasColumnType("int2").IsOptional();
      Property(x => x.PeriodNo).HasColumnName("period_no").HasColumnType("int2").IsOptional();
      Property(x => x.PeriodYear).HasColumnName("period_year").HasColumnType("int2").IsOptional();
      Property(x => x.DocComment).HasColumnName("doc_comment").HasColumnType("varchar").IsOptional().HasMaxLength(8000);
      // Apart from the key, CorrectionNumber is the only required column here, so it is
      // non-nullable while every other column may be null.
      Property(x => x.CorrectionNumber).HasColumnName("correction_number").HasColumnType("int2").IsRequired();

      // Foreign keys
      HasOptional(a => a.B2NExternalTemplate).WithMany(b => b.B2NExternalUnloadDoc).HasForeignKey(c => c.ExtTemplateId).WillCascadeOnDelete(false);
    }
  }
}

/*
 * Maps per-form options to b2n_pfr_end_form_options, keyed by EndFormId, with no relationships
 * configured; the int4 key is assigned by the caller because database generation is off.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrEndFormOptionsConfiguration
        : EntityTypeConfiguration<B2NPfrEndFormOptions>
    {
        public B2NPfrEndFormOptionsConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }
        
        public B2NPfrEndFormOptionsConfiguration(string schema)
        {
            ToTable("b2n_pfr_end_form_options", schema);
            HasKey(x => x.EndFormId);

            Property(x => x.EndFormId).HasColumnName("end_form_id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            // PerSheafLimit is NOT NULL, so every options row carries a value.
            Property(x => x.PerSheafLimit).HasColumnName("per_sheaf_limit").HasColumnType("int4").IsRequired();
        }
    }
}

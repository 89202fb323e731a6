/*
 * Maps B2NDocFormProfile to b2n_doc_form_profile, where each row holds two allowed flags for one
 * doc form under one combination of tax payer type and state agency type.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NDocFormProfileConfiguration : EntityTypeConfiguration<B2NDocFormProfile>
    {
        public B2NDocFormProfileConfiguration()
            : this(B2PgDbContext.PgSchema)
        {
        }
 
        public B2NDocFormProfileConfiguration(string schema)
        {
            ToTable("b2n_doc_form_profile", schema);
            // The composite key is (DocFormId, TaxPayerType, StateAgencyType) in that order,
            // whatever order the columns are mapped in below. For example, a form with two tax
            // payer types and three agency types can have up to six rows.
            HasKey(x => new { x.DocFormId, x.TaxPayerType, x.StateAgencyType });

            Property(x => x.DocFormId)
                .HasColumnName(@"doc_form_id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.TaxPayerType)
                .HasColumnName(@"tax_payer_type")
                .HasColumnType("int2")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AllowedHead)
                .HasColumnName(@"allowed_head")
                .HasColumnType("bool")
                .IsRequired();
            Property(x => x.AllowedBranch)
                .HasColumnName(@"allowed_branch")
                .HasColumnType("bool")
                .IsRequired();
            Property(x => x.StateAgencyType)
                .HasColumnName(@"state_agency_type")
                .HasColumnType("int2")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Every profile needs an existing doc form. Deleting a form does not cascade to its
            // profiles.
            HasRequired(a => a.B2NDocForm).WithMany(b => b.B2NDocFormProfile).HasForeignKey(c => c.DocFormId).WillCascadeOnDelete(false);
        }
    }
}

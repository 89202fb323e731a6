/*
 * Maps envoy records to the b2n_envoy table and links each one, through nullable uuid keys, to a
 * certificate, an employee, a principal and a subject. The constructors follow the same pattern as
 * the other configurations: the parameterless one passes B2PgDbContext.PgSchema to the one that
 * does the mapping.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NEnvoyConfiguration : EntityTypeConfiguration<B2NEnvoy>
    {
        public B2NEnvoyConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NEnvoyConfiguration(string schema)
        {
            ToTable("b2n_envoy", schema);
            HasKey(x => x.Id);

            // The key is not generated by the database, so Id is set before insert.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.EnvoyCertId).HasColumnName("envoy_cert_id").HasColumnType("uuid").IsOptional();
            Property(x => x.SubjectId).HasColumnName("subject_id").HasColumnType("uuid").IsOptional();
            Property(x => x.PrincipalId).HasColumnName("principal_id").HasColumnType("uuid").IsOptional();
            Property(x => x.ShowInBranches).HasColumnName("show_in_branches").HasColumnType("bool").IsOptional();
            Property(x => x.EmployeeId).HasColumnName("employee_id").HasColumnType("uuid").IsOptional();

            // Foreign keys
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NEnvoy).HasForeignKey(c => c.EnvoyCertId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NEmployee).WithMany(b => b.B2NEnvoy).HasForeignKey(c => c.EmployeeId).WillCascadeOnDelete(false);
            // Principal and Subject point back through separate collections, B2NEnvoy_PrincipalId
            // and B2NEnvoy_SubjectId, which keeps the two foreign keys as distinct relationships.
            // Like the certificate and employee links, neither one cascades on delete.
            HasOptional(a => a.Principal).WithMany(b => b.B2NEnvoy_PrincipalId).HasForeignKey(c => c.PrincipalId).WillCascadeOnDelete(false);
            HasOptional(a => a.Subject).WithMany(b => b.B2NEnvoy_SubjectId).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);

        }
    }

}

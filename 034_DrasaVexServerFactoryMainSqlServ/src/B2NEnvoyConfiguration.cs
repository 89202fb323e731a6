namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.ModelConfiguration;

// B2N_ENVOY
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEnvoyConfiguration : EntityTypeConfiguration<B2NEnvoy>
    {
        public B2NEnvoyConfiguration()
            : this("dbo")
        {
        }
 
        public B2NEnvoyConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ENVOY");
            HasKey(x => x.Id);
			
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.EnvoyCertId).HasColumnName("ENVOY_CERT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.SubjectId).HasColumnName("SUBJECT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.PrincipalId).HasColumnName("PRINCIPAL_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ShowInBranches).HasColumnName("SHOW_IN_BRANCHES").IsOptional().HasColumnType("bit");
            Property(x => x.EmployeeId).HasColumnName("EMPLOYEE_ID").IsOptional().HasColumnType("uniqueidentifier");
 
            // Foreign keys
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NEnvoy).HasForeignKey(c => c.EnvoyCertId);
            HasOptional(a => a.B2NEmployee).WithMany(b => b.B2NEnvoy).HasForeignKey(c => c.EmployeeId);
            HasOptional(a => a.B2NSubject_PrincipalId).WithMany(b => b.B2NEnvoy_PrincipalId).HasForeignKey(c => c.PrincipalId);
            HasOptional(a => a.B2NSubject_SubjectId).WithMany(b => b.B2NEnvoy_SubjectId).HasForeignKey(c => c.SubjectId);
        }
    }

}

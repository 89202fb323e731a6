namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.ModelConfiguration;

// B2N_EMPLOYEE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEmployeeConfiguration : EntityTypeConfiguration<B2NEmployee>
    {
        public B2NEmployeeConfiguration()
            : this("dbo")
        {
        }
 
        public B2NEmployeeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EMPLOYEE");
            HasKey(x => x.Id);
			
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PositionId).HasColumnName("POSITION_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.PrivatePersonId).HasColumnName("PRIVATE_PERSON_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Phone).HasColumnName("PHONE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.Email).HasColumnName("EMAIL").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.Fax).HasColumnName("FAX").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.IsChiefExecutive).HasColumnName("IS_CHIEF_EXECUTIVE").IsRequired().HasColumnType("bit");
            Property(x => x.ShowInBranches).HasColumnName("SHOW_IN_BRANCHES").IsOptional().HasColumnType("bit");
            Property(x => x.PositionName).HasColumnName("POSITION_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.BeginDate).HasColumnName("BEGIN_DATE").IsOptional().HasColumnType("date");
            Property(x => x.EndDate).HasColumnName("END_DATE").IsOptional().HasColumnType("date");
            Property(x => x.EmployerId).HasColumnName("EMPLOYER_ID").IsOptional().HasColumnType("uniqueidentifier");
 
            // Foreign keys
            HasOptional(a => a.B2NEmployeePosition).WithMany(b => b.B2NEmployee).HasForeignKey(c => c.PositionId);
            HasOptional(a => a.B2NPrivatePerson).WithMany(b => b.B2NEmployee).HasForeignKey(c => c.PrivatePersonId);
            HasOptional(a => a.B2NSubject).WithMany(b => b.B2NEmployee).HasForeignKey(c => c.EmployerId);
        }
    }

}

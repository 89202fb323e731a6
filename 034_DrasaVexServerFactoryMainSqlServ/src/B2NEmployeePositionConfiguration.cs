namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.ModelConfiguration;

// B2N_EMPLOYEE_POSITION
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEmployeePositionConfiguration : EntityTypeConfiguration<B2NEmployeePosition>
    {
        public B2NEmployeePositionConfiguration()
            : this("dbo")
        {
        }
 
        public B2NEmployeePositionConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EMPLOYEE_POSITION");
            HasKey(x => x.Id);
			
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("SHORT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.FullName).HasColumnName("FULL_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.OrderNum).HasColumnName("ORDER_NUM").IsRequired().HasColumnType("int");
        }
    }

}

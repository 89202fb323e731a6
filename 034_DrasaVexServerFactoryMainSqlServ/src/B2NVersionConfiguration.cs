namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVersionConfiguration: System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NVersion>
    {
        public B2NVersionConfiguration()
            : this("dbo")
        {
        }
 
        public B2NVersionConfiguration(string schema)
        {
            ToTable(schema + ".B2N_VERSION");
            HasKey(x => new { x.VersionNumber, x.Actual });
            Property(x => x.VersionNumber).HasColumnName(@"VERSION_NUMBER").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Actual).HasColumnName(@"ACTUAL").IsRequired().HasColumnType("bit");
        }
    }
}

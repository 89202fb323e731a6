#pragma warning disable 1591

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NActiveClientConfiguration : EntityTypeConfiguration<B2NActiveClient>
    {
        public B2NActiveClientConfiguration()
            : this("dbo")
        {
        }

        public B2NActiveClientConfiguration(string schema)
        {
            ToTable(schema + ".B2N_ACTIVE_CLIENT");
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.B2NUserId).HasColumnName("B2N_USER_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.UserName).HasColumnName("USER_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            Property(x => x.IpAddress).HasColumnName("IP_ADDRESS").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.CompName).HasColumnName("COMP_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            Property(x => x.CompDomain).HasColumnName("COMP_DOMAIN").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(250);
            Property(x => x.LastActiveTime).HasColumnName("LAST_ACTIVE_TIME").IsRequired().HasColumnType("datetime");
            Property(x => x.Token).HasColumnName("TOKEN").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);

            // Foreign keys
            HasOptional(a => a.B2NUser).WithMany(b => b.B2NActiveClient).HasForeignKey(c => c.B2NUserId);
        }
    }

}

using System.CodeDom.Compiler;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;

// B2NPfrEndFormOptions
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_PFR_END_FORM_OPTIONS
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrEndFormOptionsConfiguration : EntityTypeConfiguration<B2NPfrEndFormOptions>
    {
        public B2NPfrEndFormOptionsConfiguration()
            : this("dbo")
        {
        }
 
        public B2NPfrEndFormOptionsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_END_FORM_OPTIONS");
            HasKey(x => x.EndFormId);
 
            // Properties
            Property(x => x.EndFormId)
                .HasColumnName("END_FORM_ID")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PerSheafLimit)
                .HasColumnName("PER_SHEAF_LIMIT")
                .IsRequired()
                .HasColumnType("int");
        }
    }
}

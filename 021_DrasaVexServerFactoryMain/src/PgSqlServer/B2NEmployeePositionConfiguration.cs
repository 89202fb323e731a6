/*
 * Maps employee positions to the b2n_employee_position table, using B2PgDbContext.PgSchema as the
 * schema unless another one is passed to the second constructor.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NEmployeePositionConfiguration : EntityTypeConfiguration<B2NEmployeePosition>
    {
        public B2NEmployeePositionConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NEmployeePositionConfiguration(string schema)
        {
            ToTable("b2n_employee_position", schema);
            HasKey(x => x.Id);

            // The database does not generate this key, so the caller supplies each uuid before
            // insert.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.ShortName).HasColumnName("short_name").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.FullName).HasColumnName("full_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
            // order_num is a required int4. The short and full names may be null and are capped at
            // 100 and 500 characters.
            Property(x => x.OrderNum).HasColumnName("order_num").HasColumnType("int4").IsRequired();
        }
    }

}

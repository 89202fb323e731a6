/*
 * Maps employee records to the b2n_employee table with Entity Framework's fluent API. Each
 * property gets a column name, a PostgreSQL type, nullability and, for text, a length. Three
 * optional links connect an employee to a position, a private person and an employer subject. The
 * parameterless constructor passes B2PgDbContext.PgSchema to the schema constructor, which does
 * all the mapping.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NEmployeeConfiguration : EntityTypeConfiguration<B2NEmployee>
    {
        public B2NEmployeeConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NEmployeeConfiguration(string schema)
        {
            ToTable("b2n_employee", schema);
            HasKey(x => x.Id);

            // DatabaseGeneratedOption.None means the database does not create the uuid, so an Id
            // must be assigned before the entity is inserted.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.PositionId).HasColumnName("position_id").HasColumnType("uuid").IsOptional();
            Property(x => x.PrivatePersonId).HasColumnName("private_person_id").HasColumnType("uuid").IsOptional();
            Property(x => x.Phone).HasColumnName("phone").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.Email).HasColumnName("email").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.Fax).HasColumnName("fax").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            // is_chief_executive must always hold a value, while show_in_branches may be left
            // null.
            Property(x => x.IsChiefExecutive).HasColumnName("is_chief_executive").HasColumnType("bool").IsRequired();
            Property(x => x.ShowInBranches).HasColumnName("show_in_branches").HasColumnType("bool").IsOptional();
            Property(x => x.PositionName).HasColumnName("position_name").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.BeginDate).HasColumnName("begin_date").HasColumnType("date").IsOptional();
            Property(x => x.EndDate).HasColumnName("end_date").HasColumnType("date").IsOptional();
            Property(x => x.EmployerId).HasColumnName("employer_id").HasColumnType("uuid").IsOptional();

            // Foreign keys
            HasOptional(a => a.B2NEmployeePosition).WithMany(b => b.B2NEmployee).HasForeignKey(c => c.PositionId).WillCascadeOnDelete(false);
            // All three employee links are optional and have cascade delete switched off, so
            // deleting a position, person or employer subject does not delete the employees that
            // point to it.
            HasOptional(a => a.B2NPrivatePerson).WithMany(b => b.B2NEmployee).HasForeignKey(c => c.PrivatePersonId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NSubject).WithMany(b => b.B2NEmployee).HasForeignKey(c => c.EmployerId).WillCascadeOnDelete(false);

        }
    }

}

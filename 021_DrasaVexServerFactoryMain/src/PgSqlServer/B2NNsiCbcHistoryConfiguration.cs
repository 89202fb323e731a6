/*
 * Maps the b2n_nsi_cbc_history table, whose rows hang off b2n_nsi_cbc through an optional id_cbc
 * link. The other columns are three optional int4 ids and a short budget code.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{

  public class B2NNsiCbcHistoryConfiguration : EntityTypeConfiguration<B2NNsiCbcHistory>
  {
    public B2NNsiCbcHistoryConfiguration() : this(B2PgDbContext.PgSchema)
    {
    }

    public B2NNsiCbcHistoryConfiguration(string schema)
    {
      ToTable("b2n_nsi_cbc_history", schema);
      HasKey(x => x.Id);

      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      // Because this foreign key is nullable, a history row can exist without a parent. Deleting
      // the parent does not cascade to its history rows.
      Property(x => x.IdCbc).HasColumnName("id_cbc").HasColumnType("uuid").IsOptional();
      Property(x => x.Bqb2WId).HasColumnName("bqb2w_id").HasColumnType("int4").IsOptional();
      Property(x => x.Bqcrb2WId).HasColumnName("bqcrb2w_id").HasColumnType("int4").IsOptional();
      Property(x => x.Bqdsb2WId).HasColumnName("bqdsb2w_id").HasColumnType("int4").IsOptional();
      // int2 is a 16-bit column, so the budget code must fall between -32768 and 32767.
      Property(x => x.BudgetCode).HasColumnName("budget_code").HasColumnType("int2").IsOptional();

      // Foreign keys
      HasOptional(a => a.B2NNsiCbc).WithMany(b => b.B2NNsiCbcHistory).HasForeignKey(c => c.IdCbc).WillCascadeOnDelete(false);
    }
  }
}

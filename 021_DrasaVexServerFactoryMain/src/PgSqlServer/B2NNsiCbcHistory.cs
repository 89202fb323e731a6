/*
 * Holds one history row: a nullable Guid that points at its parent code record, several optional
 * integer ids, and a reference to the parent object, which starts null.
 */
using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiCbcHistory
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> IdCbc { get; set; }
        public Nullable<int> Bqb2WId { get; set; }
        public Nullable<int> Bqcrb2WId { get; set; }
        public Nullable<int> Bqdsb2WId { get; set; }
        public Nullable<short> BudgetCode { get; set; }
    
        public virtual B2NNsiCbc B2NNsiCbc { get; set; }
    }
}

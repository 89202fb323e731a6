/*
 * Holds one reference-code record with optional validity dates and a collection of history rows.
 * The constructor gives that collection an empty list, so items can be added at once.
 */
using System;
using System.Collections.Generic;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NNsiCbc
    {
        public System.Guid Id { get; set; }
        public Nullable<int> IdB2W { get; set; }
        public string Code { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// Both bounds are nullable, so a range may be open at either end.
        /// </summary>
        public Nullable<System.DateTime> BeginDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
    
        public virtual ICollection<B2NNsiCbcHistory> B2NNsiCbcHistory { get; set; }
    
        public B2NNsiCbc()
        {
            this.B2NNsiCbcHistory = new List<B2NNsiCbcHistory>();
        }
    }
}

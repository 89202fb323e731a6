/*
 * Region record with a code, full and short names, an abbreviation and an order number, plus
 * collections of ordinary and Pfr addresses.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System.Collections.Generic;
    
    public class B2NNsiRegion
    {
        public B2NNsiRegion()
        {
            // OrderNum defaults to 1 rather than 0, so a region built in code without an explicit
            // value gets order 1.
            this.OrderNum = 1;
            // Both address collections start empty rather than null, so callers can add to them or
            // enumerate them right after construction.
            this.B2NAddress = new List<B2NAddress>();
            this.B2NPfrAddress = new List<B2NPfrAddress>();
        }
    
        public int Id { get; set; }
        public string Code { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string Abbrev { get; set; }
        public int OrderNum { get; set; }
    
        public virtual ICollection<B2NAddress> B2NAddress { get; set; }
        public virtual ICollection<B2NPfrAddress> B2NPfrAddress { get; set; }
    }
}

/*
 * Records Inn, Kpp and Okato strings for one place under an optional warrant, with a collection of
 * powers that the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NWrntPowerPlace
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> WarrantId { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Okato { get; set; }
    
        public virtual ICollection<B2NWrntPower> B2NWrntPower { get; set; }
        public virtual B2NWarrant B2NWarrant { get; set; }

        public B2NWrntPowerPlace()
        {
            this.B2NWrntPower = new List<B2NWrntPower>();
        }
    }
}

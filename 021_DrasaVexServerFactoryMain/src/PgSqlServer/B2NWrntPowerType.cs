/*
 * A power kind with a code and a name; the constructor starts its collection of matching powers
 * empty.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NWrntPowerType
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        public virtual ICollection<B2NWrntPower> B2NWrntPower { get; set; }

        public B2NWrntPowerType()
        {
            this.B2NWrntPower = new List<B2NWrntPower>();
        }

    }
}

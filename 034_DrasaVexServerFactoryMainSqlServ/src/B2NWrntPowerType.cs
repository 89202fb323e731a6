/*
 * Holds a B2N_WRNT_POWER_TYPE row keyed by an int Id, which B2NWrntPower.WrntPowerTypeId must
 * reference.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2NWrntPowerType
    {
        /// <summary>
        /// Not an identity column, so each new type needs its Id supplied.
        /// </summary>
        public int Id { get; set; } // ID (Primary key)
        public string Code { get; set; } // CODE (length: 50)
        public string Name { get; set; } // NAME (length: 255)

        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWrntPower> B2NWrntPower { get; set; }

        public B2NWrntPowerType()
        {
            B2NWrntPower = new System.Collections.Generic.List<B2NWrntPower>();
        }
    }

}

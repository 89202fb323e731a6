/*
 * Holds a B2N_WRNT_POWER_PLACE row that may belong to a B2NWarrant through WarrantId and groups
 * B2NWrntPower rows.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2NWrntPowerPlace
    {
        public System.Guid Id { get; set; } // ID (Primary key)
        public System.Guid? WarrantId { get; set; } // WARRANT_ID
        /// <summary>
        /// Inn, Kpp and Okato are optional non-Unicode varchar columns capped at 12, 9 and 11
        /// characters.
        /// </summary>
        public string Inn { get; set; } // INN (length: 12)
        public string Kpp { get; set; } // KPP (length: 9)
        public string Okato { get; set; } // OKATO (length: 11)

        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWrntPower> B2NWrntPower { get; set; }

        // Foreign keys
        public virtual B2NWarrant B2NWarrant { get; set; }

        public B2NWrntPowerPlace()
        {
            // Empty list, so powers can be added to a new place at once.
            B2NWrntPower = new System.Collections.Generic.List<B2NWrntPower>();
        }
    }

}

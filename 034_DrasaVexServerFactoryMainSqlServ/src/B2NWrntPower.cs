/*
 * Holds a B2N_WRNT_POWER row that links a required B2NWrntPowerType by int id to an optional
 * B2NWrntPowerPlace.
 */
using System;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2NWrntPower
    {
        /// <summary>
        /// The caller assigns this key, not the database.
        /// </summary>
        public System.Guid Id { get; set; } // ID (Primary key)
        public int WrntPowerTypeId { get; set; } // WRNT_POWER_TYPE_ID
        public System.Guid? WrntPowerPlaceId { get; set; } // WRNT_POWER_PLACE_ID

        // Foreign keys
        public virtual B2NWrntPowerPlace B2NWrntPowerPlace { get; set; }
        public virtual B2NWrntPowerType B2NWrntPowerType { get; set; }
    }

}

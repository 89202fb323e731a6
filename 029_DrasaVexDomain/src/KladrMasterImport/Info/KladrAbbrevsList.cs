using System.Collections.Generic;

namespace DrasaVex.Domain.KladrMasterImport.Info
{
    /// <summary>
    /// Serializable wrapper so the whole list can travel as one command property.
    /// </summary>
    [System.Serializable]
    public class KladrAbbrevsList
    {
        /// <summary>
        /// Передача списка объектов в виде листа
        /// </summary>
        public List<KladrAbbrevs> List;

        public KladrAbbrevsList()
        {
            // Starts empty rather than null, so callers can add rows at once.
            List = new List<KladrAbbrevs>();
        }
    }
}

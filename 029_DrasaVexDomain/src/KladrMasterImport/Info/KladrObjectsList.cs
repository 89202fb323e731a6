using System.Collections.Generic;

namespace DrasaVex.Domain.KladrMasterImport.Info
{
    /// <summary>
    /// Serializable wrapper so the whole list can travel as one command property.
    /// </summary>
    [System.Serializable]
    public class KladrObjectsList
    {
        /// <summary>
        /// Передача списка объектов в виде листа
        /// </summary>
        public List<KladrObjects> List;

        public KladrObjectsList()
        {
            // Starts empty rather than null, so callers can add rows at once.
            List = new List<KladrObjects>();
        }
    }
}

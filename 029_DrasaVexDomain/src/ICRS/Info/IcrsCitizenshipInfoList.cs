/*
 * Read-only CSLA list of IcrsCitizenshipInfo items, loaded through the factory named in its
 * attribute.
 */
using System;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.ICRS.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info.IcrsCitizenshipInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IcrsCitizenshipInfoList : ReadOnlyListBase<IcrsCitizenshipInfoList, IcrsCitizenshipInfo>
    {

        #region Factory Methods

        /// <summary>
        /// Criteria-free fetch, so the factory alone decides which rows are returned.
        /// </summary>
        public static IcrsCitizenshipInfoList All()
        {
            return DataPortal.Fetch<IcrsCitizenshipInfoList>();
        }
        #endregion

    }


}

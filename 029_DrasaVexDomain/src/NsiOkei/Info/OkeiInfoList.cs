/*
 * Read-only list of OkeiInfo items filled by the factory named in its attribute.
 */
using Csla;
using System;

namespace DrasaVex.Domain.NsiOkei.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkei.Info.OkeiInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class OkeiInfoList : ReadOnlyListBase<OkeiInfoList, OkeiInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Passes no criteria, so the factory's parameterless fetch builds the list.
        /// </summary>
        public static OkeiInfoList GetAllOkei()
        {
            return DataPortal.Fetch<OkeiInfoList>();
        }

        #endregion
    }
}

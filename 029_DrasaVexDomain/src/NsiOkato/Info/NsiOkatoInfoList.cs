/*
 * Read-only list of NsiOkatoInfo items, returned by a criteria-less data portal fetch that the
 * factory named in the attribute performs.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.NsiOkato.Info;

namespace DrasaVex.Domain.NsiOkato.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkato.Info.NsiOkatoInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiOkatoInfoList : ReadOnlyListBase<NsiOkatoInfoList, NsiOkatoInfo>
    {
        #region GetAll

        public static NsiOkatoInfoList GetAll()
        {
            return DataPortal.Fetch<NsiOkatoInfoList>();
        }

        #endregion
    }
}

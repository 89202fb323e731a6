/*
 * Holds a read-only collection of FssDocCircleInfo items, filled by the factory named in its
 * ObjectFactory attribute. The public empty constructor lets the data portal create the list
 * before filling it.
 */
namespace DrasaVex.Domain.FssDocCircle.Info
{
    using System;
    using Csla;
    using Csla.Serialization;
    using Csla.Server;

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FssDocCircle.Info.FssDocCircleInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FssDocCircleInfoList : ReadOnlyListBase<FssDocCircleInfoList, FssDocCircleInfo>
    {
        #region constructor

        public FssDocCircleInfoList()
        {

        }

        #endregion
    }
}

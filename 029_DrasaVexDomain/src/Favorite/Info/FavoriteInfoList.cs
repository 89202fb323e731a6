/*
 * Read-only CSLA list of FavoriteInfo items, filled by the factory named in its ObjectFactory
 * attribute.
 */
using Csla;
using System;

namespace DrasaVex.Domain.Favorite.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Favorite.Info.FavoriteInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FavoriteInfoList : ReadOnlyListBase<FavoriteInfoList, FavoriteInfo>
    {
    }
}

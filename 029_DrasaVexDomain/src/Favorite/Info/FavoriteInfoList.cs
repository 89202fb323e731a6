using Csla;
using System;

namespace DrasaVex.Domain.Favorite.Info
{
    /// <summary>
    /// Read-only list of FavoriteInfo.
    /// </summary>
    [Serializable]
    public class FavoriteInfoList : ReadOnlyListBase<FavoriteInfoList, FavoriteInfo>
    {
    }
}

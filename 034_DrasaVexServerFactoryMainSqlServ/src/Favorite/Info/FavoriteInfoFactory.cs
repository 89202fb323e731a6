/*
 * Object factory with no members, so it adds no handlers of its own.
 */
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.Favorite.Info
{
    public class FavoriteInfoFactory  : ObjectFactory
    {
    }
}

/*
 * Declares a favorite info object factory type with no members of its own.
 */
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Favorite.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Favorite.Info
{
    public class FavoriteInfoFactory : ObjectFactory
    {
    }
}

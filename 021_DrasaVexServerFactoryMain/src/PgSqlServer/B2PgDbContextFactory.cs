/*
 * Supplies Entity Framework with fresh B2PgDbContext instances through its parameterless
 * constructor.
 */
using System.Data.Entity.Infrastructure;

namespace DrasaVex.Server.Factory.Main.PgSqlServer {
	public class B2PgDbContextFactory : IDbContextFactory<B2PgDbContext> {
		public B2PgDbContext Create() {
			return new B2PgDbContext();
		}
	}
}

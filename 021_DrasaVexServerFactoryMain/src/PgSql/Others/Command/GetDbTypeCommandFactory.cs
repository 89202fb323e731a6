/*
 * Answers a database-type query by setting DbType to PostgreSql on the same command and returning
 * it.
 */
using Csla;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.Others.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Others.Command
{
    public class GetDbTypeCommandFactory : ObjectFactory
    {
		[RunLocal]
		public GetDbTypeCommand Execute(GetDbTypeCommand cmd)
		{
            cmd.DbType = DbEngineType.PostgreSql;
			return cmd;
		}
	}
}

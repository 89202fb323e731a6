/*
 * Switches the big-data work mode to PostgreSQL: RunLocal keeps the call in the calling process,
 * where the result is set and stored in BigDataControlClass.WorkMode.
 */
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Enums;
using Csla;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class RefreshWorkModeCommandFactory : ObjectFactory
    {
        [RunLocal]
        public RefreshWorkModeCommand Execute(RefreshWorkModeCommand cmd)
        {
            cmd.Result = BigDataDbType.Postgre;
            BigDataControlClass.WorkMode = cmd.Result;
            return cmd;
        }
    }
}

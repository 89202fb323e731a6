/*
 * Answers a GetDbTypeCommand locally by setting its DbType to SqlServer, without touching the
 * database.
 */
using Csla.Data.EF6;
using DrasaVex.Domain.Others.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Others.Command
{
    public class GetDbTypeCommandFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal()]
        public GetDbTypeCommand Execute(GetDbTypeCommand cmd)
        {
            cmd.DbType = Core.DbEngineType.SqlServer;
            return cmd;
        }
    }
}

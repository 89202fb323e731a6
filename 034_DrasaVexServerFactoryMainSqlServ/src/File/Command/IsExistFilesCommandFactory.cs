/*
 * Sets the command's Result to whether any file row exists for the given document id and file
 * type, then returns the command.
 */
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.File.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.File.Command
{
    public class IsExistFilesCommandFactory : ObjectFactory
    {
        public IsExistFilesCommand Execute(IsExistFilesCommand cmd)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                cmd.Result = ctx.DbContext.B2NFile.Any(kv => kv.DocumentId == cmd.DocumentId && kv.FileType == (int)cmd.FileType);
            }

            return cmd;
            
        }
    }
}

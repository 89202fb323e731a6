/*
 * Copies the stored bytes of the file whose Id equals cmd.FileId into cmd.FielData; when no such
 * file exists, the property is left untouched and the command is returned as it came in.
 */
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Workflow.Command
{
    public class GetFileDataCommandFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocalAttribute]
        public Domain.Workflow.Command.GetFileDataCommand Execute(Domain.Workflow.Command.GetFileDataCommand cmd)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var files = ctx.DbContext.B2NFile.Where(w => w.Id == cmd.FileId);
                if (files.Any())
                    cmd.FielData = files.FirstOrDefault().FileData;
            }
            return cmd;
        }
    } 
}

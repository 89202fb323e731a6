/*
 * Finds a link row whose B2NId equals the command's and copies that row's ObjectContext into the
 * command. When no row matches, Context keeps whatever value it already had.
 */
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command
{
    public class GetContextFromLinkCommandFactory : ObjectFactory
    {
        /// <summary>
        /// With RunLocal the data portal runs this query in the calling process.
        /// </summary>
        [RunLocal]
        public DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command.GetContextFromLinkCommand Execute(DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command.GetContextFromLinkCommand cmd)
        {
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // FirstOrDefault has no ordering here, so when several links share a B2NId, the
                // row used is whichever one the database returns first.
                var entity = context.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.B2NId == cmd.B2NId);

                if (entity != null) cmd.Context = entity.ObjectContext;
            }

            return cmd;
        }
    }

}

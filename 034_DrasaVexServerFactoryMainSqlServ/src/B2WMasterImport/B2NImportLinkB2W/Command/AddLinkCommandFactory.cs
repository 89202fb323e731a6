/*
 * Inserts one link row pairing a B2N id with a B2W id, along with its object type and context,
 * from an AddLinkCommand. The insert goes through an EF6 context obtained from CSLA's
 * DbContextManager, and the command is handed back unchanged.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command
{
    public class AddLinkCommandFactory : ObjectFactory
    {
        public DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command.AddLinkCommand Execute(DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command.AddLinkCommand cmd)
        {
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ObjectType is cast explicitly to byte to fit the entity's column type.
                var entity = new Main.SqlServer.B2NImportLinkB2W()
                {
                    B2NId = cmd.IdB2N.Value,
                    B2WId = cmd.B2WId,
                    ObjectType = (byte)cmd.ObjectType,
                    ObjectContext = cmd.Context
                };

                context.DbContext.B2NImportLinkB2W.Add(entity);
                // SaveChanges sends the insert inside this using block, before the manager is
                // disposed.
                context.DbContext.SaveChanges();
            }
            
            // Only the incoming command is returned, so the caller gets nothing back from the
            // saved row.
            return cmd;
        }
    }
}

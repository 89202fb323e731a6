/*
 * Handles SendContoraListCommand locally by passing the command's List to the static
 * ImportB2WContoraCash.SetList and returning the command unchanged, without touching the database.
 */
using DrasaVex.Domain.B2WMasterImport.B2WContoraSearch;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSql.B2WMasterImport.B2NImportContora.Command
{
    public class SendContoraListCommandFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocal]
        public Domain.B2WMasterImport.B2NImportContora.Command.SendContoraListCommand Execute(Domain.B2WMasterImport.B2NImportContora.Command.SendContoraListCommand cmd)
        {
            DrasaVex.Domain.B2WMasterImport.B2WContoraSearch.ImportB2WContoraCash.SetList(cmd.List);
            return cmd;
        }

    }
}

/*
 * Passes the list carried by a CSLA command to the static ImportB2WContoraCash.SetList and returns
 * the same command object.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command;
using DrasaVex.Domain.B2WMasterImport.B2WContoraSearch;

namespace DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportContora.Command
{
    public class SendContoraListCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run Execute in the calling process, so SetList runs there
        /// rather than on a remote server.
        /// </summary>
        [RunLocal]
        public DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command.SendContoraListCommand Execute(DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command.SendContoraListCommand cmd)
        {
            DrasaVex.Domain.B2WMasterImport.B2WContoraSearch.ImportB2WContoraCash.SetList(cmd.List);
            return cmd;
        }
        
    }
}

/*
 * Runs a search over a document part on the server and returns a nullable row result. Execute
 * packs the document id, part id, search text, mode, starting row, direction and an optional
 * column into a command. It sends the command through the CSLA data portal and reads Result from
 * the object the portal returns. The factory named in the attribute does the search itself; this
 * type only carries the arguments out and the answer back.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Server;
using Csla.Serialization;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.ExportList;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.FindBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class FindBigDataCommand : CommandBase<FindBigDataCommand>
    {
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public static readonly PropertyInfo<int> PartIdProperty = RegisterProperty<int>(c => c.PartId);
        public static readonly PropertyInfo<string> FindValProperty = RegisterProperty<string>(c => c.FindVal);
        public static readonly PropertyInfo<short> FindModeProperty = RegisterProperty<short>(c => c.FindMode);
        public static readonly PropertyInfo<int> CurrRowProperty = RegisterProperty<int>(c => c.CurrRow);
        /// <summary>
        /// The constructor never loads Result, so it stays null until the server side sets it.
        /// ColNum is null whenever a caller omits Execute's colNum argument.
        /// </summary>
        public static readonly PropertyInfo<bool> IsForwardProperty = RegisterProperty<bool>(c => c.IsForward);        public static readonly PropertyInfo<int?> ResultProperty = RegisterProperty<int?>(c => c.Result);        public static readonly PropertyInfo<short?> ColNumProperty = RegisterProperty<short?>(c => c.ColNum);


        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static int? Execute(Guid docId, int partId, string findVal, short findMode, int currRow, bool isForward, short? colNum = null)
        {
            // The permission check runs before the command is built, so a false result throws
            // SecurityException without contacting the server.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new FindBigDataCommand(docId, partId, findVal, findMode, currRow, isForward, colNum);

            cmd.BeforeServer();
            
            // The portal hands back the command after the factory has run, and with a remote
            // portal that is a different instance, so cmd must be reassigned before Result is
            // read.
            cmd = DataPortal.Execute<FindBigDataCommand>(cmd);
            
            cmd.AfterServer();

            return cmd.Result;
        }

        /// <summary>
        /// LoadProperty sets the managed values without running rules or authorization checks;
        /// Result is not loaded here and keeps its default.
        /// </summary>
        private FindBigDataCommand(Guid docId, int partId, string findVal, short findMode, int currRow, bool isForward, short? colNum = null)        {
            LoadProperty<Guid>(DocIdProperty, docId);
            LoadProperty<int>(PartIdProperty, partId);
            LoadProperty<string>(FindValProperty, findVal);
            LoadProperty<short>(FindModeProperty, findMode);
            LoadProperty<int>(CurrRowProperty, currRow);
            LoadProperty<bool>(IsForwardProperty, isForward);            LoadProperty<short?>(ColNumProperty, colNum);
        }

        public Guid DocId { get { return this.ReadProperty<Guid>(DocIdProperty); } set { LoadProperty<Guid>(DocIdProperty, value); } }
        public int PartId { get { return this.ReadProperty<int>(PartIdProperty); } set { LoadProperty<int>(PartIdProperty, value); } }
        public string FindVal { get { return this.ReadProperty<string>(FindValProperty); } set { LoadProperty<string>(FindValProperty, value); } }
        public short FindMode { get { return this.ReadProperty<short>(FindModeProperty); } set { LoadProperty<short>(FindModeProperty, value); } }
        public int CurrRow { get { return this.ReadProperty<int>(CurrRowProperty); } set { LoadProperty<int>(CurrRowProperty, value); } }
        /// <summary>
        /// These setters also go through LoadProperty, so the server side can write Result, and any
        /// other value, without triggering rules.
        /// </summary>
        public bool IsForward { get { return this.ReadProperty<bool>(IsForwardProperty); } set { LoadProperty<bool>(IsForwardProperty, value); } }        public int? Result { get { return this.ReadProperty<int?>(ResultProperty); } set { LoadProperty<int?>(ResultProperty, value); } }        public short? ColNum { get { return this.ReadProperty<short?>(ColNumProperty); } set { LoadProperty<short?>(ColNumProperty, value); } }



        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}

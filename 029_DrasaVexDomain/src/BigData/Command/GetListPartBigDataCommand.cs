/*
 * Gets from the server a dictionary of int keys to string values for one document, optionally
 * narrowed by database and table name. Execute sends these arguments through the CSLA data portal
 * to the named factory. It returns the dictionary carried by the command the portal hands back.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Server;
using Csla.Serialization;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.ExportList;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.GetListPartBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetListPartBigDataCommand : CommandBase<GetListPartBigDataCommand>
    {
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(p => p.DocId);
        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(p => p.DbName);
        public static readonly PropertyInfo<string> TbNameProperty = RegisterProperty<string>(p => p.TbName);

        /// <summary>
        /// The constructor never loads Result, so Execute returns null unless the factory assigns a
        /// dictionary.
        /// </summary>
        public static readonly PropertyInfo<Dictionary<int, string>> ResultProperty = RegisterProperty<Dictionary<int, string>>(p => p.Result);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// dbName is required by the signature but may still be null; tbName defaults to null and
        /// is sent that way.
        /// </summary>
        public static Dictionary<int, string> Execute(Guid doc, string dbName, string tbName = null)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new GetListPartBigDataCommand(doc, dbName, tbName);

            cmd.BeforeServer();
            
            // Reassignment is needed because the factory's Result lives on the returned command,
            // which is a separate copy with a remote portal.
            cmd = DataPortal.Execute<GetListPartBigDataCommand>(cmd);
            
            cmd.AfterServer();

            return cmd.Result;
        }

        private GetListPartBigDataCommand(Guid doc, string dbName, string tbName)        {
            LoadProperty<Guid>(DocIdProperty, doc);
            LoadProperty<string>(DbNameProperty, dbName);
            LoadProperty<string>(TbNameProperty, tbName);
        }

        /// <summary>
        /// These inputs have no setters, so only the constructor can set them; Result has a setter
        /// so the server side can load it.
        /// </summary>
        public Guid DocId { get { return this.ReadProperty(DocIdProperty); } }
        public string DbName { get { return this.ReadProperty(DbNameProperty); } }
        public string TbName { get { return this.ReadProperty(TbNameProperty); } }
        public Dictionary<int, string> Result { get { return this.ReadProperty(ResultProperty); } set { LoadProperty<Dictionary<int, string>>(ResultProperty, value); } }



        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}

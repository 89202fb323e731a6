/*
 * Packages a request to import from one document into another, each identified by a Guid, together
 * with a part number and a list of TwoString cell pairs, and runs it through the CSLA data portal.
 * The server-side factory named in the ObjectFactory attribute does the work. Callers use only the
 * static Execute, which fills the properties through the private constructor and calls the empty
 * BeforeServer and AfterServer hooks around the portal call. Nothing is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.ImportFromBookCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportFromBookCommand : CommandBase<ImportFromBookCommand>
    {
        #region Свойства

        /// <summary>
        /// Registered property descriptors: every getter and setter below goes through ReadProperty
        /// and LoadProperty on these, so the values travel with the serialized command.
        /// </summary>
        public static readonly PropertyInfo<Guid> FromDocIdProperty = RegisterProperty<Guid>(c => c.FromDocId);
        public static readonly PropertyInfo<Guid> ToDocIdProperty = RegisterProperty<Guid>(c => c.ToDocId);
        public static readonly PropertyInfo<List<TwoString>> OiCellsProperty = RegisterProperty<List<TwoString>>(p => p.OiCells);
        public static readonly PropertyInfo<int> PartIdProperty = RegisterProperty<int>(c => c.PartId);

        public Guid FromDocId
        {
            get { return ReadProperty(FromDocIdProperty); }
            private set { LoadProperty(FromDocIdProperty, value); }
        }

        public Guid ToDocId
        {
            get { return ReadProperty(ToDocIdProperty); }
            private set { LoadProperty(ToDocIdProperty, value); }
        }

        public List<TwoString> OiCells
        {
            get { return ReadProperty(OiCellsProperty); }
            set { LoadProperty(OiCellsProperty, value); }
        }

        public int PartId
        {
            get { return ReadProperty(PartIdProperty); }
            set { LoadProperty(PartIdProperty, value); }
        }

        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            // Returns true for every caller, so the SecurityException branch in Execute is never
            // taken as written.
            return true;
        }
       
        /// <summary>Выполнить команду</summary>
        public static void Execute(Guid fromDocId,Guid toDocId,int partId, List<TwoString> listCells)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            var cmd = new ImportFromBookCommand(fromDocId,toDocId,partId, listCells);
            cmd.BeforeServer();
            // The portal hands back a command object, and reassigning cmd makes AfterServer run on
            // that returned instance rather than on the one built above.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return;
        }

        private ImportFromBookCommand(Guid fromDocId, Guid toDocId, int partId, List<TwoString> listCells)
        {
            LoadProperty(FromDocIdProperty, fromDocId);
            LoadProperty(ToDocIdProperty, toDocId);
            LoadProperty(PartIdProperty, partId);
            LoadProperty(OiCellsProperty, listCells);
        }

        private void BeforeServer()
        {
            
        }

        private void AfterServer()
        {
           
        }
        #endregion
    }
}

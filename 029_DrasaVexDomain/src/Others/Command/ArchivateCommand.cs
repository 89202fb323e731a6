/*
 * Sends a request, as a CSLA command object, to set the archived flag for the item with a given
 * Guid. Execute builds the command on the client with Id and Archived loaded. It sends the command
 * through DataPortal.Execute to the server-side factory named in the ObjectFactory attribute and
 * returns nothing to the caller.
 */
using System;
using Csla;
using Csla.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Security ;
using DrasaVex.Domain;

namespace DrasaVex.Domain.Others.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Others.Command.ArchivateCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ArchivateCommand: CommandBase<ArchivateCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public static readonly PropertyInfo<bool> ArchivedProperty = RegisterProperty<bool>(c => c.Archived);
        #endregion

        #region Авторизация
        
        /// <summary>
        /// Execute throws SecurityException when this returns false; as written it returns true for
        /// every caller.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Фабричные методы

        public static void Execute(Guid Id ,bool archived)
        {
            if (! CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var cmd = new ArchivateCommand(Id, archived);
            cmd.BeforeServer();
            // The command runs on the server, and DataPortal.Execute hands back the resulting
            // object. cmd is replaced so that AfterServer runs on that result.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
        }

        private ArchivateCommand(Guid Id, bool archived)
        {
            // Inputs go in through LoadProperty because the property setters are private;
            // ReadProperty in the getters reads them without authorization checks.
            LoadProperty(IdProperty, Id);
            LoadProperty(ArchivedProperty, archived);
        }
        #endregion

        #region Методы


        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
            private set { LoadProperty(IdProperty, value); }
        }

        public bool Archived
        {
            get { return ReadProperty(ArchivedProperty); }
            private set { LoadProperty(ArchivedProperty, value); }
        }
        
         /// <summary>
        /// Code to run on the client before the code on the server is run
        /// </summary>
        private void BeforeServer()
        {
           
        }
        /// <summary>
        /// Code to run on the client after the code on the server has been run
        /// </summary>
        private void AfterServer()
        {
           
            
        }

        #endregion
    }
}

/*
 * Fetches a DbEngineType value from the server. Execute sends a command with no inputs through
 * DataPortal.Execute to the server-side factory named in the ObjectFactory attribute. It then
 * reads DbType from the returned object. There is no BeforeServer or AfterServer step.
 */
using System;
using Csla;
using Csla.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Security ;
using DrasaVex.Domain;
using DrasaVex.Core;

namespace DrasaVex.Domain.Others.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Others.Command.GetDbTypeCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetDbTypeCommand: CommandBase<GetDbTypeCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<DbEngineType> DbTypeProperty = RegisterProperty<DbEngineType>(c => c.DbType);

        #endregion

        #region Авторизация
        
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Фабричные методы

        public static DbEngineType Execute()
        {
            if (! CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var cmd = new GetDbTypeCommand();
            // The constructor loads nothing, so DbType holds whatever the server side sets on the
            // returned object.
            cmd = DataPortal.Execute(cmd);

            return cmd.DbType;
        }

        private GetDbTypeCommand()
        {
        }
        #endregion

        #region Методы

        public DbEngineType DbType
        {
            get { return ReadProperty(DbTypeProperty); }
            set { LoadProperty(DbTypeProperty, value); }
        }
        
        #endregion
    }
}

/*
 * Asks the server, through the CSLA data portal, for a single string and returns it. The command
 * carries no inputs. Execute creates it with the parameterless private constructor, sends it to
 * the factory named in the ObjectFactory attribute, and reads Result from the instance the data
 * portal returns.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.DataBaseBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DataBaseBigDataCommand : CommandBase<DataBaseBigDataCommand>
    {
        #region Свойства

        /// <summary>
        /// This is the only managed property, and it holds the server side's output.
        /// </summary>
        public static readonly PropertyInfo<string> ResultProperty = RegisterProperty<string>(p => p.Result);
        public string Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        #endregion

        #region Авторизация

        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute

        /// <summary>
        /// Execute calls CanExecuteCommand first and throws SecurityException if it is false,
        /// before any server call.
        /// </summary>
        public static string Execute()
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new DataBaseBigDataCommand();

            cmd.BeforeServer();
            // Result is read from the instance returned here, which is why cmd is reassigned
            // before AfterServer.
            cmd = DataPortal.Execute<DataBaseBigDataCommand>(cmd);
            cmd.AfterServer();

            return cmd.Result;
        }

        /// <summary>
        /// The constructor is private, so Execute is the only way to create and run the command.
        /// </summary>
        private DataBaseBigDataCommand() { }
        
        #endregion

        #region Серверная часть

        #region Поля


        #endregion

        #region Конструкторы

        #endregion

        #region Валидация

        #endregion

        #region Страых партий

        #endregion




        #region DataPortal

        private void BeforeServer()
        {

        }

        private void AfterServer()
        {

        }
        #endregion

        #endregion
    }
}

/*
 * Requests a string result for an optional database file name and table name through the CSLA data
 * portal, which hands the command to the factory named in the ObjectFactory attribute. Execute
 * keeps a fixed order: permission check, construction, BeforeServer, portal call, AfterServer,
 * then Result is read from the returned object. Unlike the part-saving command, DbName and TbName
 * have public setters, so they can change after construction.
 */
using System;
using System.Security;
using Csla;
using Csla.Security;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.TableBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TableBigDataCommand : CommandBase<TableBigDataCommand>
    {


        /// <summary>
        /// Результат выполнения
        /// </summary>
        public static readonly PropertyInfo<string> ResultProperty = RegisterProperty<string>(p => p.Result);
        /// <summary>
        /// фильтр имя файла базы
        /// </summary>
        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(c => c.DbName);

        /// <summary>
        /// фильтр имя таблицы в базе
        /// </summary>
        public static readonly PropertyInfo<string> TbNameProperty = RegisterProperty<string>(c => c.TbName);
        /// <summary>
        /// Can the user execute this command?
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Both arguments default to null and are passed on unchanged, so Execute() with no
        /// arguments sends null names; the returned string is whatever the handler puts in Result,
        /// and null if it sets nothing.
        /// </summary>
        public static string Execute(string dbName = null, string tbName = null)
        {
            if (!CanExecuteCommand())
            {
                throw new SecurityException("Недостаточно прав для выполнения команды");
            }

            var cmd = new TableBigDataCommand(dbName, tbName);

            cmd.BeforeServer();

            // The returned command replaces cmd so that AfterServer and the Result read see the
            // server's outcome.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();

            return cmd.Result;
        }

        private TableBigDataCommand(string dbName = null, string tbName = null)
        {
            LoadProperty(DbNameProperty, dbName);
            LoadProperty(TbNameProperty, tbName);
        }

        #region Свойства

        /// <summary>
        /// Результат выполнения
        /// </summary>
        public string Result
        {
            get { return ReadProperty(ResultProperty); }
            // LoadProperty stores the value without running the authorization and rule checks that
            // SetProperty would apply.
            set { LoadProperty(ResultProperty, value); }
        }

        /// <summary>
        /// файла базы
        /// </summary>
        public string DbName
        {
            get { return ReadProperty(DbNameProperty); }
            set { LoadProperty(DbNameProperty, value); }
        }

        /// <summary>
        /// имя таблицы в базе
        /// </summary>
        public string TbName
        {
            get { return ReadProperty(TbNameProperty); }
            set { LoadProperty(TbNameProperty, value); }
        }

        #endregion Свойства

        #region Методы


        private void BeforeServer()
        {

        }


        private void AfterServer()
        {

        }

        #endregion Методы

    }
}

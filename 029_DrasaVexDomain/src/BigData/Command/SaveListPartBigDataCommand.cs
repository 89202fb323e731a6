/*
 * Saves a set of part strings, keyed by integer, for one document, database file name and table by
 * sending a command object through the CSLA data portal. The ObjectFactory attribute routes that
 * object to the named SQL Server factory class. The static Execute checks permission, builds the
 * command through the private constructor, runs BeforeServer, passes the command to the portal,
 * runs AfterServer and returns the Boolean Result from the object the portal gives back. The
 * inputs are stored once and exposed read-only; only Result has a setter.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Csla;
using Csla.Security;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.SaveListPartBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SaveListPartBigDataCommand : CommandBase<SaveListPartBigDataCommand>
    {
        /// <summary>
        /// фильтр Id документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(p => p.DocId);

        /// <summary>
        /// фильтр имя файла базы
        /// </summary>
        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(p => p.DbName);

        /// <summary>
        /// фильтр имя таблицы в базе
        /// </summary>
        public static readonly PropertyInfo<string> TbNameProperty = RegisterProperty<string>(c => c.TbName);

        /// <summary>
        /// Список отрезков и Part
        /// </summary>
        public static readonly PropertyInfo<Dictionary<int, string>> PartListProperty = RegisterProperty<Dictionary<int, string>>(p => p.PartList);

        /// <summary>
        /// Результат выполнения
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        /// <summary>
        /// Can the user execute this command?
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// The return value is whatever the portal handler leaves in Result, so if nothing sets it
        /// the caller gets the bool default, false.
        /// </summary>
        public static bool Execute(Guid doc, string dbname, string tbname, Dictionary<int, string> list)
        {
            // The permission check comes before the command is built or sent, so a refusal raises
            // SecurityException without contacting the portal.
            if (!CanExecuteCommand())
            {
                throw new SecurityException("Недостаточно прав для выполнения команды");
            }

            var cmd = new SaveListPartBigDataCommand(doc, dbname, tbname, list);

            cmd.BeforeServer();

            // The portal's return value replaces cmd, so AfterServer and the Result read act on
            // the instance that went through the server handler rather than the one built locally.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();

            return cmd.Result;
        }

        /// <summary>
        /// Private, so callers outside the class go through Execute; each value, including a null
        /// name or list, is stored as given.
        /// </summary>
        private SaveListPartBigDataCommand(Guid doc, string dbname, string tbname,  Dictionary<int, string> list)
        {
            LoadProperty(DocIdProperty, doc);
            LoadProperty(DbNameProperty, dbname);
            LoadProperty(TbNameProperty, tbname);
            LoadProperty(PartListProperty, list);
        }

        #region Свойства

        /// <summary>
        /// Id документа
        /// </summary>
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

        /// <summary>
        /// Имя файла базы
        /// </summary>
        public string DbName
        {
            get { return ReadProperty(DbNameProperty); }
        }

        /// <summary>
        /// Имя таблицы в базе
        /// </summary>
        public string TbName
        {
            get { return ReadProperty(TbNameProperty); }
        }

        /// <summary>
        /// Список отрезков и Part
        /// </summary>
        public Dictionary<int, string> PartList
        {
            get { return ReadProperty(PartListProperty); }
        }

        /// <summary>
        /// Результат выполнения
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            // LoadProperty writes the value without the authorization and rule checks that
            // SetProperty would run.
            set { LoadProperty(ResultProperty, value); }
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

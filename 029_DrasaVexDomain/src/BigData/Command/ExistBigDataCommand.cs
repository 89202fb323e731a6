/*
 * Sends a document id, a part name, and database and table names to the server through the CSLA
 * data portal, and returns the integer the server side stores in Result. Execute builds the
 * command with the private constructor and hands it to the factory named in the ObjectFactory
 * attribute. It then reads Result from the returned instance. Result is an int rather than a bool,
 * so what its values mean is decided by the factory, not by this class.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;


namespace DrasaVex.Domain.BigData.Command
{
    /// <summary>
    /// The factory is located from this assembly-qualified string at run time, so moving or
    /// renaming that class requires updating the string.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.ExistBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ExistBigDataCommand : CommandBase<ExistBigDataCommand>
    {
        #region Свойства

        #region Result

        /// <summary>
        /// Result stays 0 unless the server side loads another value, because an int managed
        /// property starts at its default.
        /// </summary>
        public static readonly PropertyInfo<int> ResultProperty = RegisterProperty<int>(p => p.Result);
        public int Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        #endregion

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set
            {
                LoadProperty(DocumentIdProperty, value);
            }
        }

        public static readonly PropertyInfo<string> PartNameProperty = RegisterProperty<string>(c => c.PartName);
        public string PartName
        {
            get { return ReadProperty(PartNameProperty); }
            set
            {
                LoadProperty(PartNameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(c => c.DbName);
        public string DbName
        {
            get { return ReadProperty(DbNameProperty); }
            set
            {
                LoadProperty(DbNameProperty, value);
            }
        }

        public static readonly PropertyInfo<string> TbNameProperty = RegisterProperty<string>(c => c.TbName);
        public string TbName
        {
            get { return ReadProperty(TbNameProperty); }
            set
            {
                LoadProperty(TbNameProperty, value);
            }
        }

        #endregion

        #region Авторизация

        /// <summary>
        /// Execute throws SecurityException when this returns false, before any server call.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute

        /// <summary>
        /// partName and dbName are required positional arguments. tbName may be omitted, and then
        /// it reaches the server as null.
        /// </summary>
        public static int Execute(Guid documentId, string partName, string dbName, string tbName = null)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new ExistBigDataCommand(documentId, partName, dbName, tbName);

            cmd.BeforeServer();
            // Result is read from the instance returned here, not from the one that was sent, so
            // the reassignment must stay.
            cmd = DataPortal.Execute<ExistBigDataCommand>(cmd);
            cmd.AfterServer();

            return cmd.Result;
        }

        private ExistBigDataCommand(Guid documentId, string partName, string dbName, string tbName)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(PartNameProperty, partName);
            LoadProperty(DbNameProperty, dbName);
            LoadProperty(TbNameProperty, tbName);
        }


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

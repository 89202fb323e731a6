/*
 * Sends a document id and optional database and table names to the server through the CSLA data
 * portal, and returns the bool the server side stores in Result. Execute builds the command with
 * the private constructor and passes it to the factory named in the ObjectFactory attribute. It
 * then reads Result from the instance that comes back.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain;

namespace DrasaVex.Domain.BigData.Command
{
    /// <summary>
    /// The factory is located from this assembly-qualified string at run time, so moving or
    /// renaming that class requires updating the string.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.ExistEditedBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ExistEditedBigDataCommand : CommandBase<ExistEditedBigDataCommand>
    {
        #region Свойства

        /// <summary>
        /// This bool managed property stays false until the server side loads a value.
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }


        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set
            {
                LoadProperty(DocumentIdProperty, value);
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
        /// Execute checks this before any server call, and a false result makes Execute throw
        /// SecurityException.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }
        
        #endregion

        #region Execute

        /// <summary>
        /// Both names default to null, so Execute(id) sends only the document id with null names.
        /// </summary>
        public static bool Execute(Guid documentId, string dbName = null, string tbName = null)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new ExistEditedBigDataCommand(documentId, dbName, tbName);

            cmd.BeforeServer();
            // cmd is replaced by the returned instance, so both AfterServer and the Result read
            // below see what the data portal brought back.
            cmd = DataPortal.Execute<ExistEditedBigDataCommand>(cmd);
            cmd.AfterServer();

            return cmd.Result;
        }

        private ExistEditedBigDataCommand(Guid documentId, string dbName, string tbName)
        {
            LoadProperty(DocumentIdProperty, documentId);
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

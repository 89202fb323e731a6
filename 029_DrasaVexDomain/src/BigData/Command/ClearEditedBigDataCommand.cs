/*
 * Asks the server, through the CSLA data portal, to run the operation its factory implements for
 * one document, optionally narrowed by database and table names. Execute builds the command with
 * the private constructor and hands it to the factory named in the ObjectFactory attribute. It
 * reads nothing back, so a caller learns of a failure only through an exception raised by the data
 * portal call.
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.ClearEditedBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ClearEditedBigDataCommand : CommandBase<ClearEditedBigDataCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            // Public setters mean these inputs can also be changed after construction, not only
            // through the constructor.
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

        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute

        /// <summary>
        /// dbName and tbName default to null and are loaded as null, so Execute(id) sends only the
        /// document id with empty names.
        /// </summary>
        public static void Execute(Guid documentId, string dbName = null, string tbName = null)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new ClearEditedBigDataCommand(documentId, dbName, tbName);

            cmd.BeforeServer();
            // cmd is replaced by the returned instance, so AfterServer runs on the object that
            // came back from the data portal.
            cmd = DataPortal.Execute<ClearEditedBigDataCommand>(cmd);
            cmd.AfterServer();
        }

        private ClearEditedBigDataCommand(Guid documentId, string dbName, string tbName)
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

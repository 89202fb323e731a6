/*
 * Retrieves a combined list for one document as an OiDataTable. Execute wraps the document id in a
 * command and sends it through the CSLA data portal to the factory named in the ObjectFactory
 * attribute. It then returns AccJoint from the command the portal sends back. The factory fills
 * AccJoint through its setter. DocumentId has no setter and keeps the value the private
 * constructor gave it.
 */
using System;
using System.Data;
using Csla;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Класс команды получения сводного списка документа
    /// </summary>
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.GetCrsListJointCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable()]
    public class GetCrsListJointCommand : CommandBase<GetCrsListJointCommand>
    {

        #region Methods


        #region CanExecuteCommand

        /// <summary>
        /// Проверка возможности выполнения команды
        /// </summary>
        /// <returns></returns>
        public static new bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public static OiDataTable Execute(Guid documentId)
        {
            // Because the constructor is private, this static method is the only way to create and
            // run the command. The permission check here therefore covers every call.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new GetCrsListJointCommand(documentId);
            cmd.BeforeServer();
            // AccJoint is read from the object the portal returns, so the call's result has to
            // replace cmd before AfterServer and the return.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.AccJoint;
        }
        #endregion

        #endregion

        #region Properties

        #region DocumentId
        /// <summary>
        /// Id Документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        /// <summary>
        /// Id Документа
        /// </summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
        }
        #endregion
        #region AccJoint
        /// <summary>
        /// DataTable для возврата результатов выборки
        /// </summary>
        public static readonly PropertyInfo<OiDataTable> AccJointProperty = RegisterProperty<OiDataTable>(c => c.AccJoint);
        /// <summary>
        /// Результаты выборки
        /// </summary>
        public OiDataTable AccJoint
        {
            get { return ReadProperty(AccJointProperty); }
            set { LoadProperty(AccJointProperty, value); }
        }
        #endregion
        #endregion

        #region Data Access

        #region Constructors

        private GetCrsListJointCommand(Guid documentId)
        {
            LoadProperty(DocumentIdProperty, documentId);
        }
        #endregion

        #endregion

        #region Extensibility Method Declaration

        /// <summary>
        /// This hook is called on the client just before the portal call. AfterServer runs just
        /// after the call, on the returned command. Both bodies are empty.
        /// </summary>
        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

        #endregion

    }

}

/*
 * Sends a document id and a form action to the server as a CSLA command. The static Execute checks
 * CanExecuteCommand, builds the command through the private constructor and hands it to
 * DataPortal.Execute. The server-side work is done by the factory type named in the ObjectFactory
 * attribute, so this class only carries the two values.
 */
using DrasaVex.Domain.Enums;
using System;

namespace DrasaVex.Domain.Document.Command
{
    using System.Security;
    using Csla;
    using Csla.Server;

    //! UpdateDocFormCommand
    /*! \brief Backend - команда обновления состояния формы документа. */
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.UpdateDocFormCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UpdateDocFormCommand : CommandBase<UpdateDocFormCommand>
    {
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

        /// <summary>
        /// Действие над формой
        /// </summary>
        public static readonly PropertyInfo<ObsoleteDocFormActions> DocFormActionProperty = RegisterProperty<ObsoleteDocFormActions>(c => c.DocFormAction);
        public ObsoleteDocFormActions DocFormAction
        {
            get { return ReadProperty(DocFormActionProperty); }
        }

        /// <summary>
        /// Returns true unconditionally, so Execute goes on to the data portal for every caller.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Guid docId, ObsoleteDocFormActions action)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды UpdateDocFormCommand.");

            UpdateDocFormCommand cmd = new UpdateDocFormCommand(docId, action);
            cmd = DataPortal.Execute(cmd);
        }

        /// <summary>
        /// Private, so instances come only from Execute. Values go in through LoadProperty because
        /// the public properties have getters only and no setters.
        /// </summary>
        private UpdateDocFormCommand(Guid docId, ObsoleteDocFormActions action)
        {
            LoadProperty(DocFormActionProperty, action);
            LoadProperty(DocIdProperty, docId);
        }
    }
}

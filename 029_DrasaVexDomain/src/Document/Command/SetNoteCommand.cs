/*
 * Carries a document id and a note text through the CSLA data portal to the factory named in
 * ObjectFactory, then returns the Rez flag from the returned command. Execute is the only entry
 * point, because the constructor is private and both input properties have private setters.
 */
using Csla;
using Csla.Server;
using System;
using System.Security;

namespace DrasaVex.Domain.Document.Command
{
    /// <summary>
    /// Команда для проставления документу примечания пользователя
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.SetNoteCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SetNoteCommand : CommandBase<SetNoteCommand>
    {
        /// <summary>
        /// The private setter plus the constructor's LoadProperty fix DocumentId when the command
        /// is created. Callers cannot change it afterward.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> DocumentIdProperty = RegisterProperty<System.Guid>(c => c.DocumentId);
        public System.Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        /// <summary>
        /// The note is passed as given. This class does not check it for null or empty values.
        /// </summary>
        public static readonly PropertyInfo<string> NoteProperty = RegisterProperty<string>(c => c.Note);
        public string Note
        {
            get { return ReadProperty(NoteProperty); }
            private set { LoadProperty(NoteProperty, value); }
        }

        /// <summary>
        /// Rez is a bool, so it stays false unless the portal side sets it to true.
        /// </summary>
        public static readonly PropertyInfo<bool> RezProperty = RegisterProperty<bool>(c => c.Rez);
        public bool Rez
        {
            get { return ReadProperty(RezProperty); }
            set { LoadProperty(RezProperty, value); }
        }

        /// <summary>
        /// Always returns true. This makes the SecurityException in Execute unreachable as written.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(System.Guid documentId, string note)
        {
            if (!CanExecuteCommand())
            {
                throw new SecurityException("Недостаточно прав для выполнения команды");
            }

            var cmd = new SetNoteCommand(documentId, note);
            cmd.BeforeServer();
            // Rez must be read from the instance the portal returns. The local cmd never has it
            // set.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();

            return cmd.Rez;
        }

        private SetNoteCommand(System.Guid documentId, string note)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(NoteProperty, note);
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}

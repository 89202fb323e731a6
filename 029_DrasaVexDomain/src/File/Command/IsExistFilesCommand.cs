/*
 * Asks the server side, through the CSLA data portal, whether files of a given attached type exist
 * for a document, and returns the answer as a bool. Execute builds the command from the two inputs
 * and passes it to the factory named in the ObjectFactory attribute. It then reads Result from the
 * object that the portal returns.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using System;
using System.Security;

namespace DrasaVex.Domain.File.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Command.IsExistFilesCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsExistFilesCommand : CommandBase<IsExistFilesCommand>
    {
        public static readonly PropertyInfo<Boolean> ResultProperty = RegisterProperty<Boolean>(p => p.Result);
        public Boolean Result
        {
            get { return ReadProperty<Boolean>(ResultProperty); }
            // Result has a public setter, backed by LoadProperty, so server-side code can store
            // the answer without rule checks. If nothing sets it, it stays false.
            set { LoadProperty(ResultProperty, value); }
        }
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }
        public static readonly PropertyInfo<AttachedFileType> FileTypeProperty = RegisterProperty<AttachedFileType>(c => c.FileType);
        public AttachedFileType FileType
        {
            get { return ReadProperty(FileTypeProperty); }
            private set { LoadProperty(FileTypeProperty, value); }
        }

        public static bool CanExecuteCommand()
        {
            return true;
        }
        public static bool Execute(Guid documentId, AttachedFileType fieType)
        {
            if (!CanExecuteCommand()) { throw new SecurityException("Недостаточно прав для выполнения команды"); }
            var cmd = new IsExistFilesCommand(documentId, fieType);
            cmd.BeforeServer();
            cmd = DataPortal.Execute<IsExistFilesCommand>(cmd);
            cmd.AfterServer();
            // Result is read from the returned command rather than the one built above, because
            // that is the instance the server filled.
            return cmd.Result;
        }

        /// <summary>
        /// The constructor is private, so a command is only built by Execute. LoadProperty stores
        /// both inputs without authorization or rules.
        /// </summary>
        private IsExistFilesCommand(Guid documentId, AttachedFileType fieType)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(FileTypeProperty, fieType);
        }

        /// <summary>
        /// These hide the CommandBase members of the same name, so the calls in Execute bind to
        /// these private methods.
        /// </summary>
        private new void BeforeServer()
        {
        }

        private new void AfterServer()
        {
        }
    }
}

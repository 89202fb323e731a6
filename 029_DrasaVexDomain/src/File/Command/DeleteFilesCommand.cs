/*
 * Asks the server side, through the CSLA data portal, to delete the files of one attached type for
 * one document. The static Execute is the only way to create and run the command, because the
 * constructor is private. Execute checks permission, builds the command from the document id and
 * file type, and sends it through the portal to the factory named in the ObjectFactory attribute.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using System;
using System.Security;

namespace DrasaVex.Domain.File.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Command.DeleteFilesCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DeleteFilesCommand : CommandBase<DeleteFilesCommand>
    {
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
        public static void Execute(Guid documentId, AttachedFileType fieType)
        {
            if (!CanExecuteCommand()) { throw new SecurityException("Недостаточно прав для выполнения команды"); }
            var cmd = new DeleteFilesCommand(documentId, fieType);
            cmd.BeforeServer();
            // The command is replaced by the object that the portal returns, which is the instance
            // the server side worked on.
            cmd = DataPortal.Execute<DeleteFilesCommand>(cmd);
            cmd.AfterServer();
        }

        /// <summary>
        /// Values go in with LoadProperty, which sets them without running rules or marking the
        /// object dirty.
        /// </summary>
        private DeleteFilesCommand(Guid documentId, AttachedFileType fieType)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(FileTypeProperty, fieType);
        }

        /// <summary>
        /// This method and AfterServer hide the CommandBase members of the same name, so the calls
        /// in Execute bind to these private methods.
        /// </summary>
        private new void BeforeServer()
        {
        }

        private new void AfterServer()
        {
        }
    }
}

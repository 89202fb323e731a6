/*
 * Carries a document id and two flags to a server-side factory that does the work through CSLA's
 * data portal. The static Execute is the only way to create the command. It checks
 * CanExecuteCommand, loads the three values through the private constructor, and then runs
 * BeforeServer, the data portal call and AfterServer in that order. Nothing is returned to the
 * caller.
 */
namespace DrasaVex.Domain.CrsDocument.Command
{
    using System;
    using System.Security;
    using Csla;
    using Csla.Server;

    /// <summary>
    /// With the ObjectFactory attribute, the data portal hands the command to the named factory
    /// type rather than to data access code in this class.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.ClearCrsTableCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ClearCrsTableCommand : CommandBase<ClearCrsTableCommand>
    {
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public static readonly PropertyInfo<bool> IsClearProperty = RegisterProperty<bool>(c => c.IsClear);
        public static readonly PropertyInfo<bool> IsAddProperty = RegisterProperty<bool>(c => c.IsAdd);
        
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Guid documentId, bool isClear, bool isAdd)
        {
            // Execute builds the command only after this check passes; if it returned false, a
            // SecurityException would be thrown and no server call made.
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            var cmd = new ClearCrsTableCommand(documentId, isClear, isAdd);
            cmd.BeforeServer();
            // The data portal returns a separate command instance, and it replaces cmd so that
            // AfterServer runs on the server's result rather than on the local object.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            
            
        }

        private ClearCrsTableCommand(Guid documentId, bool isClear, bool isAdd)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(IsClearProperty, isClear);
            LoadProperty(IsAddProperty, isAdd);
        }

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public bool IsClear
        {
            get { return ReadProperty(IsClearProperty); }
            // IsClear and IsAdd have public setters, unlike DocumentId, so they can still be
            // changed after construction and before the data portal call.
            set { LoadProperty(IsClearProperty, value); }

        }
        public bool IsAdd
        {
            get { return ReadProperty(IsAddProperty); }
            set { LoadProperty(IsAddProperty, value); }
        }

        
        private void BeforeServer()
        {

        }

        private void AfterServer()
        {
            
        }
        
        #region data access

        #endregion


    }
}

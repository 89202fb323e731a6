/*
 * Asks the server, through the CSLA data portal and the factory named in the ObjectFactory
 * attribute, whether a part of a document is empty, and returns the server's boolean answer. The
 * document is identified by a Guid and the part by a code string. Execute fills both inputs
 * through the private constructor, runs the command and reads Result from the instance the portal
 * returns.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security;

namespace DrasaVex.Domain.BigData.Command
{
	[Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.IsEmptyPartBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class IsEmptyPartBigDataCommand : CommandBase<IsEmptyPartBigDataCommand>
	{
        #region Свойства

        /// <summary>
        /// Answer flag read from the returned command; false is also what it reads when nothing
        /// sets it.
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
            set { LoadProperty(PartCodeProperty, value); }
        }

        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            // Returns true for every caller, so Execute never throws the SecurityException as
            // written.
            return true;
        }

	    /// <summary>Выполнить команду</summary>
	    public static bool Execute(Guid documentId,string partCode)
	    {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            var cmd = new IsEmptyPartBigDataCommand(documentId,partCode);
            cmd.BeforeServer();
            // Reassigning cmd matters: Result is taken from the returned command, not from the one
            // built above.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
	    }

        private IsEmptyPartBigDataCommand(Guid documentId, string partCode)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(PartCodeProperty, partCode);
        }

        private void BeforeServer()
        {
            
        }

        private void AfterServer()
        {
           
        }
	    #endregion
	}
}

using Csla;
using Csla.Server;
using System;
using System.Security;

namespace DrasaVex.Domain.UniInterfaceTable.Command
{
    /// <summary>
    /// Starts on the server the export to the client of the unload with the given id.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command.ExportToClientCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ExportToClientCommand : CommandBase<ExportToClientCommand>
    {
        #region Business Properties

        /// <summary>
        /// UnloadId is read-only and is set only by the constructor, so the command cannot be
        /// retargeted after it is created.
        /// </summary>
        public static readonly PropertyInfo<int> UnloadIdProperty = RegisterProperty<int>(c => c.UnloadId);
        public int UnloadId
        {
            get { return ReadProperty(UnloadIdProperty); }
        }

        #endregion

        #region Common

        /// <summary>
        /// Gets a value indicating whether the current user is authorized to execute the command.
        /// </summary>
        /// <returns>
        /// true if the user can execute the command, otherwise false.
        /// </returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Int32 unloadId)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

            var cmd = new ExportToClientCommand(unloadId);
            cmd.BeforeServer();

            // The returned instance replaces cmd so that AfterServer runs on the object that came
            // back from the server.
            cmd = Csla.DataPortal.Execute(cmd);
            cmd.AfterServer();
        }
       
        #endregion

        #region  Constructors

        /// <summary>
        /// Parameterless constructor kept for the data portal.
        /// </summary>
        private ExportToClientCommand()
        { }

        public ExportToClientCommand(Int32 unloadId)
        {
            LoadProperty(UnloadIdProperty, unloadId);
        }

        #endregion

        #region Client-side methods

        /// <summary>
        /// The method invoked before call to the server's code
        /// </summary>
        private void BeforeServer()
        { }

        /// <summary>
        /// The method invoked after call to the server's code
        /// </summary>
        private void AfterServer()
        { }

        #endregion

    }
}

/*
 * CSLA command that runs through the data portal, routed by ObjectFactory to a named server
 * factory, and returns a result string. The private constructor leaves static Execute as the entry
 * point. Execute checks CanExecuteCommand, runs the empty BeforeServer hook, sends the command,
 * runs AfterServer on the returned instance and reads Rezult.
 */
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Security;
using System;
using System.Security;
using Csla.Server;

namespace DrasaVex.Domain.Favorite.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Favorite.Command.KillAllFavoritesCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KillAllFavoritesCommand : CommandBase<KillAllFavoritesCommand>
    {
        #region Properies

        public static readonly PropertyInfo<string> RezultProperty = RegisterProperty(c => c.Rezult);
        #endregion

        public static bool CanExecuteCommand()
        {
            return true;
                }

        public static string Execute()
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new KillAllFavoritesCommand();
            cmd.BeforeServer();
            // Rezult is read from the instance DataPortal.Execute returns, so reassigning cmd is
            // what carries the server's result back.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Rezult;
        }

        private KillAllFavoritesCommand()
        {
        }

        #region Properties

        public string Rezult
        {
            get { return ReadProperty(RezultProperty); }
            set { LoadProperty(RezultProperty, value); }
        }

        #endregion

        #region Client Side Code

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

        #endregion Client Side Code
    }
}

/*
 * Fetches the cell list of one sub-document through the CSLA data portal. Execute builds a command
 * carrying the sub-document id and database name, then sends it through DataPortal.Execute. It
 * returns the PfrCells value of the command instance that comes back. The ObjectFactory attribute
 * names the server-side factory type that the portal uses to run the command.
 */
using System;
using System.Security;

using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using System.ComponentModel.DataAnnotations;
using Csla.Rules;
using Csla.Rules.CommonRules;

using DrasaVex.Domain.Pfr.PfrCell.Info;
using System.Security.Permissions;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Pfr.PfrSubdoc.Criteria;


namespace DrasaVex.Domain.Pfr.PfrCell.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrCell.Command.SelectPfrCellCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SelectPfrCellCommand : CommandBase<SelectPfrCellCommand>
    {
        #region Свойства и поля

        public static readonly PropertyInfo<Int64> SubdocIdProperty =
            RegisterProperty<Int64>(c => c.SubdocId);

        public static readonly PropertyInfo<string> DbNameProperty =
            RegisterProperty<string>(c => c.DbName);

        public static readonly PropertyInfo<PfrCellList> PfrCellsProperty =
            RegisterProperty<PfrCellList>(c => c.PfrCells);

        #endregion

        #region Сервисные методы

        /// <summary>
        /// Execute checks this before doing anything else and throws SecurityException when it
        /// returns false; as written it returns true.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static PfrCellList Execute(long subdocId, string dbName)
        {
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

            // The constructor is private, so Execute is the only way to create and run this
            // command.
            var cmd = new SelectPfrCellCommand(subdocId, dbName);

            cmd.BeforeServer();

            // The instance returned by the portal must replace the local one, because results are
            // loaded onto the object the portal hands back, not necessarily the one passed in.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();

            // Null unless something loaded PfrCells on the returned instance.
            return cmd.PfrCells;
        }


        private SelectPfrCellCommand(long subdocId, string dbName)
        {
            // LoadProperty stores values without running business or authorization rules, so the
            // command is built in any state.
            LoadProperty(SubdocIdProperty, subdocId);
            LoadProperty(DbNameProperty, dbName);
        }

        public Int64 SubdocId
        {
            get { return this.ReadProperty(SubdocIdProperty); }
            private set { this.LoadProperty(SubdocIdProperty, value); }
        }

        public string DbName
        {
            get { return this.ReadProperty(DbNameProperty); }
            set { this.LoadProperty(DbNameProperty, value); }
        }

        /// <summary>
        /// PfrCellsProperty is registered, so this list travels with the command in both directions
        /// of the portal trip.
        /// </summary>
        public PfrCellList PfrCells
        {
            get { return this.ReadProperty(PfrCellsProperty); }
            set { this.LoadProperty(PfrCellsProperty, value); }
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

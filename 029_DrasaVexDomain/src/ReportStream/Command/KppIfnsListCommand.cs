/*
 * Fetches a list of ReportStreamForlList entries for one taxpayer and one report stream type from
 * the server. Execute packs both values into the command through the private constructor and sends
 * it via DataPortal.Execute to the factory named in the ObjectFactory attribute. It then returns
 * the List property of the returned command, with empty BeforeServer and AfterServer hooks around
 * the call.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStream.Command
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command.KppIfnsListCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KppIfnsListCommand : CommandBase<KppIfnsListCommand>
    {
        #region "Properties"
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
RegisterProperty<Guid>(p => p.TaxPayerId);

        public static readonly PropertyInfo<ReportStreamType> StreamTypeProperty =
    RegisterProperty<ReportStreamType>(p => p.StreamType);

        /// <summary>
        /// Registered as a plain generic List, so the command carries the server's rows as a single
        /// property value, and it keeps its registered default until something assigns it.
        /// </summary>
        public static readonly PropertyInfo<List<ReportStreamForlList>> ListProperty =
            RegisterProperty<List<ReportStreamForlList>>(p => p.List);
        #endregion

        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static List<ReportStreamForlList> Execute(Guid taxPayerId, ReportStreamType streamType)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");
            }

            var cmd = new KppIfnsListCommand(taxPayerId, streamType);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            // Returns the list from the portal's returned instance, because the local command
            // built above never has List loaded.
            return cmd.List;
        }

        private KppIfnsListCommand(Guid taxPayerId, ReportStreamType streamType)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(StreamTypeProperty, streamType);
        }

        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
            set { LoadProperty(TaxPayerIdProperty, value); }
        }

        public ReportStreamType StreamType
        {
            get { return ReadProperty(StreamTypeProperty); }
            set { LoadProperty(StreamTypeProperty, value); }
        }

        public List<ReportStreamForlList> List
        {
            get { return ReadProperty(ListProperty); }
            set { LoadProperty(ListProperty, value); }
        }

        private void BeforeServer()
        {

        }

        private void AfterServer()
        {
        }
    }
}

/*
 * Fetches a list of logged events from the server side, filtered by a date range and an optional
 * document, through the CSLA data portal and the factory named in the ObjectFactory attribute.
 * Execute puts the three filters on a new command, sends it synchronously and returns the
 * EventList that the server side set on the returned command.
 */
using System;
using System.Security;
using Csla;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.EventLog.Event;

namespace DrasaVex.Domain.EventLog.Command
{
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command.GetEventListCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetEventListCommand : CommandBase<GetEventListCommand>
    {

        #region Business Methods


        public static readonly PropertyInfo<DateTime?> EndDateProperty = RegisterProperty(c => c.EndDate);
        public DateTime? EndDate
        {
            get { return ReadProperty(EndDateProperty); }
            set { LoadProperty(EndDateProperty, value); }
        }

        public static readonly PropertyInfo<DateTime?> BeginDateProperty = RegisterProperty(c => c.BeginDate);
        public DateTime? BeginDate
        {
            get { return ReadProperty(BeginDateProperty); }
            set { LoadProperty(BeginDateProperty, value); }
        }

        /// <summary>
        /// The constructor leaves this unset; the server side fills it before the command comes
        /// back.
        /// </summary>
        public static readonly PropertyInfo<OiDataList<OneEvent>> EventListProperty = RegisterProperty(c => c.EventList);
        public OiDataList<OneEvent> EventList
        {
            get { return ReadProperty(EventListProperty); }
            set { LoadProperty(EventListProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> DocIdProperty = RegisterProperty(c => c.DocId);
        public Guid? DocId
        {
            get { return ReadProperty(DocIdProperty); }
            set { LoadProperty(DocIdProperty, value); }
        }

        #endregion

        #region Authorization Rules
        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Execute methods

        /// <summary>
        /// Any of the three arguments may be null, and each is passed to the server side as given.
        /// </summary>
        public static OiDataList<OneEvent> Execute(DateTime? bDate, DateTime? eDate, Guid? docId)
        {
            //Проверка безопаованости и корректности
            if (!CanExecuteCommand()) throw new SecurityException("Недостаточно полномочий для выполнения команды");
            var cmd = new GetEventListCommand(bDate, eDate, docId);
            cmd.BeforeServer();

            // EventList is read from the command the data portal returns, which is the one the
            // server side filled, so cmd is reassigned here.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();
            return cmd.EventList;
        }

        #endregion

        #region DataAccess

        /// <summary>
        /// LoadProperty sets the filters without authorization or rule checks. The constructor is
        /// private, so commands are built only inside Execute.
        /// </summary>
        private GetEventListCommand(DateTime? bDate, DateTime? eDate, Guid? docId)
        { LoadProperty(BeginDateProperty, bDate); LoadProperty(EndDateProperty, eDate); LoadProperty(DocIdProperty, docId); }


        #endregion

        #region Events
        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }


}

/*
 * Records one event in the log by sending its details to the server side through the CSLA data
 * portal, where the factory named in the ObjectFactory attribute handles it. Execute and
 * ExecuteAsynch load the same six values through the private constructor and differ only in
 * whether the caller waits for the portal call. Neither reads a result back from the command.
 */
using System;
using System.Security;
using Csla;

namespace DrasaVex.Domain.EventLog.Command
{
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EventLog.Command.RegEventCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RegEventCommand : CommandBase<RegEventCommand>
    {

        #region Business Methods

        public static readonly PropertyInfo<DateTime> EventDateProperty = RegisterProperty(c => c.EventDate);
        public DateTime EventDate
        {
            get { return ReadProperty(EventDateProperty); }
            set { LoadProperty(EventDateProperty, value); }
        }

        public static readonly PropertyInfo<EventType> EventTypeProperty = RegisterProperty(c => c.EventType);
        public EventType EventType
        {
            get { return ReadProperty(EventTypeProperty); }
            set { LoadProperty(EventTypeProperty, value); }
        }

        /// <summary>
        /// Nullable, so an event need not be tied to a user; the same holds for EventDoc.
        /// </summary>
        public static readonly PropertyInfo<Guid?> EventUserProperty = RegisterProperty(c => c.EventUser);
        public Guid? EventUser
        {
            get { return ReadProperty(EventUserProperty); }
            set { LoadProperty(EventUserProperty, value); }
        }

        public static readonly PropertyInfo<string> EventHostProperty = RegisterProperty(c => c.EventHost);
        public string EventHost
        {
            get { return ReadProperty(EventHostProperty); }
            set { LoadProperty(EventHostProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> EventDocProperty = RegisterProperty(c => c.EventDoc);
        public Guid? EventDoc
        {
            get { return ReadProperty(EventDocProperty); }
            set { LoadProperty(EventDocProperty, value); }
        }

        /// <summary>
        /// Optional free text; it is null when the caller leaves out the last argument of Execute
        /// or ExecuteAsynch.
        /// </summary>
        public static readonly PropertyInfo<string> OthersInfoProperty = RegisterProperty(c => c.OthersInfo);
        public string OthersInfo
        {
            get { return ReadProperty(OthersInfoProperty); }
            set { LoadProperty(OthersInfoProperty, value); }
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
        /// Fire-and-forget form: DataPortal.ExecuteAsync returns a task that is not awaited, so
        /// AfterServer runs as soon as the call has started, and the caller does not see when the
        /// server side finishes.
        /// </summary>
        public static void ExecuteAsynch(DateTime eDate, EventType eType, Guid? eUser, string eHost, Guid? eDoc, string othersInfo = null)
        {
            //Проверка безопаованости и корректности
            if (!CanExecuteCommand()) throw new SecurityException("Недостаточно полномочий для выполнения команды");
            var cmd = new RegEventCommand(eDate,eType,eUser,eHost,eDoc, othersInfo);
            cmd.BeforeServer();

            DataPortal.ExecuteAsync(cmd);

            cmd.AfterServer();
        }
        /// <summary>
        /// Blocking form: the caller waits until the server side has handled the command. The
        /// returned command is not kept, because nothing is read back from it.
        /// </summary>
        public static void Execute(DateTime eDate, EventType eType, Guid? eUser, string eHost, Guid? eDoc, string othersInfo = null)
        {
            //Проверка безопаованости и корректности
            if (!CanExecuteCommand()) throw new SecurityException("Недостаточно полномочий для выполнения команды");
            var cmd = new RegEventCommand(eDate, eType, eUser, eHost, eDoc, othersInfo);
            cmd.BeforeServer();

            DataPortal.Execute(cmd);

            cmd.AfterServer();
        }
        #endregion

        #region DataAccess

        /// <summary>
        /// Sets all six values with LoadProperty, bypassing authorization and rule checks. The
        /// constructor is private, so commands are built only by the two static methods.
        /// </summary>
        private RegEventCommand(DateTime eDate, EventType eType, Guid? eUser, string eHost, Guid? eDoc, string othersInfo = null)
        {
            LoadProperty(EventDateProperty, eDate);
            LoadProperty(EventTypeProperty, eType);
            LoadProperty(EventUserProperty, eUser);
            LoadProperty(EventHostProperty, eHost);
            LoadProperty(EventDocProperty, eDoc);
            LoadProperty(OthersInfoProperty,othersInfo);
        }


        #endregion

        #region Events
        private void BeforeServer() { }

        private void AfterServer() { }

        #endregion
    }


}

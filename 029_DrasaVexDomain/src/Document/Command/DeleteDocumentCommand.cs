  /*
   * Deletes one document on the server, identified by an id passed as a string, and logs and
   * announces the deletion. Execute parses the id to a Guid and starts an asynchronous event-log
   * entry with the current user keys. It then runs the command through the CSLA data portal to the
   * factory named in ObjectFactory, and afterwards publishes a DocumentAlteredEvent of type
   * Deleted. The event args are built before the server call but published only after it returns.
   */
  using System;
  using System.Security;
  using Csla;
  using Csla.Server;
  using DrasaVex.CoreLib;
  using DrasaVex.Domain.EventLog.Command;
  using DrasaVex.Domain.Events;
  using DrasaVex.Domain.Security;

  namespace DrasaVex.Domain.Document.Command
  {
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.DeleteDocumentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class DeleteDocumentCommand : CommandBase<DeleteDocumentCommand>
      {
          #region Свойства команды

          public static readonly PropertyInfo<string> ReportIdProperty = RegisterProperty<string>(c => c.ReportId);
          public string ReportId
          {
              get { return ReadProperty(ReportIdProperty); }
          }

          #endregion

          #region Методы

          private DeleteDocumentCommand(string reportId)
          {
              this.LoadProperty(ReportIdProperty, reportId);
          }
          #endregion

          #region Factory Methods


          public static bool CanExecuteCommand()
          {
              return true;
          }


          public static void Execute(
              string reportId
              )
          {
              if (!CanExecuteCommand())
              {
                  throw new Exception();
              }

              var cmd = new DeleteDocumentCommand(reportId);

              // If reportId is null or not a Guid string, TryParse leaves tryGuid as Guid.Empty.
              // The string itself still goes to the server unchanged.
              Guid tryGuid;
              Guid.TryParse(reportId, out tryGuid);
              var args = new DocumentAlteredEvent.Args(EntityAlterationType.Deleted, tryGuid);
              #region Perform_BeforeServer
              // The log entry is started before the delete runs, stamped with the local
              // DateTime.Now and the parsed id. It is requested whether or not the server call
              // later succeeds.
              RegEventCommand.ExecuteAsynch(DateTime.Now,
                    EventLog.EventType.LogDeleteDoc,
                    ApplicationContext.ClientContext.GetUserKey(),
                    ApplicationContext.ClientContext.GetDomainUserOsKey(), tryGuid, null);
              BeforeServer();
              cmd = DataPortal.Execute(cmd);
              #endregion

              AfterServer();
              // Publishing is skipped for an unparsable id, because tryGuid is then empty. For
              // example, "abc" is sent to the server as a string but raises no event.
              if (!tryGuid.IsEmpty())
              {
                  DocumentAlteredEvent.PublishMe(args);
              }
          }

          #endregion
          //---------------------------------
          #region ServerSideOnly methods

          private static void AfterServer()
          {
          }

          private static void BeforeServer()
          {
          }
          #endregion
      }
  }

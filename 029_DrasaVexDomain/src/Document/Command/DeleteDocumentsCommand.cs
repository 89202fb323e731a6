  /*
   * Deletes a list of documents in one server call, after logging and announcing each one. Execute
   * builds the command from the id list and writes one event-log entry per id synchronously. It
   * then publishes a Deleted DocumentAlteredEvent for each non-empty id, and only after that runs
   * the command through the CSLA data portal to the factory named in ObjectFactory. The command
   * holds the same List<Guid> instance that Execute iterates.
   */
  using System;
  using System.Collections.Generic;
  using Csla;
  using Csla.Server;
  using DrasaVex.CoreLib;
  using DrasaVex.Domain.EventLog.Command;
  using DrasaVex.Domain.Events;
  using DrasaVex.Domain.Security;

  namespace DrasaVex.Domain.Document.Command
  {
      /// <summary>
      /// Предназначен для удаления списка документов
      /// </summary>
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.DeleteDocumentsCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class DeleteDocumentsCommand : CommandBase<DeleteDocumentsCommand>
      {
          #region Properties
          /// <summary>
          /// The list is stored as given. A null list fails in Execute's first loop, before
          /// anything reaches the server.
          /// </summary>
          public static readonly PropertyInfo<List<Guid>> DocIdsProperty = RegisterProperty<List<Guid>>(c => c.DocIds);
          /// <summary>
          /// Список идентификаторов документов
          /// </summary>
          public List<Guid> DocIds
          {
              get
              {
                  return ReadProperty(DocIdsProperty);
              }
          }
          #endregion

          #region Methods

          private DeleteDocumentsCommand(List<Guid> docIds )
          {
              this.LoadProperty(DocIdsProperty, docIds);
          }
          #endregion

          //---------------------------------
          #region Factory Methods

          public static bool CanExecuteCommand()
          {
              return true;
          }
          public static void Execute(List<Guid> docIds)
          {
              if (!CanExecuteCommand())
              {
                  throw new Exception();
              }

              var cmd = new DeleteDocumentsCommand(docIds);

              foreach (var id in docIds)
              {
                  // Each id is logged with its own synchronous call before any deletion happens.
                  // For three ids that means three log calls, then one delete.
                  RegEventCommand.Execute(DateTime.Now,
                        EventLog.EventType.LogDeleteDoc,
                        ApplicationContext.ClientContext.GetUserKey(),
                        ApplicationContext.ClientContext.GetDomainUserOsKey(), id, null);
              }


              // Events are published before the data portal call, so subscribers hear of each
              // deletion before the server performs it.
              foreach (var id in docIds)
              {
                  var args = new DocumentAlteredEvent.Args(EntityAlterationType.Deleted, id);
                  // Empty ids still get a log entry above but raise no event here. Duplicate ids
                  // are logged and announced once per occurrence.
                  if (!id.IsEmpty())
                  {
                      DocumentAlteredEvent.PublishMe(args);
                  }
              }

              #region Perform_BeforeServer
              BeforeServer();
              cmd = DataPortal.Execute(cmd);
              #endregion

              AfterServer();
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

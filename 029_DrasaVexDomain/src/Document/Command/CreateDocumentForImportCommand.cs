  /*
   * Creates a document for import on the server and announces it. Execute wraps a DocumentEdit in
   * a command and runs it through the CSLA data portal to the factory named in ObjectFactory. It
   * then reads the new document's Guid from Result. When that Guid is not empty, a
   * DocumentAlteredEvent of type Created is published so listeners learn of the new document. The
   * Guid is returned either way.
   */
  using System;
  using System.Security;
  using Csla;
  using Csla.Server;
  using DrasaVex.CoreLib;
  using DrasaVex.Domain.Document.Edit;
  using DrasaVex.Domain.Events;

  namespace DrasaVex.Domain.Document.Command
  {
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.CreateDocumentForImportCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class CreateDocumentForImportCommand : CommandBase<CreateDocumentForImportCommand>
      {
          #region Свойства

          /// <summary>
          /// Doc carries the whole editable document to the factory as part of the command.
          /// </summary>
          public static readonly PropertyInfo<DocumentEdit> DocProperty = RegisterProperty<DocumentEdit>(c => c.Doc);
          public DocumentEdit Doc
          {
              get { return ReadProperty(DocProperty); }
              set { LoadProperty(DocProperty, value); }
          }

          /// <summary>
          /// Result holds the id of the created document and stays Guid.Empty if the factory does
          /// not set it.
          /// </summary>
          public static readonly PropertyInfo<Guid> ResultProperty = RegisterProperty<Guid>(p => p.Result);
          public Guid Result
          {
              get { return ReadProperty(ResultProperty); }
              set { LoadProperty(ResultProperty, value); }
          }

          #endregion

          #region Методы

          private CreateDocumentForImportCommand(DocumentEdit aDoc)
          {
              LoadProperty(DocProperty, aDoc);
          }

          #endregion

          #region Factory Methods

          public static bool CanExecuteCommand()
          {
              return true;
          }

          public static Guid Execute(DocumentEdit aDoc)
          {
              if (!CanExecuteCommand())
              {
                  throw new SecurityException("Not authorized to execute command");
              }

              var cmd = new CreateDocumentForImportCommand(aDoc);
              cmd.BeforeServer();
              cmd = DataPortal.Execute(cmd);
              cmd.AfterServer();
              // The event is published only after the portal call returns and only for a non-empty
              // id. A create that yields no id therefore raises no notification, yet its empty
              // Guid is still returned.
              if (!cmd.Result.IsEmpty())
                  DocumentAlteredEvent.PublishMe(EntityAlterationType.Created, cmd.Result);
              return cmd.Result;
          }

          #endregion

          #region Методы выполняющиеся на сервере

          private void BeforeServer()
          {
              //начало выполнения на сервере
          }

          private void AfterServer()
          {
              //завершение выполения на сервере
          }

          #endregion
      }
  }

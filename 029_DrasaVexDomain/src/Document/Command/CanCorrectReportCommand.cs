  /*
   * Asks the server whether a report document can be corrected. Execute wraps the document id in a
   * command and runs it through the CSLA data portal to the factory named in the ObjectFactory
   * attribute. It then returns the Boolean the factory leaves in Result. Instances are created
   * only inside Execute, so DocumentId is fixed before the round trip.
   */
  using System;
  using System.Security;
  using Csla;
  using Csla.Server;
  using DrasaVex.CoreLib;

  namespace DrasaVex.Domain.Document.Command
  {
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.CanCorrectReportCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class CanCorrectReportCommand : CommandBase<CanCorrectReportCommand>
      {
          #region Свойства

          /// <summary>
          /// Result is false until the server side sets it, because an unset bool property reads as
          /// its default.
          /// </summary>
          public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
          public bool Result
          {
              get { return ReadProperty(ResultProperty); }
              set { LoadProperty(ResultProperty, value); }
          }

          #endregion

          #region Карточка документа

          public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(p => p.DocumentId);
          public Guid DocumentId
          {
              get { return ReadProperty(DocumentIdProperty); }
              private set { LoadProperty(DocumentIdProperty, value); }
          }

          #endregion

          #region Методы

          /// <summary>
          /// LoadProperty stores the id directly, without going through the private setter.
          /// </summary>
          private CanCorrectReportCommand(Guid documentId)
          {
              LoadProperty(DocumentIdProperty, documentId);
          }

          #endregion

          #region Вызов фабрики

          public static bool CanExecuteCommand()
          {
              return true;
          }

          public static bool Execute(Guid documentId )
          {
              if (!CanExecuteCommand()) throw new SecurityException("Недостаточно прав для выполнения команды");
              var command = new CanCorrectReportCommand(documentId);
              command.BeforeServer();
              // The reassignment is required, because Result has to be read from the object
              // DataPortal.Execute returns, not from the one created above.
              command = DataPortal.Execute(command);
              command.AfterServer();
              return command.Result;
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

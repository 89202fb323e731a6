  /*
   * Clears one part of a document on the server. Execute packs the document id and part code into
   * a command and runs it through the CSLA data portal to the factory named in ObjectFactory. It
   * returns the Boolean the factory stores in Result. DocumentId and PartCode have private setters
   * and are loaded once in the private constructor, so only Execute creates instances.
   * BeforeServer and AfterServer bracket the portal call.
   */
  using System;
  using System.Security;
  using Csla;
  using Csla.Server;
  using DrasaVex.CoreLib;

  namespace DrasaVex.Domain.Document.Command
  {
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.ClearPartCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class ClearPartCommand : CommandBase<ClearPartCommand>
      {
          #region Свойства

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

          /// <summary>
          /// PartCode is passed on as given, so null or empty values reach the factory unchanged.
          /// </summary>
          public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);
          public string PartCode
          {
              get { return ReadProperty(PartCodeProperty); }
              private set { LoadProperty(PartCodeProperty, value); }
          }

          #endregion

          #region Методы

          /// <summary>
          /// LoadProperty stores both values directly, so they are set before the command leaves
          /// the client.
          /// </summary>
          private ClearPartCommand(Guid documentId, string partCode )
          {
              LoadProperty(DocumentIdProperty, documentId);
              LoadProperty(PartCodeProperty, partCode);
          }

          #endregion

          #region Вызов фабрики

          public static bool CanExecuteCommand()
          {
              return true;
          }

          public static bool Execute(Guid documentId, string partCode )
          {
              // The permission check runs before any object is built or sent. Because
              // CanExecuteCommand returns true, it always passes.
              if (!CanExecuteCommand()) throw new SecurityException("Недостаточно прав для выполнения команды");
              var command = new ClearPartCommand(documentId, partCode);
              command.BeforeServer();
              // Result is read from the instance the portal returns, so this reassignment must
              // stay.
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

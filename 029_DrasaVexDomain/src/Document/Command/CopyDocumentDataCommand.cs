  /*
   * Copies a document's data from one document id to another on the server. Execute stores the
   * source DocId and the target NewDocId in a command and runs it through the CSLA data portal to
   * the factory named in ObjectFactory. Execute returns void and reads nothing back from the
   * command. The static BeforeServer and AfterServer hooks bracket the call and touch no command
   * state.
   */
  using System;
  using Csla;
  using Csla.Server;
  using DrasaVex.Domain.Events;

  namespace DrasaVex.Domain.Document.Command
  {
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.CopyDocumentDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class CopyDocumentDataCommand : CommandBase<CopyDocumentDataCommand>
      {
          #region Properties
          /// <summary>
          /// DocId is the document copied from. NewDocId, below, is the document copied into.
          /// </summary>
          public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
          public Guid DocId
          {
              get
              {
                  return ReadProperty(DocIdProperty);
              }
              set
              {
                  this.LoadProperty<Guid>(DocIdProperty, value);
              }
          }
          public static readonly PropertyInfo<Guid> NewDocIdProperty = RegisterProperty<Guid>(c => c.NewDocId);
          public Guid NewDocId
          {
              get
              {
                  return ReadProperty(NewDocIdProperty);
              }
              set
              {
                  this.LoadProperty<Guid>(NewDocIdProperty, value);
              }
          }

          #endregion

          #region Methods
          /// <summary>
          /// Both ids are stored as given, and an empty Guid is not rejected here.
          /// </summary>
          private CopyDocumentDataCommand(Guid docId, Guid newDocId)
          {
              LoadProperty<Guid>(DocIdProperty, docId);
              LoadProperty<Guid>(NewDocIdProperty, newDocId);                                

          }
          #endregion

          #region Factory Methods

          public static bool CanExecuteCommand()
          {
              return true;
          }


          public static void Execute(Guid docId, Guid newDocId )
          {
              // The check runs before the command is built. Because CanExecuteCommand returns
              // true, it always passes.
              if (!CanExecuteCommand())
              {
                  throw new Exception();
              }

              var cmd = new CopyDocumentDataCommand(docId, newDocId);
              #region Perform_BeforeServer
              BeforeServer();
              // The copy itself happens in the factory reached through this call, between the
              // BeforeServer and AfterServer hooks.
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

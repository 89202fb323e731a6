  /*
   * Looks up a string Result for a document and a key on the server. Each path packs a document
   * Guid and the key into a command, runs it through the CSLA data portal to the factory named in
   * ObjectFactory, and returns Result. The first overload locates the document with
   * SearchDocumentCommand from stream, period, form, context and taxpayer values. The string
   * overload parses the id itself, and the Guid overload forwards to the string one.
   */
  using System;
  using System.Security;
  using Csla;
  using Csla.Server;
  using DrasaVex.CoreLib;

  namespace DrasaVex.Domain.Document.Command
  {
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.DocKeyCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class DocKeyCommand : CommandBase<DocKeyCommand>
      {
          #region Properties

          public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
          public Guid DocId
          {
              get { return ReadProperty(DocIdProperty); }
              set { LoadProperty(DocIdProperty, value); }
          }

          /// <summary>
          /// Key is sent to the factory as given, alongside the document id.
          /// </summary>
          public static readonly PropertyInfo<string> KeyProperty = RegisterProperty<string>(c => c.Key);
          public string Key
          {
              get { return ReadProperty(KeyProperty); }
              set { LoadProperty(KeyProperty, value); }
          }

          public static readonly PropertyInfo<string> ResultProperty = RegisterProperty<string>(c => c.Result);
          public string Result
          {
              get { return ReadProperty(ResultProperty); }
              set { LoadProperty(ResultProperty, value); }
          }

          #endregion

          #region Methods

          private DocKeyCommand(Guid docId, string key)
          {
              LoadProperty(DocIdProperty, docId);
              LoadProperty(KeyProperty, key);
          }

          #endregion

          #region Factory Methods

          public static bool CanExecuteCommand()
          {
              return true;
          }

          /// <summary>
          /// SearchDocumentCommand fills the ref parameters templateId and result, and they stay
          /// changed for the caller. On success, result must hold the found document's id as a Guid
          /// string.
          /// </summary>
          public static string Execute(string docId, Guid streamId, Guid periodId, Guid docFormId, string context, string key, ref string templateId, ref string result, string taxPayerId)
          {
              if (!CanExecuteCommand()) throw new Exception();
              var isFind = SearchDocumentCommand.Execute(docId, streamId, periodId, docFormId, context,
                                                         ref templateId, ref result, taxPayerId, null);
              // A failed search returns null before any server call is made.
              if (!isFind)
                  return null;
              // new Guid throws FormatException if the search put a non-Guid string in result.
              var cmd = new DocKeyCommand(new Guid(result), key);
              BeforeServer();

              cmd = DataPortal.Execute(cmd);
              AfterServer();
              // Result is read from the instance the portal returns, not from the one built above.
              return cmd.Result;
          }

          public static string Execute(string docId, string key)
          {
              if (!CanExecuteCommand())
              {
                  throw new Exception();
              }
              // docId must be a Guid string. Null throws ArgumentNullException and malformed text
              // throws FormatException, both before anything is sent.
              var cmd = new DocKeyCommand(new Guid(docId), key);
              BeforeServer();
              cmd = DataPortal.Execute(cmd);
              AfterServer();

              return cmd.Result;
          }

          public static string Execute(Guid docId, string key)
          {
              // The Guid is turned into its string form and parsed back, so both overloads share
              // one path. The default format that ToString produces is accepted by new Guid.
              return Execute(docId.ToString(), key);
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

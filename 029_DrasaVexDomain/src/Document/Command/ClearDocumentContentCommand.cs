  using System;
  using System.Security;
  using Csla;
  using Csla.Server;

  namespace DrasaVex.Domain.Document.Command
  {
      /// <summary>
      /// Команда. Очищает содержимое документа
      /// </summary>
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.ClearDocumentContentCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class ClearDocumentContentCommand : CommandBase<ClearDocumentContentCommand>
      {
          #region Properties

          /// <summary>
          /// Only the document id travels to the server; nothing comes back.
          /// </summary>
          public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
          /// <summary>
          /// Идентификатор документа, содержимое которого нужно очистить
          /// </summary>
          public Guid DocId
          {
              get { return ReadProperty(DocIdProperty); }
              set { LoadProperty(DocIdProperty, value); }
          }

          #endregion

          #region Methods

          /// <summary>
          /// Конструктор
          /// </summary>
          /// <param name="docId">
          /// Идентификатор документа, содержимое которого нужно очистить
          /// </param>
          private ClearDocumentContentCommand(Guid docId)
          {
              this.LoadProperty(DocIdProperty, docId);
          }

          #endregion

          #region Factory Methods

          /// <summary>
          /// Выполняет проверку прав досутпа
          /// </summary>
          /// <returns>True - если есть права на выполнение, False - не права</returns>
          public static bool CanExecuteCommand()
          {
              return true;
          }

          /// <summary>
          /// Очищает содержимое отчета
          /// </summary>
          /// <param name="docId">Идентификтор документа, содержимое которого требуется очиcтить</param>
          /// <returns>Истина в случае успешного выполнения</returns>
          public static bool Execute(Guid docId)
          {
              // CanExecuteCommand currently always returns true, so this check never throws.
              if(!CanExecuteCommand()) throw new SecurityException("Недостаточно полномочий для выполнения команды");
              //Проверим, имеет ли пользователь полномочия для выполнения действия

              ClearDocumentContentCommand cmd = new ClearDocumentContentCommand(docId);

              // The returned command is assigned but not read; no server outcome reaches the
              // caller.
              cmd = DataPortal.Execute(cmd);

              // Always true once DataPortal.Execute returns; a server failure surfaces as an
              // exception, not as false.
              return true;
          }

          #endregion
      }
  }

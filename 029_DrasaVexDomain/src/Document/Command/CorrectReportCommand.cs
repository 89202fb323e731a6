  using System;
  using System.Security;
  using Csla;
  using Csla.Server;
  using DrasaVex.Domain.Document.Edit;

  namespace DrasaVex.Domain.Document.Command
  {
      /// <summary>
      /// Creates a corrective report from an existing one and returns the id of the new document.
      /// </summary>
      [Serializable]
      [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.CorrectReportCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
      public class CorrectReportCommand : CommandBase<CorrectReportCommand>
      {
          #region Свойства команды

          public static readonly PropertyInfo<Guid> NewDocIdProperty = RegisterProperty<Guid>(c => c.NewDocId);
          /// <summary>
          /// NewDocId has no setter here and the constructor never loads it; it is filled only on
          /// the server side.
          /// </summary>
          public Guid NewDocId { get { return ReadProperty(NewDocIdProperty); } }

          public static readonly PropertyInfo<Guid> OldDocIdProperty = RegisterProperty<Guid>(c => c.OldDocId);
          public Guid OldDocId { get { return ReadProperty(OldDocIdProperty); } }

          public static readonly PropertyInfo<bool> CopyPrevDataProperty = RegisterProperty<bool>(c => c.CopyPrevData);
          public bool CopyPrevData { get { return ReadProperty(CopyPrevDataProperty); } }

          public static readonly PropertyInfo<string> PartsProperty = RegisterProperty<string>(c => c.Parts);
          public string Parts { get { return ReadProperty(PartsProperty); } }

          #endregion

          #region Методы

          /// <summary>
          /// parts defaults to null, and is loaded as null when omitted.
          /// </summary>
          private CorrectReportCommand(Guid docId, bool copyPrevData, string parts = null)
          {
              LoadProperty(OldDocIdProperty, docId);
              LoadProperty(CopyPrevDataProperty, copyPrevData);
              LoadProperty(PartsProperty, parts);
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
          /// Создает корректирующий документ на основе переданного корректируемого
          /// </summary>
          /// <param name="docId">Корректируемый документ</param>
          /// <param name="copyPrevData">Истина - данные в новый отчет копируются из корректируемого документа, иначе - данные берутся из бланка документа и заполняется логикой</param>
          /// <param name="parts">Строка с раздела, которые копировать в новый отчет (перечисляются через запятую). Если пустая строка, то копируются все разделы отчета. Если нет разделов, например отчет был в статусе Появления, тогда создается чистый бланк</param>
          public static Guid Execute(Guid docId, bool copyPrevData, string parts = null)
          {
              if (!CanExecuteCommand()) throw new SecurityException("Недостаточно прав для выполнения операции");
              var command = new CorrectReportCommand(docId, copyPrevData, parts);
              {
                  command.BeforeServer();
                  // Reassignment is required: NewDocId exists only on the instance returned by the
                  // data portal.
                  command = DataPortal.Execute(command);
                  command.AfterServer();
                  return command.NewDocId;
              }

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

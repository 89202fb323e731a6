using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.DocType.Info;

namespace DrasaVex.Domain.DocType.Command
{
  /// <summary>
  /// Редактирование одного типа документа.
  /// </summary>
  [Serializable]
  [ObjectFactory(@"DrasaVex.Server.Factory.Main.SqlServer.DocType.Command.DocTypeUpdFactory, DrasaVex.Server.Factory.Main.SqlServer")]
  public class DocTypeUpd : CommandBase<DocTypeUpd>
  {
    #region Members

    /// <summary>
    /// Информация о типе документа
    /// </summary>
    public DocTypeInfo info;

    #endregion

    #region Constructors
    /// <summary>
    /// Создание экземпляра DocTypeUpd для редактирования
    /// </summary>
    /// <param name="info">Информация о типе документа</param>
    public DocTypeUpd(DocTypeInfo info)
    {
      // The info is kept in a public field so that it survives the data portal serialization round
      // trip and the server factory can replace it.
      this.info = info;
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Вызов операции
    /// </summary>
    public static DocTypeInfo Execute(DocTypeInfo nfo)
    {
      DocTypeUpd cmd = new DocTypeUpd(nfo);
      // The data portal can return a different instance after serialization, so the result must be
      // reassigned; the original cmd is not updated in place.
      cmd = DataPortal.Execute<DocTypeUpd>(cmd);
      // This returns the info as left by the server, not the nfo object that was passed in.
      return cmd.info;
    }
    #endregion
  }
}

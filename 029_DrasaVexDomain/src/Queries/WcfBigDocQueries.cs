using System;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
  /// <summary>
  /// Each query comes in two forms. The _Solo form is a static call, while the instance form goes
  /// through the wrapper's client, which can be shared.
  /// </summary>
  public class WcfBigDocQueries : WcfShellBase
  {
    #region Constructors
    public WcfBigDocQueries()
    {
    }
    public WcfBigDocQueries(WcfQuerier aClientToShare)
      : base(aClientToShare)
    {
    }
    #endregion

    #region Static Methods
    /// <summary>
    /// Очистка части документа
    /// </summary>
    public static void ClearPart_Solo(Guid aDocID, string aPartCode, string aDbName = "?")
    {
      // aDbName defaults to "?", and the same text is sent to the service when the caller gives no
      // name.
      WcfQuerier.StaticMethodCall<Guid, string, string>(QueryType.BigDocQueries_ClearPart,
                                                                 aDocID, aPartCode, aDbName);
    }
    /// <summary>
    /// Очистка части документа
    /// </summary>
    public void ClearPart(Guid aDocID, string aPartCode, string aDbName = "?")
    {
      Client.MethodCall<Guid, string, string>(QueryType.BigDocQueries_ClearPart,
                                                        aDocID, aPartCode, aDbName);
    }


    /// <summary>
    /// Очистка строк с последовательностью пустых ячеек между двумя полностью пустыми строками в части документа с кодом КодЧасти
    /// </summary>
    public static void ClearAloneEmptyLineInPart_Solo(Guid aDocID, string aPartCode, string aDbName = "?")
    {
      WcfQuerier.StaticMethodCall<Guid, string, string>(
        QueryType.BigDocQueries_ClearAloneEmptyLineInPart, aDocID, aPartCode, aDbName);
    }
    /// <summary>
    /// Очистка строк с последовательностью пустых ячеек между двумя полностью пустыми строками в части документа с кодом КодЧасти
    /// </summary>
    public void ClearAloneEmptyLineInPart(Guid aDocID, string aPartCode, string aDbName = "?")
    {
      Client.MethodCall<Guid, string, string>(QueryType.BigDocQueries_ClearAloneEmptyLineInPart,
                                                        aDocID, aPartCode, aDbName);
    }
    #endregion

    #region Static Functions

    /// <summary>
    /// Пустая ли часть документа.
    /// (PKO4126)
    /// </summary>
    /// <param name="aDocID">Идентификатор документа (УИДD).</param>
    /// <param name="aPartCode">Код части.</param>
    /// <param name="aDbName">Имя базы данных.</param>
    /// <returns>Да или нет.</returns>
    public static bool IsPartEmpty_Solo(Guid aDocID, string aPartCode, string aDbName = "?")
    {
      // Sends the same query type and arguments as IsPartEmpty, but makes a static call rather
      // than using the client.
      return WcfQuerier.StaticFunctionCall<bool>(QueryType.BigDocQueries_IsPartEmpty, aDocID, aPartCode, aDbName);
    }

    /// <summary>
    /// Пустая ли часть документа.
    /// (PKO4126)
    /// </summary>
    /// <param name="aDocID">Идентификатор документа (УИДD).</param>
    /// <param name="aPartCode">Код части.</param>
    /// <param name="aDbName">Имя базы данных.</param>
    /// <returns>Да или нет.</returns>
    public bool IsPartEmpty(Guid aDocID, string aPartCode, string aDbName = "?")
    {
      return Client.FunctionCall<bool>(QueryType.BigDocQueries_IsPartEmpty, aDocID, aPartCode, aDbName);
    }
    #endregion
  }
}

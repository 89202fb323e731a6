using System;

namespace DrasaVex.Domain.ReportStreamFinZ.Info
{
  /// <summary>
  /// Возвращает сумму оплаты ПФР по документу
  /// </summary>
  [Serializable]
#if !SILVERLIGHT && !__MOBILE__
  [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info.Ndfl2SummFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
  public class SumPfrFinZInfo : Csla.ReadOnlyBase<SumPfrFinZInfo> {
    public static readonly Csla.PropertyInfo<Guid> DocIDProperty = RegisterProperty<Guid>(c => c.DocID);
    /// <summary>
    /// ID документа
    /// </summary>
    public Guid DocID
    {
      get { return this.GetProperty(DocIDProperty); }
    }
    public static readonly Csla.PropertyInfo<decimal> DocSummProperty = RegisterProperty<decimal>(c => c.DocSum);
    /// <summary>
    /// Сумма для ПФР
    /// </summary>
    public decimal DocSum
    {
      get { return this.GetProperty(DocSummProperty); }
    }

    public SumPfrFinZInfo(Guid docID, decimal docSum)
    { 
      this.LoadProperty(DocIDProperty, docID);
      this.LoadProperty(DocSummProperty, docSum);
    }
  }
}

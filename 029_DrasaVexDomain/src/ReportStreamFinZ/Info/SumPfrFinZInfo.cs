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
    public static readonly Csla.PropertyInfo<float> DocSummProperty = RegisterProperty<float>(c => c.DocSum);
    /// <summary>
    /// Сумма для ПФР
    /// </summary>
    public float DocSum
    {
      get { return this.GetProperty(DocSummProperty); }
    }

    public SumPfrFinZInfo(Guid docID, float docSum)
    { 
      this.LoadProperty(DocIDProperty, docID);
      this.LoadProperty(DocSummProperty, docSum);
    }
  }
}

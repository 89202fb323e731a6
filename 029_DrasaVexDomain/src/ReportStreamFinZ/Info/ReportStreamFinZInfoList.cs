using System;

namespace DrasaVex.Domain.ReportStreamFinZ.Info {
  /// <summary>
  /// Список потоков и созданных для них документов
  /// </summary>
  [Serializable]
#if !SILVERLIGHT && !__MOBILE__
  [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info.ReportStreamFinZInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
  public class ReportStreamFinZInfoList : Csla.ReadOnlyListBase<ReportStreamFinZInfoList, ReportStreamFinZInfo> {

    public static ReportStreamFinZInfoList GetFinAnList(criteriaDocFinZInfoList criteria) {
      return Csla.DataPortal.Fetch<ReportStreamFinZInfoList>(criteria);
    }
  }
}

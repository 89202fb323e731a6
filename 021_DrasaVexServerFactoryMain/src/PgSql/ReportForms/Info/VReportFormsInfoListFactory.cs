using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  /// <summary>
  /// Фабрика для создания списка форм отчетности.
  /// </summary>
  public class VReportFormsInfoListFactory : ObjectFactory
  {
    /// <summary>
    /// Формы отчетности, по которым в потоках есть слоты: при поиске только по наименованию
    /// каждый тип документа один раз (Id - тип документа, как его ждет FormTypeIDs), иначе каждая версия формы.
    /// </summary>
    /// <param name="criteria">Параметры фильтра.</param>
    public VReportFormsInfoList Fetch(SelectFromVReportSlotCriteria criteria)
    {
      var data = new VReportFormsInfoList();
      this.SetIsReadOnly(data, false);
      using (var dbManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var q = dbManager.DbContext.B2NVReportSlot
          .Where(p => p.DocFormDocTypeId != null)
          .Select(p => new
          {
            p.DocFormId,
            p.DocFormDocTypeId,
            p.DocTypeRegularName,
            p.DocTypeKnd,
            p.DocTypeDescription,
            p.DocTypeTypeName,
            p.DocFormBeginDate,
            p.DocFormEndDate,
          }).Distinct().OrderBy(p => p.DocTypeRegularName).ThenBy(p => p.DocFormBeginDate).ToList();
        // A type's term runs from its first form's begin to its last form's end.
        foreach (var g in q.GroupBy(p => criteria.searchNameOnly ? p.DocFormDocTypeId : p.DocFormId))
        {
          var first = g.First();
          data.Add(new ReportFormsInfo(first.DocFormDocTypeId.Value, first.DocTypeRegularName, first.DocTypeKnd,
            first.DocTypeDescription, first.DocTypeTypeName, first.DocFormBeginDate, g.Last().DocFormEndDate));
        }
      }
      return data;
    }
  }
}

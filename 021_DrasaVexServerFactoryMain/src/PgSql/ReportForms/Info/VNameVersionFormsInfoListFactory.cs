/*
 * Builds the list of report forms named in the report slot view for rows that have a document
 * type. Each slot row is projected onto its form id, type name, KND, description, type kind and
 * form dates. Duplicate projections are removed, the rest are sorted by type name, and each one
 * becomes a ReportFormsInfo.
 */
using System.Linq;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  /// <summary>
  /// Фабрика для создания списка идентификатов, краткого наименования и версии методологий.
  /// </summary>
  public class VNameVersionFormsInfoListFactory : ObjectFactory
  {
    /// <summary>
    /// Создание объекта со списком разрешенных для выгрузки методологиий.
    /// </summary>
    /// <param name="criteria">Параметры фильтра.</param>
    ///<exception cref="T:System.Data.DataException">
    /// Не удалось создать.
    ///</exception>
    public VNameVersionFormsInfoList Fetch(SelectFromVReportSlotCriteria criteria)
    {
      var data = new VNameVersionFormsInfoList();
      this.SetIsReadOnly(data, false);
      using (var dbManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Distinct compares only the projected columns, so slots that differ just in other columns
        // collapse into one entry; the database runs the whole query when ToList is called below.
        var res = (dbManager.DbContext.B2NVReportSlot
          .Where(p => p.DocTypeId != null)
          .Select(p => new
          {
            DocFormId = p.DocFormId,
            DocTypeRegularName = p.DocTypeRegularName,
            DocTypeKnd = p.DocTypeKnd,
            DocTypeDescription = p.DocTypeDescription,
            DocTypeTypeName = p.DocTypeTypeName,
            DocFormBeginDate = p.DocFormBeginDate,
            DocFormEndDate = p.DocFormEndDate,
          }
          ).Distinct().OrderBy(p => p.DocTypeRegularName));
        var q = res.ToList();
        if (q.Any())
        {
          foreach (var item in q)
          {
            // The form id is read through Value, so each selected row is expected to carry a form
            // id.
            data.Add(new ReportFormsInfo(
              item.DocFormId.Value,
              item.DocTypeRegularName,
              item.DocTypeKnd,
              item.DocTypeDescription,
              item.DocTypeTypeName,
              item.DocFormBeginDate,
              item.DocFormEndDate));
          }
        }
      }
      return data;
    }
  }
}

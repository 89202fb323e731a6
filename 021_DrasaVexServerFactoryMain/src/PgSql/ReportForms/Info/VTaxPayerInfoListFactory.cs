/*
 * Builds the payer list, sorted by name, for senders of report streams. For each stream the query
 * takes the sender id and the subject's name, INN and KPP, drops duplicate rows and wraps each
 * remaining row in a VTaxPayerInfo. The name is the trimmed short name, or the trimmed full name
 * when the short one is empty.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  /// <summary>
  /// Фабрика для заполнения списка ИНН, КПП и наименование плательщиков.
  /// </summary>
  public class VTaxPayerInfoListFactory : ObjectFactory
  {
    private class TaxPayerInfoTuple
    {
      public Guid? DocTaxPayerId { get; set; }

      public string DocTaxPayerShortName { get; set; }

      public string DocTaxPayerInn { get; set; }

      public string DocTaxPayerKpp { get; set; }
    }

    /// <summary>
    /// Создание объекта со списком плательщиков.
    /// </summary>
    /// <param name="criteria">Критерий идентификации записи.</param>
    ///<exception cref="T:System.Data.DataException">
    /// Не удалось создать.
    ///</exception>
    public VTaxPayerInfoList Fetch(SelectFromVReportSlotCriteria criteria)
    {
      var data = new VTaxPayerInfoList();
      this.SetIsReadOnly(data, false);
      using (var dbManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // The name choice and Distinct run in SQL, so many streams with the same sender, name, INN
        // and KPP give one entry, while a different INN or KPP gives a separate entry.
        var rows = dbManager.DbContext.B2NReportStream.Include(s => s.B2NTaxPayer.B2NSubject).Select(s =>
          new
          {
            senderId = s.SenderId,
            name =
            !string.IsNullOrEmpty(s.B2NTaxPayer.B2NSubject.ShortName.Trim()) ? s.B2NTaxPayer.B2NSubject.ShortName.Trim() :
            s.B2NTaxPayer.B2NSubject.FullName.Trim(),
            Inn = s.B2NTaxPayer.B2NSubject.Inn,
            Kpp = s.B2NTaxPayer.B2NSubject.Kpp
          }).Distinct().OrderBy(ob => ob.name).ToList();

        if (rows.Any())
        {
          foreach (var item in rows)
          {
            data.Add(new VTaxPayerInfo(item.senderId, item.name, item.Inn, item.Kpp));
          }
        }
      }
      return data;
    }
  }
}

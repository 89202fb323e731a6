/*
 * Builds a read-only list of countries from the B2NNsiCountry rows, with one CountryInfo per row
 * that carries all its fields. The list is unlocked while items are added and locked again before
 * it is returned.
 */
using System.Linq;
using DrasaVex.Domain.NsiCountry.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
 

namespace DrasaVex.Server.Factory.Main.PgSql.NsiCountry.Info
{
  public class CountryInfoListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Загрузить список
    /// </summary>
    /// <returns></returns>
    public CountryInfoList Fetch()
    {
      var rez = new CountryInfoList();
      // A locked read-only list refuses Add, so the lock is lifted before the loop fills it.
      SetIsReadOnly(rez, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Higher OrderNum comes first, and equal OrderNum values fall back to ShortName. For
        // example, OrderNum 10 precedes 0, and among zeros "A" precedes "B".
        var list = ctx.DbContext.B2NNsiCountry.OrderByDescending(c => c.OrderNum).ThenBy(c => c.ShortName).ToList();
        foreach (var dto in list)
        {
          CountryInfo item = new CountryInfo();

          LoadProperty(item, CountryInfo.IdProperty, dto.Id);
          LoadProperty(item, CountryInfo.Alpha2Property, dto.Alpha2);
          LoadProperty(item, CountryInfo.Alpha3Property, dto.Alpha3);
          LoadProperty(item, CountryInfo.CommentProperty, dto.Comment);
          LoadProperty(item, CountryInfo.FullNameProperty, dto.FullName);
          LoadProperty(item, CountryInfo.NumberCodeProperty, dto.NumberCode);
          LoadProperty(item, CountryInfo.ShortNameProperty, dto.ShortName);
          LoadProperty(item, CountryInfo.OrderNumProperty, dto.OrderNum);
          rez.Add(item);
        }
      }
      SetIsReadOnly(rez, true);
      return rez;
    }
  }
}

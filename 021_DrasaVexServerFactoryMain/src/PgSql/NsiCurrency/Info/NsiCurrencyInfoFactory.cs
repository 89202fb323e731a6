/*
 * Turns currency rows into NsiCurrencyInfo objects, either by looking one up by id or by mapping a
 * row the caller already holds. Both Fetch overloads end in LoadFromDto, so the field mapping
 * lives in one place. Both run locally rather than through a remote data portal call.
 */
using System.Linq;
using DrasaVex.Domain.NsiCurrency.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data;


namespace DrasaVex.Server.Factory.Main.PgSql.NsiCurrency.Info
{
  /// <summary>
  /// Информация о валюте
  /// </summary>
  public class NsiCurrencyInfoFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения валюты из справочника
    /// </summary>
    /// <param name="aID">Числовой идентификатор из справочника валют</param>
    [RunLocal]
    public NsiCurrencyInfo Fetch(int aID)
    {

      B2NNsiCurrency dto = null;
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // FirstOrDefault yields null when no row has this id, and LoadFromDto passes that back as
        // a null result.
        dto = dbContextManager.DbContext.B2NNsiCurrency.FirstOrDefault(a => a.Id == aID);
      }

      return LoadFromDto(dto);
    }

    [RunLocal]
    public NsiCurrencyInfo Fetch(B2NNsiCurrency aDto)
    {
      // No database access happens here, and the given row is mapped as is.
      return LoadFromDto(aDto);
    }

    /// <summary>
    /// Загрузить валюту из DTO
    /// </summary>
    private NsiCurrencyInfo LoadFromDto(B2NNsiCurrency aDto)
    {
      if (aDto == null) return null;

      NsiCurrencyInfo rez = new NsiCurrencyInfo();

      LoadProperty(rez, NsiCurrencyInfo.IdProperty, aDto.Id);
      LoadProperty(rez, NsiCurrencyInfo.CurrNameProperty, aDto.CurrName);
      LoadProperty(rez, NsiCurrencyInfo.IsoCodeProperty, aDto.IsoCode);
      LoadProperty(rez, NsiCurrencyInfo.NumCodeProperty, aDto.NumberCode);
      return rez;
    }
  }
}

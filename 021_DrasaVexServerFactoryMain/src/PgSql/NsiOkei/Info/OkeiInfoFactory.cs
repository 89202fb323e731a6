/*
 * Fetches one OKEI unit by numeric id and maps it into an OkeiInfo through LoadFromDto, returning
 * null when no row has that id. Fetch runs locally rather than through a remote data portal call.
 */
using System;
using System.Linq;
using DrasaVex.Domain.NsiOkei.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkei.Info
{
  /// <summary>
  /// Информация об ОКЕИ
  /// </summary>
  public class OkeiInfoFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод для получения ОКЕИ
    /// </summary>
    /// <param name="aID">Числовой идентификатор из справочника ОКЕИ</param>
    [RunLocal]
    public OkeiInfo Fetch(Int32 aID)
    {
      B2NNsiOkei dto = null;
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        dto = dbContextManager.DbContext
         .B2NNsiOkei
         .FirstOrDefault(a => a.Id == aID);
      }

      // The context is already released here, and dto is either a fully loaded row or null.
      return LoadFromDto(dto);
    }

    /// <summary>
    /// Загрузить ОКЕИ из DTO
    /// </summary>
    private OkeiInfo LoadFromDto(B2NNsiOkei aDto)
    {
      // A missing row gives a null result rather than an empty OkeiInfo.
      if (aDto == null) return null;

      OkeiInfo rez = new OkeiInfo();
      LoadProperty(rez, OkeiInfo.IdProperty, aDto.Id);
      LoadProperty(rez, OkeiInfo.NameProperty, aDto.Name);
      LoadProperty(rez, OkeiInfo.CodeProperty, aDto.Code);
      LoadProperty(rez, OkeiInfo.CategoryProperty, aDto.Category);
      return rez;
    }
  }
}

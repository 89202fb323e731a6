/*
 * Loads the whole OKPD2 classifier sorted by Code into plain Okpd2 items and stores them as a
 * single list property of one NsiOkpd2Info. Each item carries its own Code and ParentCode, so
 * parent links stay inside the flat list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.NsiOkpd2.Info;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiOkpd2.Info
{
  /// <summary>
  /// Информация об ОКПД2
  /// </summary>
  public class NsiOkpd2InfoFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Метод получения информации об ОКПД2
    /// </summary>
    public NsiOkpd2Info Fetch()
    {
      NsiOkpd2Info rez = new NsiOkpd2Info();
      SetIsReadOnly(rez, false);
      List<B2NNsiOkpd2> list;
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        list = ctx.DbContext
         .B2NNsiOkpd2
         .OrderBy(o => o.Code)
         .ToList();
      }
      // The rows are materialised before the context is released, so the mapping below needs no
      // database access.
      var l = new List<Domain.NsiOkpd2.Info.Okpd2>();
      foreach(var dto in list)
      {
        var item = new Domain.NsiOkpd2.Info.Okpd2();
        // Key and Code both take the row's Code.
        item.Key = dto.Code;
        item.Code = dto.Code;
        item.ParentCode = dto.Parentcode;
        item.CodeName = dto.Okpname;
        item.IsDown = Convert.ToInt16(dto.Isdown);
        l.Add(item);
      }
      LoadProperty(rez, NsiOkpd2Info.Okpd2Property, l);
      SetIsReadOnly(rez, true);
      return rez;     
    }
  }
}

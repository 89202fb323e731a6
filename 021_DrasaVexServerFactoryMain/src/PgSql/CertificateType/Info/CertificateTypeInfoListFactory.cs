/*
 * Builds the read-only list of certificate types that belong to one group, ordered by OrderNum
 * from highest to lowest.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using Csla;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Core;
using Csla.Rules;
using Npgsql;
using System.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.CertificateType.Info
{
  using Csla.Data;
  using System.Data.Entity;

  /// <summary> Серверный метод класса CertificateTypeInfoListFactory. </summary>
  public class CertificateTypeInfoListFactory : Csla.Server.ObjectFactory
  {
    #region Методы

    public DrasaVex.Domain.CertificateType.Info.CertificateTypeInfoList Fetch(int groupId)
    {
      DrasaVex.Domain.CertificateType.Info.CertificateTypeInfoList result = new CertificateTypeInfoList();
      // A read-only list rejects Add, so the flag is lifted here and set back once the items are
      // in.
      SetIsReadOnly(result, false);

      List<B2NCertificateType> list = null;
      using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // ToList loads the rows before the context is released, so the mapping loop below runs
        // after the using block without touching the database. For example, OrderNum values 1, 5
        // and 3 come out as 5, 3, 1.
        list = ctx.DbContext.B2NCertificateType
          .Where(ct => ct.GroupId == groupId)
          .OrderByDescending(ct => ct.OrderNum).ToList();
      }

      // Each row becomes a CertificateTypeInfo with the same four fields as in
      // CertificateTypeInfoFactory; a group with no types gives an empty list.
      foreach (B2NCertificateType CertificateTypeDto in list)
      {
        var item = new DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo();
        LoadProperty(item, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.IdProperty, CertificateTypeDto.Id);
        LoadProperty(item, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.CodeProperty, CertificateTypeDto.Code);
        LoadProperty(item, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.NameProperty, CertificateTypeDto.Name);
        LoadProperty(item, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.AbbrevNameProperty, CertificateTypeDto.AbbrevName);
        result.Add(item);
      }

      SetIsReadOnly(result, true);
      return result;
    }
    #endregion Методы
  }
}

/*
 * Loads one certificate type by its integer id and copies its id, code, name and abbreviated name
 * into a CertificateTypeInfo.
 */
using System;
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
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.CertificateType.Info
{

  /// <summary> Серверный метод класса CertificateTypeInfoFactory. </summary>
  public class CertificateTypeInfoFactory : Csla.Server.ObjectFactory
  {
    #region Методы

    /// <summary>
    /// aID is matched against the primary key Id; FirstOrDefault gives the matching row or null.
    /// </summary>
    public DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo Fetch(System.Int32 aID)
    {
      B2NCertificateType dto = null;
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The context is released before the mapping, which works because only scalar
                // columns of the row are read.
                dto = ctx.DbContext.B2NCertificateType.FirstOrDefault(a => a.Id == aID);
            }
      
      return LoadFromDto(dto);
    }

    private DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo LoadFromDto(B2NCertificateType aDto)
{
			var result = new DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo();
			// An unknown id gives an empty CertificateTypeInfo with default values, not null,
			// unlike CertificateInfoFactory, which returns null.
			if (aDto != null)
			{
				LoadProperty(result, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.IdProperty, aDto.Id);
				LoadProperty(result, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.CodeProperty, aDto.Code);
				LoadProperty(result, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.NameProperty, aDto.Name);
				LoadProperty(result, DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo.AbbrevNameProperty, aDto.AbbrevName);
			}
			return result;
		}

    #endregion Методы
  }
}

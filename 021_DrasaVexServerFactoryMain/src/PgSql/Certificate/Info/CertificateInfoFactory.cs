/*
 * Reads one certificate with its type by id and maps it into a read-only CertificateInfo,
 * returning null when no row matches. Fetch runs the query with the type included and calls
 * LoadFromDto while the context is still open.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using Csla;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Certificate.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Core;
using Csla.Rules;
using Csla.Data;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.Certificate.Info
{


  /// <summary> Серверный метод класса CertificateInfoFactory. </summary>
  public class CertificateInfoFactory : Csla.Server.ObjectFactory
  {
    #region Методы

    /// <summary>
    /// RunLocal makes the data portal run this on the caller's side instead of on an application
    /// server.
    /// </summary>
    [Csla.RunLocal]
    public DrasaVex.Domain.Certificate.Info.CertificateInfo Fetch(System.Guid aId)
    {
      B2NCertificate dto = null;
      using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
          // Read while the context is open: a certificate without a type would otherwise try to load it from the released context.
          dto = ctx.DbContext.B2NCertificate.Include(s => s.B2NCertificateType).FirstOrDefault(a => a.Id == aId);
          // Returning from inside the using block still disposes the manager, but only after the
          // mapping is done.
          return LoadFromDto(dto);
      }
    }

    private DrasaVex.Domain.Certificate.Info.CertificateInfo LoadFromDto(B2NCertificate aDto)
  {
      // A missing row gives null rather than an empty object, so callers have to check the result.
      if (aDto == null) return null;
			var result = new DrasaVex.Domain.Certificate.Info.CertificateInfo();
			LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.IdProperty, aDto.Id);
      // A null TypeId is stored as 0.
      LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.CertificateTypeProperty, aDto.TypeId ?? 0);
      // Without a type row, the code and name keep their default values while the other fields are
      // still filled.
      if (aDto.B2NCertificateType != null)
            { 
			  LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.CertificateCodeProperty, aDto.B2NCertificateType.Code);
			  LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.CertificateNameProperty, aDto.B2NCertificateType.Name);
			}
			LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.SeriesProperty, aDto.Series);
			LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.NumberProperty, aDto.Number);
			LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.IssueDateProperty, aDto.IssueDate);
			LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.IssueOrgProperty, aDto.IssueOrg);
			LoadProperty(result, DrasaVex.Domain.Certificate.Info.CertificateInfo.IssueOrgCodeProperty, aDto.IssueOrgCode);
			return result;
		}
    #endregion Методы
  }
}

/*
 * Creates, loads and saves CertificateEdit objects against the B2NCertificate table through Entity
 * Framework. Update checks the object's IsDeleted, IsNew and IsDirty flags, sends it to Delete,
 * InsertObject or UpdateObject, and then resets the flags with MarkNew or MarkOld. Every database
 * step gets the shared B2PgDbContext manager by the same name. Each write calls SaveChanges only
 * when that manager's RefCount is 1, so when an outer caller already holds the context, the writes
 * wait for that caller to save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using Csla;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Core;
using Csla.Rules;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.Certificate.Edit
{
  using Csla.Data;
  using System.Data.Entity;

  /// <summary> Серверный метод класса CertificateEditFactory. </summary>
  public partial class CertificateEditFactory : Csla.Server.ObjectFactory
  {
    #region Методы

    [Csla.RunLocal]
    public DrasaVex.Domain.Certificate.Edit.CertificateEdit Create()
    {
      // A new certificate starts with CertificateType 1, and nothing is read from the database.
      var result = new DrasaVex.Domain.Certificate.Edit.CertificateEdit();
      result.CertificateType = 1;

      return result;
    }

    /// <summary>
    /// Maps a row that is already loaded, without opening a context. MarkOld makes the result count
    /// as stored, so a later Update takes the IsDirty path instead of inserting it.
    /// </summary>
    [Csla.RunLocal]
    public DrasaVex.Domain.Certificate.Edit.CertificateEdit Fetch(B2NCertificate dto)
    {
      var result = new DrasaVex.Domain.Certificate.Edit.CertificateEdit();

      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IdProperty, dto.Id);
      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.CertificateNumberProperty, dto.Number);
      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.CertificateTypeProperty, dto.TypeId);
      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IssueDateProperty, dto.IssueDate);
      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IssueOrgCodeProperty, dto.IssueOrgCode);
      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IssueOrgProperty, dto.IssueOrg);
      LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.SeriesProperty, dto.Series);

      MarkOld(result);

      return result;
    }

    /// <summary>
    /// Loads by id inside the context; when no row has that id a not-found error is thrown.
    /// </summary>
    [Csla.RunLocal]
    public DrasaVex.Domain.Certificate.Edit.CertificateEdit Fetch(System.Guid id)
    {
      var result = new DrasaVex.Domain.Certificate.Edit.CertificateEdit();

      using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // The match is on the primary key, so at most one row comes back.
        var dto = ctx.DbContext.B2NCertificate.FirstOrDefault(f => f.Id == id);
        if (dto == null)
          throw new System.Collections.Generic.KeyNotFoundException("Certificate " + id + " was not found.");

        // This is the same field mapping as in Fetch(B2NCertificate), so both copies have to
        // change together when a column is added.
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IdProperty, dto.Id);
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.CertificateNumberProperty, dto.Number);
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.CertificateTypeProperty, dto.TypeId);
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IssueDateProperty, dto.IssueDate);
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IssueOrgCodeProperty, dto.IssueOrgCode);
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.IssueOrgProperty, dto.IssueOrg);
        LoadProperty(result, DrasaVex.Domain.Certificate.Edit.CertificateEdit.SeriesProperty, dto.Series);

        MarkOld(result);
      }

      return result;
    }

    [Csla.RunLocal]
    public DrasaVex.Domain.Certificate.Edit.CertificateEdit Update(DrasaVex.Domain.Certificate.Edit.CertificateEdit obj)
    {
      // An object that is both deleted and new was never stored, so nothing happens and it is
      // returned as it is.
      if (obj.IsDeleted)
      {
        if (!obj.IsNew)
        {
          // BypassPropertyChecks lets the helper read and set properties without running
          // authorization or business rules during the save.
          using (BypassPropertyChecks(obj))
          {
            Delete(obj.Id);
          }
          // Once the row is gone the object is flagged new, so saving it again would insert it.
          MarkNew(obj);
        }
      }
      else
      {
        // A stored object that is neither deleted nor dirty matches no branch and is returned
        // without any database call.
        if (obj.IsNew)
        {
          using (BypassPropertyChecks(obj))
          {
            InsertObject(obj);
          }
          MarkOld(obj);
        }
        else if (obj.IsDirty)
        {
          using (BypassPropertyChecks(obj))
          {
            UpdateObject(obj);
          }
          MarkOld(obj);
        }
      }
      return obj;
    }

    private void UpdateObject(DrasaVex.Domain.Certificate.Edit.CertificateEdit obj)
    {
      using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
          var dto = ctx.DbContext.B2NCertificate.FirstOrDefault(f => f.Id == obj.Id);

          // When no row has this Id, the changes are not written anywhere, and SaveChanges still
          // runs with nothing to save.
          if (dto != null)
          {
              dto.TypeId = obj.CertificateType;
              dto.Series = obj.Series;
              dto.Number = obj.CertificateNumber;
              dto.IssueDate = obj.IssueDate;
              dto.IssueOrgCode = obj.IssueOrgCode;
              dto.IssueOrg = obj.IssueOrg;
          }
          // Only the outermost holder of the context manager saves; a nested call leaves the
          // tracked change for that holder.
          if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
      }
    }

    private void InsertObject(DrasaVex.Domain.Certificate.Edit.CertificateEdit obj)
    {
      // An empty Id gets a fresh Guid, written back to obj so the caller sees the key the row was
      // stored under.
      if (obj.Id.IsEmpty()) obj.Id = Guid.NewGuid();
      
      using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var dto = new DrasaVex.Server.Factory.Main.PgSqlServer.B2NCertificate()
        {
            Id = obj.Id,
            TypeId = obj.CertificateType,
            Series = obj.Series,
            Number = obj.CertificateNumber,
            IssueDate = obj.IssueDate,
            IssueOrgCode = obj.IssueOrgCode,
            IssueOrg = obj.IssueOrg
        };
        ctx.DbContext.B2NCertificate.Add(dto);
        if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
      }
    }

    #endregion Методы

        /// <summary>Removes the B2NCertificate row (saved now unless an outer context manager saves it).</summary>
        private void Delete(Guid id)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Find looks at entities already tracked by the context before it queries, and a
                // missing row leaves the database unchanged.
                var row = ctx.DbContext.B2NCertificate.Find(id);
                if (row != null)
                {
                    ctx.DbContext.B2NCertificate.Remove(row);
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }
  }
}

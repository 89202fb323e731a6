/*
 * Builds, loads and saves Osno taxpayer business objects for the CSLA data portal, pairing each
 * taxpayer with a child LegalPersonEdit that shares its subject id. Update checks the object's
 * state flags and calls Delete, InsertObject or UpdateObject. InsertObject and UpdateObject first
 * write the subject through SubjectEditFactory and then save the legal person through its own
 * Save. Both get the B2PgDbContext through DbContextManager and call SaveChanges only when they
 * hold the sole reference, so a caller that already opened that context does the commit.
 */
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using B2NSubject = DrasaVex.Server.Factory.Main.PgSqlServer.B2NSubject;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.BranchOffice.Edit;
using System.Data.Entity.Core.Objects;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Server.Solver;
using Csla.Serialization;
using System.Diagnostics;
using NLog;
using B2NLegalPerson = DrasaVex.Server.Factory.Main.PgSqlServer.B2NLegalPerson;

namespace DrasaVex.Server.Factory.Main.PgSql.OsnoTaxPayer.Edit
{
  public partial class OsnoTaxPayerEditFactory : ObjectFactory
  {
    // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
    [RunLocal]
    public OsnoTaxPayerEdit Create()
    {
      var tp = new OsnoTaxPayerEdit();
      var lp = DataPortal.Create<LegalPersonEdit>();
      LoadProperty(tp, OsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
      LoadProperty(tp, OsnoTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
      lp.SubjectId = tp.SubjectId;
      LoadProperty(tp, OsnoTaxPayerEdit.LegalPersonProperty, lp);
      return tp;
    }

    [RunLocal]
    public OsnoTaxPayerEdit Create(OsnoTaxPayerEdit obj)
    {
      // One id is generated and given to both the taxpayer and the legal person, so they refer to
      // the same subject.
      var subjId = Guid.NewGuid();
      var tp = new OsnoTaxPayerEdit();
      // The passed object's legal person is the creation criteria, but none of its ids are copied:
      // the taxpayer still gets a fresh Id and SubjectId.
      var lp = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);
      LoadProperty(tp, OsnoTaxPayerEdit.IdProperty, Guid.NewGuid());
      LoadProperty(tp, OsnoTaxPayerEdit.SubjectIdProperty, subjId);
      lp.SubjectId = subjId;
      LoadProperty(tp, OsnoTaxPayerEdit.LegalPersonProperty, lp);

      return tp;
    }

    [RunLocal]
    public OsnoTaxPayerEdit Fetch(Guid id)
    {
      NLog.LogManager.GetCurrentClassLogger().Info(" Приход на фабрику " + DateTime.Now);
      // The stopwatch covers the query and the mapping, and the elapsed time is logged before
      // returning.
      var watch = new System.Diagnostics.Stopwatch();
      watch.Start();
      DrasaVex.Server.Factory.Main.PgSqlServer.B2NLegalPerson tp = null;
      OsnoTaxPayerEdit obj = null;

      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // This matches the legal person whose subject owns a taxpayer with this id. The related
        // rows are loaded eagerly because they are read after the using block ends: by the
        // LegalPersonEdit fetch and by the branch office check.
        tp = ctx.DbContext.B2NLegalPerson
          .Include(lp => lp.B2NSubject.B2NTaxPayer)
          .Include(lp => lp.B2NSubject.B2NBranchOffice_ChildId)
           .Include(lp => lp.PostAddress)
          .Include(lp => lp.RegAddress)
          .Include(lp => lp.B2NCertificate)
          .FirstOrDefault(lp => lp.B2NSubject.B2NTaxPayer.Any(tp1 => tp1.Id == id));

      }

      if (tp != null)
      {
        obj = new OsnoTaxPayerEdit();
        // The row was found by this taxpayer id, so that id is loaded rather than whichever
        // taxpayer comes first in the subject.
        LoadProperty(obj, OsnoTaxPayerEdit.IdProperty, id);
        LoadProperty(obj, OsnoTaxPayerEdit.SubjectIdProperty, tp.SubjectId);

        // The EF entity itself is the fetch criteria, so the child maps its fields from the rows
        // already loaded.
        LoadProperty(obj, OsnoTaxPayerEdit.LegalPersonProperty, DataPortal.Fetch<LegalPersonEdit>(tp));
        // The flag is true when the subject appears as the child in at least one branch office
        // link.
        LoadProperty(obj, OsnoTaxPayerEdit.IsBranchOfficeProperty, tp.B2NSubject.B2NBranchOffice_ChildId.Any());
      }

      // Runs only when a row matched; otherwise obj stays null and is returned as null.
      if (obj != null) MarkOld(obj);

      watch.Stop();
      NLog.LogManager.GetCurrentClassLogger().Info(" Чисто работа в БД " + watch.Elapsed);


      return obj;
    }

    [RunLocal]
    public OsnoTaxPayerEdit Update(OsnoTaxPayerEdit obj)
    {
      // IsDeleted is checked first, so an object that is both new and deleted is neither inserted
      // nor deleted. An existing deleted object is removed and then marked new, so it would be
      // inserted if saved again.
      if (obj.IsDeleted)
      {
        if (!obj.IsNew)
        {
          using (BypassPropertyChecks(obj))
          {
            this.Delete(obj.Id);
          }
          MarkNew(obj);
        }
      }
      else if (obj.IsNew)
      {
        using (BypassPropertyChecks(obj))
        {
          this.InsertObject(obj);
        }
        // MarkOld clears the new and dirty state, so saving again without changes falls through
        // every branch.
        MarkOld(obj);
      }
      else if (obj.IsDirty)
      {
        using (BypassPropertyChecks(obj))
        {
          this.UpdateObject(obj);
        }
        MarkOld(obj);
      }
      return obj;
    }

    private void UpdateObject(OsnoTaxPayerEdit obj)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);
        // Both the insert and the update paths reset the category to None before saving.
        LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.None);
        // Save returns the saved instance, so it is loaded back into the property to keep that
        // instance.
        LoadProperty(obj, OsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

        
        // RefCount is 1 only when this call opened the context. When the call is nested, the outer
        // owner of the context commits.
        if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
      }
    }

    private void InsertObject(OsnoTaxPayerEdit obj)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson);
        var tp = new B2NTaxPayer();
        // Objects built by Create already have an Id, so this only fills an empty one.
        if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();

        tp.Id = obj.Id;
        tp.SubjectId = obj.SubjectId;
        // The enum is stored as a short column value.
        tp.TaxPayerType = (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.Osno;

        // The new row is only tracked at this point and is written by the SaveChanges call below.
        ctx.DbContext.B2NTaxPayer.Add(tp);

        LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.None);
        LoadProperty(obj, OsnoTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

        
        if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
      }
    }

        /// <summary>Deletes the taxpayer with its streams and documents, as DeleteTaxPayerCommand does.</summary>
        public void Delete(Guid id)
        {
            DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id);
        }
  }
}

/*
 * Reads every document form together with its document type and builds a read-only list holding
 * one ReportFormsInfo per form, which combines the form's id and validity dates with the type's
 * names, description and Knd.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class NameVersionFormsInfoListFactory : ObjectFactory
  {
    #region Factory Methods

    public NameVersionFormsInfoList Fetch()
    {
      var returnValue = new NameVersionFormsInfoList();
      // The list must be unlocked for Add to succeed; it is locked again at the end, even when
      // there are no forms.
      SetIsReadOnly(returnValue, false);
      List<B2NDocForm> forms;
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Include loads each form's DocType in the same query, because the loop reads it after the
        // context is released.
        forms = dbContextManager.DbContext.B2NDocForm.Include(dt => dt.DocType).ToList();
      }

      // Forms that share a document type each produce their own entry with the same type fields.
      foreach (var form in forms)
      {
        var info = new ReportFormsInfo();
        LoadProperty(info, ReportFormsInfo.propId, form.Id);
        LoadProperty(info, ReportFormsInfo.propBeginDate, form.BeginDate);
        LoadProperty(info, ReportFormsInfo.propEndDate, form.EndDate);
        LoadProperty(info, ReportFormsInfo.propTypeName, form.DocType.TypeName);
        LoadProperty(info, ReportFormsInfo.propDescription, form.DocType.Description);
        LoadProperty(info, ReportFormsInfo.propRegularName, form.DocType.RegularName);
        LoadProperty(info, ReportFormsInfo.propKND, form.DocType.Knd);
        returnValue.Add(info);
      }
      SetIsReadOnly(returnValue, true);
      return returnValue;
    }
    #endregion
  }
}

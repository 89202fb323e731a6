/*
 * Looks up one document type by its Knd value through B2PgDbContext and copies its id, names,
 * description and Knd into a new NameVersionFormsInfo with CSLA LoadProperty, returning null when
 * no row matches.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public class NameVersionFormsInfoFactory : ObjectFactory
  {
     #region Factory Methods

    /// <summary>
    /// Loads the document type whose KND is the given code. Returns null when there is none.
    /// </summary>
    public NameVersionFormsInfo Fetch(string code)
    {
      B2NDocType typeDoc;
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // FirstOrDefault takes a single row even if several share the code, and with no ordering
        // which one is not fixed; the query runs here, before the context manager is disposed.
        typeDoc = dbContextManager.DbContext.B2NDocType.Include(dt => dt.B2NDocForm_DocTypeId)
          .FirstOrDefault(dt => dt.Knd == code);
      }

      if (typeDoc != null)
      {
        NameVersionFormsInfo info = new NameVersionFormsInfo();
        // LoadProperty sets values without running business rules or authorization checks.
        LoadProperty(info, NameVersionFormsInfo.propId, typeDoc.Id);
        LoadProperty(info, NameVersionFormsInfo.propTypeName, typeDoc.TypeName);
        LoadProperty(info, NameVersionFormsInfo.propDescription, typeDoc.Description);
        LoadProperty(info, NameVersionFormsInfo.propRegularName, typeDoc.RegularName);
        LoadProperty(info, NameVersionFormsInfo.propKND, typeDoc.Knd);
        return info;
      }
      return null;
    }
    #endregion
  }
}

/*
 * Fetches the first document type row the context returns and maps its id, names, description and
 * Knd into a ReportFormsInfo, returning null when the table has no rows.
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
  public class ReportFormsInfoFactory : ObjectFactory
  {
    #region Factory Methods

    public ReportFormsInfo Fetch(string code)
    {
      B2NDocType typeDoc;
      using (var dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {

        // No filter or ordering is applied, so the row chosen is whichever one the database yields
        // first.
        typeDoc = dbContextManager.DbContext.B2NDocType.FirstOrDefault();
      }

      if (typeDoc != null)
      {
        ReportFormsInfo info = new ReportFormsInfo();
        // Only the type fields are loaded here; other ReportFormsInfo properties keep their
        // defaults.
        LoadProperty(info, ReportFormsInfo.propId, typeDoc.Id);
        LoadProperty(info, ReportFormsInfo.propTypeName, typeDoc.TypeName);
        LoadProperty(info, ReportFormsInfo.propDescription, typeDoc.Description);
        LoadProperty(info, ReportFormsInfo.propRegularName, typeDoc.RegularName);
        LoadProperty(info, ReportFormsInfo.propKND, typeDoc.Knd);
        return info;
      }
      return null;
    }
    #endregion
  }
}

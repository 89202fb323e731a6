/*
 * Builds a single ReportFormsInfo from the first B2NDocType row the SQL Server context returns. It
 * copies the row's id, type name, description, regular name and Knd through LoadProperty, which
 * sets the values without running property rules.
 */
using System.Linq;
using DrasaVex.Domain.ReportForms.Info;
using Csla.Data.EF6;
using Csla.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class ReportFormsInfoFactory : Csla.Server.ObjectFactory
    {
        public ReportFormsInfo Fetch(string code)
        {
            ReportFormsInfo _info = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                var doc = db.B2NDocType.FirstOrDefault();

                // With no document type rows the method returns null rather than an empty object,
                // so callers must check for null.
                if (doc != null)
                {
                    _info = new ReportFormsInfo();
                    LoadProperty(_info, ReportFormsInfo.propId, doc.Id);
                    LoadProperty(_info, ReportFormsInfo.propTypeName, doc.TypeName);
                    LoadProperty(_info, ReportFormsInfo.propDescription, doc.Description);
                    LoadProperty(_info, ReportFormsInfo.propRegularName, doc.RegularName);
                    LoadProperty(_info, ReportFormsInfo.propKND, doc.Knd);
                }
                

            }
            return _info;
        }
    }
}

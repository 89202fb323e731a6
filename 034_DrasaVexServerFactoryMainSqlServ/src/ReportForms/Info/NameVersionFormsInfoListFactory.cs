/*
 * Builds a list of report forms with one entry per row of the B2NDocForm table. Each entry carries
 * the form's own id and validity dates, plus the type name, description, regular name and code of
 * the document type it belongs to. The list is unlocked before items are added and locked again
 * before it is returned.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    /// <summary>
    /// Фабрика для создания списка NameVersionFormsInfoList
    /// </summary>
    public class NameVersionFormsInfoListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Создает список NameVersionFormsInfoList
        /// </summary>
        /// <returns>Список форм отчетов</returns>
        public NameVersionFormsInfoList Fetch()
        {
            NameVersionFormsInfoList list = new NameVersionFormsInfoList();
            // The new list must be writable while Add is called below; the lock is set again once
            // filling ends.
            SetIsReadOnly(list, false);

            List<B2NDocForm> databaseObjects;
            using (Csla.Data.EF6.DbContextManager<B2SqlDbContext> ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Include brings each form's document type into the same query, so the type fields
                // read in the loop are already loaded after the context is disposed; no filter or
                // order is applied.
                databaseObjects = ctx.DbContext.B2NDocForm.Include(dt => dt.B2NDocType_DocTypeId).ToList();
            }

            ReportFormsInfo reportFormNameVersionInfo;
            foreach (var doc in databaseObjects)
            {
                reportFormNameVersionInfo = new ReportFormsInfo();

                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propId, doc.Id);
                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propBeginDate, doc.BeginDate);
                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propEndDate, doc.EndDate);
                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propTypeName, doc.B2NDocType_DocTypeId.TypeName);
                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propDescription, doc.B2NDocType_DocTypeId.Description);
                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propRegularName, doc.B2NDocType_DocTypeId.RegularName);
                LoadProperty(reportFormNameVersionInfo, ReportFormsInfo.propKND, doc.B2NDocType_DocTypeId.Knd);

                list.Add(reportFormNameVersionInfo);
            }

            // Locks the list so callers get it read-only, empty or not.
            SetIsReadOnly(list, true);
            return list;
        }
    }
}

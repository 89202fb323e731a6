/*
 * Loads document form rows through an Entity Framework context and turns each into a DocFormInfo
 * through the data portal, collecting them in a DocFormInfoList. One fetch returns all forms, or a
 * single form by id, ordered by form number. The other returns a document type's enabled forms
 * that are still current near a given year, newest first. Only the criteria fetch marks the list
 * read-only after filling it.
 */
#region

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Csla;
using DrasaVex.Domain.DocForm.Criteria;
using DrasaVex.Domain.DocForm.Info;

#endregion

namespace DrasaVex.Server.Factory.Main.SqlServer.DocForm.Info {
    public class DocFormInfoListFactory : Csla.Server.ObjectFactory {

        #region Data Access

        [Csla.RunLocal]
        public DocFormInfoList Fetch( Guid? formId) {
            DocFormInfoList list;
            list = new DocFormInfoList();
            SetIsReadOnly(list, false);
            // List change notifications are off while filling, so adding items raises no per-item
            // events.
            list.RaiseListChangedEvents = false;
            using (var ctx =
                Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
                var b2N =  ctx.DbContext.B2NDocForm
                    .Include(s => s.B2NDocType_DocTypeId)
                    .OrderBy(s => s.DocFormNum)
                    .Where(w => null == formId || Guid.Empty == formId || w.Id == formId);
                
                foreach (var b2NDocForm in b2N.AsNoTracking().ToList()) {
                    list.Add(DataPortal.Fetch<DocFormInfo>(b2NDocForm));
                }
            }
            list.RaiseListChangedEvents = true;
            return list;
        }



        public DocFormInfoList Fetch( DocFormHistoryCriteria criteria) {
            DocFormInfoList list;
            list = new DocFormInfoList();
            SetIsReadOnly(list, false);
            List<B2NDocForm> b2N;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {

                b2N = ctx.DbContext.B2NDocForm
                    .Include(f => f.B2NDocType_DocTypeId)
                    .Where(f => f.DocTypeId == criteria.DocTypeId && f.Disabled == false 
                    && (f.EndDate == null || f.EndDate.Value.Year >= (criteria.FirstYearInTree - 1)))
                    .OrderByDescending(f => f.BeginDate).ThenByDescending(f => f.EndDate == null).ThenByDescending(f => f.EndDate)
                    .ToList();
            }
            foreach (var b2NDocForm in b2N) {
                list.Add(DataPortal.Fetch<DocFormInfo>(b2NDocForm));
            }
            SetIsReadOnly(list, true);
            return list;
        }
        #endregion
    }
}

/*
 * Builds a read-only list of collaboration entries for one document from the PostgreSQL context,
 * optionally filtered by collaboration type. The list and each item are unlocked with
 * SetIsReadOnly, filled through LoadProperty, then locked again before being returned.
 */
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Core;
using DrasaVex.Domain.DocCollab.Info;
using DrasaVex.Domain.DocCollab.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.DocCollab.Info
{
    internal class DocCollabInfoListFactory : ObjectFactory
    {
        public DocCollabInfoList Fetch(DocCollabCriteria criteria)
        {
            var list = new DocCollabInfoList();
            SetIsReadOnly(list, false);
            using (var mana = DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A null CollabType makes the second condition true for every row, so all types
                // come back; Include loads each row's user for the name below.
                var dcl = mana.DbContext.B2NDocCollab.Include(i => i.B2NUser).Where(w => w.DocId == criteria.DocId &&
                          (w.CollabType == criteria.CollabType || criteria.CollabType == null));
                // The query runs here, inside the using block, before the manager is disposed.
                foreach (var doc in dcl)
                {
                    var docCollab = new DocCollabInfo();
                    SetIsReadOnly(docCollab, false);
                    LoadProperty(docCollab, DocCollabInfo.IdProperty, doc.Id);
                    LoadProperty(docCollab, DocCollabInfo.UserIdProperty, doc.UserId);
                    // Parts are joined with single spaces and keep a trailing space, e.g. "Ann B
                    // Cole ".
                    LoadProperty(docCollab, DocCollabInfo.UserNameProperty, doc.B2NUser.FirstName + " " + doc.B2NUser.PatrName + " " + doc.B2NUser.LastName + " ");
                    LoadProperty(docCollab, DocCollabInfo.CollabTypeProperty, doc.CollabType);
                    SetIsReadOnly(docCollab, true);
                    list.Add(docCollab);
                }
            }
            SetIsReadOnly(list, true);
            return list;
        }
    }
}

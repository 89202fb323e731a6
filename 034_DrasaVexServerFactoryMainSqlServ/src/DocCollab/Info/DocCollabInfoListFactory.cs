/*
 * Fetches the collaborators of one document as a read-only list, optionally narrowed to one
 * collaboration type. Rows are loaded together with their user in one query and turned into
 * DocCollabInfo items while the list is briefly writable.
 */
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocCollab.Criteria;
using DrasaVex.Domain.DocCollab.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocCollab.Info
{
    /// <summary> Who works on a document together (of a kind, when given), with the users' names (twin of 021's). </summary>
    public class DocCollabInfoListFactory : ObjectFactory
    {
        public DocCollabInfoList Fetch(DocCollabCriteria criteria)
        {
            var list = new DocCollabInfoList();
            // The list is writable only while it is being filled, and it is made read-only again
            // before it is returned.
            SetIsReadOnly(list, false);
            // A null CollabType in the criteria matches every type. ToList runs the query before
            // the loop, so the user names come from the included rows.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                foreach (var d in ctx.DbContext.B2NDocCollab.Include(i => i.B2NUser)
                    .Where(w => w.DocumentId == criteria.DocId && (criteria.CollabType == null || w.CollabType == criteria.CollabType)).ToList())
                {
                    var info = new DocCollabInfo();
                    LoadProperty(info, DocCollabInfo.IdProperty, d.Id);
                    LoadProperty(info, DocCollabInfo.UserIdProperty, d.B2NUserId);
                    // The first name, patronymic and last name are joined, each followed by a
                    // space. A null part adds nothing but its space.
                    LoadProperty(info, DocCollabInfo.UserNameProperty, d.B2NUser.FirstName + " " + d.B2NUser.PatrName + " " + d.B2NUser.LastName + " ");
                    LoadProperty(info, DocCollabInfo.CollabTypeProperty, d.CollabType);
                    list.Add(info);
                }
            SetIsReadOnly(list, true);
            return list;
        }
    }
}

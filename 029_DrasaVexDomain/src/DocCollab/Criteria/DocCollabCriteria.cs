/*
 * Carries a document id, a collaboration-type string and an optional user id to the data portal.
 * The user id stays null when the constructor call omits it.
 */
using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.DocCollab.Criteria
{
    /// <summary>
    /// Критерий для получения юзеров, зазванных к документу.
    /// </summary>
    [Serializable]
    public class DocCollabCriteria : CriteriaBase<DocCollabCriteria>
    {
        public string CollabType { get; set; }
        public Guid DocId { get; set; }
        public Guid? UserId { get; set; }

        public DocCollabCriteria(Guid docId, string collabType, Guid? userId = null)
        {
            DocId = docId;
            CollabType = collabType;
            UserId = userId;
        }

    }


}

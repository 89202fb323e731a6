/*
 * Carries one document Guid as lookup criteria for a data portal call; the id is loaded once in
 * the constructor and exposed only through a getter.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStream.Criteria
{
    [Serializable]
    public class ReportStreamByDocIdCriteria : CriteriaBase<ReportStreamByDocIdCriteria>
    {
        public static readonly PropertyInfo<Guid> DocIdProperty =
            RegisterProperty<Guid>(c => c.DocId);

        public ReportStreamByDocIdCriteria(Guid docId)
        {
            LoadProperty(DocIdProperty, docId);
        }

        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

    }
}

/*
 * Announces through the shared Prism aggregator that a document entity was altered, with
 * PubSubEventEx supplying the event lookup. Args carries the alteration type, document id, report
 * stream id and period id. It wraps DocumentLightInfo.GetDocument in LazyLoadingData so the
 * document is fetched only when Doc is read.
 */
using System;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Util;

namespace DrasaVex.Domain.Events
{
    public class DocumentAlteredEvent : PubSubEventEx<DocumentAlteredEvent, DocumentAlteredEvent.Args>
    {
        public static void PublishMe(EntityAlterationType aType, Guid aId, Guid aReportStreamId, Guid aPeriodId)
        {
            GetEvent().Publish(new Args(aType, aId, aReportStreamId, aPeriodId));
        }

        public static void PublishMe(EntityAlterationType aType, Guid aId)
        {
            GetEvent().Publish(new Args(aType, aId));
        }

        public static void PublishMe(Args aArgs)
        {
            GetEvent().Publish(aArgs);
        }

        public class Args
        {
            public EntityAlterationType AlterationType;
            public Guid Id;
            public Guid ReportStreamId;
            public Guid PeriodId;

            private LazyLoadingData<DocumentLightInfo> fDoc;
            public DocumentLightInfo Doc
            {
                get
                {
                    // For Deleted, Doc returns null without running the loader, so subscribers
                    // reading Doc must cope with null.
                    if (AlterationType == EntityAlterationType.Deleted)
                    {
                        return null;
                    }

                    return fDoc.Value;
                }
            }

            public Args(EntityAlterationType aType, Guid aId, Guid aReportStreamId, Guid aPeriodId)
            {
                Init();
                AlterationType = aType;
                Id = aId;
                ReportStreamId = aReportStreamId;
                PeriodId = aPeriodId;
            }

            public Args(EntityAlterationType aType, Guid aId)
            {
                Init();
                AlterationType = aType;
                Id = aId;
                // This overload reads Doc to fill ReportStreamId and PeriodId, so publishing a
                // non-deleted change this way loads the document during construction; for Deleted
                // both ids are left unset.
                if (aType != EntityAlterationType.Deleted)
                {
                    ReportStreamId = Doc.ReportStreamId;
                    PeriodId = Doc.PeriodId;
                }
            }

            private void Init()
            {
                // The lambda reads Id only when it runs, which is why Init may come before the Id
                // assignment.
                fDoc = new LazyLoadingData<DocumentLightInfo>(() => DocumentLightInfo.GetDocument(Id));
            }
        }
    }
}

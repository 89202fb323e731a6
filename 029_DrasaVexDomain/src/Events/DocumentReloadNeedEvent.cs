/*
 * Asks subscribers, through the shared Prism aggregator, to reload one document identified by id;
 * Args defers DocumentLightInfo.GetDocument until Doc is first read.
 */
using System;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Util;

namespace DrasaVex.Domain.Events
{
    public class DocumentReloadNeedEvent : PubSubEventEx<DocumentReloadNeedEvent, DocumentReloadNeedEvent.Args>
    {
        public static void PublishMe(Guid aDocId)
        {
            GetEvent().Publish(new Args(aDocId));
        }

        public static void PublishMe(Args aArgs)
        {
            GetEvent().Publish(aArgs);
        }

        public class Args
        {
            public Guid DocId;

            private LazyLoadingData<DocumentLightInfo> fDoc;
            public DocumentLightInfo Doc
            {
                get { return fDoc.Value; }
            }

            public Args(Guid aDocId)
            {
                Init();
                DocId = aDocId;
            }

            private void Init()
            {
                // The lambda reads DocId when the loader runs, so the constructor may call Init
                // before assigning DocId.
                fDoc = new LazyLoadingData<DocumentLightInfo>(() => DocumentLightInfo.GetDocument(DocId));
            }
        }
    }
}

/*
 * Prism pub-sub event for refreshing a navigator node's children, with a StructSlotDetailsRefresh
 * in its payload. The struct's getters prefer the attached report's live document and fall back to
 * stored values.
 */
using DrasaVex.Domain.Enums;
using Prism.Events;
using System;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.Document.Edit;

namespace DrasaVex.Client.Main.Controller.Event
{
    

    public struct StructSlotDetailsRefresh
    {
        private Guid _docID;
        private DocLifeCycleState _docLifeCycleState;

        public B2StandardReport stdReport { get; set; }
        
        /// <summary>
        /// Flags are checked in the order IsNew, IsDeleted, IsDirty, so a new document reports
        /// IsNew even if it is also dirty. The value set here is returned only when no document is
        /// attached or none of the three flags is true.
        /// </summary>
        public DocLifeCycleState docLifeCycleState
        {
            get
            {
                if (stdReport != null && stdReport.Document != null)
                {
                    DocumentEdit document = stdReport.Document;
                    if (document.IsNew)
                        return DocLifeCycleState.IsNew;

                    if (document.IsDeleted)
                        return DocLifeCycleState.IsDeleted;

                    if (document.IsDirty)
                        return DocLifeCycleState.IsDirty;
                }

                return _docLifeCycleState;
            }
            set { _docLifeCycleState = value; }
        }

        /// <summary>
        /// The attached document's Id takes precedence over any value set here.
        /// </summary>
        public Guid documentID 
        {
            get
            {
                if (stdReport != null && stdReport.Document != null)
                    return stdReport.Document.Id;

                return _docID; 
            }
            set { _docID = value; }
        }

    }

    public class B2NodeChildRefreshEventArgs : EventArgs
    {
        public Guid NavigatorId { get; set; }
        /// <summary>
        /// Details is a struct, so this property returns a copy. Setting a member through
        /// args.Details does not compile; change it by assigning a whole new value.
        /// </summary>
        public StructSlotDetailsRefresh Details { get; set; }
        public NavigatorItemType ItemType { get; set; }
        public bool ShowKrutilka { get; set; }
    }

    public class B2NodeChildRefreshEvent : PubSubEvent<B2NodeChildRefreshEventArgs>
    {
        public B2NodeChildRefreshEvent()
        { }
    }

}

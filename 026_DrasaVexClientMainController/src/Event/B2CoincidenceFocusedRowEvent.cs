/*
 * Prism pub-sub event for a focused row. Its payload names the document, the report part and the
 * sheet number.
 */
using System;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Event
{
    public class B2CoincidenceFocusedRowEvent : PubSubEvent<B2CoincidenceFocusedRowEventArgs>
    {
        public B2CoincidenceFocusedRowEvent()
        {
            
        }
    }
    public class B2CoincidenceFocusedRowEventArgs : EventArgs
    {
        public string DocId { get; set; }
        public string PartId { get; set; }
        public int NumSheet { get; set; }
    }
}

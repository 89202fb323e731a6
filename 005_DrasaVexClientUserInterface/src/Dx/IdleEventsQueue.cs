using System;
using System.Collections.Generic;
using System.Windows.Forms;

#pragma warning disable 1591   // Missing XML comment for publicly visible type or member

namespace DrasaVex.Client.UserInterface.Dx
{
    /// <summary>
    /// -----------------------------------------------------------------------------
    /// Trieda uchovavajuca udalosti, ktore sa maju spracovat neskor.
    /// Ako program prejde do stavu cakania(idle), hned prebehnu ulozene udalosti. Takze je to taka Idle-queue, ktora cakuje, az sa program a event-fronta
    /// uvolni (ma status Idle).
    /// </summary>
    public class IdleEventsQueue : IDisposable
    {
        /// <summary>
        /// A snapshot of one Post call, which is replayed as QueuedIdleEventArgs on idle.
        /// </summary>
        protected class QueuedItem
        {
            public string     EventType;
            public object     Sender;
            public EventArgs  OriginEventArgs;
            public Object     Data;
        }

        protected readonly Queue<QueuedItem> fQueue = new Queue<QueuedItem>();

        public delegate void OnPostedEventHandler(Object sender, QueuedIdleEventArgs e);

        public event OnPostedEventHandler OnPostedEvent;

        /// <summary>
        /// fAttached stops the Idle handler from being subscribed twice, which would process the
        /// queue twice per idle.
        /// </summary>
        private Boolean fAttached;
        /// <summary>
        /// Nothing shown sets fPaused, so it stays false and never blocks processing.
        /// </summary>
        private Boolean fPaused;

        public IdleEventsQueue()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            // Disposing unsubscribes from Application.Idle. The static event would otherwise keep
            // this instance reachable.
            if (aDisposing && fAttached)
            {
                fAttached = false;
                Application.Idle -= OnIdleEvent;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Motod, ktory 'priapoji' zopakovanie udalosti "Idle" k sprave udlosti systema, do nasej metody
        /// [OnIdleEvent], ktora spusti volanie udalosti, ktorych osuhu sa nebudu priamo tykat aplikacie
        /// </summary>
        public void AttachToSystemEvents()
        {
            if (!fAttached)
            {
                fAttached = true;
                Application.Idle += OnIdleEvent;
            }
        }

        /// <summary>
        /// Metoda ktura odpoji udalost "Idle" - nebude volat [OnIdleEvent].
        /// </summary>
        public void DetachFromSystemEvents()
        {
            if (fAttached)
            {
                fAttached = false;
                Application.Idle -= OnIdleEvent;
            }
        }

        /// <summary>
        /// Metoda, ktora je zavolana aplikaciou, ak sa dostane aplikacia do stavu Idle -> volanie tejto metody.
        /// </summary>
        /// <param name="aSender">object</param>
        /// <param name="aArgs">System.EventArgs</param>
        private void OnIdleEvent(Object aSender, EventArgs aArgs)
        {
            // fAttached is checked as well, because a handler can still be running while detach
            // happens.
            if (fAttached && !fPaused)
            {
                ProcessQueue();
            }
        }

        /// <summary>
        /// Metoda, ktora prejde vsetky zaznamy(polozky) 'priradenej'(pripojenej) queue,  a pre kazdu polozku zavola udalost
        /// pridelenu udalosti tejto polozke fronty(Queue)
        /// </summary>
        public void ProcessQueue()
        {
            // Items posted by a handler during processing are handled in the same pass, because
            // the loop runs until the queue is empty.
            while (fQueue.Count > 0)
            {
                QueuedItem itemItem = fQueue.Dequeue();
                // Items dequeued with no subscriber are discarded, not kept for later.
                if(OnPostedEvent == null)
                {
                    continue;;
                }

                QueuedIdleEventArgs args = new QueuedIdleEventArgs
                   {
                      EventType       =itemItem.EventType,
                      OriginEventArgs = itemItem.OriginEventArgs,
                      Data            = itemItem.Data
                   };
                // An exception thrown by a handler stops the pass. The rest of the queue waits for
                // the next idle.
                OnPostedEvent(itemItem.Sender, args);
            }
        }

        /// <summary>
        /// Metoda, ktora prida polozku do zoznamu `1. parameter-ovej 'udalosti'. Kazda 'udalost' moze mat
        /// svoje delegaty, a prenasat do svojich delegatov nakoeko parametrov. Metoda, ktora prida udalost -
        /// nastavi 'aplikacnu udalost', - nastavi 'parametre, ktore dana(aplikacengna) 'udalost' akceptuje.
        /// </summary>
        /// <param name="aEventType">Typ 'udalosti'</param>
        /// <param name="aSender">Odosielatel 'udalosti'</param>
        /// <param name="aData">Parameter/y, ktore maju byt 'prenesene'. Mozu byt aj 'vynechane'</param>
        public void Post(string aEventType, object aSender, object aData = null, EventArgs aOriginEventArgs = null)
        {
            // Post only enqueues. Nothing runs until the application becomes idle or ProcessQueue
            // is called.
            fQueue.Enqueue(new QueuedItem
            {
                EventType       = aEventType,
                Sender          = aSender,
                OriginEventArgs = aOriginEventArgs,
                Data            = aData
            });
        }
    }
}
#pragma warning restore 1591   // Missing XML comment for publicly visible type or member

using System;
using CommonServiceLocator;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.Enums;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    /// <summary>
    /// The period a document list of a report stream was last formed for (its text and filter), shared by the open lists.
    /// </summary>
    public class ExpandedTree
    {
        public class PeriodInfo
        {
            public Guid? ReportStreamId { get; set; }
            public string Text { get; set; }
            public TreeContainerFilter Filter { get; set; }
        }

        public static ExpandedTree Instance { get; } = new ExpandedTree();

        private readonly PeriodInfo _period = new PeriodInfo();

        public PeriodInfo GetPeriod() => _period;

        public void SetPeriod(Guid? reportStreamId, string text, TreeContainerFilter filter)
        {
            _period.ReportStreamId = reportStreamId;
            _period.Text = text;
            _period.Filter = filter;
        }

        /// <summary>Drops the period: the filter goes back to its defaults, the stream stays.</summary>
        public void ResetPeriod()
        {
            _period.Text = null;
            _period.Filter?.TreeContainerFilterDefault();
        }

        /// <summary>Asks the open document lists to reload (the one of the stream's period included).</summary>
        public void RefreshOperationContainer(Guid? reportStreamId, bool showWait)
        {
            ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>()
                .Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.TreeContainer, ShowKrutilka = showWait });
        }
    }
}

/*
 * Asks the navigator to refresh by publishing a B2NodeChildRefreshEvent through the Prism
 * EventAggregator resolved from the service locator, and subscribers to that event do the refresh.
 */
using System;
using CommonServiceLocator;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.Enums;
using Prism.Events;

namespace DrasaVex.Client.Main.Controller.Refresh
{
    /// <summary>
    /// Класс, содержащий параметры рефреша
    /// </summary>

    public class B2NodeChildRefresh : IB2NodeChildRefresh

    {   
        /// <summary>
        /// A null docId or navigatorId becomes Guid.Empty in the event args. The itemType argument
        /// is not passed on, because ItemType is always set to NavigatorItemType.ALL.
        /// </summary>
        public void RefreshNavigator(Guid? docId = null,
                                     Guid? navigatorId = null,
                                     NavigatorItemType itemType =
                                         NavigatorItemType.ALL,
                                     bool showKrutilka=false
                                    )
        {
            // The aggregator is resolved on each call, so ServiceLocator.Current must be set
            // before the first refresh.
            ServiceLocator.Current.GetInstance<EventAggregator>().
                GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs
                    {
                        NavigatorId = navigatorId??Guid.Empty,
                        ItemType = NavigatorItemType.ALL,
                        ShowKrutilka=showKrutilka,
                        Details = new StructSlotDetailsRefresh
                        {
                            documentID = docId ?? Guid.Empty
                        }
                    });
        }
    }

}

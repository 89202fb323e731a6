/*
 * Implements ITotalRefresh by publishing NavigatorRefreshEvent through the EventAggregator
 * resolved from the service locator; the subscribers do the actual refreshing.
 */
using System;
using System.Windows.Forms;
using Csla;
using Csla.Data;
using Csla.DataPortalClient;
using NLog;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Interface;
using Prism.Events;

namespace DrasaVex.Client.Desktop.TotalRefresh
{
  public class TotalRefresh : ITotalRefresh
  {
    public void Refresh()
    {
      CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs());
    }

    public void Refresh(Guid navigatorId)
    {
      // Sets NavigatorId so subscribers can target one navigator; the parameterless overload
      // leaves it at its default.
      CommonServiceLocator.ServiceLocator.Current.GetInstance<EventAggregator>()
          .GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs { NavigatorId = navigatorId });
    }
  }
}

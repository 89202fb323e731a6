using System;

namespace DrasaVex.Client.Desktop.Navigator
{
    /// <summary>A navigator details list: reloads its data and focuses the row of an object.</summary>
    public interface INavDetailsViewModel
    {
        void RefreshData();
        void SetFocusOnControl(Guid objId);
    }

    /// <summary>A navigator details list that listens to the event aggregator while it is shown.</summary>
    public interface INavEventSubscriber
    {
        void SubscibeToEvents();
        void UnsubscribeFromEvents();
    }
}

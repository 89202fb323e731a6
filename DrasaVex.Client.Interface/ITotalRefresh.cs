namespace DrasaVex.Client.Interface
{
    /// <summary>Refreshes the navigator after data changed elsewhere (the desktop registers it in the container).</summary>
    public interface ITotalRefresh
    {
        void Refresh();
    }
}

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>Where a menu item a document form adds goes: before or after the named main menu item.</summary>
    public enum EnDisposition
    {
        Before,
        After
    }
}

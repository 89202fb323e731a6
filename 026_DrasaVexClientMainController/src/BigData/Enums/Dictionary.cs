namespace DrasaVex.Client.Main.Controller.BigData.Enums
{
    /// <summary>Dictionary keys of the big-data columns; the name is the key.</summary>
    public enum Dictionary { VidOper }
}

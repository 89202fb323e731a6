namespace DrasaVex.Domain.Enums
{
    /// <summary> Kinds of a document's stored files: the generated ones lie strictly between Image and IamProduced. </summary>
    public enum FileType
    {
        Image = 3,
        IamProduced = 8,
        // names the desktop client (020) uses
        Main = 1000,
    }
}

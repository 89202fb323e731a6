/*
 * Result of an import: success, error, warning or not imported.
 */
namespace DrasaVex.Client.Main.Controller.ImportFromB2W
{
    public enum B2WImportResultEnum
    {
        rsSucces = 0,

        rsError = 1,

        rsWarning = 2,

        rsNotImported = 3
    }
}

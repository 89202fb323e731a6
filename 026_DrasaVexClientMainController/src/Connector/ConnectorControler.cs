namespace DrasaVex.Client.Main.Controller.Connector
{
    /// <summary>
    /// Asks the accounting-system connector whether it lets a report import from Excel. This client ships
    /// without a connector, so no permission is given; the parameters are the tax payer's INN, the period end
    /// (dd.MM.yyyy) and whether the period is longer than a year.
    /// </summary>
    public static class ConnectorControler
    {
        public static bool ImportFromPreviouslyExportedExcelFileConnectorPermits(string[] permitParams) => false;

        public static bool PermitsConnectorImportFromExcelTraceableIItem(string[] permitParams) => false;
    }
}

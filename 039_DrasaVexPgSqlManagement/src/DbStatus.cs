namespace DrasaVex.PgSqlManagement
{
    /// <summary>State of the target database found by PgDbManager.IsDbExists.</summary>
    public enum DbStatus
    {
        /// <summary>No connection to it as the application role.</summary>
        NotExist,
        /// <summary>Connects, but b2n_version is missing or has no rows.</summary>
        Empty,
        /// <summary>b2n_version has rows: the application's database.</summary>
        Populated
    }
}

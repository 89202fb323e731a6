namespace DrasaVex.Server.Factory.Main.PgSql
{
    /// <summary>Names of the connection strings (and context-manager keys) the factories open.</summary>
    internal static class B2ContextString
    {
        public const string B2PgDbContext = "B2PgDbContext";
    }
}

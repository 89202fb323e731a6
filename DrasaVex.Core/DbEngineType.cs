namespace DrasaVex.Core
{
    /// <summary>The database server the program works with.</summary>
    public enum DbEngineType
    {
        MsSql = 0,
        PgSql = 1,
        SqlServer = MsSql,
        PostgreSql = PgSql,
    }
}

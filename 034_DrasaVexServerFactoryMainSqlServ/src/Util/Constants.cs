namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>Command settings shared by the factories.</summary>
    internal static class Constants
    {
        /// <summary>CommandTimeout of a command that may run as long as it needs.</summary>
        public const int CMD_TIMEOUT_WITHOUT_LIMIT = 0;
    }

    /// <summary>Values of DocumentGroupCriteria.Mode that choose an outbox of the interface.</summary>
    internal static class DataRequestMode
    {
        public const int OutboxFns = 4, OutboxSfr = 6, OutboxMcd = 9;
    }

    public partial class B2SqlDbContext
    {
        /// <summary>Name of the context the factories' managers open.</summary>
        public const string DataSchema = "B2SqlDbContext";
    }
}

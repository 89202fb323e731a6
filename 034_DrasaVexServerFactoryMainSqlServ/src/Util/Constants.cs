namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>Command settings shared by the factories.</summary>
    internal static class Constants
    {
        /// <summary>CommandTimeout of a command that may run as long as it needs.</summary>
        public const int CMD_TIMEOUT_WITHOUT_LIMIT = 0;
    }
}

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

    /// <summary>CORRTYPE values of a PFR sheet (byte, as stored).</summary>
    internal static class PfrSubDocCorrTypeEx
    {
        public const byte Initial = (byte)Domain.Enums.PfrCorrType.Source, Adjusting = (byte)Domain.Enums.PfrCorrType.Correcting,
            Canceling = (byte)Domain.Enums.PfrCorrType.Cancelling;
    }

    internal static class PfrSubDocCorrType
    {
        public const int Original = (int)Domain.Enums.PfrCorrType.Source, NotCorr = Original;
    }

    /// <summary>Cell keys of the DSV orders' sums in the EFS-1 registry.</summary>
    internal static class Pfr6DsvRegistryKeys
    {
        public const Domain.Enums.PfrKey cWorkerSum = Domain.Enums.PfrKey.Efs2023_OrderAmountPfrWorker,
            cEmployerSum = Domain.Enums.PfrKey.Efs2023_OrderAmountPfrEmployer;
    }

    public partial class B2SqlDbContext
    {
        /// <summary>Name of the context the factories' managers open.</summary>
        public const string DataSchema = "B2SqlDbContext";
    }
}

namespace DrasaVex.Core
{
    /// <summary>What this process knows about itself: set at start and from the main form's switches.</summary>
    public static class B2LocalContext
    {
        public static bool IsDebug { get; set; }
        public static bool IsDebugCalc { get; set; }
        public static bool IsTestReport { get; set; }
        public static bool IsVisibleAll { get; set; }
        public static bool ShowOnlyCellkey { get; set; }
        public static bool ShowHint { get; set; }
        public static bool IsPgSql { get; set; }
        public static bool IsMsSql { get; set; }
        public static bool IsLanin { get; set; }
        public static bool IsTelvatra { get; set; }
        public static bool IsTaxArmSiA { get; set; }
        public static string PpoName { get; set; } = "Баланс-2Н";
        /// <summary>Screen scale: 1 at 96 dpi.</summary>
        public static double Dpi { get; set; } = 1;
        /// <summary>Shared with the wait form while a document opens; its cancel button sets IsCanceled.</summary>
        public static WaitFormLocker WaitFormLocker { get; set; } = new WaitFormLocker();
    }

    public class WaitFormLocker
    {
        public bool IsCanceled { get; set; }
        public bool ButtonVisible { get; set; }
    }
}

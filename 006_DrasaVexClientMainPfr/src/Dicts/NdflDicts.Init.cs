namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        // The income-rate and monthly-deduction-name tables are in no file of this tree: they start
        // empty (no income is allowed at any rate, deductions show by code), and Add_IncomeRate /
        // Add_MDeductName fill them once the data is had.
        private static void InitIncomeRates()
        {
        }

        private static void InitMDeductNames()
        {
        }
    }
}

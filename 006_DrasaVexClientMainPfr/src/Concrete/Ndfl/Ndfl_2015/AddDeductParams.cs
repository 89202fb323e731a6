/*
 * Ties the deduction dialog's parameters to a 2015-form income; Income must be set before IncomeID
 * is read.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
  internal class AddDeductParams : AddDeductParamsBase
  {
    public StructuredIncomes.TIncome Income;
    public override int IncomeID { get { return Income.ID; } }
  }
}

/*
 * Holds the inputs for editing one month's income: the income code, its sum, a bindable list of
 * deduction rows, the structured incomes, the residency status, the rate and the date. The
 * constructor only creates the empty deduction list, and the caller assigns every other value.
 */
using System;
using System.ComponentModel;
using DrasaVex.Domain.Enums;



namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
  //==========================================================================
  internal class EditIncomeParams
  {
    public int Month { get; set; }           // какой месяц редактируем
    public int IncomeID { get; set; }        // код нового дохода
    public decimal IncomeSum { get; set; }   // сумма нового дохода
    public BindingList<TDeduct> Deducts { get; private set; }  // список новых вычетов, привязанных к одному доходу

    public EditIncomeParams()
    {
      Deducts = new BindingList<TDeduct>();
    }

    internal class TDeduct
    {
      public int ID { get; set; }
      public decimal Sum { get; set; }
    }
    public StructuredIncomes AllIncomes;
    public PfrResidentStatus Residentship;
    public decimal Rate;
    public DateTime Date;
  }
}

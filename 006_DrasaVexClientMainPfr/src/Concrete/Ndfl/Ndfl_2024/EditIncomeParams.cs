/*
 * Holds the inputs for editing one income in a single month: its ID, sum, bindable deduction list,
 * residency, rate and date, together with a StructuredIncomes reference in AllIncomes.
 */
using System;
using System.ComponentModel;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
  internal class EditIncomeParams
  {
    internal class TDeduct
    {
      public int     ID  { get; set; }
      public decimal Sum { get; set; }
    }

    public StructuredIncomes AllIncomes;


    public int Month { get; set; }

    public int IncomeID { get; set; }

    public decimal IncomeSum { get; set; }

    public BindingList<TDeduct> Deducts { get; private set; }


    public PfrResidentStatus Residentship;

    public decimal Rate;

    public DateTime Date;


    /// <summary>
    /// Only Deducts is created here, so AllIncomes stays null until a caller assigns it.
    /// </summary>
    public EditIncomeParams()
    {
      Deducts = new BindingList<TDeduct>();
    }
  }
}

/*
 * Holds the inputs for adding an income: an income ID and sum, a bindable list of deduction ID and
 * sum pairs, the chosen months, residency, rate and date, plus the actions to take when the income
 * or a deduction is ambiguous.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
  internal class AddIncomesParams
  {
    internal class TDeduct
    {
      public int     ID  { get; set; }
      public decimal Sum { get; set; }
    }

    public int IncomeID { get; set; }

    public decimal IncomeSum { get; set; }

    public BindingList<TDeduct> Deducts { get; private set; }


    public List<int> Months { get; private set; }

    /// <summary>
    /// Gives the first chosen month, or 0 when none is chosen. For example, Months {3, 5} gives 3.
    /// </summary>
    public int OneMonth { get { return (Months.Count > 0) ? Months[0] : 0; } }


    public PfrResidentStatus Residentship;

    public decimal Rate;

    public DateTime Date;


    public EnAddIncomeAbigutyActionForIncome AmbigIncome;

    public EnAddIncomeAbigutyActionForDeduct AmbigDeduct;


    /// <summary>
    /// Both collections are created here, so Deducts and Months are never null on a new instance.
    /// </summary>
    public AddIncomesParams()
    {
      Deducts = new BindingList<TDeduct>();
      Months  = new List<int>();
    }
  }
}

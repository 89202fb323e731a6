using System.Collections.Generic;
using System;
using System.ComponentModel;
using DrasaVex.Domain.Enums;



namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
  //==========================================================================
  internal class AddIncomesParams
  {
    // Уже известны: месяц и ID дохода
    public int IncomeID { get; set; }        // код нового дохода
    public decimal IncomeSum { get; set; }   // сумма нового дохода
    public BindingList<TDeduct> Deducts { get; private set; }  // список новых вычетов, привязанных к одному доходу
    public List<int> Months { get; private set; }  // в каких месяцах должны быть добавлены строки
    /// <summary>
    /// Returns the first listed month, or 0 when no month has been chosen yet, so callers must
    /// treat 0 as "no month".
    /// </summary>
    public int OneMonth { get { return Months.Count > 0 ? Months[0] : 0; } }
    public PfrResidentStatus Residentship;
    public decimal Rate;
    public DateTime Date;
    public EnAddIncomeAbigutyActionForIncome AmbigIncome;
    public EnAddIncomeAbigutyActionForDeduct AmbigDeduct;

    public AddIncomesParams()
    {
      // Both collections are created here and their setters are private, so they are never null
      // and callers fill them in place.
      Deducts = new BindingList<TDeduct>();
      Months = new List<int>();
    }

    internal class TDeduct
    {
      public int ID { get; set; }
      public decimal Sum { get; set; }
    }
  }
}

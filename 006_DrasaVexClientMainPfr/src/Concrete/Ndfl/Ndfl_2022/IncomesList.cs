using System;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
  // при вводе с клавиатуры мы можем сбивать порядок следования месяцев в списке доходов
  internal class IncomesList : SDList<IncomeRec>
  {
    /// Привести список в нормальное состояние: упорядочить доходы по месяцам
    public void Normalize()
    {
      if (NeedsSortByMonth())
        SortByMonth();
    }

    // проверка, что список доходов не отсортирован по месяцам
    private bool NeedsSortByMonth()
    {
      int PrevMonth = -1;

      foreach (IncomeRec Income in this)
      {
        // A month equal to the previous one is in order; only a strictly smaller month triggers
        // sorting, and an empty list never sorts.
        if (Income.Month < PrevMonth)
          return true;

        PrevMonth = Income.Month;
      }

      return false;
    }


    // сортировка по месяцу
    private void SortByMonth()
    {
      IncomeRec[] ItemsArray = this.ToArray();

      // Array.Sort is not stable, so incomes within the same month may change their relative
      // order.
      Array.Sort(ItemsArray,
        (IncomeRec x, IncomeRec y) => x.Month != y.Month ? (x.Month > y.Month ? 1 : -1) : 0);

      //записи переставляются по месту, только там, где порядок нарушен
      for (int Index = 0; Index < Count; Index++)
        if (!object.ReferenceEquals(ItemsArray[Index], this[Index])) //двигать незачем, если объекты уже в нужном порядке
          this[Index] = ItemsArray[Index];

      //при перестановке запись могла быть откреплена от списка при замене ее прежней позиции
      foreach (IncomeRec Income in this)
        Income.Parent = this;
    }

  }
}

/*
 * Regroups recipient records from a print provider by tax rate and serves the merged groups back
 * through count/value accessors that are keyed by PfrKey. The constructor reads the whole provider
 * at once. For each recipient it either opens a new group for that rate or reopens an existing
 * one, then appends its income and deduction entries and adds its totals to the group's sums. The
 * GetCount and GetValue overloads then answer queries from the stored groups using 1-based
 * indices. This mirrors the provider's own query shape, whose indices are 0-based, so a caller can
 * read the grouped data the way it would read the provider. No state changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.PrintDoc;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using RENBERIO.Report;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.PrintDoc.Visual
{
  /// <summary>
  /// Wraps a print provider and exposes one Сведение per distinct rate instead of one per
  /// recipient; groups keep the order in which their rate first appears.
  /// </summary>
  internal class Mediator_608_2022
  {
    #region Поля
    //-----
    private dynamic
    fPFRDocWrapper;
    //-----
    private List<Сведение>
    СВЕДЕНИЯ
    = new List<Сведение>();
    #endregion
    #region Создание, уничтожение, клонирование
    //-----
    public Mediator_608_2022
        (
        IPfrPrintProvider
        aPFRDocWrapper
        ) //!Creator
    { //инициализация вспомогательных объектов
      // The parameter is typed, but the field is dynamic, so each GetCount/GetValue call below is
      // bound at run time and returns dynamic values that are assigned straight into int, string
      // or decimal locals.
      fPFRDocWrapper
      = aPFRDocWrapper;
      //проход по записям
      int xCountRecords
      = fPFRDocWrapper.GetCount(PfrKey._500_ПОЛУЧАТЕЛИ);
      // The loop counter runs from 1 to count, and each provider call passes xIndexRecord - 1, so
      // the provider is addressed 0-based.
      for (int xIndexRecord = 1; xIndexRecord <= xCountRecords; xIndexRecord++)
      { //рассчитать
        decimal xТарифСтавка
        = fPFRDocWrapper.GetValue(
            xIndexRecord - 1,
            PfrKey._501_ПОЛУЧАТЕЛИ_СТАВКА
            );
        List<Сведение>
        xСВЕДЕНИЯ = СВЕДЕНИЯ;
        // Rates are matched with decimal ==, which compares values, so 13 and 13.00 fall into the
        // same group. Example: recipients with rates 13, 15 and 13 produce two groups, [13, 15],
        // and the third recipient is merged into the first group.
        int
        xIndexItemСтавка
        = xСВЕДЕНИЯ.FindIndex(x => x.Ставка == xТарифСтавка);
        Сведение
        xItemСведение;
        List<Доход>
        xItemДОХОДЫ;
        List<Вычет>
        xItemВЫЧЕТЫ;
        if (xIndexItemСтавка == -1)
        {
          // A new group starts with all sums at zero, and both lists are created here so that
          // every stored group has non-null ДОХОДЫ and ВЫЧЕТЫ.
          xItemСведение
          = new Сведение
              {
              Ставка = xТарифСтавка,
              };
          xItemДОХОДЫ
          = new List<Доход>();
          xItemВЫЧЕТЫ
          = new List<Вычет>();
        }
        else
        {
          // Сведение is a struct, so this is a copy. The lists inside it are shared references,
          // but changes to its Сумма fields and list properties persist only because of the
          // write-back into СВЕДЕНИЯ at the end of the iteration.
          xItemСведение
          = СВЕДЕНИЯ[xIndexItemСтавка];
          xItemДОХОДЫ
          = xItemСведение.ДОХОДЫ;
          xItemВЫЧЕТЫ
          = xItemСведение.ВЫЧЕТЫ;
        }
        //проход по записям
        int
        xItemCountДОХОДЫ
        = fPFRDocWrapper.GetCount(
            xIndexRecord - 1,
            PfrKey._550_ПОЛУЧАТЕЛИ_ДОХОД
            );
        // Each income entry carries its own nested deductions. These are read with a third index
        // level and kept with that income rather than merged into the group's deduction list.
        for (int xIndexРабДоп = 1; xIndexРабДоп <= xItemCountДОХОДЫ; xIndexРабДоп++)
        {
          int
          xДоходМесяц
          = fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              xIndexРабДоп - 1,
              PfrKey._551_ПОЛУЧАТЕЛИ_ДОХОД_МЕСЯЦ
              );
          string
          xДоходКод
          = fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              xIndexРабДоп - 1,
              PfrKey._552_ПОЛУЧАТЕЛИ_ДОХОД_КОД
              );
          decimal
          xДоходСумма
          = fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              xIndexРабДоп - 1,
              PfrKey._553_ПОЛУЧАТЕЛИ_ДОХОД_СУММА
              );
          var
          xItemДОХОД
          = new Доход
              {
              Месяц = xДоходМесяц,
              Код = xДоходКод,
              Сумма = xДоходСумма,
              };
          // A fresh deduction list is made for every income, so nested deductions of incomes from
          // different recipients never mix, even when the incomes land in the same group.
          var
          xItemДоходВЫЧЕТЫ
          = new List<Вычет>();
          //проход по записям
          int
          xItemCountДоходВЫЧЕТЫ
          = fPFRDocWrapper.GetCount(
              xIndexRecord - 1,
              xIndexРабДоп - 1,
              PfrKey.NdflShIncomeDeductsCount
              );
          // The provider is queried with both the recipient and the income index, so the nested
          // deduction count and values belong to that one income record.
          for (int xIndexВычет = 1; xIndexВычет <= xItemCountДоходВЫЧЕТЫ; xIndexВычет++)
          {
            string
            xВычетКод
            = fPFRDocWrapper.GetValue(
                xIndexRecord - 1,
                xIndexРабДоп - 1,
                xIndexВычет - 1,
                PfrKey.NdflShMDeductDeductID
                );
            decimal
            xВычетСумма
            = fPFRDocWrapper.GetValue(
                xIndexRecord - 1,
                xIndexРабДоп - 1,
                xIndexВычет - 1,
                PfrKey.NdflShMDeductSum
                );
            var
            xItemВЫЧЕТ
            = new Вычет
                {
                Код = xВычетКод,
                Сумма = xВычетСумма,
                };
            //добавить запись о вычете
            xItemДоходВЫЧЕТЫ.Add(xItemВЫЧЕТ);
          }
          //-----
          xItemДОХОД.ВЫЧЕТЫ
          = xItemДоходВЫЧЕТЫ;
          //добавить запись о доходе
          xItemДОХОДЫ.Add(xItemДОХОД);
        }
        //-----
        xItemСведение.ДОХОДЫ
        = xItemДОХОДЫ
          .OrderBy(x => x.Месяц)
          .ThenBy(x => x.Код)
          .ToList()
          ;
        //проход по записям
        int
        xItemCountВЫЧЕТЫ
        = fPFRDocWrapper.GetCount(
            xIndexRecord - 1,
            PfrKey._600_ПОЛУЧАТЕЛИ_ВЫЧЕТЫ
            );
        // The recipient-level deductions are appended to the group's existing list, so merged
        // recipients add to it rather than replace it.
        for (int xIndexВычет = 1; xIndexВычет <= xItemCountВЫЧЕТЫ; xIndexВычет++)
        {
          string
          xВычетКод
          = fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              xIndexВычет - 1,
              PfrKey._601_ПОЛУЧАТЕЛИ_ВЫЧЕТ_КОД
              );
          decimal
          xВычетСумма
          = fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              xIndexВычет - 1,
              PfrKey._602_ПОЛУЧАТЕЛИ_ВЫЧЕТ_СУММА
              );
          var
          xItemВЫЧЕТ
          = new Вычет
              {
              Код = xВычетКод,
              Сумма = xВычетСумма,
              };
          //добавить запись о вычете
          xItemВЫЧЕТЫ.Add(xItemВЫЧЕТ);
        }
        //-----
        xItemСведение.ВЫЧЕТЫ
        = xItemВЫЧЕТЫ
          .OrderBy(x => x.Код)
          .ToList()
          ;
        //-----
        xItemСведение.Сумма1
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._701_СУММЫ_ВЫЧЕТЫ_СТАНДАРТНЫЕ
              );
        // The provider keys are not in numeric order against the Сумма fields: 708 feeds Сумма2
        // and 702 feeds Сумма3. GetValue maps them back with the same pairing.
        xItemСведение.Сумма2
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._708_СУММЫ_ВЫЧЕТЫ_ИМУЩЕСТВЕННЫЕ
              );
        xItemСведение.Сумма3
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._702_СУММЫ_ВЫЧЕТЫ_СОЦИАЛЬНЫЕ
              );
        xItemСведение.Сумма4
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey.NdflShProfitTaxCredit
              );
        xItemСведение.Сумма5
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._703_СУММЫ_ВЫЧЕТЫ_ДОХОДЫ
              );
        // These are the only two amounts checked for null before they are added. Every other sum
        // is added unconditionally. The same local is reused for the foreign-tax value read just
        // below.
        var
        xValue706
        = fPFRDocWrapper.GetValue(xIndexRecord - 1, PfrKey._706_СУММЫ_КОРРЕКТИРОВОЧНЫЕ_ДОХОДЫ);
        if (xValue706 != null)
        {
          xItemСведение.Сумма6
          += xValue706;
        }
        // The foreign-tax amount goes into Сумма6z, kept apart from Сумма6, and GetValue returns
        // it under NdflShForeignTax.
        xValue706
        = fPFRDocWrapper.GetValue(xIndexRecord - 1, PfrKey.NdflShForeignTax);
        if (xValue706 != null)
        {
          xItemСведение.Сумма6z
          += xValue706;
        }
        xItemСведение.Сумма7
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._704_СУММЫ_НАЛОГ_ВСЕГО
              );
        xItemСведение.Сумма8
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._705_СУММЫ_НАЛОГ_УДЕРЖАНО
              );
        xItemСведение.Сумма9
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._712_СУММЫ_НАЛОГ_ВРУЧЕНО
              );
        xItemСведение.Сумма10
        += fPFRDocWrapper.GetValue(
              xIndexRecord - 1,
              PfrKey._707_СУММЫ_НАЛОГ_СП
              );
        //подготовить
        if (xIndexItemСтавка == -1)
        { //добавить
          // The group (new or updated) is stored at this point only, after all its lists and sums
          // are complete, so a group never appears half-built.
          СВЕДЕНИЯ.Add(xItemСведение);
        }
        else
        { //заменить
          // The modified struct copy is written back here. Without this line, the sums added for a
          // repeated rate and the re-sorted lists would be lost.
          СВЕДЕНИЯ[xIndexItemСтавка] = xItemСведение;
        }
      }
    }
    ~Mediator_608_2022()
    {
      fPFRDocWrapper = null;
    }
    #endregion
    #region Методы открытые
    //-----
    public int GetCount(PfrKey aPfrKey)
    { 
      // The key is ignored: the result is always the number of rate groups, for example 2 when the
      // rates are 13, 15 and 13.
      int xResult = СВЕДЕНИЯ.Count();
      return xResult;
    }
    //-----
    public object GetValue(int aIndex1, PfrKey aPfrKey)
    { 
      object xResult = null;
      // aIndex1 is 1-based, and only its upper bound is checked. An index above the group count
      // returns null, and a key not listed in the switch also returns null.
      if (aIndex1 <= СВЕДЕНИЯ.Count)
      {
        switch (aPfrKey)
        {
        // Each case returns one field of the selected group, using the same key-to-field pairing
        // that the constructor used to fill it, so a key reads back the summed total of every
        // recipient with that rate.
        case PfrKey._501_ПОЛУЧАТЕЛИ_СТАВКА:
          { //базовая ставка
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Ставка;
            break;
          }
        case PfrKey._701_СУММЫ_ВЫЧЕТЫ_СТАНДАРТНЫЕ:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма1;
            break;
          }
        case PfrKey._708_СУММЫ_ВЫЧЕТЫ_ИМУЩЕСТВЕННЫЕ:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма2;
            break;
          }
        case PfrKey._702_СУММЫ_ВЫЧЕТЫ_СОЦИАЛЬНЫЕ:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма3;
            break;
          }
        case PfrKey.NdflShProfitTaxCredit:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма4;
            break;
          }
        case PfrKey._703_СУММЫ_ВЫЧЕТЫ_ДОХОДЫ:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма5;
            break;
          }
        case PfrKey._706_СУММЫ_КОРРЕКТИРОВОЧНЫЕ_ДОХОДЫ:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма6;
            break;
          }
        case PfrKey.NdflShForeignTax:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма6z;
            break;
          }
        case PfrKey._704_СУММЫ_НАЛОГ_ВСЕГО:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма7;
            break;
          }
        case PfrKey._705_СУММЫ_НАЛОГ_УДЕРЖАНО:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма8;
            break;
          }
        case PfrKey._712_СУММЫ_НАЛОГ_ВРУЧЕНО:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма9;
            break;
          }
        case PfrKey._707_СУММЫ_НАЛОГ_СП:
          {
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.Сумма10;
            break;
          }
        }
      }
      return xResult;
    }
    //-----
    public int GetCount(int aIndex1, PfrKey aPfrKey)
    { 
      int xResult = 0;
      // Only the income (550) and group deduction (600) keys have a list to count; any other key,
      // or an index above the group count, gives 0.
      if (aIndex1 <= СВЕДЕНИЯ.Count)
      {
        switch (aPfrKey)
        {
        case PfrKey._550_ПОЛУЧАТЕЛИ_ДОХОД:
          { 
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.ДОХОДЫ.Count();
            break;
          }
        case PfrKey._600_ПОЛУЧАТЕЛИ_ВЫЧЕТЫ:
          { 
            Сведение
            xItem = СВЕДЕНИЯ[aIndex1 - 1];
            xResult = xItem.ВЫЧЕТЫ.Count();
            break;
          }
        }
      }
      return xResult;
    }
    //-----
    public object GetValue(int aIndex1, int aIndex2, PfrKey aPfrKey)
    { 
      object xResult = null;
      // Two switches run one after the other on the same key. The first covers the group's
      // deduction list and the second covers its income list, and since no key appears in both, at
      // most one of them sets the result.
      if (aIndex1 <= СВЕДЕНИЯ.Count)
      {
        switch (aPfrKey)
        {
        case PfrKey._601_ПОЛУЧАТЕЛИ_ВЫЧЕТ_КОД:
          { //выдать запись
            // aIndex2 is also 1-based and checked against the list chosen by the key, so an
            // out-of-range position returns null instead of a value from another list.
            if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ВЫЧЕТЫ.Count)
            {
              Сведение
              xItem = СВЕДЕНИЯ[aIndex1 - 1];
              Вычет
              xItemВычет = xItem.ВЫЧЕТЫ[aIndex2 - 1];
              xResult = xItemВычет.Код;
            }
            break;
          }
        case PfrKey._602_ПОЛУЧАТЕЛИ_ВЫЧЕТ_СУММА:
          { //выдать запись
            if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ВЫЧЕТЫ.Count)
            {
              Сведение
              xItem = СВЕДЕНИЯ[aIndex1 - 1];
              xResult = xItem.ВЫЧЕТЫ[aIndex2 - 1].Сумма;
            }
            break;
          }
        }
        switch (aPfrKey)
        {
        // After construction the incomes are sorted by month, then code. Example: (3,"2000"),
        // (1,"4800"), (1,"2000") is read back as (1,"2000"), (1,"4800"), (3,"2000").
        case PfrKey._551_ПОЛУЧАТЕЛИ_ДОХОД_МЕСЯЦ:
          { //значения
            if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ.Count)
            {
              Сведение
              xItem = СВЕДЕНИЯ[aIndex1 - 1];
              Доход
              xItemДоход = xItem.ДОХОДЫ[aIndex2 - 1];
              xResult = xItemДоход.Месяц;
            }
            break;
          }
        case PfrKey._552_ПОЛУЧАТЕЛИ_ДОХОД_КОД:
          { //значения
            if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ.Count)
            {
              Сведение
              xItem = СВЕДЕНИЯ[aIndex1 - 1];
              Доход
              xItemДоход = xItem.ДОХОДЫ[aIndex2 - 1];
              xResult = xItemДоход.Код;
            }
            break;
          }
        case PfrKey._553_ПОЛУЧАТЕЛИ_ДОХОД_СУММА:
          { //значения
            if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ.Count)
            {
              xResult = СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ[aIndex2 - 1].Сумма;
            }
            break;
          }
        }
      }
      return xResult;
    }
    //-----
    public int GetCount(int aIndex1, int aIndex2, PfrKey aPfrKey)
    { 
      // The key is not examined: the result is always the number of deductions nested under the
      // given income of the given group, or 0 when aIndex1 or aIndex2 is above its list count.
      int xResult = 0;
      if (aIndex1 <= СВЕДЕНИЯ.Count)
      {
        if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ.Count)
        {
          xResult = СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ[aIndex2 - 1].ВЫЧЕТЫ.Count();
        }
      }
      return xResult;
    }
    //-----
    public object GetValue(int aIndex1, int aIndex2, int aIndex3, PfrKey aPfrKey)
    { 
      object xResult = null;
      // Each of the three 1-based indices is checked against the count at its own level before the
      // nested deduction is read, so any index above its range returns null.
      if (aIndex1 <= СВЕДЕНИЯ.Count)
      {
        if (aIndex2 <= СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ.Count)
        {
          if (aIndex3 <= СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ[aIndex2 - 1].ВЫЧЕТЫ.Count)
          {
            switch (aPfrKey)
            {
            // Returns the code of the nested deduction; NdflShMDeductSum returns its amount, and
            // any other key leaves the result null.
            case PfrKey.NdflShMDeductDeductID:
              { //значение
                Сведение
                xItem = СВЕДЕНИЯ[aIndex1 - 1];
                Доход
                xItemДоход = xItem.ДОХОДЫ[aIndex2 - 1];
                Вычет
                xItemВычет = xItemДоход.ВЫЧЕТЫ[aIndex3 - 1];
                xResult = xItemВычет.Код;
                break;
              }
            case PfrKey.NdflShMDeductSum:
              { //значение
                xResult = СВЕДЕНИЯ[aIndex1 - 1].ДОХОДЫ[aIndex2 - 1].ВЫЧЕТЫ[aIndex3 - 1].Сумма;
                break;
              }
            }
          }
        }
      }
      return xResult;
    }
    #endregion
    #region Внутренние типы
    //-----
    public struct Вычет
    { 
      /// <summary>
      /// Used both for group-level deductions, which are sorted by this code after construction,
      /// and for deductions nested under an income, which stay in the order they were read.
      /// </summary>
      public string Код { get; set; }
      public decimal Сумма { get; set; }
      #region Методы открытые
      //-----
      public override string ToString()
      {
      // Formats as code and amount separated by a space, for example "104 1400".
      string
      xResult
      = String.Format("{0} {1}"
      , Код
      , Сумма
      );
        return xResult;
      }
      #endregion
    }
    //-----
    public struct Доход
    {
      /// <summary>
      /// Month and code are the two sort keys applied to a group's incomes after each recipient is
      /// merged.
      /// </summary>
      public int Месяц { get; set; }
      public string Код { get; set; }
      public decimal Сумма { get; set; }
      /// <summary>
      /// Holds only the deductions read for this income, kept separate from the group's own ВЫЧЕТЫ
      /// list.
      /// </summary>
      public List<Вычет> ВЫЧЕТЫ { get; set; }
      #region Методы открытые
      //-----
      public override string ToString()
      {
        // Formats as month, code and amount separated by spaces.
        string
        xResult
        = String.Format("{0} {1} {2}"
        , Месяц
        , Код
        , Сумма
        );
        return xResult;
      }
      #endregion
    }
    //-----
    public struct Сведение
    {
      /// <summary>
      /// The grouping key: recipients with equal Ставка share one instance of this struct.
      /// </summary>
      public decimal Ставка { get; set; }
      public List<Доход> ДОХОДЫ { get; set; }
      public List<Вычет> ВЫЧЕТЫ { get; set; }
      /// <summary>
      /// Сумма1 to Сумма10 and Сумма6z are running totals over every recipient with this rate. Each
      /// one is filled from a single provider key in the constructor and read back by that same key
      /// in GetValue.
      /// </summary>
      public decimal Сумма1 { get; set; }
      public decimal Сумма2 { get; set; }
      public decimal Сумма3 { get; set; }
      public decimal Сумма4 { get; set; }
      public decimal Сумма5 { get; set; }
      public decimal Сумма6 { get; set; }
      public decimal Сумма6z { get; set; }
      public decimal Сумма7 { get; set; }
      public decimal Сумма8 { get; set; }
      public decimal Сумма9 { get; set; }
      public decimal Сумма10 { get; set; }
      #region Методы открытые
      //-----
      public override string ToString()
      {
        // Formats only the rate, so two groups that print the same way differ only in their lists
        // and sums.
        string
        xResult
        = String.Format("{0}"
        , Ставка
      );
        return xResult;
      }
      #endregion
    }
    #endregion

  }

}

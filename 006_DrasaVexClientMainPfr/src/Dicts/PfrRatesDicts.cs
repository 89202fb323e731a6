/*
 * Builds in-memory lookup tables of tariff codes once, in the static constructor, and answers
 * queries against them by code and by date or year. Main codes carry one or more dated names plus
 * year-ranged tariff parts, additional codes carry a single dated name plus year-ranged single
 * rates, and two further tables map a year to a base limit and to a minimum-wage figure. The
 * constructor registers names first, then tariffs against those names, then limits, and finally
 * sorts every tariff list by descending start year so that a lookup takes the latest-starting
 * range covering a year. Each public getter caches its answer in a dictionary keyed by date or by
 * code and year, so repeated calls return the same list or info object, and a miss yields a shared
 * absent instance instead of null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Dicts {
  //  Справочники расчетной ставки ПФР.


  /// <summary>
  /// Доп. тарифы
  /// </summary>
  public static class PfrRatesDicts {
   // Наименования
    public class TAddRateNameRec {
      /// <summary>
      /// Key in fAddRates_ByCode, matched case-insensitively there; Add_AddRateName requires it to
      /// be unique across all additional codes.
      /// </summary>
      public string Code;
      /// <summary>
      /// Start of the window that GetAddRates tests with Stuff.BetweenDates; GetAddTariff ignores
      /// it and goes by tariff years only.
      /// </summary>
      public DateTime DateBeg;
      /// <summary>
      /// End of the same window; the data passes Stuff.ForeverDate here for codes that stay open.
      /// </summary>
      public DateTime DateEnd;
      public string Name;
      /// <summary>
      /// Sort key for GetAddRates; values may repeat, for example "21" and "110" both use 100, but
      /// their windows do not overlap, so they never meet in one result.
      /// </summary>
      public int OrderNum = 0;

      /// <summary>
      /// Filled by Add_AddRateTariff in call order, then reordered by descending BegYear in
      /// Init_Reindex, which GetAddTariff relies on.
      /// </summary>
      public List<TAddTariffRec> Tariffs = new List<TAddTariffRec>();
    } //TAddRateNameRec

    /// <summary>
    /// One rate for an inclusive year range: GetAddTariff accepts it when BegYear &lt;= year &lt;=
    /// EndYear, and the data uses 3000 as an open end.
    /// </summary>
    public class TAddTariffRec {
      public int BegYear;
      public int EndYear;
      public decimal Rate;
    } //TAddTariffRec


    /// <summary>
    /// Read-only snapshot for list display: it copies code, name and order at construction and
    /// carries neither the date window nor the tariffs.
    /// </summary>
    public class AddRateItem {
      //ctor
      public AddRateItem(TAddRateNameRec aSrc) {
        // Only these three values are copied; a later change to the source record's fields does
        // not reach an existing item.
        this.Code = aSrc.Code;
        this.Name = aSrc.Name;
        this.OrderNum = aSrc.OrderNum;
      }
      public string Code { get; private set; }
      public string Name { get; private set; }
      public int OrderNum { get; private set; }
    }
    //AddRateItem


    private readonly static List<TAddRateNameRec> fAddRates = new List<TAddRateNameRec>();
    /// <summary>
    /// The comparer makes lookups ignore letter case, so Add throws on a second code that differs
    /// from an earlier one only in case.
    /// </summary>
    private readonly static Dictionary<string, TAddRateNameRec> fAddRates_ByCode = new Dictionary<string, TAddRateNameRec>(StringComparer.InvariantCultureIgnoreCase);



    /// <summary>
    /// Keyed by the exact DateTime, time of day included, so two moments on the same day fill
    /// separate entries; nothing ever removes an entry.
    /// </summary>
    private static Dictionary<DateTime, IReadOnlyList<AddRateItem>> fCache_GetAddRates = new Dictionary<DateTime, IReadOnlyList<AddRateItem>>();
    /// <summary>
    /// Перечень всех действующий на дату доп.тарифов
    /// </summary>
    public static IReadOnlyList<AddRateItem> GetAddRates(DateTime aDate) {
      DateTime wKey = aDate;

      IReadOnlyList<AddRateItem> result = null;
      // On a hit the very list stored earlier is returned, so every caller asking for that date
      // shares one instance.
      if (fCache_GetAddRates.TryGetValue(wKey, out result) == true) {
        return result;
      }
      else {
        // Keeps the records whose DateBeg..DateEnd window contains aDate according to
        // Stuff.BetweenDates and projects each into a new AddRateItem; ToList yields a List, which
        // is what makes the cast in the next statement valid.
        result = (from x in fAddRates where Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd) select new AddRateItem(x)).ToList();
        ((List<AddRateItem>)result).Sort((x, y) => SortUtils.Compare(x.OrderNum, y.OrderNum)); //i172932
        // Stored only after sorting, so cached lists are already ordered; for a date in 2021 the
        // order is 110, 120, 140, 240, 134, 234, 133, 233, 132, 232, 131, 231, following OrderNum
        // 100 to 1200.
        fCache_GetAddRates.Add(wKey, result);
        // The returned list is also the cached one, so a caller that cast it back to List and
        // changed it would change later results for that date.
        return result;
      }
    }
    //GetAddRates



    // сведения о доп.тарифе
    public class AddTariffInfo {
      //ctor 
      public AddTariffInfo() {
      }
      //ctor
      public AddTariffInfo(TAddTariffRec aSrc) {
        // A record built from a real tariff is always marked present, even when its Rate is 0.
        this.IsAbsent = false;
        // The only value carried over; year bounds stay behind in the source record.
        this.Rate = aSrc.Rate;
      }
      // ctor 
      public AddTariffInfo(bool aIsAbsent) {
        // Used with true for the shared empty instance; Rate stays at decimal default 0.
        this.IsAbsent = aIsAbsent;
      }

      // нет такого доп.тарифа в данном году
      public bool IsAbsent { get; private set; }
      //Ставка
      public decimal Rate { get; private set; }

    }
    //AddTariffInfo




    private static Dictionary<Tuple<string, int>, AddTariffInfo> fCache_GetAddTariff = new Dictionary<Tuple<string, int>, AddTariffInfo>();
    /// <summary>
    /// One shared instance stands for every miss, so all absent answers are the same object with
    /// IsAbsent true and Rate 0.
    /// </summary>
    private static AddTariffInfo fEmpty_AddTariffItem = new AddTariffInfo(true);

    /// <summary>
    /// Получить параметры доп.тарифа по коду и году
    /// </summary>
    public static AddTariffInfo GetAddTariff(string aCode, int aYear) {
      // Tuple equality compares the string case-sensitively, while fAddRates_ByCode does not, so
      // codes differing only in case get separate cache entries holding equal answers.
      Tuple<string, int> wKey = new Tuple<string, int>(aCode, aYear);

      AddTariffInfo result = null;
      // Misses are cached too, so the stored value may be the shared empty instance.
      if (fCache_GetAddTariff.TryGetValue(wKey, out result) == true) {
        return result;
      }
      else {
        // Looks the code up through the case-insensitive dictionary; the null check that follows
        // treats a null result as an unregistered code.
        var wR = Stuff.GetValueDef(fAddRates_ByCode, aCode);
        if (wR != null) {
          // Because Init_Reindex sorted Tariffs by descending BegYear, the first match is the
          // covering range with the latest start; for "110" and year 2024 the single range
          // 2020–3000 matches and gives 0.09.
          var wT = wR.Tariffs.FirstOrDefault(x => (x.BegYear <= aYear) && (x.EndYear >= aYear)); //extended since 172600 & 172782
          // No range covers the year when it falls outside every BegYear..EndYear pair, for
          // example "21" with year 2020 against its only range 2017–2019.
          if (wT != null) {
            result = new AddTariffInfo(wT);
          }
        }

        // Reached for an unregistered code and for a registered code with no covering range; both
        // end up with the same empty instance.
        if (result == null) {
          result = fEmpty_AddTariffItem;
        }

        // Caching the miss as well means a later call for the same code and year skips the
        // dictionary scan entirely.
        fCache_GetAddTariff.Add(wKey, result);
        return result;
      }
    }
    //GetAddTariff



    /// <summary>
    /// Ставка доп.тарифа. Если отсутствует то 0.
    /// </summary>
    public static decimal GetAddTariffRate(string aCode, int aYear) {
      // GetAddTariff as shown never returns null, so the null-conditional below only guards
      // against that; absence already arrives as the empty instance.
      var wAT = GetAddTariff(aCode, aYear);
      // An absent tariff yields 0 through the empty instance's default Rate, so "21" in 2020 gives
      // 0, the same value a present zero rate would give; use IsAddRateExistsInYear to tell the
      // two apart.
      return wAT?.Rate ?? 0M;
    }
    //GetAddTariffRate





    public static bool IsAddRateExistsInYear(string aCode, int aYear) {
      // Goes through the cached GetAddTariff, so the first call for a code and year also fills
      // that cache.
      var wAT = GetAddTariff(aCode, aYear);
      // True only when a tariff range covers the year; the name's date window is not consulted.
      return (wAT != null) ? !wAT.IsAbsent : false;
    }
    //IsAddRateExistsInYear

    public static bool IsAddRateExistsInAnyYear(string aCode) {
      // True once the code has been registered by name, even if no tariff covers any particular
      // year; "21" stays true for every year.
      return fAddRates_ByCode.ContainsKey(aCode);
    }









    /// <summary>
    /// Each additional code may be registered only once; a repeat makes Dictionary.Add throw inside
    /// the static constructor, after which the whole class fails to initialise.
    /// </summary>
    private static void Add_AddRateName(string aCode, DateTime aDateBeg, DateTime aDateEnd, string aName, int aOrderNum) {
      var wRec = new TAddRateNameRec {Code = aCode, DateBeg = aDateBeg, DateEnd = aDateEnd, Name = aName, OrderNum = aOrderNum};
      // The list keeps registration order; GetAddRates re-sorts its own copy by OrderNum.
      fAddRates.Add(wRec);
      // Registers the same record object in both containers, so a tariff appended through the
      // dictionary is seen through the list as well.
      fAddRates_ByCode.Add(wRec.Code, wRec); //коды в справочнике уникальны
    }
    //Add_AddRateName

    private static void Add_AddRateTariff(string aCode, int aBegYear, int aEndYear, decimal aRate) {
      // Every tariff starts as its own record; several calls for one code simply append ranges.
      var wTRec = new TAddTariffRec() {BegYear = aBegYear, EndYear = aEndYear, Rate = aRate};
      // The indexer throws KeyNotFoundException for a code not yet registered by name, which is
      // why the static constructor runs InitAddRatesNames before InitAddRatesTariffs.
      var wTariff = fAddRates_ByCode[aCode];
      // Insertion order here does not matter for lookups, because Init_Reindex sorts the list
      // afterwards.
      wTariff.Tariffs.Add(wTRec);
    }
    //Add_AddRateTariff



    #region Наименования
    private static void InitMainRatesNames() {
      // Each call registers a dated name for a main code; the first call for a code creates its
      // record, and later calls for the same code only add names and widen the record's window.
      // OrderNum decides the position in GetMainRates.
      Add_MainRateName("НР", new DateTime(2010, 1, 1), Stuff.ForeverDate, "Наемный работник", 1000);
      Add_MainRateName("СХ", new DateTime(2010, 1, 1), new DateTime(2014, 12, 31), "С/х товаропроизводители", 2000);
      // Shares OrderNum 2500 with the next code, but the two windows do not overlap, so they never
      // appear in one list together.
      Add_MainRateName("ПВ", new DateTime(2026, 1, 1), Stuff.ForeverDate, "Малые и средние предприятия с ОВЭД по п. 13.3 ст.427 НК", 2500); //i253959
      // Its window ends where the one above begins, so a date moves a caller from this code to the
      // one above.
      Add_MainRateName("МС", new DateTime(2020, 4, 1), new DateTime(2025, 12, 31), "Превышение над величиной МРОТ для малых и средних предприятий", 2500); //i247192
      // The name window covers only 2010 while a tariff added later spans 2010–3000; tariff
      // lookups ignore name windows, so GetMainTariff finds a tariff for later years even though
      // GetMainRates leaves the code out.
      Add_MainRateName("ОЗОИ", new DateTime(2010, 1, 1), new DateTime(2010, 12, 31), "Особая зона/ Инвалиды", 3000);
      Add_MainRateName("ЕСХН", new DateTime(2010, 1, 1), new DateTime(2014, 12, 31), "Единый с/х налог", 4000);
      Add_MainRateName("ХМН", new DateTime(2011, 1, 1), new DateTime(2014, 12, 31), "Художественный промысел/ Малочисленные народы", 4100);
      Add_MainRateName("ООИ", new DateTime(2011, 1, 1), new DateTime(2014, 12, 31), "Обществ. орг-ции инвалидов/ Выплаты инв. I,II,III гр", 4200);
      Add_MainRateName("ХО", new DateTime(2011, 1, 1), new DateTime(2019, 12, 31), "Хозяйственные общества и хозяйственные партнерства", 4300);
      Add_MainRateName("ТВЭЗ", new DateTime(2011, 1, 1), new DateTime(2019, 12, 31), "Технико-внедренческая и туристско-рекреационная деятельность", 4400);
      Add_MainRateName("ОДИТ", new DateTime(2011, 1, 1), Stuff.ForeverDate, "Деятельность в области ИТ", 4500);                                     //i174939
      Add_MainRateName("ЭКБ", new DateTime(2021, 1, 1), Stuff.ForeverDate, "Плательщики-разработчики изделий электронной компонентной базы и электронной (радиоэлектронной) продукции", 4550);   //i199463
      Add_MainRateName("СМИ", new DateTime(2011, 1, 1), new DateTime(2014, 12, 31), "Средства массовой информации", 4600);
      Add_MainRateName("ПНЭД", new DateTime(2011, 1, 1), new DateTime(2018, 12, 31), "УСН в производственных сферах", 4700);
      Add_MainRateName("ИЦС", new DateTime(2011, 1, 1), Stuff.ForeverDate, "Инновационный центр «Сколково»", 4800);
      Add_MainRateName("УСЕН", new DateTime(2010, 1, 1), new DateTime(2010, 12, 31), "Упрощенная система/ ЕНВД", 5000);
      Add_MainRateName("КВ", new DateTime(2020, 4, 1), new DateTime(2020, 6, 30), "Пострадавшие отрасли (ФЗ № 172-ФЗ от 08.06.2020)", 5500); //i240132
      Add_MainRateName("АСБ", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Аптечные, благотворительные, соц. обслуж.", 6000);
      // Shares OrderNum 6000 with the first АСБ name and both windows include 2012–2016; List.Sort
      // is unstable, so for such dates the relative order of these two items is not fixed.
      Add_MainRateName("ФЛ", new DateTime(2010, 1, 1), new DateTime(2016, 12, 31), "Физические лица", 6000);
      //
      Add_MainRateName("АСБ", new DateTime(2020, 1, 1), Stuff.ForeverDate, "Благотворительные, соц. обслуж.", 6000); //i229949
      // Single-name code: GetName returns this name for any date, because the single-name branch
      // does not check the window.
      Add_MainRateName("ЧЭС", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Член экипажа судна", 6100);
      Add_MainRateName("ИНЖУ", new DateTime(2012, 1, 1), new DateTime(2013, 12, 31), "Инжиниринговые услуги", 6200);
      // 
      Add_MainRateName("КРС", new DateTime(2015, 1, 1), Stuff.ForeverDate, "Наемный работник на территориях Республики Крым и г. Севастополя", 7000);
      // Same pattern as the codes above: one name per code and an open end via Stuff.ForeverDate.
      Add_MainRateName("ТОР", new DateTime(2015, 4, 1), Stuff.ForeverDate, "Наемный работник на территории опережающего социально-экономического развития в РФ", 7300);
      Add_MainRateName("КЛН", new DateTime(2018, 1, 1), Stuff.ForeverDate, "Резидент ОЭЗ Калининградской области", 7400);   //i172780
      Add_MainRateName("САР", new DateTime(2020, 1, 1), Stuff.ForeverDate, "Участник специального адм. района на территории Калининградской обл. и Приморского края", 7450);  //i240132
      Add_MainRateName("АНМ", new DateTime(2018, 1, 1), Stuff.ForeverDate, "Производство анимационной продукции", 7600);
      Add_MainRateName("ИНТЦ", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Участники проекта «ИНТЦ» (216-ФЗ)", 7700);
      // The later-window name is added first here, so for this code it becomes Names[0], the
      // fallback GetName uses when no window contains the date.
      Add_MainRateName("ОВЭД", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Предоставление продуктов питания и напитков (ССЧ >250 человек)", 7800); //i256861
      // Added second, so it is found only by the window scan in GetName, never as the fallback.
      Add_MainRateName("ОВЭД", new DateTime(2022, 1, 1), new DateTime(2024, 12, 31), "Деятельность по предоставлению продуктов питания и напитков (п. 13.1 ст. 427 НК)", 7800); //i236949
      Add_MainRateName("ОСТ", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Курильские острова (пп.19 п.1 ст.427 НК)", 7900); //i236586
      Add_MainRateName("СТУД", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Студенческие отряды", 8000);
      Add_MainRateName("ПРОМ", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Участники промышленных кластеров", 8100);
      Add_MainRateName("НТ", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Участники свободной экономической зоны ДНР, ЛНР, ЗО, ХО", 8200);
      Add_MainRateName("ЦРО", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Централизованные религиозные организации", 8300);
      Add_MainRateName("ПО", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Обрабатывающие производства", 8400);
      Add_MainRateName("ТЕХ", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Участники Технополиса", 8500);  //i253959

      //Идентификатор 9900
      Add_MainRateName("БЕЗР", new DateTime(2010, 1, 1), new DateTime(2013, 12, 31), "Безработный", 9900);

      //Идентификатор 11000
      Add_MainRateName("ВПИЖ", new DateTime(2012, 1, 1), new DateTime(2013, 12, 31), "Врем. преб. Инжиниринговые услуги", 11000);
      // Shares OrderNum 11000 and an identical window with the line above, so their relative order
      // in GetMainRates is not fixed.
      Add_MainRateName("ВЖИЖ", new DateTime(2012, 1, 1), new DateTime(2013, 12, 31), "Врем. прож. Инжиниринговые услуги", 11000);
      //Идентификатор 11200
      Add_MainRateName("ВЖНР", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Врем. прож. наемный работник", 11200);
      //Идентификатор 11300
      Add_MainRateName("ВПНР", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Врем. преб.  наемный работник", 11300);
      //Идентификатор 11350
      Add_MainRateName("ВЖПВ", new DateTime(2026, 1, 1), Stuff.ForeverDate, "Врем. прож. Малые и средние предприятия с ОВЭД по п. 13.3 ст.427 НК", 11350); //i253959
      // Pairs with the 11350 line above: same OrderNum, but the windows do not overlap, so only
      // one of the two is listed for any date.
      Add_MainRateName("ВЖМС", new DateTime(2020, 4, 1), new DateTime(2025, 12, 31), "Врем. прож. Превышение над величиной МРОТ для малых и средних предприятий", 11350); //i247192
      //Идентификатор 11360
      Add_MainRateName("ВППВ", new DateTime(2026, 1, 1), Stuff.ForeverDate, "Врем. преб. Малые и средние предприятия с ОВЭД по п. 13.3 ст.427 НК", 11360); //i253959
      // Same arrangement as the 11350 pair, here for OrderNum 11360.
      Add_MainRateName("ВПМС", new DateTime(2020, 4, 1), new DateTime(2025, 12, 31), "Врем. преб. Превышение над величиной МРОТ для малых и средних предприятий", 11360); //i247192
      //Идентификатор 11400
      Add_MainRateName("ВЖСХ", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. прож. С/х товаропроизводители", 11400);
      //Идентификатор 11500
      Add_MainRateName("ВПСХ", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. преб. С/х товаропроизводители", 11500);
      //Идентификатор 11600
      Add_MainRateName("ВЖЕН", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. прож. Единый с/х налог", 11600);
      //Идентификатор 11700
      Add_MainRateName("ВПЕН", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. преб. Единый с/х налог", 11700);
      //Идентификатор 11800
      Add_MainRateName("ВЖМН", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. прож. Худ. промысел/малочисл. народы", 11800);
      //Идентификатор 11900
      Add_MainRateName("ВПМН", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. преб. Художеств. промысел/ малочисл. народы", 11900);
      //Идентификатор 12000
      Add_MainRateName("ВЖОИ", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. прож. Обществ. организ. инвалидов", 12000);
      //Идентификатор 12100
      Add_MainRateName("ВПОИ", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. преб. Общественные организации инвалидов", 12100);
      //Идентификатор 12200
      Add_MainRateName("ВЖХО", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. прож. Хозяйственные общества", 12200);
      //Идентификатор 12300
      Add_MainRateName("ВПХО", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. преб. Хозяйственные общества", 12300);
      //Идентификатор 12400
      Add_MainRateName("ВЖТЗ", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. прож. Технико-внедренческая и туристско-рекреационная деятельность", 12400);
      //Идентификатор 12500
      Add_MainRateName("ВПТЗ", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. прож. Технико-внедренческая и туристско-рекреационная деятельность", 12500);
      //Идентификатор 12600
      Add_MainRateName("ВЖИТ", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Врем. прож. Деятельность в области ИТ", 12600); //i183350
      // Second name for the same code with an earlier window; the record's DateBeg moves back to
      // this window's start while DateEnd stays at Stuff.ForeverDate from the first call.
      Add_MainRateName("ВЖИТ", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. прож. Деятельность в области ИТ", 12600);
      //Идентификатор 12650
      Add_MainRateName("ВЖЭК", new DateTime(2021, 1, 1), Stuff.ForeverDate, "Врем. прож. Плательщики-разработчики изделий электронной компонентной базы и электронной (радиоэлектронной) продукции", 12650);      //i199463
      //Идентификатор 12700
      Add_MainRateName("ВПИТ", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Врем. преб. Деятельность в области ИТ", 12700);      //i174786
      //Идентификатор 12750
      Add_MainRateName("ВПЭК", new DateTime(2021, 1, 1), Stuff.ForeverDate, "Врем. преб. Плательщики-разработчики изделий электронной компонентной базы и электронной (радиоэлектронной) продукции", 12750);      //i199463
      //Идентификатор 12800
      Add_MainRateName("ВЖСИ", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. прож. Средства массовой информации", 12800);
      //Идентификатор 12850
      Add_MainRateName("ВЖСТ", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Врем. прож. Студенческие отряды", 12850);
      //Идентификатор 12900
      Add_MainRateName("ВПСИ", new DateTime(2012, 1, 1), new DateTime(2014, 12, 31), "Врем. преб. Средства массовой информации", 12900);
      //Идентификатор 13000
      Add_MainRateName("ВЖЭД", new DateTime(2012, 1, 1), new DateTime(2018, 12, 31), "Врем. прож. УСН, по определенным ОКВЭД", 13000);
      //Идентификатор 13100
      Add_MainRateName("ВПЭД", new DateTime(2012, 1, 1), new DateTime(2018, 12, 31), "Врем. преб. УСН, по определенным ОКВЭД", 13100);
      //Идентификатор 13200
      Add_MainRateName("ВЖЦС", new DateTime(2010, 1, 1), Stuff.ForeverDate, "Врем. прож. Инновационный центр «Сколково»", 13200);
      //Идентификатор 13300
      Add_MainRateName("ВПЦС", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Врем. преб. Инновационный центр «Сколково»", 13300);
      //Идентификатор 13400
      Add_MainRateName("ВЖСБ", new DateTime(2020, 1, 1), Stuff.ForeverDate, "Врем. прож. Благотворительные, соц. обслуж.", 13400);      //i229949
      // Merged into the record created by the previous line; the earlier window extends the
      // envelope backwards, and the name added first stays Names[0].
      Add_MainRateName("ВЖСБ", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. прож. Аптечные, благотворительные, соц. обслуж.", 13400);
      //Идентификатор 13500
      Add_MainRateName("ВПСБ", new DateTime(2020, 1, 1), Stuff.ForeverDate, "Врем. преб. Благотворительные, соц. обслуж.", 13500);            //i229949
      // Same merge as the previous pair, for the other code with this pattern.
      Add_MainRateName("ВПСБ", new DateTime(2012, 1, 1), new DateTime(2019, 12, 31), "Врем. преб. Аптечные, благотворительные, соц. обслуж.", 13500);
      //Идентификатор 13600
      Add_MainRateName("ВЖЭС", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Врем. прож. Член экипажа судна", 13600);
      //Идентификатор 13700
      Add_MainRateName("ВПЭС", new DateTime(2012, 1, 1), Stuff.ForeverDate, "Врем. преб. Член экипажа судна", 13700);
      //Идентификатор 13800
      Add_MainRateName("ВПКЛ", new DateTime(2018, 1, 1), Stuff.ForeverDate, "Врем. преб. Резидент ОЭЗ Калининградской области", 13800);            // i172780
      //Идентификатор 13850
      Add_MainRateName("ВПАР", new DateTime(2020, 1, 1), Stuff.ForeverDate, "Врем. преб. Участник специального адм. района на территории Калининградской обл. и Приморского края", 13850);       // i240132
      //Идентификатор 13900
      Add_MainRateName("ВЖКЛ", new DateTime(2018, 1, 1), Stuff.ForeverDate, "Врем. прож. Резидент ОЭЗ Калининградской области", 13900);             // i172780
      //Идентификатор 13950
      Add_MainRateName("ВЖАР", new DateTime(2020, 1, 1), Stuff.ForeverDate, "Врем. прож. Участник специального адм. района на территории Калининградской обл. и Приморского края", 13950);      // i240132
      //Идентификатор 14000
      Add_MainRateName("ВЖАН", new DateTime(2018, 1, 1), Stuff.ForeverDate, "Врем. прож. Производство анимационной продукции", 14000);
      //Идентификатор 14100
      Add_MainRateName("ВПАН", new DateTime(2018, 1, 1), Stuff.ForeverDate, "Врем. преб. Производство анимационной продукции", 14100);
      //Идентификатор 17100
      Add_MainRateName("ВЖКС", new DateTime(2015, 1, 1), Stuff.ForeverDate, "Временно проживающий на территориях Республики Крым и г. Севастополя", 17100);
      //Идентификатор 17200
      Add_MainRateName("ВПКС", new DateTime(2015, 1, 1), Stuff.ForeverDate, "Временно пребывающий на территориях Республики Крым и г. Севастополя", 17200);
      // 
      //Идентификатор 17400
      Add_MainRateName("ВЖТР", new DateTime(2015, 4, 1), Stuff.ForeverDate, "Временно проживающий на территории опережающего социально-экономического развития в РФ", 17400);
      //Идентификатор 17500
      Add_MainRateName("ВПТР", new DateTime(2015, 4, 1), Stuff.ForeverDate, "Временно пребывающий на территории опережающего социально-экономического развития в РФ", 17500);
      //
      //Идентификатор 18100
      Add_MainRateName("СПВЛ", new DateTime(2017, 1, 1), Stuff.ForeverDate, "Резидент свободного порта Владивосток", 18100);            //i172710
      //Идентификатор 18300
      Add_MainRateName("ВЖВЛ", new DateTime(2017, 1, 1), Stuff.ForeverDate, "Врем. прож. Резидент свободного порта Владивосток", 18300); //i172710
      //Идентификатор 18700
      Add_MainRateName("ВПВЛ", new DateTime(2017, 1, 1), Stuff.ForeverDate, "Врем. преб. Резидент свободного порта Владивосток", 18700);  //i172710
      //Идентификатор 18800
      Add_MainRateName("ВЖКВ", new DateTime(2020, 4, 1), new DateTime(2020, 6, 30), "Врем. прож. Пострадавшие отрасли (ФЗ № 172-ФЗ от 08.06.2020)", 18800); //i240132
      //Идентификатор 18900
      Add_MainRateName("ВПКВ", new DateTime(2020, 4, 1), new DateTime(2020, 6, 30), "Врем. преб. Пострадавшие отрасли (ФЗ № 172-ФЗ от 08.06.2020)", 18900); //i240132
      //Идентификатор 19000 
      Add_MainRateName("ВЖТЦ", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Врем. прож. Участники проекта «ИНТЦ» (216-ФЗ)", 19000);
      //Идентификатор 19100
      Add_MainRateName("ВЖОВ", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. прож. Предоставление продуктов питания и напитков (ССЧ >250 человек)", 19100);       //i256861
      // Here, too, the later window was registered first, so it is the fallback name for this
      // code.
      Add_MainRateName("ВЖОВ", new DateTime(2022, 1, 1), new DateTime(2024, 12, 31), "Врем. прож. Деятельность по предоставлению продуктов питания и напитков (п. 13.1 ст. 427 НК)", 19100); //i236949
      //Идентификатор 19200
      Add_MainRateName("ВПТЦ", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Врем. преб. Участники проекта «ИНТЦ» (216-ФЗ)", 19200);
      //Идентификатор 19300
      Add_MainRateName("ВПОВ", new DateTime(2022, 1, 1), new DateTime(2024, 12, 31), "Врем. преб. Деятельность по предоставлению продуктов питания и напитков (п. 13.1 ст. 427 НК)", 19300); //i236949
      // Opposite order to the 19100 pair: for this code the earlier window is Names[0], so a date
      // outside both windows returns the older name.
      Add_MainRateName("ВПОВ", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. преб. Предоставление продуктов питания и напитков (ССЧ >250 человек)", 19300);       //i256861
      //Идентификатор 19400
      Add_MainRateName("ВЖОС", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Врем. прож. Курильские острова (пп.19 п.1 ст.427 НК)", 19400);        //i236586
      //Идентификатор 19500
      Add_MainRateName("ВПОС", new DateTime(2022, 1, 1), Stuff.ForeverDate, "Врем. преб. Курильские острова (пп.19 п.1 ст.427 НК)", 19500);        //i236586
      //Идентификатор 19600
      Add_MainRateName("ВПСТ", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Врем. преб. Студенческие отряды", 19600);
      //Идентификатор 19700
      Add_MainRateName("ВЖПР", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Врем. прож. Участники промышленных кластеров", 19700);
      //Идентификатор 19800
      Add_MainRateName("ВППР", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Врем. преб. Участники промышленных кластеров", 19800);
      //Идентификатор 19900
      Add_MainRateName("ВЖНТ", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Врем. прож. Участники свободной экономической зоны ДНР, ЛНР, ЗО, ХО", 19900);
      //Идентификатор 20000
      Add_MainRateName("ВПНТ", new DateTime(2023, 1, 1), Stuff.ForeverDate, "Врем. преб. Участники свободной экономической зоны ДНР, ЛНР, ЗО, ХО", 20000);
      //Идентификатор 20100
      Add_MainRateName("ВЖЦР", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. прож. Централизованные религиозные организации", 20100);
      //Идентификатор 20200
      Add_MainRateName("ВПЦР", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. преб. Централизованные религиозные организации", 20200);
      //Идентификатор 20300
      Add_MainRateName("ВЖПО", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. прож. Обрабатывающие производства", 20300);
      //Идентификатор 20400
      Add_MainRateName("ВППО", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. преб. Обрабатывающие производства", 20400);
      //Идентификатор 20500
      Add_MainRateName("ВЖТХ", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. прож. Участники Технополиса", 20500);       //i253959
      //Идентификатор 20600
      Add_MainRateName("ВПТХ", new DateTime(2025, 1, 1), Stuff.ForeverDate, "Врем. преб. Участники Технополиса", 20600);       //i253959

      //Описание  МД - это 25000 - ФЛ, подлежащие в соответствии с международными договорами РФ обязательному пенсионному страхованию  //i237162
      Add_MainRateName("МД", new DateTime(2023, 1, 1), Stuff.ForeverDate, "ФЛ, подлежащие в соответствии с международными договорами РФ обязательному пенсионному страхованию", 25000);
      //Описание  НВ - ФЛ, в пользу которых выплаты не начислялись  //i256861
      Add_MainRateName("НВ", new DateTime(2025, 1, 1), Stuff.ForeverDate, "ФЛ, в пользу которых выплаты не начислялись", 26000);
    }
    //InitMainRatesNames

    #endregion Наименования



    #region Тарифы
    private static void InitMainRatesTariffs() {
      // Each call appends one tariff with parts in the order in-limit insurance, in-limit
      // accumulation, over-limit insurance, over-limit accumulation and the separate part; IsMD is
      // false and all three final rates are 1. The code must already be registered by name, or the
      // indexer throws.
      Add_MainRateTariff("ЕСХН", 2010, 2010, 0.043M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("НР", 2010, 2010, 0.14M, 0.06M, 0M, 0M, 0M);
      // Range 2010–3000 outlives the name window, so IsMainRateExistsInYear("ОЗОИ", 2015) is true
      // through this entry.
      Add_MainRateTariff("ОЗОИ", 2010, 3000, 0.08M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СХ", 2010, 2010, 0.098M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("УСЕН", 2010, 3000, 0.08M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ФЛ", 2010, 2010, 0.14M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ЕСХН", 2011, 2011, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ИЦС", 2011, 2011, 0.08M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("НР", 2011, 2011, 0.2M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ОДИТ", 2011, 2011, 0.02M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ООИ", 2011, 2011, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ПНЭД", 2011, 2011, 0.12M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СМИ", 2011, 2011, 0.14M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СХ", 2011, 2011, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ТВЭЗ", 2011, 2011, 0.02M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ФЛ", 2011, 2011, 0.2M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ХМН", 2011, 2011, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ХО", 2011, 2011, 0.02M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("АСБ", 2012, 2013, 0.14M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖЕН", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖИЖ", 2012, 3000, 0.22M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖИТ", 2012, 2013, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖМН", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖНР", 2012, 2013, 0.22M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖОИ", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖСБ", 2012, 2022, 0.2M, 0M, 0M, 0M, 0M); //i229949
      Add_MainRateTariff("ВЖСИ", 2012, 2012, 0.208M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖСХ", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖТЗ", 2012, 2013, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖХО", 2012, 2013, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖЦС", 2012, 2022, 0.14M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖЭД", 2012, 3000, 0.2M, 0M, 0M, 0M, 0M);
      // A tariff whose parts are all zero still counts as present: IsAbsent is false and LowRate
      // is 0, unlike a year with no range at all.
      Add_MainRateTariff("ВЖЭС", 2012, 3000, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЕН", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПИЖ", 2012, 3000, 0.22M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПИТ", 2012, 2020, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПМН", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПНР", 2012, 2013, 0.22M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПОИ", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСБ", 2012, 2022, 0.2M, 0M, 0M, 0M, 0M); //Аптечные, благотворительные, соц. обслуж.  //i229949
      Add_MainRateTariff("ВПСИ", 2012, 2012, 0.208M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСХ", 2012, 2012, 0.16M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПТЗ", 2012, 2013, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПХО", 2012, 2013, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЦС", 2012, 2022, 0.14M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЭД", 2012, 3000, 0.2M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЭС", 2012, 3000, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ЕСХН", 2012, 2012, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ИНЖУ", 2012, 3000, 0.16M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ИЦС", 2012, 2013, 0.08M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("НР", 2012, 2013, 0.16M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ОДИТ", 2012, 2013, 0.02M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ООИ", 2012, 2012, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ПНЭД", 2012, 2013, 0.14M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СМИ", 2012, 2012, 0.148M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СХ", 2012, 2012, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ТВЭЗ", 2012, 2013, 0.02M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ФЛ", 2012, 2013, 0.2M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ХМН", 2012, 2012, 0.1M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ХО", 2012, 2013, 0.02M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ЧЭС", 2012, 3000, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖЕН", 2013, 2013, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖМН", 2013, 2013, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖОИ", 2013, 2013, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖСИ", 2013, 2013, 0.216M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖСХ", 2013, 2013, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЕН", 2013, 2014, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПМН", 2013, 2013, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПОИ", 2013, 2014, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСИ", 2013, 2013, 0.216M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСХ", 2013, 2013, 0.21M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ЕСХН", 2013, 2013, 0.15M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ООИ", 2013, 2013, 0.15M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СМИ", 2013, 2013, 0.156M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("СХ", 2013, 2013, 0.15M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("ХМН", 2013, 2013, 0.15M, 0.06M, 0M, 0M, 0M);
      Add_MainRateTariff("АСБ", 2014, 2022, 0.2M, 0M, 0M, 0M, 0M);
      // Traced for year 2014: LowRate = 0.21 + 0 = 0.21, OverRate = 0 + 0 = 0, FomsPart = 0.037.
      Add_MainRateTariff("ВЖЕН", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ВЖИТ", 2014, 2020, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВЖМН", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ВЖНР", 2014, 2022, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВЖОИ", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ВЖСИ", 2014, 2014, 0.232M, 0M, 0M, 0M, 0.039M);
      Add_MainRateTariff("ВЖСХ", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ВЖТЗ", 2014, 2017, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВЖХО", 2014, 2017, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВПМН", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ВПНР", 2014, 2022, 0.22M, 0M, 0.1M, 0M, 0M);
      Add_MainRateTariff("ВПСИ", 2014, 2014, 0.232M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСХ", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ВПТЗ", 2014, 2016, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВПХО", 2014, 2016, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ЕСХН", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ИЦС", 2014, 2022, 0.14M, 0M, 0M, 0M, 0M);
      // Year 2018 lands here: after the descending sort the 2023 entry is tried first, rejected
      // because 2023 > 2018, and this range matches, giving LowRate 0.22, OverRate 0.1 and
      // FomsPart 0.051.
      Add_MainRateTariff("НР", 2014, 2022, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ОДИТ", 2014, 2020, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ООИ", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ПНЭД", 2014, 3000, 0.2M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("СМИ", 2014, 2014, 0.232M, 0M, 0M, 0M, 0.039M);
      Add_MainRateTariff("СХ", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ТВЭЗ", 2014, 2017, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ФЛ", 2014, 3000, 0.26M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ХМН", 2014, 2014, 0.21M, 0M, 0M, 0M, 0.037M);
      Add_MainRateTariff("ХО", 2014, 2017, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВЖЕН", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      // Years after 2022 for this code are answered by its 2023–3000 entry further down, not by
      // this one.
      Add_MainRateTariff("ВЖКС", 2015, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ВЖМН", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВЖОИ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВЖСИ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВЖСХ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВЖТР", 2015, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ВПЕН", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВПКС", 2015, 2016, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ВПМН", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВПОИ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВПСИ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВПСХ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВПТР", 2015, 2016, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ЕСХН", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("КРС", 2015, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ООИ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("СМИ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("СХ", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ТОР", 2015, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ХМН", 2015, 3000, 0.22M, 0M, 0.1M, 0M, 0.051M);
      Add_MainRateTariff("ВЖВЛ", 2017, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ВПВЛ", 2017, 2022, 0.06M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПКС", 2017, 2022, 0.06M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПТЗ", 2017, 2017, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПТР", 2017, 2022, 0.06M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПХО", 2017, 2017, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("СПВЛ", 2017, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("АНМ", 2018, 2022, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВЖАН", 2018, 2022, 0.08M, 0M, 0M, 0M, 0.04M);
      Add_MainRateTariff("ВЖКЛ", 2018, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ВЖТЗ", 2018, 2018, 0.13M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ВЖХО", 2018, 2018, 0.13M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ВПАН", 2018, 2022, 0.08M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПКЛ", 2018, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ВПТЗ", 2018, 2018, 0.13M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПХО", 2018, 2018, 0.13M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("КЛН", 2018, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ТВЭЗ", 2018, 2018, 0.13M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ХО", 2018, 2018, 0.13M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ВЖТЗ", 2019, 2019, 0.2M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ВЖХО", 2019, 2019, 0.2M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ВПТЗ", 2019, 2019, 0.2M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПХО", 2019, 2019, 0.2M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ТВЭЗ", 2019, 2019, 0.2M, 0M, 0M, 0M, 0.051M);
      Add_MainRateTariff("ХО", 2019, 2019, 0.2M, 0M, 0M, 0M, 0.051M);
      // An all-zero tariff from 2020 onwards; present but contributing 0 to every part.
      Add_MainRateTariff("ВЖАР", 2020, 3000, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖКВ", 2020, 2020, 0M, 0M, 0M, 0M, 0M);
      // For 2021: LowRate 0.1, OverRate 0.1, FomsPart 0.05; from 2023 the later 2023–2025 entry
      // applies instead.
      Add_MainRateTariff("ВЖМС", 2020, 2022, 0.1M, 0M, 0.1M, 0M, 0.05M);
      Add_MainRateTariff("ВПАР", 2020, 3000, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПКВ", 2020, 2020, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПМС", 2020, 2022, 0.1M, 0M, 0.1M, 0M, 0M);
      Add_MainRateTariff("КВ", 2020, 2020, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("МС", 2020, 2022, 0.1M, 0M, 0.1M, 0M, 0.05M);
      Add_MainRateTariff("САР", 2020, 3000, 0M, 0M, 0M, 0M, 0M);
      // i174939 - Деятельность в области ИТ
      Add_MainRateTariff("ВЖИТ", 2021, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      // i199463 - Плательщики-разработчики
      Add_MainRateTariff("ВЖЭК", 2021, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      // i199197
      Add_MainRateTariff("ВПИТ", 2021, 2022, 0.06M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЭК", 2021, 2022, 0.06M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ОДИТ", 2021, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      Add_MainRateTariff("ЭКБ", 2021, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      // i236949
      Add_MainRateTariff("ВЖОВ", 2022, 2022, 0.1M, 0M, 0.1M, 0M, 0.05M);
      // i236586
      Add_MainRateTariff("ВЖОС", 2022, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      // 
      Add_MainRateTariff("ВЖТЦ", 2022, 2022, 0.14M, 0M, 0M, 0M, 0M);
      // i236949
      Add_MainRateTariff("ВПОВ", 2022, 2022, 0.1M, 0M, 0.1M, 0M, 0M);
      // i236586
      Add_MainRateTariff("ВПОС", 2022, 2022, 0.06M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПТЦ", 2022, 2022, 0.14M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ИНТЦ", 2022, 2022, 0.14M, 0M, 0M, 0M, 0M);
      //  i236949
      Add_MainRateTariff("ОВЭД", 2022, 2022, 0.1M, 0M, 0.1M, 0M, 0.05M);
      // i236586
      Add_MainRateTariff("ОСТ", 2022, 2022, 0.06M, 0M, 0M, 0M, 0.001M);
      //
      Add_MainRateTariff("АНМ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("АСБ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖАН", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖВЛ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      // One of several consecutive ranges for this code; year 2024 skips the 2026 and 2025 entries
      // in the sorted list and matches here with EnsurPart 0.076.
      Add_MainRateTariff("ВЖИТ", 2023, 2024, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖКЛ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖКС", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖМС", 2023, 2025, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВЖНР", 2023, 3000, 0.3M, 0M, 0.151M, 0M, 0M);
      Add_MainRateTariff("ВЖНТ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖОВ", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВЖОС", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖПР", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖСБ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖСТ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖТР", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖТЦ", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВЖЦС", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВЖЭК", 2023, 2024, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПАН", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПВЛ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПИТ", 2023, 2024, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПКЛ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПКС", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПМС", 2023, 2025, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВПНР", 2023, 3000, 0.3M, 0M, 0.151M, 0M, 0M);
      Add_MainRateTariff("ВПНТ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПОВ", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВПОС", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВППР", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСБ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПСТ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПТР", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПТЦ", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВПЦС", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВПЭК", 2023, 2024, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ИНТЦ", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ИЦС", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("КЛН", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("КРС", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("МС", 2023, 2025, 0.15M, 0M, 0.15M, 0M, 0M);
      // From 2023 on: LowRate = 0.3 + 0 = 0.3 and OverRate = 0.151 + 0 = 0.151, with FomsPart 0.
      Add_MainRateTariff("НР", 2023, 3000, 0.3M, 0M, 0.151M, 0M, 0M);
      Add_MainRateTariff("НТ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ОВЭД", 2023, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ОДИТ", 2023, 2024, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ОСТ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ПРОМ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("СПВЛ", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("СТУД", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ТОР", 2023, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ЭКБ", 2023, 2024, 0.076M, 0M, 0M, 0M, 0M);
      //
      Add_MainRateTariff("ВЖИТ", 2025, 2025, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВЖПО", 2025, 3000, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВЖТХ", 2025, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВЖЦР", 2025, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВЖЭК", 2025, 2025, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВПИТ", 2025, 2025, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВППО", 2025, 3000, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВПТХ", 2025, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВПЦР", 2025, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПЭК", 2025, 2025, 0.076M, 0M, 0.076M, 0M, 0M);
      // All-zero tariff: the code is present from 2025 but every part is 0.
      Add_MainRateTariff("НВ", 2025, 3000, 0M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ОДИТ", 2025, 2025, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ПО", 2025, 3000, 0.076M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ТЕХ", 2025, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ЦРО", 2025, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ЭКБ", 2025, 2025, 0.076M, 0M, 0.076M, 0M, 0M);
      //
      Add_MainRateTariff("ВЖИТ", 2026, 3000, 0.15M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВЖПВ", 2026, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВЖЭК", 2026, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ВПИТ", 2026, 3000, 0.15M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ВППВ", 2026, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ВПЭК", 2026, 3000, 0.076M, 0M, 0M, 0M, 0M);
      Add_MainRateTariff("ОДИТ", 2026, 3000, 0.15M, 0M, 0.076M, 0M, 0M);
      Add_MainRateTariff("ПВ", 2026, 3000, 0.15M, 0M, 0.15M, 0M, 0M);
      Add_MainRateTariff("ЭКБ", 2026, 3000, 0.076M, 0M, 0M, 0M, 0M);
      //
      Add_MainRateTariff_MD("МД", 2023, 3000, 0.3M, 0.151M, 0M, 0.728M, 0.089M, 0.183M);
    }
    //InitMainRatesTariffs

    #endregion Тарифы


    #region Доп.тарифы

    private static void InitAddRatesNames() {
      // https://normativ.kontur.ru/document?moduleId=1&documentId=426490
      Add_AddRateName("21", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "доп. тариф п.1 ст.428 НК РФ", 100);     //i172572
      // The additional codes 21 to 27 share one window; their OrderNum values run from 100 to 700
      // in code order.
      Add_AddRateName("22", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "доп. тариф п.2 ст.428 НК РФ", 200);     //i172572
      // Registered with a single name; unlike main codes, additional codes cannot receive a second
      // name, because a repeat throws.
      Add_AddRateName("23", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "опасный, подкласс 4", 300);
      Add_AddRateName("24", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "вредный, подкласс 3.4", 400);
      Add_AddRateName("25", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "вредный, подкласс 3.3", 500);
      Add_AddRateName("26", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "вредный, подкласс 3.2", 600);
      Add_AddRateName("27", new DateTime(2017, 1, 1), new DateTime(2019, 12, 31), "вредный, подкласс 3.1", 700);

      // https://normativ.kontur.ru/document?moduleId=1&documentId=407102
      // Идентификатор    Округл. тариф в дов.  Обозначение кода  Описание кодов тарифов 
      Add_AddRateName("110", new DateTime(2020, 1, 1), Stuff.ForeverDate, "доп. тариф п.1 ст.428 НК РФ", 100);
      Add_AddRateName("120", new DateTime(2020, 1, 1), Stuff.ForeverDate, "доп. тариф п.2 ст.428 НК РФ", 200);      //i172572
      // The 131–240 group reverses order against the code numbers: within each subclass family a
      // higher code number gets a lower OrderNum, so 140 (300) is listed before 131 (1100).
      Add_AddRateName("131", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.1 (п.1 ч.1 ст. 30 Закона 400-ФЗ)", 1100);
      Add_AddRateName("132", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.2 (п.1 ч.1 ст. 30 Закона 400-ФЗ)", 900);
      Add_AddRateName("133", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.3 (п.1 ч.1 ст. 30 Закона 400-ФЗ)", 700);
      Add_AddRateName("134", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.4 (п.1 ч.1 ст. 30 Закона 400-ФЗ)", 500);
      Add_AddRateName("140", new DateTime(2020, 1, 1), Stuff.ForeverDate, "опасный, подкласс 4 (п.1 ч.1 ст. 30 Закона 400-ФЗ)", 300);
      Add_AddRateName("231", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.1 (п.2-18 ч.1 ст. 30 Закона 400-ФЗ)", 1200);
      Add_AddRateName("232", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.2 (п.2-18 ч.1 ст. 30 Закона 400-ФЗ)", 1000);
      Add_AddRateName("233", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.3 (п.2-18 ч.1 ст. 30 Закона 400-ФЗ)", 800);
      Add_AddRateName("234", new DateTime(2020, 1, 1), Stuff.ForeverDate, "вредный, подкласс 3.4 (п.2-18 ч.1 ст. 30 Закона 400-ФЗ)", 600);
      // The last additional name; every code in this group stays open through Stuff.ForeverDate.
      Add_AddRateName("240", new DateTime(2020, 1, 1), Stuff.ForeverDate, "опасный, подкласс 4 (п.2-18 ч.1 ст. 30 Закона 400-ФЗ)", 400);
    }
    //InitAddRatesNames


    private static void InitAddRatesTariffs() {
      // Tariff ranges 2017–2019 match the name windows; GetAddTariff("21", 2018) returns 0.09, and
      // any year outside the range returns the empty instance.
      Add_AddRateTariff("21", 2017, 2019, 0.09M);
      Add_AddRateTariff("22", 2017, 2019, 0.06M);
      Add_AddRateTariff("23", 2017, 2019, 0.08M);
      Add_AddRateTariff("24", 2017, 2019, 0.07M);
      Add_AddRateTariff("25", 2017, 2019, 0.06M);
      Add_AddRateTariff("26", 2017, 2019, 0.04M);
      Add_AddRateTariff("27", 2017, 2019, 0.02M);

      // Open-ended from 2020; GetAddTariffRate("110", 2030) returns 0.09 through this single
      // range.
      Add_AddRateTariff("110", 2020, 3000, 0.09M);
      Add_AddRateTariff("120", 2020, 3000, 0.06M);
      Add_AddRateTariff("131", 2020, 3000, 0.02M);
      Add_AddRateTariff("132", 2020, 3000, 0.04M);
      Add_AddRateTariff("133", 2020, 3000, 0.06M);
      Add_AddRateTariff("134", 2020, 3000, 0.07M);
      // One range per additional code, so the descending sort has nothing to reorder for these
      // codes.
      Add_AddRateTariff("140", 2020, 3000, 0.08M);
      Add_AddRateTariff("231", 2020, 3000, 0.02M);
      Add_AddRateTariff("232", 2020, 3000, 0.04M);
      Add_AddRateTariff("233", 2020, 3000, 0.06M);
      Add_AddRateTariff("234", 2020, 3000, 0.07M);
      Add_AddRateTariff("240", 2020, 3000, 0.08M);
    }
    //InitAddRatesTariffs


    #endregion



    #region Расчетная база (предельная величина базы) и МРОТ
    private static readonly Dictionary<int, decimal> fLimitsByYear = new Dictionary<int, decimal>();
    /// <summary>
    /// Filled alongside fLimitsByYear by Add_LimitAndMrot; years without an entry are simply
    /// absent.
    /// </summary>
    private static readonly Dictionary<int, decimal> fMrotsByYear = new Dictionary<int, decimal>();

    /// <summary>
    /// One call per year; calling Add_LimitAndMrot twice for the same year would make
    /// Dictionary.Add throw inside the static constructor.
    /// </summary>
    private static void InitLimits() {
      // Both values are non-zero, so both dictionaries get an entry for this year.
      Add_LimitAndMrot(2010, 415000, 4330);
      Add_LimitAndMrot(2011, 463000, 4330);
      Add_LimitAndMrot(2012, 512000, 4611);
      Add_LimitAndMrot(2013, 568000, 5205);
      Add_LimitAndMrot(2014, 624000, 5554);
      Add_LimitAndMrot(2015, 711000, 5965);
      Add_LimitAndMrot(2016, 796000, 6204);
      Add_LimitAndMrot(2017, 876000, 7800);
      Add_LimitAndMrot(2018, 1021000, 9489);
      Add_LimitAndMrot(2019, 1150000, 11163);
      Add_LimitAndMrot(2020, 1292000, 12130);
      Add_LimitAndMrot(2021, 1465000, 12792);
      Add_LimitAndMrot(2022, 1565000, 13890);
      Add_LimitAndMrot(2023, 1917000, 16242);
      Add_LimitAndMrot(2024, 2225000, 19242);
      Add_LimitAndMrot(2025, 2759000, 22440);
      // The last year present in both tables; later years are missing from both dictionaries.
      Add_LimitAndMrot(2026, 2979000, 27093);
    }
    //InitLimits


    // Ствроки в тарифном файле XML Приложения 3 делались не там где надо...
    //XPath:  ТаблицаПредельныхВеличинБазыИМРОТ / Приложение
    //
    private static void Add_LimitAndMrot(int aYear, decimal aLimit, decimal aMrot) {
      // A zero limit is not stored, so that year stays missing and GetPfrImcomeLimit falls back to
      // whatever Stuff.GetValueDef returns for a missing key.
      if (aLimit != 0) {
        fLimitsByYear.Add(aYear, aLimit);
      }

      // Same rule for the minimum-wage table, independent of the limit check above.
      if (aMrot != 0) {
        fMrotsByYear.Add(aYear, aMrot);
      }
    }
    //Add_LimitAndMrot


    /// <summary>
    /// Расчетная база (предельная величина базы)
    /// </summary>
    public static decimal GetPfrImcomeLimit(int aYear) {
      // GetPfrImcomeLimit(2024) returns 2225000; for a year with no entry, such as one before
      // 2010, the result is Stuff.GetValueDef's missing-key value.
      return Stuff.GetValueDef(fLimitsByYear, aYear);
    }
    //GetPfrImcomeLimit

    /// <summary>
    /// МРОТ
    /// </summary>
    public static decimal GetMrot(int aYear) {
      // GetMrot(2026) returns 27093; no cache is used here, since the dictionary lookup is already
      // direct.
      return Stuff.GetValueDef(fMrotsByYear, aYear);
    }
    //GetMrot

    #endregion




    public class TMainRateRec {
      // Код
      public string Code;
      // Дата начала действия кода
      public DateTime DateBeg;
      // Дата окончания действия кода 
      public DateTime DateEnd;

      // Тариф, действовавщий в заданном году
      public List<TMainTariffRec> Tariffs = new List<TMainTariffRec>();


      // Наименование
      //
      public List<TMainRateNameRec2> Names = new List<TMainRateNameRec2>();

      /// <summary>
      /// Picks the name that applies on aDate; it assumes Names is non-empty, which holds for every
      /// record built by Add_MainRateName, since that adds a name on creation.
      /// </summary>
      public TMainRateNameRec2 GetName(DateTime aDate) {
        // A single name is returned without checking its window, so such a code shows the same
        // name on any date.
        if (this.Names.Count == 1) {
          return this.Names[0];
        }
        else {
          // Scans in registration order, so when windows overlap the name registered first wins.
          foreach (var x in this.Names) {
            if (Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd)) {
              return x;
            }
          } //
          // Fallback when no window contains the date: the first name registered for this code.
          return this.Names[0]; //шоб был хоть какой-то
        }
      }
      //GetName

      //Добавим тех кто норазу менялся
      internal void AddName(DateTime aDateBeg, DateTime aDateEnd, string aName, int aOrderNum) {
        // The name is appended; the record's window is adjusted afterwards and only ever grows.
        this.Names.Add(new TMainRateNameRec2() {DateBeg = aDateBeg, DateEnd = aDateEnd, Name = aName, OrderNum = aOrderNum});

        //На всякий случай выстроим дату под наименования
        if (Stuff.IsEmpty(this.DateBeg) || (this.DateBeg > aDateBeg)) {
          // Moves the start back when this name starts earlier; for ВЖСБ the second name pulls
          // DateBeg from the 2020 start back to the 2012 start.
          this.DateBeg = aDateBeg;
        }

        // Also true for the first call on a record created with an empty DateEnd.
        if (Stuff.IsEmpty(this.DateEnd) || (this.DateEnd < aDateEnd)) {
          // Extends the end forward, so the record window is the envelope from the earliest start
          // to the latest end among its names.
          this.DateEnd = aDateEnd;
        }
      } //AddName

    }
    /// <summary>
    /// One dated name of a main code; its window and OrderNum are used by GetName and MainRateItem,
    /// not by tariff lookups.
    /// </summary>
    public class TMainRateNameRec2 {
      // Дата начала действия кода
      public DateTime DateBeg;
      // Дата окончания действия кода 
      public DateTime DateEnd;
      /// <summary>
      /// The text shown to callers through MainRateItem.Name.
      /// </summary>
      public string Name;
      /// <summary>
      /// Sort key taken into MainRateItem, so different names of one code can sort at different
      /// positions.
      /// </summary>
      public int OrderNum;
    }
    /// <summary>
    /// One tariff for an inclusive BegYear..EndYear range, chosen by GetMainTariff after the
    /// descending sort in Init_Reindex.
    /// </summary>
    public class TMainTariffRec {

      // Тарифы
      public int BegYear; // год с которого наступил...
      /// <summary>
      /// Inclusive upper bound; GetMainTariff accepts the range while year &lt;= EndYear.
      /// </summary>
      public int EndYear; // End of Time (3000)
      /// <summary>
      /// Added to CumulPart to give MainTariffInfo.LowRate.
      /// </summary>
      public decimal EnsurPart; // Тариф в пределах Предельной величины базы. На страховую часть.
      public decimal CumulPart; // Тариф в пределах Предельной величины базы. На накопительную часть.
      /// <summary>
      /// Added to OverCumulPart to give MainTariffInfo.OverRate.
      /// </summary>
      public decimal OverEnsurPart; // Тариф сверх Предельной величины базы. На страховую часть.
      public decimal OverCumulPart; // Тариф сверх Предельной величины базы. На накопительную часть.

      /// <summary>
      /// Kept apart from both sums; LowRate and OverRate never include it.
      /// </summary>
      public decimal FomsPart; // Взносы о ОМС

      /// <summary>
      /// Set to true only by Add_MainRateTariff_MD; the ordinary builder sets it to false
      /// explicitly.
      /// </summary>
      public bool IsMD = false;

      /// <summary>
      /// Default 1, which Add_MainRateTariff also sets explicitly; only the MD builder passes other
      /// values.
      /// </summary>
      public decimal FinalOpsRate = 1; // коэффициент из декл
      public decimal FinalOmsRate = 1;
      public decimal FinalOssRate = 1;
    }
    /// <summary>
    /// Snapshot of a code plus the name and OrderNum that GetName chose for one date, so the same
    /// code can appear under different names in lists for different dates.
    /// </summary>
    public class MainRateItem {
      //ctor
      public MainRateItem(TMainRateRec aSrc, TMainRateNameRec2 aNameRec) {
        // The code comes from the record, while the name and order come from the chosen name
        // entry.
        this.Code = aSrc.Code;
        this.Name = aNameRec.Name;
        this.OrderNum = aNameRec.OrderNum;
      }
      public string Code { get; private set; }
      public string Name { get; private set; }
      public int OrderNum { get; private set; }
    }
    //MainRateItem


    // сведения о тарифе
    public class MainTariffInfo {
      //ctor 
      public MainTariffInfo() {
      }
      //ctor
      public MainTariffInfo(TMainTariffRec aSrc) {
        // Marks a real tariff as present even when all of its parts are zero.
        this.IsAbsent = false;
        this.EnsurPart = aSrc.EnsurPart;
        this.CumulPart = aSrc.CumulPart;
        this.OverEnsurPart = aSrc.OverEnsurPart;
        this.OverCumulPart = aSrc.OverCumulPart;
        this.FomsPart = aSrc.FomsPart;
        // Final rates are copied as stored: 1 for ordinary tariffs, and the MD values for the MD
        // tariff.
        this.FinalOpsRate = aSrc.FinalOpsRate;
        this.FinalOssRate = aSrc.FinalOssRate;
        this.FinalOmsRate = aSrc.FinalOmsRate;
        this.IsMD = aSrc.IsMD;
      }
      // ctor 
      public MainTariffInfo(bool aIsAbsent) {
        // Used with true for the shared empty instance; every decimal, the final rates included,
        // stays at default 0, unlike TMainTariffRec, where they default to 1.
        this.IsAbsent = aIsAbsent;
      }


      /// <summary>
      /// Страховой тариф в пределах пред.базы
      /// </summary>
      public decimal EnsurPart { get; private set; }
      /// <summary>
      /// Накопительный тариф в пределах
      /// </summary>
      public decimal CumulPart { get; private set; }
      /// <summary>
      /// Страховой тариф сверх
      /// </summary>
      public decimal OverEnsurPart { get; private set; }
      /// <summary>
      /// Накопительный тариф сверх
      /// </summary>
      public decimal OverCumulPart { get; private set; }
      /// <summary>
      /// ОМС
      /// </summary>
      public decimal FomsPart { get; private set; }
      /// <summary>
      /// Коэффициент из декларации 
      /// </summary>
      public decimal FinalOpsRate { get; private set; }
      /// <summary>
      /// Коэффициент из декларации 
      /// </summary>
      public decimal FinalOssRate { get; private set; }
      /// <summary>
      /// Коэффициент из декларации 
      /// </summary>
      public decimal FinalOmsRate { get; private set; }

      /// <summary>
      /// Copied from the tariff; it does not depend on the code, so it differs from the static
      /// IsMD(string) check.
      /// </summary>
      public bool IsMD { get; private set; }



      // нет такого тарифа в данном году
      public bool IsAbsent { get; private set; }


      /// <summary>
      /// Получить для сведения тарифы в бюджет в процентах в пределах предельной величины базы.
      /// </summary>
      public decimal LowRate {
        // Sum of the two in-limit parts: for НР in 2023 it is 0.3 + 0 = 0.3, and for an absent
        // tariff it is 0.
        get { return this.EnsurPart + this.CumulPart; }
      }
      /// <summary>
      /// Получить для сведения тарифы в бюджет в процентах сверх предельной величины базы.
      /// </summary>
      public decimal OverRate {
        // Sum of the two over-limit parts: for НР in 2023 it is 0.151 + 0 = 0.151, and for МД it
        // is 0.151, taken from the MD builder's over part.
        get { return this.OverEnsurPart + this.OverCumulPart; }
      }


    }
    //MainTariffInfo


    private static readonly List<TMainRateRec> fMainRates = new List<TMainRateRec>();
    /// <summary>
    /// Case-insensitive like the additional-code dictionary; Add_MainRateName checks it first, so a
    /// repeated code merges into the existing record instead of throwing.
    /// </summary>
    private static readonly Dictionary<string, TMainRateRec> fMainRates_ByCode = new Dictionary<string, TMainRateRec>(StringComparer.InvariantCultureIgnoreCase); //коды должны быть уникальны




    /// <summary>
    /// Keyed by the exact DateTime and never cleared; every caller for a given moment receives the
    /// same list object.
    /// </summary>
    private static Dictionary<DateTime, IReadOnlyList<MainRateItem>> fCache_GetMainRates = new Dictionary<DateTime, IReadOnlyList<MainRateItem>>();
    /// <summary>
    /// Returns the main codes valid on aDate, each shown with the name valid on that date and
    /// sorted by that name's OrderNum.
    /// </summary>
    public static IReadOnlyList<MainRateItem> GetMainRates(DateTime aDate) {
      DateTime wKey = aDate;

      IReadOnlyList<MainRateItem> result = null;
      // A hit returns the previously built and already sorted list.
      if (fCache_GetMainRates.TryGetValue(wKey, out result) == true) {
        return result;
      }
      else {
        // Filters on the record's envelope window, then asks GetName for the name; a date inside
        // the envelope but outside every name window still gets a name, namely the fallback
        // Names[0].
        result = (from x in fMainRates where Stuff.BetweenDates(aDate, x.DateBeg, x.DateEnd) select new MainRateItem(x, x.GetName(aDate))).ToList();
        ((List<MainRateItem>)result).Sort((x, y) => SortUtils.Compare(x.OrderNum, y.OrderNum)); //i172932
        // Stored after sorting; items with equal OrderNum keep whatever relative order the
        // unstable List.Sort left them in.
        fCache_GetMainRates.Add(wKey, result);
        return result;
      }
    }
    //GetMainRates






    private static Dictionary<Tuple<string, int>, MainTariffInfo> fCache_GetMainTariff = new Dictionary<Tuple<string, int>, MainTariffInfo>();
    /// <summary>
    /// Shared absent answer: IsAbsent true, all rates and final rates 0.
    /// </summary>
    private static MainTariffInfo fEmpty_MainTariffItem = new MainTariffInfo(true);
    /// <summary>
    /// Получить параметры тарифа по коду и году
    /// </summary>
    public static MainTariffInfo GetMainTariff(string aCode, int aYear) {
      // The tuple key compares the code case-sensitively, while the record dictionary ignores
      // case, so "нр" and "НР" occupy two cache entries with equal content.
      Tuple<string, int> wKey = new Tuple<string, int>(aCode, aYear);

      MainTariffInfo result = null;
      // Returns cached hits and cached misses alike.
      if (fCache_GetMainTariff.TryGetValue(wKey, out result) == true) {
        return result;
      }
      else {
        // Case-insensitive lookup; a null result means an unknown code and is handled by the null
        // check below.
        var wR = Stuff.GetValueDef(fMainRates_ByCode, aCode);
        if (wR != null) {
          // Relies on Init_Reindex's descending order: for ВЖИТ the list runs from BegYear 2026
          // down to 2012, and year 2021 first matches the 2021–2022 range, giving EnsurPart 0.06
          // and FomsPart 0.001.
          var wT = wR.Tariffs.FirstOrDefault(x => (x.BegYear <= aYear) && (x.EndYear >= aYear)); //extended since 172600 & 172782
          if (wT != null) {
            // A new info object is built once per code and year and then reused through the cache.
            result = new MainTariffInfo(wT);
          }
        }

        // Covers an unknown code and a known code whose ranges all miss the year.
        if (result == null) {
          result = fEmpty_MainTariffItem;
        }

        // The miss is cached too, so the empty instance is returned directly next time.
        fCache_GetMainTariff.Add(wKey, result);
        return result;
      }
    }
    //GetMainTariff




    public static bool IsMainRateExistsInYear(string aCode, int aYear) {
      // Reuses the cached GetMainTariff lookup.
      var wT = GetMainTariff(aCode, aYear);
      // True only when a tariff range covers the year, whether or not any name window covers a
      // date in it.
      return (wT != null) ? !wT.IsAbsent : false;
    }
    //IsMainRateExistsInYear

    public static bool IsMainRateExistsInAnyYear(string aCode) {
      // True for any registered code, regardless of year or tariff coverage.
      return fMainRates_ByCode.ContainsKey(aCode);
    }
    //IsMainRateExistsInAnyYear

    public static bool IsMD(string aCode) {
      // A plain case-sensitive comparison with the literal code, independent of both tables and of
      // the tariff's IsMD flag; "мд" gives false even though the dictionaries would find that
      // code.
      return (aCode == "МД");
    }
    //IsMD

    private static void Add_MainRateName(string aCode, DateTime aDateBeg, DateTime aDateEnd, string aName, int aOrderNum) {
      // Checks for an existing record first, so repeated codes become extra names instead of a
      // duplicate-key exception.
      var wRec = Stuff.GetValueDef(fMainRates_ByCode, aCode);
      if (wRec == null) { //первый раз
        // The window is set from the first name and then passed through AddName, which leaves it
        // unchanged on this first call.
        wRec = new TMainRateRec() {Code = aCode, DateBeg = aDateBeg, DateEnd = aDateEnd};
        wRec.AddName(aDateBeg, aDateEnd, aName, aOrderNum);

        // List and dictionary hold the same record object, so later names and tariffs are visible
        // through both.
        fMainRates.Add(wRec);
        fMainRates_ByCode.Add(wRec.Code, wRec); //коды в справочнике уникальны
      }
      else { //уже есть такой, добавим еще одно наименование
        // The existing record's envelope may widen; its Names[0] stays the name registered first.
        wRec.AddName(aDateBeg, aDateEnd, aName, aOrderNum);
      }
    }
    //Add_MainRateName

    private static void Add_MainRateTariff(string aCode, int aBegYear, int aEndYear, decimal aEnsurPart, decimal aCumulPart
                                         , decimal aOverEnsurPart, decimal aOverCumulPart, decimal aFomsPart) {
      // Ordinary tariffs always have IsMD false and all three final rates 1.
      var wTRec = new TMainTariffRec()
                    {
                      BegYear = aBegYear, EndYear = aEndYear, EnsurPart = aEnsurPart, CumulPart = aCumulPart, OverEnsurPart = aOverEnsurPart
                    , OverCumulPart = aOverCumulPart, FomsPart = aFomsPart, IsMD = false, FinalOpsRate = 1, FinalOssRate = 1, FinalOmsRate = 1 };
      // Throws KeyNotFoundException for a code that has no name yet, which is why names are
      // initialised before tariffs.
      var wTariff = fMainRates_ByCode[aCode];
      // Appended in call order; Init_Reindex sorts afterwards, so the order of calls in
      // InitMainRatesTariffs does not affect lookups.
      wTariff.Tariffs.Add(wTRec);
    }
    //Add_MainRateTariff



    private static void Add_MainRateTariff_MD(string aCode, int aBegYear, int aEndYear, decimal aLowPart, decimal aOverPart, decimal aFomsPart
                                            , decimal aFinalOpsPart, decimal aFinalOssPart, decimal aFinalOmsPart) {
      // LowPart maps to EnsurPart and OverPart to OverEnsurPart with both accumulation parts 0, so
      // LowRate and OverRate equal the two values passed in.
      var wTRec = new TMainTariffRec()
                    {
                      BegYear = aBegYear, EndYear = aEndYear, EnsurPart = aLowPart, CumulPart = 0M, OverEnsurPart = aOverPart, OverCumulPart = 0M
                    , FomsPart = aFomsPart, IsMD = true, FinalOpsRate = aFinalOpsPart, FinalOssRate = aFinalOssPart, FinalOmsRate = aFinalOmsPart };
      // Same requirement as the ordinary builder: the code must already be registered by name.
      var wTariff = fMainRates_ByCode[aCode];
      wTariff.Tariffs.Add(wTRec);
    }
    //Add_MainRateTariff_MD



    //ctor
    static PfrRatesDicts() {
      // Runs once, before first use of the class; an exception from any step surfaces as
      // TypeInitializationException on every later access.
      InitMainRatesNames();
      // Must follow the names step, because Add_MainRateTariff looks records up by code.
      InitMainRatesTariffs();
      InitAddRatesNames();
      // Same dependency for additional codes: their records must exist before tariffs are
      // appended.
      InitAddRatesTariffs();
      // Independent of the rate tables; it only fills the year dictionaries.
      InitLimits();
      // Must run last, after every tariff has been appended, or the descending order that
      // GetMainTariff and GetAddTariff rely on would not hold.
      Init_Reindex();
    }
    //PfrRatesDicts

    // Тарифы - от последнего года к первому
    private static void Init_Reindex() {
      // Sorts each main code's tariffs in place; no cache exists yet at this point, so no stale
      // lookups can survive the reorder.
      foreach (var wRec in fMainRates) {
        // Negating the comparison gives descending BegYear, so FirstOrDefault in GetMainTariff
        // meets the latest-starting range first; two ranges with the same BegYear would keep no
        // fixed order.
        wRec.Tariffs.Sort((x, y) => -SortUtils.Compare(x.BegYear, y.BegYear));
      }

      // The additional codes hold one range each in the shown data, so this sort currently changes
      // nothing, but it keeps the same rule in place if ranges are added.
      foreach (var wRec in fAddRates) {
        wRec.Tariffs.Sort((x, y) => -SortUtils.Compare(x.BegYear, y.BegYear));
      }
    }
    //Init_Reindex
  }
}

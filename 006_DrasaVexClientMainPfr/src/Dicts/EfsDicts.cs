/*
 * Holds fixed reference lists and answers lookups over them. The static constructor builds five
 * master lists of dated DictItem entries, a map of early-condition enablement flags and a list of
 * dismissal-reason codes. GetDict filters one master list to the entries valid on a date, copies
 * and sorts them, and caches that result per date. IsDictItemAllowed builds on GetDict and caches
 * its own yes/no answer per type, code and date. The remaining methods map event kinds and
 * correction types to display text or codes, and check the shape of identifier strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
  /// <summary> Класс-контейнер для команд взаимодействия с ЕФС </summary>
  public static class EfsDicts
  {
    public const string cTkBaseTypeString = "Трудовой кодекс Российской Федерации";

    /// <summary>
    /// Runs once, before the class is first used. The collections must be created before the Init
    /// calls, because each Add_ helper appends to a list or map that would otherwise still be null.
    /// Any exception here, such as a repeated enablement code, surfaces as a
    /// TypeInitializationException and leaves the whole class unusable.
    /// </summary>
    static EfsDicts()
    {
      // GetDismReasonCodesList hands this list out as it stands, so callers receive the codes in
      // the order written here.
      cDismReasonCodes = new List<string> {
        "п1с336тк", "п1с348.11тк", "п1ч1с77тк", "п1ч1с81тк", "п1ч1с83тк", "п1ч1с327.6тк", "п1ч2с278тк",
        "п1ч2с341тк", "п2с336тк", "п2с348.11тк", "п2ч1с77тк", "п2ч1с81тк", "п2ч1с83тк", "п2ч1с327.6тк",
        "п2ч2с341тк", "п3с336тк", "п3ч1с77тк", "п3ч1с81тк", "п3ч1с83тк", "п3ч1с327.6тк", "п3ч2с341тк",
        "п4ч1с81тк", "п4ч1с83тк", "п4ч1с327.6тк", "п4ч2с341тк", "п5ч1с77тк", "п5ч1с327.6тк", "п5ч1с81тк",
        "п5ч1с83тк", "п5ч2с341тк", "п6ч1с77тк", "п6ч1с83тк", "п6ч1с327.6тк", "п6ч2с341тк", "п7ч1с77тк",
        "п7ч1с81тк", "п7ч1с83тк", "п7ч1с327.6тк", "п7ч2с341тк", "п7.1ч1с81тк", "п8ч1с77тк", "п8ч1с81тк",
        "п8ч1с83тк", "п8ч1с327.6тк", "п9ч1с77тк", "п9ч1с81тк", "п9ч1с83тк", "п9ч1с327.6тк", "п10ч1с81тк",
        "п10ч1с83тк", "п10ч1с327.6тк", "п11ч1с77тк", "п11ч1с81тк", "п11ч1с83тк", "п11ч1с327.6тк",
        "п13ч1с83тк", "п13.1ч1с81тк", "ппап6ч1с81тк", "ппбп6ч1с81тк", "ппвп6ч1с81тк", "ппгп6ч1с81тк",
        "ппдп6ч1с81тк", "с288тк", "с307тк", "с312тк", "с336.3тк", "с347тк", "с348.11-1тк", "с351.4тк",
        "ч1с71тк", "ч1с312.8тк", "ч2с312.8тк", "ч11с350тк",
      };

      // The caches start empty and fill only as GetDict and IsDictItemAllowed are called; nothing
      // in this class ever removes an entry.
      fCache_TerrCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
      fCache_SpecCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
      fCache_StageCalcCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
      fCache_StageAddCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
      fCache_EarlyCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
      // The key is code, numeric dictionary type and date, and the cached value is a single yes/no
      // answer from IsDictItemAllowed.
      fCache_IsDictItemAllowed = new Dictionary<ValueTuple<string, int, DateTime>, bool>();

      fTerrConds = new List<DictItem>();
      fSpecConds = new List<DictItem>();
      fStageCalc = new List<DictItem>();
      fStageCalcAdd = new List<DictItem>();
      fEarlyConds = new List<DictItem>();

      fEarlyEnablements = new Dictionary<string, EarlyCondEnablement>();
      fEmptyEarlyEnablement = new EarlyCondEnablement();

      // The order of the Init calls does not matter, because each one fills only its own
      // collection.
      InitTerrConds();
      InitSpecConds();
      InitStageCalcs();
      InitStageCalcAdds();
      InitEarlyConds();
      InitEarlyEnablements();

      Init_Reindex();

    }

    //----------
    #region Классы

    /// <summary> Тип справочника </summary>
    public enum EnDictType
    {
      None = 0,
      TerrCond = 1,
      SpecCond = 2,
      StageCalc = 3,
      StageAdd = 4,
      EarlyCond = 5,
    }

    /// <summary> Описание одного элемента справочника </summary>
    public class DictItem
    {
      /// <summary>
      /// IsDictItemAllowed compares Code with ordinal, case-sensitive equality, and GetDict sorts
      /// on OrderNum.
      /// </summary>
      public string Code { get; set; }
      public string Name { get; set; }
      /// <summary>
      /// GetDict passes BegDate and EndDate to Stuff.BetweenDates to decide whether the item is
      /// included for a requested date.
      /// </summary>
      public DateTime BegDate { get; set; }
      public DateTime EndDate { get; set; }
      public int OrderNum { get; set; }

      /// <summary>
      /// Joins Code and Name with a colon separator through Stuff.Combine. StageAdd items have
      /// empty names, so what they show depends on how Stuff.Combine treats an empty part.
      /// </summary>
      public string CodeAndName { get { return Stuff.Combine(Code, ": ", Name); } }

      public DictItem() { }
      /// <summary>
      /// Copies the item field by field; GetDict uses it so that cached results never share
      /// instances with the master lists. A null source throws NullReferenceException.
      /// </summary>
      public DictItem(DictItem aSrc)
      {
        Code = aSrc.Code;
        Name = aSrc.Name;
        BegDate = aSrc.BegDate;
        EndDate = aSrc.EndDate;
        OrderNum = aSrc.OrderNum;
      }
    }

    /// <summary> Возможности указания льгот по соотвествующим видам стажа </summary>
    public class EarlyCondEnablement
    {
      /// <summary>
      /// The field order matches the character positions of the flag string that
      /// Add_EarlyCondEnablement reads: Rate is position 0 and Mins is position 6.
      /// </summary>
      public bool Rate;
      public bool Jumps;
      public bool Descents;
      public bool Months;
      public bool Days;
      public bool Hours;
      public bool Mins;
    }
    #endregion Классы

    #region Инициализация структур данных


    /// <summary>
    /// Each cache belongs to one EnDictType and is picked by the first switch in GetDict; it maps a
    /// requested date to the filtered, sorted copy built for that date.
    /// </summary>
    private static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_TerrCondOnDate;
    private static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_SpecCondOnDate;
    private static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_StageCalcCondOnDate;
    private static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_StageAddCondOnDate;
    private static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_EarlyCondOnDate;
    private static readonly Dictionary<ValueTuple<string, int, DateTime>, bool> fCache_IsDictItemAllowed;
    /// <summary>
    /// Fills fEarlyConds; these codes are the ones IsDictItemAllowed accepts for EarlyCond.
    /// OrderNum values step mostly by 100, with midpoints such as 950 and 1950. Those midpoints let
    /// entries with a later start slot into the sort order without renumbering; for example 27-ПДДО
    /// (950) lands between 27-ПДРК (900) and 27-ГД (1100).
    /// </summary>
    private static void InitEarlyConds()
    {
      Add_EarlyCond("27-11ГР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Подземные и открытые горные работы", 100);
      Add_EarlyCond("27-11ВП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Ведущие профессии на подземных и открытых горных работах", 200);
      Add_EarlyCond("27-12", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на судах флота рыбной промышленности по добыче, обработке рыбы и морепродуктов, приему готовой продукции на промысле (независимо от характера выполняемой работы), а также на отдельных видах судов морского, речного флота и флота рыбной промышленно", 300);
      Add_EarlyCond("27-СП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа спасателем в профессиональных аварийно-спасательных службах, профессиональных аварийно-спасательных формированиях и участие в ликвидации чрезвычайных ситуаций", 500);
      Add_EarlyCond("27-ПД", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Педагогическая деятельность в школах и других учреждениях для детей", 700);
      Add_EarlyCond("27-ПДРК", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Педагогическая деятельность в школах и других учреждениях для детей в должности директора (начальника, заведующего) учреждений, указанных в пунктах 1-3 (кроме детдомов, санат.д/д и спец. д/д [...], 1.4–1.7, 1.9, 1.10, Списка от 29.10.2002 №781", 900);
      Add_EarlyCond("27-ПДДО", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Педагогическая деятельность в учреждениях дополнительного образования детей", 950);
      Add_EarlyCond("27-ГД", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Лечебная и иная работа по охране здоровья населения в городах", 1100);
      Add_EarlyCond("27-СМ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Лечебная и иная работа по охране здоровья населения в сельской местности", 1300);
      Add_EarlyCond("27-ГДХР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Связанная с хирургией лечебная работа в городах", 1500);
      Add_EarlyCond("27-СМХР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Связанная с хирургией лечебная работа в сельской местности", 1700);
      Add_EarlyCond("ТВОРЧ15", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 15 лет", 1800);
      Add_EarlyCond("ТВОРЧ20", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 20 лет", 1900);
      Add_EarlyCond("ТВОРЧ20В", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Творческая работа борцов цирка (не менее 20 лет)", 1950);
      Add_EarlyCond("ТВОРЧ25", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 25 лет", 2000);
      Add_EarlyCond("ТВОРЧ25В", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Творческая работа артисток драмтеатров (не менее 25 лет)", 2050);
      Add_EarlyCond("ТВОРЧ30", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 30 лет", 2100);
      Add_EarlyCond("ТВОРЧ30В", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Творческая работа артистов драмтеатров (не менее 30 лет)", 2150);
      Add_EarlyCond("САМОЛЕТ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в летном составе на самолетах гражданской авиации", 2200);
      Add_EarlyCond("СПЕЦАВ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в летном составе на вертолетах, в авиации специального применения", 2300);
      Add_EarlyCond("СПАСАВ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в составе летного экипажа воздушного судна в аварийно-спасательных (поисково-спасательных) подразделениях", 2400);
      Add_EarlyCond("УЧЛЕТ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в должностях летного состава в учебных и спортивных авиационных организациях ДОСААФ при условии выполнения плана учебно-летной подготовки", 2500);
      Add_EarlyCond("ВЫСШПИЛ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в должностях летного состава в учебных и спортивных авиационных организациях ДОСААФ при выполнении элементов высшего пилотажа", 2600);
      Add_EarlyCond("НОРМАПР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Парашютисты, выполнившие годовую норму прыжков с поршневых самолетов и т.д.", 2700);
      Add_EarlyCond("НОРМСП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Парашютисты, выполнившие годовую норму спусков (подъемов) с поршневых с поршневых самолетов и т.д. на специальных спусковых (подъемных) устройствах", 2800);
      Add_EarlyCond("РЕАКТИВН", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Парашютисты, выполнившие годовую норму прыжков с реактивных самолетов и вертолетов", 2900);
      Add_EarlyCond("ЛЕТРАБ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Парашютисты, а также работники авиации летного состава в учебных и спортивных авиационных организациях ДОСААФ", 3000);
      Add_EarlyCond("ЛЕТИСП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Летный состав, непосредственно выполняющий испытательные полеты на штатных рабочих местах летательных аппаратов и парашютно-десантной техники: летчики (пилоты) - испытатели, штурманы-испытатели, бортинженеры-испытатели, ведущие инженеры-испытатели …", 3100);
      Add_EarlyCond("ИТСИСП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Лица из числа инженерно-технического состава, совершающие полеты по испытаниям (исследованиям), сдаче, приемке летательных аппаратов, их систем, агрегатов, приборов и оборудования, парашютно-десантной техники (при наличии действующего свидетельства …", 3400);
      Add_EarlyCond("ИТСМАВ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Инженерно-технический состав, совершающий полет по испытаниям на воздушных судах маневренной авиации и вертолетах", 3500);
      Add_EarlyCond("ИНСПЕКТ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работники, проводящие инспектирование летного состава в испытательных полетах", 3600);
      Add_EarlyCond("27-14", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа по управлению воздушным движением", 3700);
      Add_EarlyCond("27-15", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в инженерно-техническом составе по обслуживанию воздушных судов", 3800);
    }

    /// <summary>
    /// Fills fSpecConds. Every entry has the same start date and Stuff.ForeverDate as its end, so
    /// GetDict returns either all of them or none, depending only on how Stuff.BetweenDates treats
    /// the requested date.
    /// </summary>
    private static void InitSpecConds()
    {
      Add_SpecCond("27-1", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Подземные работы, работы с вредными условиями труда и в горячих цехах", 100);
      Add_SpecCond("27-2", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работы с тяжелыми условиями труда", 200);
      Add_SpecCond("27-3", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа (женщин) в качестве трактористов-машинистов  в  сельском хозяйстве, других отраслях народного хозяйства, а также машинистов строительных, дорожных и погрузочно-разгрузочных машин", 300);
      Add_SpecCond("27-4", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Труд (женщин) в текстильной промышленности на работах с повышенной интенсивностью и тяжестью", 400);
      Add_SpecCond("27-5", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в качестве рабочих локомотивных бригад и работников отдельных категорий, непосредственно осуществляющих организацию перевозок и обеспечивающих безопасность движения на железнодорожном транспорте и метрополитене, а также", 500);
      Add_SpecCond("27-6", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в экспедициях, партиях, отрядах, на участках и в бригадах непосредственно на полевых геологоразведочных, поисковых, топографо-геодезических, геофизических, гидрографических, гидрологических, лесоустроительных и изыскател", 600);
      Add_SpecCond("27-7", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на лесозаготовках и лесосплаве, включая обслуживание механизмов и оборудования", 700);
      Add_SpecCond("27-8", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в качестве механизаторов (докеров-механизаторов) комплексных бригад на погрузочно-разгрузочных работах в портах", 800);
      Add_SpecCond("27-9", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в плавсоставе на судах морского, речного флота и флота рыбной промышленности (за исключением портовых судов, постоянно работающих на акватории порта служебно-вспомогательных и разъездных судов, судов пригородного и внутр", 900);
      Add_SpecCond("27-10", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в качестве водителей автобусов, тролейбусов, трамваев на регулярных городских пассажирских маршрутах", 1000);
      Add_SpecCond("27-ОС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа с осужденными и в качестве рабочих и служащих учреждений, исполняющих уголовные наказания в виде лишения свободы", 1200);
      Add_SpecCond("27-ПЖ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на должностях Государственной противопожарной службы МВД России (пожарной охраны МВД России, противопожарных и аварийно-спасательных служб МВД России и аварийно-спасательных служб МЧС России", 1400);
      Add_SpecCond("28-СЕВ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Оленеводы, рыбаки, охотники-промысловики, проживающие постоянно в районах Крайнего Севера и приравненных к ним местностях", 1500);
    }

    /// <summary>
    /// Fills fStageCalcAdd. Every name is an empty string, so for this type only Code carries
    /// meaning. The start dates differ, so the set GetDict returns varies with the requested date.
    /// </summary>
    private static void InitStageCalcAdds()
    {
      Add_StageCalcAdd("ДЕТИ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 100);
      Add_StageCalcAdd("ДЕКРЕТ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 200);
      Add_StageCalcAdd("ДОГОВОР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 300);
      Add_StageCalcAdd("ДЛОТПУСК", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 500);
      Add_StageCalcAdd("ВРНЕТРУД", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 700);
      Add_StageCalcAdd("ДИСПР", new DateTime(2023, 01, 01), Stuff.ForeverDate, "", 750);
      Add_StageCalcAdd("ДЛДЕТИ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 800);
      Add_StageCalcAdd("ДЕТИПРЛ", new DateTime(2015, 01, 01), Stuff.ForeverDate, "", 850);
      Add_StageCalcAdd("ЧАЭС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 900);
      Add_StageCalcAdd("НЕОПЛ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 1000);
      Add_StageCalcAdd("ВАХТА", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1100);
      Add_StageCalcAdd("МЕСЯЦ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1200);
      Add_StageCalcAdd("КВАЛИФОБ", new DateTime(2023, 01, 01), Stuff.ForeverDate, "", 1300);
      Add_StageCalcAdd("КВАЛИФОЦ", new DateTime(2023, 01, 01), Stuff.ForeverDate, "", 1350);
      Add_StageCalcAdd("ОБЩЕСТ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1400);
      Add_StageCalcAdd("СДКРОВ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1500);
      Add_StageCalcAdd("ОТСТРАН", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1600);
      Add_StageCalcAdd("ПРОСТОЙ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1700);
      Add_StageCalcAdd("УЧОТПУСК", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1800);
      Add_StageCalcAdd("МЕДНЕТРУД", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1900);
      Add_StageCalcAdd("НЕОПЛДОГ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 2000);
      Add_StageCalcAdd("НЕОПЛАВТ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 2100);
      Add_StageCalcAdd("ДОПВЫХ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 2200);
      Add_StageCalcAdd("ЗГДС", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2300);
      Add_StageCalcAdd("ЗГД", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2400);
      Add_StageCalcAdd("ЗГГС", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2500);
      Add_StageCalcAdd("ЗМС", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2600);
      Add_StageCalcAdd("ЗМД", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2700);
      Add_StageCalcAdd("ВОЕНСЛ", new DateTime(2022, 01, 01), Stuff.ForeverDate, "", 3200);
    }

    /// <summary>
    /// Fills fStageCalc; the OrderNum values 100 to 500 fix the order in which GetDict returns
    /// these entries.
    /// </summary>
    private static void InitStageCalcs()
    {
      Add_StageCalc("СЕЗОН", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа полный навигационный период на водном транспорте, полный сезон на предприятиях и в организациях сезонных отраслей промышленности", 100);
      Add_StageCalc("УИК104", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа осужденных в период отбывания ими наказания в виде лишения свободы", 200);
      Add_StageCalc("ВОДОЛАЗ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Водолазы и другие работники, занятые работой под водой", 300);
      Add_StageCalc("ПОЛЕ", new DateTime(2015, 01, 01), Stuff.ForeverDate, "Работа в экспедициях, партиях, отрядах, на участках и в бригадах на полевых работах", 400);
      Add_StageCalc("БЕЗР", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Пособие по безработице и участие в оплачиваемых общественных работах", 500);
    }

    /// <summary>
    /// The master lists are filled once by the Init methods through Add_DictItem. Afterwards
    /// GetDict only reads them and hands out copies.
    /// </summary>
    private static readonly List<DictItem> fTerrConds;
    private static readonly List<DictItem> fSpecConds;
    private static readonly List<DictItem> fStageCalc;
    private static readonly List<DictItem> fStageCalcAdd;
    private static readonly List<DictItem> fEarlyConds;
    /// <summary>
    /// Fills fTerrConds. Some names repeat under different codes, for example РКС and РКСР, or МКС
    /// and МКСР, so a display that shows only Name cannot tell those entries apart. CodeAndName
    /// includes the code.
    /// </summary>
    private static void InitTerrConds()
    {
      Add_TerrCond("РКС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Район Крайнего Севера", 100);
      Add_TerrCond("МКС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Местность, приравненная к районам Крайнего Севера", 200);
      Add_TerrCond("РКСР", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Район Крайнего Севера", 300);
      Add_TerrCond("МКС-РКСР", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Район Крайнего  Севера и местность, приравненная к РКС", 350);
      Add_TerrCond("МКСР", new DateTime(2011, 01, 01), Stuff.ForeverDate, "Местность, приравненная к районам Крайнего Севера", 400);
      Add_TerrCond("Ч31", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в зоне отчуждения", 500);
      Add_TerrCond("Ч33", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на территории зоны проживания с правом на отселение", 600);
      Add_TerrCond("Ч34", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на территории зоны проживания с льготным социально–экономическим статусом", 700);
      Add_TerrCond("Ч35", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в зоне отселения до переселения в другие районы", 800);
      Add_TerrCond("Ч36", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в зоне отселения (по фактической продолжительности)", 900);
      Add_TerrCond("СЕЛО", new DateTime(2017, 01, 01), Stuff.ForeverDate, "Работа в сельском хозяйстве", 1000);
      Add_TerrCond("ОКУ", new DateTime(2023, 01, 01), Stuff.ForeverDate, "Особые климатические условия (кроме РКС)", 1100);
    }

    /// <summary>
    /// Maps an early-condition code to its allowed benefit fields using exact, case-sensitive keys.
    /// The keys are independent of fEarlyConds, so codes such as 28-ПД exist only in this map.
    /// </summary>
    private static readonly Dictionary<string, EarlyCondEnablement> fEarlyEnablements;
    /// <summary>
    /// GetEarlyCondEnablement returns this object for any code missing from fEarlyEnablements, and
    /// all of its flags are false. It is one shared instance, so setting a field on it changes the
    /// answer for every unknown code.
    /// </summary>
    private static readonly EarlyCondEnablement fEmptyEarlyEnablement;
    /// <summary>
    /// Add_EarlyCondEnablement reads each flag string position by position. For example, 0001100
    /// sets Months and Days and leaves the rest false, while 1000010 sets Rate and Hours. Adding
    /// the same code twice makes Dictionary.Add throw during static construction.
    /// </summary>
    private static void InitEarlyEnablements()
    {
      //Коды хранимых льгот соответствуют кодам с закладки "Квалификационные признаки", ЕРСВ
      Add_EarlyCondEnablement("27-14", "0001100");
      Add_EarlyCondEnablement("27-15", "0001100");

      Add_EarlyCondEnablement("28-ПД", "1000010");
      Add_EarlyCondEnablement("28-ПДРК", "0000010");

      Add_EarlyCondEnablement("ИНСПЕКТ", "0000011");
      Add_EarlyCondEnablement("ИСПКЛС1", "0000011");
      Add_EarlyCondEnablement("ИТСИСП", "0000011");
      Add_EarlyCondEnablement("ИТСМАВ", "0000011");
      Add_EarlyCondEnablement("ЛЕТИСП", "0000011");
      Add_EarlyCondEnablement("НОРМАПР", "0100000");
      Add_EarlyCondEnablement("НОРМСП", "0010000");
      Add_EarlyCondEnablement("ОПЫТИСП", "0000011");
      Add_EarlyCondEnablement("РЕАКТИВН", "0100000");
      Add_EarlyCondEnablement("САМОЛЕТ", "0000011");
      Add_EarlyCondEnablement("СПЕЦАВ", "0000011");

      Add_EarlyCondEnablement("28-ГД", "1000000");
      Add_EarlyCondEnablement("28-ГДХР", "1000000");
      Add_EarlyCondEnablement("28-СМ", "1000000");
      Add_EarlyCondEnablement("28-СМХР", "1000000");

      Add_EarlyCondEnablement("27-ПД", "1000010");
      Add_EarlyCondEnablement("27-ПДРК", "1000010");
      Add_EarlyCondEnablement("27-ПДДО", "0000010");
      Add_EarlyCondEnablement("27-ГД", "1000000");
      Add_EarlyCondEnablement("27-СМ", "1000000");
      Add_EarlyCondEnablement("27-ГДХР", "1000000");
      Add_EarlyCondEnablement("27-СМХР", "1000000");
    }
    #endregion Инициализация структур данных

    #region Преобразования типов


    /// <summary> Наименование вида мероприятия СЗВ-ТД </summary>
    public static string GetSzvTdEventKindName(EnWjEventKind aKind, bool aWithNumber)
    {
      //http://publication.pravo.gov.ru/Document/View/0001201911190002
      //Код приказа Минтруда от 08.09.2017 N 687 Тип пользовательского объекта СЗВ-ТД
      //http://publication.pravo.gov.ru/Document/View/0001201708240102?index=1
      //"30.10.2019 Приложение N 9 к Порядку заполнения - 
      //Сведения о трудовой деятельности зарегистрированного лица,
      //предусмотренные статьей 66.1 Трудового кодекса Российской Федерации

      if (aWithNumber)
      {
        // Each prefixed number equals the code TdEventKindToCode returns for the same kind, so the
        // two switches must change together. None yields null. Any other unlisted value yields its
        // integer in parentheses; for example, a kind with value 42 gives (42).
        switch (aKind)
        {
          case EnWjEventKind.Recruit:   return "1 - Прием";
          case EnWjEventKind.Transfer:  return "2 - Перевод";
          case EnWjEventKind.Rename:    return "3 - Переименование";
          case EnWjEventKind.Assign:    return "4 - Установление (присвоение)";
          case EnWjEventKind.Dismiss:   return "5 - Увольнение";
          case EnWjEventKind.Ban:       return "6 - Запрет занимать должность (вид деятельности)";
          case EnWjEventKind.Suspend:   return "7 - Приостановление";
          case EnWjEventKind.Resume:    return "8 - Возобновление";
          case EnWjEventKind.GpcStart:  return "9 - Начало договора ГПХ";
          case EnWjEventKind.GpcEnd:    return "10 - Окончание договора ГПХ";
          case EnWjEventKind.None:      return null;
          default:                      return "(" + ((int)aKind) + ")";
        }
      }
      else
      {
        // Same texts without the number prefix; None and unlisted kinds behave as in the numbered
        // branch.
        switch (aKind)
        {
          case EnWjEventKind.Recruit:   return "Прием";
          case EnWjEventKind.Transfer:  return "Перевод";
          case EnWjEventKind.Rename:    return "Переименование";
          case EnWjEventKind.Assign:    return "Установление (присвоение)";
          case EnWjEventKind.Dismiss:   return "Увольнение";
          case EnWjEventKind.Ban:       return "Запрет занимать должность (вид деятельности)";
          case EnWjEventKind.Suspend:   return "Приостановление";
          case EnWjEventKind.Resume:    return "Возобновление";
          case EnWjEventKind.GpcStart:  return "Начало договора ГПХ";
          case EnWjEventKind.GpcEnd:    return "Окончание договора ГПХ";
          case EnWjEventKind.None:      return null;
          default:                      return "(" + ((int)aKind) + ")";
        }
      }
    }

    /// <summary>
    /// Returns the shared list itself, not a copy, so any change a caller makes is seen by every
    /// later caller.
    /// </summary>
    public static List<string> GetDismReasonCodesList() { return cDismReasonCodes; }

    /// <summary>
    /// Accepts a 36-character hyphenated hex identifier, optionally wrapped in braces, checked
    /// after Stuff.XTrim. Braces are removed only when both are present. A value with just a
    /// leading brace keeps it, stays 37 characters long and fails the length check.
    /// </summary>
    public static bool ValidateTdUuid(string aValue)
    {
      //{CD04B226-6C29-45DD-AEB6-19D84CE853DF}
      //"CD04B226-6C29-45DD-AEB6-19D84CE853DF"

      aValue = Stuff.XTrim(aValue);
      // An empty value after trimming is rejected at once, before any further checks run.
      if (Stuff.IsNullOrEmpty(aValue)) { return false; }
      if
      (
        Stuff.Left(aValue, 1) == "{" &&
        Stuff.Right(aValue, 1) == "}")
      { aValue = Stuff.XSubstring(aValue, 1, aValue.Length - 2); }

      // The length is checked before any indexing, so every fixed position read below is in range.
      if (Stuff.XLength(aValue) != 36) { return false; }

      // Expects groups of 8, 4, 4, 4 and 12 hex digits with hyphens at indexes 8, 13, 18 and 23.
      // For example, 01234567-89ab-CDEF-0123-456789abcdef passes, mixed case included, while a
      // space or a g in any digit position fails.
      if (!IsHexDigit(aValue[0])) { return false; }
      if (!IsHexDigit(aValue[1])) { return false; }
      if (!IsHexDigit(aValue[2])) { return false; }
      if (!IsHexDigit(aValue[3])) { return false; }
      if (!IsHexDigit(aValue[4])) { return false; }
      if (!IsHexDigit(aValue[5])) { return false; }
      if (!IsHexDigit(aValue[6])) { return false; }
      if (!IsHexDigit(aValue[7])) { return false; }

      if (aValue[8] != '-') { return false; }

      if (!IsHexDigit(aValue[9])) { return false; }
      if (!IsHexDigit(aValue[10])) { return false; }
      if (!IsHexDigit(aValue[11])) { return false; }
      if (!IsHexDigit(aValue[12])) { return false; }

      if (aValue[13] != '-') { return false; }

      if (!IsHexDigit(aValue[14])) { return false; }
      if (!IsHexDigit(aValue[15])) { return false; }
      if (!IsHexDigit(aValue[16])) { return false; }
      if (!IsHexDigit(aValue[17])) { return false; }

      if (aValue[18] != '-') { return false; }

      if (!IsHexDigit(aValue[19])) { return false; }
      if (!IsHexDigit(aValue[20])) { return false; }
      if (!IsHexDigit(aValue[21])) { return false; }
      if (!IsHexDigit(aValue[22])) { return false; }

      if (aValue[23] != '-') { return false; }

      if (!IsHexDigit(aValue[24])) { return false; }
      if (!IsHexDigit(aValue[25])) { return false; }
      if (!IsHexDigit(aValue[26])) { return false; }
      if (!IsHexDigit(aValue[27])) { return false; }
      if (!IsHexDigit(aValue[28])) { return false; }
      if (!IsHexDigit(aValue[29])) { return false; }
      if (!IsHexDigit(aValue[30])) { return false; }
      if (!IsHexDigit(aValue[31])) { return false; }
      if (!IsHexDigit(aValue[32])) { return false; }
      if (!IsHexDigit(aValue[33])) { return false; }
      if (!IsHexDigit(aValue[34])) { return false; }
      if (!IsHexDigit(aValue[35])) { return false; }

      return true;
    }

    /// <summary>
    /// Accepts only the ASCII ranges 0-9, a-f and A-F; any other character, including other Unicode
    /// digits, returns false.
    /// </summary>
    private static bool IsHexDigit(char aValue)
    {
      if (aValue >= '0' && aValue <= '9') { return true; }
      if (aValue >= 'a' && aValue <= 'f') { return true; }
      if (aValue >= 'A' && aValue <= 'F') { return true; }
      return false;
    }
    #endregion Преобразования типов

    /// <summary> Наименование типа корректировки </summary>
    public static string GetCorrTypeName(PfrCorrType aValue)
    {
      // The four named kinds get the local texts below and None gets null. Every other value is
      // passed to PfrCommonDicts.GetCorrTypeName, and its result is returned unchanged.
      switch (aValue)
      {
        case PfrCorrType.None: return null;
        case PfrCorrType.Source: return "исходная";
        case PfrCorrType.Correcting: return "корректирующая";
        case PfrCorrType.Cancelling: return "отменяющая";
        case PfrCorrType.PensionSetting: return "назначение пенсии";
      }

      return PfrCommonDicts.GetCorrTypeName(aValue);
    }

    public static string TdEventKindToCode(EnWjEventKind aValue)
    {
      // The inverse of TdEventKindFromCode for the ten listed kinds, so FromCode(ToCode(k)) gives
      // back k. None and any unlisted value give null.
      switch (aValue)
      {
        case EnWjEventKind.Recruit: return "1";
        case EnWjEventKind.Transfer: return "2";
        case EnWjEventKind.Rename: return "3";
        case EnWjEventKind.Assign: return "4";
        case EnWjEventKind.Dismiss: return "5";
        case EnWjEventKind.Ban: return "6";
        case EnWjEventKind.Suspend: return "7";
        case EnWjEventKind.Resume: return "8";
        case EnWjEventKind.GpcStart: return "9";
        case EnWjEventKind.GpcEnd: return "10";
      }
      return null;
    }

    public static EnWjEventKind TdEventKindFromCode(string aValue)
    {
      // Matching is exact, with no trimming or number parsing, so " 1" or "01" gives None, just
      // like an unknown code.
      if (Stuff.IsNullOrEmpty(aValue)) { return EnWjEventKind.None; }
      switch (aValue)
      {
        case "1": return EnWjEventKind.Recruit;
        case "2": return EnWjEventKind.Transfer;
        case "3": return EnWjEventKind.Rename;
        case "4": return EnWjEventKind.Assign;
        case "5": return EnWjEventKind.Dismiss;
        case "6": return EnWjEventKind.Ban;
        case "7": return EnWjEventKind.Suspend;
        case "8": return EnWjEventKind.Resume;
        case "9": return EnWjEventKind.GpcStart;
        case "10": return EnWjEventKind.GpcEnd;
      }
      return EnWjEventKind.None;
    }

    private static void Init_Reindex()
    {
    }
    #region Методы

    /// <summary> Получение справочника на дату </summary>
    public static IReadOnlyList<DictItem> GetDict(EnDictType aType, DateTime aDate)
    {
      // This first switch picks the cache and rejects None or unknown types before any lookup. The
      // second switch below must list the same types, so a new EnDictType needs a cache field, a
      // master list and a case in both switches.
      Dictionary<DateTime, IReadOnlyList<DictItem>> xCache = null;
      switch (aType)
      {
        case EnDictType.TerrCond: { xCache = fCache_TerrCondOnDate; break; }
        case EnDictType.SpecCond: { xCache = fCache_SpecCondOnDate; break; }
        case EnDictType.StageCalc: { xCache = fCache_StageCalcCondOnDate; break; }
        case EnDictType.StageAdd: { xCache = fCache_StageAddCondOnDate; break; }
        case EnDictType.EarlyCond: { xCache = fCache_EarlyCondOnDate; break; }
        default: throw new InvalidOperationException("Неизвестный тип справочника: " + (int)aType + ".");
      }

      {//131892 Контроль трудового стажа независимо от документов
        // The exact DateTime is the key, so values with different time parts on the same day each
        // build and keep their own cached list.
        DateTime xKey = aDate;
        IReadOnlyList<DictItem> xResult = null;
        // A cache hit returns the same list instance as the first call for this date, so changes a
        // caller makes to its items persist in the cache.
        if (xCache.TryGetValue(xKey, out xResult))
        { return xResult; }

        List<DictItem> xPure = null;
        switch (aType)
        {
          case EnDictType.TerrCond: { xPure = fTerrConds; break; }
          case EnDictType.SpecCond: { xPure = fSpecConds; break; }
          case EnDictType.StageCalc: { xPure = fStageCalc; break; }
          case EnDictType.StageAdd: { xPure = fStageCalcAdd; break; }
          case EnDictType.EarlyCond: { xPure = fEarlyConds; break; }
          default: throw new InvalidOperationException("Неизвестный тип справочника: " + (int)aType + ".");
        }

        // An item passes when Stuff.BetweenDates accepts aDate against its BegDate and EndDate.
        // Each item that passes is copied, so cached lists never share objects with the master
        // list.
        List<DictItem> z = xPure
          .Where(x => Stuff.BetweenDates(aDate, x.BegDate, x.EndDate))
          .Select(x => new DictItem(x))
          .ToList();

        // The sort uses OrderNum only. List.Sort is not stable, which has no effect while OrderNum
        // values within a list are distinct, as they are in the data above.
        z.Sort((x, y) => SortUtils.Compare(x.OrderNum, y.OrderNum, false));

        xResult = z;
        // The result is stored even when empty, so a date with no valid items is also answered
        // from the cache next time.
        xCache.Add(xKey, xResult);
        return xResult;
      }
    }

    /// <summary> Метод для проверки возможности выбора элемента справочника </summary>
    public static bool IsDictItemAllowed(EnDictType aType, string aCode, DateTime aDate)
    {
      // The key uses Stuff.Denull(aCode) and the numeric type, so the same code under two
      // dictionary types gets separate cached answers.
      ValueTuple<string, int, DateTime> xKey = new ValueTuple<string, int, DateTime>()
      {
        Item1 = Stuff.Denull(aCode),
        Item2 = (int)aType,
        Item3 = aDate,
      };
      bool xResult = false;
      if (!fCache_IsDictItemAllowed.TryGetValue(xKey, out xResult))
      {
        // GetDict throws for None or unknown types, and it does so before anything is cached here.
        var xDict = GetDict(aType, aDate);
        if (xDict != null)
        { xResult = Stuff.XFindIndex(xDict, x => x.Code == aCode) != -1; }
        // Both true and false results are cached, so the scan of a date's list runs at most once
        // per key.
        fCache_IsDictItemAllowed.Add(xKey, xResult);
      }
      return xResult;
    }

    /// <summary> Метод для получения возможных льгот </summary>
    public static EarlyCondEnablement GetEarlyCondEnablement(string aCode)
    { return Stuff.GetValueDef(fEarlyEnablements, aCode) ?? fEmptyEarlyEnablement; }
    #endregion Методы

    #region Вспомогательные методы

    /// <summary>
    /// Each Add_ wrapper only chooses the target master list; the code, name, validity range and
    /// OrderNum are stored exactly as given.
    /// </summary>
    private static void Add_TerrCond(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
    { Add_DictItem(fTerrConds, aCode, aBegDate, aEndDate, aName, aOrderNum); }

    private static void Add_SpecCond(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
    { Add_DictItem(fSpecConds, aCode, aBegDate, aEndDate, aName, aOrderNum); }

    private static void Add_StageCalc(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
    { Add_DictItem(fStageCalc, aCode, aBegDate, aEndDate, aName, aOrderNum); }

    private static void Add_StageCalcAdd(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
    { Add_DictItem(fStageCalcAdd, aCode, aBegDate, aEndDate, aName, aOrderNum); }

    private static void Add_EarlyCond(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
    { Add_DictItem(fEarlyConds, aCode, aBegDate, aEndDate, aName, aOrderNum); }

    /// <summary>
    /// Appends without checking for duplicate codes or overlapping ranges. A repeated code would
    /// therefore appear twice in GetDict output for any date that both entries cover.
    /// </summary>
    private static void Add_DictItem(List<DictItem> aDict, string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
    {
      DictItem z = new DictItem()
      {
        Code = aCode,
        BegDate = aBegDate,
        EndDate = aEndDate,
        Name = aName,
        OrderNum = aOrderNum,
      };

      aDict.Add(z);
    }

    /// <summary>
    /// aFlags must have at least seven characters, or indexing throws IndexOutOfRangeException. Any
    /// character other than '1' counts as false, and a repeated code makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    private static void Add_EarlyCondEnablement(string aCode, string aFlags)
    {
      EarlyCondEnablement z = new EarlyCondEnablement()
      {
        Rate = aFlags[0] == '1',
        Jumps = aFlags[1] == '1',
        Descents = aFlags[2] == '1',
        Months = aFlags[3] == '1',
        Days = aFlags[4] == '1',
        Hours = aFlags[5] == '1',
        Mins = aFlags[6] == '1',
      };

      fEarlyEnablements.Add(aCode, z);
    }

    #endregion Вспомогательные методы

    /// <summary>
    /// Assigned in the static constructor; GetDismReasonCodesList hands out this instance directly.
    /// </summary>
    private static List<string> cDismReasonCodes;
  }
}

/*
 * Holds fixed, date-bounded code lists for five kinds of condition codes and answers which codes
 * apply on a given date. The static constructor fills five master lists through the Add_* helpers
 * and fills a table of per-code field flags; after that the masters are never changed. GetDict
 * filters one master list by date, copies and sorts the matching items, and keeps the result in a
 * per-type cache keyed by that date. IsDictItemAllowed is built on GetDict and adds its own cache
 * of yes/no answers. GetEarlyCondEnablement reads the flag table, and unknown codes get one shared
 * all-false instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Dicts
{
	/// <summary>Словари для СЗВ-СТАЖ.</summary>
	public static class SzvStageDicts
	{
		/// <summary>Тип словаря.</summary>
		public enum EnDictType {
			/// <summary>
			/// None has no master list, so GetDict throws for it, and so does IsDictItemAllowed,
			/// which calls GetDict.
			/// </summary>
			None,
			TerrCond,
			SpecCond,
			StageCalc,
			StageAdd,
			EarlyCond,
		}
		
		/// <summary>Элемент словаря.</summary>
		public class DictItem {
			
			public string Code { get; set; }
			public string Name { get; set; }
			public DateTime BegDate { get; set; }
			public DateTime EndDate { get; set; }
			public int OrderNum { get; set; }
			
			/// <summary>
			/// Built from Code and Name on every read through the Combine extension with ": " as
			/// the separator; nothing is stored.
			/// </summary>
			public string CodeAndName { get { return Code.Combine(": ", Name); } }
			
			
			public DictItem()
			{
			}
			
			/// <summary>
			/// GetDict uses this to hand out copies, so callers that edit a returned item do not
			/// change the master lists. Every property is copied, and all five are strings,
			/// DateTime or int.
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
		
		
		/// <summary>
		/// One cache per dictionary type, each filled by GetDict. The key is the exact DateTime
		/// passed in, time of day included, so two calls on the same day with different times build
		/// and store two separate lists.
		/// </summary>
		static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_TerrCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
		static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_SpecCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
		static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_StageCalcCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
		static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_StageAddCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
		static readonly Dictionary<DateTime, IReadOnlyList<DictItem>> fCache_EarlyCondOnDate = new Dictionary<DateTime, IReadOnlyList<DictItem>>();
		/// <summary>
		/// Keyed by (code, dictionary type as int, exact date). IsDictItemAllowed stores true and
		/// false answers alike, so a code that is not found is not searched for again on the same
		/// date.
		/// </summary>
		static readonly Dictionary<ValueTuple<string, int, DateTime>, bool> fCache_IsDictItemAllowed = new Dictionary<ValueTuple<string, int, DateTime>, bool>();
		
		/// <summary>
		/// Master lists, each filled once by its Init* method in the static constructor. Items are
		/// added in source order, but GetDict orders its output by OrderNum, not by this order.
		/// </summary>
		static readonly List<DictItem> fTerrConds = new List<DictItem>();
		static readonly List<DictItem> fSpecConds = new List<DictItem>();
		static readonly List<DictItem> fStageCalc = new List<DictItem>();
		static readonly List<DictItem> fStageCalcAdd = new List<DictItem>();
		static readonly List<DictItem> fEarlyConds = new List<DictItem>();
		
		/// <summary>Разрешения включения соответствующих полей.</summary>
		public class EarlyCondEnablement {
			/// <summary>
			/// Each flag is set from one character of the flag string given to
			/// Add_EarlyCondEnablement, in the order the fields are declared here.
			/// </summary>
			public bool Rate;
			public bool Jumps;
			public bool Descents;
			public bool Months;
			public bool Days;
			public bool Hours;
			public bool Mins;
		}
		
		/// <summary>
		/// Maps an early-condition code to its flags. The same instance is returned to every caller
		/// of GetEarlyCondEnablement for that code.
		/// </summary>
		static readonly Dictionary<string, EarlyCondEnablement> fEarlyEnablements = new Dictionary<string, EarlyCondEnablement>();
		/// <summary>
		/// Returned for every code that has no entry in fEarlyEnablements, so all of its flags read
		/// false. Being shared with public fields, a caller that changes it changes it for every
		/// later lookup.
		/// </summary>
		static readonly EarlyCondEnablement fEmptyEarlyEnablement = new EarlyCondEnablement();
		
		
		/// <summary>
		/// Each call gives code, first valid date, last valid date, name and OrderNum. Paired codes
		/// such as РКС and РКСМ share a name but start on different dates, so a date in 2010 lists
		/// only the 2010 entries of the pair.
		/// </summary>
		static void InitTerrConds()
		{
			Add_TerrCond("РКС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Район Крайнего Севера", 100);
			Add_TerrCond("МКС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Местность, приравненная к районам Крайнего Севера", 200);
			Add_TerrCond("РКСМ", new DateTime(2011, 01, 01), Stuff.ForeverDate, "Район Крайнего Севера", 300);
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
		/// The 28-* codes that have a 27-* twin end on 2010-12-31, while the twins run to
		/// ForeverDate. Both share a start date, so a 2010 date lists both, and a later date lists
		/// only the 27-* code.
		/// </summary>
		static void InitSpecConds()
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
			Add_SpecCond("28-ОС", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Работа с осужденными и в качестве рабочих и служащих учреждений, исполняющих уголовные наказания в виде лишения свободы", 1100);
			Add_SpecCond("27-ОС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа с осужденными и в качестве рабочих и служащих учреждений, исполняющих уголовные наказания в виде лишения свободы", 1200);
			Add_SpecCond("28-ПЖ", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Работа на должностях Государственной противопожарной службы МВД России (пожарной охраны МВД России, противопожарных и аварийно-спасательных служб МВД России и аварийно-спасательных служб МЧС России", 1300);
			Add_SpecCond("27-ПЖ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на должностях Государственной противопожарной службы МВД России (пожарной охраны МВД России, противопожарных и аварийно-спасательных служб МВД России и аварийно-спасательных служб МЧС России", 1400);
			Add_SpecCond("28-СЕВ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Оленеводы, рыбаки, охотники-промысловики, проживающие постоянно в районах Крайнего Севера и приравненных к ним местностях", 1500);
		}
		
		
		static void InitStageCalcs()
		{
			// OrderNum 90 places this code ahead of СЕЗОН (100), and its dates limit it to 2020.
			Add_StageCalc("ВИРУС", new DateTime(2020, 01, 01), new DateTime(2020, 12, 31), "Медработники при оказании помощи пациентам с COVID-19", 90);
			Add_StageCalc("СЕЗОН", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа полный навигационный период на водном транспорте, полный сезон на предприятиях и в организациях сезонных отраслей промышленности", 100);
			Add_StageCalc("УИК104", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа осужденных в период отбывания ими наказания в виде лишения свободы", 200);
			Add_StageCalc("ВОДОЛАЗ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Водолазы и другие работники, занятые работой под водой", 300);
			Add_StageCalc("ПОЛЕ", new DateTime(2015, 01, 01), Stuff.ForeverDate, "Работа в экспедициях, партиях, отрядах, на участках и в бригадах на полевых работах", 400);
		}
		
		
		/// <summary>
		/// These entries are given an empty name. Lookups use only the code and the date range.
		/// </summary>
		static void InitStageCalcAdds()
		{
			Add_StageCalcAdd("ДЕТИ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 100);
			Add_StageCalcAdd("ДЕКРЕТ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 200);
			Add_StageCalcAdd("ДОГОВОР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 300);
			Add_StageCalcAdd("УВПЕРИОД", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "", 400);
			Add_StageCalcAdd("ДЛОТПУСК", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 500);
			Add_StageCalcAdd("АДМИНИСТР", new DateTime(2010, 01, 01), new DateTime(2015, 03, 31), "", 600);
			Add_StageCalcAdd("ВРНЕТРУД", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 700);
			Add_StageCalcAdd("ДЛДЕТИ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 800);
			// OrderNum 850 places this code between ДЛДЕТИ (800) and ЧАЭС (900) in the OrderNum
			// order, even though it starts on a later date than both.
			Add_StageCalcAdd("ДЕТИПРЛ", new DateTime(2015, 01, 01), Stuff.ForeverDate, "", 850);
			Add_StageCalcAdd("ЧАЭС", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 900);
			Add_StageCalcAdd("НЕОПЛ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "", 1000);
			Add_StageCalcAdd("ВАХТА", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1100);
			Add_StageCalcAdd("МЕСЯЦ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1200);
			Add_StageCalcAdd("КВАЛИФ", new DateTime(2014, 01, 01), Stuff.ForeverDate, "", 1300);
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
			Add_StageCalcAdd("СЛПРИЗ", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2800);
			Add_StageCalcAdd("ТРУДЛИЦО", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 2900);
			Add_StageCalcAdd("ПРОЖСУПР", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 3000);
			Add_StageCalcAdd("ПРЗАГР", new DateTime(2017, 01, 01), Stuff.ForeverDate, "", 3100);
			Add_StageCalcAdd("ВОЕНСЛ", new DateTime(2022, 01, 01), Stuff.ForeverDate, "", 3200);
		}
		
		
		/// <summary>
		/// OrderNums rise by 100 in the order of the calls. Several codes here have limited ranges
		/// (28-* ending 2010-12-31, ОПЫТИСП and ИСПКЛС1 ending 2013-12-31).
		/// </summary>
		static void InitEarlyConds()
		{
			Add_EarlyCond("27-11ГР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Подземные и открытые горные работы", 100);
			Add_EarlyCond("27-11ВП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Ведущие профессии на подземных и открытых горных работах", 200);
			Add_EarlyCond("27-12", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа на судах флота рыбной промышленности по добыче, обработке рыбы и морепродуктов, приему готовой продукции на промысле (независимо от характера выполняемой работы), а также на отдельных видах судов морского, речного флота и флота рыбной промышленно", 300);
			Add_EarlyCond("28-СП", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Работа спасателем в профессиональных аварийно-спасательных службах, профессиональных аварийно-спасательных формированиях и участие в ликвидации чрезвычайных ситуаций", 400);
			Add_EarlyCond("27-СП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа спасателем в профессиональных аварийно-спасательных службах, профессиональных аварийно-спасательных формированиях и участие в ликвидации чрезвычайных ситуаций", 500);
			Add_EarlyCond("28-ПД", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Педагогическая деятельность в школах и других учреждениях для детей всех педагогических работников, в том числе для директоров (начальников, заведующих) детских домов, санаторных детских домов и специальных (коррекционных) детских домов для детей с откл", 600);
			Add_EarlyCond("27-ПД", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Педагогическая деятельность в школах и других учреждениях для детей", 700);
			Add_EarlyCond("28-ПДРК", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Педагогическая деятельность в школах и других учреждениях для детей в качестве директоров (начальников, заведующих) учреждений (кроме детских домов, санаторных детских домов и специальных (коррекционных) детских домов для детей с отклонениями в развитии", 800);
			Add_EarlyCond("27-ПДРК", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Педагогическая деятельность в школах и других учреждениях для детей в должности директора (начальника, заведующего) учреждений, указанных в пунктах 1-3 (кроме детдомов, санат.д/д и спец. д/д [...], 1.4–1.7, 1.9, 1.10, Списка от 29.10.2002 №781", 900);
			Add_EarlyCond("28-ГД", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Лечебная и иная работа по охране здоровья населения в городах", 1000);
			Add_EarlyCond("27-ГД", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Лечебная и иная работа по охране здоровья населения в городах", 1100);
			Add_EarlyCond("28-СМ", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Лечебная и иная работа по охране здоровья населения в сельской местности", 1200);
			Add_EarlyCond("27-СМ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Лечебная и иная работа по охране здоровья населения в сельской местности", 1300);
			Add_EarlyCond("28-ГДХР", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Связанная с хирургией лечебная работа в городах", 1400);
			Add_EarlyCond("27-ГДХР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Связанная с хирургией лечебная работа в городах", 1500);
			Add_EarlyCond("28-СМХР", new DateTime(2010, 01, 01), new DateTime(2010, 12, 31), "Связанная с хирургией лечебная работа в сельской местности", 1600);
			Add_EarlyCond("27-СМХР", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Связанная с хирургией лечебная работа в сельской местности", 1700);
			Add_EarlyCond("ТВОРЧ15", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 15 лет", 1800);
			Add_EarlyCond("ТВОРЧ20", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 20 лет", 1900);
			Add_EarlyCond("ТВОРЧ25", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 25 лет", 2000);
			Add_EarlyCond("ТВОРЧ30", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Творческая работа не менее 30 лет", 2100);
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
			Add_EarlyCond("ОПЫТИСП", new DateTime(2010, 01, 01), new DateTime(2013, 12, 31), "Работа в качестве летчика (пилота)-испытателя, штурмана-испытателя и парашютиста-испытателя, у которых 2/3 необходимой выслуги лет приходится на проведение испытаний опытных летательных аппаратов или парашютно-десантной техники", 3200);
			Add_EarlyCond("ИСПКЛС1", new DateTime(2010, 01, 01), new DateTime(2013, 12, 31), "Работа в качестве летчика испытателя 1 класса", 3300);
			Add_EarlyCond("ИТСИСП", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Лица из числа инженерно-технического состава, совершающие полеты по испытаниям (исследованиям), сдаче, приемке летательных аппаратов, их систем, агрегатов, приборов и оборудования, парашютно-десантной техники (при наличии действующего свидетельства …", 3400);
			Add_EarlyCond("ИТСМАВ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Инженерно-технический состав, совершающий полет по испытаниям на воздушных судах маневренной авиации и вертолетах", 3500);
			Add_EarlyCond("ИНСПЕКТ", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работники, проводящие инспектирование летного состава в испытательных полетах", 3600);
			Add_EarlyCond("27-14", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа по управлению воздушным движением", 3700);
			Add_EarlyCond("27-15", new DateTime(2010, 01, 01), Stuff.ForeverDate, "Работа в инженерно-техническом составе по обслуживанию воздушных судов", 3800);
		}
		
		
		/// <summary>
		/// Every code here also appears in InitEarlyConds. Codes in InitEarlyConds with no line
		/// here, such as 27-11ГР or ТВОРЧ15, get the all-false instance from
		/// GetEarlyCondEnablement.
		/// </summary>
		static void InitEarlyEnablements()
		{
			// "0001100" maps to Rate, Jumps, Descents, Months, Days, Hours, Mins in that order.
			// Here only Months and Days are set. "1000010" sets Rate and Hours.
			Add_EarlyCondEnablement("27-14"    , "0001100");
			Add_EarlyCondEnablement("27-15"    , "0001100");
			Add_EarlyCondEnablement("28-ПД"    , "1000010");
			Add_EarlyCondEnablement("28-ПДРК"  , "0000010");
			Add_EarlyCondEnablement("ИНСПЕКТ"  , "0000011");
			Add_EarlyCondEnablement("ИСПКЛС1"  , "0000011");
			Add_EarlyCondEnablement("ИТСИСП"   , "0000011");
			Add_EarlyCondEnablement("ИТСМАВ"   , "0000011");
			Add_EarlyCondEnablement("ЛЕТИСП"   , "0000011");
			Add_EarlyCondEnablement("НОРМАПР"  , "0100000");
			Add_EarlyCondEnablement("НОРМСП"   , "0010000");
			Add_EarlyCondEnablement("ОПЫТИСП"  , "0000011");
			Add_EarlyCondEnablement("РЕАКТИВН" , "0100000");
			Add_EarlyCondEnablement("САМОЛЕТ"  , "0000011");
			Add_EarlyCondEnablement("СПЕЦАВ"   , "0000011");
			Add_EarlyCondEnablement("28-ГД"    , "1000000");
			Add_EarlyCondEnablement("28-ГДХР"  , "1000000");
			Add_EarlyCondEnablement("28-СМ"    , "1000000");
			Add_EarlyCondEnablement("28-СМХР"  , "1000000");
			Add_EarlyCondEnablement("27-ПД"    , "1000010");
			Add_EarlyCondEnablement("27-ПДРК"  , "1000010");
			Add_EarlyCondEnablement("27-ГД"    , "1000000");
			Add_EarlyCondEnablement("27-СМ"    , "1000000");
			Add_EarlyCondEnablement("27-ГДХР"  , "1000000");
			Add_EarlyCondEnablement("27-СМХР"  , "1000000");
		}
		
		
		/// <summary>
		/// Runs once, before the first use of any static member. The lists are full before GetDict
		/// can read them. A duplicate code in InitEarlyEnablements throws from Dictionary.Add here,
		/// and that surfaces as a TypeInitializationException.
		/// </summary>
		static SzvStageDicts()
		{
			InitTerrConds();
			InitSpecConds();
			InitStageCalcs();
			InitStageCalcAdds();
			InitEarlyConds();
			InitEarlyEnablements();
			
			Init_Reindex();
		}
		
		static void Init_Reindex()
		{
		}
		
		
		/// <summary>
		/// Returns the items of one dictionary that apply on aDate, ordered by OrderNum. The first
		/// call for a type and date builds the list and caches it. Later calls with the same type
		/// and exact DateTime return that same list instance. The master lists never change after
		/// the static constructor, so cached lists do not go stale.
		/// </summary>
		public static IReadOnlyList<DictItem> GetDict(EnDictType aType, DateTime aDate)
		{
			// The first switch picks the cache. Unknown values, None included, throw before any
			// lookup or caching.
			var cache = (Dictionary<DateTime, IReadOnlyList<DictItem>>)null;
			switch (aType) {
				case EnDictType.TerrCond   : cache = fCache_TerrCondOnDate; break;
				case EnDictType.SpecCond   : cache = fCache_SpecCondOnDate; break;
				case EnDictType.StageCalc  : cache = fCache_StageCalcCondOnDate; break;
				case EnDictType.StageAdd   : cache = fCache_StageAddCondOnDate; break;
				case EnDictType.EarlyCond  : cache = fCache_EarlyCondOnDate; break;
				default: throw new InvalidOperationException("Неизвестный тип справочника: " + (int)aType + ".");
			}
			
			// The date is used as the cache key as-is, without removing the time of day.
			var incache = aDate;
			var result = (IReadOnlyList<DictItem>)null;
			if (cache.TryGetValue(incache, out result)) {
				return result;
			}
			
			// The second switch picks the master list that matches the cache chosen above.
			var src = (List<DictItem>)null;
			switch (aType) {
				case EnDictType.TerrCond   : src = fTerrConds; break;
				case EnDictType.SpecCond   : src = fSpecConds; break;
				case EnDictType.StageCalc  : src = fStageCalc; break;
				case EnDictType.StageAdd   : src = fStageCalcAdd; break;
				case EnDictType.EarlyCond  : src = fEarlyConds; break;
				default: throw new InvalidOperationException("Неизвестный тип справочника: " + (int)aType + ".");
			}
			
			// Keeps items whose BegDate/EndDate range the BetweenDates check accepts for aDate.
			// Each one is copied with the copy constructor, so the cached list holds its own
			// items. For SpecCond, 28-ОС (2010-01-01 to 2010-12-31) and 27-ОС (2010-01-01 to
			// ForeverDate) are both checked against the same aDate.
			var list = src.Where(x => aDate.BetweenDates(x.BegDate, x.EndDate)).Select(x => new DictItem(x)).ToList();
			// Orders by OrderNum through SortUtils.Compare. List.Sort is not stable, but within
			// each master list every OrderNum is distinct, so the order does not depend on that.
			list.Sort((x, y) => SortUtils.Compare(x.OrderNum, y.OrderNum, false));
			result = list;
			// The list is stored only after it is built and sorted. An exception from the filter
			// or the sort leaves nothing in the cache for this date.
			cache.Add(incache, result);
			return result;
		}
		
		/// <summary>
		/// Tells whether aCode is in the dictionary of aType on aDate. It first checks its own
		/// answer cache. On a miss it gets the list from GetDict, which may build and cache that
		/// list too, and then stores the answer.
		/// </summary>
		public static bool IsDictItemAllowed(EnDictType aType, string aCode, DateTime aDate)
		{
			// Denull is applied to the code only for the key. The type is stored as int, so the
			// same code and date under different types get separate entries.
			var incache = new ValueTuple<string, int, DateTime>() {
				Item1 = aCode.Denull(),
				Item2 = (int)aType,
				Item3 = aDate,
			};
			
			bool result;
			// If GetDict throws, for example for None, nothing is added, and the same call throws
			// again next time.
			if (!fCache_IsDictItemAllowed.TryGetValue(incache, out result)) {
				var dict = GetDict(aType, aDate);
				if (dict != null) {
					// The match uses string ==, which is ordinal and case-sensitive, against the
					// code as passed in. "27-ос" does not match "27-ОС".
					result = (dict.XFindIndex(x => x.Code == aCode) != -1);
				}
				// result starts as false if dict is null, and the false answer is cached like any
				// other.
				fCache_IsDictItemAllowed.Add(incache, result);
			}
			return result;
		}
		
		/// <summary>
		/// Returns the flags for an early-condition code. The result is never null: unknown codes
		/// fall back to the shared all-false instance. Codes are looked up in the flag table only,
		/// not checked against dates or the fEarlyConds list.
		/// </summary>
		public static EarlyCondEnablement GetEarlyCondEnablement(string aCode)
		{
			var result = fEarlyEnablements.GetValueDef(aCode);
			if (result == null) {
				// The fallback is one shared object, so callers must not modify it.
				result = fEmptyEarlyEnablement;
			}
			return result;
		}
		
		static void Add_TerrCond(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
		{
			Add_DictItem(fTerrConds, aCode, aBegDate, aEndDate, aName, aOrderNum);
		}
		
		static void Add_SpecCond(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
		{
			Add_DictItem(fSpecConds, aCode, aBegDate, aEndDate, aName, aOrderNum);
		}
		
		static void Add_StageCalc(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
		{
			Add_DictItem(fStageCalc, aCode, aBegDate, aEndDate, aName, aOrderNum);
		}		
		
		static void Add_StageCalcAdd(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
		{
			Add_DictItem(fStageCalcAdd, aCode, aBegDate, aEndDate, aName, aOrderNum);
		}		
		
		static void Add_EarlyCond(string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
		{
			Add_DictItem(fEarlyConds, aCode, aBegDate, aEndDate, aName, aOrderNum);
		}
		
		/// <summary>
		/// All five typed Add_* helpers end here. It appends one new item without checking for
		/// duplicate codes or date order, so the shown data must keep codes distinct where lookups
		/// by code expect one match.
		/// </summary>
		static void Add_DictItem(List<DictItem> aDict, string aCode, DateTime aBegDate, DateTime aEndDate, string aName, int aOrderNum)
		{
			aDict.Add(
				new DictItem() {
					Code = aCode,
					BegDate = aBegDate,
					EndDate = aEndDate,
					Name = aName,
					OrderNum = aOrderNum,
				}
			);
		}
		
		/// <summary>
		/// aFlags must have at least seven characters, or indexing throws. Only '1' sets a flag;
		/// any other character, such as '0', leaves it false.
		/// </summary>
		static void Add_EarlyCondEnablement(string aCode, string aFlags)
		{
			var item = new EarlyCondEnablement() {
				Rate = (aFlags[0] == '1'),
				Jumps = (aFlags[1] == '1'),
				Descents = (aFlags[2] == '1'),
				Months = (aFlags[3] == '1'),
				Days = (aFlags[4] == '1'),
				Hours = (aFlags[5] == '1'),
				Mins = (aFlags[6] == '1'),
			};
			// Dictionary.Add throws on a code that is already present, so each code may be listed
			// only once in InitEarlyEnablements.
			fEarlyEnablements.Add(aCode, item);
		}
	}
}

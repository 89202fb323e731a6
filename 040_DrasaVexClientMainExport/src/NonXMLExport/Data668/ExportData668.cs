/*
 * Supplies the values for the format 668 export, read from the document slot through inherited
 * cell readers keyed by code strings. Header values such as the period code, file name and
 * reorganisation details are read on demand, and the reorganisation ones are cached in fields. The
 * register is built lazily. Each dynamic page becomes one элементРеестрАВН_9 holding its page
 * index, and reading that entry's СведенияАВН makes the owning object fill the records from that
 * page's dynamic rows. Nested structs hold the records, parties and routes. The derived classes
 * change only the reported form version.
 */
using DrasaVex.Client.Main.Common.Records;
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Data668
{
    /// <summary>
    /// Реализация данных для формирования документов формат 668
    /// </summary>
    public class ExportData668 : ExportData
    {

        /// <summary>
        /// Caches for the reorganisation values. Each getter re-reads its cell while the cached
        /// value is null or empty, so an empty cell is queried again on every access.
        /// </summary>
        private string _формРеорг, _реоргИННЮЛ, _реоргКПП;
        /// <summary>
        /// Null until РеестрАВН_9 is first read; after that it holds one entry per dynamic page of
        /// 010000000000.
        /// </summary>
        private IList<элементРеестрАВН_9> _РеестрАВН_9;
        /// <summary>
        /// One register entry per dynamic page. Because this is a struct, copies share the same
        /// owner and the same _сведенияАВН list, so lazy filling through any copy is seen by the
        /// others.
        /// </summary>
        public struct элементРеестрАВН_9
        {
            /// <summary>
            /// Only entries made through the constructor can be read: in
            /// default(элементРеестрАВН_9) both this reference and the list are null.
            /// </summary>
            private ExportData668 owner;
            
            public string КодОпер;
            public string НалБазаИт;
            /// <summary>
            /// Index of the dynamic page this entry stands for; it is passed back to создатьСведАВН
            /// to read that page's rows.
            /// </summary>
            public int pgIndex;

            private IList<СведАВН> _сведенияАВН;

            internal элементРеестрАВН_9(ExportData668 owner, int pgIndex, string КодОпер, string НалБазаИт)
            {
                this.owner = owner;
                this.pgIndex = pgIndex;
                this.КодОпер = КодОпер;
                this.НалБазаИт = НалБазаИт;
                this._сведенияАВН = new List<СведАВН>();
            }

            public IList<СведАВН> СведенияАВН
            {
                get
                {
                    // The list is filled on first read. If the page has no row with a non-empty
                    // 010000600001 cell, the list stays empty and the page is read again on every
                    // access.
                    if (!_сведенияАВН.Any())
                    {
                        owner.создатьСведАВН(_сведенияАВН, pgIndex);
                    }
                    return _сведенияАВН;
                }
            }
        }

        /// <summary>
        /// Sender, recipient or agent. Each factory method below sets exactly one of СведОрг and
        /// СведФЛ and leaves the other null.
        /// </summary>
        public struct ОтправительПолучатель
        {
            public string Адрес;
            public СведОрг? СведОрг;
            public СведФЛ? СведФЛ;

            public static ОтправительПолучатель создайОтправительПолучательОРГ(
                string Адрес,
                string ИННЮЛ,
                string НаимОрг
            )
                {
                    return new ОтправительПолучатель() { Адрес = Адрес, СведОрг = new СведОрг() { ИННЮЛ = ИННЮЛ, НаимОрг = НаимОрг } };
                }

            public static ОтправительПолучатель создайОтправительПолучательФЛ(
                string Адрес,
                string ИННФЛ,
                string Фамилия,
                string Имя,
                string Отчество
            )
            {
                return new ОтправительПолучатель() { Адрес = Адрес,
                    СведФЛ = new СведФЛ() { ИННФЛ = ИННФЛ, Фамилия = Фамилия, Имя = Имя, Отчество = Отчество } };
            }

            public static ОтправительПолучатель создайОтправительПолучатель(
                bool этоЮЛ,
                string ИНН,
                string Наименование,
                string Адрес
            )
            {
                // Legal entities keep the name whole; for individuals the name is split below.
                if (этоЮЛ)
                    return создайОтправительПолучательОРГ(Адрес, ИНН, Наименование);
    
                string Фамилия = "";
                string Имя = "";
                string Отчество = "";
                if (!string.IsNullOrEmpty(Наименование))
                {
                    // The name is split on commas into surname, given name and patronymic, in that
                    // order and untrimmed. Parts beyond the third are ignored and missing ones
                    // stay empty. For example, "A,B" gives Фамилия "A", Имя "B" and Отчество "".
                    string[] parts = Наименование.Split(new[] {','});
                    if (parts.Length > 0)
                    {
                        Фамилия = parts[0];
                    }
                    if (parts.Length>1)
                    {
                        Имя = parts[1];
                    }
                    if (parts.Length>2)
                    {
                        Отчество = parts[2];
                    }
                }
                return создайОтправительПолучательФЛ(Адрес, ИНН, Фамилия, Имя, Отчество);

            }   
         }

        /// <summary>
        /// One leg of a route: departure and destination names and codes, number and date, all
        /// stored as strings.
        /// </summary>
        public struct Рейс
        {
            public string НаимАПОтпр;
            public string КодАПОтпр;
            public string НаимАПНазн;
            public string КодАПНазн;
            public string НомРейс;
            public string ДатаРейс;

            public static Рейс создайРейс(
                string НаимАПОтпр,
                string КодАПОтпр,
                string НаимАПНазн,
                string КодАПНазн,
                string НомРейс,
                string ДатаРейс
            )
            {
                return new Рейс(){НаимАПОтпр=НаимАПОтпр,КодАПОтпр=КодАПОтпр,НаимАПНазн=НаимАПНазн,
                    КодАПНазн=КодАПНазн,НомРейс=НомРейс,ДатаРейс=ДатаРейс};
            }
         }

        /// <summary>
        /// Route with a country pair and an ordered list of legs. The constructor always records
        /// the first leg, so Рейсы is never empty after it runs.
        /// </summary>
        public struct Маршрут
        {
            public string СтранАПОтпр;
            public string СтранАПНазн;
            public IList<Рейс> Рейсы;

            public Маршрут(
                string СтранАПОтпр,
                string СтранАПНазн,
                string НаимАПОтпр,
                string КодАПОтпр,
                string НаимАПНазн,
                string КодАПНазн,
                string НомРейс,
                string ДатаРейс
            )
            {
                Рейсы = new List<Рейс>();
                this.СтранАПОтпр = СтранАПОтпр;
                this.СтранАПНазн = СтранАПНазн;
                добавьРейс(НаимАПОтпр, КодАПОтпр, НаимАПНазн, КодАПНазн, НомРейс, ДатаРейс);
            }
            
            /// <summary>
            /// Appends to the Рейсы list, which copies of the struct share, so a leg added through
            /// a copy reaches the stored route; создатьСведАВН relies on this.
            /// </summary>
            public void добавьРейс(
                string НаимАПОтпр,
                string КодАПОтпр,
                string НаимАПНазн,
                string КодАПНазн,
                string НомРейс,
                string ДатаРейс
            )
            {
                Рейсы.Add(Рейс.создайРейс(НаимАПОтпр, КодАПОтпр, НаимАПНазн, КодАПНазн, НомРейс, ДатаРейс));
            }
        }
        
        /// <summary>
        /// One register record, built from a page row whose first column is filled; rows that
        /// follow with that column empty add legs to its route.
        /// </summary>
        public struct СведАВН
        {
            public string НомПор;
            public string НомАВН;
            public string НалБазаОпПдтв;
            public string Прим;
            public ОтправительПолучатель Отправитель;
            public ОтправительПолучатель Получатель;
            public ОтправительПолучатель Агент;
            public Маршрут Маршрут;


            /// <summary>
            /// Takes flat cell values. Each party's flag chooses between organisation and
            /// individual data, and the last eight values start the route with its first leg. Note
            /// that the agent parameters come before the recipient ones.
            /// </summary>
            public static СведАВН создайСведАВН(
                string НомПор,
                string НомАВН,
                string НалБазаОпПдтв,
                string Прим,
                bool отпр_ЮЛ,
                string отпр_ИНН,
                string отпр_Наименование,
                string отпр_Адрес, 
                bool агент_ЮЛ,
                string агент_ИНН,
                string агент_Наименование,
                string агент_Адрес, 
                bool получ_ЮЛ,
                string получ_ИНН,
                string получ_Наименование,
                string получ_Адрес, 
                string СтранАПОтпр,
                string СтранАПНазн,
                string НаимАПОтпр,
                string КодАПОтпр,
                string НаимАПНазн,
                string КодАПНазн,
                string НомРейс,
                string ДатаРейс 
            )
            {
               return new СведАВН()
                   {
                       Отправитель = ОтправительПолучатель.создайОтправительПолучатель(отпр_ЮЛ, отпр_ИНН, отпр_Наименование, отпр_Адрес),
                       Получатель = ОтправительПолучатель.создайОтправительПолучатель(получ_ЮЛ, получ_ИНН, получ_Наименование, получ_Адрес),
                       Агент = ОтправительПолучатель.создайОтправительПолучатель(агент_ЮЛ, агент_ИНН, агент_Наименование, агент_Адрес),
                       Маршрут = new Маршрут(СтранАПОтпр, СтранАПНазн, НаимАПОтпр, КодАПОтпр, НаимАПНазн, КодАПНазн, НомРейс, ДатаРейс),
                       НомПор = НомПор,
                       НомАВН = НомАВН,
                       НалБазаОпПдтв = НалБазаОпПдтв,
                       Прим = Прим
                   };
            }

        }

        public struct СведОрг
        {
            public string ИННЮЛ;
            public string НаимОрг;
        }
        public struct СведФЛ
        {
            public string ИННФЛ;
            public string Фамилия;
            public string Имя;
            public string Отчество;
        }
            
        public ExportData668(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {}

        /// <summary>
        /// Form version written to the file; each derived class overrides only this value.
        /// </summary>
        public override string ВерсФорм { get { return "5.01"; } }

        public string Период { get { return DocumentPeriod(); } }

        /// <summary>
        /// Builds the period code from the slot's period level. When cell 600000500002 is not "1",
        /// a month gives its number padded to two digits (March gives "03"), and a quarter gives 20
        /// plus the end month divided by three (the quarter ending in June gives "22"). When the
        /// flag is "1", months start at 70 (March gives "73") and quarters at 52 (June gives "54"),
        /// except that the first quarter's 53 becomes 51. Any other period level gives an empty
        /// string.
        /// </summary>
        private string DocumentPeriod()
        {
            int decade = 0;
            int month = 20;

            string periodType = getStaticRowCellValue("600000500002", 0);

            if (periodType == "1")
            {
                decade = 70;
                month = 52;
            }

            // EndDate must have a value here, because reading .Value of an empty nullable throws
            // InvalidOperationException.
            if (slot.Period.Level == PeriodType.Month)
            {
                return (decade + slot.Period.EndDate.Value.Month).ToString().PadLeft(2, '0');
            }
            else if (slot.Period.Level == PeriodType.Quarter)
            {
                // Integer division maps the quarter-end months 3, 6, 9 and 12 to 1 through 4.
                var m = month + slot.Period.EndDate.Value.Month / 3;
                if (m == 53)
                {
                    m = 51;
                }
                return m.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Read afresh on every access, unlike the cached reorganisation values.
        /// </summary>
        public string ИмяФайлНДС { get { return getStaticRowCellValue("600002000002",0); } }

        public string НаимРеестрАВН_9
        {
            get
            {
                return "!!НЕ РЕАЛИЗОВАНО!!";
            }
        }
        public string ФормРеорг
        {
            get
            {
                if (string.IsNullOrEmpty(_формРеорг))
                {
                    _формРеорг = getStaticRowCellValue("600000700002", 0);
                }
                return _формРеорг;
            }
        }
        public string РеоргИННЮЛ
        {
            get
            {
                if (string.IsNullOrEmpty(_реоргИННЮЛ))
                {
                    _реоргИННЮЛ = getStaticRowCellValue("600000800002", 0);
                }
                return _реоргИННЮЛ;
            }
        }
        public string РеоргКПП
        {
            get
            {
                if (string.IsNullOrEmpty(_реоргКПП))
                {
                    _реоргКПП = getStaticRowCellValue("600000900002", 0);
                }
                return _реоргКПП;
            }
        }
        /// <summary>
        /// True only when cell 600000500002 holds "1". DocumentPeriod reads the same cell to switch
        /// its period code offsets.
        /// </summary>
        public bool СвРеоргЮЛ()
        {
            var val = getStaticRowCellValue("600000500002", 0);
            var результат = (val == "1");
            return результат;
        }

        public string Индекс
        {
            get
            {
                return "0005114";
            }
        }

        /// <summary>
        /// The list is assigned before initРеестрАВН_9 runs because that method adds entries
        /// through this same property; with the field still null, the getter would call it again
        /// without end.
        /// </summary>
        public IList<элементРеестрАВН_9> РеестрАВН_9
        {
            get
            {
                if (_РеестрАВН_9 == null)
                {
                    _РеестрАВН_9 = new List<элементРеестрАВН_9>();
                    initРеестрАВН_9();
                }
                return _РеестрАВН_9;
            }
        }

        private void initРеестрАВН_9()
        {
            // One entry per dynamic page, with КодОпер and НалБазаИт read from that page's static
            // cells 010000100004 and 010000200004.
            foreach (var idx in getDynamicPagesIndexes("010000000000"))
            {
                РеестрАВН_9.Add(new элементРеестрАВН_9(this, idx, getStaticRowCellValue("010000100004", idx), getStaticRowCellValue("010000200004", idx)));
            }
        }

        /// <summary>
        /// Rebuilds сведения from the dynamic rows of page idxPage. A row with a non-empty first
        /// column starts a new record and uses that value as НомПор. A row with that column empty
        /// adds one more leg to the previous record's route, and such rows before any record are
        /// dropped. For example, rows numbered "1", "", "2" give two records, and the first has two
        /// legs.
        /// </summary>
        protected void создатьСведАВН(IList<СведАВН> сведения, int idxPage)
        {
            // Clearing first makes a repeated call replace the records rather than append to them.
            сведения.Clear();
            var строкиСведений = getDynamicRowsIndexes("010000600000", idxPage);

            string префиксМаршрута;
            foreach (var idx in строкиСведений)
            {
                префиксМаршрута = getDynaRowCellValue("010000600001", idx, idxPage);
                if (!string.IsNullOrEmpty(префиксМаршрута))
                {
                    // A party counts as an organisation when its type cell holds "0" and as an
                    // individual otherwise, an empty cell included. The arguments come in sender,
                    // agent, recipient order to match the factory's parameters.
                    сведения.Add(СведАВН.создайСведАВН(
                        префиксМаршрута,
                        getDynaRowCellValue("010000600002", idx, idxPage),
                        getDynaRowCellValue("010000600023", idx, idxPage),
                        getDynaRowCellValue("010000600024", idx, idxPage),
                        getDynaRowCellValue("010000600003", idx, idxPage) == "0",
                        getDynaRowCellValue("010000600004", idx, idxPage),
                        getDynaRowCellValue("010000600005", idx, idxPage),
                        getDynaRowCellValue("010000600006", idx, idxPage),
                        getDynaRowCellValue("010000600011", idx, idxPage) == "0",
                        getDynaRowCellValue("010000600012", idx, idxPage),
                        getDynaRowCellValue("010000600013", idx, idxPage),
                        getDynaRowCellValue("010000600014", idx, idxPage),
                        getDynaRowCellValue("010000600007", idx, idxPage) == "0",
                        getDynaRowCellValue("010000600008", idx, idxPage),
                        getDynaRowCellValue("010000600009", idx, idxPage),
                        getDynaRowCellValue("010000600010", idx, idxPage),
                        getDynaRowCellValue("010000600015", idx, idxPage),
                        getDynaRowCellValue("010000600016", idx, idxPage),
                        getDynaRowCellValue("010000600017", idx, idxPage),
                        getDynaRowCellValue("010000600018", idx, idxPage),
                        getDynaRowCellValue("010000600019", idx, idxPage),
                        getDynaRowCellValue("010000600020", idx, idxPage),
                        getDynaRowCellValue("010000600021", idx, idxPage),
                        getDynaRowCellValue("010000600022", idx, idxPage)
                        ));
                }
                else if (сведения.Count > 0)
                {
                    // Маршрут is a struct, so мк is a copy, but it shares the Рейсы list with the
                    // stored record, and the added leg lands there.
                    Маршрут мк = сведения[сведения.Count - 1].Маршрут;
                    мк.добавьРейс(
                        getDynaRowCellValue("010000600017", idx, idxPage),
                        getDynaRowCellValue("010000600018", idx, idxPage),
                        getDynaRowCellValue("010000600019", idx, idxPage),
                        getDynaRowCellValue("010000600020", idx, idxPage),
                        getDynaRowCellValue("010000600021", idx, idxPage),
                        getDynaRowCellValue("010000600022", idx, idxPage)
                    );
                }
            }
        }

    }

    /// <summary>
    /// Реализация данных для формирования документов формат 668 версия 5.02
    /// </summary>
    public class ExportData668_2 : ExportData668
    {
        public ExportData668_2(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        { }

        /// <summary>
        /// Each versioned subclass differs from the base only in this value.
        /// </summary>
        public override string ВерсФорм { get { return "5.02"; } }
    }

    /// <summary>
    /// Реализация данных для формирования документов формат 668 версия 5.03
    /// </summary>
    public class ExportData668_3 : ExportData668
    {
        public ExportData668_3(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        { }

        public override string ВерсФорм { get { return "5.03"; } }
    }

    /// <summary>
    /// Реализация данных для формирования документов формат 668 версия 5.04
    /// </summary>
    public class ExportData668_4 : ExportData668
    {
        public ExportData668_4(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        { }

        public override string ВерсФорм { get { return "5.04"; } }
    }

    /// <summary>
    /// Реализация данных для формирования документов формат 668 версия 5.05
    /// </summary>
    public class ExportData668_5 : ExportData668
    {
        public ExportData668_5(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {}

        public override string ВерсФорм { get { return "5.05"; } }
    }

}

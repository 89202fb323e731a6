/*
 * Collects the data for the Alco forms into in-memory tables. Two dictionaries,
 * producers/importers and suppliers, map a name, ИНН and КПП triple to a 1-based ИД; each is
 * created on first access, which also calls the virtual formDatasets, empty here, that an override
 * can use to fill the tables. The append helpers build a tree: turnover volumes hold turnovers per
 * product code, each turnover holds producer entries, and these hold suppliers with their products
 * plus movement rows. Most helpers look up an existing entry by its key, add one only when none
 * matches, and number new entries one past the list's count. Licences are deduplicated per
 * supplier and numbered from a per-instance counter, while sender address and signer names are
 * read from the slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco
{
    /// <summary>
    /// Алко-11 и Алко-13 нетипизированный XML
    /// </summary>
    public abstract class ExportDataAlco : ExportData
    {
        /// <summary>
        /// These stay null until first use; the getters below create them, and whether the
        /// dictionaries and the turnover list are still null decides the flag passed to
        /// formDatasets.
        /// </summary>
        private IList<PlantNfo> _производителиИмпортеры;
        private IList<PlantNfo> _поставщики;
        private IList<strОбъемОборота> _объемОборота;
        private IList<strЛицензия> лицензии;

        /// <summary>
        /// When built by this class's append methods, ИД is one more than the entry's index, e.g.
        /// the first entry gets ИД 1 at index 0.
        /// </summary>
        public struct PlantNfo
        {
            public int ИД;
            public string Имя;
            public string ИНН;
            public string КПП;

            public PlantNfo(int ИД, string Имя, string ИНН, string КПП)
            {
                this.ИД = ИД;
                this.Имя = Имя;
                this.ИНН = ИНН;
                this.КПП = КПП;
            }
        }

        public struct strСведПроизвИмпорт
        {
            public IList<strПоставщик> lstПоставщик;
            public IList<strДвижение> lstДвижение;
            //	"Serial"				тип="ОписьТипВоспр"
            public int Serial;
            //	"ИдПроизвИмп"		тип="ИдПроизвИмпТипВоспр"
            public int ИДПроизвИмп;

            /// <summary>
            /// Serial stays 0 here; only the static append below numbers entries.
            /// </summary>
            public strСведПроизвИмпорт(int идПроизвИмп)
            {
                Serial = 0;
                ИДПроизвИмп = идПроизвИмп;
                lstПоставщик = new List<strПоставщик>();
                lstДвижение = new List<strДвижение>();
            }

            /// <summary>
            /// Finds the producer entry by ИДПроизвИмп or adds it with Serial = count + 1 and empty
            /// lists, then returns the index. Example: with two other producers present, a new one
            /// gets Serial 3 at index 2.
            /// </summary>
            public static int appendСведПроизвИмпорт(IList<strСведПроизвИмпорт> lst, int _ИдПроизвИмп)
            {
                int res = lst.FindIndex(f => _ИдПроизвИмп == f.ИДПроизвИмп);
                if (res == -1)
                {
                    lst.Add(new strСведПроизвИмпорт
                    {
                        ИДПроизвИмп = _ИдПроизвИмп,
                        Serial = 1 + lst.Count,
                        lstПоставщик = new List<strПоставщик>(),
                        lstДвижение = new List<strДвижение>()
                    });
                    res = lst.Count - 1;
                }
                return res;
            }
        }

        public struct strОбъемОборота
        {
            public IList<strОборот> lstОборот;
            public bool этоОбособка;
            public string Наим;
            public string КППЮЛ;
            public string АдрОрг;

            /// <summary>
            /// Every parameter is optional, and lstОборот is created here, unlike
            /// default(strОбъемОборота), whose list is null.
            /// </summary>
            public strОбъемОборота(string Наим = "", string КППЮЛ = "", string АдрОрг = "", bool этоОбособка = false)
            {
                this.Наим = Наим;
                this.КППЮЛ = КППЮЛ;
                this.АдрОрг = АдрОрг;
                this.этоОбособка = этоОбособка;
                lstОборот = new List<strОборот>();
            }
        }

        public struct strОборот
        {
            public IList<strСведПроизвИмпорт> сведПроизвИмпорт;
            public int serial;
            public string prodCode;

            public strОборот(int serial, string prodCode)
            {
                this.serial = serial;
                this.prodCode = prodCode;
                сведПроизвИмпорт = new List<strСведПроизвИмпорт>();
            }

            /// <summary>
            /// Finds the turnover by product code or appends one numbered count + 1, then returns
            /// its index.
            /// </summary>
            public static int appendStrОборот(IList<strОборот> lst, string prodCode)
            {
                int res = lst.FindIndex(f => prodCode == f.prodCode);
                if (res == -1)
                {
                    lst.Add(new strОборот(1 + lst.Count, prodCode));
                    res = lst.Count - 1;
                }
                return res;
            }
        }

        public struct strПродукция
        {
            public int ИдЛицензия;

            public string ДатаЗакупки;
            public string НомерТТН;
            public string НомерДТ;
            public string Объем;
            /// <summary>
            /// Always appends with no duplicate check, so identical products each get their own
            /// entry; returns the new index.
            /// </summary>
            public static int appendПродукция(IList<strПродукция> lst, int идЛицензия, string _ДатаЗакупки, string _НомерТТН, string _НомерДТ, string _Объем)
            {
                strПродукция lzz = new strПродукция { ДатаЗакупки = _ДатаЗакупки, НомерТТН = _НомерТТН, НомерДТ = _НомерДТ, Объем = _Объем, ИдЛицензия = идЛицензия };
                lst.Add(lzz);
                return lst.Count - 1;
            }
        }

        public struct strЛицензия
        {
            public int ИдПоставщик;

            //		"ИдЛицензии"			тип="ЛицТипВоспр"
            public int ИдЛицензии;

            //	"П000000000011"		тип="SeriesNumTip"		минОккур="0"
            public string П000000000011;

            //	"П000000000012"		тип="contrFrom"			минОккур="0"
            public string П000000000012;

            //	"П000000000013"	тип="contrTo"			минОккур="0"
            public string П000000000013;

            //	"П000000000014"	тип="NameOrganTip"	минОккур="0"
            public string П000000000014;

            /// <summary>
            /// Unlike the instance appendЛицензия, this takes the licence id from the caller and
            /// returns the list index, not the id. The match ignores идЛицензии, so a later call
            /// with the same supplier and fields but another id returns the first entry.
            /// </summary>
            public static int appendЛицензия(IList<strЛицензия> lst, int идПоставщик, int идЛицензии, string СерияНомер, string ДатаВыдачи, string ДатаОкончания, string КемВыдана)
            {
                int res = lst.FindIndex(f => идПоставщик == f.ИдПоставщик && СерияНомер == f.П000000000011 && ДатаВыдачи == f.П000000000012 && ДатаОкончания == f.П000000000013 && КемВыдана == f.П000000000014);
                if (res == -1)
                {
                    lst.Add(new strЛицензия { ИдПоставщик = идПоставщик, ИдЛицензии = идЛицензии, П000000000011 = СерияНомер, П000000000012 = ДатаВыдачи, П000000000013 = ДатаОкончания, П000000000014 = КемВыдана });
                    res = lst.Count - 1;
                }
                return res;
            }
        }

        public struct strПоставщик
        {
            public IList<strПродукция> lstПродукция;
            //	"Serial"			тип="ОписьТипВоспр"
            public int Serial;
            //	"ИдПоставщика"		тип="ИдПродСубТипВоспр"
            public int ИдПоставщика;
            //		"ИдЛицензии"			тип="ЛицТипВоспр"
            public int ИдЛицензии;

            /// <summary>
            /// Matches on supplier id alone, so it can return an entry that the two-argument
            /// overload created with a licence; new entries keep ИдЛицензии 0.
            /// </summary>
            public static int appendПоставщик(IList<strПоставщик> lst, int идПоставщика)
            {
                int res = lst.FindIndex(f => идПоставщика == f.ИдПоставщика);
                if (res == -1)
                {
                    lst.Add(new strПоставщик { ИдПоставщика = идПоставщика, Serial = 1 + lst.Count, lstПродукция = new List<strПродукция>() });
                    res = lst.Count - 1;
                }
                return res;
            }

            /// <summary>
            /// Matches supplier and licence together, so one supplier with two licences gets two
            /// entries with separate serials. Licence ids from the instance counter start at 1, so
            /// they never match an unlicensed entry's 0.
            /// </summary>
            public static int appendПоставщик(IList<strПоставщик> lst, int идПоставщика, int идЛицензии)
            {
                int res = lst.FindIndex(f => идПоставщика == f.ИдПоставщика && идЛицензии == f.ИдЛицензии);
                if (res == -1)
                {
                    lst.Add(new strПоставщик { ИдПоставщика = идПоставщика, ИдЛицензии = идЛицензии, Serial = 1 + lst.Count, lstПродукция = new List<strПродукция>() });
                    res = lst.Count - 1;
                }
                return res;
            }
        }

        public struct strДвижение
        {
            public int Serial;
            public string П100000000006;
            public string П100000000007;
            public string П100000000008;
            public string П100000000009;
            public string П100000000010;
            public string П100000000011;
            public string П100000000012;
            public string П100000000013;
            public string П100000000014;
            public string П100000000015;
            public string П100000000016;
            public string П100000000017;
            public string П100000000018;
            public string П100000000019;
            public string П100000000020;
            public string П100000000021;

            /// <summary>
            /// Always appends; Serial is count + 1 taken before the add, so the first row gets 1.
            /// The last three values default to "".
            /// </summary>
            public static int appendДвижение(IList<strДвижение> lst, string _П100000000006, string _П100000000007, string _П100000000008, string _П100000000009, string _П100000000010, string _П100000000011, string _П100000000012, string _П100000000013, string _П100000000014, string _П100000000015, string _П100000000016, string _П100000000017, string _П100000000018, string _П100000000019 = "", string _П100000000020 = "", string _П100000000021 = "")
            {
                lst.Add(new strДвижение { П100000000006 = _П100000000006, П100000000007 = _П100000000007, П100000000008 = _П100000000008, П100000000009 = _П100000000009, П100000000010 = _П100000000010, П100000000011 = _П100000000011, П100000000012 = _П100000000012, П100000000013 = _П100000000013, П100000000014 = _П100000000014, П100000000015 = _П100000000015, П100000000016 = _П100000000016, П100000000017 = _П100000000017, П100000000018 = _П100000000018, П100000000019 = _П100000000019, П100000000020 = _П100000000020, П100000000021 = _П100000000021, Serial = 1 + lst.Count });
                return lst.Count - 1;
            }
        }

        /// <summary>
        /// The tables start null and are only created when first read.
        /// </summary>
        public ExportDataAlco(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {

        }

        virtual public string НомФорм
        {
            get { return "??????"; }
        }

        public string ПризПериодОтч
        {
            get
            {
                // Only monthly periods yield a value, the end month modulo 12, so March gives "3"
                // and December gives "0"; other period levels give "". EndDate must have a value
                // for monthly periods, since .Value is read.
                return slot.Period.Level == Domain.Enums.PeriodType.Month ? (slot.Period.EndDate.Value.Month % 12).ToString() : "";
            }
        }

        /// <summary>
        /// Last licence id issued by this instance; appendЛицензия increments it before use, so ids
        /// run 1, 2, 3 and so on.
        /// </summary>
        int idLicence;

        /// <summary>
        /// Each dictionary getter calls this once, when it first creates its own list. form is true
        /// only if the turnover list and the other dictionary are both still null at that moment,
        /// so at most the first of the two calls gets true, and neither does if ОбъемОборота was
        /// read first.
        /// </summary>
        virtual public void formDatasets(bool form) { }

        public IList<PlantNfo> СловарьПроизводителиИмпортеры
        {
            get
            {
                if (_производителиИмпортеры == null)
                {
                    _производителиИмпортеры = new List<PlantNfo>();
                    // The field is set before the call, so reads of this dictionary made from
                    // inside formDatasets get the new list instead of calling formDatasets again.
                    // The object casts compare references, and two different lists never match, so
                    // the flag is true only while both fields are null.
                    formDatasets((object)_объемОборота == (object)_поставщики);
                }
                return _производителиИмпортеры;
            }
        }

        protected int appendСловарьПроизводителиИмпортеры(string name, string inn, string kpp)
        {
            // Exact match on КПП, ИНН and name; any difference, including null versus "", creates
            // a new entry. Returns the index, not the ИД, so callers read .ИД from the entry.
            int res = СловарьПроизводителиИмпортеры.FindIndex(f => f.КПП == kpp && f.ИНН == inn && f.Имя == name);
            if (res == -1)
            {
                // The new ИД is count + 1 before the add, so with two entries present the new one
                // gets ИД 3 at index 2.
                СловарьПроизводителиИмпортеры.Add(new PlantNfo(1 + СловарьПроизводителиИмпортеры.Count, name, inn, kpp));
                res = СловарьПроизводителиИмпортеры.Count - 1;
            }
            return res;
        }

        public IList<PlantNfo> СловарьПоставщики
        {
            get
            {
                if (_поставщики == null)
                {
                    _поставщики = new List<PlantNfo>();
                    formDatasets((object)_объемОборота == (object)_производителиИмпортеры);
                }
                return _поставщики;
            }
        }

        protected int appendСловарьПоставщики(string name, string inn, string kpp)
        {
            // Same rules as the producer dictionary, but on its own list and numbering, so a firm
            // that is both producer and supplier gets an ИД in each, and the two can differ.
            int res = СловарьПоставщики.FindIndex(f => kpp == f.КПП && inn == f.ИНН && name == f.Имя);
            if (res == -1)
            {
                СловарьПоставщики.Add(new PlantNfo(1 + СловарьПоставщики.Count, name, inn, kpp));
                res = СловарьПоставщики.Count - 1;
            }
            return res;
        }

        /// <summary>
        /// default(strОбъемОборота) has a null list, hence the null check before Any.
        /// </summary>
        public static bool НаличиеОборота(strОбъемОборота OO)
        {
            return OO.lstОборот != null && OO.lstОборот.Any();
        }

        public IList<strОбъемОборота> ОбъемОборота
        {
            get
            {
                // Unlike the dictionaries, creating this list calls nothing else; reading it first
                // makes both later formDatasets calls get false.
                if (_объемОборота == null)
                {
                    _объемОборота = new List<strОбъемОборота>();
                }
                return _объемОборота;
            }
        }

        public IList<strЛицензия> Поставщик_Лицензии
        {
            get
            {
                if (лицензии == null)
                {
                    лицензии = new List<strЛицензия>();
                }
                return лицензии;
            }
        }

        /// <summary>
        /// Chains three find-or-add steps: the turnover for prodCode, the producer's ИД in the
        /// dictionary, then the producer entry under that turnover. The result is a struct copy, so
        /// setting its fields leaves the stored entry unchanged, but its lstПоставщик and
        /// lstДвижение are the stored lists, so adding suppliers or movements to them does change
        /// it.
        /// </summary>
        protected strСведПроизвИмпорт appendСведПроизвИмпорт(IList<strОборот> lstОборот, string prodCode, string Name, string INN, string KPP)
        {
            int idxОборот = strОборот.appendStrОборот(lstОборот, prodCode);
            int indxФирма = appendСловарьПроизводителиИмпортеры(Name, INN, KPP);
            int ИДПроизводитель = СловарьПроизводителиИмпортеры[indxФирма].ИД;
            IList<strСведПроизвИмпорт> lst = lstОборот[idxОборот].сведПроизвИмпорт;
            int idxsСведПроизвИмпорт = lst.FindIndex(f => f.ИДПроизвИмп == ИДПроизводитель);
            if (idxsСведПроизвИмпорт == -1)
            {
                idxsСведПроизвИмпорт = strСведПроизвИмпорт.appendСведПроизвИмпорт(lst, ИДПроизводитель);
            }
            return lst[idxsСведПроизвИмпорт];
        }

        /// <summary>
        /// True when any one of the four licence fields is non-empty; when all are null or "", the
        /// product is recorded without a licence.
        /// </summary>
        static bool needLicence(string лицСерияНомер, string лицДатаВыдачи, string лицДатаОкончания, string лицКемВыдана)
        {
            return
                !string.IsNullOrEmpty(лицСерияНомер) ||
                        !string.IsNullOrEmpty(лицДатаВыдачи) ||
                        !string.IsNullOrEmpty(лицДатаОкончания) ||
                        !string.IsNullOrEmpty(лицКемВыдана);
        }

		/// <summary>
		/// Registers the supplier in the dictionary, then files the product under it in
		/// lstПоставщик. With licence data the licence is found or added and the entry is keyed by
		/// supplier and licence; without it, by supplier alone, and the product's ИдЛицензия is -1.
		/// Example: one supplier sent with licence A, then licence B, then none gives two supplier
		/// entries, and the third product joins the entry for A.
		/// </summary>
		protected void appendПоставщикПродукция(IList<strПоставщик> lstПоставщик, string ПоставщНазв, string ПоставщИНН, string ПоставщКПП, string ДатаЗакупки, string НомерТТН, string НомерДТ, string Объем, string лицСерияНомер, string лицДатаВыдачи, string лицДатаОкончания, string лицКемВыдана)
        {
            int indxПоставщ = appendСловарьПоставщики(ПоставщНазв, ПоставщИНН, ПоставщКПП);
            int ПродПоставщИД = СловарьПоставщики[indxПоставщ].ИД;

            int ид_лиц = -1;

            bool needLic = needLicence(лицСерияНомер, лицДатаВыдачи, лицДатаОкончания, лицКемВыдана);

            if (needLic)
            {
                ид_лиц = appendЛицензия(ПродПоставщИД, лицСерияНомер, лицДатаВыдачи, лицДатаОкончания, лицКемВыдана);
                // indxПоставщ is reused: up to here it indexes the dictionary, from here it
                // indexes lstПоставщик.
                indxПоставщ = strПоставщик.appendПоставщик(lstПоставщик, ПродПоставщИД, ид_лиц);
            }
            else
            {
                indxПоставщ = strПоставщик.appendПоставщик(lstПоставщик, ПродПоставщИД);
            }

            IList<strПродукция> lstПродукция = lstПоставщик[indxПоставщ].lstПродукция;
            strПродукция.appendПродукция(lstПродукция, ид_лиц, ДатаЗакупки, НомерТТН, НомерДТ, Объем);
		}

		/// <summary>
		/// Same as the overload above without licence data: the supplier is matched on id alone and
		/// the product gets ИдЛицензия -1.
		/// </summary>
		protected void appendПоставщикПродукция(IList<strПоставщик> lstПоставщик, string ПоставщНазв, string ПоставщИНН, string ПоставщКПП, string ДатаЗакупки, string НомерТТН, string НомерДТ, string Объем)
		{
			int indxПоставщ = appendСловарьПоставщики(ПоставщНазв, ПоставщИНН, ПоставщКПП);
			int ПродПоставщИД = СловарьПоставщики[indxПоставщ].ИД;
			indxПоставщ = strПоставщик.appendПоставщик(lstПоставщик, ПродПоставщИД);
			IList<strПродукция> lstПродукция = lstПоставщик[indxПоставщ].lstПродукция;
			strПродукция.appendПродукция(lstПродукция, -1, ДатаЗакупки, НомерТТН, НомерДТ, Объем);
		}

		/// <summary>
		/// Issues ids itself from idLicence and returns the licence id, not the index. Repeating
		/// the same supplier and four fields returns the existing id without using up a number.
		/// </summary>
		private int appendЛицензия(int идПоставщик, string СерияНомер, string ДатаВыдачи, string ДатаОкончания, string КемВыдана)
        {
            int res = Поставщик_Лицензии.FindIndex(f => идПоставщик == f.ИдПоставщик && СерияНомер == f.П000000000011 && ДатаВыдачи == f.П000000000012 && ДатаОкончания == f.П000000000013 && КемВыдана == f.П000000000014);
            if (res == -1)
            {
                Поставщик_Лицензии.Add(new strЛицензия
                {
                    ИдПоставщик = идПоставщик,
                    ИдЛицензии = idLicence = (idLicence += 1),
                    П000000000011 = СерияНомер,
                    П000000000012 = ДатаВыдачи,
                    П000000000013 = ДатаОкончания,
                    П000000000014 = КемВыдана
                });
                res = Поставщик_Лицензии.Count - 1;
            }
            return Поставщик_Лицензии[res].ИдЛицензии;
        }

        /// <summary>
        /// Uses the registration address, then home, then postal; it can still be null, and the
        /// properties below then return null.
        /// </summary>
        private Address отпрв_Адрес
        {
            get
            {
                Address addr = slot.Stream.Sender.RegAddress;
                if (addr == null)
                {
                    addr = slot.Stream.Sender.HomeAddress;
                }
                if (addr == null)
                {
                    addr = slot.Stream.Sender.PostAddress;
                }
                return addr;
            }
        }

        public string отпрв_КодСтраны
        {
            // The address properties return null when no address is found, whereas the signer
            // properties below return "" when data is missing.
            get { return отпрв_Адрес?.Country.NumberCode; }
        }

        public string отпрв_КодРегион
        {
            get { return отпрв_Адрес?.Region.Code; }
        }

        public string отпрв_Индекс
        {
            get { return отпрв_Адрес?.PostIndex; }
        }

        public string отпрв_Район
        {
            get { return отпрв_Адрес?.Area; }
        }

        public string отпрв_Город
        {
            get { return отпрв_Адрес?.City; }
        }

        public string отпрв_НаселПункт
        {
            get { return отпрв_Адрес?.Point; }
        }

        public string отпрв_Улица
        {
            get { return отпрв_Адрес?.Street; }
        }

        public string отпрв_Дом
        {
            get { return отпрв_Адрес?.House; }
        }

        public string отпрв_Корпус
        {
            get { return отпрв_Адрес?.Build; }
        }
        public string отпрв_Литера
        {
            // Always "", whatever the address holds.
            get { return ""; }
        }

        public string отпрв_Кварт
        {
            get { return отпрв_Адрес?.Flat; }
        }

        public string РуководительФамилия
        {
            // Name parts are returned only when the boss signature flag is set and both BossSigner
            // and its Worker exist; otherwise "".
            get { return (slot.IsBossSigned && slot.BossSigner != null && slot.BossSigner.Worker != null) ? slot.BossSigner.Worker.Surname : ""; }
        }
        public string РуководительИмя
        {
            get { return (slot.IsBossSigned && slot.BossSigner != null && slot.BossSigner.Worker != null) ? slot.BossSigner.Worker.Name : ""; }
        }
        public string РуководительОтчество
        {
            get { return (slot.IsBossSigned && slot.BossSigner != null && slot.BossSigner.Worker != null) ? slot.BossSigner.Worker.Patronymic : ""; }
        }

        public string ГлавбухФамилия
        {
            // Same rule for the accountant: IsAccountantSigned must be set and AccountantSigner
            // and its Worker must exist, else "".
            get { return (slot.IsAccountantSigned && slot.AccountantSigner != null && slot.AccountantSigner.Worker != null) ? slot.AccountantSigner.Worker.Surname : ""; }
        }
        public string ГлавбухИмя
        {
            get { return (slot.IsAccountantSigned && slot.AccountantSigner != null && slot.AccountantSigner.Worker != null) ? slot.AccountantSigner.Worker.Name : ""; }
        }
        public string ГлавбухОтчество
        {
            get { return (slot.IsAccountantSigned && slot.AccountantSigner != null && slot.AccountantSigner.Worker != null) ? slot.AccountantSigner.Worker.Patronymic : ""; }
        }
    }
}

/*
 * Adds, on top of ExportData, the values shared by forms built on reorganisation data, the
 * applicant's identity document and transaction sheets. Reorganisation values are read from static
 * sheet cells and cached. Applicant data comes from a private person fetched by the sender's
 * taxpayer ID. The transaction members turn dynamic-row indexes into cached sequences, some sorted
 * by the row's ordinal cell. СделкиТипыПредметы groups the subject rows into deals and type
 * groups, and the nested structs hold those groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport;
using DrasaVex.Domain.PrivatePerson.Info;
using Csla;
using DrasaVex.Domain.PrivatePerson.Criteria;

namespace DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD
{
    public abstract class ExportDataUT_UVKNRSD : ExportData
    {
        public ExportDataUT_UVKNRSD(DocSlot aSlot, ExportingParams aExpParams)
            : base(aSlot, aExpParams)
        {
        }

        #region Общие и реквизиты, не относящиеся к заполняемому листу

        /// <summary>
        /// Код налогового органа, в который предоставляется документ
        /// </summary>
        public String КодНО
        {
            // Declares a property with the same name as the inherited one, which hides it. Both
            // return the receiver's code.
            get
            {
                return slot.Stream.Receiver.Code;
            }
        }

        /// <summary>
        /// Признак заполнения страницы (1 – поле «По месту» заполняется)
        /// </summary>
        public String ПоМесту
        {
            get
            {
                // Read from the first static sheet (page 0), like the reorganisation cells below.
                return getStaticRowCellValue("600061000002", 0);
            }
        }

       

        /// <summary>
        /// Код (Код по ОКТМО)
        /// (Первая страница Сведения о налогоплательщике – организации)
        /// </summary>
        public String ОКТМО
        {
            get
            {
                return slot.Stream.Oktmo;
            }
        }

        private String _формРеорг;


        /// <summary>
        /// Форма реорганизации (ликвидация) (Код)
        /// </summary>
        public String ФормРеорг
        {
            get
            {
                // The cache is checked with IsNullOrEmpty, so an empty cell is read again on every
                // access and only a non-empty value is kept.
                if (string.IsNullOrEmpty(_формРеорг))
                {
                    _формРеорг = getStaticRowCellValue("600000700002", 0);
                }
                return _формРеорг;
            }
        }

        private String _реоргИННЮЛ;

        /// <summary>
        /// РеоргИННЮЛ (ИНН организации-правопреемника)
        /// </summary>
        public String РеоргИННЮЛ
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

        private String _реоргКПП;

        /// <summary>
        /// КПП (КПП организации-правопреемника)
        /// </summary>
        public String РеоргКПП
        {
            get
            {
                if (String.IsNullOrEmpty(_реоргКПП))
                {
                    _реоргКПП = getStaticRowCellValue("600000900002", 0);
                }
                return _реоргКПП;
            }
        }

        public Boolean СвРеоргЮЛ()
        {
            // True when any one of the three reorganisation values is non-empty.
            return !String.IsNullOrEmpty(ФормРеорг) || !String.IsNullOrEmpty(РеоргИННЮЛ) || !String.IsNullOrEmpty(РеоргКПП);
        }


        private PrivatePersonInfo getPrivatePersonInfo(ReportStream stream)
        {
            PrivatePersonInfo pp = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonByTaxPayerIdCriteria(stream.Sender.TaxpayerID));

            // An empty ID is treated as "no person found" and turned into null, so callers need
            // only one null check.
            if (Guid.Empty == pp.Id)
            {
                return null;
            }
            return pp;
        }

        private PrivatePersonInfo PPI = null;

        /// <summary>
        /// инфа о физлице-заявителе - отравителе
        /// </summary>
        protected PrivatePersonInfo PrivatePersonInfo
        {
            get
            {
                // When no person is found this stays null, so the fetch is repeated on every read.
                if (PPI == null)
                {
                    PPI = getPrivatePersonInfo(slot.Stream);
                }
                return PPI;
            }
        }

        /// <summary>
        /// Код вида документа, удостоверяющего личность налогоплательщика (представителя) - физического лица,
        /// являющегося заявителем (Код)
        /// </summary>
        public String флОтправительКодВидДок
        {
            get
            {
                return PrivatePersonInfo.Certificate.CertificateCode;
            }
        }

        /// <summary>
        /// Серия и номер документа, удостоверяющего личность налогоплательщика (представителя) -
        /// физического лица, являющегося заявителем
        /// </summary>
        public String флОтправительСерНомДок
        {
            get
            {
                // Series and number are joined with one space, for example "45 01" and "123456"
                // become "45 01 123456".
                return PrivatePersonInfo.Certificate.Series + " " + PrivatePersonInfo.Certificate.Number;
            }
        }

        /// <summary>
        /// Дата выдачи документа, удостоверяющего личность налогоплательщика (представителя) -
        /// физического лица, являющегося заявителем
        /// </summary>
        public String флОтправительДатаДок
        {
            get
            {
                return ExportData.dtqToStr(PrivatePersonInfo.Certificate.IssueDate);
            }
        }

        /// <summary>
        /// Кем выдан документ, удостоверяющий личность налогоплательщика (представителя) - физического лица, являющегося заявителем
        /// </summary>
        public String флОтправительВыдДок
        {
            get
            {
                return PrivatePersonInfo.Certificate.IssueOrg;
            }
        }

        public String флОтправительАдрИн
        {
            get
            {
                // An empty string when no private person was found for the sender.
                return PrivatePersonInfo != null ? PrivatePersonInfo.ForeignAddress : "";
            }
        }
        #endregion Общие и реквизиты, не относящиеся к заполняемому листу

        #region Сведения о сделках

        private IEnumerable<int> _индексыСделки = null;

        /// <summary>
        /// Индексы строк динамического листа 'Сведения о сделках'
        /// </summary>
        public IEnumerable<int> ИндексыСделки
        {
            get
            {
                if (_индексыСделки == null)
                {
                    IList<int> lstInt = new List<int>();
                    // The indexes of the transaction rows on page 0 are cached in the order DocMan
                    // returns them; this property does not sort them.
                    _индексыСделки = getDynamicRowsIndexes("700000100000", 0);
                    foreach (int indxD in _индексыСделки)
                    {
                        lstInt.Add(ParseStr(getDynaRowCellValue("700000100001", indxD)));
                    }
                }
                return _индексыСделки;
            }
        }
        /// <summary>
        /// Есть ИндексыСделки?
        /// </summary>
        /// <returns></returns>
        public Boolean естьИндексыСделки()
        {
            // False both when the index sequence is null and when it is empty.
            return this.ИндексыСделки != null && this.ИндексыСделки.Any();
        }

        /// <summary>
        /// Индексы строк динамического листа Предмет сделки
        /// </summary>
        private IEnumerable<int> _индексыПредмета = null;

        public IEnumerable<int> ИндексыПредмета
        {
            get
            {
                if (_индексыПредмета == null)
                {
                    // Cached in DocMan's order. Both fillDict and СделкиТипыПредметы rely on this
                    // order when they build their groups.
                    _индексыПредмета = getDynamicRowsIndexes("010000800000", 0);
                }
                return _индексыПредмета;
            }
        }

        private IList<СделкаТипы> _сделкиТипыПредметы = null;

        /// <summary>
        /// Идентификаторы динамического листа Предмет сделки (Тип сделки, Номер листа по порядку)
        /// </summary>
        public IList<СделкаТипы> СделкиТипыПредметы
        {
            get
            {
                if (_сделкиТипыПредметы == null)
                {
                    // Groups only consecutive rows. A new deal starts whenever the deal cell
                    // differs from the previous row, and a new type group starts whenever the type
                    // cell changes within a deal. The sheet number is taken from the first row of
                    // each type run. Example: rows (1,A),(1,A),(1,B),(2,B),(1,A) give deal 1 [A: 2
                    // rows, B: 1], deal 2 [B: 1], and deal 1 again [A: 1].
                    _сделкиТипыПредметы = new List<СделкаТипы>();
                    String номСд = "";
                    String номТипа = "";
                    IList<ТипПредметы> типыПредметов = null;
                    IList<int> индексыПредметов = null;
                    String номерСделки;
                    СделкаТипы Сделка;
                    String номерТипа;
                    String номерЛиста;
                    ТипПредметы типПредметов;

                    foreach (int indPorSv in ИндексыПредмета)
                    {
                        номерСделки = getDynaRowCellValue("010000800001", indPorSv);
                        if (!номСд.Equals(номерСделки))
                        {
                            // Clearing the current type forces a fresh type group at the start of
                            // every deal, even when the type equals the last type of the previous
                            // deal.
                            номТипа = null;
                            номСд = номерСделки;
                            Сделка = new СделкаТипы(номСд);
                            _сделкиТипыПредметы.Add(Сделка);
                            типыПредметов = Сделка.типыПредметы;
                        }
                        номерТипа = getDynaRowCellValue("010000800025", indPorSv);
                        if (номТипа == null || !номТипа.Equals(номерТипа))
                        {
                            номТипа = номерТипа;
                            номерЛиста = getDynaRowCellValue("010000800028", indPorSv);
                            типПредметов = new ТипПредметы(номТипа, номерЛиста);
                            типыПредметов.Add(типПредметов);
                            индексыПредметов = типПредметов.индексыПредметов;
                        }
                        // Each subject row index ends up in exactly one type group, in source
                        // order.
                        индексыПредметов.Add(indPorSv);
                    }
                }
                return _сделкиТипыПредметы;
            }
        }

        private Int32 ParseStr(String str)
        {
            Int32 intr;
            // Text that is not an Int32 becomes 0. When sorting, such rows come before any row
            // with a positive number; for example, "3", "x", "1" order as "x", "1", "3".
            return Int32.TryParse(str, out intr) ? intr : 0;
        }

        private IEnumerable<int> _индексыЮрЛица = null;

        /// <summary>
        /// Индексы строк получателей в динамическом листе С юридическим лицом
        /// </summary>
        public IEnumerable<int> индексыЮрЛица
        {
            get
            {
                if (_индексыЮрЛица == null)
                {
                    // OrderBy is deferred, so the cached value is a query, not a list. Each
                    // enumeration re-reads the ordinal cells and sorts again. The sort is stable,
                    // so rows with equal numbers keep DocMan's order. The three properties below
                    // follow the same pattern.
                    _индексыЮрЛица = getDynamicRowsIndexes("020000100000", 0).OrderBy(o => ParseStr(getDynaRowCellValue("020000100001", o)));
                }

                return _индексыЮрЛица;
            }
        }


        private IEnumerable<int> _индексыФизЛица = null;

        /// <summary>
        /// Индексы строк получателей в динамическом листе С физическим лицом
        /// </summary>
        public IEnumerable<int> индексыФизЛица
        {
            get
            {
                if (_индексыФизЛица == null)
                {
                    _индексыФизЛица = getDynamicRowsIndexes("030000100000", 0).OrderBy(o => ParseStr(getDynaRowCellValue("030000100001", o)));
                }
                return _индексыФизЛица;
            }
        }


        private IEnumerable<int> _послПредшСведения = null;

        /// <summary>
        /// Индексы строк динамического листа ПоследПредшСведения.
        /// </summary>
        public IEnumerable<int> ПослПредшСведения
        {
            get
            {
                if (_послПредшСведения == null)
                {
                    _послПредшСведения = getDynamicRowsIndexes("060000800000", 0).OrderBy(o => ParseStr(getDynaRowCellValue("060000800001", o)));
                }
                return _послПредшСведения;
            }
        }

        private IEnumerable<int> _сопутствУслугСведения = null;

        /// <summary>
        /// Индексы строк динамического листа СопутствУслыгиСведения.
        /// </summary>
        public IEnumerable<int> СопутствУслугиСведения
        {
            get
            {
                if (_сопутствУслугСведения == null)
                {
                    _сопутствУслугСведения = getDynamicRowsIndexes("070000800000", 0).OrderBy(o => ParseStr(getDynaRowCellValue("070000800001", o)));
                }
                return _сопутствУслугСведения;
            }
        }

        private IEnumerable<int> _послПредПокупкаПродажаСведения = null;

        /// <summary>
        /// Индексы строк динамического листа ПоследПредшПокупаПродажСведения.
        /// </summary>
        public IEnumerable<int> ПослПредПокупкаПродажаСведения
        {
            get
            {
                if (_послПредПокупкаПродажаСведения == null)
                {
                    _послПредПокупкаПродажаСведения = getDynamicRowsIndexes("080000800000", 0).OrderBy(o => ParseStr(getDynaRowCellValue("080000800001", o)));
                }
                return _послПредПокупкаПродажаСведения;
            }
        }
        #endregion Сведения о сделках

        #region вспомогательные структуры

        /// <summary>
        /// One deal: its number and its type groups in the order they appeared. The list is shared
        /// by every copy of the struct.
        /// </summary>
        public struct СделкаТипы
        {
            public String номерСделки;
            public IList<ТипПредметы> типыПредметы;

            public СделкаТипы(String НомерСделки)
            {
                номерСделки = НомерСделки;
                типыПредметы = new List<ТипПредметы>();
            }
        }

        public struct ТипПредметы
        {
            public String номерЛиста;
            public String типСделки;
            public IList<int> индексыПредметов;

            /// <summary>
            /// The parameters come as type first, then sheet, which is the reverse of the field
            /// order above.
            /// </summary>
            public ТипПредметы(String ТипСделки, String НомерЛиста)
            {
                номерЛиста = НомерЛиста;
                типСделки = ТипСделки;
                индексыПредметов = new List<int>();
            }
        }

        /// <summary>
        /// Pairs one subject-type string with a list of row indexes. The list starts empty and is
        /// shared by all copies of the struct.
        /// </summary>
        public struct СделкиТипыИндексы
        {
            public String ТипПредметаСделки;
            public IList<Int32> ИндексыСтрокОдинаковыхТипов;

            public СделкиТипыИндексы(String ТипПредметаСделки)
            {
                this.ТипПредметаСделки = ТипПредметаСделки;
                ИндексыСтрокОдинаковыхТипов = new List<Int32>();
            }
        }

        #endregion вспомогательные структуры
    }



}

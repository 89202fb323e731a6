/*
 * Builds the element tree for one Документ of form 543_1 from the cell values of an ExportData.
 * Each node adds its attributes in fillAttribs and attaches children in initThis after
 * base.initThis, so the order of the addSubElement calls sets the child order: СвНП, then the
 * signers, then УведПравОсв. Child nodes come from factory with a cached backing field, and most
 * receive the parent's pageIndex. СвНП picks the legal-entity or individual branch by the length
 * of one cell, and each Подписант picks its name element from its ПрПодп code.
 */
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543_1
{
    public class Документ : NoXMLStringer543
    {
        /// <summary>
        /// When Data is null each of the three header attributes falls back to an empty string
        /// instead of dereferencing Data.
        /// </summary>
        public xmlString КНД
        {
            get { return new xmlString(Data == null ? string.Empty : Data.КНД); }
        }

        public xmlString ДатаДок
        {
            get { return new xmlString(Data == null ? string.Empty : Data.ДатаДок); }
        }

        public xmlString ВремяДок
        {
            get { return new xmlString(Data == null ? string.Empty : Data.ВремяДок); }
        }

        public xmlString КодНО
        {
            get { return new xmlString(extractCellValue("010000200002")); }
        }

        public xmlString НаимНО
        {
            get { return new xmlString(extractCellValue("010000100002")); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("КНД", КНД);
            AddAttrib("ДатаДок", ДатаДок);
            AddAttrib("ВремяДок", ВремяДок);
            AddAttrib("КодНО", КодНО);
            AddAttrib("НаимНО", НаимНО);
        }

        private СвНП _свнп;
        /// <summary>
        /// The action copies this document's pageIndex into the СвНП node so the child works on the
        /// same page.
        /// </summary>
        public СвНП СвНП { get { return factory(ref _свнп, Data, () => _свнп.pageIndex = pageIndex); } }

        /// <summary>
        /// Yields up to three signers lazily, so the Data checks run only when addSubElements
        /// enumerates the sequence. Each yielded node gets a ПрПодп code and the matching name from
        /// Data: the head gets "1", while the representative and the chief accountant both get "2".
        /// </summary>
        private IEnumerable<Подписант> Подписанты
        {
            get
            {
                // Shared by the three factory calls; each action reads it, so it depends on
                // factory having stored the new node in this reference before invoking the action.
                Подписант _подписант = null;
                int count = 0;
                if (Data.подписантРуководитель())
                {
                    count++;
                    yield return factory(ref _подписант, Data, new Action(() =>
                    {
                        _подписант._прподп = new xmlString("1");
                        _подписант.fio = Data.фиоРуководитель();
                    }));
                }

                if (Data.подписантПредставитель())
                {
                    count++;
                    // Reset before each later factory call so the call receives an empty reference
                    // rather than the signer yielded just before.
                    _подписант = null;
                    yield return factory(ref _подписант, Data, new Action(() =>
                    {
                        _подписант._прподп = new xmlString("2");
                        _подписант.fio = Data.фиоПредставитель();
                    }));
                }

                // With all three flags set, three signers are yielded, and the last two both carry
                // code "2".
                if (count < 3 && Data.подписантГлБух())
                {
                    _подписант = null;
                    yield return factory(ref _подписант, Data, new Action(() =>
                    {
                        _подписант._прподп = new xmlString("2");
                        _подписант.fio = Data.фиоГлБух();
                    }));
                }
            }
        }

        private УведПравОсв _уведправосв;
        public УведПравОсв УведПравОсв { get { return factory(ref _уведправосв, Data, () => _уведправосв.pageIndex = pageIndex); } }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(СвНП);
            addSubElements(Подписанты);
            addSubElement(УведПравОсв);
        }
    }

    /// <summary>
    /// Attaches exactly one taxpayer branch, НПФЛ or НПЮЛ, never both.
    /// </summary>
    public class СвНП : NoXMLStringer543
    {
        private НПЮЛ _нпюл;
        public НПЮЛ НПЮЛ { get { return factory(ref _нпюл, Data, () => _нпюл.pageIndex = pageIndex); } }

        private НПФЛ _нпфл;
        public НПФЛ НПФЛ { get { return factory(ref _нпфл, Data, () => _нпфл.pageIndex = pageIndex); } }

        /// <summary>
        /// True only for a value of exactly 12 characters in cell 010001900002, the same cell read
        /// as ИННЮЛ and ИННФЛ; a 10-character value, an empty cell or any other length leads to
        /// НПЮЛ.
        /// </summary>
        private bool этоФизлицо()
        {
            var result = extractCellValue("010001900002");
            return !string.IsNullOrEmpty(result) && 12 == result.Length;
        }

        protected override void initThis(ExportData exportData)
        {

            base.initThis(exportData);
            if (этоФизлицо())
            {
                addSubElement(НПФЛ);
            }
            else
            {
                addSubElement(НПЮЛ);
            }
        }

    }

    /// <summary>
    /// Legal-entity branch: name, ИННЮЛ and КПП as attributes, plus one АдрМН child.
    /// </summary>
    public class НПЮЛ : NoXMLStringer543
    {
        public xmlString НаимЮЛ
        {
            get { return new xmlString(extractCellValue("010001500002")); }
        }

        public xmlString ИННЮЛ
        {
            get { return new xmlString(extractCellValue("010001900002")); }
        }

        public xmlString КПП
        {
            get { return new xmlString(extractCellValue("010002000002")); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимЮЛ", НаимЮЛ);
            AddAttrib("ИННЮЛ", ИННЮЛ);
            AddAttrib("КПП", КПП);
        }

        private АдрМН _адрмн;
        /// <summary>
        /// Fills the address from cells 010002200002 through 010003000002 in ascending order, so
        /// the index comes first and the apartment last, matching the parameter order of setАДР.
        /// </summary>
        public АдрМН АдрМН
        {
            get
            {
                return factory(ref _адрмн, Data, () =>
                {
                    _адрмн.pageIndex = pageIndex;
                    _адрмн.setАДР
                    (
                        extractCellValue("010002200002"),
                        extractCellValue("010002300002"),
                        extractCellValue("010002400002"),
                        extractCellValue("010002500002"),
                        extractCellValue("010002600002"),
                        extractCellValue("010002700002"),
                        extractCellValue("010002800002"),
                        extractCellValue("010002900002"),
                        extractCellValue("010003000002")
                    );
                });
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(АдрМН);
        }
    }

    /// <summary>
    /// Base for the three address elements; its nine fields stay null until setАДР runs, and each
    /// subclass in this code calls it inside its factory action.
    /// </summary>
    public class АдрРФТип : NoXMLStringer543
    {
        private xmlString _индекс;
        public xmlString Индекс { get { return _индекс; } }

        private xmlString _кодрегион;
        public xmlString КодРегион { get { return _кодрегион; } }

        private xmlString _район;
        public xmlString Район { get { return _район; } }

        private xmlString _город;
        public xmlString Город { get { return _город; } }

        private xmlString _населпункт;
        public xmlString НаселПункт { get { return _населпункт; } }

        private xmlString _улица;
        public xmlString Улица { get { return _улица; } }

        private xmlString _дом;
        public xmlString Дом { get { return _дом; } }

        private xmlString _корпус;
        public xmlString Корпус { get { return _корпус; } }

        private xmlString _кварт;
        public xmlString Кварт { get { return _кварт; } }

        protected override void fillAttribs()
        {
            AddAttrib("Индекс", Индекс, false);
            // КодРегион is the only address attribute added without false as the third argument.
            AddAttrib("КодРегион", КодРегион);
            AddAttrib("Район", Район, false);
            AddAttrib("Город", Город, false);
            AddAttrib("НаселПункт", НаселПункт, false);
            AddAttrib("Улица", Улица, false);
            AddAttrib("Дом", Дом, false);
            AddAttrib("Корпус", Корпус, false);
            AddAttrib("Кварт", Кварт, false);
        }

        /// <summary>
        /// Every argument defaults to an empty string, and each call overwrites all nine fields, so
        /// omitted parts become empty rather than keeping earlier values.
        /// </summary>
        public void setАДР(
            string Индекс = "", string КодРегион = "", string Район = "", string Город = "", string НаселПункт = "",
            string Улица = "", string Дом = "", string Корпус = "", string Кварт = "")
        {
            _индекс = new xmlString(Индекс);
            _кодрегион = new xmlString(КодРегион);
            _район = new xmlString(Район);
            _город = new xmlString(Город);
            _населпункт = new xmlString(НаселПункт);
            _улица = new xmlString(Улица);
            _дом = new xmlString(Дом);
            _корпус = new xmlString(Корпус);
            _кварт = new xmlString(Кварт);
        }
    }

    /// <summary>
    /// Adds no members; it differs from АдрМЖ and АдрНО only by its type.
    /// </summary>
    public class АдрМН : АдрРФТип
    {

    }

    /// <summary>
    /// Individual branch: ИННФЛ as its only attribute, then the ФИО and АдрМЖ children in that
    /// order.
    /// </summary>
    public class НПФЛ : NoXMLStringer543
    {
        private xmlString иннФЛ;
        /// <summary>
        /// Reads the same cell that СвНП checks for a length of 12.
        /// </summary>
        public xmlString ИННФЛ { get { return xmlString.strProp(ref иннФЛ, extractCellValue("010001900002")); } }

        protected override void fillAttribs()
        {
            AddAttrib("ИННФЛ", ИННФЛ);
        }

        private ФИО _фио;
        public ФИО ФИО
        {
            get {
                // Built once from the three name cells and reused on later reads; unlike the other
                // children it is constructed directly rather than through factory and is given no
                // pageIndex.
                if (_фио == null)
                    _фио = new ФИО(
                        extractCellValue("010001600002"),
                        extractCellValue("010001700002"),
                        extractCellValue("010001800002")
                    );
                return _фио;
            }
        }

        private АдрМЖ _адрмж;
        public АдрМЖ АдрМЖ
        {
            get
            {
                // Reads the same nine cells as НПЮЛ.АдрМН, so both branches take the address from
                // one block of the form.
                return factory(ref _адрмж, Data, () =>
                {
                    _адрмж.pageIndex = pageIndex;
                    _адрмж.setАДР(
                        extractCellValue("010002200002"),
                        extractCellValue("010002300002"),
                        extractCellValue("010002400002"),
                        extractCellValue("010002500002"),
                        extractCellValue("010002600002"),
                        extractCellValue("010002700002"),
                        extractCellValue("010002800002"),
                        extractCellValue("010002900002"),
                        extractCellValue("010003000002")
                    );
                });
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ФИО);
            addSubElement(АдрМЖ);
        }

    }

    public class АдрМЖ : АдрРФТип
    {

    }

    /// <summary>
    /// One signer node; its ПрПодп decides which of its two name children is attached.
    /// </summary>
    public class Подписант : NoXMLStringer543
    {
        /// <summary>
        /// A code set by Документ.Подписанты takes precedence; only when none was set does the
        /// getter fall back to Data.ПрПодп and keep that value.
        /// </summary>
        public xmlString ПрПодп
        {
            get
            {
                if (_прподп == null)
                    _прподп = new xmlString(Data.ПрПодп);
                return _прподп;
            }
        }

        internal ExportData.FIO fio;
        internal xmlString _прподп;

        protected override void fillAttribs()
        {
            AddAttrib("ПрПодп", ПрПодп);
        }

        private ФИОРукБанк _фиорукбанк;
        public ФИОРукБанк ФИОРукБанк
        {
            get
            {
                return factory(ref _фиорукбанк, Data, () =>
                {
                    _фиорукбанк.setФИО(fio.F, fio.I, fio.O);
                });
            }
        }

        private ФИООтвБанк _фиоотвбанк;
        public ФИООтвБанк ФИООтвБанк
        {
            get
            {
                return factory(ref _фиоотвбанк, Data, () =>
                {
                    _фиоотвбанк.setФИО(fio.F, fio.I, fio.O);
                });
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // showФИОРукБанк is true only for ПрПодп "1" and showФИООтвБанк only for "2", so the
            // two flags are never both true, and any other code makes both false.
            addSubElement(showФИОРукБанк, ФИОРукБанк);
            addSubElement(showФИООтвБанк, ФИООтвБанк);
        }

        private bool showФИОРукБанк
        {
            get { return "1".Equals(ПрПодп.ToString()); }
        }

        private bool showФИООтвБанк
        {
            get { return "2".Equals(ПрПодп.ToString()); }
        }
    }
}

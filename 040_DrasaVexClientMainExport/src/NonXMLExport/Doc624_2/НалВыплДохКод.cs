/*
 * Builds export elements for a 624 document from ExportData624 records. Each class wraps one
 * record, converts its fields into xmlString, xmlInteger or xmlDecimal values, and lists them as
 * named attributes in fillAttribs. РасчВыплДох builds a subtree for one index: one СвИОПолучДох
 * plus one ДохРасчНал per record from Data.enumДохРасчНал. Each ДохРасчНал in turn queues an
 * optional СвРосОргЭЦБ and the СвЛицПравДох entries keyed by the pair НомерУник and НомерДох. The
 * constructors that read Data call initThis(Data) first, because the lazy getters and the child
 * constructors depend on it.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624_2
{
    using DrasaVex.Client.Main.Export.NonXMLExport.Data624;

    /// <summary>
    /// Holds one income-code record as five attributes, all converted eagerly in the constructor
    /// from structНалВыплДохКод. Unlike most classes here, it takes no ExportData624 and never
    /// calls initThis.
    /// </summary>
    public class НалВыплДохКод : Stringer624.NoXMLStringer624
    {
        private Common.xmlString _коддох;

        private Common.xmlInteger _сумначпер;
        private Common.xmlInteger _сумуплпред;
        private Common.xmlInteger _сумуплкв;
        private Common.xmlInteger _сумуплнепер;

        public Common.xmlString КодДох
        {
            get { return _коддох; }
        }

        public Common.xmlInteger СумНачПер
        {
            get { return _сумначпер; }
        }
        public Common.xmlInteger СумУплПред
        {
            get { return _сумуплпред; }
        }
        public Common.xmlInteger СумУплКв
        {
            get { return _сумуплкв; }
        }
        public Common.xmlInteger СумУплНеПер
        {
            get { return _сумуплнепер; }
        }

        protected override void fillAttribs()
        {
            AddAttrib("КодДох", КодДох, true);
            AddAttrib("СумНачПер", СумНачПер, true);
            AddAttrib("СумУплПред", СумУплПред, false);
            AddAttrib("СумУплКв", СумУплКв, true);
            AddAttrib("СумУплНеПер", СумУплНеПер, false);
        }
        public НалВыплДохКод(ExportData624.structНалВыплДохКод код)
        {
            _коддох = newString(код.КодДох);
            // The "0" argument goes with the two sums that fillAttribs passes with true, and the
            // empty argument with the two passed with false; keep these in step if the flags
            // change.
            _сумначпер = new Common.xmlInteger(код.СумНачПер, "0");
            _сумуплпред = new Common.xmlInteger(код.СумУплПред, string.Empty);
            _сумуплкв = new Common.xmlInteger(код.СумУплКв, "0");
            _сумуплнепер = new Common.xmlInteger(код.СумУплНеПер, string.Empty);
        }
    }

    /// <summary>
    /// One calculation block, selected by index into Data. Its children are attached in the
    /// constructor.
    /// </summary>
    public class РасчВыплДох : Stringer624.NoXMLStringer624
    {
        /// <summary>
        /// Cached on first read, so Data.getРасчВыплДох_НомерУник runs at most once per instance;
        /// the getter needs both Data and index to be set already.
        /// </summary>
        private Common.xmlInteger _номеруник;
        public Common.xmlInteger НомерУник
        {
            get { return _номеруник ?? (_номеруник = new Common.xmlInteger(Data.getРасчВыплДох_НомерУник(index), String.Empty)); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НомерУник", НомерУник, true);
        }

        /// <summary>
        /// Returns a new СвИОПолучДох on every read, and each one loads its record from Data again;
        /// the constructor reads this property once. This block's index is passed on as the child's
        /// pgIndex.
        /// </summary>
        public СвИОПолучДох СвИОПолучДох
        {
            get { return new СвИОПолучДох(Data, index); }
        }

        /// <summary>
        /// Maps each record from Data.enumДохРасчНал(index) to a ДохРасчНал, handing it this
        /// block's НомерУник as text so the child can look up its own СвЛицПравДох entries.
        /// </summary>
        IEnumerable<ДохРасчНал> ДохРасчНал
        {
            get
            {
                return enumerator<ДохРасчНал, ExportData624.structДохРасчНал>(Data.enumДохРасчНал(index), idx => new ДохРасчНал(Data, НомерУник.ToString(), idx));
            }
        }

        /// <summary>
        /// Starts at -1 and is replaced in the constructor before any getter passes it to Data.
        /// </summary>
        int index = -1;
        /// <summary>
        /// Order matters: initThis sets Data, index is assigned next, and only then can the child
        /// getters query Data. The СвИОПолучДох child is added before the ДохРасчНал list.
        /// </summary>
        public РасчВыплДох(ExportData624 Data, int index)
        {
            initThis(Data);
            this.index = index;
            addSubElement(СвИОПолучДох);
            addSubElements(ДохРасчНал);
        }
    }

    /// <summary>
    /// Recipient details for one block, loaded once from Data.getСвИоПолучДох(pgIndex) into
    /// _structСв; each attribute string is created from that struct on its first read and then
    /// cached.
    /// </summary>
    public class СвИОПолучДох : Stringer624.NoXMLStringer624
    {
        ExportData624.structСвИоПолучДох _structСв;

        int pgIndex;
        private Common.xmlString _прполучдох;

        private Common.xmlString _наимрус;
        private Common.xmlString _наимлат;
        private Common.xmlString _стррег;
        private Common.xmlString _адринорг;
        private Common.xmlString _коднпрег;

        public Common.xmlString ПрПолучДох
        {
            get {return _прполучдох ?? (_прполучдох = newString(_structСв.ПрПолучДох)); }
        }

        public Common.xmlString НаимРус
        {
            get { return _наимрус ?? (_наимрус = newString(_structСв.НаимРус)); }
        }
        public Common.xmlString НаимЛат
        {
            get { return _наимлат ?? (_наимлат = newString(_structСв.НаимЛат)); }
        }
        public Common.xmlString СтрРег
        {
            get { return _стррег ?? (_стррег = newString(_structСв.СтрРег)); }
        }
        public Common.xmlString АдрИнОрг
        {
            get { return _адринорг ?? (_адринорг = newString(_structСв.АдрИнОрг)); }
        }
        public Common.xmlString КодНПРег
        {
            get { return _коднпрег ?? (_коднпрег = newString(_structСв.КодНПРег)); }
        }

        

        protected override void fillAttribs()
        {
            AddAttrib("ПрПолучДох", ПрПолучДох, true);
            AddAttrib("НаимРус", НаимРус, true);
            AddAttrib("НаимЛат", НаимЛат);
            AddAttrib("СтрРег", СтрРег, true);
            AddAttrib("АдрИнОрг", АдрИнОрг);
            AddAttrib("КодНПРег", КодНПРег, true);
        }

        private ДокПдтвМН _докпдтвмн;
        /// <summary>
        /// Built at most once from the three document fields of _structСв; the constructor reads it
        /// only after checking that all three are non-empty.
        /// </summary>
        private ДокПдтвМН ДокПдтвМн
        {
            get
            {
                if (_докпдтвмн == null)
                    _докпдтвмн = new ДокПдтвМН(_structСв.ДатаДок, _structСв.НомДок, _structСв.ОКСМ);
                return _докпдтвмн;
            }
        }

        /// <summary>
        /// initThis must run before Data.getСвИоПолучДох is called, and _structСв must be loaded
        /// before the check below reads it.
        /// </summary>
        public СвИОПолучДох(ExportData624 Data, int pgIndex)
        {
            this.pgIndex = pgIndex;
            initThis(Data);
            _structСв = Data.getСвИоПолучДох(this.pgIndex);
            // All three fields must be non-empty: with НомДок and ДатаДок filled but ОКСМ empty,
            // no document element is added.
            if (!String.IsNullOrEmpty(_structСв.НомДок) && !String.IsNullOrEmpty(_structСв.ОКСМ) && !String.IsNullOrEmpty(_structСв.ДатаДок))
                addSubElement(ДокПдтвМн);
        }

        /// <summary>
        /// Passes its three strings straight to ДокПдтвМНТип and adds nothing of its own.
        /// </summary>
        class ДокПдтвМН : ДокПдтвМНТип
        {
            public ДокПдтвМН(string ДатаДок, string НомДок, string ОКСМ)
                : base(ДатаДок, НомДок, ОКСМ)
            { }
        }
    }

    /// <summary>
    /// Three string attributes, all passed to AddAttrib with true and set once in the constructor;
    /// this class does not use Data.
    /// </summary>
    public class ДокПдтвМНТип : Stringer624.NoXMLStringer624
    {
        private Common.xmlString _датадок;
        private Common.xmlString _номдок;
        private Common.xmlString _оксм;

        public Common.xmlString ДатаДок { get { return _датадок; } }
        public Common.xmlString НомДок { get { return _номдок; } }
        public Common.xmlString ОКСМ { get { return _оксм; } }

        protected override void fillAttribs()
        {
            AddAttrib("ДатаДок", ДатаДок, true);
            AddAttrib("НомДок", НомДок, true);
            AddAttrib("ОКСМ", ОКСМ, true);
        }
        
        public ДокПдтвМНТип(string ДатаДок, string НомДок, string ОКСМ)
        {
            _датадок = newString(ДатаДок);
            _номдок = newString(НомДок);
            _оксм = newString(ОКСМ);
        }
    }

    /// <summary>
    /// One income record: the constructor converts every field of structДохРасчНал eagerly, then
    /// queues the optional organisation block and the sequence of persons through toSequence, in
    /// that order.
    /// </summary>
    public class ДохРасчНал : Stringer624.NoXMLStringer624 
    {
        private Common.xmlInteger _номердох;
        private Common.xmlString _коддох;
        private Common.xmlString _симвдох;
        private Common.xmlDecimal _сумдохдонал;
        private Common.xmlString _валюта;
        private Common.xmlString _датавыплдох;
        private Common.xmlDecimal _ставканал;
        private Common.xmlString _датаисчислна;
        private Common.xmlDecimal _сумналрепо;
        private Common.xmlDecimal _сумналог;
        private Common.xmlString _срокуплбюдж;
        private Common.xmlDecimal _курспрчислбюдж;
        private Common.xmlString _датапрчислбюдж;
        private Common.xmlInteger _сумналогр;
        private Common.xmlString _кодправдох;
        private Common.xmlString _оснпонстав;
        private СвРосОргЭЦБ _свросоргэцб = null;
        private IEnumerable<СвЛицПравДох> _свлицправдох = null;
        /// <summary>
        /// Text of the parent block's НомерУник; together with НомерДох it keys the
        /// Data.getСвЛицПравДох lookup.
        /// </summary>
        private string _НомерУник;

        public Common.xmlInteger НомерДох
        {
            get { return _номердох; }
        }
        public Common.xmlString КодДох
        {
            get { return _коддох; }
        }
        public Common.xmlString СимвДох
        {
            get { return _симвдох; }
        }
        public Common.xmlDecimal СумДохДоНал
        {
            get { return _сумдохдонал; }
        }
        public Common.xmlString Валюта
        {
            get { return _валюта; }
        }
        public Common.xmlString ДатаВыплДох
        {
            get { return _датавыплдох; }
        }
        public Common.xmlDecimal СтавкаНал
        {
            get { return _ставканал; }
        }
        public Common.xmlString ДатаИсчислНА
        {
            get { return _датаисчислна; }
        }
        public Common.xmlDecimal СумНалРЕПО
        {
            get { return _сумналрепо; }
        }
        public Common.xmlDecimal СумНалог
        {
            get { return _сумналог; }
        }
        public Common.xmlString СрокУплБюдж
        {
            get { return _срокуплбюдж; }
        }
        public Common.xmlDecimal КурсПрчислБюдж
        {
            get { return _курспрчислбюдж; }
        }
        public Common.xmlString ДатаПрчислБюдж
        {
            get { return _датапрчислбюдж; }
        }
        public Common.xmlInteger СумНалогР
        {
            get { return _сумналогр; }
        }
        public Common.xmlString КодПравДох
        {
            get { return _кодправдох; }
        }
        public Common.xmlString ОснПонСтав
        {
            get { return _оснпонстав; }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НомерДох", НомерДох, true);
            AddAttrib("КодДох", КодДох, true);
            AddAttrib("СимвДох", СимвДох);
            AddAttrib("СумДохДоНал", СумДохДоНал, true);
            AddAttrib("Валюта", Валюта, true);
            AddAttrib("ДатаВыплДох", ДатаВыплДох, true);
            AddAttrib("СтавкаНал", СтавкаНал, true);
            AddAttrib("ДатаИсчислНА", ДатаИсчислНА);
            AddAttrib("СумНалРЕПО", СумНалРЕПО);
            AddAttrib("СумНалог", СумНалог);
            AddAttrib("СрокУплБюдж", СрокУплБюдж);
            AddAttrib("КурсПрчислБюдж", КурсПрчислБюдж);
            AddAttrib("ДатаПрчислБюдж", ДатаПрчислБюдж);
            AddAttrib("СумНалогР", СумНалогР);
            AddAttrib("КодПравДох", КодПравДох, true);
            AddAttrib("ОснПонСтав", ОснПонСтав);
        }

        public СвРосОргЭЦБ СвРосОргЭЦБ
        {
            get
            {
                return _свросоргэцб;
            }
        }
        public IEnumerable<СвЛицПравДох> СвЛицПравДох
        {
            get
            {
                // This is an iterator, so Data is queried each time the sequence is enumerated,
                // not when the property is read. A null result yields an empty sequence.
                var уч = Data.getСвЛицПравДох(this._НомерУник, НомерДох.ToString());
                if (уч != null)
                    foreach (var лицо in уч)
                        yield return new СвЛицПравДох(лицо);
            }
        }

        public ДохРасчНал(ExportData624 Data, string НомерУник, ExportData624.structДохРасчНал дрн)
        {
            // initThis comes first because the СвЛицПравДох iterator queued at the end reads Data.
            initThis(Data);
            this._НомерУник = НомерУник;
            _номердох = new Common.xmlInteger(дрн.НомерДох, "0");
            _коддох = newString(дрн.КодДох);
            _симвдох = newString(дрн.СимвДох);
            // СумДохДоНал and СтавкаНал pass "0.00" for both trailing arguments, while СумНалРЕПО,
            // СумНалог and КурсПрчислБюдж pass an empty first argument; the split matches which
            // attributes fillAttribs passes with true.
            _сумдохдонал = new Common.xmlDecimal(дрн.СумДохДоНал, "0.00", "0.00");
            _валюта = newString(дрн.Валюта);
            _датавыплдох = newString(дрн.ДатаВыплДох);
            _ставканал = new Common.xmlDecimal(дрн.СтавкаНал, "0.00", "0.00");
            _датаисчислна = newString(дрн.ДатаИсчислНА);
            _сумналрепо = new Common.xmlDecimal(дрн.СумНалРЕПО, string.Empty, "0.00");
            _сумналог = new Common.xmlDecimal(дрн.СумНалог, string.Empty, "0.00");
            _срокуплбюдж = newString(дрн.СрокУплБюдж);
            _курспрчислбюдж = new Common.xmlDecimal(дрн.КурсПрчислБюдж, string.Empty, "0.00");
            _датапрчислбюдж = newString(дрн.ДатаПрчислБюдж);
            _сумналогр = new Common.xmlInteger(дрн.СумНалогР, string.Empty);
            _кодправдох = newString(дрн.КодПравДох);
            _оснпонстав = newString(дрн.ОснПонСтав);
            // Unlike the all-three check in СвИОПолучДох, one non-empty field is enough here: with
            // only ИННЮЛ filled, the block is still built, and the other two come from their null
            // or empty sources.
            if (!String.IsNullOrEmpty(дрн.НаимОрг) || !String.IsNullOrEmpty(дрн.ИННЮЛ) || !String.IsNullOrEmpty(дрн.КПП))
            {
                _свросоргэцб = new СвРосОргЭЦБ(дрн.НаимОрг, дрн.ИННЮЛ, дрн.КПП);
                toSequence(СвРосОргЭЦБ);
            }
            // Queued unconditionally; when Data returns null or no entries, the sequence is simply
            // empty.
            toSequence(СвЛицПравДох);
        }
    }

    /// <summary>
    /// Organisation details with three attributes, all passed with true. ДохРасчНал creates this
    /// only when at least one source string is non-empty, so any of the others may still arrive
    /// null or empty.
    /// </summary>
    public class СвРосОргЭЦБ : Stringer624.NoXMLStringer624
    {
        private Common.xmlString _наиморг;
        private Common.xmlString _иннюл;
        private Common.xmlString _кпп;

        public Common.xmlString НаимОрг
        {
            get { return _наиморг; }
        }
        public Common.xmlString ИННЮЛ
        {
            get { return _иннюл; }
        }
        public Common.xmlString КПП
        {
            get { return _кпп; }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }

        public СвРосОргЭЦБ(string НаимОрг, string ИННЮЛ, string КПП)
        {
            _наиморг = newString(НаимОрг);
            _иннюл = newString(ИННЮЛ);
            _кпп = newString(КПП);
        }
    }
}

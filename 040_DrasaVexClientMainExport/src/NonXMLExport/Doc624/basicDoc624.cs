/*
 * Builds the nested export elements for one report section from an ExportData624 source. ДохИнОрг
 * adds a СумНалПУ element, a НалВыплДох element and one РасчВыплДох element for each index that
 * Data.enumIndexesРасчВыплДох yields. Each element subclasses NoXMLStringer624, sets its
 * attributes in fillAttribs and attaches children through addSubElement or addSubElements. Some
 * children are built in initThis overrides after base.initThis has run. Others are built in
 * constructors, which must first store the index or record that their child getters read.
 * Record-based elements keep an ExportData624 struct in a field, while the index-based elements
 * query Data directly.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    public class ДохИнОрг : NoXMLStringer624
    {
        private СумНалПУ сумНалПУ;
        public СумНалПУ СумНалПУ
        {
            // The backing field is passed by ref to factory together with Data. This getter is
            // first read in initThis after base.initThis, so Data is set by then.
            get { return factory(ref сумНалПУ, Data); }
        }

        private НалВыплДох налВыплДох;
        public НалВыплДох НалВыплДох
        {
            get { return factory(ref налВыплДох, Data); }
        }


        /// <summary>
        /// Lazy iterator: each enumeration creates new РасчВыплДох objects, one per index. Each of
        /// them builds its whole subtree in its own constructor.
        /// </summary>
        public IEnumerable<РасчВыплДох> РасчВыплДох
        {
            get
            {
                foreach(int i in Data.enumIndexesРасчВыплДох())
                    yield return new РасчВыплДох(Data, i);
            }
        }

        protected override void initThis(ExportData exportData)
        {
            // Base initialization must come first because the getters used on the next three lines
            // read Data.
            base.initThis(exportData);
            addSubElement(СумНалПУ);
            addSubElement(НалВыплДох);
            addSubElements(РасчВыплДох);
        }
    }

    public class СумНалПУ : NoXMLStringer624
    {
        private IEnumerable<СумНалПУКод> СумНалПУКод { get
        {
            // Creates one child per record from enumСумНалПУКод. An empty sequence adds no
            // children, leaving only the ОКТМО attribute.
            foreach (ExportData624.structСумНалПУКод код in Data.enumСумНалПУКод())
                yield return new СумНалПУКод(код);
            }}
        public string ОКТМО { get { return Data.СумНалПУ_ОКТМО; }}

        protected override void fillAttribs()
        {
            AddAttrib("ОКТМО", ОКТМО, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(СумНалПУКод);
        }
    }

    public class СумНалПУКод : NoXMLStringer624
    {
        private ExportData624.structСумНалПУКод код;

        public string КБК { get { return код.КБК; }}
        /// <summary>
        /// A null or empty due date is replaced by "00.00.0000", so this required attribute always
        /// gets a value from this getter.
        /// </summary>
        public string СрокУпл { get {
            if (!string.IsNullOrEmpty(код.СрокУпл))
                return код.СрокУпл;

            return "00.00.0000"; }}
        /// <summary>
        /// toInteger receives "0" as its second argument here, as it does for every required amount
        /// in this file.
        /// </summary>
        public string НалПУ { get { return toInteger(код.НалПУ, "0"); }}

        public СумНалПУКод(ExportData624.structСумНалПУКод код)
        {
            this.код = код;
        }
        protected override void fillAttribs()
        {
            AddAttrib("КБК", КБК, true);
            AddAttrib("СрокУпл", СрокУпл, true);
            AddAttrib("НалПУ", НалПУ, true);
        }
    }

    public class НалВыплДох : NoXMLStringer624
    {
        /// <summary>
        /// Creates one НалВыплДохКод per record from enumНалВыплДохКод; an empty sequence adds no
        /// children.
        /// </summary>
        private IEnumerable<НалВыплДохКод> НалВыплДохКод
        {
            get
            {
                foreach (ExportData624.structНалВыплДохКод код in Data.enumНалВыплДохКод())
                    yield return new НалВыплДохКод(код);
            }
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(НалВыплДохКод);
        }
    }

    public class НалВыплДохКод : NoXMLStringer624
    {
        private ExportData624.structНалВыплДохКод код;
        public string КодДох { get { return код.КодДох; }}
        /// <summary>
        /// The attributes added with true get "0" as toInteger's second argument. СумУплПред and
        /// СумУплНеПер are added with false and get an empty string instead.
        /// </summary>
        public string СумНачПер { get { return toInteger(код.СумНачПер, "0"); }}
        public string СумУплПред { get { return toInteger(код.СумУплПред, string.Empty); }}
        public string СумУплКв { get { return toInteger(код.СумУплКв, "0"); }}
        public string СумУплНеПер { get { return toInteger(код.СумУплНеПер, string.Empty); }}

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
            this.код = код;
        }

    }

    public class РасчВыплДох : NoXMLStringer624
    {
        public РасчВыплДох(ExportData624 Data, int index)
        {
            // initThis runs first so that Data is set. index is stored next, because the
            // СвИОПолучДох getter and the ДохРасчНал enumeration both read it. Both add calls must
            // therefore come after it.
            initThis(Data);
            this.index = index;
            addSubElement(СвИОПолучДох);
            addSubElements(ДохРасчНал);
        }

        private string _НомерУник;

        public СвИОПолучДох СвИОПолучДох { get
        {
            return new СвИОПолучДох(Data, index);
        }}
        private IEnumerable<ДохРасчНал> ДохРасчНал { get
        {
            // Each record from enumДохРасчНал becomes a ДохРасчНал that carries this element's
            // НомерУник. The lambda parameter named idx receives that record, not a number. The
            // child later uses НомерУник to look up its СвЛицПравДох records.
            foreach (ДохРасчНал дохРасчНал in enumerator<ДохРасчНал, ExportData624.structДохРасчНал>(Data.enumДохРасчНал(index), idx => new ДохРасчНал(Data, НомерУник, idx), 1))
                yield return дохРасчНал;
        }}

        public string НомерУник
        {
            get
            {
                // Only a non-empty result is cached. If Data returns null or an empty string,
                // every later read queries Data again.
                if (string.IsNullOrEmpty(_НомерУник))
                {
                    _НомерУник = Data.getРасчВыплДох_НомерУник(index);
                }
                return _НомерУник;
            }
        }
        /// <summary>
        /// Holds -1 until the constructor stores the real index, before any child is built.
        /// </summary>
        private int index = -1;
        protected override void fillAttribs()
        {
            AddAttrib("НомерУник", НомерУник, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }
    }

    public class СвИОПолучДох : NoXMLStringer624
    {
        ExportData624.structСвИоПолучДох _structСв;
        private int pgIndex;

        public СвИОПолучДох(ExportData624 Data, int pgIndex)
        {
            // pgIndex must be set before the lookup, because getСвИоПолучДох is called with it.
            this.pgIndex = pgIndex;
            initThis(Data);
            _structСв = Data.getСвИоПолучДох(this.pgIndex);
            // The document child is added only when number, country code and date are all
            // non-empty. If any one of them is missing, the element has no ДокПдтвМН child at all.
            if (!string.IsNullOrEmpty(_structСв.НомДок) && !string.IsNullOrEmpty(_structСв.ОКСМ) && !string.IsNullOrEmpty(_structСв.ДатаДок))
            {
                addSubElement(ДокПдтвМн);
            }
        }

        private ДокПдтвМН ДокПдтвМн
        {
            get
            {
                return new ДокПдтвМН(_structСв.ДатаДок, _structСв.НомДок, _structСв.ОКСМ);
            }
        }

        public string ПрПолучДох { get { return _structСв.ПрПолучДох; } }
        /// <summary>
        /// НаимРус, НаимЛат, СтрРег, АдрИнОрг and КодНПРег pass through ecranedString, whereas
        /// ПрПолучДох is returned exactly as stored.
        /// </summary>
        public string НаимРус { get { return ecranedString(_structСв.НаимРус); } }
        public string НаимЛат { get { return ecranedString(_structСв.НаимЛат); } }
        public string СтрРег { get { return ecranedString(_structСв.СтрРег); } }
        public string АдрИнОрг { get { return ecranedString(_structСв.АдрИнОрг); } }
        public string КодНПРег { get { return ecranedString(_structСв.КодНПРег); } }

        /// <summary>
        /// Only forwards date, number and country code to the типДокПдтвМН base constructor.
        /// </summary>
        private class ДокПдтвМН : типДокПдтвМН
        {
            public ДокПдтвМН(string ДатаДок, string НомДок, string ОКСМ)
                : base(ДатаДок, НомДок, ОКСМ)
            {
            }
        }
        protected override void fillAttribs()
        {
            AddAttrib("ПрПолучДох", ПрПолучДох, true);
            AddAttrib("НаимРус", НаимРус, true);
            AddAttrib("НаимЛат", НаимЛат, false);
            AddAttrib("СтрРег", СтрРег, true);
            AddAttrib("АдрИнОрг", АдрИнОрг, false);
            AddAttrib("КодНПРег", КодНПРег, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }
    }
    public class ДохРасчНал : NoXMLStringer624
    {
        private ExportData624.structДохРасчНал дрн;

        public ДохРасчНал(ExportData624 Data, string НомерУник, ExportData624.structДохРасчНал дрн)
        {
            // initThis runs first. _НомерУник and дрн are then stored before the add calls,
            // because the СвЛицПравДох getter reads _НомерУник and НомерДох from дрн.
            initThis(Data);
            _НомерУник = НомерУник;
            this.дрн = дрн;
            // The organization child is added when at least one of НаимОрг, ИННЮЛ or КПП is
            // non-empty. The СвРосОргЭЦБ argument is still constructed on every call, since C#
            // evaluates arguments before the call.
            addSubElement(!string.IsNullOrEmpty(дрн.НаимОрг) || !string.IsNullOrEmpty(дрн.ИННЮЛ) || !string.IsNullOrEmpty(дрн.КПП), СвРосОргЭЦБ);
            addSubElements(СвЛицПравДох);
        }

        private string _НомерУник;

        public СвРосОргЭЦБ СвРосОргЭЦБ
        {
            get { return new СвРосОргЭЦБ(дрн.НаимОрг, дрн.ИННЮЛ, дрн.КПП); }
        }

        public IEnumerable<СвЛицПравДох> СвЛицПравДох
        {
            get
            {
                // The lookup is keyed by the parent's НомерУник and this income's НомерДох. A null
                // result yields no children rather than failing.
                IEnumerable<ExportData624.structСвЛицПравДох> СвЛицПравДох = Data.getСвЛицПравДох(_НомерУник, НомерДох);
                if (СвЛицПравДох != null)
                    foreach (ExportData624.structСвЛицПравДох лицПравДох in СвЛицПравДох)
                        yield return new СвЛицПравДох(лицПравДох);
            }
        }

        public string НомерДох { get { return дрн.НомерДох; } }
        public string КодДох { get { return дрн.КодДох; } }
        public string СимвДох { get { return дрн.СимвДох; } }
        /// <summary>
        /// Required amounts pass "0.00" to toDecimal, optional ones pass an empty string. СумНалогР
        /// is the only value here that goes through toInteger.
        /// </summary>
        public string СумДохДоНал { get { return toDecimal(дрн.СумДохДоНал, "0.00"); } }
        public string Валюта { get { return дрн.Валюта; } }
        public string ДатаВыплДох { get { return дрн.ДатаВыплДох; } }
        public string СтавкаНал { get { return toDecimal(дрн.СтавкаНал, "0.00"); } }
        public string ДатаИсчислНА { get { return дрн.ДатаИсчислНА; } }
        public string СумНалРЕПО { get { return toDecimal(дрн.СумНалРЕПО, string.Empty); } }
        public string СумНалог { get { return toDecimal(дрн.СумНалог, string.Empty); } }
        public string СрокУплБюдж { get { return дрн.СрокУплБюдж; } }
        public string КурсПрчислБюдж { get { return toDecimal(дрн.КурсПрчислБюдж, string.Empty); } }
        public string ДатаПрчислБюдж { get { return дрн.ДатаПрчислБюдж; } }
        public string СумНалогР { get { return toInteger(дрн.СумНалогР, string.Empty); } }
        public string КодПравДох { get { return дрн.КодПравДох; } }
        /// <summary>
        /// Returns an empty string when Data is null, without calling ecranedString.
        /// </summary>
        public string ОснПонСтав { get { return Data != null ? ecranedString(дрн.ОснПонСтав) : string.Empty; } }

        protected override void fillAttribs()
        {
            AddAttrib("НомерДох", НомерДох, true);
            AddAttrib("КодДох", КодДох, true);
            AddAttrib("СимвДох", СимвДох, false);
            AddAttrib("СумДохДоНал", СумДохДоНал, true);
            AddAttrib("Валюта", Валюта, true);
            AddAttrib("ДатаВыплДох", ДатаВыплДох, true);
            AddAttrib("СтавкаНал", СтавкаНал, true);
            AddAttrib("ДатаИсчислНА", ДатаИсчислНА, false);
            AddAttrib("СумНалРЕПО", СумНалРЕПО, false);
            AddAttrib("СумНалог", СумНалог, false);
            AddAttrib("СрокУплБюдж", СрокУплБюдж, false);
            AddAttrib("КурсПрчислБюдж", КурсПрчислБюдж, false);
            AddAttrib("ДатаПрчислБюдж", ДатаПрчислБюдж, false);
            AddAttrib("СумНалогР", СумНалогР, false);
            AddAttrib("КодПравДох", КодПравДох, true);
            AddAttrib("ОснПонСтав", ОснПонСтав, false);
        }
    }

    public class СвРосОргЭЦБ : NoXMLStringer624
    {
        private string _НаимОрг;
        private string _ИННЮЛ;
        private string _КПП;

        public string НаимОрг { get { return ecranedString(_НаимОрг); } }
        /// <summary>
        /// ИННЮЛ and КПП are returned exactly as given; only the name passes through ecranedString.
        /// </summary>
        public string ИННЮЛ { get { return _ИННЮЛ; } }
        public string КПП { get { return _КПП; } }
        public СвРосОргЭЦБ(string НаимОрг, string ИННЮЛ, string КПП)
        {
            // The values are stored unchanged, and escaping is applied only when НаимОрг is read.
            _НаимОрг = НаимОрг;
            _ИННЮЛ = ИННЮЛ;
            _КПП = КПП;
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }
    }
}

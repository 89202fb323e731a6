/*
 * Builds the СвЛицПравДох element from one Data624.ExportData624 record passed to the constructor
 * instead of from Data. The constructor stores the record and immediately lays out the child
 * sequence with toSequence: СобщНалНО, then ДокПдтвМН, each gated by the record's own active
 * check, then at most one of СведЮЛ or СведФЛ. The child classes wrap every value through
 * newString into an xmlString. СведФЛ builds its own ФИО, УдЛичнФЛ and optional АдрМЖИн sequence
 * the same way.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624_2 {
    public class СвЛицПравДох : NoXMLStringer624 {
        xmlString _кодпрлиц;
        СобщНалНО _собщнално;
        ДокПдтвМН _докпдтвмн;
        СведЮЛ _сведюл;
        СведФЛ _сведфл;
        Data624.ExportData624.structСвЛицПравДох _лпд;
        public xmlString КодПрЛиц {
            // Nothing is cached here: each read calls newString again on the record's КодПрЛиц.
            get { return newString(_лпд.КодПрЛиц);}
        }
        protected override void fillAttribs() {
            AddAttrib("КодПрЛиц", КодПрЛиц, true);
        }
        public СобщНалНО СобщНалНО {
            get {
                // Created from the record's ДатаСобщ and НомСобщ on first read, then kept in
                // _собщнално.
                return _собщнално ?? (_собщнално = new СобщНалНО(_лпд.СобщНалНО.ДатаСобщ, _лпд.СобщНалНО.НомСобщ));
            }
        }
        /// <summary>
        /// Only forwards ДатаДок, НомДок and ОКСМ from the record to the ДокПдтвМНТип constructor.
        /// </summary>
        class ДокПдтвМН : ДокПдтвМНТип {
            public ДокПдтвМН(Data624.ExportData624.structДокПдтвМН str) : base(str.ДатаДок, str.НомДок, str.ОКСМ) { }
        }
        ДокПдтвМН ДокПдтвМн {
            get {
                return _докпдтвмн ?? (_докпдтвмн = new ДокПдтвМН(_лпд.ДокПдтвМН));
            }
        }
        public СведЮЛ СведЮЛ {
            get {
                // Fills СведЮЛ's internal fields directly rather than through a constructor, with
                // one newString per field. The telephone comes from СведЮЛ_Тлф.
                if (null == _сведюл) {
                    _сведюл = new СведЮЛ();
                    _сведюл._наиморг = newString(_лпд.СведЮЛ.НаимОрг);
                    _сведюл._стррег = newString(_лпд.СведЮЛ.СтрРег);
                    _сведюл._иннюл = newString(_лпд.СведЮЛ.ИННЮЛ);
                    _сведюл._кпп = newString(_лпд.СведЮЛ.КПП);
                    _сведюл._коднпрег = newString(_лпд.СведЮЛ.КодНПРег);
                    _сведюл._адроргзарф = newString(_лпд.СведЮЛ.АдрОргЗаРФ);
                    _сведюл._тлф = newString(_лпд.СведЮЛ.СведЮЛ_Тлф);
                }
                return _сведюл;
            }
        }
        public СведФЛ СведФЛ {
            get { return _сведфл ?? (_сведфл = new СведФЛ(_лпд.СведФЛ)); }
        }
        /// <summary>
        /// isFL, hasFIO and hasPasport together decide whether СведФЛ is emitted. hasFIO and
        /// hasPasport each need only one of their three fields to be non-empty.
        /// </summary>
        bool isFL {
            get { return _лпд.СведФЛ.activeСведФЛ(); }
        }
        bool hasFIO() {
            return !string.IsNullOrEmpty(_лпд.СведФЛ.ФИО.Фамилия) || !string.IsNullOrEmpty(_лпд.СведФЛ.ФИО.Имя) || !string.IsNullOrEmpty(_лпд.СведФЛ.ФИО.Отчество);
        }
        bool hasPasport() {
            return !string.IsNullOrEmpty(_лпд.СведФЛ.УдЛичнФЛ.ДатаДок) || !string.IsNullOrEmpty(_лпд.СведФЛ.УдЛичнФЛ.КодВидДок) || !string.IsNullOrEmpty(_лпд.СведФЛ.УдЛичнФЛ.СерНомДок);
        }

        /// <summary>
        /// СведЮЛ is chosen when either НаимОрг or СтрРег is non-empty; in that case СведФЛ is
        /// never considered.
        /// </summary>
        bool выгрузитьЮЛ() { return !string.IsNullOrEmpty(_лпд.СведЮЛ.НаимОрг) || !string.IsNullOrEmpty(_лпд.СведЮЛ.СтрРег); }
        public СвЛицПравДох(Data624.ExportData624.structСвЛицПравДох лпд) {
            _лпд = лпд;
            // C# evaluates the property argument before toSequence runs, so СобщНалНО and
            // ДокПдтвМн are built even when the active flag passed beside them is false.
            toSequence(_лпд.СобщНалНО.activeСобщНалНО(),СобщНалНО);
            toSequence(_лпд.ДокПдтвМН.activeДокПдтвМН(),ДокПдтвМн);
            // Worked cases: empty НаимОрг with a filled СтрРег gives СведЮЛ. Both empty, with
            // activeСведФЛ true, only Фамилия set and only КодВидДок set, gives СведФЛ. Both empty
            // with no name parts gives neither block.
            if (выгрузитьЮЛ()) {
                toSequence(СведЮЛ);
            } else {
                if (isFL && hasFIO() && hasPasport())
                    toSequence(СведФЛ);
            }
        }
    }
    /// <summary>
    /// Converts both strings through newString once in the constructor; the getters return the
    /// stored values, and both attributes carry the flag true.
    /// </summary>
    public class СобщНалНО : NoXMLStringer624 {
        xmlString _датасобщ;
        xmlString _номсобщ;
        public xmlString ДатаСобщ {
            get { return _датасобщ; }

        }
        public xmlString НомСобщ {
            get { return _номсобщ; }
        }
        protected override void fillAttribs() {
            AddAttrib("ДатаСобщ", ДатаСобщ, true);
            AddAttrib("НомСобщ", НомСобщ, true);
        }
        public СобщНалНО(string датасобщ, string номсобщ) {
            _датасобщ = newString(датасобщ);
            _номсобщ = newString(номсобщ);
        }
    }
    /// <summary>
    /// The fields are internal so that the СведЮЛ getter of СвЛицПравДох can fill them after
    /// calling the parameterless constructor.
    /// </summary>
    public class СведЮЛ : NoXMLStringer624 {
        internal xmlString _наиморг;
        internal xmlString _стррег;
        internal xmlString _иннюл;
        internal xmlString _кпп;
        internal xmlString _коднпрег;
        internal xmlString _адроргзарф;
        internal xmlString _тлф;
        public xmlString НаимОрг     {
            get { return _наиморг; }

        }
        public xmlString СтрРег   {
            get { return _стррег; }

        }
        public xmlString ИННЮЛ    {
            get { return _иннюл; }

        }
        public xmlString КПП      {
            get { return _кпп; }

        }
        public xmlString КодНПРег {
            get { return _коднпрег; }

        }
        public xmlString АдрОргЗаРФ {
            get { return _адроргзарф; }

        }
        public xmlString Тлф {
            get { return _тлф; }

        }
        /// <summary>
        /// Only НаимОрг and СтрРег carry the flag true; these are the same two fields выгрузитьЮЛ
        /// tests to decide whether this element is emitted.
        /// </summary>
        protected override void fillAttribs() {
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("СтрРег", СтрРег, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
            AddAttrib("КПП", КПП, false);
            AddAttrib("КодНПРег", КодНПРег, false);
            AddAttrib("АдрОргЗаРФ", АдрОргЗаРФ, false);
            AddAttrib("Тлф", Тлф, false);
        }

    }
    public class СведФЛ:NoXMLStringer624 {
        xmlString _пол;
        xmlString _датарожд;
        xmlString _гражд;
        xmlString _месторожд;
        xmlString _коднпин;
        xmlString _иннфл;
        xmlString _тлф;
        Common.ФИО _фио;
        УдЛичнФЛ _удличнфл;
        АдрМЖИн _адрмжин;
        public xmlString Пол        { get { return _пол; }}
        public xmlString ДатаРожд   { get { return _датарожд; }}
        public xmlString Гражд      { get { return _гражд; }}
        public xmlString МестоРожд  { get { return _месторожд; }}
        public xmlString КодНПИн    { get { return _коднпин; }}
        public xmlString ИННФЛ      { get { return _иннфл; }}
        public xmlString Тлф        { get { return _тлф; }}
        protected override void fillAttribs() {
            AddAttrib("Пол", Пол,true);
            AddAttrib("ДатаРожд", ДатаРожд,true);
            AddAttrib("Гражд", Гражд,true);
            AddAttrib("МестоРожд", МестоРожд,true);
            AddAttrib("КодНПИн", КодНПИн,false);
            AddAttrib("ИННФЛ", ИННФЛ, false);
            AddAttrib("Тлф", Тлф, false);
        }
        public Common.ФИО ФИО          { get { return _фио; }}
        public УдЛичнФЛ УдЛичнФЛ        { get { return _удличнфл; }}
        public АдрМЖИн АдрМЖИн          { get { return _адрмжин; }}
        /// <summary>
        /// Inside Doc624_2, name lookup resolves УдЛичнФЛ to this namespace's xmlString-based
        /// class, not the Doc624 one with plain strings. ФИО is taken explicitly from Common.
        /// </summary>
        public СведФЛ(Data624.ExportData624.structСведФЛ лпд) {
            _пол = newString(лпд.Пол);
            _датарожд = newString(лпд.ДатаРожд);
            _гражд = newString(лпд.Гражд);
            _месторожд = newString(лпд.МестоРожд);
            _коднпин = newString(лпд.КодНПИн);
            _иннфл = newString(лпд.ИННФЛ);
            _тлф = newString(лпд.СведФЛ_Тлф);
            _фио = new Common.ФИО(лпд.ФИО.Фамилия, лпд.ФИО.Имя, лпд.ФИО.Отчество);
            _удличнфл = new УдЛичнФЛ(лпд.УдЛичнФЛ.КодВидДок, лпд.УдЛичнФЛ.СерНомДок, лпд.УдЛичнФЛ.ДатаДок);
            // АдрМЖИн is created only when ОКСМ or АдрИн is non-empty. Otherwise the field stays
            // null, and the guarded toSequence below receives false for it.
            if (!string.IsNullOrEmpty(лпд.АдрМЖИн.ОКСМ) || !string.IsNullOrEmpty(лпд.АдрМЖИн.АдрИн))
                _адрмжин = new АдрМЖИн(лпд.АдрМЖИн.ОКСМ, лпд.АдрМЖИн.АдрИн);
            // The sequence order is ФИО, УдЛичнФЛ, then АдрМЖИн when present.
            toSequence(ФИО);
            toSequence(УдЛичнФЛ);
            toSequence(null!=АдрМЖИн,АдрМЖИн);
    }
    }
    public class АдрМЖИн : NoXMLStringer624 {
        xmlString _оксм;
        xmlString _адрин;
        public xmlString ОКСМ {
            get { return _оксм; }

        }
        public xmlString АдрИн {
            get { return _адрин; }

        }
        protected override void fillAttribs() {
            AddAttrib("ОКСМ", ОКСМ, true);
            AddAttrib("АдрИн", АдрИн, true);
        }

        /// <summary>
        /// Both values go through newString. The object is built only when at least one is
        /// non-empty, yet both attributes are added with the flag true.
        /// </summary>
        public АдрМЖИн(string ОКСМ, string АдрИн) {
            _оксм = newString(ОКСМ);
            _адрин = newString(АдрИн);
        }
    }
    public class УдЛичнФЛ : NoXMLStringer624 {
        xmlString _кодвиддок;
        xmlString _серномдок;
        xmlString _датадок;
        public xmlString КодВидДок {
            get { return _кодвиддок; }

        }
        public xmlString СерНомДок {
            get { return _серномдок; }

        }
        public xmlString ДатаДок {
            get { return _датадок; }

        }
        protected override void fillAttribs() {
            AddAttrib("КодВидДок", КодВидДок, true);
            AddAttrib("СерНомДок", СерНомДок, true);
            AddAttrib("ДатаДок", ДатаДок, true);
        }
        /// <summary>
        /// Same three attributes as the Doc624 УдЛичнФЛ, but each value is wrapped by newString
        /// into an xmlString at construction.
        /// </summary>
        public УдЛичнФЛ(string КодВидДок, string СерНомДок, string ДатаДок) {
            _кодвиддок = newString(КодВидДок);
            _серномдок = newString(СерНомДок);
            _датадок = newString(ДатаДок);
        }
    }
}

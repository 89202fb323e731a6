/*
 * Builds its element from a 624 data struct, and the constructor decides the children once.
 * СобщНалНО and ДокПдтвМН are passed together with the flags from their active…() checks. After
 * that, exactly one of СведФЛ or СведЮЛ is added. КодПрЛиц, escaped, is the only attribute of the
 * element itself.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624
{
    /// <summary>
    /// Элемент для представления информации в форма Схемы
    /// </summary>
    public class СвЛицПравДох : NoXMLStringer624
    {
        private ExportData624.structСвЛицПравДох _лпд;

        public СобщНалНО СобщНалНО
        {
            get { return new СобщНалНО(_лпд.СобщНалНО); }
        }

        private ДокПдтвМН _ДокПдтвМН
        {
            get { return new ДокПдтвМН(_лпд.ДокПдтвМН); }
        }

        public string КодПрЛиц
        {
            get { return ecranedString(_лпд.КодПрЛиц); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("КодПрЛиц", КодПрЛиц, true);
        }

        public СведФЛ СведФЛ
        {
            get { return new СведФЛ(_лпд.СведФЛ); }
        }

        public СведЮЛ СведЮЛ
        {
            get { return new СведЮЛ(_лпд.СведЮЛ); }
        }

        private bool isYL
        {
            get
            {
                return _лпд.СведЮЛ.activeСведЮЛ();
            }
        }

        private bool isFL
        {
            get
            {
                return _лпд.СведФЛ.activeСведФЛ();
            }
        }
        public СвЛицПравДох(ExportData624.structСвЛицПравДох лпд)
        {
            _лпд = лпд;
            addSubElement<СобщНалНО>(_лпд.СобщНалНО.activeСобщНалНО(),СобщНалНО);
            addSubElement<ДокПдтвМН>(_лпд.ДокПдтвМН.activeДокПдтвМН(),_ДокПдтвМН);
            // Individual data is chosen only when СведФЛ reports itself active. Any other record,
            // including one with neither part active, gets СведЮЛ.
            if (isFL)
            {
                addSubElement<СведФЛ>(СведФЛ);
            }
            else
            {
                addSubElement<СведЮЛ>(СведЮЛ);
            }
        }

        /// <summary>
        /// Adapts the data struct to the типДокПдтвМН constructor, passing ДатаДок, НомДок and ОКСМ
        /// in that order.
        /// </summary>
        private class ДокПдтвМН : типДокПдтвМН
        {
            public ДокПдтвМН(ExportData624.structДокПдтвМН str)
                : base(str.ДатаДок, str.НомДок, str.ОКСМ) { }
        }
    }
}

/*
 * Writes the turnover block for one entry. The address comes from the entry's own postal address
 * when этоОбособка is true, and from the organisation data otherwise. Print writes the opening
 * tag, then the address, then one Оборот element per item in lstОборот only when НаличиеОборота is
 * true, then the closing tag.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class ОбъемОборота : NoXMLStringerAlco499_30
    {
        #region Классы для внутренних объектов
        private АдрОрг _адрОрг;
        #endregion
        private ExportDataAlco.strОбъемОборота oo;
        #region Свойства, обеспечивающие связь класса с внутренними классами
        //принудительно входим в АдрОрг по-другому
        private АдрОрг АдрОрг
        {
            // When этоОбособка is true, the address is rebuilt from oo.АдрОрг on every access.
            // Otherwise it goes through factory with the shared _адрОрг field.
            get
            {
                if (oo.этоОбособка)
                {
                    _адрОрг = АдрОрг.byPostalAddress(oo.АдрОрг);
                    return _адрОрг;
                }
                else return factory(ref _адрОрг, Data);
            }
        }
        #endregion
        /// <summary>
        /// strSelector receives этоОбособка together with the entry's name and the organisation
        /// name; its result is then escaped.
        /// </summary>
        public string НаимЮЛ { get { return ecranedString(strSelector(oo.этоОбособка, oo.Наим, Data.НаимОрг)); } }
        public string КППЮЛ { get { return strSelector(oo.этоОбособка, oo.КППЮЛ , Data.КПП); } }
        public bool НаличиеОборота { get { return ExportDataAlco.НаличиеОборота(oo); } }
        protected override void fillAttribs()
        {
            AddAttrib("НаимЮЛ", НаимЮЛ, true);
            AddAttrib("КППЮЛ", КППЮЛ, true);
            // The bool is lowered because ToString gives "True" or "False". For example, true
            // becomes "True" and then "true".
            AddAttrib("НаличиеОборота", НаличиеОборота.ToString().ToLower(), true);
        }
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            foreach (var line in АдрОрг.Print(lc)) yield return line;
            // When НаличиеОборота is false, lstОборот is not read at all.
            if (НаличиеОборота)
            {
                foreach (var v in oo.lstОборот)
                {
                    foreach (var line in new Оборот(v).Print(lc)) yield return line;
                }
            }
            yield return tagClose;
        }
        public ОбъемОборота(ExportDataAlco Data, ExportDataAlco.strОбъемОборота oo)
        {
            this.oo = oo;
            this.initThis(Data);
        }
    }
}

/*
 * Writes the requisites element. Its name, INN, KPP, phone and email attributes are read straight
 * from Data, and Print places the organisation address as its only child.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Реквизиты : NoXMLStringerAlco499_30
    {
        #region простые поля
        protected String ИННЮЛ { get{return Data.ИНН;} }
        protected String КППЮЛ { get{return Data.КПП;}}
        #endregion
        #region "сложные" поля
        private АдрОрг _адрОрг;
        /// <summary>
        /// The address object is created through factory on first access and kept in _адрОрг.
        /// </summary>
        private АдрОрг АдрОрг{get{return factory(ref _адрОрг, Data);}}
        #endregion
        #region вычисляемые поля
        /// <summary>
        /// Only the name is escaped with ecranedString; INN, KPP, phone and email are passed
        /// through unchanged.
        /// </summary>
        protected string Наим {get {return ecranedString(Data.НаимОрг);}}
        protected String ТелОрг { get {return Data.Тлф;} }
        protected String EmailОтпр { get {return Data.Email;} }

        #endregion
        protected override void fillAttribs()
        {
            AddAttrib("НаимЮЛ", Наим, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КППЮЛ", КППЮЛ, true);
            AddAttrib("ТелОрг", ТелОрг, true);
            AddAttrib("EmailОтпр", EmailОтпр, true);
        }


        /// <summary>
        /// The output is the opening tag, then every line of the address, then the closing tag.
        /// </summary>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            foreach (var line in АдрОрг.Print(lc)) yield return line;
            yield return tagClose;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31
{
    //	<Лицензируемая>
    public class Лицензируемая : NoXMLStringerAlco499_31
    {
        /// <summary>
        /// The same LineCounter is passed to every nested Print, so child lines are counted in the
        /// order they are yielded.
        /// </summary>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            //	<Лицензия> (1..N)
            //		!!Переменные названия для шаблонов
            if (Data.Лицензии == null || !Data.Лицензии.Any())
            {
                // With no licenses, one Лицензия is still written with all four attributes empty,
                // so the element always appears at least once.
                foreach (String s in Лицензия499.newЛицензия(new ExportDataAlco499.ВидДеятЛицензии("", "", "", "")).Print(lc)) yield return s;
            }
            else
            {
                // Licenses are written in the order of Data.Лицензии, one element each.
                foreach (ExportDataAlco499.ВидДеятЛицензии Лицензия in Data.Лицензии)
                {
                    foreach (String s in Лицензия499.newЛицензия(Лицензия).Print(lc)) yield return s;
                }
            }
            //	</Лицензия> 
            yield return tagClose;
        }
    }
    //	</Лицензируемая>

    //	<Лицензия>
    public class Лицензия499 : NoXMLStringerAlco499_31
    {
        private string видДеят;
        //		!!Текст
        //		
        //			!! ЕГАИС.02.014 ВидДеят (Вид деятельности, осуществляемый на основании лицензии) 
        //			Перечень видов деятельности организаций, осуществляющих производство(производство - розлив) 
        //			и (или) хранение и (или) поставки (оптовая и розничная торговля) алкогольной продукции на территории Российской Федерации.
        public string ВидДеят { get { return видДеят; } set { видДеят = value; } }
        private string серНомЛиц;
        //		!!Текст
        //		!! ЕГАИС.02.020 СерНомЛиц (Серия и номер лицензии)
        ///		<!-- ЕГАИС.02.020 СерНомЛиц (Серия и номер лицензии) 
        ///		Серия (если есть) и номер лицензии организации на соответствующий вид деятельности, единый для Российской Федерации.-->
        ///			<Олп>
        ///				<Узк по="ЕГАИС.02.020 Лицензия" appinfo="Серия (если есть) и номер лицензии организации на соответствующий вид деятельности, единый для Российской Федерации."/>
        ///			</Олп>
        ///		</simpleType>
        public string СерНомЛиц { get { return серНомЛиц; } set { серНомЛиц = value; } }
        private string датаНачЛиц;
        //		!!Дата (ГГГГ-ММ-ДД)
        public string ДатаНачЛиц { get { return датаНачЛиц; } set { датаНачЛиц = value; } }
        private string датаОконЛиц;
        //		!!Дата (ГГГГ-ММ-ДД)
        public string ДатаОконЛиц { get { return датаОконЛиц; } set { датаОконЛиц = value; } }
        #region Implementation
        protected override String TagName { get { return "Лицензия"; } }
        protected override void fillAttribs()
        {
            AddAttrib("ВидДеят", ВидДеят, true);
            AddAttrib("СерНомЛиц", СерНомЛиц, true);
            AddAttrib("ДатаНачЛиц", ДатаНачЛиц, true);
            AddAttrib("ДатаОконЛиц", ДатаОконЛиц, true);
        }
        #endregion
        //	</Лицензия> 
        public static Лицензия499 newЛицензия(ExportDataAlco499.ВидДеятЛицензии v)
        {
            // Only the four fields are copied into a new element. Each call builds a separate
            // Лицензия499 that shares no state with the others.
            return new Лицензия499() { ВидДеят = v.ВидДеят, ДатаНачЛиц = v.ДатаНачЛиц, ДатаОконЛиц = v.ДатаОконЛиц, СерНомЛиц = v.СерНомЛиц };
        }
    }
    //	<Нелицензируемая> (0..1)
    public class Нелицензируемая : NoXMLStringerAlco499_31
    {
        private string видДеят;
        //		!!Текст
        //		
        //			!! ЕГАИС.02.014 ВидДеят (Вид деятельности, осуществляемый на основании лицензии) 
        //			Перечень видов деятельности организаций, осуществляющих производство(производство - розлив) 
        //			и (или) хранение и (или) поставки (оптовая и розничная торговля) алкогольной продукции на территории Российской Федерации.
        public String ВидДеят { get { return Data.нелицензВидДеят; } }
        #region Implementation
        protected override void fillAttribs()
        {
            AddAttrib("ВидДеят", ВидДеят, true);
        }
        #endregion
    }
    //	</Нелицензируемая>

    //	<ОбъемОборота>
    public class ОбъемОборота : NoXMLStringerAlco499_31
    {
        private АдрОрг _адрОрг;
        private ExportDataAlco.strОбъемОборота oo;
        private АдрОрг АдрОрг
        {
            get
            {
                //	<АдрОрг>
                if (oo.этоОбособка)
                {
                    _адрОрг = АдрОрг.byPostalAddress(oo.АдрОрг);
                    return _адрОрг;
                }
                return factory(ref _адрОрг, Data);
            }
        }
        //	</АдрОрг>
        public string Наим { get { return ecranedString(strSelector(oo.этоОбособка, oo.Наим, Data.НаимОрг)); } }
        /// <summary>
        /// The branch КПП is used for a branch and the organisation КПП otherwise.
        /// </summary>
        public string КППЮЛ { get { return strSelector(oo.этоОбособка, oo.КППЮЛ, Data.КПП); } }
        //		!!Текст
        public bool НаличиеОборота { get { return ExportDataAlco.НаличиеОборота(oo); } }
        //		!!boolean

        #region Implementation
        protected override void fillAttribs()
        {
            AddAttrib("Наим", Наим, true);
            AddAttrib("КППЮЛ", КППЮЛ, true);
            // bool.ToString gives "True" or "False". Lowercasing turns these into "true" and
            // "false".
            AddAttrib("НаличиеОборота", НаличиеОборота.ToString().ToLower(), true);
        }
        #endregion

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            //	<АдрОрг> 
            foreach (String s in АдрОрг.Print(lc)) yield return s;
            //	</АдрОрг> 
            if (НаличиеОборота)
            {
                //	<Оборот> 
                foreach (ExportDataAlco.strОборот Оборот in oo.lstОборот)
                {
                    foreach (String s in new Оборот(Оборот).Print(lc)) yield return s;
                }
                //	</Оборот> Возможно повторение
            }
            yield return tagClose;
        }
        public ОбъемОборота(ExportDataAlco Data, ExportDataAlco.strОбъемОборота oo)
        {
            // Data is attached through initThis before oo is stored. The getters read both, so
            // neither may be missing when attributes are filled.
            initThis(Data);
            this.oo = oo;
        }
    }
    //	</ОбъемОборота>

    //	<Оборот> (1..N)
    public class Оборот : NoXMLStringerAlco499_31
    {
        //	<ПСМ> 
        private string пn;
        //		!!Число (0..10)
        //		
        //			!! ЕГАИС.02.007
        //			Индификационный номер в подсистеме ФСМ 
        public String ПN { get { return пn; } }
        private string п000000000003;
        //		!!Число (19..19)
        //		
        //			!! ЕГАИС.02.007
        //			Индификационный номер в подсистеме ФСМ 
        public String П000000000003 { get { return п000000000003; } }
        private ExportDataAlco.strОборот O;
        //		<СведПроизвИмпорт> (1..N)

        public Оборот(ExportDataAlco.strОборот o)
        {
            O = o;
            // The serial is converted with ToString, so it uses its default text form.
            пn = o.serial.ToString();
            // The product code is copied as given, with no check on its length.
            п000000000003 = o.prodCode;
        }


        #region Implementation
        protected override void fillAttribs()
        {
            AddAttrib("ПN", ПN, true);
            AddAttrib("П000000000003", П000000000003, true);
        }
        #endregion
        //	</ПСМ>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            if (O.сведПроизвИмпорт.Any())
            {
                foreach (ExportDataAlco.strСведПроизвИмпорт СведПроизвИмпорт in O.сведПроизвИмпорт)
                {
                    foreach (String s in new СведПроизвИмпорт(СведПроизвИмпорт).Print(lc)) yield return s;
                }
            }
            else
            {
                // With no producer or importer records, one placeholder СведПроизвИмпорт built
                // from -1 is written, so every Оборот holds at least one such element.
                foreach (String s in new СведПроизвИмпорт(new ExportDataAlco.strСведПроизвИмпорт(-1)).Print(lc)) yield return s;
            }
            //	</СведПроизвИмпорт> Возможно повторение
            yield return tagClose;
        }
    }
    //	</Оборот>

    //	<СведПроизвИмпорт> (1..N)
    public class СведПроизвИмпорт : NoXMLStringerAlco499_31
    {
        //	<ПСМ> 
        private string пn;
        //		!!Число (0..10)
        //		
        //			!! ЕГАИС.02.007
        //			Индификационный номер в подсистеме ФСМ 
        public String ПN { get { return (imp.Serial > 0) ? imp.Serial.ToString() : ""; } }
        private string идПроизвИмп;
        //		!!Число (0..99)
        //		
        //			!! ЕГАИС.02.007
        //			Индификационный номер в подсистеме ФСМ 
        public String ИдПроизвИмп { get { return (imp.ИДПроизвИмп > 0) ? imp.ИДПроизвИмп.ToString()
                    : ""; } }
        private ExportDataAlco.strСведПроизвИмпорт imp;
        #region Implementation
        protected override void fillAttribs()
        {
            AddAttrib("ПN", ПN, true);
            AddAttrib("ИдПроизвИмп", ИдПроизвИмп, true);
        }
        #endregion
        //	</ПСМ>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            //	<Поставщик> (0..10)
            foreach (ExportDataAlco.strПоставщик Поставщик in imp.lstПоставщик)
            {
                foreach (String s in new Поставщик(Поставщик).Print(lc)) yield return s;
            }
            //	</Поставщик> Если повторение от 2 до 10
            //	<Движение> (0..10)
            foreach (ExportDataAlco.strДвижение Движение in imp.lstДвижение)
            {
                foreach (String s in new Движение(Движение).Print(lc)) yield return s;
            }
            //	</Движение> Если повторение от 2 до 10
            yield return tagClose;
        }
        public СведПроизвИмпорт(ExportDataAlco.strСведПроизвИмпорт imp) : base() { this.imp = imp; }
    }
    //	</СведПроизвИмпорт>
}

/*
 * Writes a document as a stream of text lines instead of through XmlSerializer. Each class stands
 * for one element, and its Print yields the open tag, then the child lines, then the close tag,
 * sharing one LineCounter. Справочники builds a producer/importer or supplier element for each
 * entry in the dictionaries on Data, storing INN and KPP in a ЮЛ_ФЛ child created on demand.
 * Документ emits Организация and then ОбъемОборота blocks. Each ОбъемОборота takes its name, KPP
 * and address from its own entry or from the organisation data, depending on этоОбособка.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DrasaVex.Core;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31
{
	/// <summary>
	/// Print does not use registered sub-elements; it builds each child on the fly from Data while
	/// the sequence is being enumerated.
	/// </summary>
	public class Справочники : NoXMLStringerAlco31
	{
        ПроизводителиИмпортеры[] _производителиИмпортерыField;

        [XmlElement("ПроизводителиИмпортеры")]
        public ПроизводителиИмпортеры[] ПроизводителиИмпортеры 
        {
            get { return _производителиИмпортерыField; }
        }

        Поставщики[] поставщикиField;

        [XmlElement("Поставщики")]
        public Поставщики[] Поставщики
        {
            get {return поставщикиField;}
        }

        /// <summary>
        /// Builds the child through the factory with this element's Data; setting ИНН and КПП
        /// writes through to the child's ЮЛ_ФЛ element, not to its own attributes.
        /// </summary>
        private Поставщики newПоставщики(int ИД, string Имя, string ИНН, string КПП)
        {
            Поставщики _res = null;
            NoXMLStringer.factory(ref _res, this.Data);

            _res.ИдПостав = ИД;
            _res.П000000000007 = Имя;
            _res.ИНН = ИНН;
            _res.КПП = КПП;

            return _res;
        }

        /// <summary>
        /// Same as newПоставщики, but the name goes into П000000000004 and the ID into ИДПроизвИмп.
        /// </summary>
        private ПроизводителиИмпортеры newПроизводителиИмпортеры(int ИД, string Имя, string ИНН, string КПП)
        {
            ПроизводителиИмпортеры _res = null;
            NoXMLStringer.factory(ref _res, this.Data);

            _res.ИДПроизвИмп = ИД;
            _res.П000000000004 = Имя;
            _res.ИНН = ИНН;
            _res.КПП = КПП;

            return _res;
        }

        /// <summary>
        /// Output order is fixed: open tag, every producer/importer, every supplier, close tag. A
        /// null dictionary only drops its own entries; if both are null, just the open and close
        /// tags come out.
        /// </summary>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return this.tagOpen(lc);

            if (Data.СловарьПроизводителиИмпортеры != null)
            foreach (var item in Data.СловарьПроизводителиИмпортеры)
            {
                foreach (var k in newПроизводителиИмпортеры(item.ИД, item.Имя, item.ИНН, item.КПП).Print(lc))
                    yield return k; 
            }

            if (Data.СловарьПоставщики != null)
            foreach (var item in Data.СловарьПоставщики)
            {
                foreach (var k in newПоставщики(item.ИД, item.Имя, item.ИНН, item.КПП).Print(lc))
                    yield return k;
            }

            yield return tagClose;
            yield break;
        }
    }

    /// <summary>
    /// The ID and name are written as attributes of this element, while INN and KPP are forwarded
    /// to the ЮЛ_ФЛ child element.
    /// </summary>
    public class ПроизводителиИмпортеры : NoXMLStringerAlco31
	{
		int иДПроизвИмп;
        public int ИДПроизвИмп
        {
            get { return this.иДПроизвИмп; }
            set { this.иДПроизвИмп = value; }
        }

		string п000000000004;
		public string П000000000004
		{
			get { return this.п000000000004; }
			set { this.п000000000004 = value; }
		}

		ПроизводителиИмпортеры_ЮЛ_ФЛ юлфл;

		/// <summary>
		/// Created on first access and then cached, so the instance that ИНН and КПП write to is
		/// the same one that initThis adds for output, whichever of them runs first.
		/// </summary>
		protected ПроизводителиИмпортеры_ЮЛ_ФЛ ЮЛ_ФЛ 
        {
            get
            {
                if (юлфл == null) 
                    юлфл = NoXMLStringer.factory(ref юлфл, this.Data); return юлфл; 
            } 
        }

		public string ИНН { 
            get { return ЮЛ_ФЛ.INN; } 
            set {ЮЛ_ФЛ.INN = value;}
        }

		public string КПП {            
            get { return ЮЛ_ФЛ.KPP; }
            set { ЮЛ_ФЛ.KPP = value; }
        }

        string _ИНН = "";

        string _КПП = "";

        public ПроизводителиИмпортеры() 
        {
        }

        protected override void fillAttribs()
        {
            // The int is written as its decimal text, e.g. 15 becomes "15".
            AddAttrib("ИДПроизвИмп", this.ИДПроизвИмп.ToString());
            AddAttrib("П000000000004", this.П000000000004);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Registers the ЮЛ_ФЛ child element so that it is printed inside this element.
            addSubElement(this.ЮЛ_ФЛ);
        }
    }
	
	/// <summary>
	/// Supplier counterpart of ПроизводителиИмпортеры, with the attributes ИдПостав and
	/// П000000000007.
	/// </summary>
	public class Поставщики : NoXMLStringerAlco31
	{
		int идПостав;
        public int ИдПостав
        {
            get { return this.идПостав; }
            set { this.идПостав = value; }
        }

		string п000000000007;
		public string П000000000007
		{
			get { return this.п000000000007; }
			set { this.п000000000007 = value; }
		}

		public string ИНН
        { 
			get { return ЮЛ_ФЛ.INN; } 
			set {ЮЛ_ФЛ.INN = value;}
		}
		public string КПП
        {            
			get { return ЮЛ_ФЛ.KPP; } 
			set { ЮЛ_ФЛ.KPP = value; }
		}

		Поставщики_ЮЛ_ФЛ юлфл;

		protected Поставщики_ЮЛ_ФЛ ЮЛ_ФЛ 
        {
            get
            {
                // The return value is not assigned here, so this line depends on the factory
                // filling the ref argument.
                if (юлфл == null) NoXMLStringer.factory(ref юлфл, this.Data);                
                return юлфл; 
            }
        }

        public Поставщики() { }

        protected override void fillAttribs()
        {
            AddAttrib("ИдПостав", this.ИдПостав.ToString());
            AddAttrib("П000000000007", this.П000000000007);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(ЮЛ_ФЛ);
        }
    }
    
	public class Документ : NoXMLStringerAlco31
	{
		ОбъемОборота объемОборота;
        public ОбъемОборота ОбъемОборота { get { return null; } }

		Организация организация;
		public Организация Организация { get { return NoXMLStringer.factory(ref организация, Data); } }

        /// <summary>
        /// At least one ОбъемОборота block is always printed. When Data.ОбъемОборота is null or
        /// empty, a single block built from a fresh strОбъемОборота takes the place of the list.
        /// </summary>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return this.tagOpen(lc);
            foreach (var item in Организация.Print(lc))
                yield return item;

            if (Data.ОбъемОборота != null && Data.ОбъемОборота.Any())
            {
                foreach (var item in Data.ОбъемОборота)
                {
                    foreach (var itm2 in new ОбъемОборота(Data, item).Print(lc))
                        yield return itm2;
                }
            }
            else
            {
                foreach (var itm2 in new ОбъемОборота(Data, new ExportDataAlco.strОбъемОборота()).Print(lc))
                    yield return itm2;
            }

            yield return this.tagClose;
            yield break;
        }
    }

    public class Организация : NoXMLStringerAlco31
    {
        Реквизиты реквизиты;
        public Реквизиты Реквизиты { get { return NoXMLStringer.factory(ref реквизиты, this.Data); } }

        ОтветЛицо ответЛицо;
        public ОтветЛицо ОтветЛицо { get { return NoXMLStringer.factory(ref ответЛицо, this.Data); } }

        /// <summary>
        /// Реквизиты is registered first and ОтветЛицо second, both built from the same Data.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);

            this.addSubElement(Реквизиты);
            this.addSubElement(ОтветЛицо);
        }

    }

    /// <summary>
    /// Reuses the ТипАдрес output but gives it the tag name АдрОрг.
    /// </summary>
    class АдрОрг_Оборот : ТипАдрес
    {
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
        }

        protected override string TagName
        {
            get { return "АдрОрг"; }
        }

    }

    /// <summary>
    /// Plain value holders with no output logic.
    /// </summary>
    public class Реквизиты_ФЛ
    {
        string иннФЛ;
        public string ИННФЛ
        {
            get { return this.иннФЛ; }
            set { this.иннФЛ = value; }
        }
    }

    public class Реквизиты_ЮЛ
    {
        string иннЮЛ;
        public string ИННЮЛ
        {
            get { return this.иннЮЛ; }
            set { this.иннЮЛ = value; }
        }

        string кппЮЛ;
        public string КППЮЛ
        {
            get { return this.кппЮЛ; }
            set { this.кппЮЛ = value; }
        }
    }

    /// <summary>
    /// One turnover block. The entry oo chooses between its own values and the organisation-wide
    /// values on Data.
    /// </summary>
    public class ОбъемОборота : NoXMLStringerAlco31
    {
        АдрОрг _адрОрг;

        ExportDataAlco.strОбъемОборота oo;

        private АдрОрг АдрОрг
        {
            // When oo.этоОбособка is set, a new address is built from oo.АдрОрг on every access.
            // Otherwise the organisation address is built once from Data and cached.
            get
            {
                if (oo.этоОбособка)
                {
                    _адрОрг = АдрОрг.byPostalAddress(this.oo.АдрОрг);
                    return _адрОрг;
                }
                else
                    return NoXMLStringer.factory(ref _адрОрг, this.Data);
            }
        }

        Оборот оборот;
        public Оборот Оборот { get { return оборот; } }

        public string Наим
        {
            // oo.этоОбособка chooses between oo.Наим and Data.НаимОрг, and the chosen text then
            // goes through ecranedString before it is written as an attribute.
            get { return ecranedString(strSelector(oo.этоОбособка,oo.Наим,  Data.НаимОрг));   }
        }

        public string КППЮЛ
        {
            // Uses the same choice as Наим, between oo.КППЮЛ and Data.КПП, but the text is not
            // passed through ecranedString.
            get { return strSelector(oo.этоОбособка, oo.КППЮЛ , Data.КПП); }
        }

        public bool НаличиеОборота 
        {
            get { return ExportDataAlco.НаличиеОборота(oo); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("Наим", this.Наим);
            AddAttrib("КППЮЛ", this.КППЮЛ);
            // bool.ToString gives "True" or "False", so lowering the case writes "true" or
            // "false".
            AddAttrib("НаличиеОборота", this.НаличиеОборота.ToString().ToLower());
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return this.tagOpen(lc);
            foreach (var item in АдрОрг.Print(lc))
                yield return item;
            
            // oo.lstОборот is read only when НаличиеОборота is true; when it is false, just the
            // address is printed between the tags.
            if (НаличиеОборота)
            foreach (var item in oo.lstОборот)
                foreach (var itm in new Оборот(item).Print(lc))
                    yield return itm;

            yield return this.tagClose;
            yield break;
        }


        public ОбъемОборота(ExportDataAlco Data, ExportDataAlco.strОбъемОборота oo)
        {
            // initThis runs before oo is assigned, so nothing that reads oo may be reached during
            // initialisation; those reads happen later, from Print.
            initThis(Data);
            this.oo = oo;
        }
    }
}

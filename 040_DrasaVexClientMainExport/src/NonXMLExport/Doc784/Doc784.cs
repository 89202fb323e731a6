using System;
using System.Xml.Serialization;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc734;
using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
  public class ПерПредСд : NoXmlStringer784WithRowIndex
  {
    #region private fields
    private МестОтпрТов местОтпрТовField;

    private МестСовСд местСовСдField;

    private string наимПредСдField;

    private string тНВЭДField;

    private string оКПД2Field;

    private string оКВЭД2Field;

    private string номУчСдField;

    private string номДогField;

    private string датаДогField;

    private string оКСМField;

    private string кодУсловПостField;

    private string оКЕИField;

    private decimal количествоField;

    private decimal ценаЕдинField;

    private bool ценаЕдинFieldSpecified;

    private string кодВалютField;

    private decimal процСтавField;

    private bool процСтавFieldSpecified;

    private string стоимИтогField;

    private string датаСовСдField;
    #endregion

    #region public properties
    public МестОтпрТов МестОтпрТов {
      get {
        factory(ref местОтпрТовField, Data).индексСтрокиСделки = this.индексСтрокиСделки;
        return местОтпрТовField;
      }
    }

    public МестСовСд МестСовСд {
      get {
        factory(ref местСовСдField, Data).индексСтрокиСделки = this.индексСтрокиСделки;
        return местСовСдField;
      }
    }

    public string НаимПредСд {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getEcranedCellValue("010000800002");
      }
    }

    #region ТНВЭД
    [XmlAttribute]
    public string ТНВЭД {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800003");
      }
    }
    #endregion

    public string ОКПД2 {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800004");
      }
    }

    public string ОКВЭД2 {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800005");
      }
    }

    public string НомУчСд {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800006");
      }
    }

    public string НомДог {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getEcranedCellValue("010000800008");
      }
    }

    public string ДатаДог {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800009");
      }
    }

    public string ОКСМ {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800010");
      }
    }

    public string КодУсловПост {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800019");
      }
    }

    #region ОКЕИ
    [XmlAttribute]
    public string ОКЕИ {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800020");
      }
    }
    #endregion

    #region Количество
    [XmlAttribute]
    public string Количество {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800021");
      }
    }
    #endregion

    #region ЦенаЕдин
    [XmlAttribute]
    public string ЦенаЕдин {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800022");
      }
    }
    #endregion

    #region КодВалют
    [XmlAttribute]
    public string КодВалют {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800026");
      }
    }
    #endregion

    #region ПроцСтав
    [XmlAttribute]
    public string ПроцСтав {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800027");
      }
    }
    #endregion

    #region СтоимИтог
    [XmlAttribute(DataType = "integer")]
    public string СтоимИтог {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800023");
      }
    }
    #endregion

    #region ДатаСовСд
    [XmlAttribute]
    public string ДатаСовСд {
      get {
        if (-1 >= индексСтрокиСделки) return String.Empty;
        return getCellValue("010000800024");
      }
    }
    #endregion
    #endregion public properties

    protected override void fillAttribs() {
      AddAttrib("НаимПредСд", НаимПредСд, true);
      AddAttrib("ТНВЭД", ТНВЭД, false);
      AddAttrib("ОКПД2", ОКПД2, false);
      AddAttrib("ОКВЭД2", ОКВЭД2, false);
      AddAttrib("НомУчСд", НомУчСд, true);
      AddAttrib("НомДог", НомДог, true);
      AddAttrib("ДатаДог", ДатаДог, true);
      AddAttrib("ОКСМ", ОКСМ, false);
      AddAttrib("КодУсловПост", КодУсловПост, false);
      AddAttrib("ОКЕИ", ОКЕИ, false);
      AddAttrib("Количество", Количество, true);
      AddAttrib("ЦенаЕдин", ЦенаЕдин, false);
      AddAttrib("КодВалют", КодВалют, false);
      AddAttrib("ПроцСтав", ПроцСтав, false);
      AddAttrib("СтоимИтог", СтоимИтог, false);
      AddAttrib("ДатаСовСд", ДатаСовСд, true);
    }

    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      //подэлементы добавляются после того, как данными наполнен сам элемент 'ПерПредСд'
      addSubElement<МестОтпрТов>(-1 < индексСтрокиСделки, МестОтпрТов);
      addSubElement<МестСовСд>(-1 < индексСтрокиСделки, МестСовСд);
    }

    public ПерПредСд(ExportData exportData, int индексПредмета) : base(exportData, индексПредмета) {}
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  public class СвОргУчаст : NoXmlStringer784WithRowIndex {
    #region private fields
    private ФайлДокументСвКонтрСдСвОргУчастСведОтнАгент сведОтнАгентField;

    private ФайлДокументСвКонтрСдСвОргУчастПрОрг прОргField;

    private string номПорСдField;

    private string оКСМField;

    private string наимОргРусField;

    private string наимОргЛатField;

    private string иННЮЛField;

    private string кППField;

    private string регНомИнField;

    private string кодНПРегField;

    private string адрИнТекстField;
    #endregion

    #region public properties
    [XmlAttribute(DataType = "integer")]
    public string НомПорСд {
      get { return getCellValue("020000100002"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string СведОтнАгент {
      get { return getCellValue("020000100011"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ПрОрг {
      get { return getCellValue("020000100003"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ОКСМ {
      get { return getCellValue("020000100004"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string НаимОргРус {
      get { return getEcranedCellValue("020000100005"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string НаимОргЛат {
      get { return getEcranedCellValue("020000100012"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ИННЮЛ {
      get { return getCellValue("020000100006"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string КПП {
      get { return getCellValue("020000100007"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string РегНомИн {
      get { return getCellValue("020000100008"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string КодНПРег {
      get { return getCellValue("020000100009"); }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string АдрИнТекст {
      get { return getEcranedCellValue("020000100010"); }
    }
    #endregion

    protected override void fillAttribs() {
      AddAttrib("НомПорСд", НомПорСд, true);
      AddAttrib("СведОтнАгент", СведОтнАгент, "0", true);
      AddAttrib("ПрОрг", ПрОрг, true);
      AddAttrib("ОКСМ", ОКСМ, true);
      AddAttrib("НаимОргРус", НаимОргРус, true);
      AddAttrib("НаимОргЛат", НаимОргЛат, false);
      AddAttrib("ИННЮЛ", ИННЮЛ, false);
      AddAttrib("КПП", КПП, false);
      AddAttrib("РегНомИн", РегНомИн, false);
      AddAttrib("КодНПРег", КодНПРег, false);
      AddAttrib("АдрИнТекст", АдрИнТекст, false);
    }

    public СвОргУчаст(ExportData exportData, int индексПредмета) : base(exportData, индексПредмета) {}

    protected override bool printThis {
      get {
        return (!String.IsNullOrEmpty(НомПорСд)) ||
               (!String.IsNullOrEmpty(СведОтнАгент)) ||
               (!String.IsNullOrEmpty(ПрОрг)) ||
               (!String.IsNullOrEmpty(ОКСМ)) ||
               (!String.IsNullOrEmpty(НаимОргРус)) ||
               (!String.IsNullOrEmpty(НаимОргЛат)) ||
               (!String.IsNullOrEmpty(ИННЮЛ)) ||
               (!String.IsNullOrEmpty(КПП)) ||
               (!String.IsNullOrEmpty(РегНомИн)) ||
               (!String.IsNullOrEmpty(КодНПРег))
               || (!String.IsNullOrEmpty(АдрИнТекст))
               ;
      }
    }//override
  }

  public class СвФЛУчаст : NoXmlStringer784WithRowIndex {
    #region private fields
    private string номПорСдField;
    private ФайлДокументСвКонтрСдСвФЛУчастСведОтнАгент сведОтнАгентField;
    private ФайлДокументСвКонтрСдСвФЛУчастКодВД кодВДField;

    private ФИО фИОField;
    private ИННФЛ _иннфл;
    private СвФЛ _СвФЛ;
    #endregion

    #region public property
    public ФИО ФИО {
      get { return factory(ref фИОField, Data); }
    }

    public ИННФЛ ИННФЛ { get {
        if (null == _иннфл) _иннфл = new ИННФЛ(getCellValue("030000100004"));
        return _иннфл; } }

    public СвФЛ СвФЛ { get { return factory(ref _СвФЛ, Data); } }

    [XmlAttribute(DataType = "integer")]
    public string НомПорСд {
      get { return getCellValue("030000100002"); }
    }

    [XmlAttribute]
    public string СведОтнАгент {
      get { return getCellValue("030000100028"); }
    }

    #region КодВД
    [XmlAttribute]
    public string КодВД {
      get { return getCellValue("030000100003"); }
    }
    #endregion
    #endregion property

    protected override void fillAttribs() {
      AddAttrib("НомПорСд", НомПорСд, true);
      AddAttrib("СведОтнАгент", СведОтнАгент, true);
      AddAttrib("КодВД", КодВД, true);
    }

    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      //1 add ФИО
      this.ФИО.setФИО(getEcranedCellValue("030000100005"),
                      getEcranedCellValue("030000100006"),
                      getEcranedCellValue("030000100007"));
      addSubElement<ФИО>(ФИО);
      //2 add/skip  ИННФЛ
      if (!String.IsNullOrEmpty(ИННФЛ.ToString())) addSubElement<ИННФЛ>(ИННФЛ);
      //3 no ИННФЛ: add полные данные СвФЛ
      else {
        initСвФЛ();
        addSubElement<СвФЛ>(СвФЛ);
      }
    }

    private void initСвФЛ() {
      СвФЛ.ДатаРожд = getCellValue("030000100008");
      СвФЛ.МестоРожд = getEcranedCellValue("030000100009");
      СвФЛ.Гражд = getEcranedCellValue("030000100010");
      СвФЛ.ОКСМ = getEcranedCellValue("030000100011");
      СвФЛ.УдЛичнФЛ.КодВидДок = getEcranedCellValue("030000100012");
      СвФЛ.УдЛичнФЛ.СерНомДок = getEcranedCellValue("030000100013");
      СвФЛ.УдЛичнФЛ.ДатаДок = getCellValue("030000100015");
      СвФЛ.УдЛичнФЛ.ВыдДок = getEcranedCellValue("030000100014");
      СвФЛ.АдрИн.ОКСМ = getEcranedCellValue("030000100026");
      СвФЛ.АдрИн.АдрИнТекст = getEcranedCellValue("030000100027");
    }

    public СвФЛУчаст(ExportData exportData, int индексПредмета) : base(exportData, индексПредмета) {}
  }//class

  #region NonXMLStringer
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
  public class ФайлДокументСвКонтрСдСвФЛУчастСвФЛ {
    private УдЛичнФЛ удЛичнФЛField;
    private АдрИн адрИнField;
    private string датаРождField;
    private string местоРождField;
    private ФайлДокументСвКонтрСдСвФЛУчастСвФЛГражд граждField;
    private string оКСМField;
    public УдЛичнФЛ УдЛичнФЛ {
      get {
        return this.удЛичнФЛField;
      }
      set {
        this.удЛичнФЛField = value;
      }
    }
    public АдрИн АдрИн {
      get {
        return this.адрИнField;
      }
      set {
        this.адрИнField = value;
      }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ДатаРожд {
      get {
        return this.датаРождField;
      }
      set {
        this.датаРождField = value;
      }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string МестоРожд {
      get {
        return this.местоРождField;
      }
      set {
        this.местоРождField = value;
      }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ФайлДокументСвКонтрСдСвФЛУчастСвФЛГражд Гражд {
      get {
        return this.граждField;
      }
      set {
        this.граждField = value;
      }
    }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ОКСМ {
      get {
        return this.оКСМField;
      }
      set {
        this.оКСМField = value;
      }
    }
  }//class
  #endregion
}

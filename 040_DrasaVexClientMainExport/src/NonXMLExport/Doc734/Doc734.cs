/*
 * Builds the text output for document 734. A root Файл element holds one Документ, which holds the
 * taxpayer block, the signer and the transaction list. Each element class reads its values from a
 * shared ExportData734 through Data, and returns empty strings where that cast yields null. Child
 * elements are created lazily through factory and cached in private fields, so a getter returns
 * the same instance on later reads. Each class adds its children in initThis after calling
 * base.initThis. Row-bound elements hold a transaction row index and read cells by key for that
 * row.
 */
using System;
using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;
using RENBERIO.SysLib;
using System.Xml.Serialization;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
  public class FileStringer734 : FileStringerUT_UVKNRSD {
    /// <summary>
    /// The cast uses as, so Data is null when the export data is not an ExportData734; the getters
    /// below return string.Empty in that case.
    /// </summary>
    protected new ExportData734 Data { get { return _exportData as ExportData734; } }

    /// <summary>
    /// Wraps the slot and export parameters in a new ExportData734 and has factory build the root
    /// element from it.
    /// </summary>
    public static FileStringer stringer734(DocSlot aSlot, ExportingParams aExpParams) {
      Файл fileStringer = null;//for call a static 'factory'-method from 'NoXMLStringer'-class, fileStringer must be object
      return factory(ref fileStringer, new ExportData734(aSlot, aExpParams));
    }
  }

  public class NoXMLStringer734 : NoXMLStringer {
    protected new ExportData734 Data { get { return _exportData as ExportData734; } }
  }
  public class Файл : FileStringer734
  {
    #region implementation TaggedStringer
    private string ВерсПрог { get { return Data == null ? string.Empty : ecranedString(Data.ВерсПрог); } }
    [XmlAttribute]
    private string ВерсФорм { get { return Data == null ? string.Empty : Data.ВерсФорм; } }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    private string ИдФайлИсх { get { return ИдФайл; } }
    [System.Xml.Serialization.XmlAttributeAttribute()]
    private string ИдФайлПерв { get { return ИдФайл; } }
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    private string КолФайл { get { return Data == null ? string.Empty : Data.КолФайл; } }
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    private string НомФайл { get { return Data == null ? string.Empty : Data.НомФайл; } }
    #endregion

    public Файл() : base() { }

    #region TaggedStringer
    /// <summary>
    /// Every root attribute, including the schema-instance namespace declaration, is passed true as
    /// its third argument.
    /// </summary>
    protected override void fillAttribs() {
      AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
      AddAttrib("ИдФайл", ИдФайл, true);
      AddAttrib("ВерсПрог", ВерсПрог, true);
      AddAttrib("ВерсФорм", ВерсФорм, true);
      AddAttrib("ИдФайлИсх", ИдФайлИсх, true);
      AddAttrib("ИдФайлПерв", ИдФайлПерв, true);
      AddAttrib("КолФайл", КолФайл, true);
      AddAttrib("НомФайл", НомФайл, true);
    }
    #endregion TaggedStringer

    #region 'property IsReadOnly'
    private Документ _документ;

    public Документ Документ {
      // The first read builds the Документ through factory and keeps it in _документ; later reads
      // reuse it.
      get { return factory(ref _документ, Data); }
    }
    #endregion

    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      // base.initThis runs first, so Data is set before Документ is built from it.
      addSubElement<Документ>(Документ);
    }
  }

  public class Документ : NoXMLStringer734 {
    #region private fields
    private СвНП _свНП;
    private Подписант _подписант;
    private УвКонтрСд _увКонтрСд;
    #endregion private fields

    #region private properties
    private СвНП СвНП {
      get { return factory(ref _свНП, Data); }
    }
    private Подписант Подписант {
      get { factory(ref _подписант, Data); return _подписант; }
    }
    private УвКонтрСд УвКонтрСд {
      get { return factory(ref _увКонтрСд, Data); }
    }
    #endregion private properties

    #region attribs
    [XmlAttribute]
    private string КНД { get { return Data == null ? string.Empty : Data.КНД; } }
    [XmlAttribute]
    private string ДатаДок { get { return Data == null ? string.Empty : Data.ДатаДок; } }
    [XmlAttribute(DataType = "gYear")]
    private string ОтчетГод { get { return Data == null ? string.Empty : Data.ОтчетГод; } }
    [XmlAttribute]
    private string КодНО { get { return Data == null ? string.Empty : Data.КодНО; } }
    [XmlAttribute(DataType = "integer")]
    private string НомКорр { get { return Data == null ? string.Empty : Data.НомКорр; } }
    [XmlAttribute]
    private string ПоМесту { get { return Data == null ? string.Empty : Data.ПоМесту; } }
    #endregion attribs

    protected override void fillAttribs() {
      AddAttrib("КНД", КНД, true);
      AddAttrib("ДатаДок", ДатаДок, true);
      AddAttrib("ОтчетГод", ОтчетГод, true);
      AddAttrib("КодНО", КодНО, true);
      AddAttrib("НомКорр", НомКорр, true);
      AddAttrib("ПоМесту", ПоМесту, true);
    }

    /// <summary>
    /// Children are added in the order СвНП, Подписант, УвКонтрСд.
    /// </summary>
    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      addSubElement<СвНП>(СвНП);
      addSubElement<Подписант>(Подписант);
      addSubElement<УвКонтрСд>(УвКонтрСд);
    }
  }//class

  public class УвКонтрСд : NoXMLStringer734 {
    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
    }

    /// <summary>
    /// When Data reports transaction indices, one open and close tag pair wraps the lines of a
    /// fresh СвКонтрСд for each index in ИндексыСделки. With no indices, asOneElement writes the
    /// element alone. Example: indices {0, 2} give the opening tag, the row 0 lines, the row 2
    /// lines, then the closing tag.
    /// </summary>
    public override System.Collections.Generic.IEnumerable<string> Print(LineCounter lc) {
      if (Data.естьИндексыСделки()) {
        yield return tagOpen(lc);
        // These СвКонтрСд objects are not cached, so a second Print call builds new ones.
        foreach (int curIndex in Data.ИндексыСделки) foreach (var lineval in new СвКонтрСд(_exportData, curIndex).Print(lc)) yield return lineval;
        yield return tagClose;
      }
      else yield return asOneElement(lc);
    }
  }//class

  #region Сведения о продавце
  public class СвНП : NoXMLStringer734 {
    #region private fields
    private НПФЛ _НПФЛ;
    private НПЮЛ _НПЮЛ;
    #endregion private fields

    #region private properties
    private НПФЛ НПФЛ {
      get { return factory(ref _НПФЛ, Data); }
    }

    private НПЮЛ НПЮЛ {
      get { return factory(ref _НПЮЛ, Data); }
    }
    #endregion private properties

    #region attribs
    [XmlAttribute]
    public string ОКТМО {
      get { return Data == null ? string.Empty : Data.ОКТМО; }
    }

    [XmlAttribute]
    public string Тлф {
      get { return Data == null ? string.Empty : Data.Тлф; }
    }

    [XmlAttribute("E-mail")]
    public string Email {
      get { return Data == null ? string.Empty : Data.Email; }
    }
    #endregion attribs

    /// <summary>
    /// Тлф and E-mail are passed false, unlike ОКТМО.
    /// </summary>
    protected override void fillAttribs() {
      AddAttrib("ОКТМО", ОКТМО, true);
      AddAttrib("Тлф", Тлф, false);
      AddAttrib("E-mail", Email, false);
    }

    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      // Only one of НПФЛ or НПЮЛ is added, chosen by этоФизлицо.
      if (Data.этоФизлицо()) addSubElement<НПФЛ>(НПФЛ);
      else addSubElement<НПЮЛ>(НПЮЛ);
    }
  }
  #endregion СвНП

  #region НПФЛ
  public class НПФЛ : NoXMLStringer734 {
    #region private fields  
    private СвФЛ_НП _СвФЛ;
    private ФИО _фио;
    private ИННФЛ _иннфл;
    #endregion private fields

    #region private properties
    private СвФЛ_НП СвФЛ { get { return factory(ref _СвФЛ, Data); } }
    private ФИО ФИО { get { return factory(ref _фио, Data); } }
    /// <summary>
    /// Built once from Data.ИНН and then reused, so later changes to Data.ИНН are not picked up
    /// here.
    /// </summary>
    private ИННФЛ ИННФЛ {
      get {
        if (null == _иннфл) _иннфл = new ИННФЛ(Data.ИНН);
        return _иннфл;
      }
    }
    #endregion private properties

    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      //1 add ФИО
      ФИО.setФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
      // setФИО runs before the add, replacing the placeholder defaults with the sender's names.
      addSubElement<ФИО>(ФИО);

      //2 add/skip  ИННФЛ
      if (!String.IsNullOrEmpty(ИННФЛ.ToString())) addSubElement<ИННФЛ>(ИННФЛ);
      //3 no ИННФЛ: add полные данные СвФЛ
      else {
        // Reached only when the ИННФЛ text is empty; the full personal block is filled and emitted
        // in place of the ИНН, so the two never appear together.
        initСвФЛ();
        addSubElement<СвФЛ_НП>(СвФЛ);
      }
    }

    /// <summary>
    /// The single флОтправительОКСМ value fills both СвФЛ.ОКСМ and СвФЛ.АдрИн.ОКСМ. Each read of
    /// СвФЛ goes through factory, which builds it on first use.
    /// </summary>
    private void initСвФЛ() {
      СвФЛ.ДатаРожд = Data.флОтправительДатаРожд;
      СвФЛ.МестоРожд = Data.флОтправительМестоРожд;
      СвФЛ.Гражд = Data.флОтправительГражд;
      СвФЛ.ОКСМ = Data.флОтправительОКСМ;
      СвФЛ.СтатусНП = Data.флОтправительСтатусНП;

      СвФЛ.УдЛичнФЛ.КодВидДок = Data.флОтправительКодВидДок;
      СвФЛ.УдЛичнФЛ.СерНомДок = Data.флОтправительСерНомДок;
      СвФЛ.УдЛичнФЛ.ДатаДок = Data.флОтправительДатаДок;
      СвФЛ.УдЛичнФЛ.ВыдДок = Data.флОтправительВыдДок;
      СвФЛ.АдрИн.ОКСМ = Data.флОтправительОКСМ;
      СвФЛ.АдрИн.АдрИнТекст = Data.флОтправительАдрИн;
    }
  }
  #endregion НПФЛ

  #region ИННФЛ
  /// <summary>
  /// НПФЛ chooses between ИННФЛ and the full СвФЛ block by whether this object's ToString text is
  /// empty.
  /// </summary>
  public class ИННФЛ : SimpleString {
    public ИННФЛ(string иннФЛ) : base(иннФЛ) { }
  }
  #endregion ИННФЛ

  #region ФИО
  public class ФИО : NoXMLStringer734 {
    [XmlAttribute]
    protected string Фамилия { get { return фамилия; } set { фамилия = value; } }
    [XmlAttribute]
    protected string Имя { get { return имя; } set { имя = value; } }
    [XmlAttribute]
    protected string Отчество { get { return отчество; } set { отчество = value; } }

    /// <summary>
    /// Отчество is passed false, while Фамилия and Имя are passed true.
    /// </summary>
    protected override void fillAttribs() {
      AddAttrib("Фамилия", Фамилия, true);
      AddAttrib("Имя", Имя, true);
      AddAttrib("Отчество", Отчество, false);
    }

    internal void setФИО(string фамилия, string имя, string отчество) {
      this.фамилия = фамилия;
      this.имя = имя;
      this.отчество = отчество;
    }

    /// <summary>
    /// These placeholders are what gets written if neither setФИО nor the property setters run
    /// first.
    /// </summary>
    private string фамилия = "фамилия";
    private string имя = "имя";
    private string отчество = "отчество";
  }
  #endregion ФИО

  public class ПодписантФИО : ФИО {
    /// <summary>
    /// Writes under the same ФИО tag as the base class, but fills it from the signer fields.
    /// </summary>
    protected override string TagName { get { return "ФИО"; } }

    /// <summary>
    /// The signer names are assigned after base.initThis and replace the placeholder defaults.
    /// </summary>
    protected override void initThis(ExportData exportData) {
      base.initThis(exportData);
      Фамилия = Data.ПодписантФамилия;
      Имя = Data.ПодписантИмя;
      Отчество = Data.ПодписантОтчество;
    }
  }

  public class NoXMLStringer734WithRowIndex : NoXMLStringer734 {
    /// <summary>
    /// -1 means no transaction row is bound. The parameterless constructor leaves it at -1.
    /// </summary>
    protected internal int индексСтрокиСделки = -1;

    public NoXMLStringer734WithRowIndex() : base() {}
    /// <summary>
    /// Reads the cell named by keyCell from the dynamic row at индексСтрокиСделки.
    /// </summary>
    protected string getCellValue(string keyCell) {
      return Data.getDynaRowCellValue(keyCell, this.индексСтрокиСделки);
    }
    /// <summary>
    /// Same lookup as getCellValue, with the result passed through ecranedString.
    /// </summary>
    protected string getEcranedCellValue(string keyCell) {
      string cellValue = Data.getDynaRowCellValue(keyCell, this.индексСтрокиСделки);
      return ecranedString(cellValue);
    }
    /// <summary>
    /// The row index is set before initThis is called, so initThis overrides read cells of this row
    /// rather than row -1.
    /// </summary>
    public NoXMLStringer734WithRowIndex(ExportData exportData, int индексСтрокиСделки) {
      this.индексСтрокиСделки = индексСтрокиСделки;
      this.initThis(exportData);
    }
  }
}

using DrasaVex.Client.Main.Common.Records;
using System.Xml.Serialization;
using XMLExport = DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
  /// <summary>
  /// Класс, реализующий логику выгрузки документов
  /// </summary>
  public class FileStringer1052 : XMLExport.FileStringerUT_UVKNRSD
  {
    protected new ExportData1052 Data { get { return _exportData as ExportData1052; } }

    public static FileStringer stringer1052(DocSlot aSlot, ExportingParams aExpParams)
    {
      Файл lFile = null;
      return NoXMLStringer.factory(ref lFile, new ExportData1052(aSlot, aExpParams));
    }
  }

  /// <summary>
  /// Класс реализует формирование файла-обмена в формате xml
  /// </summary>
  public class NoXMLStringer1052 : NoXMLStringer
  {
    protected new ExportData1052 Data { get { return _exportData as ExportData1052; } }
  }

  /// <summary>
  /// Корневой класс файла с декларацией
  /// </summary>
  public class Файл : FileStringer1052
  {
    private xmlInteger _номфайл;
    /// <summary>
    /// Идентификатор файла
    /// </summary>
    public xmlString ИдФайл { get { return xs(base.ИдФайл); } }

    /// <summary>
    /// Название и версия ПО создавшего файл обмена
    /// </summary>
    public xmlString ВерсПрог { get { return xs(Data == null ? string.Empty : Data.ВерсПрог); } }

    public xmlString ВерсФорм { get { return xs(Data == null ? string.Empty : Data.ВерсФорм); } }

    /// <summary>
    /// Идентификатор исходного файла
    /// </summary>
    public xmlString ИдФайлИсх { get { return ИдФайл; } }

    /// <summary>
    /// Идентификатор первичного файла
    /// </summary>
    public xmlString ИдФайлПерв { get { return ИдФайл; } }

    /// <summary>
    /// Общее количество файлов, созданных для отправки одному получателю.
    /// </summary>
    public xmlInteger КолФайл { get { return new xmlInteger(Data == null ? string.Empty : Data.КолФайл, "0"); } }

    /// <summary>
    /// Порядковый номер файла в группе, состоящей из КолФайл файлов.
    /// </summary>
    public xmlInteger НомФайл { get { return new xmlInteger(Data == null ? string.Empty : Data.НомФайл, "0"); } }

    protected override void fillAttribs()
    {
      AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
      AddAttrib("ИдФайл", ИдФайл);
      AddAttrib("ВерсПрог", ВерсПрог);
      AddAttrib("ВерсФорм", ВерсФорм);
      AddAttrib("ИдФайлИсх", ИдФайлИсх);
      AddAttrib("ИдФайлПерв", ИдФайлПерв);
      // КолФайл is written as an optional attribute, while НомФайл below uses the default flag.
      AddAttrib("КолФайл", КолФайл, false);
      AddAttrib("НомФайл", НомФайл);
    }

    private Документ _документ;
    /// <summary>
    /// Created lazily and cached, so repeated access returns the same element.
    /// </summary>
    public Документ Документ { get { return factory(ref _документ, Data); } }
    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // The document element is the only child of the root file element.
      addSubElement(Документ);
    }
  }

  public class Документ : NoXMLStringer1052
  {
    /// <summary>
    /// Код формы
    /// </summary>
    public xmlString КНД { get { return xs(Data == null ? string.Empty : Data.КНД); } }

    /// <summary>
    /// Дата формирования документа
    /// </summary>
    public xmlString ДатаДок { get { return xs(Data == null ? string.Empty : Data.ДатаДок); } }

    /// <summary>
    /// Отчетный год
    /// </summary>
    public string ОтчетГод { get { return Data == null ? string.Empty : Data.ОтчетГод; } }

    /// <summary>
    /// Код налогового органа
    /// </summary>
    public xmlString КодНО { get { return xs(Data == null ? string.Empty : Data.КодНО); } }

    /// <summary>
    /// Номер корректировки
    /// </summary>
    public xmlInteger НомКорр { get { return xint(Data == null ? string.Empty : Data.НомКорр); } }

    /// <summary>
    /// Код места представления документа
    /// </summary>
    public xmlString ПоМесту { get { return xs(Data == null ? string.Empty : Data.ПоМесту); } }

    protected override void fillAttribs()
    {
      AddAttrib("КНД", КНД);
      AddAttrib("ДатаДок", ДатаДок);
      AddAttrib("ОтчетГод", ОтчетГод, true);
      AddAttrib("КодНО", КодНО);
      AddAttrib("НомКорр", НомКорр);
      AddAttrib("ПоМесту", ПоМесту);
    }

    private СвНП _свнп;
    public СвНП СвНП { get { return factory(ref _свнп, Data); } }

    private Подписант _подписант;
    public Подписант Подписант { get { return factory(ref _подписант, Data); } }

    private УвКонтрСд _увконтрсд;
    public УвКонтрСд УвКонтрСд { get { return factory(ref _увконтрсд, Data); } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // Child order here fixes the element order in the output: taxpayer, signatory, then notice
      // body.
      addSubElement(СвНП);
      addSubElement(Подписант);
      addSubElement(УвКонтрСд);
    }
  }

  /// <summary>
  /// Налогоплательщик
  /// </summary>
  public class СвНП : NoXMLStringer1052
  {
    /// <summary>
    /// Код по ОКТМО
    /// </summary>
    private xmlString _октмо;
    public xmlString ОКТМО { get { return xs(Data == null ? string.Empty : Data.ОКТМО); } }

    /// <summary>
    /// Телефон НП
    /// </summary>
    private xmlString _тлф;
    public xmlString Тлф { get { return xs(Data == null ? string.Empty : Data.Тлф); } }

    /// <summary>
    /// Адрес электронной почты НП
    /// </summary>
    private xmlString _email;
    public xmlString Email { get { return xs(Data == null ? string.Empty : Data.Email); } }

    protected override void fillAttribs()
    {
      // Phone and e-mail are optional attributes; ОКТМО uses the default flag.
      this.AddAttrib(nameof(ОКТМО), ОКТМО);
      AddAttrib("Тлф", Тлф, false);
      // The attribute name contains a hyphen, so it cannot come from nameof like the others.
      AddAttrib("E-mail", Email, false);
    }


    private НПЮЛ _нпюл;
    /// <summary>
    /// Сведения о налогоплательщике - юридическом лице
    /// </summary>
    public НПЮЛ НПЮЛ { get { return factory(ref _нпюл, Data); } }

    private НПФЛ _нпфл;
    public НПФЛ НПФЛ { get { return factory(ref _нпфл, Data); } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // Exactly one of НПФЛ or НПЮЛ is added, chosen by whether the data describes an individual;
      // Data must be non-null here.
      if (Data.этоФизлицо()) { addSubElement(НПФЛ); }
      else { addSubElement(НПЮЛ); }
    }
  }

  /// <summary>
  /// Сведения о налогоплательщике - юридическом лице
  /// </summary>
  public class НПЮЛ : NoXMLStringer1052
  {
    /// <summary>
    /// Полное наименование организации
    /// </summary>
    public xmlString НаимОрг { get { return xs(Data == null ? string.Empty : Data.НаимОрг); } }

    /// <summary>
    /// ИНН организации
    /// </summary>
    public xmlString ИННЮЛ { get { return xs(Data == null ? string.Empty : Data.ИНН); } }

    /// <summary>
    /// КПП организации
    /// </summary>
    public xmlString КПП { get { return xs(Data == null ? string.Empty : Data.КПП); } }

    protected override void fillAttribs()
    {
      AddAttrib("НаимОрг", НаимОрг);
      AddAttrib("ИННЮЛ", ИННЮЛ);
      AddAttrib("КПП", КПП);
    }

    private СвРеоргЮЛ _свреоргюл;
    public СвРеоргЮЛ СвРеоргЮЛ { get { return factory(ref _свреоргюл, Data); } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // The reorganisation block is added only when the data reports a reorganisation.
      if (Data.СвРеоргЮЛ()) { addSubElement(СвРеоргЮЛ); }
    }
  }

  /// <summary>
  /// Сведения о реорганизации юридического лица
  /// Элемент присутствует только при заполнении файла юридическим лицом,
  /// которое образовано в результате реорганизации этой организации
  /// </summary>
  public class СвРеоргЮЛ : NoXMLStringer1052
  {
    /// <summary>
    /// Код формы реорганизации
    /// </summary>
    private xmlString _формреорг;
    public xmlString ФормРеорг { get { return xs(Data == null ? string.Empty : Data.ФормРеорг); } }

    /// <summary>
    /// ИНН реорганизованного юридического лица
    /// Признак чтения: необязательный
    /// </summary>
    private xmlString _иннюл;
    public xmlString ИННЮЛ { get { return xs(Data == null ? string.Empty : Data.РеоргИННЮЛ); } }

    /// <summary>
    /// КПП реорганизованного юридического лица
    /// Признак чтения: необязательный
    /// </summary>
    private xmlString _кпп;
    public xmlString КПП { get { return xs(Data == null ? string.Empty : Data.РеоргКПП); } }
   
    protected override void fillAttribs()
    {
      AddAttrib("ФормРеорг", ФормРеорг);
      // INN and KPP of the reorganised entity are optional; the form code is not.
      AddAttrib("ИННЮЛ", ИННЮЛ, false);
      AddAttrib("КПП", КПП, false);
    }
  }

  /// <summary>
  /// Сведения о налогоплательщике - физическом лице
  /// </summary>
  public class НПФЛ : NoXMLStringer1052
  {
    private ФИО _фио;
    public ФИО ФИО { get { return factory(ref _фио, Data); } }

    /// <summary>
    /// Built from the INN text rather than from the data object, and cached after the first call.
    /// </summary>
    public ИННФЛ ИННФЛ { get { return TextOnlyStringer.factory(ref _иннфл, Data.ИНН); } }
    private ИННФЛ _иннфл;

    private СвФЛ _свфл;
    public СвФЛ СвФЛ { get { return factory(ref _свфл, Data); } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // Name parts must be assigned before the element is added so the attributes are filled when
      // printed.
      ФИО.assign(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество );
      addSubElement(ФИО);
      // The individual's INN and the СвФЛ block are alternatives: СвФЛ is built and added only
      // when the INN text is empty.
      if (!string.IsNullOrEmpty(ИННФЛ.ToString())) { addSubElement(ИННФЛ); }
      else
      {
        initСвФЛ();
        addSubElement(СвФЛ);
      }
    }

    private void initСвФЛ()
    {
      // Birth details, citizenship and taxpayer status of the individual come from the sender
      // fields of Data.
      СвФЛ.assign(Data.флОтправительДатаРожд, Data.флОтправительМестоРожд, Data.флОтправительГражд, Data.флОтправительОКСМ, Data.флОтправительСтатусНП);
      // The identity document is filled from the sender's document code, series and number, issue
      // date and issuer.
      СвФЛ.УдЛичнФЛ.assign(Data.флОтправительКодВидДок, Data.флОтправительСерНомДок, Data.флОтправительДатаДок, Data.флОтправительВыдДок);
      // The foreign address reuses the same country code passed to СвФЛ above.
      СвФЛ.АдрИн.assign(Data.флОтправительОКСМ, Data.флОтправительАдрИн); 
    }

  }

  /// <summary>
  /// Тип для представления фамилии, имени и отчества физического лица
  /// </summary>
  public class ФИОТип : NoXMLStringer1052
  {
    public xmlString Фамилия { get { return _фамилия; } }
    private xmlString _фамилия;

    public xmlString Имя { get { return _имя; } }
    private xmlString _имя;

    public xmlString Отчество { get { return _отчество; } }
    private xmlString _отчество;

    protected override void fillAttribs()
    {
      this.AddAttrib(nameof(Фамилия), Фамилия);
      this.AddAttrib(nameof(Имя), Имя);
      // Patronymic is optional; surname and given name use the default flag.
      AddAttrib(nameof(Отчество), Отчество, false);
    }

    internal void assign(string фамилия, string имя, string отчество)
    {
      _фамилия = newString(фамилия);
      _имя = newString(имя);
      _отчество = newString(отчество);
    }
  }

  /// <summary>
  /// Фамилия, имя и отчество физического лица
  /// </summary>
  public class ФИО : ФИОТип
  {
  }
}

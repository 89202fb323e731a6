/*
 * Builds the nested elements that describe an individual filer and the signer. СвФЛ holds birth,
 * citizenship and status attributes, plus child nodes for the identity document and the foreign
 * address. Подписант reads the export data to decide whether to emit a name block and a
 * representative block. Values for СвФЛ, УдЛичнФЛ and АдрИн are pushed in through assign calls, as
 * НПФЛ.initСвФЛ does, and are not read inside their getters, so those getters return null until
 * assign has run. Each child node is created once by factory and cached in its backing field.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
  /// <summary>
  /// Has no members of its own. Its text comes from TextOnlyStringer.factory, which sets it from
  /// the INN string only when that string is non-empty.
  /// </summary>
  public class ИННФЛ : TextOnlyStringer
  {
  }

  public class СвФЛ : NoXMLStringer1052
  {
    private xmlString _датарожд;
    public xmlString ДатаРожд { get { return _датарожд; } }

    private xmlString _месторожд;
    public xmlString МестоРожд { get { return _месторожд; } }

    private xmlString _гражд;
    public xmlString Гражд { get { return _гражд; } }

    private xmlString _оксм;
    public xmlString ОКСМ { get { return _оксм; } }

    private xmlString _статуснп;
    public xmlString СтатусНП { get { return _статуснп; } }

    protected override void fillAttribs()
    {
      this.AddAttrib(nameof(ДатаРожд), ДатаРожд);
      this.AddAttrib(nameof(МестоРожд), МестоРожд);
      this.AddAttrib(nameof(Гражд), Гражд);
      this.AddAttrib(nameof(ОКСМ), ОКСМ);
      this.AddAttrib(nameof(СтатусНП), СтатусНП);
    }
 
    private УдЛичнФЛ _удличнфл;
    /// <summary>
    /// Created on first access and cached. Callers then fill it through УдЛичнФЛ.assign.
    /// </summary>
    public УдЛичнФЛ УдЛичнФЛ { get { return factory(ref _удличнфл, Data); } }
    
    private АдрИн _адрин;
    public АдрИн АдрИн { get { return factory(ref _адрин, Data); } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
    }

    /// <summary>
    /// The parameter names match the properties, so inside this method they refer to the incoming
    /// strings, not the getters. Each value is wrapped by xs before it is stored.
    /// </summary>
    public void assign(string ДатаРожд, string МестоРожд, string Гражд, string ОКСМ, string СтатусНП)
    {
      _датарожд = xs(ДатаРожд); _месторожд = xs(МестоРожд); _гражд = xs(Гражд); _оксм = xs(ОКСМ); _статуснп = xs(СтатусНП);
    }
  }

  /// <summary>
  /// Тип для представления серии и номера документа, удостоверяющего личность
  /// </summary>
  public class УдЛичнФЛТип : NoXMLStringer1052
  {
    private xmlString _кодвиддок;
    public xmlString КодВидДок { get { return _кодвиддок; } }

    private xmlString _серномдок;
    public xmlString СерНомДок { get { return _серномдок; } }

    private xmlString _датадок;
    public xmlString ДатаДок { get { return _датадок; } }

    private xmlString _выддок;
    public xmlString ВыдДок { get { return _выддок; } }

    protected override void fillAttribs()
    {
      this.AddAttrib(nameof(КодВидДок), КодВидДок);
      this.AddAttrib(nameof(СерНомДок), СерНомДок);
      this.AddAttrib(nameof(ДатаДок), ДатаДок);
      this.AddAttrib(nameof(ВыдДок), ВыдДок);
    }

    public void assign(string КодВидДок, string СерНомДок, string ДатаДок, string ВыдДок)
    {
      _кодвиддок = xs(КодВидДок); _серномдок = xs(СерНомДок); _датадок = xs(ДатаДок); _выддок = xs(ВыдДок);
    }
  }

  /// <summary>
  /// Сведения об удостоверении личности физического лица 
  /// </summary>
  public class УдЛичнФЛ : УдЛичнФЛТип
  {
  }

  public class АдрИнТип : NoXMLStringer1052
  {
    private xmlString _оксм;
    public xmlString ОКСМ { get { return _оксм; } }

    private xmlString _адринтекст;
    public xmlString АдрИнТекст { get { return _адринтекст; } }

    protected override void fillAttribs()
    {
      this.AddAttrib(nameof(ОКСМ), ОКСМ);
      this.AddAttrib(nameof(АдрИнТекст), АдрИнТекст);
    }

    public void assign(string ОКСМ, string АдрИнТекст)
    {
      _оксм = xs(ОКСМ); _адринтекст = xs(АдрИнТекст);
    }

    /// <summary>
    /// Reads both backing fields, so assign must have run first because the fields start out null.
    /// The result is true only when the country code and the address text are both empty.
    /// </summary>
    public bool isEmpty 
    {
      get { return ОКСМ.isEmpty && АдрИнТекст.isEmpty; }
    }
  }

  /// <summary>
  /// Адрес места жительства за пределами РФ в текстовом формате
  /// </summary>
  public class АдрИн : АдрИнТип
  {
  }

  /// <summary>
  /// Подписант
  /// </summary>
  public class Подписант : NoXMLStringer1052
  {
    /// <summary>
    /// Признак подписанта - 1/2 - налогоплательщик/представитель
    /// </summary>
    public xmlString ПрПодп { get { return xs(Data.ПрПодп); } }

    protected override void fillAttribs()
    {
      this.AddAttrib(nameof(ПрПодп), ПрПодп);
    }

    private ФИО _фио;
    public ФИО ФИО
    {
      get
      {
        // The name is taken from the signer fields of Data only when the element is first created.
        // Later reads return the cached instance without looking at Data again.
        if (_фио == null)
        {
          factory(ref _фио, Data);
          _фио.assign(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
        }
        return _фио;
      }
    }

    private СвПред _свпред;
    public СвПред СвПред { get { return factory(ref _свпред, Data); } }

    /// <summary>
    /// True when the surname or the first name is non-empty. A patronymic alone does not make the
    /// name block appear.
    /// </summary>
    private bool showФИО { get { return !string.IsNullOrEmpty(Data.ПодписантФамилия) || !string.IsNullOrEmpty(Data.ПодписантИмя); } }

    /// <summary>
    /// The &amp;&amp; binds tighter than ||, so this is "2" OR (ПрПодп non-empty AND НаимДок
    /// non-empty). With ПрПодп "2" and an empty НаимДок it gives true. With "1" and a filled
    /// НаимДок it gives true. With "1" and an empty НаимДок it gives false.
    /// </summary>
    private bool showСвПред { get { return "2".Equals(ПрПодп.ToString()) || !string.IsNullOrEmpty(ПрПодп.ToString()) && !string.IsNullOrEmpty(Data.ПредставительНаимДок); } }

    protected override void initThis(ExportData exportData)
    {
      base.initThis(exportData);
      // The ФИО getter runs as an argument whatever the flag is. So the name element is created
      // and filled even when it is not shown.
      addSubElement(showФИО, ФИО);
      addSubElement(showСвПред, СвПред);
    }
  }

  /// <summary>
  /// Сведения о представителе
  /// </summary>
  public class СвПред : NoXMLStringer1052
  {
    /// <summary>
    /// Наименование документа, подтверждающего полномочия представителя
    /// </summary>
    public xmlString НаимДок { get { return xs(Data.ПредставительНаимДок); } }

    protected override void fillAttribs()
    {
      this.AddAttrib(nameof(НаимДок), НаимДок);
    }
  }
}

/*
 * Holds one notification entry of the NDFL form (document type, number, issue date and tax office
 * number) as a child record whose properties are registered once and read or written through
 * backing fields with GetProperty and SetProperty. A static constructor sets up the cell display
 * rules and makes the computed short type name follow DocType. Duplicate copies the four stored
 * values into a new record, and AddToHasher feeds the same four values to a field hasher.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Csla.Serialization;
using CoreLab = DrasaVex.CoreLib;
using Dom = DrasaVex.Domain;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.Dicts;

using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
  /// <summary>
  /// Информация Уведомления о подтверждении налогового вычета и начислении социального налогового вычета
  /// (uni_ndfl_v13.fxml: /Файл/Элемент/НДФЛ2/НДФЛ2/ДатаВремя/НомерДатаКодНО/УвК/ПДВыч/СоцВычету)
  /// </summary>
  internal class NotifRec : SDChildRecord<NotifRec>, IFieldsHasheable
  {
    #region Properties

    #region DocType
    
    private Dicts.EnNdflNotifType fDocType;
    
    /// <summary>
    /// Тип документа
    /// (узел: uni_ndfl_v13.fxml:УвК[ПДВыч/СоцВычету])
    ///<summary/>
    public static OiPropertyInfo<Dicts.EnNdflNotifType> PDocType = 
      RegisterProperty<Dicts.EnNdflNotifType>(x => x.DocType, "Тип документа");
    public Dicts.EnNdflNotifType DocType
    {
      get { return GetProperty<Dicts.EnNdflNotifType>(PDocType, ref fDocType); }
      set { SetProperty<Dicts.EnNdflNotifType>(PDocType, ref fDocType, value); }
    }
    #endregion
    #region Number
    
    private string fNumber;
    
    /// <summary>
    /// Номер документа
    /// (атрибут: uni_ndfl_v13.fxml:УвК[@НомерФайл])
    ///<summary/>
    public static OiPropertyInfo<string> PNumber = 
      RegisterProperty<string>(x => x.Number, "Номер документа");
    public string Number
    {
      get { return GetProperty(PNumber, ref fNumber); }
      set { SetProperty(PNumber, ref fNumber, value); }
    }
    #endregion
    #region IssueDate
    
    private DateTime? fIssueDate;
    
    /// <summary>
    /// Дата документа
    /// (атрибут: uni_ndfl_v13.fxml:УвК[@ДатаФайл])
    ///<summary/>
    public static OiPropertyInfo<DateTime?> PIssueDate = 
      RegisterProperty<DateTime?>(x => x.IssueDate, "Дата документа");
    public DateTime? IssueDate
    {
      get { return GetProperty<DateTime>(PIssueDate, ref fIssueDate); }
      set { SetProperty<DateTime>(PIssueDate, ref fIssueDate, value); }
    }
    #endregion
    #region ImnsNum
    
    private string fImnsNum;
    
    /// <summary>
    /// Номер ИФНС
    /// (атрибут: uni_ndfl_v13.fxml:УвК[@ИдИФНС])
    ///<summary/>
    public static OiPropertyInfo<string> PImnsNum = 
      RegisterProperty<string>(x => x.ImnsNum, "Номер ИФНС");
    public string ImnsNum
    {
      get { return GetProperty(PImnsNum, ref fImnsNum); }
      set { SetProperty(PImnsNum, ref fImnsNum, value); }
    }
    #endregion
    
    /// <summary>
    /// Flagged read-only and calculable: it has no setter or backing field and is recomputed from
    /// DocType on every read.
    /// </summary>
    public static OiPropertyInfo<string> PDocTypeShortName =
      RegisterProperty<string>(x => x.DocTypeShortName, OiPropertyFlags.ReadOnly | OiPropertyFlags.Calculable, "Тип документа");
    public string DocTypeShortName
    {
      get
      {
        // Looks up the dictionary entry for the current DocType; if the lookup returns null, the
        // property yields null instead of throwing.
        NdflDicts.NotifDictItem item = NdflDicts.GetNotifByID(DocType);
        return item == null ? (string)null : item.ShortName;
      }
    }
    #endregion
    #region Валидация

    /// <summary>
    /// Runs once per type before first use, so the cell rules and the dependency are registered
    /// once and shared by every instance.
    /// </summary>
    static NotifRec()
    {
      // Устанавливаем правила отображения ячеек
      SetCellRules(GetCellRules());
      BuildDependencies();
    }

    #endregion


    #region Методы

    /// <summary>
    /// Only the four stored values are copied, through the normal setters. DocTypeShortName needs
    /// no copy because it is derived from DocType.
    /// </summary>
    public NotifRec Duplicate()
    {
      var result = new NotifRec
        {
          DocType = DocType,
          Number = Number,
          IssueDate = IssueDate,
          ImnsNum = ImnsNum,
        };
      return result;
    }

    protected static List<PropertyToCellRule> GetCellRules()
    {
      // Binds each editable property to its cell key. DocType uses an enum rule with no extra
      // options, IssueDate a date rule, and the rest string rules. The computed short name gets no
      // rule here.
      List<PropertyToCellRule> result = new List<PropertyToCellRule>
      {
        Rule_Enum<Dicts.EnNdflNotifType>(PDocType, Dom.Enums.PfrKey.NdflShNotifDocType, CellRuleOptions.None),
        Rule_String(PNumber, Dom.Enums.PfrKey.NdflShNotifNumber),
        Rule_Date(PIssueDate, Dom.Enums.PfrKey.NdflShNotifIssueDate),
        Rule_String(PImnsNum, Dom.Enums.PfrKey.NdflShNotifImnsNum),
      };
      return result;
    }

    protected static void BuildDependencies()
    {
      // Registers DocTypeShortName as dependent on DocType, so a change to the type also covers
      // the derived name.
      RegisterDependency_OnChangeMasterProperty(PDocTypeShortName,  PDocType);
    }

    /// <summary>
    /// Feeds the fields in a fixed order (type, number, date, tax office), so reordering or adding
    /// fields changes what the hasher receives for the same record.
    /// </summary>
    void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
    {
      aHasher.AddEnum<Dicts.EnNdflNotifType>(this.DocType);
      aHasher.Add(this.Number);
      aHasher.Add(this.IssueDate);
      aHasher.Add(this.ImnsNum);
    }
    #endregion
  }
}

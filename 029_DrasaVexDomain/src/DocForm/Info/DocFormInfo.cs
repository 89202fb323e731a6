using System;
using System.Xml.Serialization;

using Csla;

using DrasaVex.Domain.DocForm.Criteria;

namespace DrasaVex.Domain.DocForm.Info
{
  #region DocFormInfo
  /// <summary>
  /// Документы. Свойства.
  /// </summary>
  [Serializable]
  [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocForm.Info.DocFormInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
  public class DocFormInfo : ReadOnlyBase<DocFormInfo>
  {
    #region Properties

    #region Id

    /// <summary>
    /// Код записи.
    /// </summary>
    public static readonly PropertyInfo<Guid?> IdProperty = RegisterProperty<Guid?>(c => c.Id);

    /// <summary>
    /// Код записи.
    /// </summary>
    /// <value>Идентификатор записи.</value>
    public Guid? Id
    {
      get
      {
        // Id is the only property read with ReadProperty, which skips the CSLA authorization check
        // that GetProperty applies to every other getter here.
        return ReadProperty(IdProperty);
      }
    }

    #endregion

    #region DocTypeName

    /// <summary>
    /// Тип документа.
    /// </summary>
    public static readonly PropertyInfo<string> DocTypeNameProperty = RegisterProperty<string>(c => c.DocTypeName);
    /// <summary>
    /// Тип документа.
    /// </summary>
    /// <value>Короткое наименование документа.</value>
    public string DocTypeName
    {
      get
      {
        // Nothing in CreateInfo or InitInfo loads DocTypeName, so after those calls it keeps its
        // default until some other loader fills it.
        return GetProperty(DocTypeNameProperty);
      }

    }

    #endregion

    #region ShortName


    /// <summary>
    /// Короткое имя.
    /// </summary>
    public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);

    /// <summary>
    /// Короткое имя.
    /// </summary>
    /// <value></value>
    public string ShortName
    {
      get
      {
        // ShortName, like DocTypeName, RegularName, Description, Knd and ScaleIndex, is never set
        // by InitInfo, so an object made by CreateInfo returns the default here.
        return GetProperty(ShortNameProperty);
      }

    }
    #endregion

    #region RegularName

    /// <summary>
    /// Регулярное выражение
    /// </summary>
    public static readonly PropertyInfo<string> RegularNameProperty = RegisterProperty<string>(c => c.RegularName);

    /// <summary>
    /// Регулярное выражение.
    /// </summary>
    /// <value></value>
    public string RegularName
    {
      get
      {
        return GetProperty(RegularNameProperty);
      }

    }
    #endregion

    #region Description


    /// <summary>
    /// Описание.
    /// </summary>
    public static readonly PropertyInfo<string> DescriptionProperty = RegisterProperty<string>(c => c.Description);

    /// <summary>
    /// Описание.
    /// </summary>
    /// <value></value>
    public string Description
    {
      get
      {
        return GetProperty(DescriptionProperty);
      }

    }
    #endregion

    #region FormNum


    /// <summary>
    /// формат.
    /// </summary>
    public static readonly PropertyInfo<int> FormNumProperty = RegisterProperty<int>(c => c.FormNum);

    /// <summary>
    /// формат.
    /// </summary>
    /// <value></value>
    public int FormNum
    {
      get
      {
        // FormNum is the only property with an in-place change path: AlterFormNum rewrites it
        // after load.
        return GetProperty(FormNumProperty);
      }

    }
    #endregion

    #region BeginDate

    /// <summary>
    /// Начальная дата действия.
    /// </summary>
    public static readonly PropertyInfo<DateTime?> BeginDateProperty = RegisterProperty<DateTime?>(c => c.BeginDate);

    /// <summary>
    /// Начальная дата действия.
    /// </summary>
    /// <value></value>
    public DateTime? BeginDate
    {
      get
      {
        // BeginDate and EndDate are nullable, and the shown code enforces no ordering between
        // them, so callers must handle either one missing and must not assume BeginDate precedes
        // EndDate.
        return GetProperty(BeginDateProperty);
      }
    }

    #endregion

    #region EndDate

    /// <summary>
    /// Конечная дата действия.
    /// </summary>
    public static readonly PropertyInfo<DateTime?> EndDateProperty = RegisterProperty<DateTime?>(c => c.EndDate);

    /// <summary>
    /// Конечная дата действия.
    /// </summary>
    /// <value></value>
    public DateTime? EndDate
    {
      get
      {
        return GetProperty(EndDateProperty);
      }
    }

    #endregion

    #region DocTypeId

    /// <summary>
    /// Код типа документа.
    /// </summary>
    public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);

    /// <summary>
    /// Код типа документа.
    /// </summary>
    /// <value></value>
    public Guid DocTypeId
    {
      get
      {
        // The backing property is a non-nullable Guid while InitInfo receives Guid?; a null
        // docTypeId reaching LoadProperty has to be converted by CSLA, and the code here does not
        // guard against it.
        return GetProperty(DocTypeIdProperty);
      }
    }

    #endregion

    #region Knd

    /// <summary>
    /// Код типа документа.
    /// </summary>
    public static readonly PropertyInfo<string> KndProperty = RegisterProperty<string>(c => c.Knd);

    /// <summary>
    /// Код типа документа.
    /// </summary>
    /// <value></value>
    public string Knd
    {
      get
      {
        // Knd is registered with the same summary as DocTypeId but is a separate string value;
        // InitInfo never loads it.
        return GetProperty(KndProperty);
      }
    }

    #endregion

    #region CanCorrect

    /// <summary>
    /// Может ли быть признан корректирующим.
    /// </summary>
    public static readonly PropertyInfo<bool> CanCorrectProperty = RegisterProperty<bool>(c => c.CanCorrect);

    /// <summary>
    /// Может ли быть признан корректирующим.
    /// </summary>
    /// <value></value>
    public bool CanCorrect
    {
      get
      {
        return GetProperty(CanCorrectProperty);
      }
    }

    #endregion

    #region CanInstantiate

    /// <summary>
    /// Признак возможности создания экземпляра.
    /// </summary>
    public static readonly PropertyInfo<bool> CanInstantiateProperty = RegisterProperty<bool>(c => c.CanInstantiate);

    /// <summary>
    /// Признак возможности создания экземпляра.
    /// </summary>
    /// <value></value>
    public bool CanInstantiate
    {
      get
      {
        return GetProperty(CanInstantiateProperty);
      }
    }

    #endregion
    #region IsAccumulable

    /// <summary>
    /// Является ли декл. накапливаемой
    /// </summary>
    public static readonly PropertyInfo<bool> IsAccumulableProperty = RegisterProperty<bool>(c => c.IsAccumulable);

    /// <summary>
    /// Является ли декл. накапливаемой.
    /// </summary>
    /// <value></value>
    public bool IsAccumulable
    {
      get
      {
        return GetProperty(IsAccumulableProperty);
      }
    }

    #endregion

    #region ExportFormatType

    /// <summary>
    /// Тип экспортируемого документа.
    /// </summary>
    public static readonly PropertyInfo<string> ExportFormatTypeProperty = RegisterProperty<string>(c => c.ExportFormatType);

    /// <summary>
    /// Тип экспортируемого документа.
    /// </summary>
    /// <value></value>
    public string ExportFormatType
    {
      get
      {
        return GetProperty(ExportFormatTypeProperty);
      }
    }

    #endregion

    #region AltName

    /// <summary>
    /// Альтернативное наименование.
    /// </summary>
    public static readonly PropertyInfo<string> AltNameProperty = RegisterProperty<string>(c => c.AltName);

    /// <summary>
    /// Альтернативное наименование.
    /// </summary>
    /// <value></value>
    public string AltName
    {
      get
      {
        // AltName is one of the two properties that can change after load, through AlterAltName.
        return GetProperty(AltNameProperty);
      }
    }

    #endregion

    #region AttachmentsSet

    /// <summary>
    /// Назначение набора вложений для доп. информации к документу.
    /// </summary>
    public static readonly PropertyInfo<int> AttachmentsSetProperty = RegisterProperty<int>(c => c.AttachmentsSet);

    /// <summary>
    /// Назначение набора вложений для доп. информации к документу.
    /// </summary>
    /// <value></value>
    public int AttachmentsSet
    {
      get
      {
        return GetProperty(AttachmentsSetProperty);
      }
    }

    #endregion

    #region ScatterToDocTypeId

    /// <summary>
    /// Код типа разнесения
    /// </summary>
    public static readonly PropertyInfo<Guid?> ScatterToDocTypeIdProperty = RegisterProperty<Guid?>(c => c.ScatterToDocTypeId);

    /// <summary>
    /// Код типа разнесения
    /// </summary>
    /// <value></value>
    public Guid? ScatterToDocTypeId
    {
      get
      {
        return GetProperty(ScatterToDocTypeIdProperty);
      }
    }

    #endregion

    #region ScaleIndex

    /// <summary>
    /// Индекс сортировки
    /// </summary>
    public static readonly PropertyInfo<int> ScaleIndexProperty = RegisterProperty<int>(c => c.ScaleIndex);

    /// <summary>
    /// Индекс сортировки
    /// </summary>
    /// <value></value>
    public int ScaleIndex
    {
      get
      {
        return GetProperty(ScaleIndexProperty);
      }
    }

    #endregion

    #region CanSignExecutor

    /// <summary>
    /// Может ли исполнитель подписывать данный документ
    /// </summary> 
    public static readonly PropertyInfo<bool> CanSignExecutorProperty = RegisterProperty<bool>(c => c.CanSignExecutor);

    /// <summary>
    /// Может ли исполнитель подписывать данный документ
    /// </summary>
    /// <value></value>
    public bool CanSignExecutor
    {
      get
      {
        return GetProperty(CanSignExecutorProperty);
      }
    }

    #endregion

    #region Disabled

    /// <summary>
    /// Запрет на действие
    /// </summary> 
    public static readonly PropertyInfo<bool> DisabledProperty = RegisterProperty<bool>(c => c.Disabled);

    /// <summary>
    /// Запрет на действие
    /// </summary>
    /// <value></value>
    public bool Disabled
    {
      get
      {
        return GetProperty(DisabledProperty);
      }
    }

    #endregion

    #region XmlFormatDate

    /// <summary>
    /// В IDss_ дата формата XML
    /// </summary>   
    public static readonly PropertyInfo<DateTime?> XmlFormatDateProperty = RegisterProperty<DateTime?>(c => c.XmlFormatDate);

    /// <summary>
    /// В IDss_ дата формата XML
    /// </summary>
    /// <value></value>
    public DateTime? XmlFormatDate
    {
      get
      {
        return GetProperty(XmlFormatDateProperty);
      }
    }

    #endregion

    #region XmlFormatScheme

    /// <summary>
    /// В IDss_ схема формата XML
    /// </summary>   
    public static readonly PropertyInfo<string> XmlFormatSchemeProperty = RegisterProperty<string>(c => c.XmlFormatScheme);

    /// <summary>
    /// В IDss_ схема формата XML
    /// </summary>
    /// <value></value>
    public string XmlFormatScheme
    {
      get
      {
        return GetProperty(XmlFormatSchemeProperty);
      }
    }

    #endregion

    #region XmlFormatVersion

    /// <summary>
    /// В IDss_ версия формата XML
    /// </summary>   
    public static readonly PropertyInfo<string> XmlFormatVersionProperty = RegisterProperty<string>(c => c.XmlFormatVersion);

    /// <summary>
    /// В IDss_ версия формата XML
    /// </summary>
    /// <value></value>
    public string XmlFormatVersion
    {
      get
      {
        return GetProperty(XmlFormatVersionProperty);
      }
    }

    #endregion

    #region DocFormReceiverId

    /// <summary>
    /// Код форматно-логического контроля
    /// </summary>   
    public static readonly PropertyInfo<int?> DocFormReceiverIdProperty = RegisterProperty<int?>(c => c.DocFormReceiverId);

    /// <summary>
    /// Код форматно-логического контроля
    /// </summary>
    /// <value></value>
    public int? DocFormReceiverId
    {
      get
      {
        // Nullable so that a form with no receiver code can be told apart from code 0.
        return GetProperty(DocFormReceiverIdProperty);
      }
    }

    #endregion

    #endregion

    #region Members

    /// <summary>
    /// Создает информацию о типе документа на основе информации из базы данных
    /// </summary>
    /// <param name="id">Идентификатор записи</param>
    /// <param name="docTypeId">Код типа документа</param>
    /// <param name="beginDate">Начальная дата действия формата</param>
    /// <param name="endDate">Конечная дата действия формата</param>
    /// <param name="docFormNum">Номер версии формата документа</param>
    /// <param name="canCorrect">Признак: может ли быть признан корректирующим</param>
    /// <param name="canInstataniate">Признак возможности создания экземпляра</param>
    /// <param name="exportFormatType">Тип экспортируемого документа</param>
    /// <param name="altName">Альтернативное наименование для данного формата документа</param>
    /// <param name="scatterToDocTypeId">Идентификатор типа разнесения (ссылается на DocType.Id)</param>
    /// <param name="attachmentsSet">Назначение набора вложений для доп. информации к документу</param>
    /// <param name="disabled">Запрет на действие</param>
    /// <param name="canSignExecutor">Подписывание исполнителем</param>
    /// <param name="docFormReceiverId">Код ФЛК</param>
    /// <param name="xmlFormatDate">В IDss_ дата формата XML</param>
    /// <param name="xmlFormatScheme">В IDss_ схема формата XML</param>
    /// <param name="xmlFormatVersion">В IDss_ версия формата XML</param>
    /// <returns>Информация о типе документа</returns>
    public static DocFormInfo CreateInfo(Guid? id, Guid? docTypeId, DateTime? beginDate, DateTime? endDate, int docFormNum, bool canCorrect, bool canInstataniate, string exportFormatType, string altName, Guid? scatterToDocTypeId, int attachmentsSet, bool disabled, bool canSignExecutor, int? docFormReceiverId, DateTime? xmlFormatDate, string xmlFormatScheme, string xmlFormatVersion)
    {
      // The parameterless constructor is used directly; the object is filled only through
      // InitInfo, not through the data portal.
      DocFormInfo info = new DocFormInfo();
      // All loading goes through InitInfo so that a data loader can also fill an existing instance
      // with the same field mapping.
      InitInfo(info, id, docTypeId, beginDate, endDate, docFormNum, canCorrect, canInstataniate, exportFormatType, altName, scatterToDocTypeId, attachmentsSet, disabled, canSignExecutor, docFormReceiverId, xmlFormatDate, xmlFormatScheme, xmlFormatVersion);
      return info;
    }

    /// <summary>
    /// Инициализация информации о документе.
    /// </summary>
    /// <param name="nfo">Информация о документах.</param>
    /// <param name="id">Код записи.</param>
    /// <param name="docTypeId">Код типа документа.</param>
    /// <param name="beginDate">Начальная дата действия.</param>
    /// <param name="endDate">Конечная дата действия.</param>
    /// <param name="docFormNum">Номер формата.</param>
    /// <param name="canCorrect">Может ли быть признан корректирующим.</param>
    /// <param name="canInstataniate">Признак возможности создания экземпляра.</param>
    /// <param name="exportFormatType">Тип экспортируемого документа.</param>
    /// <param name="altName">Альтернативное наименование.</param>
    /// <param name="scatterToDocTypeId">Код типа разнесения</param>
    /// <param name="attachmentsSet">Назначение набора вложений для доп. информации к документу</param>
    /// <param name="disabled">Запрет на действие</param>
    /// <param name="canSignExecutor">Подписывание исполнителем</param>
    /// <param name="docFormReceiverId">Код ФЛК</param>
    /// <param name="xmlFormatDate">В IDss_ дата формата XML</param>
    /// <param name="xmlFormatScheme">В IDss_ схема формата XML</param>
    /// <param name="xmlFormatVersion">В IDss_ версия формата XML</param>
    public static void InitInfo(DocFormInfo nfo, Guid? id, Guid? docTypeId, DateTime? beginDate, DateTime? endDate, int docFormNum, bool canCorrect, bool canInstataniate, string exportFormatType,
     string altName, Guid? scatterToDocTypeId, int attachmentsSet, bool disabled,
        bool canSignExecutor, int? docFormReceiverId, DateTime? xmlFormatDate, string xmlFormatScheme, string xmlFormatVersion)
    {
      // LoadProperty bypasses authorization, rules and change tracking, which is the only way a
      // read-only object can be filled.
      nfo.LoadProperty(IdProperty, id);
      nfo.LoadProperty(DocTypeIdProperty, docTypeId);
      nfo.LoadProperty(BeginDateProperty, beginDate);
      nfo.LoadProperty(EndDateProperty, endDate);
      // The docFormNum parameter is stored under FormNumProperty; the names differ but it is the
      // same value.
      nfo.LoadProperty(FormNumProperty, docFormNum);
      nfo.LoadProperty(CanCorrectProperty, canCorrect);
      nfo.LoadProperty(CanInstantiateProperty, canInstataniate);
      nfo.LoadProperty(ExportFormatTypeProperty, exportFormatType);
      nfo.LoadProperty(AltNameProperty, altName);
      nfo.LoadProperty(ScatterToDocTypeIdProperty, scatterToDocTypeId);
      nfo.LoadProperty(AttachmentsSetProperty, attachmentsSet);
      nfo.LoadProperty(DisabledProperty, disabled);
      nfo.LoadProperty(CanSignExecutorProperty, canSignExecutor);
      nfo.LoadProperty(DocFormReceiverIdProperty, docFormReceiverId);
      nfo.LoadProperty(XmlFormatDateProperty, xmlFormatDate);
      nfo.LoadProperty(XmlFormatSchemeProperty, xmlFormatScheme);
      nfo.LoadProperty(XmlFormatVersionProperty, xmlFormatVersion);
    }

    /// <summary>
    /// Изменить номер формата декларации.
    /// </summary>
    /// <param name="newFormNum">Новый номер формата декларации.</param>
    public void AlterFormNum(int newFormNum)
    {
      // The value is written only when it differs, so passing the current number changes nothing.
      if (newFormNum != FormNum)
      {
        // LoadProperty is used because ReadOnlyBase has no public setter; the change is local to
        // this instance and is never saved.
        LoadProperty(FormNumProperty, newFormNum);
      }
    }

    /// <summary>
    /// Изменить альтернативное имя формата.
    /// </summary>
    /// <param name="newAltName">Альтернативное имя формата.</param>
    public void AlterAltName(string newAltName)
    {
      // string.Equals is ordinal and treats two nulls as equal, so null to null is a no-op while
      // null to empty still writes.
      if (!string.Equals(newAltName, AltName))
      {
        // As with FormNum, this edits only the in-memory copy and persists nothing.
        LoadProperty(AltNameProperty, newAltName);
      }
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Получить информацию о форматах документа.
    /// </summary>
    /// <param name="docFormNo">Номер версии формата</param>
    /// <returns>Информация о типе документа</returns>
    public static DocFormInfo GetDocFormInfo(int docFormNo)
    {
      // The criteria carries the number as a string, so the value is formatted with the current
      // culture; for an int this gives plain digits, for example 5 becomes "5".
      return DataPortal.Fetch<DocFormInfo>(new DocFormByFormNumCriteria(docFormNo.ToString()));
    }

    #endregion
  }
  #endregion
}

using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.ReportStreamFinZ.Info {

  /// <summary>
  /// Информация о потоке и созданных для него документах
  /// </summary>
  [Serializable]
  public class ReportStreamFinZInfo : Csla.ReadOnlyBase<ReportStreamFinZInfo> {

    /// <summary>
    /// All properties are read-only; values enter only through LoadProperty, never through setters.
    /// </summary>
    public static readonly Csla.PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
    /// <summary>
    /// Id потока
    /// </summary>
    public Guid  Id {
      get { return GetProperty(IdProperty); }
    }

    public static readonly Csla.PropertyInfo<String> propStreamName = RegisterProperty<String>(c => c.StreamName);
    /// <summary>
    /// Название потока
    /// </summary>
    public String StreamName {
      get { return GetProperty(propStreamName); }
    }

    public static readonly Csla.PropertyInfo<String> propStreamKpp = RegisterProperty<String>(c => c.StreamKpp);
    /// <summary>
    /// КПП потока
    /// </summary>
    public String StreamKpp {
      get { return GetProperty(propStreamKpp); }
    }

    public static readonly Csla.PropertyInfo<string> TaxPayerInnProperty = RegisterProperty<string>(c => c.TaxPayerInn);
    /// <summary>
    /// ИНН
    /// </summary>
    public string TaxPayerInn {
      get { return GetProperty(TaxPayerInnProperty); }
    }

    public static readonly Csla.PropertyInfo<string> TaxPayerKppProperty = RegisterProperty<string>(c => c.TaxPayerKpp);
    /// <summary>
    /// КПП
    /// </summary>
    public string TaxPayerKpp {
      get { return GetProperty(TaxPayerKppProperty); }
    }

    public static readonly Csla.PropertyInfo<string> TaxPayerNameFullProperty = RegisterProperty<string>(c => c.TaxPayerNameFull);
    /// <summary>
    /// Официальное/Фактическое название организации
    /// </summary>
    public string TaxPayerNameFull {
      get { return GetProperty(TaxPayerNameFullProperty); }
    }

    public static readonly Csla.PropertyInfo<string> TaxPayerNameShortProperty = RegisterProperty<string>(c => c.TaxPayerNameShort);
    /// <summary>
    /// Краткое наименование организации для юридического лица или фамилия Имя Отчество для физического лица.
    /// </summary>
    public string TaxPayerNameShort {
      get { return GetProperty(TaxPayerNameShortProperty); }
    }

    public static readonly Csla.PropertyInfo<string> OkvedProperty = RegisterProperty<string>(c => c.Okved);
    /// <summary>
    /// Код ОКВЭД
    /// </summary>
    public string Okved {
      get { return GetProperty(OkvedProperty); }
    }

    /// <summary>
    /// The list is held by reference in a CSLA property, so changes to it show through Docs.
    /// </summary>
    public static readonly Csla.PropertyInfo<IList<DocFinZInfo>> propDocs = RegisterProperty<IList<DocFinZInfo>>(c => c.Docs);
    /// <summary>
    /// Документы потока
    /// </summary>
    public IList<DocFinZInfo> Docs {
      get { return GetProperty(propDocs); }
    }

    /// <summary>
    /// Docs starts as an empty list rather than null, so a stream with no documents can be read
    /// without a null check.
    /// </summary>
    public ReportStreamFinZInfo() {
      // The list is mutable, so whoever fills it can append documents to it after construction.
      LoadProperty(propDocs, new List<DocFinZInfo>());
    }

    /// <summary>
    /// Hides the protected base LoadProperty so the fetch code outside the class can fill this
    /// read-only object property by property.
    /// </summary>
    public new void LoadProperty<T>(Csla.PropertyInfo<T> propNfo, T value) {
      base.LoadProperty(propNfo, value);
    }
  }
}

/*
 * Holds what was recognized about an import file: format identifiers, template numbers, the
 * reporting year and period, dates, fields prefixed Pfr and Fatca, and the last error.
 * GetPeriodEnd works out the last day of the reporting period from these fields, and Dump writes
 * the filled-in fields as text for diagnostics.
 */
using System;
using System.Text;
using DrasaVex.Client.Main.Export.ExtraImpExp.Import;
using DrasaVex.CoreLib;
using Snp.VSAX3.Contract.Xml.Schema;

namespace DrasaVex.Client.Main.Export.Recognizing {
public class RecognizedData {
  #region public:
  public int AccStreamType;
  public string LastError = "";

  public string Schema = "";
  public string FileID = "";
  public string Version = "";
  public string Knd = "";
  public string FormToken = "";

  public int ExchangeTemplateNum;
  public int MainTemplateNum;
  public FormatConcept Concept;
  public int Year;
  /// <summary>
  /// The value -1000 marks the period as unset; GetPeriodEnd uses the period only when the code is
  /// greater than this.
  /// </summary>
  public int PeriodCode = -1000;
  public int ByPlace;
  public FatcaConceptForm FatcaForm;
  public int EnsMonth;
  

  /// <summary>
  /// Starts as a non-null DateTime.MinValue. So when year and period are unset and nothing has
  /// assigned this field, GetPeriodEnd returns that value, not null.
  /// </summary>
  public DateTime? ReportDate = new DateTime();
  public DateTime? DocDate = null;
  public DateTime? NotifDate = null;

  public string RootName = "";
  
  public EnImportEngine ImportEngine;

  public string PfrFirstNodeName = "";
  public string PfrDocType = "";
  public string PfrSecondNodeName = "";
  public string PfrFormKind = "";

  public bool IsSubFile;
  public ExtraImport form3Importer;

  public string FatcaReportingPeriod = "";
  public int BigDocMainTemplateNum;

  public String OKUD = "";

  public DateTime? GetPeriodEnd() {
    DateTime? r = null;
    // If the period's bounds end at month 3 and Year is 2020, the result is Stuff.EndOfMonth(2020,
    // 3). When year and code are set but the conversion gives None or a last month of 0, the
    // result is null and ReportDate is not consulted.
    if (Year > 0 && PeriodCode > -1000) {
      var period = Dicts.Periods.ConvertExchangePeriodToB2WMonth(PeriodCode);
      if (period != Domain.Enums.B2WMonth.None) {
        int mFirst, mLast;
        Dicts.Periods.GetB2WMonthBounds(period, out mFirst, out mLast);
        if (mLast > 0) {
          r = Stuff.EndOfMonth(Year, mLast);
        }
      }
    } else if (ReportDate.HasValue) {
      r = ReportDate;
    }
    return r;
  }
  #endregion

  #region dump:
  public string Dump() {
    var S = new StringBuilder();
    if (!LastError.IsNullOrEmpty()) {
      S.AppendLine("*** LastError ***: " + LastError);
    }
    S.AppendLine("Concept: " + Concept.ToString());
    if (!Schema.IsNullOrEmpty()) { S.AppendLine("Schema: " + Schema); }
    if (!Version.IsNullOrEmpty()) { S.AppendLine("Version: [" + Version + "]"); }
    if (!Knd.IsNullOrEmpty()) { S.AppendLine("Knd: " + Knd); }
    if (!FileID.IsNullOrEmpty()) { S.AppendLine("FileID: " + FileID); }
    if (Year != 0) { S.AppendLine("Year: " + Year.ToString()); }
    // Only -1 suppresses this line, so the unset default -1000 is printed.
    if (PeriodCode != -1) { S.AppendLine("PeriodCode: " + PeriodCode.ToString()); }
    if (!FormToken.IsNullOrEmpty()) { S.AppendLine("FormToken: " + FormToken.ToString()); }
    if (!PfrFirstNodeName.IsNullOrEmpty()) {
      // PfrFirstNodeName is printed under the label PfrInventoryName.
      S.AppendLine("PfrInventoryName: " + PfrFirstNodeName);
    }
    if (!PfrDocType.IsNullOrEmpty()) {
      S.AppendLine("PfrDocType: " + PfrDocType);
    }
    if (!PfrFormKind.IsNullOrEmpty()) {
      S.AppendLine("PfrFormKind: " + PfrFormKind);
    }
    return S.ToString();
  }
  #endregion

}

}

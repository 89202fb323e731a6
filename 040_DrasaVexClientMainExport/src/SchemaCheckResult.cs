/*
 * Collects schema-check errors for one file and turns them into a report. VSAX errors are copied
 * into ErrorItem records whose Text joins the translated message with optional severity, path,
 * value and position parts. Critical errors keep their raw message and are also stored in
 * CriticalError. BuildLogReportText starts a report former, writes every item into it, ends it and
 * returns its text.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Enums;
using Snp.VSAX3.Contract.ExceptionHandling.B2NextExceptions;
using Snp.VSAX3.Contract.Xml.Linq;
using Snp.VSAX3.Contract.Xml.Schema;
using Snp.VSAX3.Contract.Xml.Schema.Schematron.Extensions;
namespace DrasaVex.Client.Main.Export {
public class SchemaCheckResult {
  public string FileName;
  public string SchemaFileName;
  public string CriticalError;

  public readonly List<ErrorItem> Errors = new List<ErrorItem>();

  public class ErrorItem {
    public string Message;
    public string MessageTranslated;
    public string CriticalCode;
    public string XPath;
    public string Value;
    public int LineNumber, LinePosition;
    public string Text;
    /// <summary>
    /// Fixed at Error for every item, so GetLevelName always gives the error label for items in
    /// this list.
    /// </summary>
    public ErrorLevel Level { 
      get { 
        return ErrorLevel.Error;
      } 
    }
  }

  internal void LogVsaxError(IVError aError) {
    var item = new ErrorItem
     {
       Message = aError.Message,
       CriticalCode = aError.CriticalCode, 
       XPath = aError.XPath,
       Value = aError.Value,
       LineNumber = aError.LineNumber,
       LinePosition = aError.LinePosition
     };
    item.MessageTranslated = VsaxMessagesTranslator.Translate(item.Message);
    item.Text =
      item.MessageTranslated.EndWith(".") +
      (string.IsNullOrEmpty(item.CriticalCode) ? "" : " Серьезность ошибки: " + item.CriticalCode + ".") +
      (string.IsNullOrEmpty(item.XPath) ? "" : " Путь: " + item.XPath + ".") +
      (string.IsNullOrEmpty(item.Value) ? "" : " Значение: " + item.Value + ".") +
      ((item.LineNumber == 0 && item.LinePosition == 0) ? "" : " Строка " + item.LineNumber + ", позиция " + item.LinePosition + " в XML-файле.");
    Errors.Add(item);
  }

  internal void AddCriticalError(string aMessage) {
    var item = new ErrorItem { Message = aMessage, Text = aMessage };
    Errors.Add(item);
    // Overwritten on each call, so CriticalError holds the latest critical message while Errors
    // keeps all of them in order.
    CriticalError = aMessage;
  }

  internal string BuildLogReportText(ExchangeReportFormat aFormat, Encoding aEncoding = null) {
    EnsureEpilogueAdded();
    ExchangeReportFormer x;
    // An explicit encoding is used only for HTML. For any other format, or when no encoding is
    // given, the factory chooses the former.
    if (aFormat == ExchangeReportFormat.Html && aEncoding != null) {
      x = new HtmlExchangeReportFormer(aEncoding);
    }
    else {
      x = ExchangeReportFormer.CreateReportFormer(aFormat);
    }
    // The former must be started before items are written and ended before Text is read.
    x.StartReport(ExchangeReportTheme.Check);
    WriteToReport(x);
    x.EndReport();
    return x.Text;
  }

  internal void WriteToReport(ExchangeReportFormer X) {
    // An empty list still produces a report, with a banner in place of items.
    if (Errors.Count == 0) {
      X.WriteEmptyListBanner("Ошибки или предупреждения отсутствуют.", true);
      return;
    }
    foreach (var item in Errors) {
      string s = item.Text;
      X.WriteError(item.Level, GetLevelName(item).EndWith("."), s);
    }
  }

  public void AddEpilogue() {
  }

  private void EnsureEpilogueAdded() {
  }

  private string GetLevelName(ErrorItem aItem) {
    string s;
    switch (aItem.Level) {
      case ErrorLevel.Warning: s = "Предупреждение"; break;
      case ErrorLevel.TechnologicalControl: s = "Ошибка"; break;
      case ErrorLevel.Error: s = "Ошибка"; break;
      case ErrorLevel.Critical: s = "Критический сбой"; break;
      default: s = ""; break;
    }
    return s;
  }


}

}

/*
 * Builds the text of an exchange report in a string buffer. The static factory picks a text or
 * HTML subclass by format. The subclass writes banners and errors through the protected Write and
 * WriteLine helpers, and the accumulated result is read through Text. Dispose clears the buffer,
 * so Text must be read before disposal.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export
  {

internal abstract class ExchangeReportFormer: IDisposable
  {
  private readonly ExchangeReportFormat fFormat;
  private readonly StringBuilder        fText = new StringBuilder();

                       public ExchangeReportTheme Theme;

  abstract internal void StartReport(ExchangeReportTheme aTheme);
  abstract internal void EndReport();
  abstract internal void WriteEmptyListBanner(string aText, bool aGood = false);
  abstract internal void WriteError(ErrorLevel aLevel, string aLevelName, string aMessage);
  abstract internal void WriteExportedDocBanner(string aDocIndo, bool aIsCompleted);
  abstract internal void WriteExportedFileBanner(string aTypeName, string aFileName, bool aIsCompleted);
  abstract internal void WriteImportedFilesBanner(List<ExchangeReportImportedFileInfo> aFiles, string aNavAnchor);
  abstract internal void WriteImportedFileSubBanner(string aTypeName, string aFileName, string aNavAnchor);
  abstract internal void WriteImportedMainFileBanner(string aTypeName, string aFileName, string aNavAnchor);
  abstract internal void WriteImportedSubFileBanner(string aTypeName, string aFileName, string aNavAnchor);
  abstract internal void WriteImportedSubjectsBanner(ExchangeSubjects aSubjects);
  abstract internal void WriteImportedToDocBanner(DocSlot aDoc);
  abstract internal void WriteImportedBadConclusionBanner(string aText);


  /// <summary>
  /// Formats other than Text and Html give null, so callers must check the result.
  /// </summary>
  internal static ExchangeReportFormer CreateReportFormer(ExchangeReportFormat aFormat)
    {
    switch (aFormat)
      {
      case ExchangeReportFormat.Text: return new TextExchangeReportFormer();
      case ExchangeReportFormat.Html: return new HtmlExchangeReportFormer();
      default: return null;
      }
    }

  internal ExchangeReportFormer(ExchangeReportFormat aFormat)
    {
    fFormat = aFormat;
    }

  /// <summary>
  /// Builds a new string from the buffer on each access.
  /// </summary>
  internal string Text            { get { return fText.ToString(); } }

  public   void   Dispose()       { fText.Clear(); }


  protected void Write(string aText)  { fText.Append(aText); }
  protected void Write(string aText, string aText2) { fText.Append(aText); fText.Append(aText2); }
  /// <summary>
  /// Appends the parts with no separator; the WriteLine variants add a line break only after the
  /// last part.
  /// </summary>
  protected void Write(params string[] aTexts) { foreach (string text in aTexts) fText.Append(text); }

  protected void WriteLine(string aText = "")  { fText.AppendLine(aText); }
  protected void WriteLine(params string[] aTexts) { foreach (string text in aTexts) fText.Append(text);
                                                     fText.AppendLine(); }

  /// <summary>
  /// True once any non-empty text has been appended.
  /// </summary>
  protected bool HasText() { return fText.Length > 0; }
  }



/// <summary>
/// Type name and file name of one imported file, passed in a list to WriteImportedFilesBanner.
/// </summary>
internal class ExchangeReportImportedFileInfo
  {
  public string TypeName, FileName;

 public ExchangeReportImportedFileInfo()
  {
  }
  }




  } // namespace

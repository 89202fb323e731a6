/*
 * Opens an Excel workbook read-only, and logs and returns null instead of throwing when the file
 * cannot be opened or parsed. The first overload copies the whole file into memory and closes the
 * file at once, so the document does not hold the file. The second keeps the FileStream open and
 * hands it back for the caller to dispose.
 */
using DocumentFormat.OpenXml.Packaging;
using NLog;
using System;
using System.IO;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Exchange.Excel.Common
{
  public static class ExcelImporter
  {
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public static SpreadsheetDocument TryOpenXlDocument(string xlFileMame)
    {
      SpreadsheetDocument doc = null;
      try
      {
        using (FileStream stream = new FileStream(xlFileMame, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          MemoryStream ms = new MemoryStream();
          stream.CopyTo(ms);
          ms.Position = 0;
          doc = SpreadsheetDocument.Open(ms, false);
        }
      }
      catch (Exception ex)
      {
        errorToLogger(ex, xlFileMame);
      }
      return doc;
    }

    public static SpreadsheetDocument TryOpenXlDocument(string xlFileMame, out FileStream fs)
    {
      fs = null;
      SpreadsheetDocument doc = null;
      try
      {
        fs = new FileStream(xlFileMame, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        doc = SpreadsheetDocument.Open(fs, false);
      }
      catch (Exception ex)
      {
        // If the stream opened but parsing failed, fs stays set while null is returned.
        errorToLogger(ex, xlFileMame);
      }
      return doc;
    }

    private static void errorToLogger(Exception ex, string fName)
    {
      _logger.Error(ex, "Ошибка  доступа к Excel-файлу " + fName, new object[0]);
    }
  }
}


using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.DataManager;
using Microsoft.Practices.ObjectBuilder2;


namespace DrasaVex.Client.Exchange.Excel.Templates.MGK {
  /// <summary>
  /// Импорт файлов МГК
  /// </summary>
  public abstract class MGK : Common.TemplateImporter {
    /// <summary>
    /// Returns null when the file cannot be opened, the format is rejected or the dialog is
    /// cancelled; otherwise it returns the result of execute, or false after a format error.
    /// </summary>
    static public bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog) {
      // docFormNum must be numeric or int.Parse throws; form 728 is imported with a fixed active
      // key.
      int iDocFormNum = int.Parse(Rp.docFormNum);
      if (iDocFormNum == 728) {
        Rp.activeKey = "020000000000";
      }
 
      bool? res = null;

      FileStream fs;
      SpreadsheetDocument doc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out fs);
  
      if (doc != null && fs != null && fs.CanRead) {
        MGK импорт = null;
        switch (iDocFormNum) {
          case 728:
            импорт = new Stranov728(doc, Rp);
            break;
          case 727:
            импорт = new Uvedom727(doc, Rp);
            break;
        }

        // Only forms 727 and 728 create an importer; any other number leaves it null here.
        if (импорт != null && импорт.formatIsValid()) {
          DialogSetting dlgSetting = new DialogSetting {
            xlFileName = Rp.fileNames.First(),
            OwnerForm = Rp.mainMenuForm,
          };
          импорт.assignDialogSetting(dlgSetting);
          if (importDialog(dlgSetting)) {
            импорт.getFromDialogSetting(dlgSetting);
            try {
            // The format is checked again because the dialog may have changed the sheet
            // descriptors.
            res = импорт.formatIsValid();
            if (res.Value)
              res = импорт.execute();
            else
              FormatErrorMSG(Rp);
            } finally {
               // The file stream and document are disposed here after the dialog was accepted;
               // the other paths dispose them below.
               fs.Dispose();
               doc.Dispose();
            }
          }
        }

        if (res == null) {
          fs.Dispose();
          doc.Dispose();
        }
      }
      return res;
    }

    public MGK(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {
    }

    /// <summary>
    /// Страницы с таблицами 
    /// </summary>
    /// <param name="descIdx"></param>
    /// <param name="crts"></param>
    protected void writeDynPages(int descIdx, ColRefDBType[] crts) {
      // The page key is the first two characters of the first mapping's cell key, so crts must be
      // non-empty and its keys at least two characters long.
      string sPgKey = crts.First().cellKey.Substring(0, 2);
      var rows = RowsByDescriptorIndex(descIdx);
      foreach (Row r in rows) {
        // Rows without any cell holding a value produce no page.
        var fr = r.OfType<Cell>().Where(cellHasValue).ToList();
        if (fr.Any()) {
          addPage(sPgKey, fr, crts);
        }
      }

    }
    /// <summary>
    /// добавить новую страницу - сделано как виртуальный для частных случаев вариации хардкод формы
    /// </summary>
    /// <param name="sPgKey"></param>
    /// <param name="cells"></param>
    /// <param name="crts"></param>
    /// <returns></returns>
    protected virtual int addPage(string sPgKey, IList<Cell> cells, ColRefDBType[] crts) {
      return newPage(cells, crts, sPgKey);
    }
    /// <summary>
    /// Функция, в которой следует заполнить инфу для диалогового окна.
    /// </summary>
    /// <param name="ds"></param>
    public override void assignDialogSetting(DialogSetting ds) {
      // The dialog lists are cleared first so repeated calls do not duplicate sheets or
      // descriptors.
      ds.xlSheetNames.Clear();
      xlSheetNames.ToList().ForEach(sn => ds.xlSheetNames.Add(sn));
      ds.descXlBooks.Clear();
      sheetDescriptors.ToList().ForEach(d => ds.descXlBooks.Add(d));
    }

    private bool clearBeforeLoad = false;

    /// <summary>
    /// Parts are fully cleared only when the user asked for it in the dialog; otherwise only empty
    /// parts are cleaned up.
    /// </summary>
    protected override void clearParts(params int[] Parts) {
      if (clearBeforeLoad) {
        base.clearParts(Parts);
      } else {
        cleanEmptyPart(Parts);
      }
    }

    /// <summary>
    /// После того как модальное окно закроется, и что-то загрузим  - жмем на кнопку "Пропаботать"
    /// </summary>
    public override void getFromDialogSetting(DialogSetting ds) {
      // Must run before import so clearParts sees the user's choice and the chosen sheet
      // descriptors.
      clearBeforeLoad = ds.clearPart;
      assignSheetDescriptors(ds.descXlBooks);
    }

  }
}

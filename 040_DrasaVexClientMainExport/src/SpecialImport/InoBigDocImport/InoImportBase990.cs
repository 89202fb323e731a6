/*
 * Reads an XML file and rebuilds a document's contents from it. AskAndImportToDocument counts the
 * key elements, asks the user to confirm in a form and checks the file against an XSD schema, then
 * runs ImportFileToDocument under a progress window. QuietImportToDocument runs the same import
 * with no dialogs and no progress. ImportFileToDocument clears the document, collects single cells
 * and small repeated groups into dictionaries keyed by cell number, and sends nested income
 * records row by row into three tables through AddBigDataCell. Those tables go out as parts "32",
 * "33" and "42" by SaveDocumentPart whenever one grows past MaxCountRow, and again at the end
 * inside SaveDocument. The counters nRow, nCell and pRow, the dictionaries and the tables are
 * instance state that every import resets first, so CreateOiTable must run before the first
 * AddBigDataCell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Csla;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.XmlPath;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Client.Main.Export.SpecialImport.InoBigDocImport
{
    /// <summary>
    /// Базовый класс для импорта данных для отчета 55 версия 990
    /// </summary>
    internal class InoImportBase990
{
  /// <summary>
  /// Row tables for parts "32", "33" and "42". AddBigDataCell picks one by its nD argument, and
  /// CreateOiTable replaces all three with empty tables after each flush.
  /// </summary>
  private OiDataTable _cellBigData32;
  private OiDataTable _cellBigData33;
  private OiDataTable _cellBigData42;
  private DocumentLightInfo _docInfo;
  /// <summary>
  /// nRow is the running row order value written into the rowId column, nCell is the running cell
  /// counter written into cellId, and pRow is the numRow of the previous AddBigDataCell call. All
  /// three are reset to 1 at the start of ImportFileToDocument and are not reset when the tables
  /// are flushed.
  /// </summary>
  private int nRow;
  private long nCell;
  private int pRow;

  private Dictionary<string, string> _cellSheet = new Dictionary<string, string>();
  /// <summary>
  /// Single cells keyed by a 12-character cell number. SaveDocument pads these keys to 28
  /// characters and skips blank values.
  /// </summary>
  private Dictionary<string, string> _cellStaticDoc = new Dictionary<string, string>();
  /// <summary>
  /// Repeated-row cells for the sheets "700000000000", "070000000000", "010000000000" and
  /// "090000000000", keyed by CellKey.ConvertCellNumber output and passed whole to
  /// ImportDynamicSheetCommand in SaveDocument.
  /// </summary>
  private Dictionary<string, string> _cellDynamic70Doc = new Dictionary<string, string>();
  private Dictionary<string, string> _cellDynamic01Doc = new Dictionary<string, string>();
  private Dictionary<string, string> _cellDynamic07Doc = new Dictionary<string, string>();
  private Dictionary<string, string> _cellDynamic09Doc = new Dictionary<string, string>();
  private Dictionary<string, string> _cellDynamic13Doc = new Dictionary<string, string>();

  /// <summary>
  /// The flush threshold counts table rows, and each row is one cell. A flush happens once a table
  /// holds more than 3000 of them, checked after each income record.
  /// </summary>
  private int MaxCountRow = 3000;


  /// <summary>
  /// Set at the start of each import and returned to the caller. ImportFileToDocument also marks
  /// its first unit as imported.
  /// </summary>
  public ImportResult ImResult { get; private set; }

  /// <summary>
  /// Returns null if no file is chosen or the confirmation form is not closed with OK. Otherwise it
  /// returns ImResult, which carries read errors, schema errors, import errors or the abort flag.
  /// </summary>
  public ImportResult AskAndImportToDocument(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
  {
      string dFile = AskFileName(aOwner);
      if (dFile.IsNullOrEmpty())
          return null;

      // These element counts are shown in the form. numViplat + numViplatTaxFree is also passed as
      // the denominator for the progress bar.
      int num = 0;
      int numViplat = 0;
      int num3 = 0;
      int numViplatTaxFree = 0;

      ImResult = new ImportResult();
      ImResult.TaskFilesCount = 1;
      ImportedUnit importedUnit = ImResult.AddUnit();
      var importedFile = importedUnit.AddFile(dFile, EnImportedFileType.None);

        try
      {
          // The file is parsed here only to count elements, and ImportFileToDocument parses it
          // again. A read or parse failure adds one Critical error and returns before the form is
          // shown.
          using (WaitFormManager.Show("Подождите", "Идёт чтение файла ...."))
            {
                var doc = LoadXPathDocument(dFile);
                num = Convert.ToInt32(doc.CreateNavigator().Evaluate("count(//РасчВыплДох)"));
                numViplat = Convert.ToInt32(doc.CreateNavigator().Evaluate("count(//ДохРасчНал)"));
                num3 = Convert.ToInt32(doc.CreateNavigator().Evaluate("count(//СвЛицПравДох)"));
                numViplatTaxFree = Convert.ToInt32(doc.CreateNavigator().Evaluate("count(//ВыплДохОпер)"));
            }
        }
        catch (Exception exception)
      {
          importedFile.Errors.Add(ErrorLevel.Critical, "Ошибка при чтении файла для импорта", "", ErrorFlags.None);
          return ImResult;
      }
      // The form gets three of the four counts and the file name. Any result other than OK falls
      // through to return null.
      var form = new ImportToInoBigData(num, numViplat, num3, dFile);
        if (form.ShowDialog() == DialogResult.OK)
      {

      // Schema check without Schematron, stopping at 10000 errors. Each error is recorded at Error
      // level, not Critical, so the import still runs on a file that fails the schema.
      var nschs = new List<SchemaCheckResult>
      {
        SchemaChecker.CheckFileByVsaxLight(dFile, 
          Path.Combine(TemplateProvider.GetSchemaFilesFolder(),"NO_DOHINORG_1_016_00_05_03_01.xsd"),
          aUseSchematron: false, aErrorsLimit: 10000)
      };

      if (nschs.Any())
      {
        foreach (var nsch in nschs)
        {
          var sErrors = new List<string>();
          foreach (var error in nsch.Errors)
          {
            importedFile.Errors.Add(ErrorLevel.Error, error.Text, "", ErrorFlags.None);
            sErrors.Add(Environment.NewLine);
          }
        }
      }

          try
          {
              bool rez = false;
              // The lambda runs inside the progress manager and hands the result back through the
              // captured rez. It is false when the user stops the import.
              ProgressManager.Execute(x =>
              {
                  rez = ImportFileToDocument(aDoc, dFile, ImResult, numViplat + numViplatTaxFree, x);
              }, "Выполняется импорт документа ...");

              // The host is asked to reload only when a host was given and the import finished
              // without being stopped.
              if (aHost != null)
                  if (rez)
              aHost.ReloadDocumentNeeded();
          }
          catch (Exception exception)
          {
              importedFile.Errors.Add(ErrorLevel.Critical,
                  "Ошибка при выполнении импорта документа:", "", ErrorFlags.None);
              return ImResult;
          }
      return ImResult;
      }

      return null;
  }

        /// <summary>
        /// Shows the open-file dialog filtered to *.xml. An empty or null result makes the caller
        /// return null.
        /// </summary>
        private string AskFileName(IWin32Window aOwner)
  {
    return OiDialogs.AskFileNameForOpening("Укажите файл, который необходимо загрузить", "Файлы XML|*.xml", null, null, aOwner);
  }

  /// <summary>
  /// DTD processing is prohibited and no resolver is set, so a file with a DOCTYPE declaration
  /// raises an XmlException instead of loading.
  /// </summary>
  private static XPathDocument LoadXPathDocument(string aFileName)
  {
    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
    using (var reader = XmlReader.Create(aFileName, settings))
      return new XPathDocument(reader);
  }

  /// <summary>
  /// Returns false only when the user presses stop, and true after SaveDocument. Exceptions are
  /// left to the caller. Big-data parts and document content are cleared before the file is read,
  /// so a failure or stop after that point leaves the document emptied or partly written.
  /// </summary>
  private bool ImportFileToDocument(DocSlot aDoc, string aFileName, ImportResult rez, int numSheet, IProgressBlock _progress)
  {
    if (_progress != null)
    {
      _progress.SetAppearance(true, 1, 1);
      _progress.StopEnabled = true;
      // The bar starts slightly above zero. Later positions are progress / numSheet.
      _progress.Position = 0.01;
    }

    // The dictionaries are instance fields, so they are cleared to drop cells left from an earlier
    // import on the same object.
    _cellDynamic70Doc.Clear();
    _cellDynamic01Doc.Clear();
    _cellDynamic07Doc.Clear();
    _cellDynamic09Doc.Clear();
    _cellStaticDoc.Clear();
    _cellSheet.Clear();

    // DbNo and TbNo from the document info are needed to list and clear the existing big-data
    // parts.
    _docInfo = DataPortal.Fetch<DocumentLightInfo>(aDoc.ID);
    CreateOiTable();

    // Passed by ref to RowCellBigDataCommand for each part it clears.
    int? rowId = 0;
    long? cellId = 0;

    nRow = 1;
    nCell = 1;
    pRow = 1;

    var progress = 0;

    // Each existing big-data part of the document is cleared with ClearPart before the general
    // content is cleared and anything new is written.
    foreach (var sheetDynamic in GetListPartBigDataCommand.Execute(aDoc.ID, _docInfo.DbNo, _docInfo.TbNo))
    {
      RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(aDoc.ID, BigDataOperaionTypeEnum.ClearPart,
              sheetDynamic.Key, _docInfo.DbNo, _docInfo.TbNo), ref rowId, ref cellId);
    }

    ClearDocumentContentCommand.Execute(aDoc.ID);

        XPathDocument doc = LoadXPathDocument(aFileName);
      // Each value is read from the first node the XPath selects, with "" given as the default
      // arguments.
      _cellStaticDoc["600061000002"] = XmlUtils.GetValueAttr(doc, "//Документ", "ПоМесту", "", "");
      _cellStaticDoc["600000700002"] = XmlUtils.GetValueAttr(doc, "//СвРеоргЮЛ", "ФормРеорг", "", "");
      _cellStaticDoc["600000800002"] = XmlUtils.GetValueAttr(doc, "//СвРеоргЮЛ", "ИННЮЛ", "", "");
      _cellStaticDoc["600000900002"] = XmlUtils.GetValueAttr(doc, "//СвРеоргЮЛ", "КПП", "", "");
      _cellStaticDoc["700000200002"] = XmlUtils.GetValueAttr(doc, "//СумНалПУ", "ОКТМО", "", "");
      _cellStaticDoc["700000200002"] = XmlUtils.GetValueAttr(doc, "//СумНалПУ", "ОКТМО", "", "");

      

        // Each СумНалПУКод element fills one repeated row of sheet 70, with i (0 for the first
        // element) as the last ConvertCellNumber argument.
        XPathNodeIterator nodeSum = doc.CreateNavigator().Select("//СумНалПУКод");
      int i = 0;
      while (nodeSum.MoveNext())
      {

        _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500002", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "КБК");
        _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500007", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "НалПУ1Срок");
        _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500008", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "НалПУ2Срок");
        _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500009", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "НалПУ3Срок");
        i++;
      }

        // Same pattern for sheet 01: each НалВыплДох/НалВыплДохКод element is one row indexed from
        // 0.
        nodeSum = doc.CreateNavigator().Select("//НалВыплДох/НалВыплДохКод");
      i = 0;
      while (nodeSum.MoveNext())
      {
        _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200001", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "КодДох");
        _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200002", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "СумНачПер");
        _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200003", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "СумУплПред");
        _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200004", null, 0, i)] = XmlUtils.GetValueAttr(nodeSum.Current, "СумУплКв");
        i++;
      }

        // Every НалВыплДох element writes the same three keys, so the values from the last one are
        // kept.
        nodeSum = doc.CreateNavigator().Select("//НалВыплДох");
      while (nodeSum.MoveNext())
      {
        _cellStaticDoc["010000400002"] = XmlUtils.GetValueAttrChild(nodeSum.Current, "НалНачПериод/@СумНачПер");
        _cellStaticDoc["010000400003"] = XmlUtils.GetValueAttrChild(nodeSum.Current, "НалНачПериод/@СумУплПред");
        _cellStaticDoc["010000400004"] = XmlUtils.GetValueAttrChild(nodeSum.Current, "НалНачПериод/@СумУплКв");
      }

        // i counts РасчВыплДох elements and is passed as the third ConvertCellNumber argument with
        // -1 as the fourth. i1 and i2 are row numbers in tables 32 and 33, and i3 and i4 are the
        // nD values that route cells to those tables.
        nodeSum = doc.CreateNavigator().Select("//РасчВыплДох");
      i = 0;
      int i1 = 1;//line32
      int i2 = 1;//line33
        int i3 = 32;//ячеек 32
        int i4 = 33;//ячеек 33
      while (nodeSum.MoveNext())
      {

                // НомерУник goes to sheet 07 and also into column 1 of every table row below, so
                // the child rows carry their parent's number.
                var number = XmlUtils.GetValueAttr(nodeSum.Current, "НомерУник");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070000400003", null, i, -1)] = number;
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070000600003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@ПрПолучДох");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070000700003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@НаимРус");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070001600003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@НаимЛат");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070000900003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@СтрРег");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070000800003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@АдрИнОрг");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070001000003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@КодНПРег");

        _cellDynamic07Doc[CellKey.ConvertCellNumber("070001300003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/ДокПдтвМН/@ДатаДок");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070001400003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/ДокПдтвМН/@НомДок");
        _cellDynamic07Doc[CellKey.ConvertCellNumber("070001200003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/ДокПдтвМН/@ОКСМ");

        // Each ДохРасчНал child becomes one row i1 in table 32 with 22 cells. Column 1 holds the
        // parent number and column 2 holds НомерДох.
        var nodeChld = nodeSum.Current.SelectChildren("ДохРасчНал", "");
        while (nodeChld.MoveNext())
        {
                    var numberIn = XmlUtils.GetValueAttr(nodeChld.Current, "НомерДох");
                    AddBigDataCell(i1, 1, number, i3);
          AddBigDataCell(i1, 2, numberIn, i3);
          AddBigDataCell(i1, 29, XmlUtils.GetValueAttr(nodeChld.Current, "ПрНаличВед"), i3);
          AddBigDataCell(i1, 30, XmlUtils.GetValueAttr(nodeChld.Current, "НомерВед"), i3);
          AddBigDataCell(i1, 3, XmlUtils.GetValueAttr(nodeChld.Current, "КодДох"), i3);
          AddBigDataCell(i1, 4, XmlUtils.GetValueAttr(nodeChld.Current, "СимвДох"), i3);
          AddBigDataCell(i1, 5, XmlUtils.GetValueAttr(nodeChld.Current, "СумДохДоНал"), i3);
          AddBigDataCell(i1, 6, XmlUtils.GetValueAttr(nodeChld.Current, "Валюта"), i3);
          AddBigDataCell(i1, 7, XmlUtils.GetValueAttr(nodeChld.Current, "ДатаВыплДох"), i3);
          AddBigDataCell(i1, 8, XmlUtils.GetValueAttr(nodeChld.Current, "СтавкаНал"), i3);
          AddBigDataCell(i1, 9, XmlUtils.GetValueAttr(nodeChld.Current, "ДатаИсчислНА"), i3);
          AddBigDataCell(i1, 10, XmlUtils.GetValueAttr(nodeChld.Current, "СумНалРЕПО"), i3);
          AddBigDataCell(i1, 11, XmlUtils.GetValueAttr(nodeChld.Current, "СумНалогВал"), i3);
          AddBigDataCell(i1, 12, XmlUtils.GetValueAttr(nodeChld.Current, "СрокУплБюдж"), i3);
          AddBigDataCell(i1, 13, XmlUtils.GetValueAttr(nodeChld.Current, "КурсВыплДох"), i3);
          AddBigDataCell(i1, 31, XmlUtils.GetValueAttr(nodeChld.Current, "СумДохДоНалР"), i3);
          AddBigDataCell(i1, 16, XmlUtils.GetValueAttr(nodeChld.Current, "СумНалогР"), i3);
          AddBigDataCell(i1, 17, XmlUtils.GetValueAttr(nodeChld.Current, "КодПравДох"), i3);
          AddBigDataCell(i1, 18, XmlUtils.GetValueAttr(nodeChld.Current, "ОснПонСтав"), i3);
          AddBigDataCell(i1, 19, XmlUtils.GetValueAttrChild(nodeChld.Current, "СвОргЦенБум/@НаимОрг"), i3);
          AddBigDataCell(i1, 20, XmlUtils.GetValueAttrChild(nodeChld.Current, "СвОргЦенБум/@ИННЮЛ"), i3);
          AddBigDataCell(i1, 32, XmlUtils.GetValueAttrChild(nodeChld.Current, "СвОргЦенБум/@РегНомЦенБум"), i3);

          // Each СвЛицПравДох under the income record becomes row i2 in table 33. It repeats the
          // same number and numberIn in columns 1 and 2 to link it to the table 32 row.
          var nodeChld1 = nodeChld.Current.SelectChildren("СвЛицПравДох", "");

          while (nodeChld1.MoveNext())
          {
            AddBigDataCell(i2, 1, number, i4);
            AddBigDataCell(i2, 2, numberIn, i4);
            AddBigDataCell(i2, 3, XmlUtils.GetValueAttr(nodeChld1.Current, "КодПрЛиц"), i4);
            AddBigDataCell(i2, 4, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СобщНалНО/@ДатаСобщ"), i4);
            AddBigDataCell(i2, 5, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СобщНалНО/@НомСобщ"), i4);
            AddBigDataCell(i2, 6, XmlUtils.GetValueAttrChild(nodeChld1.Current, "ДокПдтвМН/@ДатаДок"), i4);
            AddBigDataCell(i2, 7, XmlUtils.GetValueAttrChild(nodeChld1.Current, "ДокПдтвМН/@НомДок"), i4);
            AddBigDataCell(i2, 8, XmlUtils.GetValueAttrChild(nodeChld1.Current, "ДокПдтвМН/@ОКСМ"), i4);
            AddBigDataCell(i2, 9, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@НаимОрг"), i4);
            AddBigDataCell(i2, 10, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@СтрРег"), i4);
            AddBigDataCell(i2, 11, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@ИННЮЛ"), i4);
            AddBigDataCell(i2, 12, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@КПП"), i4);
            AddBigDataCell(i2, 13, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@КодНПРег"), i4);
            AddBigDataCell(i2, 14, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@АдрОргЗаРФ"), i4);
            AddBigDataCell(i2, 15, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведЮЛ/@Тлф"), i4);

                        AddBigDataCell(i2, 19, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@Пол" ), i4);
                        AddBigDataCell(i2, 20, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@ДатаРожд"), i4);
                        AddBigDataCell(i2, 21, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@Гражд"), i4);
                        AddBigDataCell(i2, 22, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@МестоРожд"), i4);
                        AddBigDataCell(i2, 23, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@КодНПИн"), i4);
                        AddBigDataCell(i2, 24, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@ИННФЛ"), i4);

                        AddBigDataCell(i2, 30, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/@Тлф"), i4);
                        AddBigDataCell(i2, 16, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/ФИО/@Фамилия"), i4);
                        AddBigDataCell(i2, 17, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/ФИО/@Имя"), i4);
                        AddBigDataCell(i2, 18, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/ФИО/@Отчество"), i4);
                        AddBigDataCell(i2, 25, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/УдЛичнФЛ/@КодВидДок"), i4);
                        AddBigDataCell(i2, 26, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/УдЛичнФЛ/@СерНомДок"), i4);
                        AddBigDataCell(i2, 27, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/УдЛичнФЛ/@ДатаДок"), i4);

            AddBigDataCell(i2, 29, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/АдрМЖИн/@ОКСМ"), i4);
            AddBigDataCell(i2, 28, XmlUtils.GetValueAttrChild(nodeChld1.Current, "СведФЛ/АдрМЖИн/@АдрИн"), i4);

            // i2 keeps counting across all income records and parents, and is reset only by a
            // flush.
            i2++;

          }

          i1++;

                    // Progress advances once per ДохРасчНал record, not per person row.
                    progress++;

                    if (_progress != null)
                    {
                        _progress.Position = (double)progress / numSheet;

                        // Pumping messages lets the progress window repaint and register the stop
                        // button during this loop.
                        Application.DoEvents();
                        if (_progress.IsStopPressed(true))
                        {
                            // Parts already flushed by SaveDocumentPart stay written, but the
                            // dictionaries and unflushed rows are dropped because SaveDocument is
                            // not reached.
                            ImResult.AbortedByUser = true;
                            return false;
                        }
                    }
          // At 22 cells per record, 136 records give 2992 rows and do not flush, while the 137th
          // gives 3014 and triggers the flush. Only table 32 is checked, but SaveDocumentPart
          // flushes all three. New tables restart i1 and i2 at 1 while nRow and nCell keep
          // counting.
          if (_cellBigData32.Rows.Count > MaxCountRow)
          {
            SaveDocumentPart(aDoc);
            CreateOiTable();
            i1 = 1;
            i2 = 1;
          }
        }

        i++;
      }

        // The second block reuses i1 for table 42 rows and switches i4 to 42, so AddBigDataCell
        // writes to _cellBigData42. i2 and i3 are not used here.
        nodeSum = doc.CreateNavigator().Select("//ВыплДохОпер");
      i = 0;
      i1 = 1;
      i4 = 42;
      while (nodeSum.MoveNext())
      {
                var number = XmlUtils.GetValueAttr(nodeSum.Current, "НомерУник");
        _cellDynamic09Doc[CellKey.ConvertCellNumber("090000400003", null, i, -1)] = number;
        _cellDynamic09Doc[CellKey.ConvertCellNumber("090000700003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@НаимРус");
        _cellDynamic09Doc[CellKey.ConvertCellNumber("090001600003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@НаимЛат");
        _cellDynamic09Doc[CellKey.ConvertCellNumber("090000900003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@СтрРег");
        _cellDynamic09Doc[CellKey.ConvertCellNumber("090000800003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@АдрИнОрг");
        _cellDynamic09Doc[CellKey.ConvertCellNumber("090001000003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodeSum.Current, "СвИОПолучДох/@КодНПРег");
        // Each СвДоход child becomes one row of table 42 with 13 cells, using the same number and
        // numberIn linking as above.
        var nodeChld = nodeSum.Current.SelectChildren("СвДоход", "");
        while (nodeChld.MoveNext())
        {
                    var numberIn = XmlUtils.GetValueAttr(nodeChld.Current, "НомерДох");
                    AddBigDataCell(i1, 1, number, i4);
          AddBigDataCell(i1, 2, numberIn, i4);
          AddBigDataCell(i1, 3, XmlUtils.GetValueAttr(nodeChld.Current, "ПрНаличВед"), i4);
          AddBigDataCell(i1, 4, XmlUtils.GetValueAttr(nodeChld.Current, "НомерВед"), i4);
          AddBigDataCell(i1, 5, XmlUtils.GetValueAttr(nodeChld.Current, "КодДох"), i4);
          AddBigDataCell(i1, 6, XmlUtils.GetValueAttr(nodeChld.Current, "СимвДох"), i4);
          AddBigDataCell(i1, 7, XmlUtils.GetValueAttr(nodeChld.Current, "СумДох"), i4);
          AddBigDataCell(i1, 8, XmlUtils.GetValueAttr(nodeChld.Current, "Валюта"), i4);
          AddBigDataCell(i1, 9, XmlUtils.GetValueAttr(nodeChld.Current, "ДатаВыплДох"), i4);
          AddBigDataCell(i1, 10, XmlUtils.GetValueAttr(nodeChld.Current, "КурсВыплДох"), i4);
          AddBigDataCell(i1, 12, XmlUtils.GetValueAttr(nodeChld.Current, "СумДохР"), i4);
          AddBigDataCell(i1, 13, XmlUtils.GetValueAttr(nodeChld.Current, "ОснОсвНал"), i4);
          AddBigDataCell(i1, 14, XmlUtils.GetValueAttr(nodeChld.Current, "ИноеОсн"), i4);
          i1++;

                    // Progress advances per СвДоход record, against the same numSheet denominator.
                    progress++;
                   
          if (_progress != null)
          {
              _progress.Position = (double)progress / numSheet;

              Application.DoEvents();
              if (_progress.IsStopPressed(true))
              {
                  ImResult.AbortedByUser = true;
                  return false;
              }
          }

          // At 13 cells per record, 230 records give 2990 rows, and the 231st brings the table to
          // 3003 and triggers a flush.
          if (_cellBigData42.Rows.Count > MaxCountRow)
          {
            SaveDocumentPart(aDoc);
            CreateOiTable();
            i1 = 1;
          }
        }

          i++;

        }

        // Every ВыплДохПрод element writes the same two keys, so the last one wins.
        nodeSum = doc.CreateNavigator().Select("//ВыплДохПрод");
      while (nodeSum.MoveNext())
      {
        _cellStaticDoc["130000200001"] = XmlUtils.GetValueAttr(nodeSum.Current, "КодДох");
        _cellStaticDoc["130000200002"] = XmlUtils.GetValueAttr(nodeSum.Current, "СумУплНеПер");
      }


      if (_progress != null)
          _progress.Position = 1;

      // The first unit, created by the caller, is marked imported and bound to aDoc before saving.
      // A save failure throws from here, with this flag already set.
      rez.Units[0].IsImported = true;
      rez.Units[0].Doc = new ImportedDocument(rez.Units[0]) { Doc = aDoc };

      if (_progress != null)
          _progress.Caption = "Идет сохранение документа";

      // Writes the collected dictionaries and flushes whatever rows remain in the tables.
      SaveDocument(aDoc);

      return true;
  }

        /// <summary>
        /// Импорт документа из файла без формы и без пользовательских запросов
        /// </summary>
        /// <param name="aDoc"></param>
        /// <param name="dFile"></param>
        /// <returns></returns>
        /// 
        public ImportResult QuietImportToDocument(DocSlot aDoc, string dFile)
        {
            // numSheet is 0 here, but because progress is null no position is ever computed from
            // it. The bool result of the import is ignored.
            int numViplat = 0;
            ImResult = new ImportResult();
            ImResult.TaskFilesCount = 1;
            ImportedUnit importedUnit = ImResult.AddUnit();
            var importedFile = importedUnit.AddFile(dFile, EnImportedFileType.None);

            try
            {
                ImportFileToDocument(aDoc, dFile, ImResult, numViplat, null);
            }
            catch (Exception exception)
            {
                importedFile.Errors.Add(ErrorLevel.Critical,
                    "Ошибка при выполнении импорта документа:", "", ErrorFlags.None);
                return ImResult;
            }
            return ImResult;
        }

        #region "Columns O"

  /// <summary>
  /// Adds one cell row to the table chosen by nD, where 32 and 33 select their own tables and any
  /// other value selects table 42. nRow increases only when numRow differs from the previous call's
  /// numRow, whichever table that call wrote to. Example: row i1=1 gives nRow 1, a first person
  /// i2=1 keeps 1, a second person i2=2 gives 2, and the next income row i1=2 matches pRow 2 and
  /// stays 2.
  /// </summary>
  private void AddBigDataCell(int numRow, int numCol, string val, int nD)
  {
    if (pRow != numRow)
    {
      pRow = numRow;
      nRow++;
    }

    // The arguments follow the CreateOiTable column order: rowNum, colNum, child row and column 0,
    // value, then nRow as rowId and nCell as cellId, with the last three set to DBNull.
    if (nD == 32)
      _cellBigData32.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
    else if (nD == 33)
      _cellBigData33.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
    else
      _cellBigData42.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);

    nCell++;
  }


        /// <summary>
        /// Clears the CRS document data and then the document content for the same ID.
        /// </summary>
        private void ClearDocument(DocSlot aDoc)
        {
            Domain.CrsDocument.Command.ClearCrsDocCommand.Execute(aDoc.ID);
            Domain.Document.Command.ClearDocumentContentCommand.Execute(aDoc.ID);
        }

        #endregion

  /// <summary>
  /// Blank or whitespace values are skipped. A 12-character key such as "600061000002" has sixteen
  /// "0" characters appended to make 28, and keys of other lengths are sent unchanged.
  /// </summary>
  private void SaveDocument(DocSlot aDoc)
  {
    foreach (var cell in _cellStaticDoc)
    {
      if (!string.IsNullOrWhiteSpace(cell.Value))
        UpdateCellCommand.Execute(aDoc.ID,
          cell.Key.Length == 12 ? cell.Key + "0000000000000000" : cell.Key, cell.Value, false, false);
    }

    // Sheets 70 and 01 get one prefix entry each and false as the last flag. Sheets 07 and 09 get
    // an empty list and true.
    ImportDynamicSheetCommand.Execute(aDoc.ID, "700000000000", new List<string> {"7000005"}, _cellDynamic70Doc, false);
    ImportDynamicSheetCommand.Execute(aDoc.ID, "070000000000", new List<string>(), _cellDynamic07Doc, true);
    ImportDynamicSheetCommand.Execute(aDoc.ID, "010000000000", new List<string> {"0100002"}, _cellDynamic01Doc, false);
            ImportDynamicSheetCommand.Execute(aDoc.ID, "090000000000", new List<string>(), _cellDynamic09Doc, true);

            // Sends the rows left after the last mid-loop flush, or all rows when no flush
            // happened.
            SaveDocumentPart(aDoc);
  }

  /// <summary>
  /// Sends each non-empty table under its part name. The tables are not emptied here, so callers
  /// replace them through CreateOiTable before adding more rows, as the import loops do.
  /// </summary>
  private void SaveDocumentPart(DocSlot aDoc)
  {
    if (_cellBigData32.Rows.Any())
      ImportListBigDataCommand.Execute(aDoc.ID, "32", _cellBigData32);
    if (_cellBigData33.Rows.Any())
      ImportListBigDataCommand.Execute(aDoc.ID, "33", _cellBigData33);
    if (_cellBigData42.Rows.Any())
      ImportListBigDataCommand.Execute(aDoc.ID, "42", _cellBigData42);
  }

  /// <summary>
  /// Builds three new tables with the same ten-column schema. It replaces the objects instead of
  /// clearing them, so tables already handed to ImportListBigDataCommand are not changed.
  /// </summary>
  private void CreateOiTable()
  {
    _cellBigData32 = new OiDataTable
            (
                "rowNum", typeof(int),
                "colNum", typeof(int),
                "childRowNum", typeof(int),
                "childColNum", typeof(int),
                "cellValue", typeof(string),
                "rowId", typeof (int?),
                "cellId", typeof (long?),
                "childRowId", typeof (int?),
                "childCellId", typeof (long?),
                "rowOrderNum", typeof (int?)
            );

    _cellBigData33 = new OiDataTable
            (
                "rowNum", typeof(int),
                "colNum", typeof(int),
                "childRowNum", typeof(int),
                "childColNum", typeof(int),
                "cellValue", typeof(string),
                "rowId", typeof (int?),
                "cellId", typeof (long?),
                "childRowId", typeof (int?),
                "childCellId", typeof (long?),
                "rowOrderNum", typeof (int?)
            );

    _cellBigData42 = new OiDataTable
            (
                "rowNum", typeof(int),
                "colNum", typeof(int),
                "childRowNum", typeof(int),
                "childColNum", typeof(int),
                "cellValue", typeof(string),
                "rowId", typeof (int?),
                "cellId", typeof (long?),
                "childRowId", typeof (int?),
                "childCellId", typeof (long?),
                "rowOrderNum", typeof (int?)
            );
  }
}
}

/*
 * Imports an XML calculation of income paid to foreign organizations into an existing document.
 * AskAndImportToDocument picks the file, shows element counts in a dialog and schema-checks it;
 * ImportFileToDocument then deletes the document's current big-data parts and content and parses
 * the file. Single attributes go to _cellStaticDoc, and repeating code blocks go to three
 * dynamic-section dictionaries. Each ДохРасчНал and СвЛицПравДох element becomes rows in one of
 * two OiDataTable buffers through AddBigDataCell. The buffers are flushed by SaveDocumentPart
 * whenever they grow past MaxCountRow and are then recreated; SaveDocument writes the dictionaries
 * and the last buffers at the end. The document's correction number picks the 07/3/31 or the
 * 08/4/41 section keys throughout.
 */
using Csla;
using DevExpress.Utils;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.XmlPath;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using DataSet = System.Data.DataSet;
using System.Xml.Schema;

namespace DrasaVex.Client.Main.Export.SpecialImport.InoBigDocImport
{
    /// <summary>
    /// Класс импорта расчета о доходах, выплаченных иностранным организациям
    /// </summary>
    class InoImportBase844
    {

        #region Data

        //список ячеек
        readonly Dictionary<string, string> _cellSheet = new Dictionary<string, string>();
        /// <summary>
        /// Single cell keys mapped to values read from one attribute each; SaveDocument writes them
        /// one by one with UpdateCellCommand.
        /// </summary>
        readonly Dictionary<string, string> _cellStaticDoc = new Dictionary<string, string>();
        /// <summary>
        /// Dynamic-section cells, one key per column and per СумНалПУКод element index; written as
        /// a whole by ImportDynamicSheetCommand.
        /// </summary>
        readonly Dictionary<string, string> _cellDynamic70Doc = new Dictionary<string, string>();
        /// <summary>
        /// Dynamic-section cells, one key per column and per НалВыплДохКод element index.
        /// </summary>
        readonly Dictionary<string, string> _cellDynamic01Doc = new Dictionary<string, string>();
        /// <summary>
        /// Cells of the 07 or 08 section, one row per РасчВыплДох element, keyed with the element
        /// index in the third ConvertCellNumber argument.
        /// </summary>
        readonly Dictionary<string, string> _cellDynamic07Doc = new Dictionary<string, string>();
        /// <summary>
        /// Buffer of big-data rows for section 3 or 4, one set of columns per ДохРасчНал element;
        /// replaced by CreateOiTable after each partial save.
        /// </summary>
        OiDataTable _cellBigData3_4;
        /// <summary>
        /// Buffer of big-data rows for section 31 or 41, one set of columns per СвЛицПравДох
        /// element.
        /// </summary>
        OiDataTable _cellBigData31_41;
        /// <summary>
        /// Flush threshold checked against the row count of _cellBigData3_4 only, after each income
        /// element has been added.
        /// </summary>
        private int MaxCountRow = 3000;

        /// <summary>
        /// Running row id written into rowId; it is not reset on partial saves, so ids keep growing
        /// across chunks.
        /// </summary>
        private int nRow;
        /// <summary>
        /// Running cell id, incremented once per AddBigDataCell call, so ids follow call order
        /// rather than column order.
        /// </summary>
        private long nCell;
        /// <summary>
        /// numRow seen on the previous AddBigDataCell call; a change of it advances nRow.
        /// </summary>
        private int pRow;

        /// <summary>
        /// информация о документе
        /// </summary>
        DocumentLightInfo _docInfo;
        #endregion

        #region Public Method

        /// <summary>
        /// Импорт документа
        /// </summary>
        public ImportResult ImResult { get; private set; }

        /// <summary>
        /// Returns null when no file is chosen or the dialog is cancelled, and otherwise returns
        /// ImResult, even after read or import errors, which are recorded on the file entry.
        /// </summary>
        public ImportResult AskAndImportToDocument(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            var dFile = AskFileName(aOwner);
            if (dFile.IsNullOrEmpty())
            {
                return null;
            }
            int nCntViplat = 0;
            int numViplat = 0;
            int nCntSved = 0;

            // A fresh result per call, with one unit holding one file, so errors from earlier runs
            // are not carried over.
            ImResult = new ImportResult();
            ImResult.TaskFilesCount = 1;

            var aUnit = ImResult.AddUnit();
            var aFile = aUnit.AddFile(dFile);

            XPathDocument docNav;
            try
            {
                using (var ws = WaitFormManager.Show("Подождите", "Идёт чтение файла ...." ))
                {
                    docNav = new XPathDocument(dFile);
                    // These counts are shown in the dialog; numViplat, the number of ДохРасчНал
                    // elements, also becomes the progress denominator.
                    nCntViplat = Convert.ToInt32(docNav.CreateNavigator().Evaluate("count(//РасчВыплДох)"));
                    numViplat = Convert.ToInt32(docNav.CreateNavigator().Evaluate("count(//ДохРасчНал)"));
                    nCntSved = Convert.ToInt32(docNav.CreateNavigator().Evaluate("count(//СвЛицПравДох)"));
                }
            }
            catch (Exception ex)
            {
                // A file that cannot be read or evaluated ends the call here, before the dialog or
                // the import.
                aFile.Errors.Add(ErrorLevel.Error, "Ошибка при чтении файла для импорта", "");
                return ImResult;
            }
            

            var fInfo = new ImportToInoBigData(nCntViplat, numViplat, nCntSved, dFile);

            if (fInfo.ShowDialog() == DialogResult.OK)
            {
                var checks = new List<SchemaCheckResult>();
                // Up to 10000 schema errors are collected; they are only added as warnings below
                // and do not stop the import.
                checks.Add(SchemaChecker.CheckFileByVsaxLight(dFile,
                Path.Combine(TemplateProvider.GetSchemaFilesFolder(), "NO_DOHINORG_1_016_00_05_02_01.xsd"), true, 10000));


                if (checks.Any())
                {
                    foreach (var checkRes in checks)
                    {
                        var errLines = new List<string>();
                        foreach (var errItem in checkRes.Errors)
                        {
                            aFile.Errors.Add(ErrorLevel.Warning, errItem.Text);
                            errLines.Add(Environment.NewLine);
                        }
                    }
                }

                try
                {
                    var rez = false;
                    // The lambda captures rez so the outcome of ImportFileToDocument is known once
                    // the progress run ends; false means the user stopped it.
                    ProgressManager.Execute(x => rez = ImportFileToDocument(aDoc, dFile, ImResult, numViplat, x), "Выполняется импорт документа ...", null, true);
                    // The host is asked to reload only when one was passed and the import ran to
                    // the end; an aborted import just returns the result.
                    if (aHost != null)
                    {
                        if (rez)
                        {
                            aHost.ReloadDocumentNeeded();
                            return ImResult;
                        }
                    }
                }
                catch (Exception exc)
                {
                    aFile.Errors.Add(ErrorLevel.Error, "Ошибка при выполнении импорта документа:");
                    return ImResult;
                }
                return ImResult;
            }
            return null;
        }

        /// <summary>
        /// Имя файла для импорта
        /// </summary>
        /// <returns></returns>
        private static string AskFileName(IWin32Window aOwner)
        {
            // Only .xml files are offered; an empty or null name makes the caller return null.
            return OiDialogs.AskFileNameForOpening("Укажите файл, который необходимо загрузить", "Файлы XML|*.xml", null, null, aOwner);
        }

        /// <summary>
        /// Импорт xml-файла в заданный документ
        /// </summary>
        /// <param name="aDoc">Открытый документ</param>
        /// <param name="aFileName">Имя файла</param>
        /// <param name="rez"></param>
        /// <param name="numSheet"></param>
        /// <param name="_progress">Прогресс-бар</param>
        /// <returns>true, если импорт выполнен; false, если прерван пользователем</returns>
        private bool ImportFileToDocument(DocSlot aDoc, string aFileName, ImportResult rez, int numSheet, IProgressBlock _progress)
        {
            // The progress bar is null in quiet import, so every progress step is guarded.
            if (_progress != null)
            {
                _progress.SetAppearance(true, 1, 1);
                _progress.StopEnabled = true;
                _progress.Position = 0.01;
            }
            
            // The dictionaries are instance fields and the object can be reused, so they are
            // emptied before each import.
            _cellDynamic70Doc.Clear();
            _cellDynamic01Doc.Clear();
            _cellDynamic07Doc.Clear();
            _cellStaticDoc.Clear();
            _cellSheet.Clear();

            // The document info supplies DbNo, TbNo and CorrectionNumber, which all later steps
            // depend on.
            _docInfo = DataPortal.Fetch<DocumentLightInfo>(aDoc.ID);
            CreateOiTable();
            
            int? rowId;
            long? cellId;

            rowId = 0;
            cellId = 0;

            nRow = 1;
            nCell = 1;
            pRow = 1;

            int countL = 0;

            // Every existing big-data part of the document is deleted row by row before new data
            // is written; rowId and cellId are passed by ref to the command.
            foreach (var tp in GetListPartBigDataCommand.Execute(aDoc.ID, _docInfo.DbNo, _docInfo.TbNo)) {
                 RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(aDoc.ID, BigDataOperaionTypeEnum.DeleteRow, tp.Key,
                     _docInfo.DbNo, _docInfo.TbNo), ref rowId, ref cellId);  
            }

            // Existing cell content is cleared too, so the import replaces the document instead of
            // merging with it.
            ClearDocumentContentCommand.Execute(aDoc.ID);

            var path = new XPathDocument(aFileName);
            // Static cells take one attribute of the first matching element; values that are empty
            // or whitespace are skipped later by SaveDocument.
            _cellStaticDoc["600061000002"] = XmlUtils.GetValueAttr(path, "//Документ", "ПоМесту", "", "");
            _cellStaticDoc["600000700002"] = XmlUtils.GetValueAttr(path, "//СвРеоргЮЛ", "ФормРеорг", "", "");
            _cellStaticDoc["600000800002"] = XmlUtils.GetValueAttr(path, "//СвРеоргЮЛ", "ИННЮЛ", "", "");
            _cellStaticDoc["600000900002"] = XmlUtils.GetValueAttr(path, "//СвРеоргЮЛ", "КПП", "", "");

            _cellStaticDoc["700000200002"] = XmlUtils.GetValueAttr(path, "//СумНалПУ", "ОКТМО", "", "");

            var nodesSumNalPUKod = path.CreateNavigator().Select("//СумНалПУКод");

            // i is the zero-based index of the repeating element and is reset before each loop,
            // giving each dynamic section its own row numbering.
            var i = 0;
            while (nodesSumNalPUKod.MoveNext())
            {
                _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500002", null, 0, i)] = XmlUtils.GetValueAttr(nodesSumNalPUKod.Current, "КБК");
                _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500003", null, 0, i)] = XmlUtils.GetValueAttr(nodesSumNalPUKod.Current, "СрокУпл");
                _cellDynamic70Doc[CellKey.ConvertCellNumber("700000500004", null, 0, i)] = XmlUtils.GetValueAttr(nodesSumNalPUKod.Current, "НалПУ");
                i++;
            }

            var nodesNalVyplDohKod = path.CreateNavigator().Select("//НалВыплДохКод");

            i = 0;
            while (nodesNalVyplDohKod.MoveNext())
            {
                _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200001", null, 0, i)] = XmlUtils.GetValueAttr(nodesNalVyplDohKod.Current, "КодДох");
                _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200002", null, 0, i)] = XmlUtils.GetValueAttr(nodesNalVyplDohKod.Current, "СумНачПер");
                _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200003", null, 0, i)] = XmlUtils.GetValueAttr(nodesNalVyplDohKod.Current, "СумУплПред");
                _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200004", null, 0, i)] = XmlUtils.GetValueAttr(nodesNalVyplDohKod.Current, "СумУплКв");
                _cellDynamic01Doc[CellKey.ConvertCellNumber("010000200005", null, 0, i)] = XmlUtils.GetValueAttr(nodesNalVyplDohKod.Current, "СумУплНеПер");
                i++;
            }

            var nodesRaschVyplDoh = path.CreateNavigator().Select("//РасчВыплДох");

            i = 0;
            // A correction number of 0 selects section 07, big-data sections 3 and 31; any other
            // value selects 08, 4 and 41.
            var k = _docInfo.CorrectionNumber == 0 ? "07" : "08";
            var num = 1;
            var numL = 1;
            var dohRasch = 3;
            var sved = 31;
            var uniq = string.Empty;

            if (_docInfo.CorrectionNumber > 0)
            {
                dohRasch = 4;
                sved = 41;
            }
            
            while (nodesRaschVyplDoh.MoveNext())
            {
                 // НомерУник is stored in the 07/08 row and again in column 1 of every income and
                 // person row under this element, tying the sections together.
                 uniq = XmlUtils.GetValueAttr(nodesRaschVyplDoh.Current, "НомерУник");

                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0000400003", null, i, -1)] = uniq;
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0000600003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/@ПрПолучДох");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0000700003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/@НаимРус");

                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0001600003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/@НаимЛат");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0000900003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/@СтрРег");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0000800003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/@АдрИнОрг");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0001000003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/@КодНПРег");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0001300003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/ДокПдтвМН/@ДатаДок");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0001400003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/ДокПдтвМН/@НомДок");
                _cellDynamic07Doc[CellKey.ConvertCellNumber(k + "0001200003", null, i, -1)] = XmlUtils.GetValueAttrChild(nodesRaschVyplDoh.Current, "СвИОПолучДох/ДокПдтвМН/@ОКСМ");

                // Only direct ДохРасчНал children of the current РасчВыплДох are read.
                var nodesDohRasch = nodesRaschVyplDoh.Current.SelectChildren("ДохРасчНал", "");
                while (nodesDohRasch.MoveNext())
                {
                    // НомерДох goes into column 2 of the income row and of each person row under
                    // it, so person rows can be matched to their income row.
                    var uniqN = XmlUtils.GetValueAttr(nodesDohRasch.Current, "НомерДох");
                    AddBigDataCell(num, 1, uniq, dohRasch);
                    AddBigDataCell(num, 2, uniqN, dohRasch);

                    AddBigDataCell(num, 3, XmlUtils.GetValueAttr(nodesDohRasch.Current, "КодДох"), dohRasch);
                    AddBigDataCell(num, 4, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СимвДох"), dohRasch);
                    AddBigDataCell(num, 5, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СумДохДоНал"), dohRasch);
                    AddBigDataCell(num, 6, XmlUtils.GetValueAttr(nodesDohRasch.Current, "Валюта"), dohRasch);
                    AddBigDataCell(num, 7, XmlUtils.GetValueAttr(nodesDohRasch.Current, "ДатаВыплДох"), dohRasch);
                    AddBigDataCell(num, 8, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СтавкаНал"), dohRasch);
                    AddBigDataCell(num, 9, XmlUtils.GetValueAttr(nodesDohRasch.Current, "ДатаИсчислНА"), dohRasch);
                    AddBigDataCell(num, 10, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СумНалРЕПО"), dohRasch);
                    AddBigDataCell(num, 11, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СумНалог"), dohRasch);
                    AddBigDataCell(num, 12, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СрокУплБюдж"), dohRasch);
                    AddBigDataCell(num, 13, XmlUtils.GetValueAttr(nodesDohRasch.Current, "КурсПрчислБюдж"), dohRasch);
                    AddBigDataCell(num, 15, XmlUtils.GetValueAttr(nodesDohRasch.Current, "ДатаПрчислБюдж"), dohRasch);
                    AddBigDataCell(num, 16, XmlUtils.GetValueAttr(nodesDohRasch.Current, "СумНалогР"), dohRasch);
                    AddBigDataCell(num, 17, XmlUtils.GetValueAttr(nodesDohRasch.Current, "КодПравДох"), dohRasch);
                    AddBigDataCell(num, 18, XmlUtils.GetValueAttr(nodesDohRasch.Current, "ОснПонСтав"), dohRasch);
                    AddBigDataCell(num, 19, XmlUtils.GetValueAttrChild(nodesDohRasch.Current, "СвРосОргЭЦБ/@НаимОрг"), dohRasch);
                    AddBigDataCell(num, 20, XmlUtils.GetValueAttrChild(nodesDohRasch.Current, "СвРосОргЭЦБ/@ИННЮЛ"), dohRasch);
                    AddBigDataCell(num, 21, XmlUtils.GetValueAttrChild(nodesDohRasch.Current, "СвРосОргЭЦБ/@КПП"), dohRasch);

                    // Person elements are read only as direct children of the current income
                    // element.
                    var nodesSvved = nodesDohRasch.Current.SelectChildren("СвЛицПравДох", "");
                    while (nodesSvved.MoveNext())
                    {
                        AddBigDataCell(numL, 1, uniq, 31);
                        AddBigDataCell(numL, 2, uniqN, 31);

                        // Column numbers are fixed per attribute, so the order of the calls
                        // changes only the nCell ids, not the column a value lands in.
                        AddBigDataCell(numL, 3, XmlUtils.GetValueAttr(nodesSvved.Current, "КодПрЛиц"), sved);
                        AddBigDataCell(numL, 4, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СобщНалНО/@ДатаСобщ"), sved);
                        AddBigDataCell(numL, 5, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СобщНалНО/@НомСобщ"), sved);
                        AddBigDataCell(numL, 6, XmlUtils.GetValueAttrChild(nodesSvved.Current, "ДокПдтвМН/@ДатаДок"), sved);
                        AddBigDataCell(numL, 7, XmlUtils.GetValueAttrChild(nodesSvved.Current, "ДокПдтвМН/@НомДок"), sved);
                        AddBigDataCell(numL, 8, XmlUtils.GetValueAttrChild(nodesSvved.Current, "ДокПдтвМН/@ОКСМ"), sved);
                        AddBigDataCell(numL, 9, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@НаимОрг"), sved);
                        AddBigDataCell(numL, 10, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@СтрРег"), sved);
                        AddBigDataCell(numL, 11, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@ИННЮЛ"), sved);
                        AddBigDataCell(numL, 12, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@КПП"), sved);
                        AddBigDataCell(numL, 13, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@КодНПРег"), sved);
                        AddBigDataCell(numL, 14, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@АдрОргЗаРФ"), sved);
                        AddBigDataCell(numL, 15, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведЮЛ/@Тлф"), sved);

                        AddBigDataCell(numL, 19, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@Пол"), sved);
                        AddBigDataCell(numL, 20, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@ДатаРожд"), sved);
                        AddBigDataCell(numL, 21, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@Гражд"), sved);
                        AddBigDataCell(numL, 22, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@МестоРожд"), sved);
                        AddBigDataCell(numL, 23, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@КодНПИн"), sved);
                        AddBigDataCell(numL, 24, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@ИННФЛ"), sved);
                        AddBigDataCell(numL, 30, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/@Тлф"), sved);

                        AddBigDataCell(numL, 16, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/ФИО/@Фамилия"), sved);
                        AddBigDataCell(numL, 17, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/ФИО/@Имя"), sved);
                        AddBigDataCell(numL, 18, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/ФИО/@Отчество"), sved);

                        AddBigDataCell(numL, 25, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/УдЛичнФЛ/@КодВидДок"), sved);
                        AddBigDataCell(numL, 26, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/УдЛичнФЛ/@СерНомДок"), sved);
                        AddBigDataCell(numL, 27, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/УдЛичнФЛ/@ДатаДок"), sved);
                        AddBigDataCell(numL, 29, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/АдрМЖИн/@ОКСМ"), sved);
                        AddBigDataCell(numL, 28, XmlUtils.GetValueAttrChild(nodesSvved.Current, "СведФЛ/АдрМЖИн/@АдрИн"), sved);

                        // Заполнение таблицы
                        numL++;
                    }
                    // num counts income rows and numL counts person rows across all receivers. For
                    // example, two incomes with 2 and 1 persons give num 1, 2 and numL 1, 2, 3.
                    num++;
                    
                    countL++;
                    if (_progress != null)
                    {
                        // countL counts income elements, as numSheet does, so the position runs
                        // from 0 to 1.
                        _progress.Position = (double)countL / numSheet;
                        // Pumps window messages so the bar repaints and a stop press can register
                        // during this long loop.
                        Application.DoEvents();
                        if (_progress.IsStopPressed())
                        {
                            // Rows already flushed by SaveDocumentPart stay saved, but the
                            // remaining buffers and all dictionaries are not written.
                            rez.AbortedByUser = true;
                            return false;
                        }
                    }

                    // Keeps memory bounded: the buffers are saved, replaced with empty tables, and
                    // row numbering restarts at 1, while the nRow and nCell ids carry on.
                    if (_cellBigData3_4.Rows.Count > MaxCountRow)
                    {
                        SaveDocumentPart(aDoc);
                        CreateOiTable();
                        num = 1;
                        numL = 1;
                    }
                }
                i++;
            }

            if (_progress != null)
            {
                _progress.Position = 1;
            }
            // The unit is marked imported before the final save, so an exception in SaveDocument
            // still leaves IsImported set.
            rez.Units[0].IsImported = true;
            rez.Units[0].Doc = new ImportedDocument(rez.Units[0]) { Doc = aDoc };
            if (_progress != null)
            {
                _progress.Caption = "Идет сохранение документа";
            }
            // Writes the static and dynamic dictionaries plus whatever big-data rows remain after
            // the last partial save.
            SaveDocument(aDoc);
            return true;
        }

        /// <summary>
        /// Тихий импорт документа
        /// </summary>
        /// <param name="aDoc">Документ</param>
        /// <param name="dFile"></param>
        /// <returns>Результат импорта</returns>
        public ImportResult QuietImportToDocument(DocSlot aDoc, string dFile)
        {
            // numSheet stays 0 because no progress block is passed, so the progress division is
            // never reached.
            int numSheet = 0;

            ImResult = new ImportResult();
            ImResult.TaskFilesCount = 1;

            var aUnit = ImResult.AddUnit();
            var aFile = aUnit.AddFile(dFile);            


            try
            {
                ImportFileToDocument(aDoc, dFile, ImResult, numSheet, null);
            }
            catch (Exception exc)
            {
                    aFile.Errors.Add(ErrorLevel.Error, "Ошибка при выполнении импорта документа:");
                    return ImResult;

            }

            return ImResult;
        }

        /// <summary>
        /// nRow advances only when numRow differs from the previous call; for example, calls with
        /// numRow 1, 1, 2 get nRow 1, 1, 2.
        /// </summary>
        private void AddBigDataCell(int numRow, int numCol, string val, int nD)
        {
            if (pRow != numRow)
            {
                pRow = numRow;
                nRow++;
            }
            // nD 3 or 4 routes to the income buffer, and every other value, 31 or 41 as called
            // here, goes to the person buffer.
            if (nD == 3 || nD == 4)
            {
                // Arguments follow the column order built in CreateOiTable: child row and column
                // are 0, rowId is nRow, cellId is nCell, and the last three are DBNull.
                _cellBigData3_4.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
            }
            else
            {
                _cellBigData31_41.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
            }
            
            nCell++;
        }
        #endregion

        /// <summary>
        /// Очистить документ
        /// </summary>
        /// <param name="aDoc">Документ</param>
        private void ClearDocument(DocSlot aDoc)
        {
            // Runs both clearing commands for the document, the CRS one first.
            ClearCrsDocCommand.Execute(aDoc.ID);
            ClearDocumentContentCommand.Execute(aDoc.ID);
        }

        /// <summary>
        /// Сохранение документа
        /// </summary>
        /// <param name="aDoc">Документ</param>
        private void SaveDocument(DocSlot aDoc)
        {
            foreach (var cell in _cellStaticDoc)
            {
                // Empty or whitespace values are not written, so cells with missing attributes
                // keep whatever the cleared document holds.
                if (string.IsNullOrWhiteSpace(cell.Value)) 
                    continue;
                // A 12-character key is padded with 16 zeros to 28 characters, and keys of any
                // other length are passed unchanged.
                UpdateCellCommand.Execute(aDoc.ID, cell.Key.Length == 12 ? cell.Key + "0000000000000000" : cell.Key, cell.Value);
            }
            #region 7 раздел

            // The whole 7 dynamic section is imported from its dictionary together with the list
            // of row prefixes passed.
            ImportDynamicSheetCommand.Execute(
            aDoc.ID,
            "700000000000",
            new List<string>() { "7000005" },
            _cellDynamic70Doc,
            false);
            #endregion

            #region 0.7 или 0.8 раздел
            // Must use the same correction-number rule as ImportFileToDocument, or the 07/08 keys
            // would not match the section imported.
            var numDoc = _docInfo.CorrectionNumber == 0 ? "07" : "08";

            ImportDynamicSheetCommand.Execute(
            aDoc.ID,
            numDoc + "0000000000",
            new List<string>(),
            _cellDynamic07Doc,
            true);
            #endregion

            #region 0.1 раздел

            ImportDynamicSheetCommand.Execute(
            aDoc.ID,
            "010000000000",
            new List<string>() { "0100002" },
            _cellDynamic01Doc,
            false);
            #endregion

            #region 3.4/4.4  разделы

            // Sends the final income buffer; on a non-correction document it goes to section 3,
            // otherwise to section 4.
            ImportListBigDataCommand.Execute(
            aDoc.ID,
            _docInfo.CorrectionNumber == 0 ? "3" : "4",
            _cellBigData3_4);

            #endregion

            #region 3.1/4.1  разделы

            ImportListBigDataCommand.Execute(
            aDoc.ID,
            _docInfo.CorrectionNumber == 0 ? "31" : "41",
            _cellBigData31_41);

            #endregion



        }

        /// <summary>
        /// Flushes only the two big-data buffers; the dictionaries keep growing and are written
        /// once by SaveDocument.
        /// </summary>
        private void SaveDocumentPart(DocSlot aDoc)
        {
            #region 3.4/4.4  разделы

            ImportListBigDataCommand.Execute(
            aDoc.ID,
            _docInfo.CorrectionNumber == 0 ? "3" : "4",
            _cellBigData3_4);

            #endregion

            #region 3.1/4.1  разделы

            ImportListBigDataCommand.Execute(
            aDoc.ID,
            _docInfo.CorrectionNumber == 0 ? "31" : "41",
            _cellBigData31_41);

            #endregion
        }

        /// <summary>
        /// Создание таблицы для датагрид
        /// </summary>
        private void CreateOiTable()
        {
            // Both buffers share ten columns whose order matches the AddRow arguments in
            // AddBigDataCell; changing one requires changing the other.
            _cellBigData3_4 = new OiDataTable("rowNum", typeof(int), "colNum", typeof(int), "childRowNum", typeof(int),
                 "childColNum", typeof(int), "cellValue", typeof(string), "rowId", typeof(int?), "cellId",
                 typeof(long?), "childRowId", typeof(int?), "childCellId", typeof(long?), "rowOrderNum", typeof(int?));

            _cellBigData31_41 = new OiDataTable("rowNum", typeof(int), "colNum", typeof(int), "childRowNum", typeof(int),
                "childColNum", typeof(int), "cellValue", typeof(string), "rowId", typeof(int?), "cellId",
                typeof(long?), "childRowId", typeof(int?), "childCellId", typeof(long?), "rowOrderNum", typeof(int?));

        }
    }
}

/*
 * Imports an XML file of income paid to foreign organizations into an existing document. Each
 * attribute goes to one of three places: a fixed cell, a dynamic sheet keyed by cell code, or one
 * of four row/column tables that are sent to the server in batches. AskAndImportToDocument asks
 * for the file, counts key elements for a preview form, runs a schema check, then calls
 * ImportFileToDocument under a progress window; QuietImportToDocument calls the same routine with
 * no UI. ImportFileToDocument first deletes the document's stored data, then fills the instance
 * dictionaries and tables, flushing the tables through SaveDocumentPart whenever one grows past
 * MaxCountRow, and ends with SaveDocument. All this state lives in fields, so one instance must
 * not run two imports at the same time.
 */
using Csla;
using Csla.Data;
using Unity;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.XmlPath;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;
using RENBERIO.SysLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace DrasaVex.Client.Main.Export.SpecialImport.InoBigDocImport
{
    #region 103.1 версия

    /// <summary>
    /// Класс описывает алгоритм импорта файла (повторение алгоритма 1.026) для загрузки больших объемов данных
    /// </summary>
    internal class InoImportBase1078
    {
        #region Свойства

        /// <summary>
        /// Результат импорта
        /// </summary>
        public ImportResult ImResult { get; private set; }

        #endregion

        #region Глобальные переменные

        Dictionary<string, string> _cellSheet = new Dictionary<string, string>();
        /// <summary>
        /// Fixed-cell values keyed by a cell code; SaveDocument pads 12-character keys to full
        /// length and writes nothing for blank values.
        /// </summary>
        Dictionary<string, string> _cellStaticDoc = new Dictionary<string, string>();
        /// <summary>
        /// Dynamic-sheet values keyed by codes built with CellKey.ConvertCellNumber; SaveDocument
        /// passes each of the 70, 07, 01 and 09 dictionaries whole to ImportDynamicSheetCommand
        /// under its sheet code.
        /// </summary>
        Dictionary<string, string> _cellDynamic70Doc = new Dictionary<string, string>();
        Dictionary<string, string> _cellDynamic01Doc = new Dictionary<string, string>();
        Dictionary<string, string> _cellDynamic07Doc = new Dictionary<string, string>();
        Dictionary<string, string> _cellDynamic09Doc = new Dictionary<string, string>();
        Dictionary<string, string> _cellDynamic13Doc = new Dictionary<string, string>();
        //Динамические таблицы
        private OiDataTable _cellBigData32;
        /// <summary>
        /// The tables for sections 32, 33, 34 and 42 hold one record per cell, not per row;
        /// CreateOiTable replaces all four together and SaveDocumentPart sends each non-empty one
        /// under its section number.
        /// </summary>
        private OiDataTable _cellBigData33;
        private OiDataTable _cellBigData42;
        private OiDataTable _cellBigData34;

        //Информация о документе
        DocumentLightInfo _docInfo;

        /// <summary>
        /// Running id written to rowId: it grows by one each time AddBigDataCell is called with a
        /// row number different from the previous call, across all four tables, and is reset only
        /// at the start of ImportFileToDocument, not when batches are flushed.
        /// </summary>
        int nRow;
        /// <summary>
        /// Running id written to cellId, one higher for every cell added; like nRow it keeps
        /// counting across flushes.
        /// </summary>
        long nCell;
        /// <summary>
        /// Row number passed to the previous AddBigDataCell call, compared with the next one to
        /// detect a row change.
        /// </summary>
        int pRow;

        /// <summary>
        /// Limit on the record count of table 32 or 42, counted in cells rather than rows. Table 32
        /// gets 22 cells per income, so the check after the 137th income sees 3014 &gt; 3000 and
        /// flushes.
        /// </summary>
        private int MaxCountRow = 3000;
        #endregion

        #region Методы

        /// <summary>
        /// Метод основного импорта документа
        /// </summary>
        public ImportResult AskAndImportToDocument(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // A cancelled file choice returns null, so a null result means nothing was attempted,
            // unlike an ImportResult that carries errors.
            var dFile = AskFileName(aOwner);
            if (Stuff.IsNullOrEmpty(dFile))
                return null;

            // These counts are shown on the preview form; numViplat plus numViplatTaxFree later
            // becomes the progress denominator.
            int countIncome = 0;
            int numViplat = 0;
            int countFL = 0;
            int numViplatTaxFree = 0;


            // One unit with one file is registered up front so every error below can be attached
            // to file.Errors; ImportFileToDocument later marks Units[0] as imported.
            ImResult = new ImportResult { TaskFilesCount = 1 };

            ImportedUnit unit = ImResult.AddUnit();
            ImportedFile file = unit.AddFile(dFile, EnImportedFileType.None);

            try
            {
                // The file is parsed here only to count elements with XPath count(), which yields
                // a double, hence Convert.ToInt32; ImportFileToDocument parses the file again from
                // disk.
                using (WaitFormManager.Show("Подождите", "Идёт чтение файла ...."))
                {
                    XPathDocument document = OpenXmlDocument(dFile);
                    countIncome = Convert.ToInt32(document.CreateNavigator().Evaluate("count(//РасчВыплДох)"));
                    numViplat = Convert.ToInt32(document.CreateNavigator().Evaluate("count(//ДохРасчНал)"));
                    countFL = Convert.ToInt32(document.CreateNavigator().Evaluate("count(//СвЛицПравДох)"));
                    numViplatTaxFree = Convert.ToInt32(document.CreateNavigator().Evaluate("count(//ВыплДохОпер)"));
                }
            }
            catch (Exception exc)
            {
                // Any parse failure, malformed XML included, ends the import here with an ImResult
                // carrying this error instead of an exception.
                file.Errors.Add(ErrorLevel.Error, "Ошибка при чтении файла для импорта");

                return ImResult;
            }

            //Вызов формы просмотра с дальнейшим импортом
            var frm = new ImportToInoBigData(countIncome, numViplat, countFL, dFile);
            // Any result other than OK from the preview form returns null, the same as cancelling
            // the file choice.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<SchemaCheckResult> checkResults = new List<SchemaCheckResult>();

                // Validates against one fixed XSD from the schema folder; each schema error is
                // recorded as Critical, but the import below runs whatever the check found.
                checkResults.Add(SchemaChecker.CheckFileByVsaxLight(dFile, Path.Combine(TemplateProvider.GetSchemaFilesFolder(), @"NO_DOHINORG_1_016_00_05_04_01.xsd"), true));

                if (checkResults.Any())
                {
                    foreach (var checkResult in checkResults)
                    {
                        List<string> errors = new List<string>();
                        foreach (SchemaCheckResult.ErrorItem error in checkResult.Errors)
                        {
                            file.Errors.Add(DrasaVex.Enums.ErrorLevel.Critical, error.Text);
                            errors.Add(Environment.NewLine);
                        }
                    }
                }



                //Перенос данных из xml в документ
                try
                {
                    bool rez = false;

                    // rez is set inside the lambda, so it is read after Execute returns; it stays
                    // false if the user stops the import.
                    ProgressManager.Execute(x =>
                    {
                        rez = ImportFileToDocument(aDoc, dFile, ImResult, numViplat + numViplatTaxFree, x);
                    }, "Выполняется импорт документа ...");

                    // The host is asked to reload only when one was given and the import ran to
                    // the end. A user stop leaves the editor as is, though the data deleted at the
                    // start of the import and any batches already flushed stay as they are.
                    if (aHost != null)
                    {
                        if (rez)
                        {
                            aHost.ReloadDocumentNeeded();
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Exceptions from the import are reported as this single error; the exception
                    // text is not added to the result.
                    file.Errors.Add(ErrorLevel.Error, "Ошибка при выполнении импорта документа:");
                    return ImResult;
                }

                return ImResult;
            }

            return null;
        }

        /// <summary>
        /// Offers only .xml files; the caller treats an empty result, as tested by
        /// Stuff.IsNullOrEmpty, as a cancel.
        /// </summary>
        private string AskFileName(IWin32Window aOwner)
        {
            return OiDialogs.AskFileNameForOpening("Укажите файл, который необходимо загрузить", "Файлы XML|*.xml", null, null, aOwner);
        }

        /// <summary>
        /// Чтение xml-файла без обработки DTD и внешних сущностей
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        private static XPathDocument OpenXmlDocument(string aFileName)
        {
            // DTDs are ignored and the resolver is null, so parsing fetches no external resources.
            // XPathDocument reads the whole file into memory in its constructor, so the reader can
            // be disposed as soon as it returns.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(aFileName, settings))
            {
                return new XPathDocument(reader);
            }
        }

        /// <summary>
        /// Метод записи данных из xml в документ
        /// </summary>
        /// <param name="aDoc"></param>
        /// <param name="aFileName"></param>
        /// <param name="rez"></param>
        /// <param name="numSheet"></param>
        /// <param name="_progress"></param>
        /// <returns></returns>
        private bool ImportFileToDocument(DocSlot aDoc, string aFileName, ImportResult rez, int numSheet, IProgressBlock _progress)
        {
            // Progress starts at 0.01 and stopping is enabled; the stop flag is polled after each
            // income record in the two loops below.
            if (_progress != null)
            {
                _progress.SetAppearance(true, 1, 1);
                _progress.StopEnabled = true;
                _progress.Position = 0.01;
            }

            // Only these six dictionaries are emptied here. Everything else this run fills is
            // either rebuilt by CreateOiTable or overwritten key by key.
            _cellDynamic70Doc.Clear();
            _cellDynamic01Doc.Clear();
            _cellDynamic07Doc.Clear();
            _cellDynamic09Doc.Clear();
            _cellStaticDoc.Clear();
            _cellSheet.Clear();

            // The document's DbNo and TbNo are needed by the big-data commands to locate its
            // stored rows.
            _docInfo = DataPortal.Fetch<DocumentLightInfo>(aDoc.ID);

            // The tables must exist before the first AddBigDataCell call; creating them here also
            // drops rows left in memory by an earlier run on the same instance.
            CreateOiTable();

            // rowOrderNum and identCell are only passed by ref to RowCellBigDataCommand and are
            // not read again in this method.
            int? rowOrderNum = 0;
            long? identCell = 0;
            // nRow and pRow both start at 1, so a first row numbered 1 does not bump nRow: the
            // first cell gets rowId 1 and cellId 1.
            nRow = 1;
            nCell = 1;
            pRow = 1;

            int progressPosition = 0;

            // Existing big-data rows are deleted one by one by key, then
            // ClearDocumentContentCommand clears the rest, all before the new file is read; if a
            // later step fails, the document stays emptied.
            var rows = GetListPartBigDataCommand.Execute(aDoc.ID, _docInfo.DbNo, _docInfo.TbNo);
            foreach (var row in rows)
            {
                RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(aDoc.ID, BigDataOperaionTypeEnum.DeleteRow, row.Key, _docInfo.DbNo, _docInfo.TbNo), ref rowOrderNum, ref identCell);
            }

            ClearDocumentContentCommand.Execute(aDoc.ID);

            XPathDocument doc = OpenXmlDocument(aFileName);

            // Single attributes go straight into fixed 12-character cell keys, which SaveDocument
            // pads before writing.
            this._cellStaticDoc["600061000002"] = XmlUtils.GetValueAttr(doc, "//Документ", "ПоМесту", "", "");
            this._cellStaticDoc["600000700002"] = XmlUtils.GetValueAttr(doc, "//СвРеоргЮЛ", "ФормРеорг", "", "");
            this._cellStaticDoc["600000800002"] = XmlUtils.GetValueAttr(doc, "//СвРеоргЮЛ", "ИННЮЛ", "", "");
            this._cellStaticDoc["600000900002"] = XmlUtils.GetValueAttr(doc, "//СвРеоргЮЛ", "КПП", "", "");
            this._cellStaticDoc["700000200002"] = XmlUtils.GetValueAttr(doc, "//СумНалПУ", "ОКТМО", "", "");
            this._cellStaticDoc["700000200002"] = XmlUtils.GetValueAttr(doc, "//СумНалПУ", "ОКТМО", "", "");

            // Выделение данных в 70ой таблице
            XPathNodeIterator iter = doc.CreateNavigator().Select("//СумНалПУКод");
            // numCod counts СумНалПУКод elements from 0 and is passed into every key built for
            // that element, so successive elements are told apart.
            int numCod = 0;

            while (iter.MoveNext())
            {
                this._cellDynamic70Doc[CellKey.ConvertCellNumber("700000500002", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "КБК");
                this._cellDynamic70Doc[CellKey.ConvertCellNumber("700000500007", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "НалПУ1Срок");
                this._cellDynamic70Doc[CellKey.ConvertCellNumber("700000500008", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "НалПУ2Срок");
                this._cellDynamic70Doc[CellKey.ConvertCellNumber("700000500009", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "НалПУ3Срок");
                numCod++;
            }

            iter = doc.CreateNavigator().Select("//СумНалПУ6.1Код");

            // The first СумНалПУ6.1Код element is read only when the period ends on 31 December;
            // comparing the "dd.MM" text ignores the year. EndDate.Value throws if the period has
            // no end date.
            if (aDoc.Period.EndDate.Value.ToString("dd.MM") == "31.12")
            {
                if (iter.MoveNext())
                {
                    this._cellDynamic70Doc[CellKey.ConvertCellNumber("700001100002")] = XmlUtils.GetValueAttr(iter.Current, "КБК");
                    this._cellDynamic70Doc[CellKey.ConvertCellNumber("700001100007")] = XmlUtils.GetValueAttr(iter.Current, "НалПУ6.1Срок");
                }
            }

            // Выделение данных в 01ой таблице.
            iter = doc.CreateNavigator().Select("//НалВыплДох/НалВыплДохКод");
            // Same numbering scheme as sheet 70: numCod restarts at 0 and goes into each
            // НалВыплДохКод key.
            numCod = 0;
            while (iter.MoveNext())
            {
                this._cellDynamic01Doc[CellKey.ConvertCellNumber("010000200001", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "КодДох");
                this._cellDynamic01Doc[CellKey.ConvertCellNumber("010000200002", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "СумНачПер");
                this._cellDynamic01Doc[CellKey.ConvertCellNumber("010000200003", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "СумУплПред");
                this._cellDynamic01Doc[CellKey.ConvertCellNumber("010000200004", null, 0, numCod)] = XmlUtils.GetValueAttr(iter.Current, "СумУплКв");
                numCod++;
            }

            // If there are several НалВыплДох elements, each pass overwrites the same three keys,
            // so the last element's values are kept.
            iter = doc.CreateNavigator().Select("//НалВыплДох");
            while (iter.MoveNext())
            {
                this._cellStaticDoc["010000400002"] = XmlUtils.GetValueAttrChild(iter.Current, "НалНачПериод/@СумНачПер");
                this._cellStaticDoc["010000400003"] = XmlUtils.GetValueAttrChild(iter.Current, "НалНачПериод/@СумУплПред");
                this._cellStaticDoc["010000400004"] = XmlUtils.GetValueAttrChild(iter.Current, "НалНачПериод/@СумУплКв");
            }

            //Выделение данных из 7ой и 32й таблицы.
            iter = doc.CreateNavigator().Select("//РасчВыплДох");

            // Here numCod counts РасчВыплДох recipients and is passed in a different argument
            // position than in sheets 70 and 01, with -1 in the last one.
            numCod = 0;

            //нумерация раздела 1 - НомерДох
            int numDohod = 1;

            //нумерация раздела 1.1 - НомерДох
            int numFl = 1;

            //нумерация раздела 9 - НомерДох
            int numDohodTaxFree = 1;

            // Section numbers that AddBigDataCell uses to pick the target table; 42 reaches its
            // else branch.
            int numCellBigData32 = 32;
            int numCellBigData33 = 33;
            int numCellBigData34 = 34;
            int numCellBigData42 = 42;


            // For each recipient, the sheet-07 fields are written first. Then each ДохРасчНал
            // child becomes a row in table 32, its СвЛицПравДох children rows in 33, and the
            // recipient's ДохРасчНал6.1 children rows in 34, each tagged with the recipient's
            // НомерУник in column 1.
            while (iter.MoveNext())
            {
                string numDohUniq = XmlUtils.GetValueAttr(iter.Current, "НомерУник");

                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070000400003", null, numCod, -1)] = numDohUniq;
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070000600003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@ПрПолучДох");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070000700003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@НаимРус");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070001600003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@НаимЛат");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070000900003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@СтрРег");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070000800003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@АдрИнОрг");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070001000003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@КодНПРег");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070001300003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/ДокПдтвМН/@ДатаДок");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070001400003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/ДокПдтвМН/@НомДок");
                this._cellDynamic07Doc[CellKey.ConvertCellNumber("070001200003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/ДокПдтвМН/@ОКСМ");

                // iter3 is created once per recipient and used up during the first pass of the
                // ДохРасчНал loop, so all 6.1 rows are written then and later passes find it
                // empty; a recipient with no ДохРасчНал child never enters that loop.
                XPathNodeIterator iter2 = iter.Current.SelectChildren("ДохРасчНал", "");
                XPathNodeIterator iter3 = iter.Current.SelectChildren("ДохРасчНал6.1", "");
                while (iter2.MoveNext())
                {
                    string numDoh = XmlUtils.GetValueAttr(iter2.Current, "НомерДох");

                    // Columns are not written in numeric order, and table 32 gets columns 1–13,
                    // 16–20 and 29–32 only; 14, 15 and 21–28 are never written.
                    AddBigDataCell(numDohod, 1, numDohUniq, numCellBigData32);
                    AddBigDataCell(numDohod, 2, numDoh, numCellBigData32);
                    AddBigDataCell(numDohod, 29, XmlUtils.GetValueAttr(iter2.Current, "ПрНаличВед"), numCellBigData32);
                    AddBigDataCell(numDohod, 30, XmlUtils.GetValueAttr(iter2.Current, "НомерВед"), numCellBigData32);
                    AddBigDataCell(numDohod, 3, XmlUtils.GetValueAttr(iter2.Current, "КодДох"), numCellBigData32);
                    AddBigDataCell(numDohod, 4, XmlUtils.GetValueAttr(iter2.Current, "СимвДох"), numCellBigData32);
                    AddBigDataCell(numDohod, 5, XmlUtils.GetValueAttr(iter2.Current, "СумДохДоНал"), numCellBigData32);
                    AddBigDataCell(numDohod, 6, XmlUtils.GetValueAttr(iter2.Current, "Валюта"), numCellBigData32);
                    AddBigDataCell(numDohod, 7, XmlUtils.GetValueAttr(iter2.Current, "ДатаВыплДох"), numCellBigData32);
                    AddBigDataCell(numDohod, 8, XmlUtils.GetValueAttr(iter2.Current, "СтавкаНал"), numCellBigData32);
                    AddBigDataCell(numDohod, 9, XmlUtils.GetValueAttr(iter2.Current, "ДатаИсчислНА"), numCellBigData32);
                    AddBigDataCell(numDohod, 10, XmlUtils.GetValueAttr(iter2.Current, "СумНалРЕПО"), numCellBigData32);
                    AddBigDataCell(numDohod, 11, XmlUtils.GetValueAttr(iter2.Current, "СумНалогВал"), numCellBigData32);
                    AddBigDataCell(numDohod, 12, XmlUtils.GetValueAttr(iter2.Current, "СрокУплБюдж"), numCellBigData32);
                    AddBigDataCell(numDohod, 13, XmlUtils.GetValueAttr(iter2.Current, "КурсВыплДох"), numCellBigData32);
                    AddBigDataCell(numDohod, 31, XmlUtils.GetValueAttr(iter2.Current, "СумДохДоНалР"), numCellBigData32);
                    AddBigDataCell(numDohod, 16, XmlUtils.GetValueAttr(iter2.Current, "СумНалогР"), numCellBigData32);
                    AddBigDataCell(numDohod, 17, XmlUtils.GetValueAttr(iter2.Current, "КодПравДох"), numCellBigData32);
                    AddBigDataCell(numDohod, 18, XmlUtils.GetValueAttr(iter2.Current, "ОснПонСтав"), numCellBigData32);
                    AddBigDataCell(numDohod, 19, XmlUtils.GetValueAttrChild(iter2.Current, "СвОргЦенБум/@НаимОрг"), numCellBigData32);
                    AddBigDataCell(numDohod, 20, XmlUtils.GetValueAttrChild(iter2.Current, "СвОргЦенБум/@ИННЮЛ"), numCellBigData32);
                    AddBigDataCell(numDohod, 32, XmlUtils.GetValueAttrChild(iter2.Current, "СвОргЦенБум/@РегНомЦенБум"), numCellBigData32);

                    // numFl runs across all incomes of all recipients and is not reset per income;
                    // column 2 carries НомерДох so each row in 33 can be matched to its income row
                    // in 32.
                    XPathNodeIterator iter4 = iter2.Current.SelectChildren("СвЛицПравДох", "");
                    while (iter4.MoveNext())
                    {
                        AddBigDataCell(numFl, 1, numDohUniq, numCellBigData33);
                        AddBigDataCell(numFl, 2, numDoh, numCellBigData33);
                        AddBigDataCell(numFl, 3, XmlUtils.GetValueAttr(iter4.Current, "КодПрЛиц"), numCellBigData33);
                        AddBigDataCell(numFl, 4, XmlUtils.GetValueAttrChild(iter4.Current, "СобщНалНО/@ДатаСобщ"), numCellBigData33);
                        AddBigDataCell(numFl, 5, XmlUtils.GetValueAttrChild(iter4.Current, "СобщНалНО/@НомСобщ"), numCellBigData33);
                        AddBigDataCell(numFl, 6, XmlUtils.GetValueAttrChild(iter4.Current, "ДокПдтвМН/@ДатаДок"), numCellBigData33);
                        AddBigDataCell(numFl, 7, XmlUtils.GetValueAttrChild(iter4.Current, "ДокПдтвМН/@НомДок"), numCellBigData33);
                        AddBigDataCell(numFl, 8, XmlUtils.GetValueAttrChild(iter4.Current, "ДокПдтвМН/@ОКСМ"), numCellBigData33);
                        AddBigDataCell(numFl, 9, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@НаимОрг"), numCellBigData33);
                        AddBigDataCell(numFl, 10, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@СтрРег"), numCellBigData33);
                        AddBigDataCell(numFl, 11, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@ИННЮЛ"), numCellBigData33);
                        AddBigDataCell(numFl, 12, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@КПП"), numCellBigData33);
                        AddBigDataCell(numFl, 13, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@КодНПРег"), numCellBigData33);
                        AddBigDataCell(numFl, 14, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@АдрОргЗаРФ"), numCellBigData33);
                        AddBigDataCell(numFl, 15, XmlUtils.GetValueAttrChild(iter4.Current, "СведЮЛ/@Тлф"), numCellBigData33);
                        AddBigDataCell(numFl, 19, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@Пол"), numCellBigData33);
                        AddBigDataCell(numFl, 20, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@ДатаРожд"), numCellBigData33);
                        AddBigDataCell(numFl, 21, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@Гражд"), numCellBigData33);
                        AddBigDataCell(numFl, 22, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@МестоРожд"), numCellBigData33);
                        AddBigDataCell(numFl, 23, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@КодНПИн"), numCellBigData33);
                        AddBigDataCell(numFl, 24, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@ИННФЛ"), numCellBigData33);
                        AddBigDataCell(numFl, 30, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/@Тлф"), numCellBigData33);
                        AddBigDataCell(numFl, 16, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/ФИО/@Фамилия"), numCellBigData33);
                        AddBigDataCell(numFl, 17, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/ФИО/@Имя"), numCellBigData33);
                        AddBigDataCell(numFl, 18, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/ФИО/@Отчество"), numCellBigData33);
                        AddBigDataCell(numFl, 25, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/УдЛичнФЛ/@КодВидДок"), numCellBigData33);
                        AddBigDataCell(numFl, 26, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/УдЛичнФЛ/@СерНомДок"), numCellBigData33);
                        AddBigDataCell(numFl, 27, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/УдЛичнФЛ/@ДатаДок"), numCellBigData33);
                        AddBigDataCell(numFl, 29, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/АдрМЖИн/@ОКСМ"), numCellBigData33);
                        AddBigDataCell(numFl, 28, XmlUtils.GetValueAttrChild(iter4.Current, "СведФЛ/АдрМЖИн/@АдрИн"), numCellBigData33);

                        numFl = numFl + 1;
                    }
                    while (iter3.MoveNext())
                    {
                        //34
                        AddBigDataCell(numDohodTaxFree, 1, numDohUniq, numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 2, XmlUtils.GetValueAttr(iter3.Current, "НомерДох"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 3, XmlUtils.GetValueAttr(iter3.Current, "КодДох"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 4, XmlUtils.GetValueAttr(iter3.Current, "СумДох"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 5, XmlUtils.GetValueAttr(iter3.Current, "ДатаВыпл"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 6, XmlUtils.GetValueAttr(iter3.Current, "СтавкаНал"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 7, XmlUtils.GetValueAttr(iter3.Current, "СумНал"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 8, XmlUtils.GetValueAttr(iter3.Current, "СрокУпл"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 9, XmlUtils.GetValueAttr(iter3.Current, "ОснПонСтав"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 10, XmlUtils.GetValueAttr(iter3.Current, "НомерУникКор"), numCellBigData34);
                        AddBigDataCell(numDohodTaxFree, 11, XmlUtils.GetValueAttr(iter3.Current, "НомерДохКор"), numCellBigData34);

                        numDohodTaxFree = numDohodTaxFree + 1;

                    }

                    // numDohod is the next table-32 row number; progress is counted once per
                    // ДохРасчНал, matching the numViplat part of the denominator.
                    numDohod = numDohod + 1;

                    #region Просчет прогрессбара
                    progressPosition = progressPosition + 1;

                    if (_progress != null)
                    {
                        // For example, 50 incomes done out of 200 gives 0.25. DoEvents keeps the
                        // window responsive so a stop click is seen; on stop, AbortedByUser is set
                        // and false is returned, with batches already flushed kept and fixed cells
                        // and dynamic sheets not saved.
                        _progress.Position = (double)progressPosition / (double)numSheet;
                        Application.DoEvents();

                        if (_progress.IsStopPressed(true))
                        {
                            rez.AbortedByUser = true;
                            return (false);
                        }
                    }
                    #endregion Просчет прогрессбара

                    // Checked only after an income and all its children have been written, so one
                    // income is never split across batches. All four tables are flushed and
                    // recreated and the row numbers restart at 1, while nRow and nCell keep
                    // counting.
                    if (_cellBigData32.Rows.Count > MaxCountRow)
                    {
                        SaveDocumentPart(aDoc);

                        CreateOiTable();

                        numDohod = 1;
                        numFl = 1;
                        numDohodTaxFree = 1;
                    }
                }

                // Advances once per recipient, after all its incomes have been written.
                numCod = numCod + 1;
            }

            // Second section: each ВыплДохОпер goes to sheet 09 and each of its СвДоход children
            // to table 42. Rows left in tables 32–34 from the first section stay in memory until
            // the next flush.
            iter = doc.CreateNavigator().Select("//ВыплДохОпер");
            numCod = 0;
            numDohod = 1;
            numCellBigData42 = 42;

            while (iter.MoveNext())
            {
                string numDohUniq = XmlUtils.GetValueAttr(iter.Current, "НомерУник");
                this._cellDynamic09Doc[CellKey.ConvertCellNumber("090000400003", null, numCod, -1)] = numDohUniq;
                this._cellDynamic09Doc[CellKey.ConvertCellNumber("090000700003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@НаимРус");
                this._cellDynamic09Doc[CellKey.ConvertCellNumber("090001600003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@НаимЛат");
                this._cellDynamic09Doc[CellKey.ConvertCellNumber("090000900003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@СтрРег");
                this._cellDynamic09Doc[CellKey.ConvertCellNumber("090000800003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@АдрИнОрг");
                this._cellDynamic09Doc[CellKey.ConvertCellNumber("090001000003", null, numCod, -1)] = XmlUtils.GetValueAttrChild(iter.Current, "СвИОПолучДох/@КодНПРег");

                XPathNodeIterator iter2 = iter.Current.SelectChildren("СвДоход", "");

                while (iter2.MoveNext())
                {
                    string numDoh = XmlUtils.GetValueAttr(iter2.Current, "НомерДох");

                    // Table 42 gets 13 cells per СвДоход, in columns 1–10 and 12–14; column 11 is
                    // never written.
                    AddBigDataCell(numDohod, 1, numDohUniq, numCellBigData42);
                    AddBigDataCell(numDohod, 2, numDoh, numCellBigData42);
                    AddBigDataCell(numDohod, 3, XmlUtils.GetValueAttr(iter2.Current, "ПрНаличВед"), numCellBigData42);
                    AddBigDataCell(numDohod, 4, XmlUtils.GetValueAttr(iter2.Current, "НомерВед"), numCellBigData42);
                    AddBigDataCell(numDohod, 5, XmlUtils.GetValueAttr(iter2.Current, "КодДох"), numCellBigData42);
                    AddBigDataCell(numDohod, 6, XmlUtils.GetValueAttr(iter2.Current, "СимвДох"), numCellBigData42);
                    AddBigDataCell(numDohod, 7, XmlUtils.GetValueAttr(iter2.Current, "СумДох"), numCellBigData42);
                    AddBigDataCell(numDohod, 8, XmlUtils.GetValueAttr(iter2.Current, "Валюта"), numCellBigData42);
                    AddBigDataCell(numDohod, 9, XmlUtils.GetValueAttr(iter2.Current, "ДатаВыплДох"), numCellBigData42);
                    AddBigDataCell(numDohod, 10, XmlUtils.GetValueAttr(iter2.Current, "КурсВыплДох"), numCellBigData42);
                    AddBigDataCell(numDohod, 12, XmlUtils.GetValueAttr(iter2.Current, "СумДохР"), numCellBigData42);
                    AddBigDataCell(numDohod, 13, XmlUtils.GetValueAttr(iter2.Current, "ОснОсвНал"), numCellBigData42);
                    AddBigDataCell(numDohod, 14, XmlUtils.GetValueAttr(iter2.Current, "ИноеОсн"), numCellBigData42);

                    numDohod = numDohod + 1;

                    #region Просчет прогрессбара
                    progressPosition = progressPosition + 1;

                    if (_progress != null)
                    {
                        _progress.Position = (double)progressPosition / (double)numSheet;
                        Application.DoEvents();

                        if (_progress.IsStopPressed(true))
                        {
                            rez.AbortedByUser = true;
                            return (false);
                        }
                    }
                    #endregion Просчет прогрессбара

                    // Same flush rule as table 32; with 13 cells per СвДоход, the 231st reaches
                    // 3003 > 3000. Flushing here also sends rows of 32–34 left from the first
                    // section, because SaveDocumentPart writes every non-empty table.
                    if (_cellBigData42.Rows.Count > MaxCountRow)
                    {
                        SaveDocumentPart(aDoc);

                        CreateOiTable();

                        numDohod = 1;
                    }
                }

                numCod = numCod + 1;
            }

            // Выделение данных в 13ой таблице.
            iter = doc.CreateNavigator().Select("//ВыплДохПрод");

            // Each ВыплДохПрод element overwrites the same two keys, so the last one's values are
            // kept.
            while (iter.MoveNext())
            {
                this._cellStaticDoc["130000200001"] = XmlUtils.GetValueAttr(iter.Current, "КодДох");
                this._cellStaticDoc["130000200002"] = XmlUtils.GetValueAttr(iter.Current, "СумУплНеПер");
            }

            // Просчет прогрессбара
            if (_progress != null)
            {
                // The bar reaches 1 before saving, so the save time shows only through the caption
                // set below.
                _progress.Position = 1;
            }

            // The unit is flagged as imported before SaveDocument runs, so if the save throws, the
            // caller records an error against a unit already marked imported.
            rez.Units[0].IsImported = true;
            rez.Units[0].Doc = new ImportedDocument(rez.Units[0]) { Doc = aDoc };

            if (_progress != null)
            {
                _progress.Caption = "Идет сохранение документа";
            }

            #region Сохранение документа

            // Writes fixed cells, then the four dynamic sheets, then the last batch of the
            // big-data tables.
            SaveDocument(aDoc);
            #endregion Сохранение документа

            return true;

        }

        /// <summary>
        /// Процедура быстрого импорта
        /// </summary>
        /// <param name="aDoc"></param>
        /// <param name="dFile"></param>
        /// <returns></returns>
        public ImportResult QuietImportToDocument(DocSlot aDoc, string dFile)
        {
            // With a null progress block the progress code is skipped, so the zero denominator is
            // never used. The bool result of ImportFileToDocument is ignored; success shows as an
            // ImResult with no errors and Units[0].IsImported set.
            int numViplat = 0;

            ImResult = new ImportResult { TaskFilesCount = 1 };

            ImportedUnit unit = ImResult.AddUnit();
            ImportedFile file = unit.AddFile(dFile, EnImportedFileType.None);

            try
            {
                ImportFileToDocument(aDoc, dFile, ImResult, numViplat, null);
            }
            catch (Exception exc)
            {
                file.Errors.Add(ErrorLevel.Error, "Ошибка при выполнении импорта документа:");
                return ImResult;
            }

            return ImResult;
        }

        /// <summary>
        /// Добавление данных в динамические таблицы из-за ограничений по размеру данных
        /// </summary>
        /// <param name="numRow"></param>
        /// <param name="numCol"></param>
        /// <param name="val"></param>
        /// <param name="nD"></param>
        private void AddBigDataCell(int numRow, int numCol, string val, int nD)
        {
            // Trace: calls with row numbers 1,1,2,2 give rowId 1,1,2,2. A later call with row 1
            // from another table after a call with row 2 bumps nRow to 3, since pRow is shared by
            // all tables.
            if (pRow != numRow)
            {
                pRow = numRow;
                nRow = nRow + 1;
            }

            // Sections 32, 33 and 34 are matched explicitly; any other nD goes to table 42. Child
            // row and column are always 0 and the child ids and order number are left as DBNull.
            if (nD == 32)
                _cellBigData32.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
            else if (nD == 33)
                _cellBigData33.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
            else if (nD == 34)
                _cellBigData34.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);
            else
                _cellBigData42.AddRow(numRow, numCol, 0, 0, val, nRow, nCell, DBNull.Value, DBNull.Value, DBNull.Value);

            nCell = nCell + 1;
        }

        /// <summary>
        /// Метод очистки документа
        /// </summary>
        /// <param name="aDoc"></param>
        private void ClearDocument(DocSlot aDoc)
        {
            // Runs ClearCrsDocCommand before ClearDocumentContentCommand for the given document
            // id.
            ClearCrsDocCommand.Execute(aDoc.ID);
            ClearDocumentContentCommand.Execute(aDoc.ID);
        }

        /// <summary>
        /// Метод сохранения документа
        /// </summary>
        /// <param name="aDoc"></param>
        private void SaveDocument(DocSlot aDoc)
        {
            // Blank or whitespace values are skipped, so a missing attribute writes nothing. A
            // 12-character key such as "600061000002" gets 16 zeros appended to form a
            // 28-character key; keys of other lengths pass unchanged.
            foreach (var cell in this._cellStaticDoc)
            {
                if (String.IsNullOrWhiteSpace(cell.Value)) continue;

                UpdateCellCommand.Execute(aDoc.ID, cell.Key.Length == 12 ? cell.Key + ("0000000000000000") : cell.Key, cell.Value, false, false);
            }

            // Each dynamic sheet is sent in one call under its root code; 07 and 09 pass an empty
            // code list and true, while 70 and 01 each pass one code and false, as read by the
            // command.
            ImportDynamicSheetCommand.Execute(aDoc.ID, "700000000000", new List<string> { "7000005" }, this._cellDynamic70Doc, false);
            ImportDynamicSheetCommand.Execute(aDoc.ID, "070000000000", new List<string> { }, this._cellDynamic07Doc, true);
            ImportDynamicSheetCommand.Execute(aDoc.ID, "010000000000", new List<string> { "0100002" }, this._cellDynamic01Doc, false);
            ImportDynamicSheetCommand.Execute(aDoc.ID, "090000000000", new List<string> { }, this._cellDynamic09Doc, true);

            // This final flush sends only what was collected since the last CreateOiTable; earlier
            // batches were already sent inside the loops.
            SaveDocumentPart(aDoc);
        }

        /// <summary>
        /// Метод сохранения больших динамических таблиц
        /// </summary>
        /// <param name="aDoc"></param>
        private void SaveDocumentPart(DocSlot aDoc)
        {
            // Empty tables are skipped, so a file with no ДохРасчНал6.1 sends nothing for section
            // 34; tables are sent in the order 32, 33, 42, 34.
            if (_cellBigData32.Rows.Any())
            {
                ImportListBigDataCommand.Execute(aDoc.ID, "32", _cellBigData32);
            }

            if (_cellBigData33.Rows.Any())
            {
                ImportListBigDataCommand.Execute(aDoc.ID, "33", _cellBigData33);
            }

            if (_cellBigData42.Rows.Any())
            {
                ImportListBigDataCommand.Execute(aDoc.ID, "42", _cellBigData42);
            }

            if (_cellBigData34.Rows.Any())
            {
                ImportListBigDataCommand.Execute(aDoc.ID, "34", _cellBigData34);
            }
        }

        /// <summary>
        /// Метод инициализации объекта OiDataTable
        /// </summary>
        private void CreateOiTable()
        {
            // All four tables share the same ten columns, in the argument order AddBigDataCell
            // uses for AddRow; new objects are created rather than cleared, so each batch starts
            // with empty tables.
            _cellBigData32 = new OiDataTable(new object[]
{
                        "rowNum", typeof(int),                // <---- Номер строки
                        "colNum", typeof(int),                // <---- Номер колонки
                        "childRowNum", typeof(int),           // <---- Номер строки подчиненной строки.
                        "childColNum", typeof(int),           // <---- Номер колонки подчиненной строки.
                        "cellValue", typeof(string),          // <---- Значение ячейки.
                        "rowId", typeof(int?),                // <---- Номер подчиненного документа в документе
                        "cellId", typeof(long?),              // <---- Номер ячейки в подчиненном документе
                        "childRowId", typeof(int?),           // <---- Номер строки подчиненной строки.
                        "childCellId", typeof(long?),         // <---- Номер колонки подчиненной строки.
                        "rowOrderNum", typeof(int?),          // <---- Порядковый номер строки в плоской динамической таблице
});

            _cellBigData33 = new OiDataTable(new object[]
{
                        "rowNum", typeof(int),                // <---- Номер строки
                        "colNum", typeof(int),                // <---- Номер колонки
                        "childRowNum", typeof(int),           // <---- Номер строки подчиненной строки.
                        "childColNum", typeof(int),           // <---- Номер колонки подчиненной строки.
                        "cellValue", typeof(string),          // <---- Значение ячейки.
                        "rowId", typeof(int?),                // <---- Номер подчиненного документа в документе
                        "cellId", typeof(long?),              // <---- Номер ячейки в подчиненном документе
                        "childRowId", typeof(int?),           // <---- Номер строки подчиненной строки.
                        "childCellId", typeof(long?),         // <---- Номер колонки подчиненной строки.
                        "rowOrderNum", typeof(int?),          // <---- Порядковый номер строки в плоской динамической таблице
}             );

            _cellBigData42 = new OiDataTable(new object[]
{
                        "rowNum", typeof(int),                // <---- Номер строки
                        "colNum", typeof(int),                // <---- Номер колонки
                        "childRowNum", typeof(int),           // <---- Номер строки подчиненной строки.
                        "childColNum", typeof(int),           // <---- Номер колонки подчиненной строки.
                        "cellValue", typeof(string),          // <---- Значение ячейки.
                        "rowId", typeof(int?),                // <---- Номер подчиненного документа в документе
                        "cellId", typeof(long?),              // <---- Номер ячейки в подчиненном документе
                        "childRowId", typeof(int?),           // <---- Номер строки подчиненной строки.
                        "childCellId", typeof(long?),         // <---- Номер колонки подчиненной строки.
                        "rowOrderNum", typeof(int?),          // <---- Порядковый номер строки в плоской динамической таблице
}             );

            _cellBigData34 = new OiDataTable(new object[]
{
                        "rowNum", typeof(int),                // <---- Номер строки
                        "colNum", typeof(int),                // <---- Номер колонки
                        "childRowNum", typeof(int),           // <---- Номер строки подчиненной строки.
                        "childColNum", typeof(int),           // <---- Номер колонки подчиненной строки.
                        "cellValue", typeof(string),          // <---- Значение ячейки.
                        "rowId", typeof(int?),                // <---- Номер подчиненного документа в документе
                        "cellId", typeof(long?),              // <---- Номер ячейки в подчиненном документе
                        "childRowId", typeof(int?),           // <---- Номер строки подчиненной строки.
                        "childCellId", typeof(long?),         // <---- Номер колонки подчиненной строки.
                        "rowOrderNum", typeof(int?),          // <---- Порядковый номер строки в плоской динамической таблице
}             );
        }

        #endregion
    }

    #endregion
}

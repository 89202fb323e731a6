#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.Common;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
using cellType = DrasaVex.Client.Exchange.Excel.Common.cellType;

#endregion

namespace DrasaVex.Client.Exchange.Excel.Templates.UOKS
{
    public abstract class ImportUOKS : TemplateImporter
    {
        protected readonly ColRefDBType[] colRefDBTypes;
       
        protected abstract ColRefDBType[] getColRefDBTypes();

        public static bool execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            bool result = false;
            FileStream fileStream;

            SpreadsheetDocument spreadsheetDocument = ExcelImporter.TryOpenXlDocument(Rp.templatePath,out fileStream);
            // A file that cannot be opened or read ends the import with false, and no dialog is
            // shown.
            if (spreadsheetDocument == null || fileStream == null || !fileStream.CanRead)
                return false;

            try
            {

                // The 784 column map is always used here, whatever the file contains.
                ImportUOKS c0 = new ImportUoks_784(spreadsheetDocument, Rp);
                var diaset = new DialogSetting { xlFileName = Rp.fileNames.First(), OwnerForm = Rp.mainMenuForm };
                c0.assignDialogSetting(diaset);
                if (importDialog(diaset))
                {
                    // Only the sheet picked in the dialog becomes the single descriptor.
                    // descXlBooksIdx indexes the list built by assignDialogSetting.
                    Rp.SheetDescriptors = new[]
                    {
                        new sheetDescriptor { Name = diaset.descXlBooks[diaset.descXlBooksIdx].Name, startRowNo = diaset.descXlBooks[diaset.descXlBooksIdx].startRowNo }
                    };
                    Rp.clearData = diaset.clearPart;
                    // result stays false when the dialog is cancelled.
                    result = c0.execute();
                }
            }
            catch (Exception ex)
            {
                ExcelExchange.errorToLogger(ex, "Ошибка загрузки УОКС из Excel - файла ");
            }
            finally
            {
                // Runs after a cancelled dialog and after a logged exception alike, so the file is
                // always released once it has opened.
                fileStream.Dispose();
                spreadsheetDocument.Dispose();
            }
            return result;
        }

        public ImportUOKS(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) 
        {
            // This virtual call runs the derived override before the derived constructor body.
            // That works only because the override builds a fresh array and reads no instance
            // state.
            colRefDBTypes = getColRefDBTypes();
        }

        public ImportUOKS(SpreadsheetDocument xlDoc) : base(xlDoc) 
        {
            colRefDBTypes = getColRefDBTypes();
        }

        /// <summary>
        /// These descriptors are set on Rp by execImport before execute runs.
        /// </summary>
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return xlRp.SheetDescriptors;
        }

        /// <summary>
        /// There is no format check, so any workbook is accepted and the column letters are taken
        /// as they are.
        /// </summary>
        protected override bool formatIsValid()
        {
            return true;
        }

        public override bool execute()
        {
            // Part 4 is cleared before any sheet is read or any row is written.
            if (xlRp.clearData)
                clearParts(new[] { 4 });

            string shName = sheetDescriptors.First().Name;
            // A sheet whose normalized name equals the chosen one is preferred; otherwise the
            // chosen name must start with the sheet's name after both are normalized, and the
            // first match in workbook order wins. If nothing matches, sheet is null and the next
            // line throws; under execImport the catch logs that and the result stays false.
            Sheet sheet = xlSheets.OfType<Sheet>().FirstOrDefault(sh => normalizeSheetName(shName) == normalizeSheetName(sh.Name))
                ?? xlSheets.OfType<Sheet>().FirstOrDefault(sh => normalizeSheetName(shName).StartsWith(normalizeSheetName(sh.Name)));

            // The lookup uses the matched sheet's name, not shName, and needs a descriptor with
            // exactly that name. First throws InvalidOperationException when there is none.
            var startRowNo = execFromRowNo(sheet.Name);

            List<Row> rows = extractRowsStartWith(sheet, startRowNo).ToList();

            rows.ForEach(writeRow);

            // Saved once, after every row has been written.
            saveImport();

            // Returns true whenever it completes; failures reach the caller only as exceptions.
            return true;
        }

        private int execFromRowNo(string shName)
        {
            return xlRp.SheetDescriptors.Where(w => w.Name == shName).First().startRowNo;
        }

        private int getStartRowNo(Sheet sh)
        {
            IEnumerable<MergeCell> mergeCells = extractMergeCells(sh);
            // All six merged header ranges must be present, with exact reference strings, to count
            // as the multi-row header layout, where data starts at row 5. Any other layout, or a
            // sheet without merge cells, starts at row 1.
            if (mergeCells != null &&
                   mergeCells.Any(mc => (string)mc.Reference == "A1:A3") &&
                   mergeCells.Any(mc => (string)mc.Reference == "B1:B3") &&
                   mergeCells.Any(mc => (string)mc.Reference == "C1:O1") &&
                   mergeCells.Any(mc => (string)mc.Reference == "P1:AI1") &&
                   mergeCells.Any(mc => (string)mc.Reference == "AJ1:AM1") &&
                   mergeCells.Any(mc => (string)mc.Reference == "AN1:AN2")
                )

                return 5;
            else
                return 1;
        }

        protected void writeRow(Row r)
        {
            // Only cells with a value are kept. A row with none adds no record, but progress still
            // advances, so it counts every row read.
            var row = r.OfType<Cell>().Where(cellHasValue).ToList();
            if (row.Any())
                newRow(row);
            ProgressInc();
        }

        protected void newRow(IList<Cell> row)
        {
            var rowKey = colRefDBTypes.First().cellKey;
            // The append is expected to put the new row's index last in the dynamic list, and
            // every cell of this spreadsheet row is written under that index.
            int idxRow = appendDynaRow(rowKey).GetDynamicsList().Last();
            getJunction(row, colRefDBTypes).ForEach( ct =>  cellStringValueToDB(ct, 0, idxRow));
        }    
        
        private void assignDialogSetting(DialogSetting ds)
        {
            IList<sheetDescriptor> shds = new List<sheetDescriptor>();
            // Only the first two sheets are offered in the dialog; a workbook with one sheet
            // offers just that one.
            foreach (var sh in xlSheets.Take(2))
            {
                var s = (Sheet)sh;
                var sn = getStartRowNo(s);
                var n = s.Name;
                shds.Add(new sheetDescriptor { Name = n, startRowNo = sn });
            }
            ds.descXlBooks = shds;
        }
    }

    public class ImportUoks_784:ImportUOKS
    {
        public ImportUoks_784(SpreadsheetDocument xlDoc, ExcelRepParams Rp): base(xlDoc, Rp){  }

        public ImportUoks_784(SpreadsheetDocument xlDoc) : base(xlDoc) { }

        /// <summary>
        /// Maps each spreadsheet column letter to its database key. The keys do not run in column
        /// order, so a new column means checking every letter after it. The column A entry must
        /// stay first, because newRow keys each new record by the first entry.
        /// </summary>
        protected override ColRefDBType[] getColRefDBTypes()
        {
            return new[]
            {
                     crt("A"  ,   // Код Вида ресурса,
                         "040000100001",
                         "",
                         ""),
                     crt("B"  ,   //Код
                         "040000100098"),
                     crt("C"  ,   //Группа ресурса,
                         "040000100002"),
                     crt("D"  ,   //Группа ресурса краткое,
                         "040000100003"),
                     crt("E"  ,   //Категория ресурса,
                         "040000100004"),
                     crt("F"  ,   //Категория ресурса краткое,
                         "040000100005"),
                     crt("G"  ,   //Тип ресурса,
                         "040000100006"),
                     crt("H"  ,   //Тип ресурса краткое,
                         "040000100007"),
                     crt("I"  ,   //Вид ресурса,
                         "040000100008"),
                     crt("J"  ,   //Вид ресурса краткое,
                         "040000100009"),
                     crt("K"  ,   //Код материала ГРНТИ,
                         "040000100010"),
                     crt("L"  ,   //гост
                         "040000100011"),
                     crt("M"  ,   //гост год
                         "040000100093"),
                     crt("N"  ,   //гост номер
                         "040000100094"),
                     crt("O"  ,   //гост статус
                         "040000100095"),
                     crt("P"  ,   //ТУ,
                         "040000100012"),
                     crt("Q"  ,   //ТУ год
                         "040000100013"),
                     crt("R"  ,   //ТУ номер
                         "040000100014"),
                     crt("S"  ,   //ТУ статус
                         "040000100015"),
                     crt("T"  ,   //СТО,
                         "040000100016"),
                     crt("U"  ,   //СТО год
                         "040000100017"),
                     crt("V"  ,   //СТО номер
                         "040000100018"),
                     crt("W"  ,   //СТО статус
                         "040000100019"),
                     crt("X"  ,   //Код единицы измерения
                         "040000100020"),
                     crt("Y"  ,   //Ед. изм. комментарий
                         "040000100021"),
                     crt("Z"  ,   //Ед. изм. комментарий второй
                         "040000100022"),
                     crt("AA"  ,    //Дата активности,
                         "040000100023"),
                     crt("AB"  ,    //Дата ввода,
                         "040000100024"),
                     crt("AC"  ,    //Дата корректировки,
                         "040000100025"),
                     crt("AD"  ,    //Заводской номер,
                         "040000100026"),
                     crt("AE"  ,    //Источник,
                         "040000100027"),
                     crt("AF"  ,    //Источник краткое,
                         "040000100028"),
                     crt("AG"  ,    //Код НДС,
                         "040000100029"),
                     crt("AH"  ,    //НДС,
                         "040000100030"),
                     crt("AI"  ,    //Код производителя,
                         "040000100031"),
                     crt("AJ"  ,    //Производитель,
                         "040000100032"),
                     crt("AK"  ,    //Производитель краткое,
                         "040000100033"),
                     crt("AL"  ,    //Производитель ОКПО,
                         "040000100034"),
                     crt("AM"  ,    //Производитель короткое,
                         "040000100035"),
                     crt("AN"  ,    //Примечание,
                         "040000100036"),
                     crt("AO"  ,    //Примечание краткое,
                         "040000100037"),
                     crt("AP"  ,    //Решение по запасу,
                         "040000100038"),
                     crt("AQ"  ,    //Решение по запасу краткое,
                         "040000100039"),
                     crt("AR"  ,    //Связь с ценником,
                         "040000100040"),
                     crt("AS"  ,    //Связь с ценником краткое,
                         "040000100041"),
                     crt("AT"  ,    //Состояние КД,
                         "040000100042"),
                     crt("AU"  ,    //Состояние КД Дата
                         "040000100043",
                         "",
                         "d"),
                     crt("AV"  ,    //Состояние КД существует,
                         "040000100044"),
                     crt("AW"  ,    //Состояние КД существует краткое,
                         "040000100045"),
                     crt("AX"  ,    //Статус,
                         "040000100046"),
                     crt("AY"  ,    //Технический норматив (в час),
                         "040000100048"),
                     crt("AZ"  ,    //ЦД цена,
                         "040000100049"),
                     crt("BA"  ,    //Услуга по ремонту,
                         "040000100050"),
                    crt("BB"  ,    //Вид ЖЦЭО,
                        "040000100052"),
                     crt("BC"  ,    //Вид ЖЦЭО краткое,
                         "040000100053"),
                     crt("BD"  ,    //Категория поставщика,
                         "040000100054"),
                     crt("BE"  ,    //Категория поставщика краткое,
                         "040000100055"),
                     crt("BF"  ,    //Крытерии критичности,
                         "040000100056"),
                     crt("BG"  ,    //Код отрасли,
                         "040000100096"),
                     crt("BH"  ,    //Код отрасли --,
                         "040000100097"),
                     crt("BI"  ,    //Номенклатурный номер предприятия,
                         "040000100057"),
                     crt("BJ"  ,    //Номенклатурный номер предприятия Дата
                         "040000100058",
                         "" ,
                         "d"),
                     crt("BK"  ,    //Общие указания,
                         "040000100080"),
                     crt("BL"  ,    //Обозначение,
                         "040000100059"),
                     crt("BM"  ,    //Подгруппа ресурса,
                         "040000100060"),
                     crt("BN"  ,    //Подгруппа ресурса краткое,
                         "040000100061"),
                     crt("BO"  ,    //Код номенклатурный саап,
                         "040000100099"),
                     crt("BP"  ,    //Номенклатурный номер саап,
                         "040000100062"),
                     crt("BQ"  ,    //Репаратурная группа,
                         "040000100063"),
                     crt("BR"  ,    //Репаратурная группав --,
                         "040000100064"),
                     crt("BS"  ,    //Репаратурная группа -- последующая,
                         "040000100065"),
                     crt("BT"  ,    //Репаратурная группа последующая --,
                         "040000100066"),
                     crt("BU"  ,    //Рекомендуемый ущерб,
                         "040000100081"),
                     crt("BV"  ,    //Сводный номенклатурный номер,
                         "040000100067"),
                     crt("BW"  ,    //Тип отчета о тестировании,
                         "040000100068"),
                     crt("BX"  ,    //Тип отчета о тестировании --,
                         "040000100069"),
                     crt("BY"  ,    //Тип отчета о тестировании -- последующее,
                         "040000100070"),
                     crt("BZ"  ,    //Тип отчета о тестировании последующее --,
                         "040000100071"),
                     crt("CA"  ,    //Тип отчета о тестировании последующее --,
                         "040000100072",
                         "",
                         "d"),
                     crt("CB"  ,    //Техническая документация,
                         "040000100073"),
                     crt("CC"  ,    //Техническая документация код,
                         "040000100074"),
                     crt("CD"  ,    //Условия хранения,
                         "040000100075"),
                     crt("CE"  ,    //Условия хранения краткое,
                         "040000100076"),
                     crt("CF"  ,    //Подлежит отметке место нанесения отметки,
                         "040000100077"),
                     crt("CG"  ,    //Применяемость компонента в изделии дата
                         "040000100079",
                         "",
                         "d"),
                     crt("CH"  ,    //Применяемость компонента в изделии,
                         "040000100078"),
                     crt("CI"  ,    //Тип счетчика наработки,
                         "040000100090"),
                     crt("CJ"  ,    //Ущерб от отказа,
                         "040000100091"),
            };
        }

    }
}

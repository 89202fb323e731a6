/*
 * Loads one or more workbooks into part 70 by pairing row cells with a fixed set of column
 * templates. execImport opens each file and builds an importer. It accepts the file if its second
 * row numbers its first cells 1 to 6, or otherwise if the caller's whenExcelNoValid answer allows
 * it. Before the first accepted file it clears the part, then runs execute and saveImport. execute
 * reads the first sheet from row 3 and turns each row with any valued cell into a new dynamic row
 * through newRow and Part01. Errors are gathered and handed to execErrorList in one call at the
 * end.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Data;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Exchange.Excel.Common;
using R = DrasaVex.Client.Exchange.Excel.Common.ColRefDBType;

///1С: Публикация - Требованию уведомления по налогам (ENS1110355)
namespace DrasaVex.Client.Exchange.Excel.Templates.ENS1110355
{
    public class Import1110355 : TemplateImporter
    {
        private static readonly string[] colHeaders = 
           {
        "КПП, указанный в соответствующей налоговой декларации (расчете)".Replace(" ", "").ToUpper(),
        "Код по ОКТМО".Replace(" ", "").ToUpper(),
        "Код бюджетной классификации".Replace(" ", "").ToUpper(),
        "Сумма налога, авансовых платежей по налогу, сбора, страховых взносов".Replace(" ", "").ToUpper(),
        "Отчетный (налоговый) период (код) / Номер месяца (квартала)".Replace(" ", "").ToUpper(),
           };

        /// <summary>  работает и со старыми шаблонами и с новыми...</summary>
        public static Nullable<bool> execImport(ExcelRepParams Rp,
            Func<string, enumExcelLoadOptions> whenExcelNoValid,
            Action<IList<ExchangeError>> execErrorList
            )
        {

            // Stays null when no file is loaded and becomes true once any file is executed and
            // saved; it is never set to false.
            Nullable<bool> ok = null;

            // Clearing happens only before the first accepted file, so later files add rows after
            // the earlier ones instead of wiping them.
            bool clearPart1 = true;
            IList<ExchangeError> errs = new List<ExchangeError>();
            // The option carries over between files. After enLoadAll, later files skip validation.
            // After enNoLoadAll, invalid files are rejected without asking.
            var loadOption = enumExcelLoadOptions.enLoadThis;

            foreach (var fn in Rp.fileNames)
            {
                FileStream fs = null;

                // When no document comes back or the stream can't be read, the file is skipped and
                // no error is recorded.
                using (var xlDoc = ExcelImporter.TryOpenXlDocument(fn, out fs))
                {
                    if (null != xlDoc)
                    {
                        if (null != fs && fs.CanRead)
                        {
                            try
                            {
                                var imp = (new Import1110355(xlDoc, Rp));

                                var modeLoadNoMatter
                                    = (enumExcelLoadOptions.enLoadAll == loadOption);
                                var formatisValid = (modeLoadNoMatter || imp.formatIsValid());
                                
                                // The callback is asked only for an invalid file while the option
                                // is neither enLoadAll nor enNoLoadAll. For example, the first bad
                                // file with enLoadThis prompts the caller.
                                if ((false == formatisValid) && (!modeLoadNoMatter)
                                    && (enumExcelLoadOptions.enNoLoadAll != loadOption))
                                {
                                    //иные трансформы здесь типа (return FileLoadOptionKdU.LoadTransform;)...
                                    loadOption = whenExcelNoValid(fn);
                                    // Only enLoadAll or enLoadThis accept the file; any other
                                    // answer leads to a format error for it.
                                    formatisValid
                                        = (enumExcelLoadOptions.enLoadAll == loadOption) ||
                                        (enumExcelLoadOptions.enLoadThis == loadOption);
                                };


                                if (formatisValid)
                                {
                                    if (clearPart1)
                                    {
                                        // Goes through the override below: with clearData set the
                                        // part is cleared, otherwise only an empty first row is
                                        // removed.
                                        imp.clearParts(70);
                                        clearPart1 = false;
                                    }

                                    // The bool from execute is not checked; reaching saveImport
                                    // counts as success.
                                    imp.execute();
                                    imp.saveImport();
                                    ok = true;
                                }
                                else
                                    errs.Add(new ExchangeError {
                                        ErrorMsg = string.Format("Данные не загружены. Несоответствие формата данных: {0} ", fn) 
                                    });

                                // Checked after the rejected file's error is added, so an abort
                                // records both messages and then skips the remaining files.
                                if (enumExcelLoadOptions.enAbort == loadOption)
                                {
                                    errs.Add(new ExchangeError { ErrorMsg = string.Format("Загрузка прервана пользователем ") });
                                    break;
                                }
                            }
                            finally
                            {
                                // Close the open stream.
                                fs.Dispose();  //вычислениа д.б. закончены
                                xlDoc.Dispose();
                            }
                        }
                    }
                }
            }

            // The callback runs once with the whole list, and only when something failed.
            if (errs.Any())
                execErrorList.Invoke(errs);
            return ok;
        }


        public Import1110355(SpreadsheetDocument xlDoc)
            : base(xlDoc)
        {
        }

        public Import1110355(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
        }

        /// <summary>
        /// xlRp.clearData decides between a full base clear of the given parts and deleting just
        /// their first row when it is empty.
        /// </summary>
        protected override void clearParts(params int[] Parts)
        {
            if ((xlRp.clearData))//3
            {
              base.clearParts(Parts);
            }
            else
            {
                docManager.deleteFirstRowIfEmpty(Parts);
            }

        }

        /// <summary>import a sheet, </summary>
        public override bool execute()
        {
            // Never set, so execute always returns false, which its callers treat as success.
            bool _error = false;
            // Only the first sheet of the workbook is imported.
            var xlSheet = xlSheets.OfType<Sheet>().FirstOrDefault();
            if (null != xlSheet)
            {
                var firstDescriptor = sheetDescriptors.First();//<sheetDescriptor>
                // Data starts at startRowNo of the single descriptor, row 3, below the header and
                // numbering rows.
                var rowEnumerator = extractRowsStartWith(xlSheet, firstDescriptor.startRowNo, 0);

                var diffrows = rowEnumerator.ToList();
                diffrows
                    .ForEach(this.writeRow);
            }
            return _error;//false = ok;
        }

        protected void writeRow(DocumentFormat.OpenXml.Spreadsheet.Row r)
        {
            // Cells without a value are dropped, and a row with none produces no record.
            var cellels = r.OfType<Cell>();
            var withval = cellels.Where(TemplateImporter.cellHasValue);
            if (withval.Any())
                newRow(withval.ToList());
                
        }

        protected void newRow(IList<Cell> row)
        {
            // The first template is column A, and its cellKey names the entity for the new row;
            // the new row's index is the last entry of the dynamic list.
            var entityname = Part01[0].cellKey;
            var dynaRow = appendDynaRow(entityname, 0);
            var idxRow = dynaRow.GetDynamicsList().Last();

            // getJunction pairs the row's cells with the Part01 templates, and each pair is
            // written into the new row.
            var ctypeValues = getJunction(row, Part01);
            ctypeValues.ForEach(
                ct => cellStringValueToDB(ct, 0, idxRow)
                    );

        }

        /// <summary>
        /// The workbook is valid when it has at least two rows and the second row's first cells,
        /// trimmed, read 1, 2, 3 and onward up to six. For example, "1","2","4" fails at the third
        /// cell.
        /// </summary>
        protected override bool formatIsValid()
        {
            var sheet = xlSheets.OfType<Sheet>().FirstOrDefault();

            //первая строка - заголовок...
            List<Column> cols = extractColumns(sheet).ToList();

            // Only the first two rows are read; fewer than two makes the file invalid.
            var r =
                extractRows(sheet, 0)
                .Take(2)
                .ToList(); //все строки файла Reportdate -  <= 1+1(second-excelname) row...
            int i = 0;

            if ((2 == r.Count))
            {
                var headers = r.Last().OfType<Cell>().Take(6).Select(s => cellStringValue(s).Trim()).ToArray();

                foreach (var v in headers)
                    if (v != (++i).ToString())
                        return false;
                return true;
            }

            return false;
        }

        private bool validColumnHeader(string colCaption)
        {
            return colHeaders.Contains(colCaption);
        }
        
        
        /// <summary>
        /// A single descriptor is returned, and execute reads only the first one.
        /// </summary>
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return new sheetDescriptor[] { 
                new sheetDescriptor { Name = "Уведомление ЕНС 1110355", startRowNo = 3 },
            };
        }

        #region Managed patterns by reflaction with defaults and params
        /// <summary>
        /// Built lazily on first use of Part01 and then reused, so xlRp.inn is read only once per
        /// importer.
        /// </summary>
        private R[] _part;

        private R[] Part01
        {
            get
            {
                if (null == _part)
                    _part = setPart01();
                return _part;
            }

        }

        /// <summary> Описание колонок шаблона, типы ячееки данных и данных, которые можно принимать в неё записывать...</summary>
        private R[] setPart01()
        {
            // Base column templates for A, B, D, E and F with their keys; D passes "n" as its last
            // argument.
            R[] colsTemplate = new[] {
	                crt("A", "700000100001", "", ""),
		            crt("B", "700000100002", "", ""),
		            crt("D", "700000100004", "", "n"),
		            crt("E", "700000100005", "", ""),
		            crt("F", "700000100006", "", "")
            };

            // Columns G to J are added only when xlRp.inn equals this exact literal; otherwise
            // nothing is added.
            var moreColsTemplateFor7710030411 =
                "7710030411".Equals(xlRp.inn) ?
                new[] {         
	                crt("G", "700000100014", "", "d"),
	                crt("H", "700000100011", "", ""),
	                crt("I", "700000100012", "", ""),
	                crt("J", "700000100013", "", ""),
                        } :
                        new R[] { };

            // Column C goes last and passes antiSpace to crt, so the final order is A, B, D, E, F,
            // then G to J if present, then C.
            var kbkColTemplate = new[] {
		            crt("C", "700000100003", "", "", null, antiSpace)
            };

            return colsTemplate.Concat(moreColsTemplateFor7710030411).Concat(kbkColTemplate).ToArray();
        }

        #endregion



    }
}

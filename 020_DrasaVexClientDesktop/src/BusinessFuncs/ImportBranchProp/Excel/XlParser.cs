/*
 * Opens an Excel workbook through COM interop, reads header values from the first sheet and picks
 * a report mapper by the year found there. The mapper's parts then drive two passes.
 * ParseReportStreams lists the distinct KPP and receiver-code pairs found on the mapped sheets.
 * ParseReport copies the cells of one chosen pair into a report's binding container. The Excel
 * application, workbook collection, workbook and sheet collection stay open from construction
 * until Dispose, which closes the workbook and quits Excel. Per-sheet ranges and worksheets are
 * fetched and released inside each method that uses them.
 */
using DevExpress.XtraEditors;
using Microsoft.Office.Interop.Excel;
using DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Domain.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    [Obsolete]
    internal class XlParser : IDisposable
    {
        private string _path;
        /// <summary>
        /// Filled by CreateReportMapper from column 2 of rows 1 to 4 of the first sheet's used
        /// range, in this order: version, year, provided-on-site value and tax code.
        /// </summary>
        private int _year;
        /// <summary>
        /// Starts empty so FileVersion is not null before the header is read.
        /// </summary>
        private string _version = string.Empty;
        private string _providedOnSite;
        private string _taxCodeBiggest;

        public string FileVersion
        {
            get { return _version; }
        }

        public int Year
        {
            get { return _year; }
        }

        public string ProvidedOnSite
        {
            get { return _providedOnSite; }
        }

        public string TaxCodeBiggest
        {
            get { return _taxCodeBiggest; }
        }

        /// <summary>
        /// These COM objects live as long as the parser and are released in Dispose. The sheet
        /// collection also bounds which part sheet numbers can be read.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application _xlApp;
        private Microsoft.Office.Interop.Excel.Workbooks _xlWorkBooks;
        private Microsoft.Office.Interop.Excel.Workbook _xlWorkBook;
        private Microsoft.Office.Interop.Excel.Sheets _xlWorkSheets;

        private bool _disposed = false;

        /// <summary>
        /// Chosen once from the year. It is null when the year read is zero or negative.
        /// </summary>
        private IXlReportMapper _mapper;

        /// <summary>
        /// The file is opened at once, so construction throws if Excel or the workbook cannot be
        /// opened. The year check in CreateReportMapper can also throw from here.
        /// </summary>
        public XlParser(string path)
        {
            _path = path;
            _xlApp = new Microsoft.Office.Interop.Excel.Application();

            // Keeps Excel from showing dialogs, so opening and closing the workbook does not wait
            // on a prompt.
            _xlApp.DisplayAlerts = false;

            // Чтение из файла
            _xlWorkBooks = _xlApp.Workbooks;
            _xlWorkBook = _xlWorkBooks.Open(path);
            _xlApp.Visible = false;
            // Нужно знать кол-во листов
            _xlWorkSheets = _xlWorkBook.Sheets;

            // Must run after _xlWorkSheets is set, because it reads sheet 1.
            _mapper = CreateReportMapper();
        }

        /// <summary>
        /// Value2 of the used range is a 1-based array indexed from the range's top-left cell, so
        /// [2, 2] is the second row and column of the used area. Example: a year cell holding 2023
        /// comes back as a double, becomes "2023" and then 2023, which selects
        /// XlReportMapper2022V3.
        /// </summary>
        private IXlReportMapper CreateReportMapper()
        {
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
            Microsoft.Office.Interop.Excel.Range xlRange = null;

            try
            {
                xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)_xlWorkSheets.Item[1];

                xlRange = xlWorkSheet.UsedRange;

                object[,] _xlValue = xlRange.Value2;

                try
                {
                    // Version, site and tax code are optional. Any failure, such as a used range
                    // with fewer rows, leaves an empty string instead of an error.
                    _version = Convert.ToString(_xlValue[1, 2]);
                }
                catch { _version = string.Empty; }

                try
                {
                    // Year is required. An empty cell becomes "" and fails to parse, as does
                    // non-numeric text, and either case is rethrown with a user-facing message
                    // about the year field.
                    _year = Convert.ToInt32(Convert.ToString(_xlValue[2, 2]));
                }
                catch (Exception)
                {
                    throw new Exception(
                        "Некорректное значение реквизита \"Год\" на листе \"Общий\".");
                }

                try
                {
                    _providedOnSite = Convert.ToString(_xlValue[3, 2]);
                }
                catch { _providedOnSite = string.Empty; }

                try
                {
                    _taxCodeBiggest = Convert.ToString(_xlValue[4, 2]);
                }
                catch { _taxCodeBiggest = string.Empty; }

                // On success the objects are released here and set to null, so the finally block
                // has nothing left to release. If an exception skips these lines, the finally
                // block releases them instead.
                Marshal.FinalReleaseComObject(xlRange);
                xlRange = null;

                Marshal.FinalReleaseComObject(xlWorkSheet);
                xlWorkSheet = null;
            }
            finally
            {
                ReleaseComObject(xlRange);
                ReleaseComObject(xlWorkSheet);
            }

            // A zero or negative year yields no mapper.
            if (_year <= 0) return null;

            // Each range gets its own mapper: years before 2021, 2021 alone, 2022 to 2023, and
            // 2024 onward. For example, 2020 gives XlReportMapperV1 and 2030 gives
            // XlReportMapper2024V4.
            if (_year < 2021) return new XlReportMapperV1();
            else if (_year == 2021) return new XlReportMapper2021V1();
            else if (_year == 2022 || _year == 2023) return new XlReportMapper2022V3();
            else return new XlReportMapper2024V4();
        }

        /// <summary>
        /// Освободить ресурсы 
        /// </summary>
        ~XlParser()
        {
            // Не изменяйте этот код. Разместите код очистки выше, в методе Dispose(bool disposing).
            Dispose(false);
        }


        /// <summary>
        /// Выполнить чтение из файла всех стримов по КПП/кодам
        /// </summary>
        public IEnumerable<XlReportStream> ParseReportStreams(
            ProgressBarControl pbXlRead, LabelControl progressLabel)
        {
            IEnumerable<XlReportStream> result =
                new List<XlReportStream>();

            try
            {
                List<XlReportStream> resultLst = new List<XlReportStream>();

                // Shows the progress controls. The finally block hides them again even if reading
                // fails.
                ResetProgress(true, pbXlRead, progressLabel);

                //Stream парсится первой частью

                //Parts - стримы соответствующие
                //какие-либо позиции
                foreach (XlReportPartMapper xlPart in
                    _mapper.Parts)
                {
                    // Parts with StartRow -1 are skipped here, though ParseReport still processes
                    // them. The first part whose sheet number exceeds the sheet count ends the
                    // loop, so later parts are not read even if their sheets exist.
                    if (
                        xlPart.StartRow != -1
                        )
                    {
                        //Если нет листа, то возврат
                        if (xlPart.SheetNumber >
                            _xlWorkSheets.Count) break;

                        ParseStreamPart(xlPart,
                            pbXlRead, progressLabel, resultLst);

                        //Контроль дублей
                        resultLst =
                            resultLst
                                .Distinct(new XlReportStreamEqComp())
                                .ToList();
                    }
                }

                // Sorts by KPP with the default string comparer. Pairs with equal KPP keep their
                // read order, since OrderBy is stable.
                result = resultLst
                    .Distinct(new XlReportStreamEqComp())
                    .OrderBy(s => s.Kpp)
                    .ToList();
            }
            finally
            {
                ResetProgress(false, pbXlRead, progressLabel);
            }

            return result;
        }

        /// <summary>
        /// Reads column 1 as KPP and column 2 as receiver code from StartRow to the last used row.
        /// A pair is added only when both values are non-blank. The bar's maximum is the used row
        /// count and its position is the row number, updated on every tenth row and on the last:
        /// with 23 rows the position steps to 10, 20 and 23.
        /// </summary>
        private void ParseStreamPart(XlReportPartMapper part,
            ProgressBarControl pbXlRead, LabelControl progressLabel,
            List<XlReportStream> list)
        {
            progressLabel.Text = part.PartName + ". Чтение данных ...";

            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet =
                (Microsoft.Office.Interop.Excel.Worksheet)
                    _xlWorkSheets.get_Item(part.SheetNumber);

            Microsoft.Office.Interop.Excel.Range xlRange = xlWorkSheet.UsedRange;
            int rowMax = xlRange.Rows.Count;
            object[,] _xlValue = xlRange.Value2;
            pbXlRead.Properties.Maximum = rowMax;
            pbXlRead.Position = 0;
            for (int row = part.StartRow; row <= rowMax; row++)
            {
                XlReportStream stream = new XlReportStream();
                stream.Kpp = Convert.ToString(_xlValue[row, 1]);
                stream.ReceiverCode = Convert.ToString(_xlValue[row, 2]);

                if (!string.IsNullOrWhiteSpace(stream.Kpp) &&
                    !string.IsNullOrWhiteSpace(stream.ReceiverCode))
                    list.Add(stream);

                if (row % 10 == 0 || row == rowMax) pbXlRead.Position = row;
            }
            Marshal.FinalReleaseComObject(xlRange);
            xlRange = null;
            Marshal.FinalReleaseComObject(xlWorkSheet);
            xlWorkSheet = null;
        }


        /// <summary>
        /// Выполнить парсинг отчета по КПП/кодам
        /// </summary>
        public void ParseReport(string kpp, string code,
            Guid reportId,
            Progress<ProgressInfo> progress)
        {
            // The container is looked up by the report id's string form. Unlike
            // ParseReportStreams, parts are not filtered by StartRow here.
            B2KeyBindingContainer bc =
                B2KeyBindingContainer.GetContainer(
                    reportId.ToString());

            foreach (XlReportPartMapper xlPart in
                _mapper.Parts)
            {
                // Same stop rule as ParseReportStreams: a missing sheet ends the loop for all
                // later parts.
                if (xlPart.SheetNumber > _xlWorkSheets.Count)
                {
                    break;
                }

                ParsePart(xlPart, kpp, code, reportId, bc, progress);
            }

            //обнуление isEdited - иначе подгрузка идет дважды
            bc.ClearIsEdited();
        }

        /// <summary>
        /// Copies one part into the container. Static cells come from fixed positions, and dynamic
        /// cells come from each row whose KPP and code equal the requested ones. i counts matching
        /// rows from 0, becomes the sheet or row index of dynamic keys, and restarts for every
        /// part.
        /// </summary>
        private void ParsePart(XlReportPartMapper part,
            string kpp, string code, Guid reportId,
            B2KeyBindingContainer bc,
            IProgress<ProgressInfo> progress)
        {
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet =
                (Microsoft.Office.Interop.Excel.Worksheet)
                    _xlWorkSheets.get_Item(part.SheetNumber);

            Microsoft.Office.Interop.Excel.Range xlRange =
                xlWorkSheet.UsedRange;

            int rowMax = xlRange.Rows.Count;
            object[,] _xlValue = xlRange.Value2;

            int i = -1;
            try
            {
                //Основная часть
                if (part.StaticKeyMap.Any())
                {
                    string xlValue;

                    foreach (XlCellMapper xlCell in
                        part.StaticKeyMap)
                    {
                        xlValue = Convert.ToString(_xlValue[xlCell.Row, xlCell.Column]);
                        bc.SetValue(CellKey.ConvertCellNumber(
                                    xlCell.Key, null, -1, -1),
                                    xlValue,
                                    false, true, false, true, false, false);
                    }
                }

                if (part.DynamicKeyMap.Any())
                {
                    // Resets progress for this part. The maximum counts the rows after StartRow.
                    progress.Report(new ProgressInfo
                        {
                            Reset = true,
                            LabelText = part.PartName + ". Перенос данных ...",
                            Maximum = rowMax - part.StartRow
                        });

                    for (int row = part.StartRow; row <= rowMax; row++)
                    {
                        // Position is relative to StartRow: with StartRow 5, row 10 reports 6.
                        if (row % 10 == 0 || row == rowMax)
                        {
                            progress.Report(new ProgressInfo
                                {
                                    Position = row - part.StartRow + 1
                                });
                        }
                        /*
                         * _xlValue[row, 1] - содержит КПП
                         * xlValue[row, 2] - содержит код получателя
                         */
                        //Будем загружать только нужные строки

                        string xlKpp = string.Empty;
                        string xlCode = string.Empty;
                        xlKpp = Convert.ToString(_xlValue[row, 1]);
                        xlCode = Convert.ToString(_xlValue[row, 2]);
                        // The comparison is exact and case-sensitive, so a cell with surrounding
                        // spaces does not match.
                        if (xlKpp != kpp || xlCode != code) continue;

                        // The first matching row gives i = 0, the second gives 1, and so on.
                        System.Threading.Interlocked.Increment(ref i);

                        foreach (XlCellMapper xlCell in
                            part.DynamicKeyMap)
                        {
                            string key = string.Empty;

                            switch (xlCell.DynMode)
                            {
                                // Static keys ignore i, so every matching row writes the same key
                                // and the last one's value remains.
                                case XlCellMapper.DynamicMode.Static:
                                    key = CellKey.ConvertCellNumber(
                                        xlCell.Key, null, -1, -1);
                                    break;
                                case XlCellMapper.DynamicMode.SheetDynamic:
                                    key = CellKey.SimpleConvertCellNumber(
                                        xlCell.Key, i, -1);
                                    B2Dynamic sheetElement =
                                        B2DynamicContainer.Instance.GetElement(
                                            reportId.ToString(), key, null, "0");
                                    // Makes sure sheet index i exists. For the third match (i =
                                    // 2), a sheet is added when the element holds fewer than 3.
                                    if (sheetElement != null && sheetElement.ElemCount < i + 1)
                                        B2DynamicContainer.Instance.AddSheet(
                                            reportId.ToString(), key, -1);
                                    break;
                                case XlCellMapper.DynamicMode.RowDynamic:
                                    key = CellKey.SimpleConvertCellNumber(
                                        xlCell.Key, -1, i);
                                    B2Dynamic rowElement =
                                        B2DynamicContainer.Instance.GetElement(
                                            reportId.ToString(), key, key, "0");
                                    // Same check for row index i: a row is added to the dynamic
                                    // element when it holds fewer than i + 1.
                                    if (rowElement != null && rowElement.ElemCount < i + 1)
                                        B2DynamicContainer.Instance.AddRow(
                                            reportId.ToString(), key, "0", key, true, -1);
                                    break;
                            }

                            // The value comes from the mapped column of the current row, whatever
                            // the mode.
                            string xlValue = Convert.ToString(_xlValue[row, xlCell.Column]);
                            bc.SetValue(key, xlValue,
                                        false, true, false, true, false, false);
                        }
                    }
                }
            }
            finally
            {
                // Runs even on failure. It clears the label and releases this part's range and
                // sheet.
                progress.Report(new ProgressInfo
                    {
                        Reset = true,
                        LabelText = String.Empty
                    });

                Marshal.FinalReleaseComObject(xlRange);
                xlRange = null;
                Marshal.FinalReleaseComObject(xlWorkSheet);
                xlWorkSheet = null;
            }
        }

        /// <summary>
        /// true shows the label and bar and false hides them. Either way, the text and position are
        /// cleared.
        /// </summary>
        private void ResetProgress(bool flag, ProgressBarControl pbXlRead, LabelControl progressLabel)
        {
            progressLabel.Visible = flag;
            progressLabel.Text = string.Empty;
            pbXlRead.Visible = flag;
            pbXlRead.Position = 0;
        }

        /// <summary>
        /// Swallows any exception, including the one Marshal raises for a null argument. This lets
        /// it be called on objects that were already released or never set.
        /// </summary>
        private void ReleaseComObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
        }

        /// <summary>
        /// Освободить ресурсы
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does the same COM cleanup whether called from Dispose or the finalizer, and _disposed
        /// makes later calls do nothing. Close runs while _xlWorkBook is still a live reference,
        /// before it and the workbook collection are released and before Excel is quit.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            ReleaseComObject(_xlWorkSheets);

            // закрыть книгу, закрыть Excel
            if (_xlWorkBook != null)
                ((Microsoft.Office.Interop.Excel._Workbook)_xlWorkBook).Close(System.Reflection.Missing.Value,
                    System.Reflection.Missing.Value,
                    System.Reflection.Missing.Value);

            ReleaseComObject(_xlWorkBook);
            ReleaseComObject(_xlWorkBooks);

            if (_xlApp != null) _xlApp.Quit();

            ReleaseComObject(_xlApp);

            _disposed = true;
        }
    }
}

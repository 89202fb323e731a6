namespace DrasaVex.Client.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DrasaVex.Client.Desktop.Module.Interface;
    using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.Main.ViewModel.Parsing.Others;
    using DrasaVex.Domain.NavigatorReportSlot.Info;
    using DrasaVex.Domain.Util;
    using RENBERIO.SysLib;
    using Unity;

    public partial class ImportExcelBD : XtraForm, IExcelForm
    {
        /// <summary>
        /// Excel import into a document open in the editor. Worksheet N of the chosen workbook fills the
        /// section of cell map N of the form (excel_maps). A trailing "~", "_" or "'" on the report id
        /// asks for the CRS TIN, amounts or update import of the accounts instead of a full import.
        /// </summary>
        public bool import_excel(string form_num, string doc_id, string report_id)
        {
            string mode = str.instr("~_'", report_id.right(1)) > 0 ? report_id.right(1) : "";
            partial_import = mode == "~";
            partial2_import = mode == "_";
            partial_all_import = mode == "'";
            report_id_ = report_id.left(report_id.Length - mode.Length);
            DocId = doc_id;
            DocFormNum = form_num;
            open_dialog.FileName = "";
            open_dialog.Filter = "Файлы Excel|*.xls;*.xlsx";
            if (!excel_maps().Any() || open_dialog.ShowDialog() != DialogResult.OK) return false;
            var dict_all = read_excel_maps(open_dialog.FileName);
            if (dict_all == null) return false;
            // The licence limits the accounts (sheets) a document takes, lic_er names the basic mode's four; -1 is no limit.
            lic_sheets = new DrasaVex.Client.Solver.SolverRequest().GetDynamicsLimits(new Guid(DocId)).SheetsLimit;
            if (hor_cells == null && lic_sheets >= 0 && dict_all.Count > lic_sheets)
            {
                XtraMessageBox.Show(DocFormNum == "716" || DocFormNum == "777" ? lic_er : "Импортированы первые " + lic_sheets + " листов: больше не позволяет лицензия.", "Лицензионное ограничение");
                dict_all = dict_all.Where(d => d.Key < lic_sheets).ToDictionary(d => d.Key, d => d.Value);
            }
            var dict = dict_all.SelectMany(d => d.Value).ToDictionary(d => d.Key, d => d.Value);
            if (dict.Count == 0)
            {
                XtraMessageBox.Show("Данных для импорта не найдено.", "Импорт из Excel");
                return false;
            }
            var manager = _container.Resolve<IB2DocumentManager>();
            Guid doc = new Guid(DocId);
            if (partial_import) manager.PartialImportCrsSheet(doc, dict);
            else if (partial2_import) manager.EncorePartialImportCrsSheet(doc, dict);
            else if (partial_all_import) manager.UpdateImportCrsSheet(doc, dict);
            else
            {
                if (XtraMessageBox.Show("Все ранее введенные данные заполняемых разделов будут заменены данными из Excel-файла. Продолжить?", "Импорт из Excel", MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
                foreach (string part_code in dict.Keys.Select(k => k.left(2)).Distinct())
                {
                    manager.ClearPart(doc, part_code + "0000000000");
                    // The row groups are the 7-character row codes the imported keys name.
                    manager.ImportDynamicSheet(doc, part_code + "0000000000", dict.Keys.Where(k => k.left(2) == part_code).Select(k => k.left(7)).Distinct().ToList(),
                        dict.Where(k => k.Key.left(2) == part_code).ToDictionary(k => k.Key, k => k.Value), hor_cells == null);
                }
            }
            used = true;
            return true;
        }

        /// <summary>
        /// Конвертер в XML-файл сведений из Excel-файла: the workbook's first and second sheets hold the
        /// accounts of organisations and individuals. The result goes to a folder asked for (ask_folder)
        /// or beside the Excel file.
        /// </summary>
        public void Import_CRS(NavigatorReportSlotInfo slot, bool ask_folder)
        {
            DocId = slot.DocumentId.Value.ToString();
            DocFormNum = slot.DocFormNum;
            open_dialog.FileName = LocalSettings.Instance.ConverterLastMakeExcel;
            open_dialog.Filter = "Файлы Excel|*.xls;*.xlsx";
            if (!excel_maps().Any() || open_dialog.ShowDialog() != DialogResult.OK) return;
            var folder = new FolderBrowserDialog { SelectedPath = LocalSettings.Instance.ConverterExcelXmlDirOut, Description = "Папка для результата" };
            if (!ask_folder) folder.SelectedPath = Path.GetDirectoryName(open_dialog.FileName);
            else if (folder.ShowDialog() != DialogResult.OK) return;
            else LocalSettings.Instance.ConverterExcelXmlDirOut = folder.SelectedPath;
            stopWatch.Restart();
            // The document is not open here: its template is loaded so that row_cell finds its cells.
            report_id_ = B2StandardReport.LoadReport(DocId, null, new List<string> { "01" }).ReportId;
            var dict_all = read_excel_maps(open_dialog.FileName);
            B2StandardReport.ClearReport(report_id_);
            if (dict_all != null && dict_all.Count > 0) ConvertExcelToXml(folder.SelectedPath, dict_all, open_dialog.FileName, slot);
            else if (dict_all != null) XtraMessageBox.Show("Данных для импорта не найдено.", "Конвертер в XML-файл Отчета по ОЭСР из Excel-файла");
        }

        /// <summary>
        /// Cell maps of the form, one per worksheet: the section code and the init_cells_* that sets
        /// vert_cells (and hor_cells for a table section).
        /// </summary>
        private List<KeyValuePair<string, Action>> excel_maps()
        {
            var maps = new List<KeyValuePair<string, Action>>();
            Action<string, Action> add = (part_code, init) => maps.Add(new KeyValuePair<string, Action>(part_code, () => { hor_cells = null; init(); }));
            switch (DocFormNum)
            {
                case "683": add("01", init_cells_683); break;
                case "716": add("01", () => init_cells_716_01()); add("01", () => init_cells_716_02()); break;
                case "777": add("01", init_cells_777_01); add("01", init_cells_777_02); break;
                case "739": add("01", init_cells_739_ul); add("01", init_cells_739_fl); break;
                case "624": add("02", init_cells_624); break;
                case "728": add("02", init_cells_728); break;
                case "635": add("09", init_cells_635_09); break;
                case "968": add("17", init_cells_968); break;
                case "747": add("01", init_cells_747); add("03", init_cells_747_3); break;
                case "748": add("01", init_cells_748); add("03", init_cells_748_3); break;
                default: XtraMessageBox.Show("Импорт из Excel в данный документ не предусмотрен.", "Импорт из Excel"); break;
            }
            return maps;
        }

        /// <summary>
        /// Reads the workbook through Excel. On a sheet of a map with vert_cells only, every row whose
        /// column A holds a number is one sheet (account) of the section and column i fills the cell of
        /// row vert_cells[i]; a repeated row code fills the next input cell of that row. With hor_cells
        /// the sheet is the section's table: cell (i, j) fills row vert_cells[i], column hor_cells[j].
        /// Returns the cell keys of each record, null when Excel failed.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> read_excel_maps(string file)
        {
            var dict_all = new Dictionary<int, Dictionary<string, string>>();
            var maps = excel_maps();
            try
            {
                excel_core = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
            }
            catch
            {
                XtraMessageBox.Show("Программа Microsoft Excel не найдена. Импорт выполнен не будет.", "Импорт");
                return null;
            }
            try
            {
                wb = excel_core.Workbooks.Open(file);
                for (int n = 0; n < maps.Count && n < wb.Worksheets.Count; n++)
                {
                    maps[n].Value();
                    ws = wb.Worksheets(n + 1);
                    part_ = ws.UsedRange.Value as object[,];
                    if (part_ == null) continue;
                    for (int r = 1; r <= part_.GetUpperBound(0); r++)
                    {
                        if (hor_cells == null && !part(r, 1).isnumeric()) continue;
                        var cells = hor_cells == null ? new Dictionary<string, string>() : dict_all.Values.FirstOrDefault() ?? new Dictionary<string, string>();
                        var taken = new Dictionary<string, int>();
                        for (int i = 1; i <= part_.GetUpperBound(1); i++)
                        {
                            string row = hor_cells == null ? vert_cells.ElementAtOrDefault(i) : vert_cells.ElementAtOrDefault(r);
                            string col = hor_cells == null ? null : hor_cells.ElementAtOrDefault(i);
                            if (string.IsNullOrEmpty(row) || hor_cells != null && string.IsNullOrEmpty(col) || part(r, i) == "") continue;
                            row = maps[n].Key + "00" + row;
                            taken[row] = taken.ContainsKey(row) ? taken[row] + 1 : 0;
                            string key = col == null ? row_cell(row, taken[row]) : row + complete(col, 5);
                            if (key != "") cells[CellKey.ConvertCellNumber(key, null, hor_cells == null ? dict_all.Count : 0, 0)] = delim(part(r, i), key);
                        }
                        if (cells.Count > 0 && !dict_all.ContainsValue(cells)) dict_all[dict_all.Count] = cells;
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Ошибка чтения Excel-файла: " + ex.Message, "Импорт из Excel");
                dict_all = null;
            }
            unload_excel(true);
            return dict_all;
        }

        /// <summary>
        /// The k-th (from 0) input cell of the 7-character row code in the form template, "" if none.
        /// </summary>
        private string row_cell(string row, int k)
        {
            for (int c = 1; c < 100; c++)
            {
                B2CellInfo cell = B2CellInfoList.Instance.GetCell(report_id_, row + complete(c, 5));
                if (cell != null && !cell.ReadOnly && k-- == 0) return cell.KeyCell;
            }
            return "";
        }
    }
}

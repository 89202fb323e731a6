/*
 * Runs the control-ratio checks over the sheets of a CRS document and appends each rule violation
 * as a B2CrsError to a list the caller supplies. Both entry points read sheet cells through
 * GetCrsListCommand and group them by sheet id. They then build a sheet entity with
 * CrsSheetEdit.FromBdToEntity and pass it to CrsConverterF8Rules.VerifyOneAcc. StartProcess walks
 * the whole document with a progress block, a stop button and an error-count limit.
 * StartProcessForOneSheet checks one sheet without progress. The constructor loads the standard
 * report first unless the caller says it is already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS.AskParams;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Process
{
    public class B2VerifyCrsProcess
    {
        /// <summary>
        /// Width of the sheet-id window fetched in one query: a cache miss on sheet id 50 loads the
        /// cells for ids 50 to 1050.
        /// </summary>
        private const int _maxSize = 1000;
        /// <summary>
        /// Error count above which StartProcess asks the user whether to stop, or stops without
        /// asking in group verification.
        /// </summary>
        private const int _maxLogLimit = 1000000000;
        private IProgressBlock _progress;
        private readonly ReportParams _rp;
        private bool _needClear;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set once the user chooses to go on past the error limit, so the question is asked only
        /// once for this instance.
        /// </summary>
        private bool _aSuivre;

        public B2VerifyCrsProcess(bool isLoaded, ReportParams rp)
        {
            _rp = rp;
            if (!isLoaded) B2StandardReport.LoadReport(_rp.DocId, _rp.ReportId);
        }

        /// <summary>
        /// Checks the single sheet whose database id is idRow and reports it under order number 1;
        /// any exception is logged and not rethrown.
        /// </summary>
        public void StartProcessForOneSheet(List<B2CrsError> rez, int idRow, string caption, int numSheet)
        {
            var sheetsOneAcc = new Dictionary<int, List<CrsCell>>();
            // Start and end id are both idRow, so only this sheet's cells are read.
            var listCellsOneAcc = GetCrsListCommand.Execute(new Guid(_rp.DocId), idRow, idRow);
            try
            {
                sheetsOneAcc = listCellsOneAcc.Rows
                    .Select(s => new CrsCell { SheetId = s.GetInt32("sheetId"), CellKey = s.GetString("cellKey"), CellValue = s.GetString("cellValue") })
                    .GroupBy(x => new { x.SheetId })
                    .Select(group => new { Key = group.Key.SheetId, Result = group.ToList() })
                    .ToDictionary(k => k.Key, v1 => v1.Result);
                // Only the first group is used, which with a one-id query holds this sheet's
                // cells.
                var sheetcur = CrsSheetEdit.FromBdToEntity(numSheet, sheetsOneAcc.Values.FirstOrDefault());
                var v = new CrsConverterF8Rules(_rp, true);
                var errors = v.VerifyOneAcc(numSheet, sheetcur);
                // Each error array holds the code at index 0 and the text at 1; items from index 2
                // on are joined as the property list, and the last item is also passed as the
                // level, e.g. {code, text, A, B, 3} gives properties "A,B,3" and level "3".
                if (errors.Count > 0)
                    rez.AddRange(errors.Select(s => new B2CrsError(1, numSheet, s[0], s[1], idRow, s.Length > 1 ? string.Join(",", s.ToList().GetRange(2, s.Count() - 2)) : null, caption, sheetcur.ClientNo, sheetcur.ClientCurator, sheetcur.ClientCategory, s.LastOrDefault())));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, " ****** Ошибка при проверке текущего листа CRS ", ex);
            }
        }

        /// <summary>
        /// Returns false when the user presses stop and true otherwise, including after a break on
        /// the error limit.
        /// </summary>
        public bool StartProcess(VerifyParams verParams, List<B2CrsError> rez, IProgressBlock progressBlock)
        {
            _progress = progressBlock;
            _progress.SetAppearance(true);
            _progress.Caption = "Проверка по контрольным соотношениям";
            _progress.StopEnabled = true;
            _progress.SubCaption = "Сведения о счете или его аналоге";
            var lists = SelectCrsDocCommand.Execute(new Guid(_rp.DocId), false);
            var v = new CrsConverterF8Rules(_rp, true);
            _progress.Position = 0.01;
            // 1-based order number passed to each error and used for progress; it also grows for
            // sheets that fail, so numbering follows position in the loop.
            var i = 1;
            // Cells by sheet id for the current window; the whole dictionary is replaced when a
            // sheet outside it comes up.
            var sheetsOneAcc = new Dictionary<int, List<CrsCell>>();
            // With VerifyAllAccount every sheet is checked; otherwise a report with correction
            // number 0 checks all sheets, and a correction checks only sheets with mode 2 or 3.
            foreach (var iter in lists.Sheets.Where(s => (verParams.VerifyAllAccount || (_rp.CorrectionNumber == 0 || s.ModeWork == 2 || s.ModeWork == 3))))
            {
                try
                {
                    List<string[]> errors;
                    if (progressBlock.IsStopPressed(true)) return false;
                    // A miss loads the next window starting at this sheet's id, so sheets with
                    // nearby ids are then served from the dictionary.
                    if (!sheetsOneAcc.ContainsKey(iter.Id))
                    {
                        var listCellsOneAcc = GetCrsListCommand.Execute(new Guid(_rp.DocId), iter.Id, iter.Id + _maxSize);
                        sheetsOneAcc = listCellsOneAcc.Rows
                            .Select(s => new CrsCell { SheetId = s.GetInt32("sheetId"), CellKey = s.GetString("cellKey"), CellValue = s.GetString("cellValue") })
                            .GroupBy(x => new { x.SheetId })
                            .Select(group => new { Key = group.Key.SheetId, Result = group.ToList() })
                            .ToDictionary(k => k.Key, v1 => v1.Result);
                    }
                    // If the window holds no cells for this id, the indexer throws and the sheet
                    // is skipped by the handler below.
                    var sheet = CrsSheetEdit.FromBdToEntity(iter.NumSheet, sheetsOneAcc[iter.Id]);
                    // Only individuals without the person sign and entities without the org sign
                    // are verified; other sheets still advance i.
                    if (((!sheet.PersonSign && sheet.TypeClient == "Individual") || (!sheet.OrgSign && sheet.TypeClient == "Entity")))
                    {
                        errors = v.VerifyOneAcc(iter.NumSheet, sheet);
                        if (errors.Count > 0)
                            rez.AddRange(errors.Select(s => new B2CrsError(i, iter.NumSheet, s[0], s[1], iter.Id, s.Length > 1 ? string.Join(",", s.ToList().GetRange(2, s.Count() - 2)) : null, iter.Caption, sheet.ClientNo, sheet.ClientCurator, sheet.ClientCategory, s.LastOrDefault())));
                    }
                    // Integer division gives 0 before the last sheet and 1 at it, and any integer
                    // times 200 is even, so position is set and stop checked on every sheet; e.g.
                    // i = 3 of 10 gives position 0.3.
                    if ((i / lists.Sheets.Count * 200) % 2 == 0)
                    {
                        _progress.Position = (double)i / (double)lists.Sheets.Count;
                        if (_progress.IsStopPressed(true)) return false;
                    }
                    i++;
                }
                catch (Exception ex)
                {
                    // A failing sheet is logged and skipped, and the loop goes on with the next one.
                    _logger.Error(ex, " ****** Ошибка в цикле по правилам ", ex);
                    i++;
                }
                // Outside group verification the user is asked once: yes ends the loop, and no
                // sets _aSuivre so the check runs on to the end.
                if (!_aSuivre && rez.Count > _maxLogLimit && !verParams.IsGroupVerification)
                {
                    if (OiDialogs.YesNoMsgBox($"Количество ошибок превысило установленный предел. Прервать проверку?{Environment.NewLine}В случае продолжения вы будете иметь возможность сохранить в файл формата CSV полный список ошибок.", "Проверка по контрольным соотношениям"))
                        break;
                    _aSuivre = true;
                }
                //Для групповой проверки можно выходить непосредственно из цикла, если количество ошибок превысило пределы. Спрашивать, продолжать ли, смысла нет.
                if (verParams.IsGroupVerification && rez.Count > _maxLogLimit) break;

            }
            // Progress is set to full after the loop whether it finished or broke on the limit.
            _progress.Position = 1;
            if (_needClear) B2StandardReport.ClearReport(_rp.ReportId);
            return true;
        }
    }
}

/*
 * Runs the control-ratio checks for a converted report and shows progress while doing so.
 * Document-level checks go first, followed by one check per sheet of the cell dictionary. Each
 * sheet gets a summary cell of its error texts written back into it, and the document-level
 * results are kept for GetRez.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.Util;
namespace DrasaVex.Client.Main.Controller.Crs
{
    public class CrsConverterF8Process
    {
        private ReportParams _rp;
        private  Dictionary<Int32, Dictionary<String, String>> _dict; 
        private IProgressBlock _progress;

        private CrsConverterF8Rules _rule;
        private List<String[]> _rez;

        public CrsConverterF8Process(ReportParams rp, Dictionary<Int32, Dictionary<String, String>> dict)
        {
            _rp = rp;
            _dict = dict;
           _rule=new CrsConverterF8Rules(rp,false);
        }
        /// <summary>
        /// The progress bar is split into Count+1 equal parts. For example, 3 sheets give 0.25
        /// each: one part for the document check and one for each sheet.
        /// </summary>
        public void Verify(IProgressBlock ib)
        {
            _progress = ib;
            _progress.SetAppearance(true,1,1); 
            _progress.Caption = "Проверка по контрольным соотношениям";
            _progress.StopEnabled = false;
            _progress.Position = 0.01;
            Double part = 1.0/(_dict.Count+1);
            _progress.SubCaption = "Проверка общей информации";
            _progress.Position = part;
            // Only the document-level results are stored here; per-sheet results go into the
            // sheets themselves.
            _rez = _rule.VerifyDoc();
            _progress.SubCaption = "Проверка счетов";
           
            foreach (var sheet in _dict)
            {
                // Sheets holding a "del" key are not checked, but progress still advances for
                // them.
                if (!sheet.Value.Keys.Contains("del"))
                {
                    CrsSheetEdit ee = CrsSheetEdit.ToEntity(sheet.Key, sheet.Value);

                    var rez = _rule.VerifyOneAcc(sheet.Key, ee);
                    // The old summary cell is cleared before one of the two outcomes rewrites it.
                    sheet.Value.Remove(CellKey.ConvertCellNumber("010099900099", null, sheet.Key));
                    if (!rez.Any())
                    {
                        sheet.Value[CellKey.ConvertCellNumber("010099900099", null, sheet.Key)] = "Ошибок нет.";
                    }
                    else
                    {
                        // Joins the first element of each result with line breaks.
                        sheet.Value[CellKey.ConvertCellNumber("010099900099", null, sheet.Key)] = String.Join(Environment.NewLine, rez.Select(r => r[0]));
                    }
                }
                _progress.Position = _progress.Position + part;
                // Lets the UI repaint the progress block between sheets.
                Application.DoEvents();
            }
            _progress.Position = 1;
            
        }
        /// <summary>
        /// Returns null if Verify has not run.
        /// </summary>
        public List<String[]> GetRez()
        {
            return _rez;
        }
    }
}

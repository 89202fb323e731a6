/*
 * Turns a report part's big-data grid definition into lookup data: a map from each column code to
 * its grid position, and a list of shell entries for composite columns whose sub-codes are
 * numbered by list order.
 */
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Parts
{
    public class ModelSelectorSpacer : IModelSelectorSpacer
    {
        /// <summary>
        /// Builds the part with report parameters made from the string form of documentId, then
        /// scans its first BigDataGrid control, which the part must contain.
        /// </summary>
        public ModelSelectorResult GetPart(string partCode, string partName, string partHint, Guid documentId)
        {
            ModelSelectorResult masr = new ModelSelectorResult();
            var _b2reportpart = ModelSelector.GetPart(partCode, partName, partHint, new ReportParams(documentId.ToString()));
            var _b2gridpart = (B2BigGrid)_b2reportpart.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid);
            foreach (var _bandcolumn in _b2gridpart.BandColumns)
            {
                // A zero ColumnCode marks a column with no single code of its own, as composite
                // columns have.
                if (_bandcolumn.ColumnCode != 0)
                    masr.ColumnPair.Add(_bandcolumn.ColumnCode, _bandcolumn.NumberColumns);
                var _shellcolumn = new ShellColumn();
                if (_bandcolumn.ColumnCodeCount != 0 && _bandcolumn.SubColumnCode != null)
                {
                    _shellcolumn.Key = _bandcolumn.ColumnCodeCount;
                    _shellcolumn.Value = _bandcolumn.NumberColumns;
                    // Sub-codes are numbered from 1 in list order, so sub-codes 1013, 1014 and
                    // 1015 give the pairs 1013 to 1, 1014 to 2 and 1015 to 3.
                    int _subcolcount = 1;
                    foreach (var _subcol in _bandcolumn.SubColumnCode)
                    {
                        _shellcolumn.SubColumnPair.Add(_subcol, _subcolcount);
                        _subcolcount++;
                    }
                    masr.Shell.Add(_shellcolumn);
                }
            }

            return masr;
        }
    }
}

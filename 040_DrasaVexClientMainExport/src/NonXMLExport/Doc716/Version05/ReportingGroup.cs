/*
 * Collects one AccountReport for each dynamic page under sheetKey for which Data reports an
 * account report. initThis adds them all as sub-elements.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    // 00X_ReportingGroup
    public class ReportingGroup : NoXMLStringer716
    {
        // Ключи
        private string sheetKey { get { return "010000000000"; } }

        private AccountReport _accRep;
        /// <summary>
        /// Lazy iterator: nothing is built until addSubElements enumerates it, and each new
        /// enumeration produces new objects.
        /// </summary>
        public IEnumerable<AccountReport> AccountReport
        {
            get
            {
                // Pages where hasAccountReport is false are skipped and yield nothing.
                foreach (var idx in Data.getDynamicPagesIndexes(sheetKey))
                {
                    Action actionIndex = null;
                    // Reset to null for every page so factory produces a fresh AccountReport
                    // rather than handing back the previous one. The lambda then stamps that
                    // page's index on it.
                    _accRep = null;
                    if (Data.hasAccountReport(idx))
                        yield return factory(ref _accRep, Data, actionIndex = () => _accRep.index = idx);
                }
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(AccountReport);
        }
    }
}

/*
 * Groups account reports as a read-only sequence of AccountReport elements.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers5
{
    public class ReportingGroup
    {
        IEnumerable<AccountReport> _accountreport;
        public IEnumerable<AccountReport> AccountReport { get { return _accountreport; } }
    }
}

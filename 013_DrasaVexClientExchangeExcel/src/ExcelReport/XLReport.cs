/*
 * Report whose Parts list starts empty, ready for ToXLReport subclasses to fill.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    public class XLReport : B2Report
    {
        public XLReport()
            : base()
        {
            Parts = new List<B2ReportPart>();
        }
    }
}

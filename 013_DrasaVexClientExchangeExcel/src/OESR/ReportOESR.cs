/*
 * Builds the OESR Excel report for one document. createParts makes four sheet parts, and the
 * constructor registers them together under a single XLSharedDataSourceParts. That object's
 * factory creates a DataOESR from the form number, the document ID and the supplied couples, with
 * the progress block attached.
 */
using System;

using DrasaVex.Client.Main.ViewModel;

using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.UserInterface;

using XLReportPart = DrasaVex.Client.Exchange.Excel.ExcelReport.XLReportPart;

namespace DrasaVex.Client.Exchange.Excel.OESR
{
    public class ReportOESR : ToXLReport
    {
        string _docFormNum;
        Guid _docID;
        ylAccounts ylAccounts;
        ylOverseer ylOverseer;
        flAccounts flAccounts;
        flOverseer flOverseer;

        public ReportOESR(string docFormNum, Guid docID, IProgressBlock pb)
        {
            _docID = docID;
            _docFormNum = docFormNum;
            // The array copies the four field values as they are at this point, so createParts
            // must already have assigned them.
            var parts = new XLReportPart[] { ylAccounts, ylOverseer, flAccounts, flOverseer };
            xlReport.Parts.Add(new XLSharedDataSourceParts((couples) => new DataOESR(_docFormNum, _docID, couples) { progressBlock = pb }, parts));
        }

        protected override void createParts()
        {
            ylAccounts = new ylAccounts("Счета ЮЛ");
            ylOverseer = new ylOverseer("Контролирующие лица ЮЛ");
            flAccounts = new flAccounts("Счета ФЛ");
            flOverseer = new flOverseer("Контролирующие лица ФЛ");
        }
    }
}

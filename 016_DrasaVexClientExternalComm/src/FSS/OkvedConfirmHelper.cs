using System;
using System.IO;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.ExternalComm.Module.Interface.Okved;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.SQLCommand.DML;

namespace DrasaVex.Client.ExternalComm.FSS
{
    /// <summary>
    /// Sends the activity-code (OKVED) confirmation of a navigator slot through IOkvedConfirm and asks for its result.
    /// </summary>
    public static class OkvedConfirmHelper
    {
        private static IOkvedConfirm Service => ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IOkvedConfirm>();

        /// <summary>
        /// Exports the slot's document and sends it; true when the gateway took it and its docflow and status are stored.
        /// </summary>
        public static bool OkvedConfirm(NavigatorReportSlotInfo slot, IWin32Window owner)
        {
            var docId = slot.DocumentId.Value;
            var exporter = new Exporter { CheckSchema = false };
            if (!exporter.ExportDocument(docId, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()))
                || exporter.ExportResult.AllFileNames().Count == 0)
            {
                XtraMessageBox.Show("Ошибка выгрузки отчета.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            var payer = LegalPersonInfo.GetByTaxPayerId(slot.TaxPayerId.Value);
            var result = Service.SendOkvedConfirm(docId, slot.ReportSlotName, File.ReadAllBytes(exporter.ExportResult.AllFileNames()[0]),
                slot.PeriodName, payer.FssRegNumber ?? "", payer.ShortName, owner);
            if (!result.Success)
            {
                if (!string.IsNullOrEmpty(result.Error))
                    XtraMessageBox.Show(result.Error, "Подтверждение кода ОВЭД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // One docflow per document: a new send replaces the earlier link.
            DMLCommand.Execute("delete from B2N_FSS_DOC_CIRCLES where DOC_ID = @p0", docId);
            DMLCommand.Execute("insert into B2N_FSS_DOC_CIRCLES (ID, DOC_ID, SRV_FILE_ID, SERVER_ADDRESS) values (@p0, @p1, @p2, @p3)",
                Guid.NewGuid(), docId, result.TransportId ?? "", result.FssServerAddress ?? "");
            UpdateDocFssStatusCommand.Execute(docId, slot.DocFssStatus, result.RequestStatus);
            return true;
        }

        /// <summary>
        /// Shows the gateway's result for the slot's document (linking it to a request first when it was never sent from here).
        /// </summary>
        public static void GetResult(NavigatorReportSlotInfo slot, IWin32Window owner)
        {
            // Read again: the caller's slot may predate the send that has just changed the status.
            slot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(slot.DocumentId.Value));
            Service.GetResultByIdRequest(new GetResultByIdRequestArgs
            {
                DocId = slot.DocumentId.Value,
                DocFssStatus = (int)slot.DocFssStatus,
                TelecomChannel = slot.TelecomChannel,
                FssRegNumber = LegalPersonInfo.GetByTaxPayerId(slot.TaxPayerId.Value).FssRegNumber
            }, owner);
        }
    }
}

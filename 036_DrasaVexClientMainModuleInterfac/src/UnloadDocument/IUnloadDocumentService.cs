/*
 * Declares a service whose GetUnloadDocument returns nothing and takes a NavigatorReportSlotInfo.
 */
using DrasaVex.Domain.NavigatorReportSlot.Info;

namespace DrasaVex.Client.Main.Module.Interface.UnloadDocument
{
    public interface IUnloadDocumentService
    {
        void GetUnloadDocument(NavigatorReportSlotInfo slotInfo);
    }
}

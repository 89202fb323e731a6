/*
 * Defines OkvedType with Sfr and Fss values and a contract for sending an OKVED confirmation and
 * for requesting its result by id, each under an owner window.
 */
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.ExternalComm.Module.Interface.Okved
{
    public enum OkvedType
    {
        //СФР
        Sfr = 0,

        //ФСС
        Fss = 1
    }
    public interface IOkvedConfirm
    {
        /// <summary>
        /// Sends the main file content for the document and slot, returning success, error text,
        /// transport id and status.
        /// </summary>
        SendOkvedConfirmResult SendOkvedConfirm(Guid documentId,
                                                string reportSlotName,
                                                byte[] mainFileContent,
                                                string periodName,
                                                string fssRegNum,
                                                string taxPayerName, IWin32Window owner);
        void GetResultByIdRequest(GetResultByIdRequestArgs args, IWin32Window owner);
    }
}

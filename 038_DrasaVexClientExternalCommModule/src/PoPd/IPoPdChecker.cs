/*
 * Contract for checking whether the PoPd checker is installed and for validating a document.
 */
using System;

namespace DrasaVex.Client.ExternalComm.Module.Interface.PoPd
{
    public interface IPoPdChecker
    {
        bool IsCheckPoPdInstalled();

        void ValidateDocAndShowResult(Guid docId);
    }
}

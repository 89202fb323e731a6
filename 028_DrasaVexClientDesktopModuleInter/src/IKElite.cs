/*
 * Contract that reports whether something is installed, maps a DocumentKonStatus to a byte level,
 * and removes an entry by its string guid and optional document id, with optional status change
 * and wait form.
 */
using System;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IKElite
    {
        Boolean Installed();
        Byte DocumentKonStatus_Level(DrasaVex.Domain.Enums.DocumentKonStatus konStatus);
        void Remove_DC(string docKonGuid, Guid? docId, DrasaVex.Domain.Enums.DocumentKonStatus status, Boolean change_status = false, Boolean needWaitForm = true);
    }
}

/*
 * Contract for showing a history form for one document, identified by its Guid.
 */
using System;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IReadyDocHistoryService
    {
        void ShowForm(Guid docId);
    }
}

/*
 * Contract for per-document collaboration state: it checks whether the current user is responsible
 * and whether the document is blocked, reads the responsible info, blocks a document while setting
 * a responsible user, and unblocks it.
 */
using System;
using DrasaVex.Domain.DocCollab.Info;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IDocCollabManager
    {
        bool IsCurrentResponsible(Guid docId);

        bool IsBlocked(Guid docId);

        DocCollabInfo GetReasponseInfo(Guid docId);

        void BlockAndSetRespose(Guid docId, Guid userId);

        void UnBlock(Guid docId);
    }
}

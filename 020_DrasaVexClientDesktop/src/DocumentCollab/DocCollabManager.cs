/*
 * Reads and changes a document's responsibility record through CSLA, always with criteria kind
 * "R". GetReasponseInfo fetches a list and returns its first item, or null if the list is empty.
 * IsBlocked and IsCurrentResponsible each fetch again on every call. BlockAndSetRespose passes a
 * user id and UnBlock passes null, both through DocCollabCommand.Execute.
 */
using Csla;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain.DocCollab.Command;
using DrasaVex.Domain.DocCollab.Criteria;
using DrasaVex.Domain.DocCollab.Info;
using System;
using System.Linq;

namespace DrasaVex.Client.Desktop.DocumentCollab
{
    public class DocCollabManager : IDocCollabManager
    {
        public bool IsCurrentResponsible(Guid docId)
        {
            var docCollabInfo = GetReasponseInfo(docId);
            return docCollabInfo != null && docCollabInfo.UserId == DrasaVex.Domain.Security.Context.User.SC.Obj.User.UserId;
        }

        public bool IsBlocked(Guid docId)
        {
            var docCollabInfo = GetReasponseInfo(docId);
            return docCollabInfo != null;
        }

        public DocCollabInfo GetReasponseInfo(Guid docId)
        {
            var collabInfos = DataPortal.Fetch<DocCollabInfoList>(new DocCollabCriteria(docId, "R", null));
            return collabInfos.FirstOrDefault();
        }


        public void BlockAndSetRespose(Guid docId, Guid userId)
        {
            DocCollabCommand.Execute(new DocCollabCriteria(docId, "R", userId));
        }

        public void UnBlock(Guid docId)
        {
            DocCollabCommand.Execute(new DocCollabCriteria(docId, "R", null));
        }
    }
}

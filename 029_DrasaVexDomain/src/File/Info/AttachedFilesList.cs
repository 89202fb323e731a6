using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.File.Criteria;

namespace DrasaVex.Domain.File.Info
{
    [Serializable]
#if !CSLA_NETCORE
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Info.AttachedFileInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
    public class AttachedFilesList : ReadOnlyListBase<AttachedFilesList, AttachedFileInfo>
    {
        #region Factory Methods

        public static AttachedFilesList GetDocumentAttachedFilesList(Guid aDocID)
        {
            var crit = new AttachedFilesListCriteria(aDocID);
            return DataPortal.Fetch<AttachedFilesList>(crit);
        }


        #endregion
    }
}

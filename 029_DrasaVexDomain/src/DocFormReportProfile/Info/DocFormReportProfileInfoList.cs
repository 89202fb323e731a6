/*
 * Fetches the read-only profile rows for one document type through the data portal.
 */
using System;
using Csla;
using Csla.Server;


namespace DrasaVex.Domain.DocFormReportProfile.Info {
    /// <summary>
    /// Список профилей формы документа
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.FormInspector.Info.DocFormReportProfileFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFormReportProfileInfoList : ReadOnlyListBase<DocFormReportProfileInfoList, DocFormReportProfileInfo> {
        #region Factory Methods

        public static DocFormReportProfileInfoList GetList(Guid docTypeId) {
            // The docTypeId Guid is passed as the fetch criteria on its own, with no criteria
            // class around it; the factory named in the ObjectFactory attribute receives it.
            return DataPortal.Fetch<DocFormReportProfileInfoList>(docTypeId);
        }
        #endregion
    }
}

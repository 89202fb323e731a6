/*
 * Serves the data-portal fetch for a document list. Fetch creates a new DocFinZInfoList, switches
 * its read-only flag off and then back on, and returns it without adding any items. The criteria
 * argument is not read.
 */
using System;
using Csla.Server;
using DrasaVex.Domain.ReportStreamFinZ.Info;
using DrasaVex.Domain.ReportStreamInBranch;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info
{
    /// <summary>
    /// Фабрика. Список документов.
    /// </summary>
    [Serializable]
    public class DocFinZInfoListFactory : ObjectFactory
    {
        public DocFinZInfoList Fetch(criteriaDocFinZInfoList criteria)
        {
            var result = new DocFinZInfoList();
            SetIsReadOnly(result, false);
            SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Returns the same literal for any form number, including null.
        /// </summary>
        string getVersion(string DocFormNum)
        {
            return "version";
        }
    }
}
